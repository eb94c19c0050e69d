// Stand-in for the DevExpress WinForms recent-items control of backstage views
// (DevExpress.XtraBars.Ribbon: RecentItemControl, RecentStackPanel and the recent items). A plain
// control with the main panel on the left and, on the right, the selected tab's panel (or the
// default content panel). Each item is a clickable row; a click raises the item's ItemClick and the
// control's ItemClick, a tab item becomes the selected tab, and a pin item's pin turns over. A pin
// item's row answers the mouse-down, while the button is held.
namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;

    /// <summary>
    /// Shows recent-item rows as ordinary WinForms child controls. Each panel turns its visible
    /// items into rows in a top-down flow layout. RecentItemControl throws away and rebuilds all
    /// rows whenever an item, panel or control property changes, unless a BeginInit is still
    /// pending. A click goes through PerformClick, which selects the item in its panel and raises
    /// the item's events and then the control's ItemClick; a tab item first swaps the right-hand
    /// panel. Item Appearance and SuperTip are stored but never applied to the rows, whereas
    /// DevExpress paints items with their appearance and shows the super tip on hover.
    /// </summary>
    public class RecentItemEventArgs : EventArgs
    {
        public RecentItemEventArgs(RecentItemBase item)
        {
            Item = item;
        }

        public RecentItemBase Item { get; private set; }
    }

    public delegate void RecentItemEventHandler(object sender, RecentItemEventArgs e);

    public enum RecentPinButtonVisibility { Default, Always, Never, OnHover }

    /// <summary>The base of the rows of a recent panel.</summary>
    [ToolboxItem(false)]
    public class RecentItemBase : Component
    {
        private string caption = string.Empty;
        private bool visible = true;
        private bool enabled = true;

        public event RecentItemEventHandler ItemClick;
        public event RecentItemEventHandler ItemPressed;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public DefaultBoolean AllowSelect { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public SuperToolTip SuperTip { get; set; }

        /// <summary>The panel that holds the item.</summary>
        public RecentPanelBase OwnerPanel { get; internal set; }

        public RecentItemControl RecentControl { get { return OwnerPanel != null ? OwnerPanel.RecentControl : null; } }

        /// <summary>Presses the item as a click does; a disabled or hidden item does nothing.</summary>
        public virtual void PerformClick()
        {
            if (!enabled || !visible) return;
            OnClick();
        }

        protected virtual void OnClick()
        {
            if (OwnerPanel != null && AllowSelect != DefaultBoolean.False) OwnerPanel.SelectedItem = this;
            var e = new RecentItemEventArgs(this);
            ItemPressed?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            if (RecentControl != null) RecentControl.RaiseItemClick(this);
        }

        protected void OnChanged()
        {
            if (OwnerPanel != null) OwnerPanel.OnChanged();
        }

        /// <summary>The row that shows the item.</summary>
        internal virtual Control CreateView()
        {
            var label = new Label { Text = Caption, AutoSize = false, Height = 26, TextAlign = ContentAlignment.MiddleLeft, Enabled = Enabled, Cursor = Cursors.Hand, Tag = this };
            label.Click += (s, e) => PerformClick();
            return label;
        }
    }

    /// <summary>A text row with an optional glyph.</summary>
    public class RecentLabelItem : RecentItemBase
    {
        private Image glyph;

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; OnChanged(); }
        }

        public ImageOptionsHolder ImageOptions { get { return new ImageOptionsHolder(this); } }

        internal override Control CreateView()
        {
            var label = (Label)base.CreateView();
            if (glyph != null)
            {
                label.Image = glyph;
                label.ImageAlign = ContentAlignment.MiddleLeft;
                label.Padding = new Padding(glyph.Width + 4, 0, 0, 0);
                label.Height = Math.Max(label.Height, glyph.Height + 6);
            }
            return label;
        }

        public class ImageOptionsHolder
        {
            private readonly RecentLabelItem owner;

            internal ImageOptionsHolder(RecentLabelItem owner) { this.owner = owner; }

            public Image Image { get { return owner.Glyph; } set { owner.Glyph = value; } }
        }
    }

    /// <summary>A row that shows another panel on the right when selected.</summary>
    public class RecentTabItem : RecentLabelItem
    {
        private RecentPanelBase tabPanel;

        public RecentPanelBase TabPanel
        {
            get { return tabPanel; }
            set { tabPanel = value; OnChanged(); }
        }

        protected override void OnClick()
        {
            if (RecentControl != null) RecentControl.SelectedTab = this;
            base.OnClick();
        }
    }

    /// <summary>A row with a caption, a description and a pin that keeps it on the list.</summary>
    public class RecentPinItem : RecentLabelItem
    {
        private string description = string.Empty;
        private bool pinButtonChecked;

        public event RecentItemEventHandler PinButtonCheckedChanged;

        public string Description
        {
            get { return description; }
            set { description = value ?? string.Empty; OnChanged(); }
        }

        public bool ShowDescription { get; set; } = true;

        /// <summary>
        /// Only Never has an effect in this stub, and every other value shows the pin permanently,
        /// whereas DevExpress shows an OnHover pin only while the row is hovered.
        /// </summary>
        public RecentPinButtonVisibility PinButtonVisibility { get; set; }

        public bool PinButtonChecked
        {
            get { return pinButtonChecked; }
            set
            {
                if (pinButtonChecked == value) return;
                pinButtonChecked = value;
                PinButtonCheckedChanged?.Invoke(this, new RecentItemEventArgs(this));
                OnChanged();
            }
        }

        internal override Control CreateView()
        {
            var row = new Panel { Height = 40, Tag = this, Cursor = Cursors.Hand, Enabled = Enabled };
            var text = new Label
            {
                Text = ShowDescription && description.Length > 0 ? Caption + Environment.NewLine + description : Caption,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Image = Glyph,
                ImageAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(Glyph != null ? Glyph.Width + 4 : 0, 0, 0, 0),
                AutoEllipsis = true,
                Tag = this,
            };
            // Pressed while the button is down, so that handlers can read Control.MouseButtons.
            text.MouseDown += (s, e) => PerformClick();
            row.Controls.Add(text);
            if (PinButtonVisibility != RecentPinButtonVisibility.Never)
            {
                var pin = new CheckBox { Appearance = System.Windows.Forms.Appearance.Button, Text = "\u2022", Checked = pinButtonChecked, Dock = DockStyle.Right, Width = 26, AutoCheck = false, Tag = this };
                pin.Click += (s, e) => PinButtonChecked = !PinButtonChecked;
                row.Controls.Add(pin);
            }
            return row;
        }
    }

    /// <summary>A row drawn as a link.</summary>
    public class RecentHyperlinkItem : RecentItemBase
    {
        public string Text { get; set; }
        public Color LinkColor { get; set; }
        public Color VisitedColor { get; set; }

        internal override Control CreateView()
        {
            var link = new LinkLabel { Text = string.IsNullOrEmpty(Text) ? Caption : Text, AutoSize = false, Height = 24, Enabled = Enabled, Tag = this };
            if (!LinkColor.IsEmpty) link.LinkColor = LinkColor;
            link.LinkClicked += (s, e) => PerformClick();
            return link;
        }
    }

    /// <summary>A line between rows.</summary>
    public class RecentSeparatorItem : RecentItemBase
    {
        internal override Control CreateView()
        {
            return new Label { Height = 2, BorderStyle = BorderStyle.Fixed3D, AutoSize = false, Tag = this };
        }
    }

    /// <summary>The panel that a container item shows inside the recent control.</summary>
    public class RecentControlItemControlContainer : Panel
    {
        public RecentControlItemControlContainer()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A row that shows a control container.</summary>
    public class RecentControlContainerItem : RecentItemBase
    {
        private RecentControlItemControlContainer controlContainer;

        public RecentControlItemControlContainer ControlContainer
        {
            get { return controlContainer; }
            set { controlContainer = value; OnChanged(); }
        }

        public int ClientHeight { get; set; }

        public bool FillSpace { get; set; }

        internal override Control CreateView()
        {
            if (controlContainer == null) return base.CreateView();
            if (ClientHeight > 0) controlContainer.Height = ClientHeight;
            controlContainer.Visible = Visible;
            return controlContainer;
        }
    }

    public class RecentItemBaseCollection : OwnedItemCollection<RecentItemBase>
    {
        private readonly RecentPanelBase panel;

        internal RecentItemBaseCollection(RecentPanelBase panel)
        {
            this.panel = panel;
        }

        protected override void Attach(RecentItemBase item) { item.OwnerPanel = panel; }

        protected override void Detach(RecentItemBase item) { item.OwnerPanel = null; }

        protected override void OnChanged() { panel.OnChanged(); }
    }

    /// <summary>A column of recent items.</summary>
    [ToolboxItem(false)]
    public class RecentPanelBase : Component
    {
        private RecentItemBase selectedItem;

        public RecentPanelBase()
        {
            Items = new RecentItemBaseCollection(this);
            Caption = string.Empty;
        }

        public RecentItemBaseCollection Items { get; private set; }

        public string Caption { get; set; }

        public string Name { get; set; }

        public bool ShowCaption { get; set; }

        /// <summary>
        /// Stored only; the column built in CreateView always has a padding of 8, unlike
        /// DevExpress, which pads the panel by this value.
        /// </summary>
        public int PanelPadding { get; set; }

        public RecentItemBase SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }

        /// <summary>The recent control that shows the panel.</summary>
        public RecentItemControl RecentControl { get; internal set; }

        internal void OnChanged()
        {
            if (RecentControl != null) RecentControl.Rebuild();
        }

        internal Control CreateView(RecentItemControl owner)
        {
            RecentControl = owner;
            var column = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Tag = this, Padding = new Padding(8) };
            if (ShowCaption && Caption.Length > 0)
                column.Controls.Add(new Label { Text = Caption, Font = new Font(Control.DefaultFont.FontFamily, 14f), AutoSize = true });
            column.SizeChanged += (s, e) =>
            {
                foreach (Control row in column.Controls) row.Width = Math.Max(50, column.ClientSize.Width - 20);
            };
            foreach (RecentItemBase item in Items)
            {
                if (!item.Visible) continue;
                Control row = item.CreateView();
                row.Width = 260;
                column.Controls.Add(row);
            }
            return column;
        }
    }

    public class RecentStackPanel : RecentPanelBase
    {
    }

    /// <summary>The recent-items control of a backstage view.</summary>
    public class RecentItemControl : Control, ISupportInitialize
    {
        private RecentPanelBase mainPanel;
        private RecentPanelBase defaultContentPanel;
        private RecentTabItem selectedTab;
        private int initCount;
        private bool showSplitter = true;
        private int splitterPosition = 300;
        private string title = string.Empty;

        public RecentItemControl()
        {
            Size = new Size(600, 400);
            BackColor = SystemColors.Window;
        }

        public event RecentItemEventHandler ItemClick;
        public event RecentItemEventHandler SelectedTabChanged;

        public RecentPanelBase MainPanel
        {
            get { return mainPanel; }
            set { mainPanel = value; Rebuild(); }
        }

        public RecentPanelBase DefaultContentPanel
        {
            get { return defaultContentPanel; }
            set { defaultContentPanel = value; Rebuild(); }
        }

        /// <summary>The tab item whose panel shows on the right; none shows the default content panel.</summary>
        public RecentTabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (selectedTab == value) return;
                selectedTab = value;
                Rebuild();
                SelectedTabChanged?.Invoke(this, new RecentItemEventArgs(value));
            }
        }

        public string Title
        {
            get { return title; }
            set { title = value ?? string.Empty; Rebuild(); }
        }

        public bool ShowTitle { get; set; } = true;

        public bool ShowSplitter
        {
            get { return showSplitter; }
            set { showSplitter = value; Rebuild(); }
        }

        /// <summary>The width of the main panel.</summary>
        public int SplitterPosition
        {
            get { return splitterPosition; }
            set { splitterPosition = value; Rebuild(); }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            Rebuild();
        }

        internal void RaiseItemClick(RecentItemBase item)
        {
            ItemClick?.Invoke(this, new RecentItemEventArgs(item));
        }

        /// <summary>Lays the panels out again from their items.</summary>
        internal void Rebuild()
        {
            if (initCount > 0) return;
            SuspendLayout();
            foreach (Control old in Controls.Cast<Control>().Where(c => c.Tag is RecentPanelBase || c.Tag as string == "recent-layout").ToArray())
            {
                DetachContainers(old);
                Controls.Remove(old);
                old.Dispose();
            }
            RecentPanelBase content = selectedTab != null && selectedTab.TabPanel != null ? selectedTab.TabPanel : defaultContentPanel;
            if (content != null)
            {
                Control contentView = content.CreateView(this);
                contentView.Dock = DockStyle.Fill;
                Controls.Add(contentView);
            }
            if (showSplitter && mainPanel != null)
                Controls.Add(new Label { Dock = DockStyle.Left, Width = 1, BorderStyle = BorderStyle.FixedSingle, Tag = "recent-layout" });
            if (mainPanel != null)
            {
                Control mainView = mainPanel.CreateView(this);
                mainView.Dock = DockStyle.Left;
                mainView.Width = splitterPosition > 0 ? splitterPosition : 300;
                Controls.Add(mainView);
            }
            if (ShowTitle && title.Length > 0)
                Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Height = 36, Font = new Font(Control.DefaultFont.FontFamily, 16f), Tag = "recent-layout" });
            // Loose controls added by a designer (containers not yet in an item) stay hidden behind.
            foreach (Control loose in Controls.OfType<RecentControlItemControlContainer>().Where(c => c.Parent == this).ToArray())
                loose.Visible = false;
            ResumeLayout(true);
        }

        /// <summary>Takes the designer's control containers out of a view before it is disposed.</summary>
        private static void DetachContainers(Control view)
        {
            foreach (Control child in view.Controls.Cast<Control>().ToArray())
            {
                if (child is RecentControlItemControlContainer) view.Controls.Remove(child);
                else DetachContainers(child);
            }
        }
    }
}
