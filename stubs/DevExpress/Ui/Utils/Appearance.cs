// Stand-in for the DevExpress WinForms appearance and formatting basics (DevExpress.Utils):
// DefaultBoolean, alignments, text options, AppearanceObject and FormatInfo. Plain values that the
// stand-in controls read when they paint.
namespace DevExpress.Utils
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum HKeyPrefix { Default, None, Show, Hide }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Horizontal and vertical alignment, wrapping and trimming of a text.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }

        public void Assign(TextOptions source)
        {
            if (source == null) return;
            HAlignment = source.HAlignment;
            VAlignment = source.VAlignment;
            WordWrap = source.WordWrap;
            Trimming = source.Trimming;
            HotkeyPrefix = source.HotkeyPrefix;
        }

        /// <summary>A StringFormat that follows these options.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = ToAlignment(HAlignment);
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near
                : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap == WordWrap.NoWrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = Trimming == Trimming.None ? StringTrimming.None
                : Trimming == Trimming.Word ? StringTrimming.Word
                : Trimming == Trimming.EllipsisWord ? StringTrimming.EllipsisWord
                : Trimming == Trimming.EllipsisPath ? StringTrimming.EllipsisPath
                : Trimming == Trimming.Character ? StringTrimming.Character : StringTrimming.EllipsisCharacter;
            return format;
        }

        internal static StringAlignment ToAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? StringAlignment.Center
                : alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }
    }

    /// <summary>Which of the appearance's values are in use.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }

        public void Assign(AppearanceOptions source)
        {
            if (source == null) return;
            UseFont = source.UseFont;
            UseBackColor = source.UseBackColor;
            UseForeColor = source.UseForeColor;
            UseBorderColor = source.UseBorderColor;
            UseTextOptions = source.UseTextOptions;
            UseImage = source.UseImage;
        }
    }

    /// <summary>Colours, font, image and text options that a control or element paints with.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject : IDisposable
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        private int fontSizeDelta;
        private FontStyle fontStyleDelta;
        private Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            BackColor2 = Color.Empty;
            BorderColor = Color.Empty;
        }

        /// <summary>Raised when a value changes, so the owner can repaint.</summary>
        public event EventHandler Changed;

        public string Name { get; set; }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }

        public Color BackColor2 { get; set; }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }

        /// <summary>
        /// Setting the border colour in this stub leaves Options.UseBorderColor unchanged. In the
        /// DevExpress AppearanceObject, assigning BorderColor also turns UseBorderColor on, as this
        /// stub's BackColor, ForeColor, Font and Image setters do for their own options.
        /// </summary>
        public Color BorderColor { get; set; }

        public LinearGradientMode GradientMode { get; set; }

        public Font Font
        {
            get { return font; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        /// <summary>Points added to the base font's size.</summary>
        public int FontSizeDelta
        {
            get { return fontSizeDelta; }
            set { fontSizeDelta = value; OnChanged(); }
        }

        /// <summary>Styles added to the base font's style.</summary>
        public FontStyle FontStyleDelta
        {
            get { return fontStyleDelta; }
            set { fontStyleDelta = value; OnChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Options.UseImage = value != null; OnChanged(); }
        }

        /// <summary>The font to paint with: the own font or the given one, with the deltas applied.</summary>
        public Font GetFont(Font baseFont)
        {
            Font source = font ?? baseFont ?? System.Windows.Forms.Control.DefaultFont;
            if (fontSizeDelta == 0 && fontStyleDelta == FontStyle.Regular) return source;
            float size = Math.Max(1f, source.Size + fontSizeDelta);
            return new Font(source.FontFamily, size, source.Style | fontStyleDelta, source.Unit);
        }

        public Font GetFont()
        {
            return GetFont(null);
        }

        public Color GetBackColor(Color fallback)
        {
            return backColor.IsEmpty ? fallback : backColor;
        }

        public Color GetForeColor(Color fallback)
        {
            return foreColor.IsEmpty ? fallback : foreColor;
        }

        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            backColor = source.backColor;
            BackColor2 = source.BackColor2;
            foreColor = source.foreColor;
            BorderColor = source.BorderColor;
            font = source.font;
            fontSizeDelta = source.fontSizeDelta;
            fontStyleDelta = source.fontStyleDelta;
            image = source.image;
            GradientMode = source.GradientMode;
            Options.Assign(source.Options);
            TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        public void Reset()
        {
            backColor = foreColor = Color.Empty;
            BackColor2 = BorderColor = Color.Empty;
            font = null;
            fontSizeDelta = 0;
            fontStyleDelta = FontStyle.Regular;
            image = null;
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            OnChanged();
        }

        /// <summary>Applies the values in use to a plain control.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (control == null) return;
            if (!backColor.IsEmpty) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (font != null || fontSizeDelta != 0 || fontStyleDelta != FontStyle.Regular)
                control.Font = GetFont(font ?? control.Font);
        }

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A format type and format string that turn a value into display text.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormatInfo
    {
        private FormatType formatType;
        private string formatString = string.Empty;

        public FormatInfo() { }

        public FormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public IFormatProvider Format { get; set; }

        public event EventHandler Changed;

        public bool IsEmpty
        {
            get { return formatType == FormatType.None && string.IsNullOrEmpty(formatString); }
        }

        /// <summary>Formats the value by the format string; numbers and dates only with their types.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (formatType == FormatType.None || string.IsNullOrEmpty(formatString))
                return Convert.ToString(value, Format ?? System.Globalization.CultureInfo.CurrentCulture);
            var formattable = value as IFormattable;
            if (formattable == null) return value.ToString();
            if (formatType == FormatType.Numeric && value is DateTime) return value.ToString();
            if (formatType == FormatType.DateTime && !(value is DateTime)) return value.ToString();
            try
            {
                if (formatString.Contains("{"))
                    return string.Format(Format ?? System.Globalization.CultureInfo.CurrentCulture, formatString, value);
                return formattable.ToString(formatString, Format ?? System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value.ToString();
            }
        }

        public void Assign(FormatInfo source)
        {
            if (source == null) return;
            formatType = source.formatType;
            formatString = source.formatString;
            Format = source.Format;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Reset()
        {
            formatType = FormatType.None;
            formatString = string.Empty;
        }
    }
}
