/*
 * Wraps an MruArrayList that shows recent files or folders in a DevExpress recent-item control and
 * keeps a copy of it in a per-user text file. The constructor builds the list, subscribes to its
 * LabelPressed event and loads the stored entries. The item type chosen there decides which
 * storage file every later load and save uses. AddItem, RemoveItem and RemoveAllItems change the
 * list and then rewrite the whole file, and presses on an item are passed to subscribers of
 * RecentItemLabelClicked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.ViewInfo;
using Application = System.Windows.Forms.Application;

namespace Lantenia.Common.Forms.BackStageViewControls
{
    // Maintain a list of most recently used files
    public class MRU
    {
        // Enumerate MRU types
        public enum MruItemType
        {
            File,
            Folder
        }

        // Define fields
        private MRU.MruItemType _mruItemType;
        private readonly RecentItemControl _control;
        private readonly RecentPanelBase _recentFilesPanel;
        /// <summary>
        /// This default is joined to LocalUserAppDataPath, so it is already a rooted path. When
        /// Path.Combine later joins it to UserAppDataPath, the rooted name wins and the file stays
        /// here, while a relative name set through the property ends up under UserAppDataPath.
        /// </summary>
        private string _mruFilesFileName = Path.Combine(Application.LocalUserAppDataPath, "RibbonMRUFiles.ini");
        private string _mruFoldersFileName = Path.Combine(Application.LocalUserAppDataPath, "RibbonMRUFolders.ini");

        // Custom events
        public event EventHandler<MouseEventArgs> LabelClicked;
        public event EventHandler<RecentItemEventArgs> RecentItemLabelClicked; 
        public event EventHandler<RecentItemEventArgs> LabelPressed;

        public MRU(MRU.MruItemType mruItemType, RecentItemControl control, RecentPanelBase recentFilesPanel, Image iChecked, Image iUnchecked, Image glyph, bool indexedList, bool showDescription)
        {
            // Create the MRU item list
            MruItemList = new MruArrayList(control, recentFilesPanel, iChecked, iUnchecked, glyph, indexedList, showDescription);
            
            // The type must be stored before InitMostRecentItems runs, because that call reads it
            // to choose the storage file.
            _mruItemType = mruItemType;
            _control = control;
            _recentFilesPanel = recentFilesPanel;

            // Register LabelClicked event
            MruItemList.LabelPressed += onLabelClicked;

            // Initialise the MRU items
            InitMostRecentItems();
        }

        #region Properties

        // Return the name of the MRU files storage file
        public string MruFilesFileName
        {
            get { return _mruFilesFileName; }
            set { _mruFilesFileName = value; }
        }

        // Return the name of the MRU folder storage file
        public string MruFoldersFileName
        {
            get { return _mruFoldersFileName; }
            set { _mruFoldersFileName = value; }
        }

        // Return a reference to the MRU file list
        public MruArrayList MruItemList { get; private set; }

        #endregion

        #region Event handling

        // The LabelClicked event has been received from the MruFilesList field
        // Pass this below to the BackstageViewRibbon that is the consumer of MruControl
        private void onLabelClicked(object labelTag, RecentItemEventArgs e)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a call on null.
            EventHandler<RecentItemEventArgs> handler = RecentItemLabelClicked;
            if (handler != null)
                handler(labelTag, e);
        }

        #endregion

        // Initialise the MRU item list
        public void InitMostRecentItems()
        {
            string storageFileName = _mruItemType == MruItemType.File ? MruFilesFileName : MruFoldersFileName;
            string mruFileName = Path.Combine(Application.UserAppDataPath, storageFileName);


            // Use the MruFilesList class to load the list of MRU files
            MruItemList.Init(mruFileName, "");
        }

        // Add an item to the MRU list
        public void AddItem(string name)
        {
            // Insert the item in the MRU list box
            if (_mruItemType != MruItemType.Folder)
            {
                // File mode stores the name exactly as given.
                MruItemList.InsertElement(name);
            }
            else
            {
                // GetFullPath resolves a relative name against the current directory, and the
                // parent folder is what gets stored, so "C:\Data\report.txt" is kept as "C:\Data".
                String folderPath = Path.GetFullPath(name);
                MruItemList.InsertElement(Path.GetDirectoryName(folderPath));
            }

            saveMostRecentFiles();
        }

        // Remove an item from the MRU list
        public void RemoveItem(String name)
        {
            // Remove item from the MRU list box
            MruItemList.RemoveItem(name);

            saveMostRecentFiles();
        }

        // Remove all items from the MRU list
        public void RemoveAllItems()
        {
            // Remove all items
            MruItemList.RemoveAllItems();

            saveMostRecentFiles();

            // Redraws the recent-item control so the emptied list shows at once.
            _control.Refresh();
        }

        //   Save the list of most recently used files to the MRU file storage file
        private void saveMostRecentFiles()
        {
            // Any failure to create or write the file is discarded, so the list in memory stays
            // changed even when the stored copy does not.
            try
            {
                string storageFileName = _mruItemType == MruItemType.File ? MruFilesFileName : MruFoldersFileName;
                storageFileName = Path.Combine(Application.UserAppDataPath, storageFileName);

                // CreateText overwrites any existing file, so after a successful save the file
                // holds exactly the current list, one "item,checked" line per entry in list order.
                StreamWriter sw = File.CreateText(storageFileName);

                for (int index = 0; index < MruItemList.Count; index++)
                {
                    sw.WriteLine(string.Format("{0},{1}", MruItemList[index].ToString(), MruItemList.GetLabelChecked(MruItemList[index].ToString())));
                }

                sw.Close();
            }
            catch
            {
            }
        }
    }
}
