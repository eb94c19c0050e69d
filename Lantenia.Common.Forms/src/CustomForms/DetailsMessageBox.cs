/*
 * Shows a modal message dialog built from a MessageEventArgs and returns the user's choice as a
 * MessageUserReply. ShowBox creates the form, whose constructor builds the layout and then fills
 * the caption, message, details, button labels and icon from the event's flags. ShowDialog blocks
 * until a button closes the form, and ShowBox then maps the DialogResult to a reply.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using EncodedStrings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lantenia.Common.MessageHelpers;
using MessageButtons = Lantenia.Common.MessageHelpers.MessageType;

namespace Lantenia.Common.Forms.CustomForms
{
    /// <summary>
    /// A fixed-border dialog with no minimize or maximize box. The constructor is private, so
    /// callers get an instance only through ShowBox, which also disposes it.
    /// </summary>
    public class DetailsMessageBox : XtraForm
    {
        /// <summary>
        /// Holds layoutConverter1, which is created with this container. Dispose releases it only
        /// when disposing is true.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// InitializeComponent gives this button DialogResult.OK, so a click closes the modal form
        /// and ShowDialog returns OK whatever label it shows.
        /// </summary>
        private SimpleButton OkButton;
        private LayoutControl layoutControl1;
        /// <summary>
        /// Given DialogResult.Cancel in InitializeComponent. Clicking it ends the dialog with
        /// Cancel, even when it is labelled No.
        /// </summary>
        private SimpleButton CancelButton;
        private MemoEdit DetailsMemoEdit;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem OkButton_layoutControlItem;
        private LayoutControlItem DetailsMemoEdit_layoutControlItem;
        private EmptySpaceItem bottomEmptySpaceItem;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
        private EmptySpaceItem topEmptySpaceItem;
        private LayoutControlItem CancelButton_layoutControlItem;
        /// <summary>
        /// Wraps its text. Any icon set by the constructor sits to the left of the text, 20 pixels
        /// from it.
        /// </summary>
        private LabelControl messageTextLabelControl;
        private EmptySpaceItem middleEmptySpaceItem;
        private LayoutControlItem messageText_layoutControlItem;

        /// <summary>
        /// e must not be null, since its Caption, Message, Details and MessageType are read
        /// directly.
        /// </summary>
        private DetailsMessageBox(MessageEventArgs e)
        {
            // Runs first because every assignment below writes into controls that it creates.
            InitializeComponent();
            Text = e.Caption;
            messageTextLabelControl.Text = e.Message;
            // Details must not be null, since ToString is called on it.
            DetailsMemoEdit.Text = e.Details.ToString();
            // Flags are tested with bitwise AND, so several can be set at once; if the YesNo bit
            // is also set, the next check overwrites these labels.
            if ((MessageButtons.OKCancel & e.MessageType) > 0)
            {
                OkButton.Text = Properties.Resources.OK_label;
                CancelButton.Text = Properties.Resources.Cancel_label;
            }
            // Example: with YesNo|Information set, the buttons read Yes and No, both stay enabled,
            // and the information icon shows. Pressing Yes still returns OK from ShowBox.
            if ((MessageButtons.YesNo & e.MessageType) > 0)
            {
                OkButton.Text = Properties.Resources.Yes_label;
                CancelButton.Text = Properties.Resources.No_label;
            }
            else if ((MessageButtons.OK & e.MessageType) > 0)
            {
                // Reached only when the YesNo bit is clear; Cancel is disabled and its layout item
                // hidden, so only one button shows.
                OkButton.Text = Properties.Resources.OK_label;
                CancelButton.Enabled = false;
                // Setting the item to Never takes it out of the layout, and disabling the button
                // stops it from being clicked.
                CancelButton_layoutControlItem.Visibility = LayoutVisibility.Never;
            }
            // Only the first matching icon flag applies, checked in the order Information,
            // Question, Error; if none is set, no image is shown.
            if ((MessageButtons.Information & e.MessageType) > 0)
                messageTextLabelControl.Appearance.Image = SystemIcons.Information.ToBitmap();
            else if ((MessageButtons.Question & e.MessageType) > 0)
                messageTextLabelControl.Appearance.Image = SystemIcons.Question.ToBitmap();
            else if ((MessageButtons.Error & e.MessageType) > 0)
                messageTextLabelControl.Appearance.Image = SystemIcons.Error.ToBitmap();
        }

        /// <summary>
        /// The form closes through the button's DialogResult, not through this handler, which does
        /// nothing.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Blocks the calling thread until the dialog closes, then turns the DialogResult into a
        /// MessageUserReply.
        /// </summary>
        public static MessageUserReply ShowBox(MessageEventArgs e)
        {
            DetailsMessageBox newMessageBox = new DetailsMessageBox(e);
            // The buttons set only OK and Cancel, whatever their labels say. Closing through the
            // title bar also yields Cancel.
            DialogResult result = newMessageBox.ShowDialog();
            // Disposed only after the result is read. A form shown with ShowDialog is not disposed
            // when it closes, so this releases its controls and icon bitmaps.
            newMessageBox.Dispose();
            // Yes is folded into OK and No into Cancel, so callers see the same two replies
            // whatever the button labels were.
            if ((result == DialogResult.OK) || (result == DialogResult.Yes))
                return MessageUserReply.OK;
            if ((result == DialogResult.Cancel) || (result == DialogResult.No))
                return MessageUserReply.Cancel;
            if ((result == DialogResult.Abort))
                return MessageUserReply.Abort;
            if ((result == DialogResult.Retry))
                return MessageUserReply.Retry;
            // None means no button choice was recorded, so it is treated as Cancel.
            if ((result == DialogResult.None))
                return MessageUserReply.Cancel;

            // Any other result, such as Ignore, falls through to OK.
            return MessageUserReply.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // components is null-checked because it is assigned only in InitializeComponent. The
            // base call then disposes the form's child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 403-pixel-wide layout from top to bottom: space 0–10, message 10–15, space
        /// 15–44, details 44–244, then a row at y 244 holding empty space 0–296, OK 296–351 and
        /// Cancel 351–403.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetailsMessageBox));
            OkButton = new SimpleButton();
            layoutControl1 = new LayoutControl();
            messageTextLabelControl = new LabelControl();
            CancelButton = new SimpleButton();
            DetailsMemoEdit = new MemoEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            OkButton_layoutControlItem = new LayoutControlItem();
            DetailsMemoEdit_layoutControlItem = new LayoutControlItem();
            middleEmptySpaceItem = new EmptySpaceItem();
            bottomEmptySpaceItem = new EmptySpaceItem();
            CancelButton_layoutControlItem = new LayoutControlItem();
            topEmptySpaceItem = new EmptySpaceItem();
            messageText_layoutControlItem = new LayoutControlItem();
            layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(components);
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)DetailsMemoEdit.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)OkButton_layoutControlItem).BeginInit();
            ((ISupportInitialize)DetailsMemoEdit_layoutControlItem).BeginInit();
            ((ISupportInitialize)middleEmptySpaceItem).BeginInit();
            ((ISupportInitialize)bottomEmptySpaceItem).BeginInit();
            ((ISupportInitialize)CancelButton_layoutControlItem).BeginInit();
            ((ISupportInitialize)topEmptySpaceItem).BeginInit();
            ((ISupportInitialize)messageText_layoutControlItem).BeginInit();
            SuspendLayout();
            // 
            // OkButton
            // 
            resources.ApplyResources(OkButton, StringTable.ReadString(418));
            OkButton.DialogResult = DialogResult.OK;
            OkButton.Name = StringTable.ReadString(418);
            OkButton.StyleController = layoutControl1;
            OkButton.Click += new EventHandler(OkButton_Click);
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(messageTextLabelControl);
            layoutControl1.Controls.Add(CancelButton);
            layoutControl1.Controls.Add(DetailsMemoEdit);
            layoutControl1.Controls.Add(OkButton);
            resources.ApplyResources(layoutControl1, StringTable.ReadString(1401));
            layoutControl1.Name = StringTable.ReadString(1401);
            layoutControl1.Root = layoutControlGroup1;
            // 
            // messageTextLabelControl
            // 
            messageTextLabelControl.Appearance.Options.UseTextOptions = true;
            messageTextLabelControl.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            messageTextLabelControl.ImageAlignToText = ImageAlignToText.LeftCenter;
            messageTextLabelControl.IndentBetweenImageAndText = 20;
            resources.ApplyResources(messageTextLabelControl, StringTable.ReadString(1466));
            messageTextLabelControl.Name = StringTable.ReadString(1466);
            messageTextLabelControl.StyleController = layoutControl1;
            // 
            // CancelButton
            // 
            CancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(CancelButton, StringTable.ReadString(1510));
            CancelButton.Name = StringTable.ReadString(1510);
            CancelButton.StyleController = layoutControl1;
            // 
            // DetailsMemoEdit
            // 
            resources.ApplyResources(DetailsMemoEdit, StringTable.ReadString(2005));
            DetailsMemoEdit.Name = StringTable.ReadString(2005);
            DetailsMemoEdit.StyleController = layoutControl1;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                OkButton_layoutControlItem,
                DetailsMemoEdit_layoutControlItem,
                middleEmptySpaceItem,
                bottomEmptySpaceItem,
                CancelButton_layoutControlItem,
                topEmptySpaceItem,
                messageText_layoutControlItem});
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = StringTable.ReadString(1535);
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroup1.Size = new Size(407, 274);
            layoutControlGroup1.TextVisible = false;
            // 
            // OkButton_layoutControlItem
            // 
            OkButton_layoutControlItem.Control = OkButton;
            OkButton_layoutControlItem.Location = new Point(296, 244);
            OkButton_layoutControlItem.Name = StringTable.ReadString(1574);
            OkButton_layoutControlItem.Size = new Size(55, 26);
            OkButton_layoutControlItem.TextSize = new Size(0, 0);
            OkButton_layoutControlItem.TextVisible = false;
            // 
            // DetailsMemoEdit_layoutControlItem
            // 
            DetailsMemoEdit_layoutControlItem.Control = DetailsMemoEdit;
            DetailsMemoEdit_layoutControlItem.Location = new Point(0, 44);
            DetailsMemoEdit_layoutControlItem.Name = StringTable.ReadString(2024);
            DetailsMemoEdit_layoutControlItem.Size = new Size(403, 200);
            DetailsMemoEdit_layoutControlItem.TextSize = new Size(0, 0);
            DetailsMemoEdit_layoutControlItem.TextVisible = false;
            // 
            // middleEmptySpaceItem
            // 
            middleEmptySpaceItem.AllowHotTrack = false;
            middleEmptySpaceItem.Location = new Point(0, 15);
            middleEmptySpaceItem.Name = StringTable.ReadString(1785);
            middleEmptySpaceItem.Size = new Size(403, 29);
            middleEmptySpaceItem.TextSize = new Size(0, 0);
            // 
            // bottomEmptySpaceItem
            // 
            bottomEmptySpaceItem.AllowHotTrack = false;
            bottomEmptySpaceItem.Location = new Point(0, 244);
            bottomEmptySpaceItem.Name = StringTable.ReadString(1627);
            bottomEmptySpaceItem.Size = new Size(296, 26);
            bottomEmptySpaceItem.TextSize = new Size(0, 0);
            // 
            // CancelButton_layoutControlItem
            // 
            CancelButton_layoutControlItem.Control = CancelButton;
            CancelButton_layoutControlItem.Location = new Point(351, 244);
            CancelButton_layoutControlItem.Name = StringTable.ReadString(1658);
            CancelButton_layoutControlItem.Size = new Size(52, 26);
            CancelButton_layoutControlItem.TextSize = new Size(0, 0);
            CancelButton_layoutControlItem.TextVisible = false;
            // 
            // topEmptySpaceItem
            // 
            topEmptySpaceItem.AllowHotTrack = false;
            topEmptySpaceItem.Location = new Point(0, 0);
            topEmptySpaceItem.Name = StringTable.ReadString(1717);
            topEmptySpaceItem.Size = new Size(403, 10);
            topEmptySpaceItem.TextSize = new Size(0, 0);
            // 
            // messageText_layoutControlItem
            // 
            messageText_layoutControlItem.Control = messageTextLabelControl;
            messageText_layoutControlItem.Location = new Point(0, 10);
            messageText_layoutControlItem.Name = StringTable.ReadString(1748);
            messageText_layoutControlItem.Size = new Size(403, 5);
            messageText_layoutControlItem.TextSize = new Size(0, 0);
            messageText_layoutControlItem.TextVisible = false;
            // 
            // DetailsMessageBox
            // 
            resources.ApplyResources(this, StringTable.ReadString(192));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.ReadString(2061);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)DetailsMemoEdit.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)OkButton_layoutControlItem).EndInit();
            ((ISupportInitialize)DetailsMemoEdit_layoutControlItem).EndInit();
            ((ISupportInitialize)middleEmptySpaceItem).EndInit();
            ((ISupportInitialize)bottomEmptySpaceItem).EndInit();
            ((ISupportInitialize)CancelButton_layoutControlItem).EndInit();
            ((ISupportInitialize)topEmptySpaceItem).EndInit();
            ((ISupportInitialize)messageText_layoutControlItem).EndInit();
            ResumeLayout(false);
        }
    }
}
