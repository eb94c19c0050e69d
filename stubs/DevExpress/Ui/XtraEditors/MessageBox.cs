// Stand-in for the DevExpress WinForms message box (DevExpress.XtraEditors.XtraMessageBox): a plain
// modal form that shows the caption, text, icon and the buttons that MessageBoxButtons names, and
// returns the DialogResult of the button pressed (closing the box otherwise gives Cancel, or OK
// when OK is the only button, as a standard message box does).
namespace DevExpress.XtraEditors
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public static class XtraMessageBox
    {
        /// <summary>
        /// Stored but never read in this stub, so the box looks the same either way. In DevExpress,
        /// setting it makes message boxes take the application's skin.
        /// </summary>
        public static bool AllowCustomLookAndFeel { get; set; }

        /// <summary>
        /// Never read in this stub either: the message always shows as plain label text. In
        /// DevExpress, setting it makes the box render HTML tags in the text.
        /// </summary>
        public static bool AllowHtmlText { get; set; }

        public static DialogResult Show(string text)
        {
            return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (var form = new XtraMessageBoxForm(text, caption, buttons, icon, defaultButton))
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
        }
    }

    /// <summary>The form that a message box shows.</summary>
    public class XtraMessageBoxForm : XtraForm
    {
        private readonly List<SimpleButton> buttons = new List<SimpleButton>();

        public XtraMessageBoxForm(string text, string caption, MessageBoxButtons messageButtons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoScaleMode = AutoScaleMode.Font;

            Icon iconImage = GetIcon(icon);
            var picture = new PictureBox { Image = iconImage == null ? null : iconImage.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(12, 12), Visible = iconImage != null };
            int textLeft = iconImage != null ? 12 + picture.Width + 12 : 12;
            MessageLabel = new Label { Text = text ?? string.Empty, AutoSize = true, MaximumSize = new Size(480, 0), Location = new Point(textLeft, 14) };
            Controls.Add(picture);
            Controls.Add(MessageLabel);

            foreach (DialogResult result in GetResults(messageButtons))
            {
                var button = new SimpleButton { Text = GetButtonText(result), DialogResult = result, Size = new Size(80, 26) };
                buttons.Add(button);
                Controls.Add(button);
            }

            Size textSize = MessageLabel.GetPreferredSize(new Size(480, 0));
            int contentHeight = Math.Max(textSize.Height, iconImage != null ? picture.Height : 0);
            int buttonsWidth = buttons.Count * 86 - 6;
            int width = Math.Max(textLeft + textSize.Width + 12, buttonsWidth + 24);
            width = Math.Max(width, 200);
            int buttonTop = 12 + contentHeight + 16;
            int x = (width - buttonsWidth) / 2;
            foreach (SimpleButton button in buttons)
            {
                button.Location = new Point(x, buttonTop);
                x += 86;
            }
            ClientSize = new Size(width, buttonTop + 26 + 12);

            int defaultIndex = defaultButton == MessageBoxDefaultButton.Button2 ? 1 : defaultButton == MessageBoxDefaultButton.Button3 ? 2 : 0;
            if (defaultIndex < buttons.Count)
            {
                AcceptButton = buttons[defaultIndex];
                ActiveControl = buttons[defaultIndex];
            }
            SimpleButton cancel = buttons.Find(b => b.DialogResult == DialogResult.Cancel)
                ?? (buttons.Count == 1 ? buttons[0] : null);
            if (cancel != null) CancelButton = cancel;
        }

        /// <summary>The label that shows the message.</summary>
        public Label MessageLabel { get; private set; }

        /// <summary>The buttons, in the order shown.</summary>
        public IList<SimpleButton> Buttons { get { return buttons; } }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closed without a button: a single button's own result, otherwise Cancel.
            if (DialogResult == DialogResult.None || DialogResult == DialogResult.Cancel)
                DialogResult = buttons.Count == 1 ? buttons[0].DialogResult : DialogResult.Cancel;
            base.OnFormClosing(e);
        }

        private static IEnumerable<DialogResult> GetResults(MessageBoxButtons messageButtons)
        {
            switch (messageButtons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// Captions are fixed English words in this stub. DevExpress takes them from its localizer,
        /// so they follow the application's language.
        /// </summary>
        private static string GetButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK: return "OK";
                case DialogResult.Cancel: return "Cancel";
                case DialogResult.Abort: return "Abort";
                case DialogResult.Retry: return "Retry";
                case DialogResult.Ignore: return "Ignore";
                case DialogResult.Yes: return "Yes";
                default: return "No";
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
