// Stand-in for the DevExpress WinForms ribbon (DevExpress.XtraBars.Ribbon: RibbonForm,
// RibbonControl, RibbonPage, RibbonPageGroup, RibbonPageCategory, RibbonStatusBar). The ribbon is
// a plain control docked at the top: a header strip with the application button and one tab per
// visible page, and below it the selected page's groups as captioned panels whose tool strips hold
// the linked items. A click on a shown item raises its ItemClick; the application button shows the
// backstage view (ApplicationButtonDropDownControl).
namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// Lays the ribbon out with ordinary WinForms controls. Changes to item links, pages, groups,
    /// categories and most ribbon properties mark the ribbon dirty. The header strip and the
    /// selected page's group panels are then rebuilt from scratch once no BeginInit or BeginUpdate
    /// is pending and the handle exists, or later when the handle is created or the control becomes
    /// visible. Pages, groups and categories sit in owning collections that set their Ribbon,
    /// Category and Page back-references on attach, and a category passes its ribbon down to its
    /// pages. Many appearance and behaviour options are only stored and never read by the layout.
    /// </summary>
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal, Office2019 }

    public enum RibbonControlColorScheme { Default, Yellow, Blue, Orange, Green, DarkBlue, Purple, Red, Teal }

    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    /// <summary>The quick access toolbar: links shown in the ribbon's header strip.</summary>
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.CollectionChanged += (s, e) => ribbon.RequestRebuild();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    /// <summary>A form that shows a ribbon and a ribbon status bar.</summary>
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set
            {
                ribbon = value;
                if (ribbon != null && !string.IsNullOrEmpty(Text) && string.IsNullOrEmpty(ribbon.Text)) ribbon.Text = Text;
            }
        }

        public RibbonStatusBar StatusBar { get; set; }

        public bool AllowDisplayRibbon { get; set; } = true;
    }

    /// <summary>The button that collapses the ribbon; it keeps the item id that designers give it.</summary>
    public class RibbonExpandCollapseItem : BarButtonItem
    {
        public RibbonExpandCollapseItem()
        {
            Visibility = BarItemVisibility.Never;
        }
    }

    /// <summary>The ribbon: items, pages, groups and categories, shown as tabs and panels.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip header;
        private readonly FlowLayoutPanel pageArea;
        private readonly ToolStripButton applicationButton;
        private RibbonPage selectedPage;
        private int initCount;
        private bool dirty = true;
        private DefaultBoolean showApplicationButton = DefaultBoolean.Default;
        private string applicationButtonText;

        public RibbonControl()
        {
            Items = new RibbonBarItems(this);
            Pages = new RibbonPageCollection(this, null);
            PageCategories = new RibbonPageCategoryCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            PageHeaderItemLinks = new BarItemLinkCollection(this);
            PageHeaderItemLinks.CollectionChanged += (s, e) => RequestRebuild();
            ExpandCollapseItem = new RibbonExpandCollapseItem();
            Toolbar = new RibbonQuickAccessToolbar(this);
            ShowPageHeadersMode = ShowPageHeadersMode.Default;

            header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
            applicationButton = new ToolStripButton { Font = new Font(Control.DefaultFont, FontStyle.Bold), BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText };
            applicationButton.Click += (s, e) => OnApplicationButtonClick();
            pageArea = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = false, Padding = new Padding(2) };
            Controls.Add(pageArea);
            Controls.Add(header);
            Dock = DockStyle.Top;
            Height = 122;
            BackColor = SystemColors.ControlLight;
        }

        public event EventHandler SelectedPageChanged;
        public event ItemClickEventHandler ItemClick;
        public event EventHandler ApplicationButtonClick;

        public RibbonBarItems Items { get; private set; }

        public RibbonPageCollection Pages { get; private set; }

        public RibbonPageCategoryCollection PageCategories { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public BarItemLinkCollection PageHeaderItemLinks { get; private set; }

        public RibbonQuickAccessToolbar Toolbar { get; private set; }

        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public RibbonExpandCollapseItem ExpandCollapseItem { get; private set; }

        /// <summary>An ImageCollection or SharedImageCollection that items index into.</summary>
        public object Images { get; set; }

        public object LargeImages { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>
        /// Stored only; the layout looks the same for every style and color scheme, whereas
        /// DevExpress paints the ribbon in the chosen style and scheme.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }

        public RibbonControlColorScheme ColorScheme { get; set; }

        public BarAndDockingController Controller { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public bool ShowCategoryInCaption { get; set; } = true;

        /// <summary>
        /// Ignored here, so page tabs are always added to the header, while DevExpress hides the
        /// page headers when this is Hide.
        /// </summary>
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }

        public bool AllowTrimPageText { get; set; } = true;

        /// <summary>
        /// Stored only; this stub never minimizes the ribbon and keeps its expand-collapse item
        /// hidden, whereas DevExpress lets the user collapse the ribbon to its page headers.
        /// </summary>
        public bool AllowMinimizeRibbon { get; set; } = true;

        public bool ShowToolbarCustomizeItem { get; set; } = true;

        public bool ShowExpandCollapseButton { get; set; }

        /// <summary>The control that the application button shows: a backstage view or a menu.</summary>
        public object ApplicationButtonDropDownControl { get; set; }

        public string ApplicationButtonText
        {
            get { return applicationButtonText; }
            set { applicationButtonText = value; RequestRebuild(); }
        }

        public DefaultBoolean ShowApplicationButton
        {
            get { return showApplicationButton; }
            set { showApplicationButton = value; RequestRebuild(); }
        }

        /// <summary>The page whose groups are shown; null selects the first visible page.</summary>
        public RibbonPage SelectedPage
        {
            get
            {
                if (selectedPage != null && selectedPage.IsShown && TotalPages.Contains(selectedPage)) return selectedPage;
                return TotalPages.FirstOrDefault(p => p.IsShown);
            }
            set
            {
                if (selectedPage == value) return;
                selectedPage = value;
                RequestRebuild();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The pages without a category, then each category's pages.</summary>
        public IList<RibbonPage> TotalPages
        {
            get
            {
                var pages = new List<RibbonPage>(Pages);
                foreach (RibbonPageCategory category in PageCategories) pages.AddRange(category.Pages);
                return pages;
            }
        }

        public bool IsApplicationButtonShown
        {
            get { return showApplicationButton != DefaultBoolean.False; }
        }

        public void ShowApplicationButtonContentControl()
        {
            var backstage = ApplicationButtonDropDownControl as BackstageViewControl;
            if (backstage != null) backstage.ShowBackstage(this);
            var menu = ApplicationButtonDropDownControl as PopupMenu;
            if (menu != null) menu.ShowPopup(PointToScreen(new Point(0, header.Height)));
        }

        public void HideApplicationButtonContentControl()
        {
            var backstage = ApplicationButtonDropDownControl as BackstageViewControl;
            if (backstage != null) backstage.HideBackstage();
            var menu = ApplicationButtonDropDownControl as PopupMenu;
            if (menu != null) menu.HidePopup();
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            RequestRebuild();
        }

        public void BeginUpdate() { BeginInit(); }

        public void EndUpdate() { EndInit(); }

        protected virtual void OnApplicationButtonClick()
        {
            ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
            var backstage = ApplicationButtonDropDownControl as BackstageViewControl;
            if (backstage != null && backstage.Visible) HideApplicationButtonContentControl();
            else ShowApplicationButtonContentControl();
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        /// <summary>Rebuilds the header and the page panels at once, or when the ribbon is set up.</summary>
        internal void RequestRebuild()
        {
            dirty = true;
            if (initCount == 0 && IsHandleCreated) EnsureBuilt();
        }

        private void EnsureBuilt()
        {
            if (!dirty || initCount > 0) return;
            dirty = false;
            Rebuild();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureBuilt();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) EnsureBuilt();
        }

        private void Rebuild()
        {
            SuspendLayout();
            header.SuspendLayout();
            header.Items.Clear();
            if (IsApplicationButtonShown)
            {
                applicationButton.Text = string.IsNullOrEmpty(applicationButtonText) ? "File" : applicationButtonText;
                header.Items.Add(applicationButton);
            }
            if (ToolbarLocation != RibbonQuickAccessToolbarLocation.Hidden && Toolbar.ItemLinks.Count > 0)
            {
                BarLinkRenderer.Fill(header.Items, Toolbar.ItemLinks, false, false);
                header.Items.Add(new ToolStripSeparator());
            }
            RibbonPage current = SelectedPage;
            foreach (RibbonPage page in TotalPages)
            {
                if (!page.IsShown) continue;
                RibbonPage tabPage = page;
                var tab = new ToolStripButton(page.Text) { Checked = page == current, Tag = page };
                if (page.Category != null && ShowCategoryInCaption && !string.IsNullOrEmpty(page.Category.Text)) tab.ToolTipText = page.Category.Text;
                tab.Click += (s, e) => SelectedPage = tabPage;
                header.Items.Add(tab);
            }
            if (PageHeaderItemLinks.Count > 0) BarLinkRenderer.Fill(header.Items, PageHeaderItemLinks, false, false);
            header.ResumeLayout();

            foreach (Control old in pageArea.Controls.Cast<Control>().ToArray()) old.Dispose();
            pageArea.Controls.Clear();
            if (current != null)
                foreach (RibbonPageGroup group in current.Groups)
                    if (group.Visible) pageArea.Controls.Add(CreateGroupPanel(group));
            ResumeLayout(true);
        }

        private Control CreateGroupPanel(RibbonPageGroup group)
        {
            var panel = new Panel { Margin = new Padding(2), Padding = new Padding(2), BorderStyle = BorderStyle.FixedSingle, Tag = group };
            var strip = new ToolStrip { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow, CanOverflow = false, AutoSize = true, RenderMode = ToolStripRenderMode.System, Tag = group, Location = new Point(2, 2) };
            BarLinkRenderer.Fill(strip.Items, group.ItemLinks, false, false);
            var caption = new Label { Text = group.Text ?? string.Empty, Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Height = 16, ForeColor = SystemColors.GrayText };
            panel.Controls.Add(strip);
            panel.Controls.Add(caption);
            int captionWidth = TextRenderer.MeasureText(caption.Text, caption.Font).Width + 8;
            panel.Size = new Size(Math.Max(40, Math.Max(strip.PreferredSize.Width + 6, captionWidth)), 88);
            return panel;
        }
    }

    /// <summary>The items of a ribbon.</summary>
    public class RibbonBarItems : BarItems
    {
        internal RibbonBarItems(RibbonControl ribbon) : base(item => item.Ribbon = ribbon)
        {
        }
    }

    /// <summary>A ribbon tab: its groups show when it is selected.</summary>
    [ToolboxItem(false)]
    public class RibbonPage : Component
    {
        private string text = string.Empty;
        private bool visible = true;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPage(string text) : this()
        {
            this.text = text ?? string.Empty;
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; RequestRebuild(); }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public Image Image { get; set; }

        /// <summary>The order of the page when ribbons are merged.</summary>
        public int MergeOrder { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; RequestRebuild(); }
        }

        public RibbonPageGroupCollection Groups { get; private set; }

        public RibbonPageCategory Category { get; internal set; }

        public RibbonControl Ribbon { get; internal set; }

        /// <summary>Shown when visible and, for a category page, its category is visible.</summary>
        public bool IsShown { get { return visible && (Category == null || Category.Visible); } }

        internal void RequestRebuild()
        {
            if (Ribbon != null) Ribbon.RequestRebuild();
        }
    }

    public class RibbonPageCollection : OwnedItemCollection<RibbonPage>
    {
        private readonly RibbonControl ribbon;
        private readonly RibbonPageCategory category;

        internal RibbonPageCollection(RibbonControl ribbon, RibbonPageCategory category)
        {
            this.ribbon = ribbon;
            this.category = category;
        }

        public RibbonPage this[string text] { get { return items.Find(p => p.Text == text); } }

        protected override void Attach(RibbonPage page)
        {
            page.Category = category;
            page.Ribbon = ribbon ?? (category != null ? category.Ribbon : null);
            foreach (RibbonPageGroup group in page.Groups) group.Page = page;
        }

        protected override void OnChanged()
        {
            RibbonControl owner = ribbon ?? (category != null ? category.Ribbon : null);
            if (owner != null) owner.RequestRebuild();
        }

        internal void SetRibbon(RibbonControl owner)
        {
            foreach (RibbonPage page in items) page.Ribbon = owner;
        }
    }

    /// <summary>A captioned group of item links on a ribbon page.</summary>
    [ToolboxItem(false)]
    public class RibbonPageGroup : Component
    {
        private string text = string.Empty;
        private bool visible = true;

        public RibbonPageGroup()
        {
            ItemLinks = new RibbonPageGroupItemLinkCollection(this);
            ItemLinks.CollectionChanged += (s, e) => RequestRebuild();
        }

        public RibbonPageGroup(string text) : this()
        {
            this.text = text ?? string.Empty;
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; RequestRebuild(); }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; RequestRebuild(); }
        }

        public bool AllowTextClipping { get; set; } = true;

        /// <summary>
        /// Ignored here, since a group panel never shows a caption button, unlike DevExpress, which
        /// draws one in the group caption when this is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; } = true;

        public Image Glyph { get; set; }

        public RibbonPageGroupItemLinkCollection ItemLinks { get; private set; }

        public RibbonPage Page { get; internal set; }

        public RibbonControl Ribbon { get { return Page != null ? Page.Ribbon : null; } }

        private void RequestRebuild()
        {
            if (Page != null) Page.RequestRebuild();
        }
    }

    /// <summary>The links of a ribbon page group.</summary>
    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
        internal RibbonPageGroupItemLinkCollection(RibbonPageGroup group) : base(group)
        {
            PageGroup = group;
        }

        public RibbonPageGroup PageGroup { get; private set; }

        /// <summary>As in DevExpress, an item linked into a group of a ribbon joins the ribbon's items.</summary>
        protected override void OnCollectionChanged()
        {
            RibbonControl ribbon = PageGroup.Ribbon;
            foreach (BarItemLink link in this)
            {
                if (ribbon != null && link.Item.Ribbon == null && link.Item.Manager == null) ribbon.Items.Add(link.Item);
            }
            base.OnCollectionChanged();
        }
    }

    public class RibbonPageGroupCollection : OwnedItemCollection<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public RibbonPageGroup this[string text] { get { return items.Find(g => g.Text == text); } }

        protected override void Attach(RibbonPageGroup group) { group.Page = page; }

        protected override void OnChanged() { page.RequestRebuild(); }
    }

    /// <summary>A set of contextual pages; hiding it hides its pages.</summary>
    [ToolboxItem(false)]
    public class RibbonPageCategory : Component
    {
        private bool visible = true;
        private string text = string.Empty;
        private RibbonControl ribbon;

        public RibbonPageCategory()
        {
            Pages = new RibbonPageCollection(null, this);
        }

        public RibbonPageCategory(string text, Color color) : this()
        {
            this.text = text ?? string.Empty;
            Color = color;
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; if (ribbon != null) ribbon.RequestRebuild(); }
        }

        public string Name { get; set; }

        public Color Color { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (ribbon != null) ribbon.RequestRebuild(); }
        }

        public RibbonPageCollection Pages { get; private set; }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            internal set { ribbon = value; Pages.SetRibbon(value); }
        }
    }

    public class RibbonPageCategoryCollection : OwnedItemCollection<RibbonPageCategory>
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        protected override void Attach(RibbonPageCategory category) { category.Ribbon = ribbon; }

        protected override void OnChanged() { ribbon.RequestRebuild(); }
    }

    /// <summary>The status bar under a ribbon form: a tool strip of item links.</summary>
    public class RibbonStatusBar : Control, ISupportInitialize
    {
        private readonly ToolStrip strip;

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            Height = 27;
            ItemLinks.CollectionChanged += (s, e) => Rebuild();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonControl Ribbon { get; set; }

        /// <summary>The tool strip that shows the links (for tests and screenshots).</summary>
        public ToolStrip Strip { get { return strip; } }

        public void BeginInit() { }

        public void EndInit() { Rebuild(); }

        private void Rebuild()
        {
            strip.Items.Clear();
            BarLinkRenderer.Fill(strip.Items, ItemLinks, false, false);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    /// <summary>The common forms' MRU imports this namespace and uses nothing in it; this type keeps it.</summary>
    public enum RibbonHitTest { None, PageHeader, PageGroup, Item, ApplicationButton }
}
