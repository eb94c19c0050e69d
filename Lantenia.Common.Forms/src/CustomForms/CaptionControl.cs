/*
 * A caption control wraps one left-docked label.
 */
namespace Lantenia.Common.Forms.CustomForms
{
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using EncodedStrings;

    public class CaptionControl : XtraUserControl
    {
        private IContainer components;
        private LabelControl lbCaption;

        public CaptionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the label exists before Caption writes to it.
        /// </summary>
        public CaptionControl(string caption) : this()
        {
            Caption = caption;
        }

        /// <summary>
        /// Caption has no storage of its own; it reads and writes the label's text directly.
        /// </summary>
        public string Caption { get { return this.lbCaption.Text; } set { this.lbCaption.Text = value; } }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// class dispose the control itself and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbCaption = new LabelControl();
            this.SuspendLayout();
            // 
            // lbCaption
            // 
            this.lbCaption.Appearance.FontSizeDelta = 3;
            this.lbCaption.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.lbCaption.Dock = DockStyle.Left;
            this.lbCaption.Location = new Point(0, 0);
            this.lbCaption.Name = StringTable.ReadString(1207);
            this.lbCaption.Size = new Size(48, 18);
            this.lbCaption.TabIndex = 0;
            this.lbCaption.Text = StringTable.ReadString(1246);
            // 
            // CaptionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbCaption);
            this.Name = StringTable.ReadString(1261);
            this.Size = new Size(335, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
