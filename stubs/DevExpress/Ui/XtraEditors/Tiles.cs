// Stand-in for the DevExpress WinForms tile control (DevExpress.XtraEditors: TileControl,
// TileGroup, TileItem, TileItemElement). Tiles are plain painted squares in a flowing row, each
// showing its elements' images and texts; a click on an enabled, visible tile (or PerformClick)
// raises its ItemClick and the control's ItemClick.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum TileItemSize { Default, Small, Medium, Wide, Large }

    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }

    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item)
        {
            Item = item;
        }

        public TileItem Item { get; private set; }
    }

    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

    public class TileItemAppearances
    {
        public TileItemAppearances()
        {
            Normal = new AppearanceObject();
            Hovered = new AppearanceObject();
            Selected = new AppearanceObject();
            Pressed = new AppearanceObject();
        }

        /// <summary>
        /// Only Normal is painted in this stub: Hovered, Selected and Pressed are kept but never
        /// drawn. DevExpress switches to them when the pointer hovers over, selects or presses a
        /// tile.
        /// </summary>
        public AppearanceObject Normal { get; private set; }
        public AppearanceObject Hovered { get; private set; }
        public AppearanceObject Selected { get; private set; }
        public AppearanceObject Pressed { get; private set; }
    }

    /// <summary>A text and/or image placed in a tile.</summary>
    public class TileItemElement
    {
        public TileItemElement()
        {
            Text = string.Empty;
            Appearance = new TileItemAppearances();
        }

        public string Text { get; set; }

        public Image Image { get; set; }

        public TileItemContentAlignment ImageAlignment { get; set; }

        public TileItemContentAlignment TextAlignment { get; set; }

        public TileItemAppearances Appearance { get; private set; }

        public TileItem Item { get; internal set; }
    }

    public class TileItemElementCollection : OwnedItemCollection<TileItemElement>
    {
        private readonly TileItem item;

        internal TileItemElementCollection(TileItem item)
        {
            this.item = item;
        }

        protected override void Attach(TileItemElement element) { element.Item = item; }

        protected override void OnChanged() { item.Invalidate(); }
    }

    /// <summary>A tile: elements, an appearance, a size and ItemClick.</summary>
    [ToolboxItem(false)]
    public class TileItem : Component
    {
        private bool visible = true;
        private bool enabled = true;

        public TileItem()
        {
            Elements = new TileItemElementCollection(this);
            AppearanceItem = new TileItemAppearances();
        }

        public event TileItemClickEventHandler ItemClick;

        public TileItemElementCollection Elements { get; private set; }

        public TileItemAppearances AppearanceItem { get; private set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public TileItemSize ItemSize { get; set; }

        /// <summary>
        /// Checked is only stored here and changes nothing on screen, unlike DevExpress, which
        /// marks a checked tile with a check indicator.
        /// </summary>
        public bool Checked { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (Group != null && Group.Control != null) Group.Control.Rebuild(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Invalidate(); }
        }

        /// <summary>The first element's text.</summary>
        public string Text
        {
            get { return Elements.Count > 0 ? Elements[0].Text : string.Empty; }
            set
            {
                if (Elements.Count == 0) Elements.Add(new TileItemElement());
                Elements[0].Text = value;
                Invalidate();
            }
        }

        public TileGroup Group { get; internal set; }

        public TileControl Control { get { return Group != null ? Group.Control : null; } }

        /// <summary>Presses the tile as a click does; a disabled or hidden tile does nothing.</summary>
        public void PerformClick()
        {
            if (!enabled || !visible) return;
            var e = new TileItemEventArgs(this);
            ItemClick?.Invoke(this, e);
            if (Control != null) Control.RaiseItemClick(e);
        }

        internal void Invalidate()
        {
            if (Control != null) Control.InvalidateTile(this);
        }
    }

    public class TileItemCollection : OwnedItemCollection<TileItem>
    {
        private readonly TileGroup group;

        internal TileItemCollection(TileGroup group)
        {
            this.group = group;
        }

        protected override void Attach(TileItem item) { item.Group = group; }

        protected override void OnChanged() { if (group.Control != null) group.Control.Rebuild(); }
    }

    [ToolboxItem(false)]
    public class TileGroup : Component
    {
        public TileGroup()
        {
            Items = new TileItemCollection(this);
        }

        public TileItemCollection Items { get; private set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public bool Visible { get; set; } = true;

        public TileControl Control { get; internal set; }
    }

    public class TileGroupCollection : OwnedItemCollection<TileGroup>
    {
        private readonly TileControl control;

        internal TileGroupCollection(TileControl control)
        {
            this.control = control;
        }

        protected override void Attach(TileGroup group) { group.Control = control; }

        protected override void OnChanged() { control.Rebuild(); }
    }

    /// <summary>Shows its groups' tiles in a flowing row.</summary>
    public class TileControl : BaseStyleControl
    {
        private readonly FlowLayoutPanel panel;
        private int itemSize = 120;

        public TileControl()
        {
            Groups = new TileGroupCollection(this);
            AppearanceItem = new TileItemAppearances();
            panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(12) };
            Controls.Add(panel);
            Size = new Size(600, 300);
        }

        public event TileItemClickEventHandler ItemClick;

        public TileGroupCollection Groups { get; private set; }

        public TileItemAppearances AppearanceItem { get; private set; }

        /// <summary>
        /// The drag settings and MaxId are only stored, so the user cannot drag tiles here. In
        /// DevExpress, AllowDrag lets tiles be dragged to new places.
        /// </summary>
        public bool AllowDrag { get; set; } = true;

        public bool AllowDragTilesBetweenGroups { get; set; } = true;

        public Size DragSize { get; set; }

        public int MaxId { get; set; }

        /// <summary>The side of a medium tile; a wide tile is twice as wide.</summary>
        public int ItemSize
        {
            get { return itemSize; }
            set { itemSize = value; Rebuild(); }
        }

        internal void RaiseItemClick(TileItemEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        internal void InvalidateTile(TileItem item)
        {
            foreach (Control tile in panel.Controls)
                if (tile.Tag == item)
                {
                    tile.Enabled = item.Enabled;
                    tile.Invalidate();
                }
        }

        internal void Rebuild()
        {
            panel.SuspendLayout();
            foreach (Control old in panel.Controls.Cast<Control>().ToArray()) old.Dispose();
            panel.Controls.Clear();
            // Groups are not set apart here: the tiles of all visible groups run on in one flowing
            // row. DevExpress lays out each group as its own block of tiles.
            foreach (TileGroup group in Groups)
            {
                if (!group.Visible) continue;
                foreach (TileItem item in group.Items)
                {
                    if (!item.Visible) continue;
                    panel.Controls.Add(new TileView(this, item));
                }
            }
            panel.ResumeLayout();
        }

        /// <summary>The painted square of one tile.</summary>
        private sealed class TileView : Control
        {
            private readonly TileControl owner;
            private readonly TileItem item;

            public TileView(TileControl owner, TileItem item)
            {
                this.owner = owner;
                this.item = item;
                Tag = item;
                DoubleBuffered = true;
                Enabled = item.Enabled;
                Cursor = Cursors.Hand;
                int side = owner.ItemSize;
                int width = item.ItemSize == TileItemSize.Wide || item.ItemSize == TileItemSize.Large ? side * 2 + 8 : item.ItemSize == TileItemSize.Small ? side / 2 : side;
                int height = item.ItemSize == TileItemSize.Large ? side * 2 + 8 : item.ItemSize == TileItemSize.Small ? side / 2 : side;
                Size = new Size(width, height);
                Margin = new Padding(4);
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                item.PerformClick();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                AppearanceObject appearance = item.AppearanceItem.Normal;
                AppearanceObject common = owner.AppearanceItem.Normal;
                Color back = appearance.GetBackColor(common.GetBackColor(Color.SteelBlue));
                Color fore = appearance.GetForeColor(common.GetForeColor(Color.White));
                using (var brush = new SolidBrush(Enabled ? back : ControlPaint.Light(back)))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                if (!appearance.BorderColor.IsEmpty)
                    using (var pen = new Pen(appearance.BorderColor))
                        e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                Rectangle area = Rectangle.Inflate(ClientRectangle, -8, -8);
                Font font = appearance.GetFont(common.Font ?? Font);
                foreach (TileItemElement element in item.Elements)
                {
                    if (element.Image != null)
                    {
                        Size size = element.Image.Size;
                        Point location = Align(area, size, element.ImageAlignment);
                        e.Graphics.DrawImage(element.Image, new Rectangle(location, size));
                    }
                    if (!string.IsNullOrEmpty(element.Text))
                    {
                        Size size = TextRenderer.MeasureText(element.Text, font, area.Size, TextFormatFlags.WordBreak);
                        size.Width = Math.Min(size.Width, area.Width);
                        Point location = Align(area, size, element.TextAlignment);
                        TextRenderer.DrawText(e.Graphics, element.Text, font, new Rectangle(location, size), fore, TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter);
                    }
                }
            }

            private static Point Align(Rectangle area, Size size, TileItemContentAlignment alignment)
            {
                int left = area.Left, center = area.Left + (area.Width - size.Width) / 2, right = area.Right - size.Width;
                int top = area.Top, middle = area.Top + (area.Height - size.Height) / 2, bottom = area.Bottom - size.Height;
                switch (alignment)
                {
                    case TileItemContentAlignment.TopLeft: return new Point(left, top);
                    case TileItemContentAlignment.TopCenter: return new Point(center, top);
                    case TileItemContentAlignment.TopRight: return new Point(right, top);
                    case TileItemContentAlignment.MiddleLeft: return new Point(left, middle);
                    case TileItemContentAlignment.MiddleRight: return new Point(right, middle);
                    case TileItemContentAlignment.BottomLeft: return new Point(left, bottom);
                    case TileItemContentAlignment.BottomCenter: return new Point(center, bottom);
                    case TileItemContentAlignment.BottomRight: return new Point(right, bottom);
                    // Manual also centers here, because this stub has no location properties. In
                    // DevExpress, Manual places the content at an explicitly given location.
                    default: return new Point(center, middle);
                }
            }
        }
    }
}
