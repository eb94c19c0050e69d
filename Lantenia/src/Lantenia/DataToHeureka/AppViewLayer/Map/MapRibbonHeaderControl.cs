/*
 * Hosts the map screen's DevExpress ribbon: navigation and project buttons built in the designer
 * sit on the home page, and plug-ins add pages, groups, buttons, sub menus, drop-downs, text
 * fields and status panels. Add(HeaderItem) rejects duplicate keys, records each non-root item
 * with the calling assembly's full name, and dispatches at runtime to the overload for the item's
 * concrete type. Each overload finds or creates a page and a group, builds a bar item named by the
 * item key, and subscribes to PropertyChanged. The change handlers find that bar item again by
 * name and copy later changes onto it. RemoveAll uses the recorded assembly names to take a
 * plug-in's items back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DotSpatial.Controls.Header;
using DotSpatial.Data;
using MapFrame = DotSpatial.Controls.MapFrame;
using ToolTipItem = DevExpress.Utils.ToolTipItem;

namespace Lantenia.DataToHeureka.AppViewLayer.Map
{
    /// <summary>
    /// Implements the concept of an Office ribbon menu interface element for the map view.
    /// </summary>
    [Export(typeof(IHeaderControl))]
    public partial class MapRibbonHeaderControl : XtraUserControl, IHeaderControl, IPartImportsSatisfiedNotification, IStatusControl, IProgressHandler
    {
        #region Constants and Fields

        #region MapRibbonHeaderControl

        /// <summary>
        /// Key of the application menu. Items grouped under this key are placed on the map home page.
        /// </summary>
        public const string ApplicationMenuKey = "kApplicationMenu";

        /// <summary>
        /// Key of the map home page. Items added to the header are placed on this page.
        /// </summary>
        public const string HomeRootItemKey = "_ribbonMapPage";

        /// <summary>
        /// Defines the constant for the header help item key.
        /// </summary>
        public const string HeaderHelpItemKey = "kHeaderHelpItemKey";

        /// <summary>
        /// The extensions root key. Items without a root key are assigned to this key.
        /// </summary>
        protected const string ExtensionsRootKey = "kExtensions";

        /// <summary>
        /// Initializes a new instance of the <see cref="MapRibbonHeaderControl"/> class.
        /// </summary>
        public MapRibbonHeaderControl()
        {
            // The two project buttons start disabled; only MapFrame_ViewExtentsChanged turns them
            // on again, once a map frame reports an extent change.
            InitializeComponent();
            mSaveProjectBarButtonItem.Enabled = false;
            mNewProjectBarButtonItem.Enabled = false;
        }

        #endregion MapRibbonHeaderControl

        #region TabbedGroupMapHeaderControl

        /// <summary>
        /// Root key that is redirected to the map home page.
        /// </summary>
        private const string DataRootKey = "Data";

        /// <summary>
        /// Static, so every instance of this control shares it. A toggle group key's position in
        /// this list, plus one, becomes the GroupIndex of the buttons that use it.
        /// </summary>
        private static readonly List<string> ToggleGroups = new List<string>();

        #endregion TabbedGroupMapHeaderControl

        #region Components

        /// <summary>
        /// Holds a separator announced by Add(SeparatorItem) until CheckBeginGroup consumes it on
        /// the next link added to a group. Only one can be pending, so two separators in a row act
        /// as one.
        /// </summary>
        private SeparatorItem mPreSeparator;

        #endregion Components

        #endregion Constants and Fields

        #region MapRibbonHeaderControl

        #region Events

        /// <summary>
        /// Occurs after a item has been clicked
        /// </summary>
        public event ItemClickEventHandler OnButtonClicked;

        #endregion Events

        /// <summary>
        /// Gets the ribbon control
        /// </summary>
        public RibbonControl MapRibbonControl
        {
            get { return mRibbonControl; }
        }

        /// <summary>
        /// The home page built by the designer; its Name equals HomeRootItemKey, so items routed to
        /// that key land here.
        /// </summary>
        public RibbonPage MapRibbonPage
        {
            get { return homeRibbonPage; }
        }

        #endregion MapRibbonHeaderControl

        #region TabbedGroupMapHeaderControl

        /// <summary>
        /// This dictionary keeps track of the header item keys and the corresponding
        /// assembly full name.
        /// </summary>
        private readonly Dictionary<string, RecordedItem> m_HeaderItems = new Dictionary<string, RecordedItem>();

        #endregion TabbedGroupMapHeaderControl

        #region Methods

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        /// <param name="pe">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Meant to be subscribed to a MapFrame's view-extent event. Senders that are not a
        /// MapFrame are ignored.
        /// </summary>
        public void MapFrame_ViewExtentsChanged(object sender, ExtentArgs e)
        {
            var frame = sender as MapFrame;
            if (frame == null)
            {
                return;
            }

            // Save follows whether the frame can zoom to a next extent and New follows whether it
            // can zoom to a previous one, so both track the frame's extent history and not any
            // project state.
            mSaveProjectBarButtonItem.Enabled = frame.CanZoomToNext();
            mNewProjectBarButtonItem.Enabled = frame.CanZoomToPrevious();
        }

        private void uiButton_Click(BarButtonItem clickedButton)
        {
            // Releases every listed button so that the clicked one is the only one left down,
            // giving these check buttons radio-like behaviour. Buttons not listed here keep their
            // state.
            mZoomInBarButtonItem.Down = mZoomOutButtonItem.Down = mSaveProjectBarButtonItem.Down = mGetInfoBarButtonItem.Down = mPanBarButtonItem.Down = mNewProjectBarButtonItem.Down = mPanZoomAccessBarItem.Down = mDeleteSelectionBarButtonItem.Down = false;

            clickedButton.Down = true;
        }

        private void UiButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The pressed state is updated before listeners are told, so an OnButtonClicked
            // handler already sees the clicked button as down.
            uiButton_Click(e.Item as BarButtonItem);
            if (OnButtonClicked != null)
            {
                OnButtonClicked(sender, e);
            }
        }

        #endregion Methods

        #region Implementation of IRibbonHeaderControl

        /// <summary>
        /// Adds the map function to the ribbon control.
        /// </summary>
        /// <param name="item">Map function toolstrip item.</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public void Add(MenuContainerItem item)
        {
            Guard.ArgumentNotNull(item, "item");
            // GetRibbonPage may rewrite item.RootKey and item.GroupCaption (Data and application
            // menu keys go to the home page), so the group caption must be read after this call.
            RibbonPage targetPage = GetRibbonPage(item);
            // Without a group caption, the group is named by the product name of the assembly that
            // called this method.
            string groupCaption = item.GroupCaption ?? GetProductName(Assembly.GetCallingAssembly());
            RibbonPageGroup appRibbon = GetRibbonGroup(targetPage, groupCaption);

            var pageBarItem = new BarSubItem();
            pageBarItem.Caption = item.Caption;
            // The sub item is named by the key so that Add(SimpleActionItem) can find it by
            // MenuContainerKey, and GetBarItem(string) can find it when properties change.
            pageBarItem.Name = item.Key;
            pageBarItem.LargeGlyph = item.LargeImage;
            CheckBeginGroup(appRibbon.ItemLinks.Add(pageBarItem));

            item.PropertyChanged += Handle_MainMenuProperyChanged;
        }

        /// <summary>
        /// Large image changes are applied here; every other property goes to the shared action
        /// item handler, which throws NotSupportedException for names it does not know.
        /// </summary>
        private void Handle_MainMenuProperyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as MenuContainerItem;
            BarItem pageBarItem = GetBarItem(item.Key);
            string propertyName = e.PropertyName;
            if (propertyName == MenuContainerItem.PropertyImageName)
            {
                pageBarItem.LargeGlyph = item.LargeImage;
            }
            else
            {
                Handle_ActionItemChanged(item, e);
            }
        }

        /// <summary>
        /// Adds a ribbon page for the root item or updates the caption of the existing one and orders the pages.
        /// </summary>
        /// <param name="item">Root item.</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public void Add(RootItem item)
        {
            Guard.ArgumentNotNull(item, "item");
            // HideRootItem returns true for ordinary keys, so this returns early only for the
            // reserved application menu and header help keys, which never get a page of their own.
            if (!HideRootItem(item.Key))
            {
                return;
            }

            // Adding a root whose page already exists only updates its caption and sort order, so
            // adding it again does not duplicate the page.
            RibbonPage ribbonPage = GetRibbonPageByKey(item.Key);
            if (ribbonPage == null)
            {
                ribbonPage = new RibbonPage(item.Caption);
                ribbonPage.Name = item.Key;
                mRibbonControl.Pages.Add(ribbonPage);
            }
            else
            {
                ribbonPage.Text = item.Caption;
            }

            ribbonPage.Tag = item.SortOrder;
            // MergeOrder holds the sort order as an int and is the value the pages are re-sorted
            // by below; Tag keeps the original value.
            ribbonPage.MergeOrder = (int)item.SortOrder;

            // ReSharper disable once TooWideLocalVariableScope
            var orderedPages =
                new List<RibbonPage>(mRibbonControl.Pages.Count);
            // The collection is copied first because it is cleared before the pages are added back
            // in sorted order.
            foreach (RibbonPage page in mRibbonControl.Pages)
            {
                orderedPages.Add(page);
            }
            // ReSharper disable once ConvertClosureToMethodGroup
            var sortedPages = orderedPages.OrderBy(a => a.MergeOrder);
            mRibbonControl.Pages.Clear();
            foreach (RibbonPage page in sortedPages)
            {
                // ReSharper disable once UnusedVariable
                int intOrder = mRibbonControl.Pages.Add(page);
            }

            // Only caption and visibility changes reach the page afterwards; other property
            // changes are ignored.
            item.PropertyChanged += Handle_RootItemChanged;
        }

        private void Handle_RootItemChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as RootItem;
            RibbonPage ribbonPage = GetRibbonPageByKey(item.Key);
            // The page is gone once Remove took its last item; the root item may still change.
            if (ribbonPage == null)
            {
                return;
            }

            string propertyName = e.PropertyName;
            if (propertyName == RootItem.PropertyCaptionName)
            {
                ribbonPage.Text = item.Caption;
            }

            if (propertyName == MenuContainerItem.PropertyVisibleName)
            {
                ribbonPage.Visible = item.Visible;
            }
        }

        /// <summary>
        /// Records the item for the calling assembly and adds it by the overload that matches its type.
        /// </summary>
        /// <param name="item">Header item</param>
        /// <returns>The created element, or null when the matching overload creates none.</returns>
        /// <exception cref="ArgumentException">An item with the same key has already been added.</exception>
        public virtual object Add(HeaderItem item)
        {
            RecordedItem recordedItem;
            // The duplicate check covers only recorded keys. Root items are never recorded, so
            // adding a root with an existing key reaches Add(RootItem), which updates the page
            // instead of throwing.
            if (m_HeaderItems.TryGetValue(item.Key, out recordedItem))
            {
                throw new ArgumentException(string.Format("An item with the key '{0}' has already been added by '{1}'.", item.Key, recordedItem.AssemblyName));
            }

            if (!(item is RootItem))
            {
                // Recording happens before dispatch, so the key is taken even if the overload that
                // follows fails. RemoveAll later matches on this assembly name.
                string assemblyFullName = Assembly.GetCallingAssembly().FullName;
                RecordItemAdd(item, assemblyFullName);
            }

            object headerItem = item;
            if (item is SimpleActionItem || item is TextEntryActionItem)
            {
                // The dynamic cast makes the overload choice happen at runtime on the item's
                // concrete type. Only the button and text entry overloads return a bar item, which
                // is passed on to the caller.
                return Add((dynamic)headerItem);
            }

            Add((dynamic)headerItem);
            return null;
        }

        /// <summary>
        /// This method can allow other assemblies to indicate which of the root
        /// items they would like to select.
        /// </summary>
        /// <param name="key">Identifies the root to select.</param>
        public void SelectRoot(string key)
        {
        }

        /// <summary>
        /// Occurs when a RootItem is added.
        /// </summary>
        public event EventHandler<RootItemEventArgs> RootItemSelected;

        #endregion Implementation of IRibbonHeaderControl

        #region Implementation of IPartImportsSatisfiedNotification

        /// <summary>
        /// Allows export of part to be imported in AppManager.
        /// </summary>
        public void OnImportsSatisfied()
        {
        }

        #endregion Implementation of IPartImportsSatisfiedNotification

        #region Implementation of IProgressHandler

        public void Progress(string key, int percent, string message)
        {
        }

        #endregion Implementation of IProgressHandler

        #region Implementation of IStatusControl

        /// <summary>
        /// Adds the specified panel to the status strip.
        /// </summary>
        /// <param name="panel">Indicates the panel to add.</param>
        public void Add(StatusPanel panel)
        {
            // The bar item is named by the panel key; Remove(StatusPanel) finds it again by that
            // name.
            var barItem = new BarStaticItem();
            barItem.Name = panel.Key;
            barItem.Caption = panel.Caption;
            barItem.Width = panel.Width;
            int intOrder = mRibbonControl.Items.Add(barItem);
            // Inserting at index 0 puts the most recently added panel first in the status bar.
            BarItemLink barItemLink = mRibbonControl.StatusBar.ItemLinks.Insert(0, barItem);
            // The closure keeps both the panel and the bar item alive. Only caption changes are
            // copied; changes to the width or other panel properties are not applied after the
            // panel is added.
            panel.PropertyChanged += (s, e) =>
            {
                string propertyName = e.PropertyName;
                if (propertyName == StatusPanel.PropertyCaptionName)
                {
                    barItem.Caption = panel.Caption;
                }
            };
        }

        /// <summary>
        /// Causes the status strip to remove the specified panel.
        /// </summary>
        /// <param name="panel">Indicates the panel to remove.</param>
        public void Remove(StatusPanel panel)
        {
            foreach (BarItemLink barItemLink in mRibbonControl.StatusBar.ItemLinks)
            {
                // Only the first link whose item has the panel's key is removed. Returning right
                // away also means the link collection is not iterated again after it has been
                // changed.
                if (barItemLink.Item.Name == panel.Key)
                {
                    mRibbonControl.Items.Remove(barItemLink.Item);
                    mRibbonControl.StatusBar.ItemLinks.Remove(barItemLink);
                    return;
                }
            }
        }

        #endregion Implementation of IStatusControl

        #region MapRibbonHeaderControl

        /// <summary>
        /// Adds a component to the ribbon control.
        /// </summary>
        /// <param name="item">Ribbon component</param>
        /// <returns>The created bar button item</returns>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public object Add(SimpleActionItem item)
        {
            // Every button is placed under the home page key, whatever root the caller set, so
            // GetRibbonPage always resolves the designer's home page for it.
            item.RootKey = HomeRootItemKey;
            Guard.ArgumentNotNull(item, "item");
            BarButtonItem barButtonItem = GetBarButtonItem(item);

            // A quick access button is the same bar item that also gets a group link below, so it
            // appears in both places.
            if (item.ShowInQuickAccessToolbar)
            {
                AddToolbarItem(barButtonItem);
            }

            // An application menu caption becomes the home key, so such buttons end up in a group
            // named after that key on the home page.
            if (item.GroupCaption == ApplicationMenuKey)
            {
                item.GroupCaption = HomeRootItemKey;
            }

            // Header help buttons go to the page header area and return before any group is looked
            // up or any property handler is attached, so later changes to their settings are not
            // applied.
            if (item.GroupCaption == HeaderHelpItemKey)
            {
                var barLink = mRibbonControl.PageHeaderItemLinks.Add(barButtonItem);
                return barButtonItem;
            }

            RibbonPage ribbonPage = GetRibbonPage(item);
            string groupCaption = item.GroupCaption ?? GetProductName(Assembly.GetCallingAssembly());
            RibbonPageGroup appRibbon = GetRibbonGroup(ribbonPage, groupCaption);

            // A button without a menu container gets a direct link in the group. Otherwise it goes
            // into the sub item with that name in this same group. If no such sub item exists, no
            // link is added.
            if (item.MenuContainerKey == null)
            {
                CheckBeginGroup(appRibbon.ItemLinks.Add(barButtonItem));
            }
            else //It's in a subitem, so find it
            {
                foreach (BarItemLink bline in appRibbon.ItemLinks)
                {
                    if (bline.Item.Name == item.MenuContainerKey)
                    {
                        if (bline.Item is BarSubItem)
                        {
                            BarItemLink link = (bline.Item as BarSubItem).AddItem(barButtonItem);
                            CheckBeginGroup(link);
                            break;
                        }
                    }
                }
            }

            mRibbonControl.SelectedPage = null;
            item.PropertyChanged += Handle_SimpleActionItemChanged;
            return barButtonItem;
        }

        /// <summary>
        /// Changes to the small and large image are applied here. Changes to the menu container or
        /// toggle group are only traced, because the links and GroupIndex were fixed at creation
        /// time.
        /// </summary>
        private void Handle_SimpleActionItemChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as SimpleActionItem;
            BarItem barItem = GetBarItem(item.Key);
            switch (e.PropertyName)
            {
                case SimpleActionItem.PropertySmallImageName:
                    barItem.Glyph = item.SmallImage;
                    break;

                case MenuContainerItem.PropertyImageName:
                    barItem.LargeGlyph = item.LargeImage;
                    break;

                case SimpleActionItem.PropertyMenuContainerKeyName:
                    Trace.WriteLine("The menu container of an item cannot be changed after the item was added.");
                    break;

                case SimpleActionItem.PropertyToggleGroupKeyName:
                    Trace.WriteLine("The toggle group of an item cannot be changed after the item was added.");
                    break;

                default:
                    Handle_ActionItemChanged(item, e);
                    break;
            }
        }

        /// <summary>
        /// Adds a component to the ribbon control.
        /// </summary>
        /// <param name="item">Ribbon component</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public object Add(TextEntryActionItem item)
        {
            // Text entries are always placed under the home page key, the same as buttons, before
            // the page is resolved.
            item.RootKey = HomeRootItemKey;
            Guard.ArgumentNotNull(item, "item");
            RibbonPage targetPage = GetRibbonPage(item);
            string groupCaption = item.GroupCaption ?? GetProductName(Assembly.GetCallingAssembly());
            RibbonPageGroup appRibbon = GetRibbonGroup(targetPage, groupCaption);

            BarEditItem barEditItem = GetBarItem(item);

            // Any pending separator is consumed by this link.
            CheckBeginGroup(appRibbon.ItemLinks.Add(barEditItem));

            item.PropertyChanged += Handle_TextEntryActionItemChanged;
            return barEditItem;
        }

        /// <summary>
        /// Shows or hides the bar item. When the item is the first link in a ribbon page group, the
        /// group's visibility is also adjusted according to the other items in that group.
        /// </summary>
        private static void UpdateProperty<T>(T item, BarItem barItem) where T : ActionItem
        {
            RibbonPageGroupItemLinkCollection adminGroup = null;
            // Only the first link is inspected, and only a link that lives in a ribbon page group
            // affects group visibility. Quick access and sub item links leave the group alone.
            if (barItem.Links.Count > 0)
            {
                var link = barItem.Links[0];
                adminGroup = link.Links as RibbonPageGroupItemLinkCollection;
            }
            if (item.Visible)
            {
                barItem.Visibility = BarItemVisibility.Always;
                if (adminGroup != null)
                {
                    RibbonPageGroup group = adminGroup.PageGroup;
                    RibbonPage targetPage = group.Page;
                    // Another item already shown means the group is shown; otherwise this item is
                    // the first one shown again and the group becomes visible with it.
                    foreach (BarItemLink itemLink in adminGroup)
                    {
                        if (itemLink.Item != barItem)
                        {
                            if (itemLink.Item.Visibility == BarItemVisibility.Always)
                            {
                                return;
                            }
                        }
                    }

                    group.Visible = true;
                }
            }
            else
            {
                // OnlyInCustomizing removes the item from the ribbon while keeping it in the
                // customizing lists.
                barItem.Visibility = BarItemVisibility.OnlyInCustomizing;
                if (adminGroup != null)
                {
                    RibbonPageGroup group = adminGroup.PageGroup;
                    RibbonPage ribbonPage = group.Page;
                    foreach (BarItemLink itemLink in adminGroup)
                    {
                        // The group is hidden only when no other item in it is still shown. For
                        // example, a group with three buttons where two are already hidden becomes
                        // invisible when the third is hidden.
                        if (itemLink.Item != barItem && itemLink.Item.Visibility == BarItemVisibility.Always)
                        {
                            return;
                        }
                    }

                    group.Visible = false;
                }
            }
        }

        /// <summary>
        /// Adds a drop down component to the ribbon control.
        /// </summary>
        /// <param name="item">Ribbon component</param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public void Add(DropDownActionItem item)
        {
            // Drop-downs are always placed under the home page key, the same as buttons and text
            // entries.
            item.RootKey = HomeRootItemKey;
            Guard.ArgumentNotNull(item, "item");

            RibbonPage targetPage = GetRibbonPage(item);
            string groupCaption = item.GroupCaption ?? GetProductName(Assembly.GetCallingAssembly());
            RibbonPageGroup appRibbon = GetRibbonGroup(targetPage, groupCaption);

            BarEditItem barEditItem = GetBarItem(item);

            CheckBeginGroup(appRibbon.ItemLinks.Add(barEditItem));

            // There is no return value, so Add(HeaderItem) returns null for drop-downs.
            item.PropertyChanged += Handle_DropDownActionItemChanged;
        }

        /// <summary>
        /// Adds a separator to the ribbon control
        /// </summary>
        /// <param name="item">Separator item</param>
        /// <exception cref="System.ArgumentNullException">
        /// item cannot be Null
        /// </exception>
        public void Add(SeparatorItem item)
        {
            Guard.ArgumentNotNull(item, "item");
            // Nothing is added to the ribbon here; the separator only marks the next link created
            // by an Add overload.
            mPreSeparator = item;
        }

        /// <summary>
        /// Removes all specified components from the ribbon control.
        /// </summary>
        public void RemoveAll()
        {
            // The full name includes the version and public key token, so only items recorded by
            // this exact assembly identity are removed. Root items were never recorded and their
            // pages stay.
            string callerAssemblyName = Assembly.GetCallingAssembly().FullName;
            foreach (
                var headerItem in m_HeaderItems.Where(m => m.Value.AssemblyName == callerAssemblyName).ToArray())
            {
                Remove(headerItem.Key);
            }
        }

        /// <summary>
        /// Removes the item with the specified key and its group and page when they become empty.
        /// </summary>
        /// <param name="key">Identifies the item to remove.</param>
        public void Remove(string key)
        {
            // The key is released and the item's change handlers are let go, so the plug-in can add
            // an item with this key again and later changes to the removed item reach no handler.
            RecordedItem recordedItem;
            if (m_HeaderItems.TryGetValue(key, out recordedItem))
            {
                recordedItem.HeaderItem.PropertyChanged -= Handle_MainMenuProperyChanged;
                recordedItem.HeaderItem.PropertyChanged -= Handle_SimpleActionItemChanged;
                recordedItem.HeaderItem.PropertyChanged -= Handle_TextEntryActionItemChanged;
                recordedItem.HeaderItem.PropertyChanged -= Handle_DropDownActionItemChanged;
                m_HeaderItems.Remove(key);
            }

            // The search is by bar item name, which the Add overloads set to the header item key.
            // The first matching item is handled and the method returns.
            foreach (BarItem item in mRibbonControl.Items)
            {
                if (item.Name == key)
                {
                    var rbpgil = item.Links[0].Links as RibbonPageGroupItemLinkCollection;
                    // Links outside a ribbon page group, such as sub menu or toolbar links, are
                    // not cast to a group collection; the item is only disposed, so no group or
                    // page cleanup happens.
                    if (rbpgil == null)
                    {
                        item.Dispose();
                        return;
                    }
                    RibbonPageGroup group = rbpgil.PageGroup;
                    RibbonPage page = group.Page;
                    mRibbonControl.Items.Remove(item);
                    // A group that still has links is kept. Otherwise the group is removed, and
                    // then the page too if it has no groups left, so a plug-in's page disappears
                    // with its last item.
                    if (group.ItemLinks.Count > 0)
                    {
                        return;
                    }

                    page.Groups.Remove(group);
                    if (page.Groups.Count > 0)
                    {
                        return;
                    }

                    mRibbonControl.Pages.Remove(page);
                    return;
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key; Add(HeaderItem) checks for that first so it
        /// can raise its own, more descriptive message.
        /// </summary>
        protected void RecordItemAdd(HeaderItem item, string assemblyFullName)
        {
            m_HeaderItems.Add(item.Key, new RecordedItem(item, assemblyFullName));
        }

        /// <summary>
        /// Pairs a header item with the full name of the assembly that added it. The name appears
        /// in the duplicate key message and is what RemoveAll filters on.
        /// </summary>
        private class RecordedItem
        {
            #region Constructors

            public RecordedItem(HeaderItem item, string assemblyName)
            {
                HeaderItem = item;
                AssemblyName = assemblyName;
            }

            #endregion

            #region Properties

            public HeaderItem HeaderItem { get; private set; }

            public string AssemblyName { get; private set; }

            #endregion
        }

        #endregion MapRibbonHeaderControl

        #region TabbedGroupMapHeaderControl

        #region Events

        private void MapRibbonHeaderControl_Load(object sender, EventArgs e)
        {
        }

        #endregion Events

        /// <summary>
        /// Gets the ribbon page where to put the new ribbon item. Will create a new ribbon page.
        /// </summary>
        /// <param name="item">New ribbon item</param>
        /// <returns>Ribbon page, where to put the new item</returns>
        private RibbonPage GetRibbonPage(GroupedItem item)
        {
            // A missing root key is replaced by the extensions key, and the extensions page is
            // created first if needed.
            CheckRootKeyInitialized(item);

            // Data and application menu keys are redirected to the home page and their group
            // caption is overwritten, so the caller's own caption is lost for these keys.
            if (item.RootKey == DataRootKey || item.RootKey == ApplicationMenuKey)
            {
                item.RootKey = HomeRootItemKey;
                item.GroupCaption = MapRibbonPageDescriptions.TitelRibbonTab;
            }
            RibbonPage targetPage = GetRibbonPageByKey(item.RootKey);
            if (targetPage == null)
            {
                // A missing page is created without a caption for ordinary keys. For reserved
                // keys, the null result is returned to the caller.
                if (HideRootItem(item.RootKey))
                {
                    var newPage = new RibbonPage();
                    newPage.Name = item.RootKey;
                    mRibbonControl.Pages.Add(newPage);
                    return newPage;
                }
            }

            return targetPage;
        }

        /// <summary>
        /// Linear search over all ribbon items by Name; the first match wins and null is returned
        /// when nothing matches. The change handlers use its result without a null check.
        /// </summary>
        private BarItem GetBarItem(string key)
        {
            foreach (BarItem control in mRibbonControl.Items)
            {
                if (control.Name == key)
                {
                    return control;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the ribbon page with the given key.
        /// </summary>
        /// <param name="key">The unique key of the ribbon page</param>
        /// <returns>Ribbon page with the key, or null if there is none</returns>
        private RibbonPage GetRibbonPageByKey(string key)
        {
            foreach (RibbonPage relatedPage in mRibbonControl.Pages)
            {
                if (relatedPage.Name == key)
                {
                    return relatedPage;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the ribbon page group where to put the new item. Will create a new ribbon group.
        /// </summary>
        /// <param name="ribbonPage">Ribbon page where to put the new ribbon item</param>
        /// <param name="ribbonPageTitel">Descriptive text for the ribbon page group</param>
        /// <returns>Ribbon page group for the new ribbon item</returns>
        private static RibbonPageGroup GetRibbonGroup(RibbonPage ribbonPage, string ribbonPageTitel)
        {
            // A null caption falls back to the home tab title, so items without a caption share
            // one group.
            if (ribbonPageTitel == null)
            {
                ribbonPageTitel = MapRibbonPageDescriptions.TitelRibbonTab;
            }

            // Groups are looked up by name; a new group gets the caption as both Name and Text, so
            // the same caption later finds the same group.
            RibbonPageGroup appRibbon = ribbonPage.Groups[ribbonPageTitel];
            if (appRibbon == null)
            {
                var page = new RibbonPageGroup();
                page.Name = ribbonPageTitel;
                page.Text = ribbonPageTitel;
                page.ShowCaptionButton = false;

                int i = ribbonPage.Groups.Add(page);
                appRibbon = page;
            }

            return appRibbon;
        }

        /// <summary>
        /// Gets a bar item
        /// </summary>
        /// <param name="item">Ribbon component</param>
        /// <returns>Returns a bar item</returns>
        private static BarButtonItem GetBarButtonItem(SimpleActionItem item)
        {
            var barItem = new BarButtonItem();

            barItem.Caption = item.Caption;
            barItem.Name = item.Key;
            barItem.Glyph = item.SmallImage;
            barItem.LargeGlyph = item.LargeImage;

            // A tooltip is created only when text is given; later tooltip changes go through
            // Handle_ActionItemChanged, which replaces the tooltip.
            if (item.ToolTipText != null)
            {
                barItem.SuperTip = new SuperToolTip();
                ToolTipItem toolTipItem = barItem.SuperTip.Items.Add(item.ToolTipText);
            }

            barItem.MergeOrder = (int)item.SortOrder;

            barItem.Enabled = item.Enabled;

            // Applies the initial visibility. The item has no links yet at this point, so only the
            // bar item itself is shown or hidden, never its group.
            UpdateProperty(item, barItem);

            // Clicks are forwarded to the header item, so plug-in code runs through its own
            // OnClick.
            barItem.ItemClick += (s, e) => { item.OnClick(e); };

            if (item.ToggleGroupKey != null)
            {
                // The first button of a new key adds the key and gets AllowAllUp, so its group can
                // have no button down. Later buttons with the same key reuse the index. For
                // example, keys "A" then "B" give GroupIndex 1 and 2, and a second "A" button also
                // gets 1.
                int i = ToggleGroups.IndexOf(item.ToggleGroupKey);
                if (i == -1)
                {
                    ToggleGroups.Add(item.ToggleGroupKey);
                    i = ToggleGroups.IndexOf(item.ToggleGroupKey);
                    barItem.AllowAllUp = true;
                }
                else
                {
                    barItem.AllowAllUp = false;
                }

                barItem.ButtonStyle = BarButtonStyle.Check;
                barItem.GroupIndex = i + 1;
                // Lets plug-in code toggle the check button from outside by raising Toggling on
                // the header item.
                item.Toggling += (s, e) => barItem.Toggle();
            }

            return barItem;
        }

        private void AddToolbarItem(BarButtonItem item)
        {
            // The quick access toolbar is moved to its default location and its customize menu is
            // hidden when the first quick access item arrives.
            mRibbonControl.ToolbarLocation = RibbonQuickAccessToolbarLocation.Default;
            mRibbonControl.ShowToolbarCustomizeItem = false;
            BarItemLink barItemLink = mRibbonControl.Toolbar.ItemLinks.Add(item);
        }

        private void CheckBeginGroup(BarItemLink ribItem)
        {
            // Uses up the separator stored by Add(SeparatorItem): the link gets BeginGroup, so a
            // divider is drawn before it, and the field is cleared so only this one link is
            // affected.
            if (mPreSeparator != null)
            {
                ribItem.BeginGroup = mPreSeparator != null;
                mPreSeparator = null;
            }
        }

        /// <summary>
        /// The shared fallback for every action item handler. Visibility goes through
        /// UpdateProperty so group visibility follows, and any property name not listed throws
        /// NotSupportedException.
        /// </summary>
        private void Handle_ActionItemChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as ActionItem;
            BarItem barItem = GetBarItem(item.Key);
            switch (e.PropertyName)
            {
                case ActionItem.PropertyCaptionName:
                    barItem.Caption = item.Caption;
                    break;

                case ActionItem.PropertyEnabledName:
                    barItem.Enabled = item.Enabled;
                    break;

                case ActionItem.PropertyVisibleName:
                    UpdateProperty(item, barItem);
                    break;

                case ActionItem.PropertyToolTipTextName:
                    // The old tooltip is reset and a new one is built from the current text, so
                    // the tooltip never holds lines from an earlier text.
                    barItem.ResetSuperTip();
                    barItem.SuperTip = new SuperToolTip();
                    ToolTipItem toolTipItem = barItem.SuperTip.Items.Add(item.ToolTipText);
                    break;

                case ActionItem.PropertyLargeImageName:
                    Trace.WriteLine("Tried to add LargeImage");
                    break;

                case ActionItem.PropertySmallImageName:
                    Trace.WriteLine("Tried to add SmallImage");
                    break;

                default:
                    throw new NotSupportedException("This property is not supported");
            }
        }

        private void Handle_DropDownActionItemChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as DropDownActionItem;
            var barEditItem = GetBarItem(item.Key) as BarEditItem;
            // Drop-downs are always built with a combo box editor in
            // GetBarItem(DropDownActionItem), which this cast relies on.
            var repositoryItem = barEditItem.Edit as RepositoryItemComboBox;
            switch (e.PropertyName)
            {
                case DropDownActionItem.PropertyAllowEditingTextName:
                    // Editable text uses the standard editor; otherwise the text box is hidden and
                    // the drop-down acts as a pure selection list.
                    repositoryItem.TextEditStyle = item.AllowEditingText ? TextEditStyles.Standard : TextEditStyles.HideTextEditor;
                    break;

                case DropDownActionItem.PropertyNullValuePromptName:
                    repositoryItem.NullValuePrompt = item.NullValuePrompt;
                    break;

                case DropDownActionItem.PropertyWidthName:
                    barEditItem.Width = item.Width;
                    break;

                case DropDownActionItem.PropertySelectedItemName:
                    barEditItem.EditValue = item.SelectedItem;
                    break;

                case DropDownActionItem.PropertyFontColorName:
                    repositoryItem.Appearance.ForeColor = item.FontColor;
                    break;

                case DropDownActionItem.PropertyDisplayTextName:
                    // Both the selected item and the display text are written to EditValue, so
                    // whichever changed last is what the editor shows.
                    barEditItem.EditValue = item.DisplayText;
                    break;

                case DropDownActionItem.PropertyMultiSelectName:
                    break;

                default:
                    Handle_ActionItemChanged(item, e);
                    break;
            }
        }

        private void Handle_TextEntryActionItemChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as TextEntryActionItem;
            var barEditItem = GetBarItem(item.Key) as BarEditItem;

            switch (e.PropertyName)
            {
                case TextEntryActionItem.PropertyWidthName:
                    barEditItem.Width = item.Width;
                    break;

                case TextEntryActionItem.PropertyTextName:
                    barEditItem.EditValue = item.Text;
                    break;

                case TextEntryActionItem.PropertyFontColorName:
                    // Colours the shared editor, so the colour applies to the editor wherever this
                    // bar item is shown.
                    barEditItem.Edit.Appearance.ForeColor = item.FontColor;
                    break;

                default:
                    Handle_ActionItemChanged(item, e);
                    break;
            }
        }

        /// <summary>
        /// Only null counts as missing; the extensions page is created on demand so unrooted items
        /// always have a page to land on.
        /// </summary>
        private void CheckRootKeyInitialized(GroupedItem item)
        {
            if (item.RootKey == null)
            {
                CheckDefaultRootItemExists();
                item.RootKey = ExtensionsRootKey;
            }
        }

        private BarEditItem GetBarItem(DropDownActionItem item)
        {
            var barEditItem = new BarEditItem();

            barEditItem.Name = item.Key;
            barEditItem.Caption = item.Caption;

            var repositoryItemComboBox2 = new RepositoryItemComboBox();
            barEditItem.Edit = repositoryItemComboBox2;
            // The items are added once when the drop-down is built; no handler below copies later
            // changes to the item list into the combo box.
            repositoryItemComboBox2.Items.AddRange(item.Items);
            repositoryItemComboBox2.NullValuePromptShowForEmptyValue = true;

            // Clicking the combo box leaves multi-select mode by clearing the selection, so the
            // next pick is a single value.
            repositoryItemComboBox2.Click += (s, e) =>
            {
                if (item.MultiSelect)
                {
                    item.SelectedItem = null;
                    item.MultiSelect = false;
                }
            };
            // In multi-select mode, the placeholder text for multiple choice is shown in grey;
            // otherwise the text is drawn in black, which also overrides any font colour set
            // through the item.
            repositoryItemComboBox2.CustomDisplayText += (s, e) =>
            {
                if (item.MultiSelect)
                {
                    e.DisplayText = MapRibbonPageDescriptions.MultipleChoice;
                    barEditItem.Edit.Appearance.ForeColor = Color.Gray;
                }
                else
                {
                    barEditItem.Edit.Appearance.ForeColor = Color.Black;
                }
            };

            if (item.AllowEditingText)
            {
                repositoryItemComboBox2.ImmediatePopup = true;
            }

            if (!item.AllowEditingText)
            {
                repositoryItemComboBox2.TextEditStyle = TextEditStyles.HideTextEditor;
            }

            // Zero means no width was given, so the editor keeps its default width.
            if (item.Width != 0)
            {
                barEditItem.Width = item.Width;
            }

            repositoryItemComboBox2.NullValuePrompt = item.NullValuePrompt;

            // The item's handler is detached while the selection is written back, so setting
            // SelectedItem does not raise a change that would set EditValue again on the same
            // editor.
            repositoryItemComboBox2.SelectedValueChanged += (s, e) =>
            {
                var cb = s as ComboBoxEdit;
                item.PropertyChanged -= Handle_DropDownActionItemChanged;
                item.SelectedItem = cb.SelectedItem;
                item.PropertyChanged += Handle_DropDownActionItemChanged;
            };

            return barEditItem;
        }

        private BarEditItem GetBarItem(TextEntryActionItem item)
        {
            var barEditItem = new BarEditItem();

            barEditItem.Name = item.Key;
            barEditItem.Caption = item.Caption;

            // A plain text editor; the field name aside, no list is attached.
            var repositoryItemComboBox2 = new RepositoryItemTextEdit();
            barEditItem.Edit = repositoryItemComboBox2;

            if (item.Width != 0)
            {
                barEditItem.Width = item.Width;
            }

            // Only a disabled state is copied; enabled is already the bar item's default.
            if (!item.Enabled)
            {
                barEditItem.Enabled = false;
            }

            // The same detach and reattach as for drop-downs: typed text is written to the item
            // without Handle_TextEntryActionItemChanged writing it back into the editor.
            repositoryItemComboBox2.EditValueChanged += (s, e) =>
            {
                var cb = s as TextEdit;
                item.PropertyChanged -= Handle_TextEntryActionItemChanged;
                item.Text = cb.Text;
                item.PropertyChanged += Handle_TextEntryActionItemChanged;
            };
            return barEditItem;
        }

        /// <summary>
        /// This ensures that a root item for the extensions exists.
        /// </summary>
        private void CheckDefaultRootItemExists()
        {
            if (GetRibbonPageByKey(ExtensionsRootKey) == null)
            {
                // Goes through Add(RootItem), so the page is sorted into place by its sort order
                // like any other root page.
                Add(new RootItem(ExtensionsRootKey, MapRibbonPageDescriptions.TitelRibbonTab));
            }
        }

        /// <summary>
        /// Indicates whether the RootItem with the specified key gets its own ribbon page.
        /// The application menu and the header help item are reserved and get none.
        /// </summary>
        /// <param name="rootKey">The HeaderItem.Key</param>
        /// <returns>
        /// True when the rootKey is not an id reserved for the product
        /// </returns>
        private static bool HideRootItem(string rootKey)
        {
            // Returns true for every key except the two reserved ones. A true result lets a page
            // be created for the key.
            return rootKey != ApplicationMenuKey
                   && rootKey != HeaderHelpItemKey;
        }

        #endregion TabbedGroupMapHeaderControl

        #region IProductVersion implementation

        public string GetProductName(Assembly assembly)
        {
            Guard.ArgumentNotNull(assembly, nameof(assembly));
            // Only attributes declared on the assembly itself are read. The first product
            // attribute wins, and an empty string comes back when there is none.
            var customAttributeProduct = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (customAttributeProduct.Length > 0)
            {
                return ((AssemblyProductAttribute)customAttributeProduct[0]).Product;
            }

            return string.Empty;
        }

        #endregion
    }
}
