/*
 * Shows a recent-files list inside a backstage view and turns clicks on it into events for the
 * host. The constructor hands recentItemControl1 and the recent-files tab panel to an MRU and
 * hooks its RecentItemLabelClicked. A left click raises OnMruFileListLabelClicked at once and hides the
 * backstage content. A right click stores the clicked string in _selectedItem and shows a menu
 * whose open and remove commands use that stored value. The "this PC" label raises
 * ThisPCLabel_Clicked instead.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Data.Utils;
using DevExpress.XtraBars;
using System.Windows.Forms;

namespace Lantenia.Common.Forms.BackStageViewControls
{
    public partial class OpenRecentItemControl : UserControl
    {
        private BarManager _barManager;
        private PopupMenu _popupMenu;
        /// <summary>
        /// Set only by a right click on a list label and read by the open and remove commands; it
        /// keeps the last right-clicked string until the next right click.
        /// </summary>
        private string _selectedItem;

        public event EventHandler<string> OnMruFileListLabelClicked;
        public event EventHandler ThisPCLabel_Clicked;

        public OpenRecentItemControl(System.Drawing.Image glyph = null)
        {
            InitializeComponent();

            // Image 0 serves both as the large image and as the default glyph when the caller
            // passes none; image 1 is the small image.
            var mruFileList_LargeImage = imageCollection1.Images[0];
            var mruFileList_SmallImage = imageCollection1.Images[1];
            if (glyph == null)
                glyph = imageCollection1.Images[0];
            this.MruFiles = new MRU(MRU.MruItemType.File, this.recentItemControl1, this.recentFilesTabItem.TabPanel, mruFileList_LargeImage, mruFileList_SmallImage, glyph, false, true);
            this.MruFiles.RecentItemLabelClicked += (mruFileList_LabelClicked);

            setupContextMenu();
        }

        public MRU MruFiles { get; private set; }
        public MRU MruFolders { get; private set; }

        private void setupContextMenu()
        {
            // Setting Form to this control gives the popup menu a host.
            _barManager = new BarManager(components);
            _barManager.Form = this;
            _popupMenu = new PopupMenu(_barManager);
            components.Add(_popupMenu);
            var open = new BarButtonItem(_barManager, Lantenia.Common.Forms.Properties.Resources.OpenRecentItemControl_contextMenuOpen);
            open.ItemPress += open_ItemPress;
            var delete = new BarButtonItem(_barManager, Lantenia.Common.Forms.Properties.Resources.OpenRecentItemControl_contextMenuDeleteFromList);
            delete.ItemPress += delete_ItemPress;
            var clearall = new BarButtonItem(_barManager, Lantenia.Common.Forms.Properties.Resources.OpenRecentItemControl_contextMenuClearAll);
            clearall.ItemPress += clearall_ItemPress;
            _popupMenu.AddItems(new BarItem[] { open, delete, clearall });
            new PopupMenuCloseHelper(_popupMenu);
        }

        private void open_ItemPress(object sender, ItemClickEventArgs e)
        {
            // With no subscriber the open command does nothing and the backstage view stays open.
            if (OnMruFileListLabelClicked != null)
            {
                OnMruFileListLabelClicked.Invoke(sender, _selectedItem);
                BackstageView.Ribbon.HideApplicationButtonContentControl();
            }
        }

        void clearall_ItemPress(object sender, ItemClickEventArgs e)
        {
            this.MruFiles.RemoveAllItems();
        }

        void delete_ItemPress(object sender, ItemClickEventArgs e)
        {
            this.MruFiles.RemoveItem(_selectedItem);
        }

        private void mruFileList_LabelClicked(object sender, DevExpress.XtraBars.Ribbon.RecentItemEventArgs e)
        {
            // The right-click menu is also shown only when a subscriber exists.
            if (OnMruFileListLabelClicked != null)
            {
                // Control.MouseButtons reads the buttons held when the handler runs; other
                // buttons, or none, skip both branches.
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    // The handler expects sender to be the item string itself, so the cast throws
                    // if the MRU raises the event with any other sender.
                    OnMruFileListLabelClicked.Invoke(sender, (string)sender);
                    BackstageView.Ribbon.HideApplicationButtonContentControl();
                }
                else if (Control.MouseButtons == MouseButtons.Right)
                {
                    _selectedItem = (string)sender;
                    // Control.MousePosition is in screen coordinates.
                    _popupMenu.ShowPopup(_barManager, Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Walks two parents up and returns null when there is no parent or the grandparent is not
        /// a BackstageViewControl; the open paths above need a non-null result.
        /// </summary>
        public BackstageViewControl BackstageView
        {
            get
            {
                if (this.Parent == null) return null;
                return this.Parent.Parent as BackstageViewControl;
            }
        }


        /// <summary>
        /// Unlike opening a file, this leaves the backstage view open.
        /// </summary>
        void thisPCLabel_ItemClick(object sender, RecentItemEventArgs e)
        {
            if (ThisPCLabel_Clicked != null)
                ThisPCLabel_Clicked(this, new EventArgs());
        }

        private void OpenRecentItemControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These properties pass straight through to recentItemControl1 and keep no state of their
        /// own.
        /// </summary>
        public bool ShowSplitter
        {
            get { return this.recentItemControl1.ShowSplitter; }
            set { this.recentItemControl1.ShowSplitter = value; }
        }

        public int SplitterPosition
        {
            get { return this.recentItemControl1.SplitterPosition; }
            set { this.recentItemControl1.SplitterPosition = value; }
        }

        public RecentPanelBase MainPanel
        {
            get { return this.recentItemControl1.MainPanel; }
            set { this.recentItemControl1.MainPanel = value; }
        }

        public RecentPanelBase DefaultContentPanel
        {
            get { return this.recentItemControl1.DefaultContentPanel; }
            set { this.recentItemControl1.DefaultContentPanel = value; }
        }

        public string Title
        {
            get { return this.recentItemControl1.Title; }
            set { this.recentItemControl1.Title = value; }
        }
    }
}
