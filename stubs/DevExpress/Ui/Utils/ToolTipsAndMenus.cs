// Stand-in for the DevExpress WinForms tool tips (DevExpress.Utils.SuperToolTip, ToolTipItem),
// context menus (DevExpress.Utils.Menu.DXMenuItem, DXPopupMenu), the popup-control interface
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

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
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

        public ToolTipTitleItem AddTitle(string text)
        {
            var item = new ToolTipTitleItem { Text = text };
            items.Add(item);
            return item;
        }

        public ToolTipSeparatorItem AddSeparator()
        {
            var item = new ToolTipSeparatorItem();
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

    public class ToolTipController : System.ComponentModel.Component
    {
        private static readonly ToolTipController DefaultController = new ToolTipController();
        public static ToolTipController DefaultControllerInstance { get { return DefaultController; } }
        public bool AllowHtmlText { get; set; }
        public int InitialDelay { get; set; }
        public int AutoPopDelay { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>One command of a context menu.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() : this(string.Empty) { }

        public DXMenuItem(string caption) : this(caption, null) { }

        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }

        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Image = image;
            Enabled = true;
            Visible = true;
            if (click != null) Click += click;
        }

        public event EventHandler Click;

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public DXMenuItem Collection { get; internal set; }

        /// <summary>Raises Click when the item can be pressed.</summary>
        public virtual void GenerateClickEvent()
        {
            if (Enabled && Visible) OnClick();
        }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            if (!Visible) return null;
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Tag = this };
            item.Click += (s, e) => GenerateClickEvent();
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        private bool isChecked;

        public DXMenuCheckItem() { }

        public DXMenuCheckItem(string caption) : base(caption) { }

        public DXMenuCheckItem(string caption, bool check) : base(caption) { isChecked = check; }

        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image)
        {
            isChecked = check;
            if (checkedChanged != null) CheckedChanged += checkedChanged;
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            if (item != null) item.Checked = isChecked;
            return item;
        }
    }

    public class DXMenuItemCollection : IEnumerable<DXMenuItem>
    {
        private readonly List<DXMenuItem> items = new List<DXMenuItem>();

        public int Count { get { return items.Count; } }

        public DXMenuItem this[int index] { get { return items[index]; } }

        public DXMenuItem Add(DXMenuItem item)
        {
            items.Add(item);
            return item;
        }

        public void Insert(int index, DXMenuItem item)
        {
            items.Insert(index, item);
        }

        public void Remove(DXMenuItem item)
        {
            items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public void Clear()
        {
            items.Clear();
        }

        public int IndexOf(DXMenuItem item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator<DXMenuItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() : this(string.Empty) { }

        public DXSubMenuItem(string caption) : base(caption)
        {
            Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            if (item == null) return null;
            foreach (DXMenuItem child in Items)
            {
                ToolStripItem childItem = child.CreateToolStripItem();
                if (childItem == null) continue;
                if (child.BeginGroup && item.DropDownItems.Count > 0) item.DropDownItems.Add(new ToolStripSeparator());
                item.DropDownItems.Add(childItem);
            }
            return item;
        }
    }

    /// <summary>A context menu shown as a plain context menu strip.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }

        public DXPopupMenu(string caption) : base(caption) { }

        public void ShowPopup(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem child in Items)
            {
                ToolStripItem childItem = child.CreateToolStripItem();
                if (childItem == null) continue;
                if (child.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(childItem);
            }
            strip.Show(control, point);
        }
    }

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

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
}
