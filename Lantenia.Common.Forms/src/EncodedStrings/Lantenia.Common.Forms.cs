/*
 * Decodes an embedded byte stream that starts with three header bytes and a stored-inverted flags
 * byte, optionally DES-decrypting the remainder with an IV and key read from the stream and then
 * inflating it with deflate. The decrypted and inflated bytes go into two static MemoryStreams
 * that every call reuses, which is why reads normally go through one shared lock. A DevExpress
 * date editor is registered with the editor registry from the static constructors of both its
 * repository item and its control. Its popup supplies a calendar whose Vista-style header shows
 * the month name, a decade or century range, or nothing. A caption control wraps one left-docked
 * label, and a modal message box shows text, a close button and a link label that starts its own
 * text as a process.
 */
namespace EncodedStrings
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.IO;
    using System.IO.Compression;
    using System.Diagnostics;
    using System.Security;
    using System.Security.Cryptography;

    #region Embedded Payload Reader

    /// <summary>
    /// Reads an embedded payload stream that may be DES encrypted and deflate compressed.
    /// </summary>
    internal class StreamPayload
    {
        #region Local variables

        /// <summary>Synchronises access across threads</summary>
        private static readonly object ThreadSynch;

        /// <summary>Holds the preset capacity of the decryption buffer.</summary>
        private static readonly int LowerSize;

        /// <summary>Holds the preset capacity of the decompression buffer.</summary>
        private static readonly int UpperSize;

        /// <summary>Holds the buffer for decrypted data.</summary>
        private static readonly MemoryStream LowerMemory;

        /// <summary>Holds the buffer for decompressed data.</summary>
        private static readonly MemoryStream UpperMemory;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before any member is used, so the buffers and lock exist before the first
        /// decode; the size fields get the sentinels int.MaxValue and int.MinValue, which
        /// DecodePayload compares against to choose between a preset capacity and one derived from
        /// the stream length.
        /// </summary>
        static StreamPayload()
        {
            LowerMemory = null;
            UpperMemory = null;
            LowerSize = int.MaxValue;
            UpperSize = int.MinValue;
            LowerMemory = new MemoryStream(0);
            UpperMemory = new MemoryStream(0);
            ThreadSynch = new object();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Converts a string representation of a strong name public key token into
        /// a byte array.
        /// </summary>
        /// <param name="assembly">The specified executing assembly.</param>
        /// <returns>The byte representation of the public key token, otherwise null if the
        /// specified assembly is not strong name signed.</returns>
        private static byte[] AssemblyPublicKeyToken(Assembly assembly)
        {
            try
            {
                string name = assembly.FullName;
                // Searches both casings because the token is found by plain text search in the
                // assembly's display name.
                int start = name.IndexOf("PublicKeyToken=");
                if (start < 0)
                    start = name.IndexOf("publickeytoken=");

                if (start < 0)
                    return null;

                // Skips the 15 characters of "PublicKeyToken=" so start points at the first
                // character of the token value; an unsigned assembly shows "null" there, which the
                // next check catches.
                start += 15;
                if (name[start] == 'n' || name[start] == 'N')
                    return null;

                // A token is 16 hex digits, eight bytes; a name too short for this throws and is
                // caught below, giving null.
                string pkt = name.Substring(start, 16);
                // Parsing 16 hex digits with HexNumber fills all 64 bits as two's complement, so a
                // token whose first digit is 8 or above parses as a negative number instead of
                // overflowing.
                long val = long.Parse(pkt, NumberStyles.HexNumber);
                byte[] target = BitConverter.GetBytes(val);
                // On a little-endian machine GetBytes puts the least significant byte first, so
                // the reverse restores text order: "0123456789abcdef" becomes 01 23 45 67 89 AB CD
                // EF.
                Array.Reverse(target);
                return target;
            }
            catch { }

            return null;
        }

        #endregion

        #region properties & methods

        /// <summary>
        /// Reads the payload from the specified stream while holding the shared lock.
        /// </summary>
        /// <param name="stream">Contains the stream to read the contents from.</param>
        /// <returns>The decoded payload bytes.</returns>
        internal static byte[] DecodePayloadLocked(Stream stream)
        {
            byte[] byteArray;
            // Both shared MemoryStreams are rewritten during a decode, so callers that use this
            // method serialise on ThreadSynch; the 97L marker is ignored by DecodePayload.
            lock (ThreadSynch)
            { byteArray = DecodePayload(97L, stream); }

            return byteArray;
        }

        /// <summary>
        /// Reads the payload under the shared lock, falling back to an unlocked read when
        /// the host does not permit synchronisation.
        /// </summary>
        /// <param name="marker">Not used when reading.</param>
        /// <param name="stream">Contains the stream to read the contents from.</param>
        /// <returns>The decoded payload bytes.</returns>
        internal static byte[] DecodePayloadSafe(long marker, Stream stream)
        {
            // When taking the lock raises HostProtectionException, the same decode runs without
            // holding the lock.
            try { return DecodePayloadLocked(stream); }
            catch (HostProtectionException)
            { return DecodePayload(97L, stream); }
        }

        /// <summary>
        /// Reads the payload from the stream, decrypting and decompressing it as its flags require.
        /// </summary>
        /// <param name="marker">Not used when reading.</param>
        /// <param name="stream">Contains the stream to read the contents from.</param>
        /// <returns>The decoded payload bytes.</returns>
        internal static byte[] DecodePayload(long marker, Stream stream)
        {
            // Starts as the input stream, positioned after the flags byte; when the payload is
            // encrypted it is replaced by the decrypted buffer so decompression reads plaintext.
            Stream sourceStream = stream;
            // Stays null when neither flag is set, which selects the raw-bytes return at the end.
            MemoryStream decompressStream = null;
            int length;

            // Skip the three header bytes.
            for (int index = 1; index < 4; index++)
                stream.ReadByte();

            // Read the flags byte.
            ushort flags = (ushort)stream.ReadByte();
            // The flags are stored inverted: bit 2 marks encryption and bit 8 compression; a
            // stored 0xF5 gives 0xFF0A, setting both. A ReadByte of -1 at end of stream gives
            // 0xFFFF, whose inverse is 0, so neither step runs.
            flags = (ushort)~flags;

            // Check to determine if the stream is encrypted.
            if ((flags & 2) != 0)
            {
                // Retrieve the initialization vector from the stream.
                DES des = new DESCryptoServiceProvider();
                // Layout after the flags byte is an eight-byte IV followed by an eight-byte key;
                // the ciphertext runs from there to the end of the stream.
                byte[] iv = new byte[8];
                int count = stream.Read(iv, 0, 8);
                des.IV = iv;

                // Read the DES encryption key from the stream.
                byte[] key = new byte[8];
                count = stream.Read(key, 0, 8);

                // Check whether the key holds only zero bytes.
                bool onlyNulls = true;
                foreach (byte b in key)
                {
                    if (b != (byte)0)
                    { onlyNulls = false; break; }
                }

                // An all-zero key is replaced by the assembly's public key token.
                if (onlyNulls)
                    key = AssemblyPublicKeyToken(Assembly.GetExecutingAssembly());

                des.Key = key;


                // Ensure that the stream has a larger enough capacity for 
                // storing the decrypted values.
                if (LowerMemory == null)
                {
                    if (LowerSize != int.MaxValue)
                        LowerMemory.Capacity = LowerSize;
                    else
                        LowerMemory.Capacity = (int)stream.Length;
                }

                // Create the decryptor and decrypt the rest of the stream.
                LowerMemory.Position = 0;
                int inputBlockSize;
                int outputBlockSize;
                ICryptoTransform transform = des.CreateDecryptor();
                inputBlockSize = transform.InputBlockSize;
                outputBlockSize = transform.OutputBlockSize;
                byte[] outBuffer = new byte[transform.OutputBlockSize];
                byte[] inBuffer = new byte[transform.InputBlockSize];
                // stop mirrors the stream position so the loop can tell how many bytes remain
                // without querying Position on each pass.
                int stop = (int)stream.Position;

                // Reads whole blocks only while strictly more than one block remains, leaving the
                // last one to eight bytes for TransformFinalBlock, which strips the padding. With
                // the ciphertext starting at 20 in a 36-byte stream, one block is read in the loop
                // (stop goes to 28) and the final eight bytes are handled below.
                while (stop + inputBlockSize < stream.Length)
                {
                    stream.Read(inBuffer, 0, inputBlockSize);
                    length = transform.TransformBlock(inBuffer, 0, inputBlockSize, outBuffer, 0);
                    LowerMemory.Write(outBuffer, 0, length);
                    stop += inputBlockSize;
                }

                length = stream.Read(inBuffer, 0, (int)(stream.Length - stop));
                // TransformFinalBlock removes the padding, so the decrypted length can be shorter
                // than the ciphertext length.
                byte[] finalBytes = transform.TransformFinalBlock(inBuffer, 0, (int)(stream.Length - stop));
                LowerMemory.Write(finalBytes, 0, finalBytes.Length);
                // Resetting the position lets the DeflateStream read the decrypted bytes from the
                // start; recording the buffer in decompressStream makes it the result when the
                // payload is not also compressed.
                sourceStream = LowerMemory;
                sourceStream.Position = 0;
                decompressStream = LowerMemory;
            }

            // Check to determine if the stream is compressed.
            if ((flags & 8) != 0)
            {
                // Ensure that the stream has a larger enough capacity for storing
                // the decompressed values.
                if (UpperMemory == null)
                {
                    if (UpperSize == int.MinValue)
                        UpperMemory.Capacity = (int)sourceStream.Length * 2;
                    else
                        UpperMemory.Capacity = UpperSize;
                }

                // Inflate the deflate compressed data.
                UpperMemory.Position = 0;
                // DeflateStream reads raw deflate data with no zlib header; if the payload was not
                // encrypted, it reads straight from the input stream after the flags byte.
                DeflateStream zLibDecompressStream = new DeflateStream(sourceStream, CompressionMode.Decompress);
                int bufSize = 1000;
                byte[] bytes = new byte[bufSize];
                // Keeps reading while each read fills the whole 1000-byte buffer and stops at the
                // first shorter read: 2500 inflated bytes arrive as reads of 1000, 1000 and 500.
                do
                {
                    length = zLibDecompressStream.Read(bytes, 0, bufSize);
                    if (length > 0)
                        UpperMemory.Write(bytes, 0, length);
                }
                while (length == bufSize);
                decompressStream = UpperMemory;
            }

            // Return the decoded contents, or the remaining raw bytes.
            if (decompressStream != null)
                return decompressStream.ToArray();

            // With no flag set, the payload is whatever follows the four leading bytes: a 10-byte
            // stream returns its last 6 bytes.
            byte[] b2 = new byte[stream.Length - stream.Position];
            length = stream.Read(b2, 0, b2.Length);
            return b2;
        }
        #endregion
    }

    #endregion
}
namespace Lantenia.Common.Forms.CustomRepositoryItems
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing.Helpers;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// The attribute names RegisterCustomEdit, the static method that adds this editor to the
    /// DevExpress registry.
    /// </summary>
    [UserRepositoryItem("RegisterCustomEdit")]
    public class RepositoryItemCustomDateEdit : RepositoryItemDateEdit
    {
        /// <summary>
        /// This name is both the registry key and EditorTypeName; CustomDateEdit returns the same
        /// literal, and the two must stay equal for the control to find this repository item.
        /// </summary>
        public const string CustomEditName = "CustomDateEdit";

        static RepositoryItemCustomDateEdit() { RepositoryItemCustomDateEdit.RegisterCustomEdit(); }

        public RepositoryItemCustomDateEdit()
        {
        }
        public override string EditorTypeName { get { return CustomEditName; } }
        public static void RegisterCustomEdit()
        {
            Image img = null;
            try
            {
                // If the resource is missing, GetManifestResourceStream returns null and
                // FromStream throws; the catch leaves img null, so registration still happens,
                // just without a toolbox image.
                img = (Bitmap)Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DevExpress.CustomEditors.CustomDateEdit.bmp"));
            }
            catch { }
#pragma warning disable CS0618 // Type or member is obsolete
            // Ties the editor name to the control type, its repository item type, the view info
            // class and the painter that DevExpress uses to build the editor.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(CustomDateEdit), typeof(RepositoryItemCustomDateEdit), typeof(DateEditViewInfo), new ButtonEditPainter(), true, img));
#pragma warning restore CS0618 // Type or member is obsolete
        }
        /// <summary>
        /// BeginUpdate and EndUpdate batch the change notifications raised while base.Assign copies
        /// properties; the finally block makes sure EndUpdate runs even if copying throws.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try { base.Assign(item); }
            finally { EndUpdate(); }
        }
    }

    [ToolboxItem(true)]
    public class CustomDateEdit : DateEdit
    {
        /// <summary>
        /// Registering from the control's static constructor as well means the editor is in the
        /// registry whichever of the two types is used first.
        /// </summary>
        static CustomDateEdit() { RepositoryItemCustomDateEdit.RegisterCustomEdit(); }
        public CustomDateEdit() : base() { }

        public override string EditorTypeName { get { return "CustomDateEdit"; } }

        /// <summary>
        /// The cast uses as, so it returns null rather than throwing if the underlying properties
        /// object is a different repository item type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomDateEdit Properties { get { return base.Properties as RepositoryItemCustomDateEdit; } }

        /// <summary>
        /// An explicit True or False in VistaDisplayMode wins; the Default value falls back to
        /// NativeVista.IsVista.
        /// </summary>
        protected internal virtual bool IsVistaDisplayMode()
        {
            if (this.Properties.VistaDisplayMode == DefaultBoolean.False) return false;
            if (this.Properties.VistaDisplayMode == DefaultBoolean.True) return true;
            return NativeVista.IsVista;
        }
        /// <summary>
        /// Replacing the popup form is what routes the dropdown to CustomCalendarControl instead of
        /// the stock calendar.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            return new CustomEdit1PopupForm(this);
        }
    }

    public class CustomEdit1ViewInfo : DateEditViewInfo
    {
        public CustomEdit1ViewInfo(RepositoryItem item) : base(item) { }
    }

    public class CustomEdit1Painter : ButtonEditPainter
    {
        public CustomEdit1Painter() : base() { }
    }

    public class CustomEdit1PopupForm : PopupDateEditForm
    {
        public CustomEdit1PopupForm(CustomDateEdit ownerEdit) : base(ownerEdit) { }
        protected override CalendarControl CreateCalendar()
        {
            return new CustomCalendarControl();
        }
    }

    public class CustomCalendarControl : CalendarControl
    {
        public CustomCalendarControl() : base() { }
        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            // Only the Vista calendar view gets the custom header; every other view uses the stock
            // CalendarViewInfo.
            if (this.ActualCalendarView == CalendarView.Vista)
                return new CustomVistaCalendarViewInfo(this);
            return new CalendarViewInfo(this);
        }
    }

    public class CustomVistaCalendarViewInfo : VistaCalendarViewInfo
    {
        public CustomVistaCalendarViewInfo(CalendarControlBase owner) : base(owner) { }
        protected override CalendarHeaderViewInfoBase CreateHeaderInfo()
        {
            return new CustomCalendarHeaderViewInfo(this);
        }
    }
    public class CustomCalendarHeaderViewInfo : VistaCalendarHeaderViewInfo
    {
        public CustomCalendarHeaderViewInfo(CalendarViewInfoBase viewInfo) : base(viewInfo) { }
        protected override string GetCurrentDateCaption()
        {
            // "MMMM" gives the full month name in the current culture.
            if (Calendar.View == DateEditCalendarViewType.MonthInfo)
                return this.ViewInfo.DateTime.ToString("MMMM");

            if (Calendar.View == DateEditCalendarViewType.YearInfo || Calendar.View == DateEditCalendarViewType.QuarterInfo)
                return string.Empty;

            if (Calendar.View == DateEditCalendarViewType.DecadeInfo)
            {
                // Integer division floors to the decade start, so 1987 gives 1980 and a caption of
                // "1980-1989". Years 1 to 9 would give year 0, which DateTime rejects, so Math.Max
                // clamps the start to 1, giving "0001-0009" because "yyyy" pads to four digits.
                int Start = Math.Max(1, this.ViewInfo.DateTime.Year / 10 * 10);
                DateTime minValue = new DateTime(Start, 1, 1);
                DateTime maxValue = new DateTime(this.ViewInfo.DateTime.Year / 10 * 10 + 9, 1, 1);
                return minValue.ToString("yyyy") + "-" + maxValue.ToString("yyyy");
            }
            if (Calendar.View == DateEditCalendarViewType.CenturyInfo)
            {
                // Same rule by hundreds: 1987 gives "1900-1999", and year 9999 gives "9900-9999",
                // the largest range DateTime allows.
                int Start = Math.Max(1, this.ViewInfo.DateTime.Year / 100 * 100);
                DateTime minValue = new DateTime(Start, 1, 1);
                DateTime maxValue = new DateTime(this.ViewInfo.DateTime.Year / 100 * 100 + 99, 1, 1);
                return minValue.ToString("yyyy") + "-" + maxValue.ToString("yyyy");
            }
            // Any other calendar view, like the year and quarter views above, gets no header
            // caption.
            return string.Empty;
        }
    }
}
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
