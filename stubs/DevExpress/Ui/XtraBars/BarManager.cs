// Stand-in for the DevExpress WinForms bar manager (DevExpress.XtraBars: BarManager, Bar,
// BarDockControl, PopupMenu, BarAndDockingController) and the dock manager
// (DevExpress.XtraBars.Docking.DockManager). Bars show as plain tool strips on the manager's form,
// popup menus as context menu strips; their buttons press the linked items.
namespace DevExpress.XtraBars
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

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    /// <summary>Builds and updates the plain tool strip items that show bar item links.</summary>
    internal static class BarLinkRenderer
    {
        public static void Fill(ToolStripItemCollection target, BarItemLinkCollection links, bool inMenu, bool large)
        {
            foreach (BarItemLink link in links)
            {
                List<ToolStripItem> items = Create(link, inMenu, large);
                if (items.Count == 0) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                foreach (ToolStripItem item in items) target.Add(item);
            }
        }

        public static List<ToolStripItem> Create(BarItemLink link, bool inMenu, bool large)
        {
            var result = new List<ToolStripItem>();
            BarItem item = link.Item;
            link.UiItems.Clear();
            var editItem = item as BarEditItem;
            var subItem = item as BarSubItem;
            if (editItem != null)
            {
                if (!string.IsNullOrEmpty(item.Caption))
                {
                    var label = new ToolStripLabel(item.Caption) { Tag = link };
                    label.Click += (s, e) => link.PerformClick();
                    result.Add(label);
                }
                BaseEdit editor = (editItem.Edit != null ? editItem.Edit.CreateEditor() : null) ?? new TextEdit();
                editor.EditValue = editItem.EditValue;
                // Typed text reaches the item when the editor is left or Enter is pressed, as an
                // in-place editor posts its value; a choice from a list or a set value at once.
                bool typed = editor is TextEdit && !(editor is PopupBaseEdit);
                if (typed)
                {
                    editor.Validated += (s, e) => editItem.EditValue = editor.EditValue;
                    ((TextEdit)editor).TextBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) editItem.EditValue = editor.EditValue; };
                }
                editor.EditValueChanged += (s, e) => { if (!typed || !editor.ContainsFocus) editItem.EditValue = editor.EditValue; };
                editor.Enter += (s, e) =>
                {
                    if (editItem.Manager != null) editItem.Manager.ActiveEditor = editor;
                    editItem.RaiseShownEditor(link);
                };
                editor.Leave += (s, e) =>
                {
                    if (editItem.Manager != null && editItem.Manager.ActiveEditor == editor) editItem.Manager.ActiveEditor = null;
                    editItem.RaiseHiddenEditor(link);
                };
                link.Editor = editor;
                var host = new ToolStripControlHost(editor) { Tag = link, AutoSize = false };
                host.Size = new Size(item.Width > 0 ? item.Width : 150, 22);
                result.Add(host);
            }
            else if (item is BarStaticItem)
            {
                result.Add(new ToolStripLabel(item.Caption) { Tag = link });
            }
            else if (subItem != null)
            {
                ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem(item.Caption) : new ToolStripDropDownButton(item.Caption);
                dropDown.Tag = link;
                dropDown.DropDownOpening += (s, e) =>
                {
                    subItem.RaisePopup();
                    dropDown.DropDownItems.Clear();
                    Fill(dropDown.DropDownItems, subItem.ItemLinks, true, false);
                };
                dropDown.DropDownItems.Add(new ToolStripMenuItem(string.Empty));
                result.Add(dropDown);
            }
            else
            {
                ToolStripItem button = inMenu ? (ToolStripItem)new ToolStripMenuItem(item.Caption) : new ToolStripButton(item.Caption);
                button.Tag = link;
                button.Click += (s, e) => link.PerformClick();
                button.DoubleClick += (s, e) => item.RaiseDoubleClick(link);
                if (!inMenu && large) button.TextImageRelation = TextImageRelation.ImageAboveText;
                result.Add(button);
            }
            link.UiItems.AddRange(result);
            Update(link, large);
            return result;
        }

        public static void Update(BarItemLink link)
        {
            Update(link, null);
        }

        private static void Update(BarItemLink link, bool? large)
        {
            BarItem item = link.Item;
            foreach (ToolStripItem ui in link.UiItems)
            {
                ui.Enabled = item.Enabled;
                ui.Visible = item.IsVisibleAtRuntime;
                ui.Available = item.IsVisibleAtRuntime;
                // A super tip shows only as the plain joined text of its lines in a standard tool
                // tip, unlike DevExpress, which draws the super tip with its images and
                // appearance; this happens whatever ShowScreenTipsInToolbars says.
                ui.ToolTipText = item.SuperTip != null ? item.SuperTip.ToString() : item.Hint;
                if (ui is ToolStripControlHost) continue;
                if (ui is ToolStripLabel && item is BarEditItem) { ui.Text = item.Caption; continue; }
                ui.Text = item.Caption;
                bool useLarge = large ?? ui.TextImageRelation == TextImageRelation.ImageAboveText;
                Image image = useLarge ? item.ImageOptions.GetLargeImage() : item.ImageOptions.GetImage();
                ui.Image = image;
                ui.DisplayStyle = item.PaintStyle == BarItemPaintStyle.Caption || image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
                var button = ui as ToolStripButton;
                var menuItem = ui as ToolStripMenuItem;
                bool isChecked = item is BarButtonItem ? ((BarButtonItem)item).Down : item is BarCheckItem && ((BarCheckItem)item).Checked;
                if (button != null) button.Checked = isChecked;
                if (menuItem != null) menuItem.Checked = isChecked;
            }
        }

        /// <summary>The link that an on-screen item shows.</summary>
        public static BarItemLink GetLink(ToolStripItem item)
        {
            return item == null ? null : item.Tag as BarItemLink;
        }
    }

    /// <summary>A toolbar of a bar manager.</summary>
    public class Bar
    {
        private BarDockStyle dockStyle = BarDockStyle.Top;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(this);
            OptionsBar = new OptionsBar();
            Visible = true;
            Text = string.Empty;
            BarName = string.Empty;
        }

        public Bar(BarManager manager, string name) : this()
        {
            BarName = name;
            Text = name;
            if (manager != null) manager.Bars.Add(this);
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public BarManager Manager { get; internal set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        /// <summary>
        /// These options are stored but the tool strip ignores them; its grip, for one, is always
        /// hidden, whatever DrawDragBorder holds.
        /// </summary>
        public OptionsBar OptionsBar { get; private set; }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; if (Manager != null) Manager.RebuildBars(); }
        }

        public BarCanDockStyle CanDockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public Point FloatLocation { get; set; }

        /// <summary>
        /// Setting Visible, unlike DockStyle, does not rebuild the strips, so the bar appears or
        /// disappears only at the next rebuild, unlike DevExpress, where it hides or shows at once.
        /// </summary>
        public bool Visible { get; set; }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items) ItemLinks.Add(item);
        }
    }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawBorder { get; set; } = true;
    }

    /// <summary>A designer's record of one link of a bar.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    /// <summary>The designer's link records of a bar; each one becomes a link at once.</summary>
    public class LinksInfo : OwnedItemCollection<LinkPersistInfo>
    {
        private readonly Bar bar;

        internal LinksInfo(Bar bar)
        {
            this.bar = bar;
        }

        protected override void Attach(LinkPersistInfo info) { bar.ItemLinks.Add(info.Item, info.BeginGroup); }
    }

    public class Bars : OwnedItemCollection<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public Bar this[string name] { get { return items.Find(b => b.BarName == name); } }

        protected override void Attach(Bar bar)
        {
            bar.Manager = manager;
            bar.ItemLinks.CollectionChanged += (s, e) => manager.RebuildBars();
        }

        protected override void OnChanged() { manager.RebuildBars(); }
    }

    /// <summary>A docking area of a form for bars; the stand-in places bars as tool strips.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            Appearance = new AppearanceObject();
            Size = Size.Empty;
        }

        public AppearanceObject Appearance { get; private set; }

        public BarManager Manager { get; set; }
    }

    public class BarDockControls : OwnedItemCollection<BarDockControl>
    {
        private readonly BarManager manager;

        internal BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void Attach(BarDockControl control) { control.Manager = manager; }
    }

    /// <summary>Keeps the items, bars and repository items of a form and shows its bars.</summary>
    [ToolboxItem(true)]
    public class BarManager : Component, ISupportInitialize
    {
        private readonly List<ToolStrip> strips = new List<ToolStrip>();
        private Control form;
        private int initCount;

        public BarManager()
        {
            Items = new BarItems(item => item.Manager = this);
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
            RepositoryItems = new RepositoryItemCollection();
            AllowCustomization = true;
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>The form or control that shows the bars.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                if (form == value) return;
                if (form != null) form.HandleCreated -= OnFormHandleCreated;
                form = value;
                if (form != null) form.HandleCreated += OnFormHandleCreated;
                RebuildBars();
            }
        }

        public BarItems Items { get; private set; }

        public Bars Bars { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public object Images { get; set; }

        public object LargeImages { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>
        /// These flags are stored only: no customization menu or dialog exists in this stub, unlike
        /// DevExpress, which offers them to the user when they are on.
        /// </summary>
        public bool AllowCustomization { get; set; }

        public bool AllowQuickCustomization { get; set; }

        public bool ShowScreenTipsInToolbars { get; set; }

        public BarAndDockingController Controller { get; set; }

        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }

        /// <summary>
        /// Only stored: the rebuild treats these bars like any other, as a tool strip of buttons
        /// docked by their DockStyle, where DevExpress draws a main menu and a status bar.
        /// </summary>
        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        /// <summary>The editor of a bar edit item that has the focus, or null.</summary>
        public BaseEdit ActiveEditor { get; internal set; }

        public int GetNewItemId()
        {
            return MaxItemId++;
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            RebuildBars();
        }

        public void BeginUpdate() { initCount++; }

        public void EndUpdate() { EndInit(); }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        private void OnFormHandleCreated(object sender, EventArgs e)
        {
            RebuildBars();
        }

        /// <summary>Shows each visible bar as a tool strip docked on the form.</summary>
        internal void RebuildBars()
        {
            if (initCount > 0 || form == null || form.IsDisposed) return;
            foreach (ToolStrip strip in strips)
            {
                form.Controls.Remove(strip);
                strip.Dispose();
            }
            strips.Clear();
            foreach (Bar bar in Bars)
            {
                // A bar docked None, which DevExpress shows floating, is left out here; Standalone
                // falls through to Top, and DockCol, DockRow and FloatLocation play no part, so
                // strips dock in list order.
                if (!bar.Visible || bar.DockStyle == BarDockStyle.None) continue;
                var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Tag = bar, Text = bar.Text, CanOverflow = true };
                strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                    : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                BarLinkRenderer.Fill(strip.Items, bar.ItemLinks, false, false);
                strips.Add(strip);
                form.Controls.Add(strip);
            }
        }

        /// <summary>The tool strips that show the bars (for tests and screenshots).</summary>
        public IList<ToolStrip> BarControls { get { return strips.AsReadOnly(); } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStrip strip in strips) strip.Dispose();
                strips.Clear();
                if (form != null) form.HandleCreated -= OnFormHandleCreated;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A context menu of bar items, shown as a plain context menu strip.</summary>
    [ToolboxItem(true)]
    public class PopupMenu : Component
    {
        private ContextMenuStrip strip;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public PopupMenu(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public bool Visible { get { return strip != null && strip.Visible; } }

        /// <summary>The strip shown by the last ShowPopup, for tests and screenshots.</summary>
        public ContextMenuStrip MenuStrip { get { return strip; } }

        public BarItemLink AddItem(BarItem item)
        {
            AttachItem(item);
            return ItemLinks.Add(item);
        }

        public void AddItems(params BarItem[] items)
        {
            foreach (BarItem item in items) AddItem(item);
        }

        public void ClearLinks()
        {
            ItemLinks.Clear();
        }

        public void ShowPopup(Point screenPoint)
        {
            var cancel = new CancelEventArgs();
            BeforePopup?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            if (strip != null) strip.Dispose();
            strip = new ContextMenuStrip();
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            BarLinkRenderer.Fill(strip.Items, ItemLinks, true, false);
            strip.Show(screenPoint);
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            if (manager != null && Manager == null) Manager = manager;
            ShowPopup(screenPoint);
        }

        public void HidePopup()
        {
            if (strip != null) strip.Close();
        }

        private void AttachItem(BarItem item)
        {
            if (Manager != null && item.Manager == null && item.Ribbon == null) Manager.Items.Add(item);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && strip != null) strip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BackstageViewAppearances
    {
        public BackstageViewAppearances()
        {
            BackstageView = new AppearanceObject();
            Button = new AppearanceObject();
            ButtonDisabled = new AppearanceObject();
            ButtonHover = new AppearanceObject();
            ButtonPressed = new AppearanceObject();
            Tab = new AppearanceObject();
            TabDisabled = new AppearanceObject();
            TabHover = new AppearanceObject();
            TabSelected = new AppearanceObject();
        }

        public AppearanceObject BackstageView { get; private set; }
        public AppearanceObject Button { get; private set; }
        public AppearanceObject ButtonDisabled { get; private set; }
        public AppearanceObject ButtonHover { get; private set; }
        public AppearanceObject ButtonPressed { get; private set; }
        public AppearanceObject Tab { get; private set; }
        public AppearanceObject TabDisabled { get; private set; }
        public AppearanceObject TabHover { get; private set; }
        public AppearanceObject TabSelected { get; private set; }
    }

    public class RibbonAppearances
    {
        public RibbonAppearances()
        {
            FormCaption = new AppearanceObject();
            PageHeader = new AppearanceObject();
            PageGroupCaption = new AppearanceObject();
            Item = new AppearanceObject();
        }

        public AppearanceObject FormCaption { get; private set; }
        public AppearanceObject PageHeader { get; private set; }
        public AppearanceObject PageGroupCaption { get; private set; }
        public AppearanceObject Item { get; private set; }
    }

    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
    }

    /// <summary>Shared appearance settings of bars, ribbons and backstage views.</summary>
    [ToolboxItem(true)]
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController()
        {
            AppearancesBackstageView = new BackstageViewAppearances();
            AppearancesRibbon = new RibbonAppearances();
            AppearancesBar = new AppearanceObject();
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
            PropertiesBar = new BarManagerProperties();
        }

        public BarAndDockingController(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public BackstageViewAppearances AppearancesBackstageView { get; private set; }

        public RibbonAppearances AppearancesRibbon { get; private set; }

        public AppearanceObject AppearancesBar { get; private set; }

        /// <summary>
        /// This look and feel and the appearances above are stored but never applied to the tool
        /// strips, unlike DevExpress, where the controller's settings style its bars, ribbons and
        /// backstage views.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }

        public BarManagerProperties PropertiesBar { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>Dock panels of a form; the parts dock none, so it only keeps its settings.</summary>
    [ToolboxItem(true)]
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
            TopZIndexControls = new TopZIndexControlCollection();
        }

        public DockManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public ContainerControl Form { get; set; }

        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }

        public object MenuManager { get; set; }

        /// <summary>Names of controls kept above dock panels.</summary>
        public TopZIndexControlCollection TopZIndexControls { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class TopZIndexControlCollection : List<string>
    {
        public void AddRange(string[] names)
        {
            base.AddRange(names);
        }
    }
}
