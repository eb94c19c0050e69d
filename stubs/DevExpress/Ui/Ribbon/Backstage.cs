// Stand-in for the DevExpress WinForms backstage view (DevExpress.XtraBars.Ribbon:
// BackstageViewControl and its button, tab and separator items). A plain control that covers the
// form while shown: a column of item buttons on the left and the selected tab's content on the
// right. Pressing an item raises its own events and the control's ItemPressed and ItemClick; a tab
// item becomes the selected tab. Disabled or hidden items cannot be pressed.
namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItem item)
        {
            Item = item;
        }

        public BackstageViewItem Item { get; private set; }
    }

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewTabChangedEventArgs : EventArgs
    {
        public BackstageViewTabChangedEventArgs(BackstageViewTabItem prevItem, BackstageViewTabItem selectedItem)
        {
            PrevItem = prevItem;
            SelectedItem = selectedItem;
        }

        public BackstageViewTabItem PrevItem { get; private set; }

        public BackstageViewTabItem SelectedItem { get; private set; }
    }

    public delegate void BackstageViewTabChangedEventHandler(object sender, BackstageViewTabChangedEventArgs e);

    /// <summary>The base of everything in a backstage view's item column.</summary>
    [ToolboxItem(false)]
    public class BackstageViewItemBase : Component
    {
        private bool visible = true;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public string Name { get; set; }

        public BackstageViewControl Control { get; internal set; }

        protected void OnChanged()
        {
            if (Control != null) Control.RebuildItems();
        }
    }

    /// <summary>A line between items.</summary>
    public class BackstageViewItemSeparator : BackstageViewItemBase
    {
    }

    /// <summary>An item with a caption and glyph that can be pressed.</summary>
    public class BackstageViewItem : BackstageViewItemBase
    {
        private string caption = string.Empty;
        private bool enabled = true;
        private Image glyph;

        public event BackstageViewItemEventHandler ItemPressed;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; OnChanged(); }
        }

        public Image Image
        {
            get { return glyph; }
            set { Glyph = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public object Tag { get; set; }

        /// <summary>
        /// SuperTip is only kept in this stub, and no tooltip ever appears for the item, unlike
        /// DevExpress, which shows the super tooltip when the pointer rests on the item.
        /// </summary>
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }

        /// <summary>
        /// Appearance is only kept in this stub, and the item's button ignores its settings,
        /// whereas DevExpress paints the item with them.
        /// </summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public bool CanPress { get { return enabled && Visible; } }

        protected internal virtual void RaiseItemPressed()
        {
            ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(this));
        }
    }

    /// <summary>An item that runs a command when pressed.</summary>
    public class BackstageViewButtonItem : BackstageViewItem
    {
        public event BackstageViewItemEventHandler ItemClick;

        protected internal virtual void RaiseItemClick()
        {
            ItemClick?.Invoke(this, new BackstageViewItemEventArgs(this));
        }
    }

    /// <summary>The panel that a tab item shows on the right of the backstage view.</summary>
    public class BackstageViewClientControl : Panel
    {
        public BackstageViewClientControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }
    }

    /// <summary>An item that shows its content control when selected.</summary>
    public class BackstageViewTabItem : BackstageViewItem
    {
        private BackstageViewClientControl contentControl;

        public event EventHandler SelectedChanged;

        public BackstageViewClientControl ContentControl
        {
            get { return contentControl; }
            set { contentControl = value; if (Control != null && Selected) Control.ShowSelectedContent(); }
        }

        /// <summary>Whether this is the backstage view's selected tab; setting it selects it.</summary>
        public bool Selected
        {
            get { return Control != null && Control.SelectedTab == this; }
            set
            {
                if (Control == null) return;
                if (value) Control.SelectedTab = this;
                else if (Control.SelectedTab == this) Control.SelectedTab = null;
            }
        }

        internal void RaiseSelectedChanged()
        {
            SelectedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BackstageViewItemCollection : OwnedItemCollection<BackstageViewItemBase>
    {
        private readonly BackstageViewControl owner;

        internal BackstageViewItemCollection(BackstageViewControl owner)
        {
            this.owner = owner;
        }

        protected override void Attach(BackstageViewItemBase item) { item.Control = owner; }

        protected override void OnChanged() { owner.RebuildItems(); }
    }

    /// <summary>The full-window application menu of a ribbon: items on the left, tab content on the right.</summary>
    public class BackstageViewControl : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel itemPanel;
        private BackstageViewTabItem selectedTab;
        private RibbonControl ribbon;
        private int initCount;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            itemPanel = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 180, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.Highlight, Padding = new Padding(0, 8, 0, 0) };
            Controls.Add(itemPanel);
            Dock = DockStyle.Fill;
            Visible = false;
            BackColor = SystemColors.Window;
        }

        public event BackstageViewItemEventHandler ItemClick;
        public event BackstageViewItemEventHandler ItemPressed;
        public event BackstageViewTabChangedEventHandler SelectedTabChanged;
        public event EventHandler Shown;
        public event EventHandler Hidden;

        public BackstageViewItemCollection Items { get; private set; }

        /// <summary>The ribbon whose application button shows this view.</summary>
        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set
            {
                ribbon = value;
                if (ribbon != null && ribbon.ApplicationButtonDropDownControl == null) ribbon.ApplicationButtonDropDownControl = this;
            }
        }

        public object OwnerControl { get; set; }

        /// <summary>
        /// As with the items, these appearance settings never reach the painting in this stub,
        /// unlike DevExpress, which uses them to draw the view.
        /// </summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>The panel of item buttons (for tests and screenshots).</summary>
        public Control ItemPanel { get { return itemPanel; } }

        public BackstageViewTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (selectedTab == value) return;
                BackstageViewTabItem previous = selectedTab;
                selectedTab = value;
                ShowSelectedContent();
                RebuildItems();
                if (previous != null) previous.RaiseSelectedChanged();
                if (value != null) value.RaiseSelectedChanged();
                SelectedTabChanged?.Invoke(this, new BackstageViewTabChangedEventArgs(previous, value));
            }
        }

        public int SelectedTabIndex
        {
            get { return selectedTab == null ? -1 : Items.IndexOf(selectedTab); }
            set { SelectedTab = value >= 0 && value < Items.Count ? Items[value] as BackstageViewTabItem : null; }
        }

        public bool IsShown { get { return Visible; } }

        /// <summary>Presses an item as a click does: a tab becomes selected; events follow.</summary>
        public void PressItem(BackstageViewItem item)
        {
            if (item == null || !item.CanPress) return;
            var tab = item as BackstageViewTabItem;
            if (tab != null) SelectedTab = tab;
            item.RaiseItemPressed();
            ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(item));
            var button = item as BackstageViewButtonItem;
            if (button != null) button.RaiseItemClick();
            ItemClick?.Invoke(this, new BackstageViewItemEventArgs(item));
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            RebuildItems();
        }

        /// <summary>Shows the view over the form that holds the ribbon.</summary>
        internal void ShowBackstage(RibbonControl owner)
        {
            if (Parent == null && owner != null)
            {
                Form form = owner.FindForm();
                if (form != null) form.Controls.Add(this);
            }
            if (selectedTab == null) SelectedTab = Items.OfType<BackstageViewTabItem>().FirstOrDefault(t => t.CanPress);
            Visible = true;
            BringToFront();
            Shown?.Invoke(this, EventArgs.Empty);
        }

        internal void HideBackstage()
        {
            if (!Visible) return;
            Visible = false;
            Hidden?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Puts the selected tab's content control beside the item column.</summary>
        internal void ShowSelectedContent()
        {
            foreach (BackstageViewTabItem tab in Items.OfType<BackstageViewTabItem>())
            {
                BackstageViewClientControl content = tab.ContentControl;
                if (content == null) continue;
                if (tab == selectedTab)
                {
                    content.Dock = DockStyle.Fill;
                    if (content.Parent != this) Controls.Add(content);
                    content.Visible = true;
                    content.BringToFront();
                }
                else
                {
                    content.Visible = false;
                }
            }
        }

        internal void RebuildItems()
        {
            if (initCount > 0) return;
            itemPanel.SuspendLayout();
            foreach (Control old in itemPanel.Controls.Cast<Control>().ToArray()) old.Dispose();
            itemPanel.Controls.Clear();
            foreach (BackstageViewItemBase itemBase in Items)
            {
                if (!itemBase.Visible) continue;
                var item = itemBase as BackstageViewItem;
                if (item == null)
                {
                    itemPanel.Controls.Add(new Label { Height = 1, Width = itemPanel.Width - 16, BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(8, 6, 8, 6) });
                    continue;
                }
                BackstageViewItem current = item;
                // Each item becomes a plain flat WinForms button in system colors, so the chosen
                // skin has no effect on the view, unlike DevExpress, which draws the items with
                // the active skin.
                var button = new Button
                {
                    Text = item.Caption,
                    Image = item.Glyph,
                    ImageAlign = ContentAlignment.MiddleLeft,
                    TextAlign = ContentAlignment.MiddleLeft,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    Enabled = item.Enabled,
                    FlatStyle = FlatStyle.Flat,
                    Width = itemPanel.Width - 4,
                    Height = Math.Max(30, item.Glyph != null ? item.Glyph.Height + 8 : 30),
                    ForeColor = SystemColors.HighlightText,
                    BackColor = item == selectedTab ? SystemColors.HotTrack : SystemColors.Highlight,
                    Tag = item,
                };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (s, e) => PressItem(current);
                itemPanel.Controls.Add(button);
            }
            itemPanel.ResumeLayout();
        }
    }
}
