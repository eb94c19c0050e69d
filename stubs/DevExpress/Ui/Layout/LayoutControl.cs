// Stand-in for the DevExpress WinForms layout control (DevExpress.XtraLayout: LayoutControl,
// LayoutControlGroup, LayoutControlItem, EmptySpaceItem; .Utils; .Converter). The layout control
// places each item's control at the item's location and size inside the root group (with the
// group's padding), with the item's caption on its left when shown, and stretches the design
// layout to the control's current size. A hidden item's control is hidden.
namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    /// <summary>Space around a layout item or inside a group (left, right, top, bottom).</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        public int All
        {
            get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; }
            set { Left = Right = Top = Bottom = value; }
        }

        public int Width { get { return Left + Right; } }

        public int Height { get { return Top + Bottom; } }

        public static Padding Empty { get { return new Padding(0); } }
    }
}

namespace DevExpress.XtraLayout.Converter
{
    using System.ComponentModel;

    /// <summary>The designer's layout converter; it has no run-time behaviour.</summary>
    public class LayoutConverter : Component
    {
        public LayoutConverter() { }

        public LayoutConverter(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }
    }
}

namespace DevExpress.XtraLayout
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout.Utils;
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public enum Locations { Default, Left, Top, Right, Bottom }

    /// <summary>A rectangle of a layout: its location, size, caption and visibility.</summary>
    [ToolboxItem(false)]
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text = string.Empty;
        private bool textVisible = true;
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private Point location;
        private Size size;

        public BaseLayoutItem()
        {
            AppearanceItemCaption = new AppearanceObject();
            Padding = new Padding(2);
            Spacing = Padding.Empty;
        }

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; OnChanged(); }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; OnChanged(); }
        }

        /// <summary>The caption's size; a zero width measures the caption.</summary>
        public Size TextSize { get; set; }

        /// <summary>
        /// This is only stored: the stub always puts the caption on the item's left, while
        /// DevExpress also places it at the top, right or bottom.
        /// </summary>
        public Locations TextLocation { get; set; }

        public TextAlignModeItem TextAlignMode { get; set; }

        public string CustomizationFormText { get; set; }

        public bool AllowHotTrack { get; set; } = true;

        public object Tag { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        public Padding Padding { get; set; }

        /// <summary>
        /// Only Padding is applied, inside each item's bounds. Spacing is never read, whereas
        /// DevExpress adds it around the item.
        /// </summary>
        public Padding Spacing { get; set; }

        public Point Location
        {
            get { return location; }
            set { location = value; OnChanged(); }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; OnChanged(); }
        }

        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }

        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }

        public Rectangle Bounds { get { return new Rectangle(location, size); } }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnChanged(); }
        }

        /// <summary>Shown at run time.</summary>
        public bool IsVisible { get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; } }

        public LayoutGroup Parent { get; internal set; }

        public LayoutControl Owner
        {
            get { return Parent != null ? Parent.Owner : OwnerControl; }
        }

        internal LayoutControl OwnerControl { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() { OnChanged(); }

        protected void OnChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null) owner.RequestLayout();
        }
    }

    /// <summary>An item that holds one control.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public LayoutControlItem() { }

        public LayoutControlItem(LayoutControl layoutControl, Control control) : this()
        {
            Control = control;
            if (layoutControl != null) layoutControl.Root.Items.Add(this);
        }

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                LayoutControl owner = Owner;
                if (owner != null && control != null && control.Parent != owner) owner.Controls.Add(control);
                OnChanged();
            }
        }

        /// <summary>
        /// MinSize and MaxSize are not read when arranging, while DevExpress keeps an item's size
        /// within these bounds.
        /// </summary>
        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }
    }

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    /// <summary>Empty space of a layout.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }
    }

    public class LayoutGroupItemCollection : OwnedItemCollection<BaseLayoutItem>
    {
        private readonly LayoutGroup group;

        internal LayoutGroupItemCollection(LayoutGroup group)
        {
            this.group = group;
        }

        protected override void Attach(BaseLayoutItem item) { item.Parent = group; }

        protected override void Detach(BaseLayoutItem item) { item.Parent = null; }

        protected override void OnChanged() { group.OnItemsChanged(); }
    }

    /// <summary>A group of items; its items' locations are inside its padding.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            GroupBordersVisible = true;
            EnableIndentsWithoutBorders = DefaultBoolean.Default;
        }

        public LayoutGroupItemCollection Items { get; private set; }

        /// <summary>
        /// This is only stored: the stub draws no group border or group caption, whereas DevExpress
        /// draws them when this is true.
        /// </summary>
        public bool GroupBordersVisible { get; set; }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text };
            Items.Add(item);
            item.Control = control;
            return item;
        }

        public EmptySpaceItem AddItem(EmptySpaceItem item)
        {
            Items.Add(item);
            return item;
        }

        internal void OnItemsChanged()
        {
            LayoutControl owner = Owner;
            if (owner == null) return;
            foreach (LayoutControlItem item in Items.OfType<LayoutControlItem>())
                if (item.Control != null && item.Control.Parent != owner) owner.Controls.Add(item.Control);
            owner.RequestLayout();
        }

        /// <summary>All items of this group and of the groups in it.</summary>
        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                var group = item as LayoutGroup;
                if (group != null)
                    foreach (BaseLayoutItem child in group.AllItems()) yield return child;
            }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
    }

    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
        public bool AllowItemSkinning { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
    }

    /// <summary>Places controls at their items' locations and sizes.</summary>
    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        private readonly Dictionary<BaseLayoutItem, Label> captions = new Dictionary<BaseLayoutItem, Label>();
        private LayoutControlGroup root;
        private int initCount;

        public LayoutControl()
        {
            Appearance = new AppearanceObject();
            OptionsView = new OptionsView();
            Root = new LayoutControlGroup { GroupBordersVisible = false };
        }

        public AppearanceObject Appearance { get; private set; }

        public OptionsView OptionsView { get; private set; }

        public bool AllowCustomization { get; set; } = true;

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null) root.OwnerControl = null;
                root = value;
                if (root != null)
                {
                    root.OwnerControl = this;
                    root.OnItemsChanged();
                }
                RequestLayout();
            }
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            RequestLayout();
        }

        public void BeginUpdate() { BeginInit(); }

        public void EndUpdate() { EndInit(); }

        internal void RequestLayout()
        {
            if (initCount == 0) PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (initCount == 0) ArrangeItems();
        }

        /// <summary>Puts every control where its item says, stretched from the root's size to the client size.</summary>
        private void ArrangeItems()
        {
            // Bounds are scaled from the root's design size to the client size, so everything
            // grows proportionally. For example, with a 400-wide root in an 800-wide client, an
            // item at x 10 with width 100 moves to x 20 with width 200. DevExpress instead sizes
            // items by its own layout rules and size constraints.
            if (root == null) return;
            Size design = root.Size;
            Rectangle client = ClientRectangle;
            double scaleX = design.Width > 0 && client.Width > 0 ? (double)client.Width / design.Width : 1.0;
            double scaleY = design.Height > 0 && client.Height > 0 ? (double)client.Height / design.Height : 1.0;
            Padding groupPadding = root.Padding;
            foreach (BaseLayoutItem item in root.AllItems())
            {
                var controlItem = item as LayoutControlItem;
                Label caption;
                captions.TryGetValue(item, out caption);
                bool visible = item.IsVisible && IsParentVisible(item);
                Point origin = GetOrigin(item);
                var designBounds = new Rectangle(origin.X + item.Location.X + groupPadding.Left, origin.Y + item.Location.Y + groupPadding.Top, item.Size.Width, item.Size.Height);
                Rectangle bounds = Rectangle.FromLTRB(
                    (int)Math.Round(designBounds.Left * scaleX), (int)Math.Round(designBounds.Top * scaleY),
                    (int)Math.Round(designBounds.Right * scaleX), (int)Math.Round(designBounds.Bottom * scaleY));
                if (controlItem == null || controlItem.Control == null)
                {
                    if (caption != null) caption.Visible = false;
                    continue;
                }
                Control control = controlItem.Control;
                if (control.Parent != this) Controls.Add(control);
                control.Visible = visible;
                Rectangle inner = Rectangle.FromLTRB(bounds.Left + item.Padding.Left, bounds.Top + item.Padding.Top,
                    bounds.Right - item.Padding.Right, bounds.Bottom - item.Padding.Bottom);
                bool showText = item.TextVisible && item.Text.Length > 0;
                if (showText)
                {
                    if (caption == null)
                    {
                        caption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                        captions[item] = caption;
                        Controls.Add(caption);
                    }
                    caption.Text = item.Text;
                    int width = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width + 4;
                    caption.Bounds = new Rectangle(inner.Left, inner.Top, Math.Min(width, inner.Width), inner.Height);
                    caption.Visible = visible;
                    inner = Rectangle.FromLTRB(Math.Min(inner.Right, inner.Left + width + 4), inner.Top, inner.Right, inner.Bottom);
                }
                else if (caption != null)
                {
                    caption.Visible = false;
                }
                control.Bounds = new Rectangle(inner.Location, new Size(Math.Max(0, inner.Width), Math.Max(0, inner.Height)));
            }
        }

        private static bool IsParentVisible(BaseLayoutItem item)
        {
            for (LayoutGroup group = item.Parent; group != null; group = group.Parent)
                if (!group.IsVisible) return false;
            return true;
        }

        /// <summary>Where the item's group's items start, relative to the root.</summary>
        private Point GetOrigin(BaseLayoutItem item)
        {
            int x = 0, y = 0;
            for (LayoutGroup group = item.Parent; group != null && group != root; group = group.Parent)
            {
                x += group.Location.X + group.Padding.Left;
                y += group.Location.Y + group.Padding.Top;
            }
            return new Point(x, y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Label caption in captions.Values) caption.Dispose();
                captions.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
