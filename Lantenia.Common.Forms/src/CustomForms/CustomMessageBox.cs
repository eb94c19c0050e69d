/*
 * A modal message box shows text, a close button and a link label that starts its own text as a
 * process.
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

    public class CustomMessageBox : XtraForm
    {
        /// <summary>
        /// One static field is shared by every box and keeps the result of the most recent
        /// ShowDialog.
        /// </summary>
        private static DialogResult result;

        private IContainer components;
        private LinkLabel lblit;
        private SimpleButton btnClose;
        private TextBox labelMess;
        private Panel panelMessage;

        /// <summary>
        /// Initialises a new instance of the CustomMessageBox class.
        /// </summary>
        private CustomMessageBox(string title, string message, string linkText)
        {
            // InitializeComponent must run first, because the following lines write to controls it
            // creates.
            InitializeComponent();
            Text = title;
            this.labelMess.Text = message;
            this.lblit.Text = linkText;
            // Only the exact empty string disables the link; a null linkText is not equal to
            // string.Empty and leaves it enabled.
            this.lblit.Enabled = linkText != string.Empty;

        }

        /// <summary>
        /// Click event handler for the close button.
        /// </summary>
        /// <param name="sender">Object that that raised the event.</param>
        /// <param name="e">Contains the event arguments.</param>
        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            // Closing the modal form ends the ShowDialog call in ShowBox, which then returns.
            Close();
        }

        /// <summary>
        /// Displays the custom message box with the supplied parameters.
        /// </summary>
        /// <param name="title">String containing the title to assign the message box.</param>
        /// <param name="message">String containing the message to display in the message box.</param>
        /// <param name="linkText">String containing the link to show; an empty string disables the link.</param>
        /// <returns>Stores the result back to the displaying parent form.</returns>
        public static DialogResult ShowBox(string title, string message, string linkText)
        {
            CustomMessageBox cmb = new CustomMessageBox(title, message, linkText);
            // ShowDialog blocks the caller until the box is closed.
            result = cmb.ShowDialog();
            cmb.Dispose();
            return result;
        }

        private void OnLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start receives the label's own text, so a URL opens in the shell's default
            // handler and any other text is run as a file or program name.
            Process.Start(this.lblit.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads each control's layout and text from the form's resource file by
        /// resource name, and the names themselves come from StringTable ids.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomMessageBox));
            this.lblit = new LinkLabel();
            this.btnClose = new SimpleButton();
            this.labelMess = new TextBox();
            this.panelMessage = new Panel();
            this.panelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblit
            // 
            resources.ApplyResources(this.lblit, StringTable.ReadString(1290));
            this.lblit.Name = StringTable.ReadString(1290);
            this.lblit.TabStop = true;
            this.lblit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkLabelLinkClicked);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, StringTable.ReadString(1311));
            this.btnClose.Name = StringTable.ReadString(1311);
            this.btnClose.Click += new EventHandler(this.OnBtnCloseClick);
            // 
            // labelMess
            // 
            resources.ApplyResources(this.labelMess, StringTable.ReadString(1326));
            this.labelMess.BackColor = SystemColors.Window;
            this.labelMess.BorderStyle = BorderStyle.None;
            this.labelMess.Name = StringTable.ReadString(1326);
            // 
            // panelMessage
            // 
            resources.ApplyResources(this.panelMessage, StringTable.ReadString(1355));
            this.panelMessage.BackColor = SystemColors.Window;
            this.panelMessage.Controls.Add(this.labelMess);
            this.panelMessage.Controls.Add(this.lblit);
            this.panelMessage.Name = StringTable.ReadString(1355);
            // 
            // CustomMessageBox
            // 
            resources.ApplyResources(this, StringTable.ReadString(192));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.ReadString(1368);
            this.panelMessage.ResumeLayout(false);
            this.panelMessage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
