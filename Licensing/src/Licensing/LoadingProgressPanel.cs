/*
 * Builds a small panel with a description label above a progress bar. The three-argument
 * constructor first runs the parameterless one to create both controls, then clamps the position
 * and sets the label text and the bar range.
 */
namespace Licensing
{
    internal class LoadingProgressPanel : System.Windows.Forms.UserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.pBar = new DevExpress.XtraEditors.ProgressBarControl();

            this.SuspendLayout();

            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(9, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(179, 34);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "lblDescription";
            // 
            // pBar
            // 
            this.pBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pBar.Location = new System.Drawing.Point(9, 45);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(179, 20);
            this.pBar.TabIndex = 1;

            // 
            // LoadingProgressPanel
            // 
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.lblDescription);
            this.Name = "ProgressBarBoxScience";
            this.Size = new System.Drawing.Size(201, 78);

            this.ResumeLayout(false);
        }

        #region Variables
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.ProgressBarControl pBar;
        #endregion

        #region Constructors
        /// <summary>
        /// Internal UserControl
        /// </summary>
        internal LoadingProgressPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Internal UserControl
        /// </summary>
        internal LoadingProgressPanel(string info, int pos, int max)
            : this()
        {
            // Clamping keeps the value inside the bar's range: pos 12 with max 10 becomes 10, and
            // pos -3 becomes 0.
            if (pos > max)
            {
                pos = max;
            }
            if(pos < 0)
            {
                pos = 0;
            }

            lblDescription.Text = info;
            // Minimum is fixed at 0, so max alone sets the range.
            pBar.Properties.Minimum = 0;
            pBar.Properties.Maximum = max;
            pBar.EditValue = pos;
        }
        #endregion
    }
}
