namespace Lantenia.Common.Forms.SelectLanguageForms
{
    partial class SelectLanguageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlSelectLanguage = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupLanguages = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguages.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlSelectLanguage
            // 
            this.labelControlSelectLanguage.Location = new System.Drawing.Point(12, 12);
            this.labelControlSelectLanguage.Name = "labelControlSelectLanguage";
            this.labelControlSelectLanguage.Size = new System.Drawing.Size(260, 13);
            this.labelControlSelectLanguage.TabIndex = 0;
            // 
            // radioGroupLanguages
            // 
            this.radioGroupLanguages.Location = new System.Drawing.Point(12, 36);
            this.radioGroupLanguages.Name = "radioGroupLanguages";
            this.radioGroupLanguages.Size = new System.Drawing.Size(260, 70);
            this.radioGroupLanguages.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(197, 118);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 2;
            // 
            // SelectLanguageForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 153);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.radioGroupLanguages);
            this.Controls.Add(this.labelControlSelectLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLanguageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLanguages.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlSelectLanguage;
        private DevExpress.XtraEditors.RadioGroup radioGroupLanguages;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
    }
}
