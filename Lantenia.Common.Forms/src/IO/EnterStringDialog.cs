/*
 * Shows a modal dialog that asks for one line of text and returns it through ShowBox. ShowBox
 * hands its own StringBuilder to the private constructor. Clicking OK clears that builder and
 * writes the text box contents into it. ShowBox reads the builder back only when the dialog closes
 * with OK, and returns null on any other result.
 */
namespace Lantenia.Common.Forms.IO
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;

    public class EnterStringDialog : XtraForm
    {
        public StringBuilder ResultBuilder;
        private IContainer components;
        private Label labelControl1;
        private TextBox textEdit1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private Label labelDescription;

        private EnterStringDialog(string title, string label, string description, StringBuilder sb)
        {
            this.InitializeComponent();
            this.Text = title;
            this.labelDescription.Text = description;
            this.labelControl1.Text = label;
            this.ResultBuilder = sb;
            // OK starts disabled, and the text-change handler enables it only while the box holds
            // at least one character.
            this.simpleButton1.Enabled = false;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            StringBuilder builder = this.ResultBuilder.Clear();
            this.ResultBuilder.Append(this.textEdit1.Text);
        }

        public static string ShowBox(string title, string label, string description = null)
        {
            StringBuilder sb = new StringBuilder();
            // The using block disposes the form, but sb outlives it, so the result is read from
            // the builder rather than from the dialog.
            using (EnterStringDialog dlg = new EnterStringDialog(title, label, description, sb))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return sb.ToString();
                }
            }
            return null;
        }

        private void textEdit1EditValueChanged(object sender, EventArgs e)
        {
            this.simpleButton1.Enabled = false;
            // Any edit first disables OK and then re-enables it only if text remains, so clearing
            // the box disables OK again.
            if (this.textEdit1.Text.Length > 0)
            {
                this.simpleButton1.Enabled = true;
            }
        }

        private void textEdit1LostFocus(object sender, EventArgs e)
        {
            this.simpleButton1.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterStringDialog));
            this.labelControl1 = new Label();
            this.textEdit1 = new TextBox();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.labelDescription = new Label();
            base.SuspendLayout();
            resources.ApplyResources(this.labelControl1, "labelColumn");
            this.labelControl1.Name = "labelColumn";
            resources.ApplyResources(this.textEdit1, "textBox1");
            this.textEdit1.Name = "textBox1";
            this.textEdit1.TextChanged += new EventHandler(this.textEdit1EditValueChanged);
            this.textEdit1.Leave += new EventHandler(this.textEdit1LostFocus);
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.DialogResult = DialogResult.OK;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new EventHandler(this.cmdOk_Click);
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.DialogResult = DialogResult.Cancel;
            this.simpleButton2.Name = "simpleButton2";
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.simpleButton2;
            base.Controls.Add(this.labelDescription);
            base.Controls.Add(this.simpleButton2);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.textEdit1);
            base.Controls.Add(this.labelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "EnterStringDialog";
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
