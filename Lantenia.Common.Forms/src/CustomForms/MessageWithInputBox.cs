/*
 * Shows a modal prompt built from an InputBoxEventArgs, lets the user edit one value of the struct
 * type T, and maps the dialog result to a MessageUserReply. The constructor copies the caption,
 * message, label and start value into the controls. It also picks the button texts, icon and input
 * mask from the MessageType flags. ShowBox then blocks on ShowDialog. Only on OK or Yes does it
 * parse the edited text through ConvertTo and write the result back into the event args object the
 * caller passed in, so the caller reads the value from there after ShowBox returns.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Mask;
using EncodedStrings;
using global::Lantenia.Common.Forms.Properties;
using global::Lantenia.Common.Controllers;
using global::Lantenia.Common.MessageHelpers;

namespace Lantenia.Common.Forms.CustomForms
{
    public class MessageWithInputBox<T> : DevExpress.XtraEditors.XtraForm, IShowInputBoxView<T> where T : struct
    {
        /// <summary>
        /// The caller's own instance, kept so ShowBox can write the confirmed value back into it.
        /// </summary>
        private readonly InputBoxEventArgs<T> entradaTeclado;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOKButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemLeft;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmptyButton;
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMessage;
        private DevExpress.XtraEditors.TextEdit textEditValueReturn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemValueLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemTop;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemAboveInput;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBelowInput;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemInputRight;

        public T ReturnValue { get; set; }

        public MessageWithInputBox(InputBoxEventArgs<T> eventArgs)
        {
            entradaTeclado = eventArgs;

            // Must run before the lines below, since it creates every control they configure.
            InitializeComponent();

            // Gives the OK button the initial focus, so pressing Enter confirms the pre-filled
            // value without editing it.
            simpleButtonOK.Select();

            textEditValueReturn.EditValue = eventArgs.ReturnValue.ToString();
            layoutControlItemValueLabel.Text = eventArgs.ValueLabelCaption;

            // The mask depends on T: "000.0" for double or float and "000" for int. For any other
            // struct the mask is left as InitializeComponent set it.
            if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
            {
                textEditValueReturn.Properties.Mask.MaskType = MaskType.Numeric;
                textEditValueReturn.Properties.Mask.EditMask = "000.0";
            }
            else if (typeof(T) == typeof(int))
            {
                textEditValueReturn.Properties.Mask.MaskType = MaskType.Numeric;
                textEditValueReturn.Properties.Mask.EditMask = "000";
            }
            else if (typeof(T) == typeof(string))
            {
                textEditValueReturn.Properties.Mask.MaskType = MaskType.None;
            }

            Text = eventArgs.Caption;
            labelControlMessage.Text = eventArgs.Message;

            if ((eventArgs.MessageType & MessageType.OKCancel) > 0)
            {
                simpleButtonOK.Text = Resources.OK_label;
                simpleButtonCancel.Text = Resources.Cancel_label;
            }


            // Checked after the OK/Cancel block, so a YesNo flag overrides its labels. A lone OK
            // flag disables Cancel and hides its layout item, leaving a single button.
            if ((eventArgs.MessageType & MessageType.YesNo) > 0)
            {
                simpleButtonOK.Text = Resources.Yes_label;
                simpleButtonCancel.Text = Resources.No_label;
            }
            else if ((eventArgs.MessageType & MessageType.OK) > 0)
            {
                simpleButtonOK.Text = Resources.OK_label;
                simpleButtonCancel.Enabled = false;
                layoutControlItemEmptyButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }


            // Only the first matching flag, in the order Informacion, Interrogacion, Critico, sets
            // the icon. With none of them set, the constructor assigns no image.
            if ((eventArgs.MessageType & MessageType.Informacion) > 0)
            {
                labelControlMessage.Appearance.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            }
            else if ((eventArgs.MessageType & MessageType.Interrogacion) > 0)
            {
                labelControlMessage.Appearance.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            }
            else if ((eventArgs.MessageType & MessageType.Critico) > 0)
            {
                labelControlMessage.Appearance.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
        }

        public MessageUserReply ShowBox()
        {
            // Blocks until the form closes. The OK and Cancel buttons close it because
            // InitializeComponent gives them the DialogResult values OK and Cancel.
            var dialogResult = ShowDialog();

            if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
            {
                // Conversion runs only on confirmation, so Cancel or No leaves the caller's
                // ReturnValue unchanged.
                entradaTeclado.ReturnValue = Convert();
                return MessageUserReply.OK;
            }
            else if (dialogResult == DialogResult.Cancel || dialogResult == DialogResult.No)
            {
                return MessageUserReply.Cancel;
            }
            else if (dialogResult == DialogResult.Abort)
            {
                return MessageUserReply.Abort;
            }
            else if (dialogResult == DialogResult.Retry)
            {
                return MessageUserReply.Reintentar;
            }
            else if (dialogResult == DialogResult.None)
            {
                // A None result is reported as a cancel.
                return MessageUserReply.Cancel;
            }
            else
            {
                // Any result not matched above, such as Ignore, is reported as OK.
                return MessageUserReply.OK;
            }
        }

        private T Convert()
        {
            return ConvertTo(textEditValueReturn.EditValue.ToString());
        }

        private void textEditValueReturn_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Parses with the TypeConverter registered for T. If T has no string converter, or parsing
        /// throws, the result is default(T). For T = int, "42" gives 42 while "abc" gives 0, so a
        /// typed zero looks the same as a failed parse.
        /// </summary>
        private static T ConvertTo(string toConvert)
        {
            T result;

            try
            {
                TypeConverter c = TypeDescriptor.GetConverter(typeof(T));

                if (c.CanConvertFrom(typeof(string)))
                    result = (T)c.ConvertFromString(toConvert);
                else
                    result = default(T);
            }
            catch (Exception)
            {
                result = default(T);
            }

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The row heights 23, 17, 47, 24, 39 and 26 sum to 176, which is the group's 180 less its
        /// 2-pixel top and bottom padding. The button row (94 + 90 + 94 + 86) and the input row
        /// (216 + 148) both fill the 364-pixel inner width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Placeholder));
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.textEditValueReturn = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemOKButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemLeft = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemEmptyButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemTop = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemRight = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemValueLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemAboveInput = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemBelowInput = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemInputRight = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValueReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmptyButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemAboveInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBelowInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemInputRight)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, StringTable.ReadString(418));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Name = StringTable.ReadString(418);
            this.simpleButtonOK.StyleController = this.layoutControl1;
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.labelControlMessage);
            this.layoutControl1.Controls.Add(this.textEditValueReturn);
            this.layoutControl1.Controls.Add(this.simpleButtonCancel);
            this.layoutControl1.Controls.Add(this.simpleButtonOK);
            resources.ApplyResources(this.layoutControl1, StringTable.ReadString(1401));
            this.layoutControl1.Name = StringTable.ReadString(1401);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.Appearance.Options.UseTextOptions = true;
            this.labelControlMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControlMessage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControlMessage.IndentBetweenImageAndText = 20;
            resources.ApplyResources(this.labelControlMessage, StringTable.ReadString(1466));
            this.labelControlMessage.Name = StringTable.ReadString(1466);
            this.labelControlMessage.StyleController = this.layoutControl1;
            // 
            // textEditValueReturn
            // 
            resources.ApplyResources(this.textEditValueReturn, StringTable.ReadString(1491));
            this.textEditValueReturn.Name = StringTable.ReadString(1491);
            this.textEditValueReturn.StyleController = this.layoutControl1;
            this.textEditValueReturn.EditValueChanged += new System.EventHandler(this.textEditValueReturn_EditValueChanged);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, StringTable.ReadString(1510));
            this.simpleButtonCancel.Name = StringTable.ReadString(1510);
            this.simpleButtonCancel.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemOKButton,
            this.emptySpaceItemLeft,
            this.layoutControlItemEmptyButton,
            this.emptySpaceItemTop,
            this.layoutControlItemMessage,
            this.emptySpaceItemRight,
            this.layoutControlItemValueLabel,
            this.emptySpaceItemAboveInput,
            this.emptySpaceItemBelowInput,
            this.emptySpaceItemInputRight});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = StringTable.ReadString(1535);
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup1.Size = new System.Drawing.Size(368, 180);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemOKButton
            // 
            this.layoutControlItemOKButton.Control = this.simpleButtonOK;
            this.layoutControlItemOKButton.Location = new System.Drawing.Point(94, 150);
            this.layoutControlItemOKButton.Name = StringTable.ReadString(1574);
            this.layoutControlItemOKButton.Size = new System.Drawing.Size(90, 26);
            this.layoutControlItemOKButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOKButton.TextVisible = false;
            // 
            // emptySpaceItemLeft
            // 
            this.emptySpaceItemLeft.AllowHotTrack = false;
            this.emptySpaceItemLeft.Location = new System.Drawing.Point(0, 150);
            this.emptySpaceItemLeft.Name = StringTable.ReadString(1627);
            this.emptySpaceItemLeft.Size = new System.Drawing.Size(94, 26);
            this.emptySpaceItemLeft.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemEmptyButton
            // 
            this.layoutControlItemEmptyButton.Control = this.simpleButtonCancel;
            this.layoutControlItemEmptyButton.Location = new System.Drawing.Point(184, 150);
            this.layoutControlItemEmptyButton.Name = StringTable.ReadString(1658);
            this.layoutControlItemEmptyButton.Size = new System.Drawing.Size(94, 26);
            this.layoutControlItemEmptyButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEmptyButton.TextVisible = false;
            // 
            // emptySpaceItemTop
            // 
            this.emptySpaceItemTop.AllowHotTrack = false;
            this.emptySpaceItemTop.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItemTop.Name = StringTable.ReadString(1717);
            this.emptySpaceItemTop.Size = new System.Drawing.Size(364, 23);
            this.emptySpaceItemTop.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemMessage
            // 
            this.layoutControlItemMessage.Control = this.labelControlMessage;
            this.layoutControlItemMessage.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemMessage.Name = StringTable.ReadString(1748);
            this.layoutControlItemMessage.Size = new System.Drawing.Size(364, 17);
            this.layoutControlItemMessage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMessage.TextVisible = false;
            // 
            // emptySpaceItemRight
            // 
            this.emptySpaceItemRight.AllowHotTrack = false;
            this.emptySpaceItemRight.Location = new System.Drawing.Point(278, 150);
            this.emptySpaceItemRight.Name = StringTable.ReadString(1785);
            this.emptySpaceItemRight.Size = new System.Drawing.Size(86, 26);
            this.emptySpaceItemRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemValueLabel
            // 
            this.layoutControlItemValueLabel.Control = this.textEditValueReturn;
            this.layoutControlItemValueLabel.Location = new System.Drawing.Point(0, 87);
            this.layoutControlItemValueLabel.Name = StringTable.ReadString(1816);
            this.layoutControlItemValueLabel.Size = new System.Drawing.Size(216, 24);
            resources.ApplyResources(this.layoutControlItemValueLabel, StringTable.ReadString(1816));
            this.layoutControlItemValueLabel.TextSize = new System.Drawing.Size(94, 13);
            // 
            // emptySpaceItemAboveInput
            // 
            this.emptySpaceItemAboveInput.AllowHotTrack = false;
            this.emptySpaceItemAboveInput.Location = new System.Drawing.Point(0, 40);
            this.emptySpaceItemAboveInput.Name = StringTable.ReadString(1867);
            this.emptySpaceItemAboveInput.Size = new System.Drawing.Size(364, 47);
            this.emptySpaceItemAboveInput.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemBelowInput
            // 
            this.emptySpaceItemBelowInput.AllowHotTrack = false;
            this.emptySpaceItemBelowInput.Location = new System.Drawing.Point(0, 111);
            this.emptySpaceItemBelowInput.Name = StringTable.ReadString(1898);
            this.emptySpaceItemBelowInput.Size = new System.Drawing.Size(364, 39);
            this.emptySpaceItemBelowInput.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemInputRight
            // 
            this.emptySpaceItemInputRight.AllowHotTrack = false;
            this.emptySpaceItemInputRight.Location = new System.Drawing.Point(216, 87);
            this.emptySpaceItemInputRight.Name = StringTable.ReadString(1929);
            this.emptySpaceItemInputRight.Size = new System.Drawing.Size(148, 24);
            this.emptySpaceItemInputRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // MessageWithInputBox
            // 
            resources.ApplyResources(this, StringTable.ReadString(192));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.ReadString(1960);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditValueReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmptyButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemAboveInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBelowInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemInputRight)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
