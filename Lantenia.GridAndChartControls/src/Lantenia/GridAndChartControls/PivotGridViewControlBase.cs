/*
 * Shows a list of T records as a pivot grid beside a chart that takes its data from that grid. A
 * selector strip above the grid lets the user pick a table view, toggle the chart and open the
 * field list. Subclasses supply the columns, the view items and the field layout. Setting Data
 * wraps the list in a BindingList and binds it; ApplyTableView then hides every field, parks all
 * of them in the filter area, lets SetView place them and selects all cells. Right-click menus
 * copy or export the grid, or switch the chart's series view among AllowedViews.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.UI;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using Lantenia.Common.IO;

namespace Lantenia.GridAndChartControls
{
    /// <summary>
    /// T must be a reference type; rows are bound through a BindingList of T, and the pivot fields
    /// set up by SetPivotGridColumns read them.
    /// </summary>
    public abstract class PivotGridViewControlBase<T> : XtraUserControl where T : class
    {
        private TableViewSelectorControl tableViewSelectorControl;

        /// <summary>
        /// Areas a grouping field may be dragged to; there is no public setter, so it stays as the
        /// constructor sets it.
        /// </summary>
        private PivotGridAllowedAreas groupingAreas;
        private PivotGridAllowedAreas allowedAreasForSumVariables;

        /// <summary>
        /// Read by UpdateSelection: true selects every cell, false clears the selection.
        /// ApplyTableView sets it to true on each call.
        /// </summary>
        private bool selectCellsAfterUpdate;

        private Dictionary<int, string> reportTypes;

        /// <summary>
        /// Splitter position restored when the chart is shown again. It is saved when the chart is
        /// hidden and overwritten on every resize.
        /// </summary>
        private int chartSplitterPosition;
        private bool hideChart;

        private BarManager barManager;
        private PopupMenu popupMenu;
        private BarButtonItem sendToClipboardBarButtonItem;
        private BarButtonItem sendToClipboardUnformattedBarButtonItem;
        /// <summary>
        /// Host form that is not top level, docked right inside the grid's panel, into which the
        /// grid's customization form is embedded. It is recreated if it has been disposed.
        /// </summary>
        private DevExpress.XtraEditors.XtraForm fieldSelectionForm;
        private BarButtonItem saveCrosstabToFileBarButtonItem;
        /// <summary>
        /// The customization form the grid last reported; it is closed when the host form closes.
        /// </summary>
        private Form customizationViewFormIfNotEmbedding;
        private BarManager chartBarManager;
        private PopupMenu chartPopupMenu;

        private Lantenia.Common.Controllers.FileDialogController fileDialogController;
        /// <summary>
        /// Last folder used by the export dialog; it starts null and is updated after each
        /// confirmed save.
        /// </summary>
        private string cvFileDialogDir;

        /// <summary>
        /// Replaced in the constructor before SetUpPopupMenu reads its count.
        /// </summary>
        private HashSet<ViewType> allowedViews = new HashSet<ViewType>();
        private IList<T> cvData;
        /// <summary>
        /// View that the chart menu's "Previous view" item switches back to; it starts as
        /// StackedBar.
        /// </summary>
        private ViewType storeView = ViewType.StackedBar;

        private bool chartVisible = true;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panel1;
        protected DevExpress.XtraCharts.ChartControl ChartControl1;

        protected abstract IList<string> GetSelectViewComboBoxItems();

        protected abstract void SetPivotGridColumns();

        protected abstract void SetView();

        /// <summary>
        /// Builds the designer controls, then the menus, the selector strip, the subclass columns
        /// and the export dialog. The order matters, because later steps read controls and fields
        /// set by earlier ones.
        /// </summary>
        protected PivotGridViewControlBase(ChartBarController chartBarController = null, bool showChart = true)
        {
            // Must run first: every following line touches the grid, chart or splitter it creates.
            InitializeComponent();
            chartVisible = showChart;

            // Set before SetUpPopupMenu, which skips the chart menu when this set has one view or
            // fewer.
            AllowedViews = new HashSet<ViewType>() { ViewType.StackedBar, ViewType.Bar, ViewType.Line, ViewType.Pie, (ViewType)50 };

            AddLocalBarManager();

            SetUpPopupMenu();

            PivotGridControl1.OptionsCustomization.CustomizationFormStyle = CustomizationFormStyle.Excel2007;
            // Captures the designer splitter position (377) so the first time the chart is shown
            // again it returns to that position.
            chartSplitterPosition = splitContainerControl1.SplitterPosition;

            groupingAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            //we cannot have variableS sassigned in column
            allowedAreasForSumVariables = PivotGridAllowedAreas.FilterArea | PivotGridAllowedAreas.DataArea;

            // Hands the chart to an outside controller when one is given; with null the chart is
            // used only here.
            if (chartBarController != null)
            {
                chartBarController.ChartControl = this.ChartControl1;
            }

            // The chart is fed from all grid cells, not just the selected ones.
            this.PivotGridControl1.OptionsChartDataSource.SelectionOnly = false;

            this.PivotGridControl1.CustomAppearance += pivotGridControl1_CustomAppearance;
            // Subscribe to the FieldAreaChanged event to prevent the unwanted selection of unrelated cells.
            this.PivotGridControl1.FieldAreaChanged += PivotGridControl1_FieldAreaChanged;
            // Routed to a virtual hook that is empty here, so subclasses can compute unbound field
            // values.
            this.PivotGridControl1.CustomUnboundFieldData += PivotGridControl1_CustomUnboundFieldData;

            // Limit the series count to avoid too many series that confuse the user
            PivotGridControl1.OptionsChartDataSource.MaxAllowedSeriesCount = 100;

            // Customize the pivot field chooser
            PivotGridControl1.ShowingCustomizationForm += OnShowingCustomizationForm;

            //allow any type of copying to clipboard. 
            //we need to keep it on because we are turning off copy to clip board by right click : http://www.devexpress.com/Support/Center/Question/Details/Q293402
            //we want to be able to right click for other things, like pop menu control in bar bar controller
            PivotGridControl1.OptionsBehavior.CopyToClipboardWithFieldValues = true;

            //generate culture dependent enum value labels in fields
            PivotGridControl1.FieldValueDisplayText += PivotGridControl1_FieldValueDisplayText;

            //this is correct but can cause slow down when a field added that has many row labels http://www.devexpress.com/Support/Center/Question/Details/Q424917
            PivotGridControl1.OptionsChartDataSource.FieldValuesProvideMode = PivotChartFieldValuesProvideMode.DisplayText;

            //allow text to rap, and trim
            PivotGridControl1.Appearance.FieldValue.Options.UseTextOptions = true;
            PivotGridControl1.Appearance.FieldValue.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            PivotGridControl1.Appearance.FieldValue.TextOptions.WordWrap= DevExpress.Utils.WordWrap.Wrap;

            // Clears any series from the designer so that series come only from the bound grid
            // data through the series template.
            ChartControl1.Series.Clear();

            // Must come before anything reads TableViewSelectorControl. It also applies the
            // initial showChart choice through ShowHideChart.
            AddTableViewSelectorControl();

            // Calls abstract SetPivotGridColumns from this constructor, so a subclass override
            // runs before the subclass constructor body and cannot rely on fields that body sets.
            SetUpPivotGridControl();

            string excelFilter = Lantenia.Common.IO.FileSelectionFilterFactory.CreateFilter(FilterType.Excel);
            string excelOnlyFilter = Lantenia.Common.IO.FileSelectionFilterFactory.CreateFilter(FilterType.ExcelOnly);
            string txtFilter = Lantenia.Common.IO.FileSelectionFilterFactory.CreateFilter(FilterType.Text);
            string csvFilter = Lantenia.Common.IO.FileSelectionFilterFactory.CreateFilter(FilterType.Csv);

            //create the file saving dialog object 
            Lantenia.Common.Forms.IO.FileDialogView nonExcelFileSpecifierView =
                new Lantenia.Common.Forms.IO.FileDialogView(
                    new Common.IO.FileDialogEventArgs(Localization.StringPool.LookupString(1027), "", ".xlsx", new List<string>() { excelFilter, excelOnlyFilter, txtFilter, csvFilter }, DialogType.Save, cvFileDialogDir));
            fileDialogController = new Common.Controllers.FileDialogController(nonExcelFileSpecifierView);
        }

        #region Control building

        protected TableViewSelectorControl TableViewSelectorControl { get => tableViewSelectorControl; private set => tableViewSelectorControl = value; }

        protected PivotGridAllowedAreas GroupingAreas { get => groupingAreas; private set => groupingAreas = value; }
        /// <summary>
        /// Only FilterArea and DataArea unless a subclass changes it.
        /// </summary>
        protected PivotGridAllowedAreas AllowedAreasForSumVariables { get => allowedAreasForSumVariables; set => allowedAreasForSumVariables = value; }
        protected bool SelectCellsAfterUpdate { get => selectCellsAfterUpdate; set => selectCellsAfterUpdate = value; }
        protected Dictionary<int, string> ReportTypes { get => reportTypes; set => reportTypes = value; }
        /// <summary>
        /// The setter rebinds only when a different list reference is assigned. Changing the
        /// contents of the current list and assigning it again does not refresh the grid or chart.
        /// </summary>
        public IList<T> Data
        {
            get { return cvData; }
            set
            {
                if (cvData != value)
                {
                    cvData = value;
                    UpdateDataSource();
                    // The chart is refreshed after the grid is rebound, so it reads the new cell
                    // values.
                    ChartControl1.RefreshData();
                }
            }
        }

        protected void ShowFieldSelectionControl()
        {
            pivotGridControl1.ShowCustomization();
        }

        /// <summary>
        /// Forwards to the selector strip, which exists from the constructor onward.
        /// </summary>
        protected int SelectedIndex
        {
            get { return TableViewSelectorControl.SelectedIndex; }
            set { TableViewSelectorControl.SelectedIndex = value; }
        }

        /// <summary>
        /// Reacts only to the embedded host form. It closes the customization form too and
        /// reattaches the field-list button handler that OnShowingCustomizationForm removed.
        /// </summary>
        void fieldChooserForm_Closing(object sender, CancelEventArgs e)
        {
            if (sender != fieldSelectionForm)
            {
                return;
            }

            if (customizationViewFormIfNotEmbedding != null)
            {
                customizationViewFormIfNotEmbedding.Close();
            }
            TableViewSelectorControl.ShowFieldListButtonClicked += ShowFieldListButton_Click;
        }
        void fieldChooserForm_Closed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Embeds the grid's field chooser in a panel docked to the right of the grid instead of a
        /// separate window. The host is half as wide as the grid panel was when the host was
        /// created.
        /// </summary>
        private void OnShowingCustomizationForm(object sender, CustomizationFormShowingEventArgs e)
        {
            if (fieldSelectionForm == null || fieldSelectionForm.IsDisposed)
            {
                fieldSelectionForm = new DevExpress.XtraEditors.XtraForm
                {
                    TopLevel = false,
                    Dock = DockStyle.Right,
                    Width = splitContainerControl1.Panel1.Width / 2,
                    CloseBox = true,
                };
                fieldSelectionForm.Closing += fieldChooserForm_Closing;
                fieldSelectionForm.Closed += fieldChooserForm_Closed;
            }

            // Specify a parent control for the customization form.
            e.ParentControl = fieldSelectionForm;
            customizationViewFormIfNotEmbedding = e.CustomizationForm;

            // Added once; repeated showings reuse the same host form.
            if (!splitContainerControl1.Panel1.Controls.Contains(fieldSelectionForm) )
            {
                splitContainerControl1.Panel1.Controls.Add(fieldSelectionForm);
            }
            
            if ( !fieldSelectionForm.Visible )
            {
                fieldSelectionForm.Show();
            }

            // Detached while the panel is shown and reattached in fieldChooserForm_Closing.
            // Removing with a new delegate works because delegates to the same method and target
            // compare equal.
            TableViewSelectorControl.ShowFieldListButtonClicked -= new EventHandler(ShowFieldListButton_Click);
        }

        protected virtual void PivotGridControl1_CustomUnboundFieldData(object sender, CustomFieldDataEventArgs e)
        {
        }

        private void SetUpPivotGridControl()
        {
            SetPivotGridColumns();
        }

        /// <summary>
        /// Any field moved to a new area re-applies the select-all or clear rule of
        /// UpdateSelection.
        /// </summary>
        protected void PivotGridControl1_FieldAreaChanged(object sender, PivotFieldEventArgs e)
        {
            UpdateSelection();
        }

        /// <summary>
        /// Fields in FieldsExcludedFromDefaultSetShowStatus are always made visible. Every other
        /// field is visible unless it is still in the filter area. For example, a field SetView
        /// moved to RowArea is shown, and one it left in FilterArea is hidden.
        /// </summary>
        protected void SetShowStatusForIncludedField()
        {

            foreach (PivotGridField field in PivotGridControl1.Fields)
            {
                if (FieldsExcludedFromDefaultSetShowStatus != null && FieldsExcludedFromDefaultSetShowStatus.Contains(field))
                {
                    field.Visible = true;
                    continue;
                }
                field.Visible = field.Area != PivotArea.FilterArea;
            }
        }

        protected void HideAllFields()
        {
            foreach (PivotGridField field in PivotGridControl1.Fields)
            {
                field.Visible = false;
            }
        }

        /// <summary>
        /// Resets the layout: every field is hidden and moved to the filter area, then SetView
        /// places the fields for the current view and visibility is set from the final areas.
        /// </summary>
        protected void ApplyTableView()
        {
            PivotGridControl1.BeginUpdate();
            // Detached so the area changes below don't each call UpdateSelection; one call is made
            // after EndUpdate, once the cells exist.
            PivotGridControl1.FieldAreaChanged -= new PivotFieldEventHandler(PivotGridControl1_FieldAreaChanged);
            HideAllFields();
            SetAreasAllFields(PivotArea.FilterArea);
            // Makes the UpdateSelection call at the end select all cells, for example
            // Rectangle(0,0,4,10) for 4 columns and 10 rows.
            SelectCellsAfterUpdate = true;
            SetView();
            SetShowStatusForIncludedField();
            PivotGridControl1.FieldAreaChanged += new PivotFieldEventHandler(PivotGridControl1_FieldAreaChanged);
            PivotGridControl1.EndUpdate();
            UpdateSelection();
        }
        /// <summary>
        /// Null by default; SetShowStatusForIncludedField checks for null before using it.
        /// </summary>
        protected virtual IList<PivotGridField> FieldsExcludedFromDefaultSetShowStatus { get; set; }

        private void AddTableViewSelectorControl()
        {
            TableViewSelectorControl = new TableViewSelectorControl();
            panel1.Controls.Add(TableViewSelectorControl);
            TableViewSelectorControl.Dock = DockStyle.Top;
            TableViewSelectorControl.SelectedTableViewChanged += SelectedTableViewChanged;
            TableViewSelectorControl.ShowFieldListButtonClicked += ShowFieldListButton_Click;
            TableViewSelectorControl.HideChartChanged += cvCustomRule_tableViewSelectorControl_SetShowChart;
            // The view list comes from the subclass; the constructor calls this before the
            // subclass constructor body runs.
            TableViewSelectorControl.SetSelectViewComboBoxField(GetSelectViewComboBoxItems());
            // Hides the chart when the control was created with showChart false and shows it
            // otherwise, which also syncs the toggle button.
            ShowHideChart(!chartVisible);
        }

        /// <summary>
        /// With null Data it clears the grid source and chart series and returns without applying a
        /// view. Otherwise it binds, expands all, applies the current table view and fits the
        /// column widths.
        /// </summary>
        protected virtual void UpdateDataSource()
        {
            PivotGridControl1.BeginUpdate();

            if (Data == null)
            {
                PivotGridControl1.DataSource = null;
                PivotGridControl1.Refresh();
                ChartControl1.Series.Clear();
                PivotGridControl1.EndUpdate();
                return;
            }

            // BindingList wraps cvData rather than copying it.
            BindingList<T> bindingList = new BindingList<T>(cvData);

            PivotGridControl1.DataSource = bindingList;  
            PivotGridControl1.ExpandAll();
            // EndUpdate comes before ApplyTableView, which opens and closes its own update batch.
            PivotGridControl1.EndUpdate();

            ApplyTableView();
            PivotGridControl1.BestFit();
            
            return;
        }
        protected virtual void ChartControl1_BoundDataChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Bolds text on total and grand-total rows; a new Font is built from the current one on
        /// each call.
        /// </summary>
        private void pivotGridControl1_CustomAppearance(object sender, PivotCustomAppearanceEventArgs e)
        {
            if (e.RowValueType == PivotGridValueType.Total || e.RowValueType == PivotGridValueType.GrandTotal)
            {
                var font = new Font(e.Appearance.Font, FontStyle.Bold);
                e.Appearance.Font = font;
            }
        }

        protected virtual void ShowFieldListButton_Click(object sender, EventArgs e)
        {
            PivotGridControl1.FieldsCustomization();
        }

        /// <summary>
        /// Each change of the selected view rebuilds the field layout from scratch.
        /// </summary>
        protected virtual void SelectedTableViewChanged(object sender, EventArgs e)
        {
            ApplyTableView();          
        }

        /// <summary>
        /// Selects the whole cell range when SelectCellsAfterUpdate is set, for example 3 columns
        /// by 5 rows gives Rectangle(0,0,3,5). Otherwise it sets an empty selection, and in both
        /// cases it moves focus to the grid.
        /// </summary>
        protected void UpdateSelection()
        {
            int columnCount;
            int rowCount;
            if (SelectCellsAfterUpdate)
            {
                columnCount = PivotGridControl1.Cells.ColumnCount;
                rowCount = PivotGridControl1.Cells.RowCount;
                PivotGridControl1.Cells.Selection = new Rectangle(0, 0, columnCount, rowCount);
            }
            else
            {
                PivotGridControl1.Cells.Selection = new Rectangle(0, 0, 0, 0);
            }
            PivotGridControl1.Focus();
        }

        /// <summary>
        /// Assigning the current value does nothing; a change hides or shows the chart panel.
        /// </summary>
        public bool ChartVisible
        {
            get
            {
                return chartVisible;
            }
            set
            {
                if (chartVisible != value)
                {
                    chartVisible = value;
                    ShowHideChart(!chartVisible);
                }
            }
        }

        /// <summary>
        /// Selects all cells, as UpdateSelection does, but ignores SelectCellsAfterUpdate and does
        /// not move focus.
        /// </summary>
        protected void SelectAllCellsWithoutAffectingChart()
        {
            int columnCount = PivotGridControl1.Cells.ColumnCount;
            int rowCount = PivotGridControl1.Cells.RowCount;
            PivotGridControl1.Cells.Selection = new Rectangle(0, 0, columnCount, rowCount);
        }

        protected virtual void SetAreasAllFields(PivotArea area)
        {
            foreach (PivotGridField f in PivotGridControl1.Fields)
            {
                f.Area = area;
            }
        }

        protected PivotGridControl PivotGridControl1 { get => pivotGridControl1; }
        protected HashSet<ViewType> AllowedViews { get => allowedViews; set => allowedViews = value; }

        protected void CopyToClipBoardUnformatted()
        {
        }

        /// <summary>
        /// BoolArg true means the user asked to hide the chart.
        /// </summary>
        private void cvCustomRule_tableViewSelectorControl_SetShowChart(object sender, Lantenia.Common.CustomEventHandling.BooleanEventArgs e)
        {
            hideChart = e.BoolArg;
            chartVisible = !e.BoolArg;
            ShowHideChart(e.BoolArg);
        }

        /// <summary>
        /// showOnlyTable true saves the splitter position and collapses the chart panel; false
        /// restores the saved position and shows both panels.
        /// </summary>
        private void ShowHideChart(bool showOnlyTable = true)
        {
            if (showOnlyTable)
            {
                // Saved before hiding, because the collapsed panel no longer gives a useful
                // position.
                chartSplitterPosition = this.splitContainerControl1.SplitterPosition;
                //need to set both or the splitter remains
                this.splitContainerControl1.Panel2.Visible = false;
                this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            else
            {
                // Restored before PanelVisibility brings the chart panel back.
                this.splitContainerControl1.SplitterPosition = chartSplitterPosition;
                this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;


            }

            // The selector's toggle button is synced in the next step, so it matches the state
            // whichever path made the change.
            ChartControl1.Visible = !showOnlyTable;

            //update button that controls this
            this.TableViewSelectorControl.UpdateToggleChartItem(showOnlyTable);
        }

        //orientate the panels in half and half
        private void ProductGrossMarginReport_SizeChanged(object sender, EventArgs e)
        {
            // Puts the splitter at 60% of the control width, for example 808 pixels gives 484.
            // Saving it too means a hidden chart comes back at this position rather than where the
            // user last dragged it.
            splitContainerControl1.SplitterPosition = (int)(this.Width * 0.6);
            chartSplitterPosition = splitContainerControl1.SplitterPosition;
        }


        private void SendToClipboard_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Selects every cell first, so the copy covers the whole grid whatever the user had
            // selected, and the selection stays afterwards.
            this.SelectAllCellsWithoutAffectingChart();
            //copying field values will produce a tabular format required for pasting into excel and word
            this.PivotGridControl1.OptionsBehavior.CopyToClipboardWithFieldValues = true;
            this.PivotGridControl1.Cells.CopySelectionToClipboard();
        }

        private void SendToClipboardUnformatted_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SelectAllCellsWithoutAffectingChart();
            // The option is left false; the "Copy" item sets it back to true before its own copy.
            this.PivotGridControl1.OptionsBehavior.CopyToClipboardWithFieldValues = false;
            this.PivotGridControl1.Cells.CopySelectionToClipboard();
        }

        /// <summary>
        /// Asks for a file name starting in the last folder used and writes the grid in the format
        /// matching the extension.
        /// </summary>
        private void SaveCrosstabToFileBarButtonItem_ItemClick(
            object sender, ItemClickEventArgs e)
        {
            fileDialogController.View.Dir = cvFileDialogDir;
            string fileName = fileDialogController.GetFileName();

            // Null means the dialog was cancelled; the remembered folder is not changed.
            if (fileName == null) return;
            cvFileDialogDir = fileDialogController.View.Dir;

            // Only .txt, .csv, .xls and .xlsx are exported, in any letter case; any other
            // extension writes nothing.
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (extension == ".txt")
            {
                PivotGridControl1.ExportToText(fileName);
            }
            else
            if (extension == ".csv")
            {
                PivotGridControl1.ExportToCsv(fileName);
            }
            else
            if (extension == ".xls")
            {
                PivotGridControl1.ExportToXls(fileName);
            }
            else
            if (extension == ".xlsx")
            {
                PivotGridControl1.ExportToXlsx(fileName);
            }
        }

        /// <summary>
        /// Builds the grid's right-click menu in this order: Copy, Copy Unformatted, Create File.
        /// </summary>
        private void AddLocalBarManager()
        {

            //barManager is a component that contains all bar objects (Bars, BarItems and BarItemLinks).
            barManager = new BarManager();

            // Ties the bar manager to this control so its menus can be shown over it.
            barManager.Form = this;


            popupMenu = new PopupMenu(barManager);


            saveCrosstabToFileBarButtonItem = new BarButtonItem(barManager, "Create File...");
            saveCrosstabToFileBarButtonItem.ItemClick += SaveCrosstabToFileBarButtonItem_ItemClick;



            sendToClipboardBarButtonItem = new BarButtonItem(barManager, "Copy");
            sendToClipboardBarButtonItem.ItemClick += SendToClipboard_ItemClick;

            sendToClipboardUnformattedBarButtonItem = new BarButtonItem(barManager, "Copy Unformatted");
            sendToClipboardUnformattedBarButtonItem.ItemClick += SendToClipboardUnformatted_ItemClick;

            popupMenu.AddItems(new BarItem[] { sendToClipboardBarButtonItem });
            popupMenu.AddItems(new BarItem[] { sendToClipboardUnformattedBarButtonItem });
            popupMenu.AddItems(new BarItem[] { saveCrosstabToFileBarButtonItem });
        }

        /// <summary>
        /// Builds the chart's right-click "Change To" submenu: "Previous view" first, then one item
        /// per allowed view in the set's enumeration order.
        /// </summary>
        private void SetUpPopupMenu()
        {
            // Detached before attaching, so calling this more than once does not subscribe twice.
            this.MouseDown -= ChartControl1_MouseDown;

            // With one allowed view or none, no chart menu or chart bar manager is built and
            // chartBarManager stays null.
            if (AllowedViews.Count <= 1)
            {
                return;
            }

            // This subscribes the control's own MouseDown; the chart's MouseDown is wired to the
            // same handler in InitializeComponent.
            this.MouseDown += ChartControl1_MouseDown;

            chartBarManager = new BarManager { Form = this };
            chartPopupMenu = new PopupMenu(chartBarManager);

            List<BarItem> choiceItems = new List<BarItem>();

            var popupBackTostoredViewButtonItem = new BarButtonItem(chartBarManager, "Previous view");
            popupBackTostoredViewButtonItem.ItemClick += popupBackTostoredViewButtonItem_ItemClick;
            choiceItems.Add(popupBackTostoredViewButtonItem);

            foreach (ViewType viewType in AllowedViews)
            {
                choiceItems.Add(GetPopupChoiceButtonItem(viewType));
            }

            var popupNewViewSubItem =
                new BarSubItem(
                    chartBarManager,
                    "Change To",
                    choiceItems.ToArray());

            chartPopupMenu.AddItems(new BarItem[] { popupNewViewSubItem });
        }

        /// <summary>
        /// Shows the copy and export menu at the click point, converted from grid coordinates to
        /// screen coordinates.
        /// </summary>
        private void pivotGridControl1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Paste the used BarManager to the popupMenu.Manager property.
            popupMenu.ShowPopup(barManager, pivotGridControl1.PointToScreen(e.Point));
        }

        /// <summary>
        /// Switches the chart series template back to storeView.
        /// </summary>
        void popupBackTostoredViewButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChartControl1.SeriesTemplate.ChangeView(storeView);
        }

        void GetSpecifiedPopupChoiceButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {

            // The Tag holds the ViewType set in GetPopupChoiceButtonItem, unboxed here.
            var viewType = (ViewType)e.Item.Tag;
            ChartControl1.SeriesTemplate.ChangeView(viewType);
        }

        private BarButtonItem GetPopupChoiceButtonItem(ViewType viewType)
        {
            // The caption is the enum member name of the view.
            var barButtonItem1 = new BarButtonItem(chartBarManager, viewType.ToString());
            barButtonItem1.Tag = viewType;
            barButtonItem1.ItemClick += GetSpecifiedPopupChoiceButtonItem_ItemClick;
            return barButtonItem1;
        }

        /// <summary>
        /// Only the right button opens the chart menu, at the click point converted to screen
        /// coordinates.
        /// </summary>
        private void ChartControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                chartPopupMenu.ShowPopup(ChartControl1.PointToScreen(e.Location));
            }
        }

        private void ChartControl1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        // Subscribe to the Load event to select the first report by default.
        void CommonReportCodeControl_Load(object sender, EventArgs e)
        {
            // Runs when the control first loads, after construction is complete.
            LoadControl();
        }

        /// <summary>
        /// Sets the selector's index from GetInitialReportIndex and rebinds the data only when the
        /// index read back from the selector is zero or more.
        /// </summary>
        protected virtual void LoadControl()
        {
            SelectedIndex = GetInitialReportIndex();
            if (SelectedIndex >= 0)
            {
                UpdateDataSource();
            }

        }

        protected virtual int GetInitialReportIndex()
        {
            // The base class picks no report, so loading binds nothing until a subclass returns an
            // index.
            return -1;
        }

        /// <summary>
        /// Only plain value cells of a field whose value is an enum get localized text from
        /// ResourceEnumConverter; totals and other values keep their default text.
        /// </summary>
        private void PivotGridControl1_FieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
        {
            if (e.ValueType == PivotGridValueType.Value && e.Field != null)
            {
                if (e.Value is Enum)
                {
                    if (e.Value != null)
                    {
                        e.DisplayText = Lantenia.Common.TypeConverters.ResourceEnumConverter.ConvertToString(e.Value as Enum);
                    }
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are released first.
                if (components != null)
                {
                    components.Dispose();
                }
                // The bar managers are built in code, outside components.
                barManager.Dispose();
                // chartBarManager exists only when more than one chart view is allowed; barManager
                // is always created in the constructor.
                if (chartBarManager != null) chartBarManager.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Lays out the splitter with the grid panel on the left and the chart on the right. The
        /// chart's data source is the pivot grid itself, and the names, data members and palette
        /// are looked up from the string pool.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.ChartControl1 = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = Localization.StringPool.LookupString(689);
            this.splitContainerControl1.Panel1.Controls.Add(this.panel1);
            this.splitContainerControl1.Panel1.Text = Localization.StringPool.LookupString(734);
            this.splitContainerControl1.Panel2.Controls.Add(this.ChartControl1);
            this.splitContainerControl1.Panel2.Text = Localization.StringPool.LookupString(747);
            this.splitContainerControl1.Size = new System.Drawing.Size(808, 453);
            this.splitContainerControl1.SplitterPosition = 377;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = Localization.StringPool.LookupString(689);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pivotGridControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = Localization.StringPool.LookupString(5305);
            this.panel1.Size = new System.Drawing.Size(377, 453);
            this.panel1.TabIndex = 2;
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl1.Location = new System.Drawing.Point(2, 2);
            this.pivotGridControl1.Name = Localization.StringPool.LookupString(654);
            this.pivotGridControl1.Size = new System.Drawing.Size(373, 449);
            this.pivotGridControl1.TabIndex = 1;
            this.pivotGridControl1.PopupMenuShowing += new DevExpress.XtraPivotGrid.PopupMenuShowingEventHandler(this.pivotGridControl1_PopupMenuShowing);
            // 
            // ChartControl1
            // 
            this.ChartControl1.DataSource = this.pivotGridControl1;
            xyDiagram1.AxisX.VisibleInPanesSerializable = Localization.StringPool.LookupString(5332);
            xyDiagram1.AxisY.VisibleInPanesSerializable = Localization.StringPool.LookupString(5332);
            this.ChartControl1.Diagram = xyDiagram1;
            this.ChartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartControl1.Legend.MaxHorizontalPercentage = 30D;
            this.ChartControl1.Location = new System.Drawing.Point(0, 0);
            this.ChartControl1.Name = Localization.StringPool.LookupString(5337);
            this.ChartControl1.PaletteName = Localization.StringPool.LookupString(5364);
            this.ChartControl1.SeriesDataMember = Localization.StringPool.LookupString(5375);
            this.ChartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.ChartControl1.SeriesTemplate.ArgumentDataMember = Localization.StringPool.LookupString(5388);
            this.ChartControl1.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            this.ChartControl1.SeriesTemplate.ValueDataMembersSerializable = Localization.StringPool.LookupString(5407);
            this.ChartControl1.Size = new System.Drawing.Size(419, 453);
            this.ChartControl1.TabIndex = 0;
            this.ChartControl1.BoundDataChanged += new DevExpress.XtraCharts.BoundDataChangedEventHandler(this.ChartControl1_BoundDataChanged);
            this.ChartControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartControl1_MouseDown);
            this.ChartControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartControl1_MouseUp);
            // 
            // PivotGridViewControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = Localization.StringPool.LookupString(5420);
            this.Size = new System.Drawing.Size(808, 453);
            this.Load += new System.EventHandler(this.CommonReportCodeControl_Load);
            this.SizeChanged += new System.EventHandler(this.ProductGrossMarginReport_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
