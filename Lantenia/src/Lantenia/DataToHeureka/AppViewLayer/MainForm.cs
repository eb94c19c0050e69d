/*
 * Runs the main window, a ribbon form whose four tabbed documents show one imported stand register
 * as a grid, a pivot summary, a map and charts. A file path reaches EvistaFileName from the open
 * dialog or the recent-file list and is written into the ribbon file editor. That editor's
 * EditValueChanged starts BindRecentlyUsedDataAfterSelectedFileControlReview, which picks an
 * importer by file extension, reads the records and hands them to every view. The dataImporter
 * field is the shared state that export, stand selection, variable calculation and zones all work
 * on. At load the license check sets the title and an optional trial record limit, and a language
 * change is saved to settings and applied by restarting the application.
 */
namespace Lantenia.DataToHeureka.AppViewLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AppResources;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraPivotGrid;
    using DevExpress.XtraSplashScreen;
    using DotSpatial.Data;
    using Lantenia.Common;
    using Lantenia.Common.LanguageHandling;
    using Lantenia.Common.Licensing;
    using Lantenia.Common.MessageHelpers;
    using Lantenia.DataToHeureka.BusinessLayer;
    using Lantenia.LicenseClient;
    using DevExpress.XtraBars.Docking2010.Views;
    using Lantenia.Common.Forms.BackStageViewControls;
    using Lantenia.Common.IO;
    using Lantenia.Common.Forms.IO;

    /// <summary>
    /// Main form of the application.
    /// </summary>
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The file name to import.
        /// </summary>
        private string EvistaFileName;

        /// <summary>
        /// The grid control.
        /// </summary>
        private readonly GridControl gridControl1;

        /// <summary>
        /// The grid view.
        /// </summary>
        private readonly GridView gridView1;

        /// <summary>
        /// The Imported Data grid control. This is a UserControl that hosts the GridControl.
        /// </summary>
        private ImportedDataGridControl importedDataGridControl;

        /// <summary>
        /// The pivot grid control. UserControl that hosts a pivotGridControl
        /// </summary>
        private StandDataPivotGrid standDataPivotGrid1;

        /// <summary>
        /// File name reported when the additional stand info is changed.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Import data is retreived from this object.
        /// </summary>
        private IDataImporter dataImporter;

        /// <summary>
        /// Saved initital directory for import data file open dialog.
        /// </summary>
        private string importfileInitialDirectory;

        /// <summary>
        /// Control to display selected layers and to zoom to Stand Register items.
        /// </summary>
        private Lantenia.DataToHeureka.AppViewLayer.Map.MapControl mapControl;

        /// <summary>
        /// Charts with collective data presentation.
        /// </summary>
        private ForestDataChartsControl forestDataChartsControl;

        private MRUEdit mruEdit1;

        private string lastFileName;

        /// <summary>
        /// Recent File item control
        /// </summary>
        private OpenRecentItemControl recentItemControl1;

        /// <summary>
        /// Limit on nb of records if user is in trial.
        /// </summary>
        private int? nbOfRecordsLimitWhenTrial;

        /// <summary>
        /// Title text for form.
        /// </summary>
        private string titleStringForBuild = "";

        /// <summary>
        /// Set in initialization from settings.
        /// If differs from current language setting the user will be queried about
        /// restart to load new language.
        /// </summary>
        private LanguageEnum initLanguage;

        /// <summary>
        /// License keeping information 
        /// </summary>
        private IApplicationLicense currentLicense;
        /// <summary>
        /// Built in CreateCustomBackStageView; it raises the item, open, recent-file and language
        /// events handled below and supplies recentItemControl1.
        /// </summary>
        private CustomBackStageViewControl customBackStageViewControl;
        /// <summary>
        /// Despite its name, this holds the backstage item whose Tag is "Open"; MainFormLoad
        /// selects it so the application starts on that tab.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem miscInfoBackstageTabItem;

        /// <summary>
        /// Container for the designer components created with it in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup1;
        /// <summary>
        /// The four documents get no control from the designer; TabbedViewQueryControl supplies
        /// grid, pivot, map and charts in that order.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document2;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document3;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document4;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem saveStandRegisterManagerBarToFileButton;
        private DevExpress.XtraBars.BarButtonItem openRecentBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem clearBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem selectedStands_BarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        /// <summary>
        /// Ribbon file editor whose EditValue is the path to import; every assignment that changes
        /// it starts a read through
        /// SaveOrLaunchStandRegisterFileSelectionBarEditItemEditValueChanged.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem saveOrLaunchStandRegisterFileSelectionBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditStandRegisterFile;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        /// <summary>
        /// Status bar progress item, reset to 0 before each read and set from the importer's
        /// progress event.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem progressBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBarStand;
        private DevExpress.XtraBars.BarButtonItem auxiliaryBarButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory stand_Page_RibbonPageCategory;
        /// <summary>
        /// Icon collection shared by the ribbon; image 18 is used for the backstage Open item.
        /// </summary>
        private DevExpress.Utils.SharedImageCollection standDataPageGroupRepositoryOpenIconImageCollection;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCalculateVariables;
        private DevExpress.XtraBars.BarButtonItem auxiliaryBarButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSaveProject;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Ribbon.RecentItemControl recentItemControlBackstage;
        private DevExpress.XtraBars.Ribbon.RecentControlItemControlContainer recentControlItemControlContainer1;
        private DevExpress.XtraBars.Ribbon.RecentControlContainerItem recentControlContainerItem1;
        private DevExpress.XtraBars.BarButtonItem helpBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem zonesBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel1;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel2;
        private DevExpress.XtraBars.Ribbon.RecentControlContainerItem recentControlContainerItem2;
        private DevExpress.XtraBars.Ribbon.RecentControlItemControlContainer recentControlItemControlContainer2;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
        {
            // The form stays hidden during construction; MainFormLoad shows it only after the
            // license check.
            this.Visible = false;

            // Always init application with current settings, regardless of language.
            this.initLanguage = Properties.Settings.Default.Language;

            // Creates every designer field used below, so nothing in the constructor may touch the
            // ribbon or documents before this call.
            this.InitializeComponent();

            // The license object is needed before the backstage is built (LicenseInfoItem receives
            // it) and before MainFormLoad calls CheckLicense.
            this.currentLicense = new Data2HeurekaLicense();
            // No importer exists yet, so the data-dependent buttons start disabled and the zones
            // button hidden.
            this.ClassicRibbonControlUiSetup(false);
            this.WindowState = FormWindowState.Maximized;

            // Update form.
            this.SuspendLayout();
            // Paired with ResumeLayout and ResumeRedraw at the end, so the ribbon and backstage
            // changes are painted once.
            this.SuspendRedraw();

            this.stand_Page_RibbonPageCategory.Visible = true;
            this.ribbonControl1.ApplicationButtonText = UiText.MainForm_ApplicationButtonText;
            this.CreateCustomBackStageView();

            // Add a grid to the Main form.
            this.importedDataGridControl = new ImportedDataGridControl()
                                            {
                                                InvalidValueColumnName =
                                                    Common.AttributeHelpers.AttributeHelpers
                                                    .GetPropertyName<StandRecord>(s => s.InvalidData),
                                                ValidDataValue = true,
                                                Dock = DockStyle.Fill,
                                            };

            // The grid's own export command runs the same CSV export as the ribbon button.
            importedDataGridControl.OnExportToCsv += this.OnExportToCsv_Function;
            // These are the objects hosted by importedDataGridControl, so setting DataSource or
            // RowStyle on them acts on the grid shown in the first document.
            this.gridControl1 = importedDataGridControl.GridControl1;
            this.gridView1 = importedDataGridControl.GridView1;

            // Add PivotGrid
            this.standDataPivotGrid1 = new StandDataPivotGrid() { Dock = DockStyle.Fill };

            // Add GIS Control
            this.mapControl = new Lantenia.DataToHeureka.AppViewLayer.Map.MapControl() { Dock = DockStyle.Fill };

            // Add GUI for data from Stand Register Manager.
            this.forestDataChartsControl = new ForestDataChartsControl() { Dock = DockStyle.Fill };

            // Event Handler for Stand Register file name
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.EditValueChanged +=
                this.SaveOrLaunchStandRegisterFileSelectionBarEditItemEditValueChanged;

            // Layout of document window.
            this.tabbedView1.QueryControl += this.TabbedViewQueryControl;

            // Captions are set here from UiText, so the language loaded at start decides the tab
            // texts.
            this.document1.Caption = UiText.MainForm_StandData_Tab;
            this.document2.Caption = UiText.MainForm_Summary_Tab;
            this.document3.Caption = UiText.MainForm_Map;
            this.document4.Caption = UiText.MainForm_Diagrams;

            this.ResumeLayout();
            this.ResumeRedraw();
        }

        /// <summary>
        /// Raised when the additional stand information has changed.
        /// </summary>
        public event EventHandler<FileSystemEventArgs> OnNotifyAdditionalStandInfo;

        /// <summary>
        /// Create the customized Back Stage View.
        /// </summary>
        private void CreateCustomBackStageView()
        {
            // Create the backstage control object and initialize 
            // it with the collection of recently used items
            var items = new List<BackStageItem>();

            // The Tag strings "Open", "Help", "Exit" and "Misc" given to these items are what
            // CustomBackStageViewControlItemPressed switches on and what the Open tab lookup below
            // searches for.
            items.Add(new BackStageItem(
                UiText.backStageView_Open,
                true,
                "Open",
                null,
                true,
                null,
                this.standDataPageGroupRepositoryOpenIconImageCollection.ImageSource.Images[18],
                true
                ));
            items.Add(new SeparatorItem());
            items.Add(new BackStageItem(
                    UiText.backStageView_Help,
                    false,
                    "Help",
                    null,
                    true,
                    null,
                    null,
                    false
                    ));
            // Shows license details taken from currentLicense, which is why the license must exist
            // before this method runs.
            items.Add(new LicenseInfoItem("Misc", currentLicense));
            items.Add(new SeparatorItem());
            items.Add(new BackStageItem(
                    UiText.backStageView_Exit,
                    false,
                    "Exit",
                    null,
                    true,
                    null,
                    null,
                    false
                    ));

            // Receives the ribbon it attaches to, the items in display order and the language
            // shown as selected.
            this.customBackStageViewControl = new CustomBackStageViewControl(
                this.ribbonControl1,
                items,
                this.CurrentLanguage
                );

            this.customBackStageViewControl.ItemPressed += this.CustomBackStageViewControlItemPressed;
            this.customBackStageViewControl.OnMruFileListLabelClicked += this.CustomBackStageViewControlOnMruFileListLabelClicked;
            this.customBackStageViewControl.OnOpenClicked += this.CustomBackStageViewControlOnOpenClicked;

            this.customBackStageViewControl.OnLanguageChanged += this.CustomBackStageViewControlOnLanguageChanged;
            // The recent-file list used when a file is chosen or removed. The lookup that follows
            // throws InvalidOperationException from First if no item has the Tag "Open".
            this.recentItemControl1 = this.customBackStageViewControl.RecentItemsControl;

            // Tab Item in Backstage View.
            this.miscInfoBackstageTabItem =
                    this.customBackStageViewControl.Items.First(c =>
                    ((DevExpress.XtraBars.Ribbon.BackstageViewItem)c).Tag.ToString() == "Open") as DevExpress.XtraBars.Ribbon.BackstageViewTabItem;

            // Add customized back stage view to main form controls.
            this.Controls.Add(this.customBackStageViewControl);
        }

        /// <summary>
        /// Do stuff when items are clicked on Info Tab View in download
        /// tab view.
        /// </summary>
        /// <param name="sender">The tab view control.</param>
        /// <param name="ev">Event info.</param>
        private void CustomBackStageViewControlItemPressed(object sender, DevExpress.XtraBars.Ribbon.BackstageViewItemEventArgs ev)
        {
            // Items with tags other than "Help" and "Exit" reach no action in this switch.
            string name = ev.Item.Tag.ToString();

            switch (name)
            {
                case "Misc":
                    break;

                case "Help":
                    this.OpenHelpFile();
                    break;

                case "Exit":
                    // Closes all forms and ends the message loop, with no prompt.
                    Application.Exit();
                    break;
            }
        }

        /// <summary>
        /// Supplies the control that is shown in each document of the tabbed view.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Query control event args.</param>
        private void TabbedViewQueryControl(object sender, DevExpress.XtraBars.Docking2010.Views.QueryControlEventArgs e)
        {
            // DocumentManager asks for a control per document; each document maps to one control
            // built in the constructor, and a document not listed would get no control.
            if (e.Document == this.document1)
            {
                e.Control = this.importedDataGridControl;
            }
            else if (e.Document == this.document2)
            {
                e.Control = this.standDataPivotGrid1;
            }
            else if (e.Document == this.document3)
            {
                e.Control = this.mapControl;
            }
            else if (e.Document == this.document4)
            {
                e.Control = this.forestDataChartsControl;
            }
        }

        /// <summary>
        /// Notifies that file (.evista) has been changed (externally).
        /// </summary>
        private void FireNotifyAdditionalStandInfo()
        {
            // If a handler is attached, call it.
            if (this.OnNotifyAdditionalStandInfo != null)
            {
                // The arguments take the shape of a file system change notification: change type
                // Changed, an empty directory and the fileName field as the name.
                this.OnNotifyAdditionalStandInfo(
                    this,
                    new FileSystemEventArgs(
                        WatcherChangeTypes.Changed,
                        string.Empty,
                        this.fileName));
            }
        }

        /// <summary>
        /// Initiolize title text for form using build number and possible trial
        /// text.
        /// </summary>
        /// <returns>True if initialization ok.</returns>
        private bool SetupFormWindowHeaderTitleText()
        {
            // CheckLicense writes the build title into titleStringForBuild through the ref
            // argument; its result decides whether MainFormLoad continues or exits.
            bool applicationInitOk = this.currentLicense.CheckLicense(ref this.titleStringForBuild);

            // Only trial licenses change behaviour; for other types the record limit stays null
            // and the title unchanged.
            if (this.currentLicense.LicenseResult.LicenceType == LicenseType.Trial)
            {
                // Limit the number of records to import.
                if (this.currentLicense.LicenseResult.Feature4)
                {
                    // This limit is passed to both importer constructors in
                    // BindRecentlyUsedDataAfterSelectedFileControlReview.
                    this.nbOfRecordsLimitWhenTrial = 100;
                    XtraMessageBox.Show(UiText.MainForm_TrailVersionShowLimitsMessage,
                                        UiText.TrialVersionMessageBoxCaption);
                }

                // For a build title "Tool 1.2" and caption "Trial" the title becomes "Tool 1.2  -
                // TRIAL".
                this.titleStringForBuild +=
                    "  -  " + UiText.TrialVersionMessageBoxCaption.ToUpper();
            }

            return applicationInitOk;
        }

        /// <summary>
        /// Do relevant stuff when form is shown.
        /// </summary>
        /// <param name="sender">Event originator.</param>
        /// <param name="e">The event args.</param>
        private void MainFormLoad(object sender, EventArgs e)
        {
            // Kept hidden while the license check and its possible message box run.
            this.Visible = false;

            if (!this.SetupFormWindowHeaderTitleText())
            {
                // Application.Exit closes and disposes the form at once; a normal window state
                // keeps Mono's show of the form from touching it afterwards.
                this.WindowState = FormWindowState.Normal;
                Application.Exit();
                return;
            }
            else
            {
                // Show  backstage tab when starting.
                this.miscInfoBackstageTabItem.Selected = true;

                // Show custom application menu tab.
                this.ribbonControl1.ShowApplicationButtonContentControl();

                // The title is set only when the license check passed.
                this.Text = this.titleStringForBuild;
            }

            this.Visible = true;
        }

        /// <summary>
        /// Do relevant stuff when form is closed.
        /// </summary>
        /// <param name="sender">The event originator.</param>
        /// <param name="e">The event arguments.</param>
        private void MainFormFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Hide the "Stand Page" category when a document is activated.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Document event args.</param>
        private void TabbedViewDocumentActivated(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs e)
        {
            // Any document activation hides the category that the constructor made visible.
            this.stand_Page_RibbonPageCategory.Visible = false;
        }

        /// <summary>
        /// Clear data in ImportedDataGridControl and MapControl.
        /// </summary>
        private void ClearData()
        {
            // Dropping the reference is the only reset of the importer here; its event handlers
            // are not detached.
            if (this.dataImporter != null)
            {
                this.dataImporter = null;
            }

            // Each view loses its data, so they all show empty; ribbon buttons and the progress
            // bar are left to the caller.
            this.standDataPivotGrid1.Data = null;
            this.gridControl1.DataSource = null;
            this.forestDataChartsControl.Data = null;
            this.mapControl.ClearLayers();
        }

        /// <summary>
        /// Opens a common save file dialog box for csv files and saves Stand Register and Trmt proposals to file.
        /// Saves SIMREG data and Stand node positions if they exist.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Click event args.</param>
        private void OnExportToCsv_Function(object sender, ItemClickEventArgs e)
        {
            // Stays null on Cancel, which ends the export before any file is written.
            string fileToSaveTo = null;
            using (var saveFileDialog1 = new SaveFileDialog())
            {
                saveFileDialog1.DefaultExt = ".csv";
                saveFileDialog1.Filter = UiText.MainForm_Heureka_csvfile_filter;
                saveFileDialog1.Title = UiText.MainForm_fileDlgTitle_SaveCsvFile;
                // Any result other than Cancel is taken as a chosen file.
                if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
                {
                    fileToSaveTo = saveFileDialog1.FileName;
                }
            }

            if (fileToSaveTo == null)
            {
                return;
            }

            try
            {
                // The wait form covers all three writes and is closed on success here or in the
                // catch.
                SplashScreenManager.ShowDefaultWaitForm(
                            this,
                            false,
                            false,
                            UiText.Please_Wait,
                            UiText.MainForm_SplashScreen_ExportingCsv);

                // The ribbon export button is enabled only by ClassicRibbonControlUiSetup(true)
                // after an import that returned records, which is when dataImporter has been set.
                this.dataImporter.StandRegisterManager.CreateStandRegisterCsvFile(fileToSaveTo);

                // The proposals file sits next to the chosen file with a prefix: choosing
                // C:\out\stands.csv gives C:\out\TrmtProposstands.csv.
                string trmtProposFile = Path.Combine(
                                        Path.GetDirectoryName(fileToSaveTo),
                                        "TrmtPropos" + Path.GetFileNameWithoutExtension(fileToSaveTo) + ".csv");
                this.dataImporter.StandRegisterManager.CreateTrmtProposalsCsvFile(trmtProposFile);

                // Save SIMREG data and Stand node positions if they exist.
                if (this.dataImporter != null && this.dataImporter.FeatureSet != null)
                {
                    // The shapefile shares the chosen base name, so C:\out\stands.csv also gives
                    // C:\out\stands.shp; the true argument overwrites an existing file.
                    this.dataImporter.FeatureSet.SaveAs(
                        Path.Combine(Path.GetDirectoryName(fileToSaveTo), Path.GetFileNameWithoutExtension(fileToSaveTo) + ".shp"), true);
                }

                SplashScreenManager.CloseDefaultWaitForm();
            }
            catch (Exception x)
            {
                // The wait form is closed first so the error box is not left behind it.
                this.DisableWaitFormIfExists();
                DialogResult dialogOk = XtraMessageBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Calls the import function.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Click event argument.</param>
        private void OnOpenHeurekaFile_Function(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The returned flag is not used; when a file is picked, the new EditValue triggers the
            // import through EditValueChanged.
            bool stop = this.GetFileNameFromDialog();
        }

        /// <summary>
        /// Calls the import function when the button of the file editor is pressed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Button event argument.</param>
        private void RepositoryItemButtonEditStandRegisterFileButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Same path as the ribbon click: the dialog sets EditValue, and that change starts the
            // read.
            bool stop = this.GetFileNameFromDialog();
        }

        /// <summary>
        /// Handles selection change for recently used file list.
        /// Distributes the selected file to the rest of the GUI.
        /// </summary>
        /// <param name="sender">The event originator.</param>
        /// <param name="path">The recently used file (path).</param>
        private void CustomBackStageViewControlOnMruFileListLabelClicked(object sender, string path)
        {
            // Setting EditValue raises EditValueChanged, which reads the chosen recent file at
            // once.
            this.EvistaFileName = path;
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.EditValue = this.EvistaFileName;
        }

        /// <summary>
        /// Opens the file dialog when browsing is chosen in the backstage view; a chosen file is
        /// read through the file editor and the backstage view is closed.
        /// </summary>
        /// <param name="sender">The event originator.</param>
        /// <param name="e">Event args.</param>
        private void CustomBackStageViewControlOnOpenClicked(object sender, EventArgs e)
        {
            if (this.GetFileNameFromDialog())
            {
                this.ribbonControl1.HideApplicationButtonContentControl();
            }
        }

        /// <summary>
        /// Gets the filename and path of the file to import.
        /// </summary>
        /// <returns>True if a file has been chosen.</returns>
        private bool GetFileNameFromDialog()
        {
            // Stays false when the dialog is cancelled or returns an empty or whitespace name.
            bool stop = false;
            // Each filter is built from a list of extensions; both are combined into one open
            // dialog.
            var filterEvista = new FileSelectionFilter(
                "Csv-filer (Stand Characteristics Report)",
                new List<string>()
                {
                    StringTable.ReadEncodedString(975),
                    StringTable.ReadEncodedString(980),
                    StringTable.ReadEncodedString(993),
                    StringTable.ReadEncodedString(1008),
                    StringTable.ReadEncodedString(1023)
                });
            var filterCytenor = new FileSelectionFilter(
                "CyteNor-filer",
                new List<string>() { StringTable.ReadEncodedString(1069), StringTable.ReadEncodedString(1076) });
            var filename = new FileDialogView(
                "Bestandsregister",
                string.Empty,
                "Filer som kan läsas in i Heureka|",
                new List<string>() { filterEvista.Filter, filterCytenor.Filter },
                DialogType.Open,
                null).GetFileName();

            var selectedFile = filename;
            // An empty or whitespace result means no file was chosen, so field, editor and recent
            // list stay unchanged.
            if (!string.IsNullOrWhiteSpace(selectedFile))
            {
                this.EvistaFileName = selectedFile;
                this.saveOrLaunchStandRegisterFileSelectionBarEditItem.EditValue = this.EvistaFileName;
                // The file is added to the recent list when it is chosen, before it has been read
                // successfully.
                this.recentItemControl1.MruFiles.AddItem(selectedFile);
                stop = true;
            }

            return stop;
        }

        /// <summary>
        /// Reads the data of the selected file again.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Item event args.</param>
        private void OpenRecentBarButtonItemClick(object sender, ItemClickEventArgs e)
        {
            // Reads EvistaFileName again without a dialog, so a file changed on disk can be
            // reloaded.
            this.BindRecentlyUsedDataAfterSelectedFileControlReview();
        }

        /// <summary>
        /// Updated when value is changed in the
        /// file selection editor. Reads the selected file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event args.</param>
        private void SaveOrLaunchStandRegisterFileSelectionBarEditItemEditValueChanged(object sender, EventArgs e)
        {
            this.BindRecentlyUsedDataAfterSelectedFileControlReview();
        }

        /// <summary>
        /// Make the application / Licence dependent UI changes.
        /// </summary>
        /// <param name="isDataImporterRead">Set UI enabled or disabled.</param>
        private void ClassicRibbonControlUiSetup(bool isDataImporterRead)
        {
            // The zones button is hidden in every state, whatever the flag says.
            this.zonesBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.selectedStands_BarButtonItem.Enabled = isDataImporterRead;
            this.saveStandRegisterManagerBarToFileButton.Enabled = isDataImporterRead;
            this.selectedStands_BarButtonItem.Enabled = isDataImporterRead;
            // Variable calculation and Clear follow the same flag as export and stand selection.
            this.barButtonItemCalculateVariables.Enabled = isDataImporterRead;
            this.clearBarButtonItem.Enabled = isDataImporterRead;
        }

        /// <summary>
        /// Displays a wait dialog box while reading in data from file or database.
        /// If the file does not exist the user may remove it from the recently used list.
        /// On any error an error message is displayed.
        /// </summary>
        private void BindRecentlyUsedDataAfterSelectedFileControlReview()
        {
            // These two are switched off before reading so they stay off if the read fails; only a
            // successful read re-enables them.
            this.selectedStands_BarButtonItem.Enabled = false;
            this.saveStandRegisterManagerBarToFileButton.Enabled = false;
            // Resets the bar so progress from a previous read is not shown.
            this.progressBarEditItem.EditValue = 0;
            // Detached here and attached again after binding; removing a handler that is not
            // attached does nothing, so the handler is never attached twice.
            this.gridView1.RowStyle -= this.GridView1RowStyle;

            // A missing path or a path to a deleted file clears the views instead of reading.
            if (string.IsNullOrEmpty(this.EvistaFileName) ||
                !File.Exists(this.EvistaFileName))
            {
                // An empty name comes from the Clear button and raises no question; only a stale
                // path offers removal from the recent list.
                if (!string.IsNullOrEmpty(this.EvistaFileName))
                {
                    if (XtraMessageBox.Show(
                        UiText.MainForm_RemoveFromMriListQuestion,
                        UiText.MainForm_FileDoesNotExistCaption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.recentItemControl1.MruFiles.RemoveItem(this.EvistaFileName);
                    }
                }

                // All views are emptied in both cases before returning.
                this.ClearData();
                this.SetZonesData();
                return;
            }

            // Every path out of this block, including the early return for an unknown type, runs
            // the finally that closes the wait form.
            try
            {
                SplashScreenManager.ShowDefaultWaitForm(
                            this,
                            false,
                            false,
                            UiText.Please_Wait,
                            UiText.MainForm_SplashScreen_ReadingFromDb);

                // The extension is normalised for comparison: "D:\data\Stands.ABC" gives ".ABC",
                // then "ABC", then "abc"; a name without extension gives an empty string.
                string extension = Path.GetExtension(this.EvistaFileName).Replace(".", "").ToLower();

                // Extensions that select CytenorDataImporter; the two compared in the if below
                // select HeurekaCsvImporter instead.
                var sqliteFileTypes = new List<string>()
                {
                    StringTable.ReadEncodedString(975),
                    StringTable.ReadEncodedString(980),
                    StringTable.ReadEncodedString(993),
                    StringTable.ReadEncodedString(1008),
                    StringTable.ReadEncodedString(1136)
                };

                // The chosen importer receives the file name and the trial limit, which is null
                // outside trial mode.
                if (extension == StringTable.ReadEncodedString(1069) || extension == StringTable.ReadEncodedString(1076))
                {
                    this.dataImporter = new HeurekaCsvImporter(this.EvistaFileName, this.nbOfRecordsLimitWhenTrial);
                }
                else if (sqliteFileTypes.Contains(extension))
                {
                    // CyteNor database.
                    this.dataImporter = new CytenorDataImporter(this.EvistaFileName, this.nbOfRecordsLimitWhenTrial);
                }
                else
                {
                    // For an unsupported extension only a message is shown; dataImporter and the
                    // views keep what the previous read left.
                    XtraMessageBox.Show(StringTable.ReadEncodedString(1149));
                    return;
                }

                // Both handlers are attached before GetStandRegister so that messages and progress
                // raised during the read reach the UI.
                this.dataImporter.OnMessage += this.DataToHeurekaOnMessageShowErrorMessage;
                this.dataImporter.OnProgressChanged += this.DataToHeurekaOnProgressChanged;

                // The records are read here; everything below hands this same list to the views.
                IList<StandRecord> standRecords = this.dataImporter.GetStandRegister();
                this.gridView1.RowStyle += this.GridView1RowStyle;
                // Wrapping the list in a BindingList lets the grid react to changes made through
                // the binding.
                this.gridControl1.DataSource = new BindingList<StandRecord>(standRecords);
                this.standDataPivotGrid1.Data = standRecords;

                // Every column header becomes its field name, replacing any caption set elsewhere.
                foreach (GridColumn column in this.gridView1.Columns)
                {
                    column.Caption = column.FieldName;
                }

                if (this.dataImporter != null)
                {
                    // Charts are filled from the StandRegisterManager, not from the record list
                    // used by grid and pivot.
                    this.forestDataChartsControl.PopulateCharts(this.dataImporter.StandRegisterManager);
                }

                // Layers from an earlier file are removed before the new feature set, if any, is
                // added.
                this.mapControl.ClearLayers();
                if (this.dataImporter.FeatureSet != null)
                {
                    this.mapControl.AddLayer(this.dataImporter.FeatureSet);
                }

                // The StandRegisterManager is still read after this call by the invalid-row check,
                // the export, the stand selection and the calculation handlers.
                this.dataImporter.CloseImportSession();

                // Data-dependent buttons are enabled only when at least one record was read; an
                // empty or null result keeps them disabled.
                this.ClassicRibbonControlUiSetup(standRecords != null && standRecords.Count > 0);
                // Clear stays available even after an empty result so the views can be reset.
                this.clearBarButtonItem.Enabled = true;
            }
            catch (Exception x)
            {
                // The wait form is closed before the message so the error box is not hidden behind
                // it.
                this.DisableWaitFormIfExists();
                XtraMessageBox.Show(x.Message);
            }
            finally
            {
                // Closes the wait form again for every path; DisableWaitFormIfExists does nothing
                // when no wait form is visible.
                this.DisableWaitFormIfExists();
                Cursor.Current = Cursors.Default;
            }

            // This check runs after the try, so it also runs when the read threw, using whatever
            // importer dataImporter holds then.
            if (this.dataImporter != null && this.dataImporter.StandRegisterManager.NbInvalidRows > 0)
            {
                // After the warning the grid is switched to show only the invalid rows.
                DialogResult dialogOk = XtraMessageBox.Show(
                UiText.MainForm_dataValidationWarningMessage,
                UiText.MainForm_dataValdidationErrorMessageCaption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

                // Show Stand Data.
                this.importedDataGridControl.ShowInvalidOnly();
            }
        }

        /// <summary>
        /// Close wait dialog if it is displayed.
        /// </summary>
        private void DisableWaitFormIfExists()
        {
            // SplashScreenManager.Default is null when no wait form has been shown, and closing is
            // attempted only while a form is visible.
            var splashScreen = SplashScreenManager.Default;
            if (splashScreen != null)
            {
                if (splashScreen.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseDefaultWaitForm();
                }
            }
        }

        /// <summary>
        /// Advertise an error message and cancel reading file in data to Heureka class instance.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="ev">MessageEventArgs - hold an error message.</param>
        private void DataToHeurekaOnMessageShowErrorMessage(object sender, MessageEventArgs ev)
        {
            // Closes the wait form first, because a message raised during a read would otherwise
            // open behind it.
            this.DisableWaitFormIfExists();
            XtraMessageBox.Show(ev.Message, ev.Caption);
        }

        /// <summary>
        /// The importer fires this event on progress in reading file.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Progress in percent.</param>
        private void DataToHeurekaOnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised by the importer while GetStandRegister runs; the percentage goes straight to
            // the status bar.
            this.progressBarEditItem.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Stuff to do when ClearButton is released.
        /// </summary>
        /// <param name="sender">Event Source.</param>
        /// <param name="e">Button event args.</param>
        private void ClearButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Emptying EditValue raises EditValueChanged, so the read method also runs and,
            // finding an empty name, calls ClearData, which empties charts and map as well.
            this.progressBarEditItem.EditValue = 0;
            this.EvistaFileName = string.Empty;
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.EditValue = string.Empty;
            // Grid and pivot are emptied here too, then the data buttons are disabled.
            this.gridControl1.DataSource = null;
            this.standDataPivotGrid1.Data = null;
            this.ClassicRibbonControlUiSetup(false);
        }

        /// <summary>
        /// Function to run when SelectedStands button is released in Stand page.
        /// </summary>
        /// <param name="sender">Button source.</param>
        /// <param name="e">Button event args.</param>
        private void SelectedStands_BarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Without an imported register there are no stands to choose from, so nothing happens.
            if (this.dataImporter != null)
            {
                using (var dlg = new SelectedStands(this.dataImporter.StandRegisterManager, this.importfileInitialDirectory))
                {
                    if (dlg.ShowDialog() != DialogResult.Cancel)
                    {
                        // The folder used in the dialog is kept only when it is not cancelled and
                        // is passed back in the next time it opens.
                        this.importfileInitialDirectory = dlg.InitDir;
                    }

                    // Both views re-read their data after the dialog has had the
                    // StandRegisterManager, whatever the dialog result.
                    this.gridView1.RefreshData();
                    this.standDataPivotGrid1.Refresh();
                }
            }
        }

        /// <summary>
        /// Adds a format rule for the column that marks invalid data.
        /// </summary>
        private void AddInvalidDataFormatRule()
        {
            // The rule targets the grid column found by field name; First throws
            // InvalidOperationException if that column is absent.
            var gridFormatRule = new DevExpress.XtraGrid.GridFormatRule();
            var formatConditionRuleValue = new DevExpress.XtraEditors.FormatConditionRuleValue();
            gridFormatRule.Column = this.gridView1.Columns.First(c => c.FieldName == StringTable.ReadEncodedString(1228));
            formatConditionRuleValue.PredefinedName = StringTable.ReadEncodedString(1201);
            formatConditionRuleValue.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            // Cells equal to false get the predefined appearance named above.
            formatConditionRuleValue.Value1 = false;
            gridFormatRule.Rule = formatConditionRuleValue;
            this.gridView1.FormatRules.Add(gridFormatRule);
        }

        /// <summary>
        /// Check if any of the items are invalid.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event args.</param>
        private void GridView1RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            // Negative row handles belong to group and special rows, which have no stand record to
            // test.
            if (e.RowHandle >= 0)
            {
                bool isInvalid;
                // The cell value is compared through its string form; anything that does not parse
                // as a boolean leaves the row with its default style.
                if (bool.TryParse(
                        view.GetRowCellValue(e.RowHandle, view.Columns[StringTable.ReadEncodedString(1228)])?.ToString(),
                        out isInvalid))
                {
                    if (isInvalid)
                    {
                        // Rows whose flag parses as true get a salmon to seashell gradient
                        // background.
                        e.Appearance.BackColor = Color.Salmon;
                        e.Appearance.BackColor2 = Color.SeaShell;
                    }
                }
            }
        }

        /// <summary>
        /// Function to run when CalculateVariables button is released.
        /// </summary>
        /// <param name="sender">Button source.</param>
        /// <param name="e">Button event argument.</param>
        private void BarButtonItemCalculateVariables_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.dataImporter != null)
            {
                // Works on the manager's records in place; nothing happens when no file has been
                // read.
                this.dataImporter.StandRegisterManager.CalculateMissingStandVariables();
            }
        }

        /// <summary>
        /// Function to run when button SaveProject is released.
        /// </summary>
        /// <param name="sender">Button control.</param>
        /// <param name="e">Button event args.</param>
        private void BarButtonItemSaveProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Updated when language change control has been used.
        /// </summary>
        /// <param name="sender">The event originator.</param>
        /// <param name="lang">The language selected in UI.</param>
        private void CustomBackStageViewControlOnLanguageChanged(object sender, string lang)
        {
            // Enum.Parse throws ArgumentException for a string that is not a LanguageEnum member
            // name; otherwise the setter decides whether anything changes.
            this.CurrentLanguage = (LanguageEnum)Enum.Parse(typeof(LanguageEnum), lang);
        }

        /// <summary>
        /// Gets or sets the current language for the application handling
        /// the current application settings.
        /// User is prompted for application restart in case of language change to turn in effect.
        /// </summary>
        private LanguageEnum CurrentLanguage
        {
            get
            {
                // Returns the language loaded at start or last saved, not the culture of the
                // running thread.
                return this.initLanguage;
            }

            set
            {
                // Choosing the language already in use does nothing, so no restart prompt appears.
                if (!this.initLanguage.Equals(value))
                {
                    this.ChangeLanguageAndOfferRestart(value, true);
                }
            }
        }

        /// <summary>
        /// Handles that the help button is pressed.
        /// </summary>
        /// <param name="sender">The event originator.</param>
        /// <param name="e">Event arguments.</param>
        private void BarButtonItemHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.OpenHelpFile();
        }

        /// <summary>
        /// Opens the html documentation file.
        /// </summary>
        private void OpenHelpFile()
        {
            // The file name comes from localized UI text, so each language can point to its own
            // help file; a relative name is resolved against the current directory.
            string helpFileName = UiText.HelpCmhFile_fileName;
            // When the file is absent nothing happens and no message is shown.
            if (File.Exists(helpFileName))
            {
                Help.ShowHelp(this, helpFileName);
            }
        }

        /// <summary>
        /// Update internal variable for current language and show question if the user wants to
        /// restart the application with new language. The restart is performed in this method if
        /// the user answers yes.
        /// </summary>
        /// <param name="value">The new value for current language.</param>
        /// <param name="promptUser">True if user should be asked.</param>
        private void ChangeLanguageAndOfferRestart(LanguageEnum value, bool promptUser = false)
        {
            // Store the new lang as current.
            this.StoreLanguage(value);

            // Defaults to No, so without a prompt the test below depends only on promptUser being
            // false.
            DialogResult result = DialogResult.No;

            // Ask if the user want to restart the program with the new language.
            if (promptUser)
            {
                // The language is already saved at this point, so answering No still makes the
                // next start use the new language.
                result = XtraMessageBox.Show(
                  StringTable.ReadEncodedString(1251),
                  StringTable.ReadEncodedString(1399),
                  MessageBoxButtons.YesNo);
            }

            // Restarts when no prompt was requested or the user answered Yes.
            if (!promptUser || result == DialogResult.Yes)
            {
                // Uses the setting just saved by StoreLanguage, so the thread culture
                // matches the new language before the restart.
                System.Globalization.CultureInfo externalCi =
                    LanguageHelpers.GetCultureInfo(Properties.Settings.Default.Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = externalCi;
                System.Threading.Thread.CurrentThread.CurrentCulture = externalCi;

                // Restart application.
                Application.Restart();
            }
        }

        /// <summary>
        /// Initialize the current language for the application.
        /// </summary>
        /// <param name="value">The new value for current language.</param>
        private void StoreLanguage(LanguageEnum value)
        {
            // Store the new lang as current.
            Properties.Settings.Default.Language = value;
            // Read back from settings so initLanguage and the stored setting hold the same value;
            // a second choice of this language is then a no-op.
            this.initLanguage = Properties.Settings.Default.Language;

            // Also save settings directly here.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Shows the zones form for the imported stand records.
        /// </summary>
        /// <param name="sender">Button source.</param>
        /// <param name="e">Button event args.</param>
        private void ZonesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The zones button is always hidden by ClassicRibbonControlUiSetup, so this runs only
            // if that item is made visible elsewhere.
            if (this.dataImporter != null)
            {
                if (this.dataImporter.StandRegisterManager.StandRecords != null)
                {
                    // Map layout.
                    var zonesForm = new GisZonesForm(
                                            this.dataImporter.StandRegisterManager.StandRecords.Values.ToList(),
                                            string.Empty);
                    // Opened without an owner and not modal; the form gets its own list of the
                    // stand records taken from the dictionary values.
                    zonesForm.Show();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components registered in the components container when called
            // from Dispose().
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The base call disposes the form's child controls and window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(StartupSplashScreen), true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer dockingContainer1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer();
            this.documentGroup1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup(this.components);
            this.document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document(this.components);
            this.document2 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document(this.components);
            this.document3 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document(this.components);
            this.document4 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.standDataPageGroupRepositoryOpenIconImageCollection = new DevExpress.Utils.SharedImageCollection(this.components);
            this.saveStandRegisterManagerBarToFileButton = new DevExpress.XtraBars.BarButtonItem();
            this.openRecentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectedStands_BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEditStandRegisterFile = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.progressBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBarStand = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.auxiliaryBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCalculateVariables = new DevExpress.XtraBars.BarButtonItem();
            this.auxiliaryBarButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSaveProject = new DevExpress.XtraBars.BarButtonItem();
            this.helpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.zonesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.stand_Page_RibbonPageCategory = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.recentItemControlBackstage = new DevExpress.XtraBars.Ribbon.RecentItemControl();
            this.recentControlItemControlContainer1 = new DevExpress.XtraBars.Ribbon.RecentControlItemControlContainer();
            this.recentStackPanel1 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.recentStackPanel2 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.recentControlContainerItem1 = new DevExpress.XtraBars.Ribbon.RecentControlContainerItem();
            this.recentControlContainerItem2 = new DevExpress.XtraBars.Ribbon.RecentControlContainerItem();
            this.recentControlItemControlContainer2 = new DevExpress.XtraBars.Ribbon.RecentControlItemControlContainer();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.standDataPageGroupRepositoryOpenIconImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.standDataPageGroupRepositoryOpenIconImageCollection.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStandRegisterFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBarStand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemControlBackstage)).BeginInit();
            this.recentItemControlBackstage.SuspendLayout();
            this.SuspendLayout();

            // splashScreenManager1
            splashScreenManager1.ClosingDelay = 500;

            // documentGroup1
            this.documentGroup1.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document[]
            {
                this.document1,
                this.document2,
                this.document3,
                this.document4
            });

            // document1
            resources.ApplyResources(this.document1, StringTable.ReadEncodedString(1416));
            this.document1.ControlName = StringTable.ReadEncodedString(1416);
            this.document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowTabReordering = DevExpress.Utils.DefaultBoolean.False;

            // document2
            resources.ApplyResources(this.document2, StringTable.ReadEncodedString(1435));
            this.document2.ControlName = StringTable.ReadEncodedString(1435);
            this.document2.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document2.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;
            this.document2.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            this.document2.Properties.AllowTabReordering = DevExpress.Utils.DefaultBoolean.False;

            // document3
            resources.ApplyResources(this.document3, StringTable.ReadEncodedString(1454));
            this.document3.ControlName = StringTable.ReadEncodedString(1454);
            this.document3.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document3.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;
            this.document3.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            this.document3.Properties.AllowTabReordering = DevExpress.Utils.DefaultBoolean.False;

            // document4
            resources.ApplyResources(this.document4, StringTable.ReadEncodedString(1473));
            this.document4.ControlName = StringTable.ReadEncodedString(1473);
            this.document4.FloatLocation = new System.Drawing.Point(451, 393);
            this.document4.FloatSize = new System.Drawing.Size(846, 332);
            this.document4.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document4.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            this.document4.Properties.AllowTabReordering = DevExpress.Utils.DefaultBoolean.True;

            // tabbedView1
            this.tabbedView1.DocumentGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup[]
            {
                this.documentGroup1
            });
            this.tabbedView1.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[]
            {
                this.document1,
                this.document2,
                this.document3,
                this.document4
            });
            this.tabbedView1.RootContainer.Element = null;
            dockingContainer1.Element = this.documentGroup1;
            this.tabbedView1.RootContainer.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[]
            {
                dockingContainer1
            });
            this.tabbedView1.DocumentActivated += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.TabbedViewDocumentActivated);

            // defaultLookAndFeel1
            this.defaultLookAndFeel1.LookAndFeel.SkinName = StringTable.ReadEncodedString(1492);

            // documentManager1
            this.documentManager1.BarAndDockingController = this.barAndDockingController1;
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[]
            {
                this.tabbedView1
            });

            // barAndDockingController1
            this.barAndDockingController1.AppearancesBackstageView.BackstageView.Options.UseTextOptions = true;
            this.barAndDockingController1.AppearancesBackstageView.BackstageView.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.barAndDockingController1.AppearancesBackstageView.Button.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(1515));
            this.barAndDockingController1.AppearancesBackstageView.Button.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.ButtonDisabled.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(1657));
            this.barAndDockingController1.AppearancesBackstageView.ButtonDisabled.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.ButtonHover.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(1815));
            this.barAndDockingController1.AppearancesBackstageView.ButtonHover.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.ButtonPressed.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(1967));
            this.barAndDockingController1.AppearancesBackstageView.ButtonPressed.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.Tab.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(2123));
            this.barAndDockingController1.AppearancesBackstageView.Tab.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.TabDisabled.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(2259));
            this.barAndDockingController1.AppearancesBackstageView.TabDisabled.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.TabHover.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(2411));
            this.barAndDockingController1.AppearancesBackstageView.TabHover.Options.UseFont = true;
            this.barAndDockingController1.AppearancesBackstageView.TabSelected.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(2557));
            this.barAndDockingController1.AppearancesBackstageView.TabSelected.Options.UseFont = true;
            this.barAndDockingController1.AppearancesRibbon.FormCaption.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(2709));
            this.barAndDockingController1.AppearancesRibbon.FormCaption.Options.UseFont = true;
            this.barAndDockingController1.AppearancesRibbon.PageHeader.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(2847));
            this.barAndDockingController1.AppearancesRibbon.PageHeader.Options.UseFont = true;
            this.barAndDockingController1.LookAndFeel.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Yellow;
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);

            // dockManager1
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[]
            {
                StringTable.ReadEncodedString(2983),
                StringTable.ReadEncodedString(3052),
                StringTable.ReadEncodedString(3141),
                StringTable.ReadEncodedString(3202),
                StringTable.ReadEncodedString(3263),
                StringTable.ReadEncodedString(3328),
                StringTable.ReadEncodedString(3413),
                StringTable.ReadEncodedString(3494),
                StringTable.ReadEncodedString(3595)
            });

            // ribbonControl1
            resources.ApplyResources(this.ribbonControl1, StringTable.ReadEncodedString(3680));
            this.ribbonControl1.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Yellow;
            this.ribbonControl1.Controller = this.barAndDockingController1;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.standDataPageGroupRepositoryOpenIconImageCollection;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[]
            {
                this.ribbonControl1.ExpandCollapseItem,
                this.saveStandRegisterManagerBarToFileButton,
                this.openRecentBarButtonItem,
                this.clearBarButtonItem,
                this.selectedStands_BarButtonItem,
                this.saveOrLaunchStandRegisterFileSelectionBarEditItem,
                this.progressBarEditItem,
                this.auxiliaryBarButtonItem1,
                this.barButtonItemCalculateVariables,
                this.auxiliaryBarButtonItem2,
                this.barButtonItemSaveProject,
                this.helpBarButtonItem,
                this.zonesBarButtonItem
            });
            this.ribbonControl1.MaxItemId = 15;
            this.ribbonControl1.Name = StringTable.ReadEncodedString(3680);
            this.ribbonControl1.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[]
            {
                this.stand_Page_RibbonPageCategory
            });
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[]
            {
                this.ribbonPage1
            });
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.repositoryItemButtonEditStandRegisterFile,
                this.repositoryItemProgressBarStand
            });
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.OfficeUniversal;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;

            // standDataPageGroupRepositoryOpenIconImageCollection
            this.standDataPageGroupRepositoryOpenIconImageCollection.ImageSource.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(StringTable.ReadEncodedString(3709));
            this.standDataPageGroupRepositoryOpenIconImageCollection.ImageSource.Images.SetKeyName(18, StringTable.ReadEncodedString(3802));
            this.standDataPageGroupRepositoryOpenIconImageCollection.ParentControl = this;

            // saveStandRegisterManagerBarToFileButton
            resources.ApplyResources(this.saveStandRegisterManagerBarToFileButton, StringTable.ReadEncodedString(3839));
            this.saveStandRegisterManagerBarToFileButton.Id = 1;
            this.saveStandRegisterManagerBarToFileButton.ImageOptions.ImageIndex = 2;
            this.saveStandRegisterManagerBarToFileButton.Name = StringTable.ReadEncodedString(3839);
            this.saveStandRegisterManagerBarToFileButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.saveStandRegisterManagerBarToFileButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportToCsv_Function);

            // openRecentBarButtonItem
            resources.ApplyResources(this.openRecentBarButtonItem, StringTable.ReadEncodedString(3864));
            this.openRecentBarButtonItem.Id = 2;
            this.openRecentBarButtonItem.ImageOptions.ImageIndex = 3;
            this.openRecentBarButtonItem.Name = StringTable.ReadEncodedString(3864);
            this.openRecentBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.openRecentBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenRecentBarButtonItemClick);

            // clearBarButtonItem
            resources.ApplyResources(this.clearBarButtonItem, StringTable.ReadEncodedString(3903));
            this.clearBarButtonItem.Id = 3;
            this.clearBarButtonItem.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(StringTable.ReadEncodedString(3926));
            this.clearBarButtonItem.ImageOptions.ImageIndex = 1;
            this.clearBarButtonItem.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject(StringTable.ReadEncodedString(3987));
            this.clearBarButtonItem.Name = StringTable.ReadEncodedString(3903);
            this.clearBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.clearBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearButtonItemClick);

            // selectedStands_BarButtonItem
            resources.ApplyResources(this.selectedStands_BarButtonItem, StringTable.ReadEncodedString(4058));
            this.selectedStands_BarButtonItem.Id = 4;
            this.selectedStands_BarButtonItem.ImageOptions.ImageIndex = 4;
            this.selectedStands_BarButtonItem.ImageOptions.LargeImageIndex = 11;
            this.selectedStands_BarButtonItem.Name = StringTable.ReadEncodedString(4058);
            this.selectedStands_BarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.selectedStands_BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectedStands_BarButtonItem_ItemClick);

            // saveOrLaunchStandRegisterFileSelectionBarEditItem
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.AutoFillWidthInMenu = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.saveOrLaunchStandRegisterFileSelectionBarEditItem, StringTable.ReadEncodedString(4105));
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.Edit = this.repositoryItemButtonEditStandRegisterFile;
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.Id = 6;
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(StringTable.ReadEncodedString(4122));
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.ImageOptions.ImageIndex = 0;
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject(StringTable.ReadEncodedString(4177));
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.Name = StringTable.ReadEncodedString(4105);
            this.saveOrLaunchStandRegisterFileSelectionBarEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenHeurekaFile_Function);

            // repositoryItemButtonEditStandRegisterFile
            resources.ApplyResources(this.repositoryItemButtonEditStandRegisterFile, StringTable.ReadEncodedString(4242));
            this.repositoryItemButtonEditStandRegisterFile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton()
            });
            this.repositoryItemButtonEditStandRegisterFile.Name = StringTable.ReadEncodedString(4242);
            this.repositoryItemButtonEditStandRegisterFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEditStandRegisterFileButtonClick);

            // progressBarEditItem
            this.progressBarEditItem.Edit = this.repositoryItemProgressBarStand;
            this.progressBarEditItem.Id = 7;
            this.progressBarEditItem.Name = StringTable.ReadEncodedString(4293);

            // repositoryItemProgressBarStand
            this.repositoryItemProgressBarStand.Name = StringTable.ReadEncodedString(4324);

            // auxiliaryBarButtonItem1
            resources.ApplyResources(this.auxiliaryBarButtonItem1, StringTable.ReadEncodedString(4377));
            this.auxiliaryBarButtonItem1.Id = 9;
            this.auxiliaryBarButtonItem1.ImageOptions.ImageIndex = 5;
            this.auxiliaryBarButtonItem1.Name = StringTable.ReadEncodedString(4377);

            // barButtonItemCalculateVariables
            resources.ApplyResources(this.barButtonItemCalculateVariables, StringTable.ReadEncodedString(4406));
            this.barButtonItemCalculateVariables.Enabled = false;
            this.barButtonItemCalculateVariables.Id = 10;
            this.barButtonItemCalculateVariables.ImageOptions.ImageIndex = 14;
            this.barButtonItemCalculateVariables.Name = StringTable.ReadEncodedString(4406);
            this.barButtonItemCalculateVariables.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemCalculateVariables.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.barButtonItemCalculateVariables.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemCalculateVariables_ItemClick);

            // auxiliaryBarButtonItem2
            resources.ApplyResources(this.auxiliaryBarButtonItem2, StringTable.ReadEncodedString(4451));
            this.auxiliaryBarButtonItem2.Id = 11;
            this.auxiliaryBarButtonItem2.ImageOptions.ImageIndex = 16;
            this.auxiliaryBarButtonItem2.Name = StringTable.ReadEncodedString(4451);

            // barButtonItemSaveProject
            resources.ApplyResources(this.barButtonItemSaveProject, StringTable.ReadEncodedString(4472));
            this.barButtonItemSaveProject.Id = 12;
            this.barButtonItemSaveProject.ImageOptions.ImageIndex = 17;
            this.barButtonItemSaveProject.Name = StringTable.ReadEncodedString(4472);
            this.barButtonItemSaveProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSaveProject_ItemClick);

            // helpBarButtonItem
            resources.ApplyResources(this.helpBarButtonItem, StringTable.ReadEncodedString(4495));
            this.helpBarButtonItem.Id = 13;
            this.helpBarButtonItem.ImageOptions.Image = (System.Drawing.Image)resources.GetObject(StringTable.ReadEncodedString(4524));
            this.helpBarButtonItem.ImageOptions.ImageIndex = 16;
            this.helpBarButtonItem.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject(StringTable.ReadEncodedString(4591));
            this.helpBarButtonItem.Name = StringTable.ReadEncodedString(4495);
            this.helpBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemHelp_ItemClick);

            // zonesBarButtonItem
            resources.ApplyResources(this.zonesBarButtonItem, StringTable.ReadEncodedString(4668));
            this.zonesBarButtonItem.Id = 14;
            this.zonesBarButtonItem.Name = StringTable.ReadEncodedString(4668);
            this.zonesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ZonesBarButtonItem_ItemClick);

            // stand_Page_RibbonPageCategory
            this.stand_Page_RibbonPageCategory.Name = StringTable.ReadEncodedString(4695);
            resources.ApplyResources(this.stand_Page_RibbonPageCategory, StringTable.ReadEncodedString(4695));

            // ribbonPage1
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
            {
                this.ribbonPageGroup1
            });
            this.ribbonPage1.Name = StringTable.ReadEncodedString(4738);
            resources.ApplyResources(this.ribbonPage1, StringTable.ReadEncodedString(4738));

            // ribbonPageGroup1
            this.ribbonPageGroup1.ItemLinks.Add(this.saveOrLaunchStandRegisterFileSelectionBarEditItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.selectedStands_BarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.saveStandRegisterManagerBarToFileButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.openRecentBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemCalculateVariables);
            this.ribbonPageGroup1.ItemLinks.Add(this.clearBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.helpBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.zonesBarButtonItem);
            this.ribbonPageGroup1.Name = StringTable.ReadEncodedString(4755);
            resources.ApplyResources(this.ribbonPageGroup1, StringTable.ReadEncodedString(4755));

            // ribbonStatusBar1
            this.ribbonStatusBar1.ItemLinks.Add(this.progressBarEditItem);
            resources.ApplyResources(this.ribbonStatusBar1, StringTable.ReadEncodedString(4788));
            this.ribbonStatusBar1.Name = StringTable.ReadEncodedString(4788);
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;

            // recentItemControlBackstage
            this.recentItemControlBackstage.Controls.Add(this.recentControlItemControlContainer1);
            this.recentItemControlBackstage.DefaultContentPanel = this.recentStackPanel1;
            resources.ApplyResources(this.recentItemControlBackstage, StringTable.ReadEncodedString(4821));
            this.recentItemControlBackstage.MainPanel = this.recentStackPanel2;
            this.recentItemControlBackstage.Name = StringTable.ReadEncodedString(4821);
            this.recentItemControlBackstage.SelectedTab = null;
            this.recentItemControlBackstage.ShowSplitter = false;

            // recentControlItemControlContainer1
            this.recentControlItemControlContainer1.Appearance.BackColor = (System.Drawing.Color)resources.GetObject(StringTable.ReadEncodedString(4858));
            this.recentControlItemControlContainer1.Appearance.Options.UseBackColor = true;
            this.recentControlItemControlContainer1.Name = StringTable.ReadEncodedString(4969);
            resources.ApplyResources(this.recentControlItemControlContainer1, StringTable.ReadEncodedString(4969));

            // recentStackPanel1
            this.recentStackPanel1.Name = StringTable.ReadEncodedString(5038);
            this.recentStackPanel1.SelectedItem = null;

            // recentStackPanel2
            this.recentStackPanel2.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[]
            {
                this.recentControlContainerItem1
            });
            this.recentStackPanel2.Name = StringTable.ReadEncodedString(5073);
            this.recentStackPanel2.SelectedItem = null;

            // recentControlContainerItem1
            this.recentControlContainerItem1.ClientHeight = 223;
            this.recentControlContainerItem1.ControlContainer = this.recentControlItemControlContainer1;
            this.recentControlContainerItem1.Name = StringTable.ReadEncodedString(5108);

            // recentControlContainerItem2
            this.recentControlContainerItem2.ClientHeight = 311;
            this.recentControlContainerItem2.ControlContainer = this.recentControlItemControlContainer2;
            this.recentControlContainerItem2.Name = StringTable.ReadEncodedString(5163);

            // recentControlItemControlContainer2
            this.recentControlItemControlContainer2.Appearance.BackColor = (System.Drawing.Color)resources.GetObject(StringTable.ReadEncodedString(5204));
            this.recentControlItemControlContainer2.Appearance.Options.UseBackColor = true;
            this.recentControlItemControlContainer2.Name = StringTable.ReadEncodedString(5315);
            resources.ApplyResources(this.recentControlItemControlContainer2, StringTable.ReadEncodedString(5315));

            // MainForm
            this.Appearance.FontSizeDelta = (int)resources.GetObject(StringTable.ReadEncodedString(5384));
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, StringTable.ReadEncodedString(794));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = StringTable.ReadEncodedString(5451);
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
            this.Load += new System.EventHandler(this.MainFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.standDataPageGroupRepositoryOpenIconImageCollection.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.standDataPageGroupRepositoryOpenIconImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditStandRegisterFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBarStand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemControlBackstage)).EndInit();
            this.recentItemControlBackstage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
