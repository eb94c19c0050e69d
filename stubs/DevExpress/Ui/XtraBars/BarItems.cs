// Stand-in for the DevExpress WinForms bar items (DevExpress.XtraBars: BarItem, BarButtonItem,
// BarCheckItem, BarEditItem, BarStaticItem, BarSubItem, their links and ItemClick). A click on a
// shown item, or PerformClick, raises ItemClick; a disabled or hidden item cannot be pressed.
namespace DevExpress.XtraBars
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>The images of a bar item: given directly or by index into the owner's image collection.</summary>
    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        private Image image;
        private Image largeImage;
        private int imageIndex = -1;
        private int largeImageIndex = -1;

        internal BarItemImageOptions(BarItem owner)
        {
            this.owner = owner;
        }

        public Image Image { get { return image; } set { image = value; owner.OnChanged(); } }

        public Image LargeImage { get { return largeImage; } set { largeImage = value; owner.OnChanged(); } }

        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; owner.OnChanged(); } }

        public int LargeImageIndex { get { return largeImageIndex; } set { largeImageIndex = value; owner.OnChanged(); } }

        /// <summary>The image to show: the own image, else the one at ImageIndex in the owner's images.</summary>
        public Image GetImage()
        {
            if (image != null) return image;
            return ImageCollection.GetImageListImage(owner.GetImages(), imageIndex);
        }

        public Image GetLargeImage()
        {
            if (largeImage != null) return largeImage;
            return ImageCollection.GetImageListImage(owner.GetLargeImages(), largeImageIndex) ?? GetImage();
        }
    }

    public class BarItemAppearance
    {
        public BarItemAppearance()
        {
            Normal = new AppearanceObject();
            Hovered = new AppearanceObject();
            Pressed = new AppearanceObject();
            Disabled = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }
        public AppearanceObject Hovered { get; private set; }
        public AppearanceObject Pressed { get; private set; }
        public AppearanceObject Disabled { get; private set; }
    }

    /// <summary>A command of a bar, ribbon or menu; shown through its links.</summary>
    [ToolboxItem(false)]
    public class BarItem : Component
    {
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
            ItemAppearance = new BarItemAppearance();
            ItemInMenuAppearance = new BarItemAppearance();
            Links = new BarItemLinkCollection(this);
            Id = -1;
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event ItemClickEventHandler ItemDoubleClick;

        /// <summary>Raised when something that a shown link depends on changes.</summary>
        internal event EventHandler Changed;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Hint { get; set; }

        public string Description { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnChanged(); }
        }

        public BarItemImageOptions ImageOptions { get; private set; }

        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }

        public Image LargeGlyph { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; } }

        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }

        public int LargeImageIndex { get { return ImageOptions.LargeImageIndex; } set { ImageOptions.LargeImageIndex = value; } }

        public BarItemPaintStyle PaintStyle { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public int MergeOrder { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// These appearances are stored only: the tool strip items that show the item never read
        /// them, unlike DevExpress, which paints the item with its normal, hovered, pressed and
        /// disabled appearance.
        /// </summary>
        public BarItemAppearance ItemAppearance { get; private set; }

        public BarItemAppearance ItemInMenuAppearance { get; private set; }

        /// <summary>
        /// The shortcut is stored only and pressing its keys does not click the item in this stub,
        /// unlike DevExpress, where the shortcut raises ItemClick.
        /// </summary>
        public System.Windows.Forms.Shortcut ItemShortcut { get; set; }

        [Browsable(false)]
        public BarManager Manager { get; internal set; }

        [Browsable(false)]
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; internal set; }

        /// <summary>The places where the item is shown.</summary>
        [Browsable(false)]
        public BarItemLinkCollection Links { get; private set; }

        /// <summary>Whether a click reaches the item: enabled and shown at run time.</summary>
        public bool CanPress
        {
            get { return enabled && (visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime); }
        }

        public bool IsVisibleAtRuntime
        {
            get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; }
        }

        public void ResetSuperTip()
        {
            SuperTip = null;
        }

        /// <summary>Presses the item as a click would; a disabled or hidden item does nothing.</summary>
        public void PerformClick()
        {
            PerformClick(Links.Count > 0 ? Links[0] : null);
        }

        public void PerformClick(BarItemLink link)
        {
            if (!CanPress) return;
            OnClick(link);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            if (Manager != null) Manager.RaiseItemClick(e);
            if (Ribbon != null) Ribbon.RaiseItemClick(e);
        }

        protected internal void RaiseDoubleClick(BarItemLink link)
        {
            if (CanPress) ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal object GetImages()
        {
            if (Ribbon != null) return Ribbon.Images;
            return Manager != null ? Manager.Images : null;
        }

        internal object GetLargeImages()
        {
            if (Ribbon != null) return Ribbon.LargeImages ?? Ribbon.Images;
            return Manager != null ? Manager.LargeImages ?? Manager.Images : null;
        }

        protected internal virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            foreach (BarItemLink link in Links) link.OnItemChanged();
        }
    }

    /// <summary>A button; with the Check style a click toggles Down.</summary>
    public class BarButtonItem : BarItem
    {
        private bool down;

        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption)
        {
            ImageIndex = imageIndex;
        }

        public event ItemClickEventHandler DownChanged;

        public BarButtonStyle ButtonStyle { get; set; }

        public bool AllowAllUp { get; set; }

        /// <summary>Buttons of one group index are pressed one at a time.</summary>
        public int GroupIndex { get; set; }

        public bool ActAsDropDown { get; set; }

        /// <summary>
        /// Every bar button item is shown as a plain button or menu item, so the drop-down button
        /// styles, ActAsDropDown and this menu open nothing here, unlike DevExpress, which opens
        /// the menu from the button.
        /// </summary>
        public PopupMenu DropDownControl { get; set; }

        public bool DropDownEnabled { get; set; } = true;

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value) return;
                down = value;
                if (down && GroupIndex != 0) ReleaseGroup();
                OnChanged();
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        /// <summary>Turns Down over, as a click on a check button does.</summary>
        public void Toggle()
        {
            if (down && GroupIndex != 0 && !AllowAllUp) return;
            Down = !down;
        }

        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Toggle();
            base.OnClick(link);
        }

        private void ReleaseGroup()
        {
            IEnumerable<BarItem> items = Ribbon != null ? (IEnumerable<BarItem>)Ribbon.Items : Manager != null ? Manager.Items : null;
            if (items == null) return;
            foreach (BarItem item in items)
            {
                var button = item as BarButtonItem;
                if (button != null && button != this && button.GroupIndex == GroupIndex) button.Down = false;
            }
        }
    }

    /// <summary>A check box item; a click turns Checked over and raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public BarCheckItem() { }

        public BarCheckItem(BarManager manager, bool isChecked) : this()
        {
            this.isChecked = isChecked;
            if (manager != null) manager.Items.Add(this);
        }

        public event ItemClickEventHandler CheckedChanged;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public int GroupIndex { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Links.Count > 0 ? Links[0] : null));
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }
    }

    /// <summary>A text item.</summary>
    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// The shown label takes only the caption: TextAlignment, AutoSize and AllowHtmlText are
        /// ignored, so HTML tags appear as typed, unlike DevExpress, which aligns, sizes and
        /// formats the text.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }

        public bool AutoSize { get; set; } = true;

        public bool AllowHtmlText { get; set; }
    }

    /// <summary>An item that shows an editor for its repository item; EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;

        public BarEditItem() { }

        public BarEditItem(BarManager manager, RepositoryItem edit) : this()
        {
            Edit = edit;
            if (manager != null) manager.Items.Add(this);
        }

        public event EventHandler EditValueChanged;
        public event ItemClickEventHandler ShownEditor;
        public event ItemClickEventHandler HiddenEditor;

        public RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; OnChanged(); }
        }

        public int EditWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        /// <summary>
        /// The editor's host is always 22 pixels high and Width wide (150 when Width is 0 or less),
        /// so EditHeight and AutoFillWidth change nothing here, unlike DevExpress, which sizes and
        /// stretches the editor by them.
        /// </summary>
        public int EditHeight { get; set; }

        public DefaultBoolean AutoFillWidthInMenu { get; set; }

        /// <summary>Whether the editor takes the rest of the bar's width.</summary>
        public bool AutoFillWidth { get; set; }

        public bool CausesValidation { get; set; }

        /// <summary>The value; setting a different one raises EditValueChanged and shows it in the editors.</summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (BarItemLink link in Links) link.OnEditValueChanged();
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal void RaiseShownEditor(BarItemLink link)
        {
            ShownEditor?.Invoke(link != null && link.Editor != null ? (object)link.Editor : this, new ItemClickEventArgs(this, link));
        }

        protected internal void RaiseHiddenEditor(BarItemLink link)
        {
            HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link));
        }
    }

    /// <summary>A sub-menu: a click opens the links of its own.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public BarSubItem(BarManager manager, string caption, BarItem[] items) : this(manager, caption)
        {
            foreach (BarItem item in items)
            {
                if (manager != null && item.Manager == null) manager.Items.Add(item);
                ItemLinks.Add(item);
            }
        }

        public event EventHandler Popup;

        public BarItemLinkCollection ItemLinks { get; private set; }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items) ItemLinks.Add(item);
        }

        protected internal void RaisePopup()
        {
            Popup?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>One place where an item is shown: in a bar, a ribbon group, a menu or a status bar.</summary>
    public class BarItemLink
    {
        private bool beginGroup;

        internal BarItemLink(BarItem item, BarItemLinkCollection links)
        {
            Item = item;
            Links = links;
        }

        internal event EventHandler Changed;

        public BarItem Item { get; private set; }

        /// <summary>The collection that holds this link.</summary>
        public BarItemLinkCollection Links { get; internal set; }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                if (Links != null) Links.OnLinkChanged(this);
            }
        }

        public string Caption { get { return Item.Caption; } }

        public bool Enabled { get { return Item.Enabled; } }

        public bool Visible { get { return Item.IsVisibleAtRuntime; } }

        public object Data { get; set; }

        /// <summary>The editor that shows a bar edit item's value, once the link is on screen.</summary>
        public DevExpress.XtraEditors.BaseEdit Editor { get; internal set; }

        public void PerformClick()
        {
            Item.PerformClick(this);
        }

        /// <summary>The on-screen items that show this link.</summary>
        internal System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> UiItems { get; } = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>();

        internal void OnItemChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            BarLinkRenderer.Update(this);
        }

        internal void OnEditValueChanged()
        {
            var editItem = Item as BarEditItem;
            if (Editor != null && editItem != null) Editor.EditValue = editItem.EditValue;
        }
    }

    /// <summary>The links of a bar, ribbon group, menu or status bar.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>, IEnumerable
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        public BarItemLinkCollection(object owner)
        {
            Owner = owner;
        }

        /// <summary>Raised when links are added or removed or a linked item changes.</summary>
        public event EventHandler CollectionChanged;

        public object Owner { get; private set; }

        public int Count { get { return links.Count; } }

        public BarItemLink this[int index] { get { return links[index]; } }

        /// <summary>Whether this is an item's own list of the places it is shown.</summary>
        private bool IsItemList { get { return Owner is BarItem && !(Owner is BarSubItem && ((BarSubItem)Owner).ItemLinks == this); } }

        public BarItemLink Add(BarItem item)
        {
            return Insert(links.Count, item);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item, this);
            links.Insert(Math.Max(0, Math.Min(index, links.Count)), link);
            item.Links.AddOwnLink(link);
            OnCollectionChanged();
            return link;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items) Add(item);
        }

        public void Remove(BarItemLink link)
        {
            if (!links.Remove(link)) return;
            link.Item.Links.links.Remove(link);
            OnCollectionChanged();
        }

        public void Remove(BarItem item)
        {
            foreach (BarItemLink link in links.FindAll(l => l.Item == item)) Remove(link);
        }

        public void RemoveAt(int index)
        {
            Remove(links[index]);
        }

        public void Clear()
        {
            foreach (BarItemLink link in links.ToArray()) link.Item.Links.links.Remove(link);
            links.Clear();
            OnCollectionChanged();
        }

        public bool Contains(BarItem item)
        {
            return links.Exists(l => l.Item == item);
        }

        public int IndexOf(BarItemLink link)
        {
            return links.IndexOf(link);
        }

        internal void AddOwnLink(BarItemLink link)
        {
            links.Add(link);
        }

        internal void OnLinkChanged(BarItemLink link)
        {
            if (!IsItemList) OnCollectionChanged();
        }

        protected virtual void OnCollectionChanged()
        {
            if (!IsItemList) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return ((IEnumerable<BarItemLink>)links.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The items of a bar manager or ribbon.</summary>
    public class BarItems : OwnedItemCollection<BarItem>
    {
        private readonly Action<BarItem> attach;

        internal BarItems(Action<BarItem> attach)
        {
            this.attach = attach;
        }

        public BarItem this[string name] { get { return items.Find(i => i.Name == name); } }

        public BarItem FindById(int id)
        {
            return items.Find(i => i.Id == id);
        }

        protected override void Attach(BarItem item) { attach(item); }

        protected override void Detach(BarItem item)
        {
            foreach (BarItemLink link in item.Links) link.Links.Remove(link);
        }
    }
}

namespace DevExpress.XtraBars.ViewInfo
{
    /// <summary>The common forms' MRU imports this namespace and uses nothing in it; this type keeps it.</summary>
    public class BarLinkViewInfo
    {
    }
}
