// Stand-in for the DevExpress WinForms tool tips (DevExpress.Utils.SuperToolTip, ToolTipItem),
// the menu namespace (DevExpress.Utils.Menu), the popup-control interface
// (DevExpress.Utils.Win) and the Vista check (DevExpress.Utils.Drawing.Helpers.NativeVista).
namespace DevExpress.Utils
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>One line of a super tool tip.</summary>
    public class BaseToolTipItem
    {
        public object Tag { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItem() { Text = string.Empty; Appearance = new AppearanceObject(); }
        public string Text { get; set; }
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public bool AllowHtmlText { get; set; }
    }

    public class ToolTipItemCollection : IEnumerable<BaseToolTipItem>
    {
        private readonly List<BaseToolTipItem> items = new List<BaseToolTipItem>();

        public int Count { get { return items.Count; } }

        public BaseToolTipItem this[int index] { get { return items[index]; } }

        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            items.Add(item);
            return item;
        }

        public BaseToolTipItem Add(BaseToolTipItem item)
        {
            items.Add(item);
            return item;
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<BaseToolTipItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A tool tip of several lines, shown as plain text.</summary>
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new ToolTipItemCollection();
        }

        public ToolTipItemCollection Items { get; private set; }

        public int MaxWidth { get; set; }

        public bool AllowHtmlText { get; set; }

        public bool IsEmpty { get { return Items.Count == 0; } }

        /// <summary>The text lines joined, as a plain tool tip shows them.</summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.OfType<ToolTipItem>().Select(i => i.Text));
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>MainForm imports this namespace and uses nothing in it; this type keeps it.</summary>
    public interface IDXMenuManager
    {
    }
}

namespace DevExpress.Utils.Win
{
    using System.Windows.Forms;

    /// <summary>A control that opens a popup window (combo boxes and other popup editors).</summary>
    public interface IPopupControl
    {
        Control PopupWindow { get; }
        void ClosePopup();
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    using System;

    public static class NativeVista
    {
        /// <summary>True on Windows Vista and later; false on other systems.</summary>
        public static bool IsVista
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
            }
        }
    }
}
