/*
 * Splits a control into a table of panes, one chart-with-table per report definition, and sends
 * one shared data list and the toolbar's filter choices to every chart. The constructor builds the
 * toolbar and widget view, hides toolbar items whose variable name is null, creates one chart and
 * one Document per definition, and then subscribes to QueryControl. The view asks QueryControl for
 * each document's control, and the document's position in Documents picks the chart with the same
 * position in ChartControls. The Data, AreaLevel2Values and UpdatePlanSelectComboBox inputs and
 * the toolbar events all loop over ChartControls. The master filter's popup and edit-value
 * handlers share the masterFilterEnabled and suppressItemCheck flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraEditors;
using Lantenia.Reports;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Lantenia.Common.ApplicationHandling;
using System.ComponentModel;
using Lantenia.Common.Locales;

namespace Lantenia.GridAndChartControls
{
    /// <summary>
    /// This control is a control you can divide into several panes with one or more 
    /// ChartWithTable controls.
    /// </summary>
    public abstract class MultiplePanesControl<T> : MultiplePanesControl where T:class
    {
        /// <summary>
        /// Holds one document per created chart, in the same order as ChartControls, so index i in
        /// both lists is the same pane; QueryControl depends on this.
        /// </summary>
        public IList<Document> Documents { get; set; }
        /// <summary>
        /// Set in the constructor and replaced by SetupPanesLayout; every data, filter and grouping
        /// call loops over this list.
        /// </summary>
        public List<CustomChartWithTableControl<T>> ChartControls { get; set; }
        /// <summary>
        /// Holds one definition per chart; chart i is built from definition i.
        /// </summary>
        public IList<IPivotGridChartReportDefinition> ReportDefinitions { get; private set; }

        private readonly int columnCount;
        /// <summary>
        /// The number of columns in the grid splitting the control
        /// </summary>
        protected int NbCols
        {
            get { return columnCount; }
        }

        private readonly int rowCount;
        /// <summary>
        /// The number of rows in the grid splitting the control
        /// </summary>
        protected int NbRows
        {
            get { return rowCount; }
        }

        /// <summary>
        /// The number of Charts controls to integrate into the pane grid
        /// </summary>
        protected int NbCharts { get { return chartCount; } }
        /// <summary>
        /// Set once from reportDefinitions.Count in the constructor, so later changes to that
        /// list's size do not change it.
        /// </summary>
        private readonly int chartCount;
        /// <summary>
        /// Passed as the variable name to the charts' master filter and grouping calls; a null
        /// value hides the grouping, master filter and info items.
        /// </summary>
        private string groupingVarName;
        /// <summary>
        /// Passed to UpdateMasterFilter when plans are selected; a null value hides the plan label
        /// and plan combo.
        /// </summary>
        private string alternativeVarName;
        /// <summary>
        /// Holds the shared list that the Data property gives to every chart.
        /// </summary>
        private IList<T> dataItems;
        private IList<string> areaLevel2ValueList;
        private BindingList<object> planAltComboBoxData;

        /// <summary>
        /// Constructs this control.
        /// </summary>
        /// <param name="reportDefinitions">List of report definitions, one for each chart
        /// to display in the panes.</param>
        /// <param name="nbCols">The number of columns in the grid splitting the control</param>
        /// <param name="nbRows">The number of rows in the grid splitting the control</param>
        /// <param name="groupingVarName">The grouping variable name in the data.
        /// If null, there's no grouping variable.</param>
        /// <param name="alternativeVarName">The alternate variable name for the aircraft plan capacity. Optional.
        /// If null, there is no alternate variable to group by.</param>
        protected MultiplePanesControl(IList<IPivotGridChartReportDefinition> reportDefinitions,
            int nbCols, int nbRows, string groupingVarName, string alternativeVarName)
        {
            // So that the control does not crash if no charts have been sent
            chartCount = reportDefinitions.Count;

            ReportDefinitions = reportDefinitions;
            columnCount = nbCols;
            rowCount = nbRows;
            this.groupingVarName = groupingVarName;
            this.alternativeVarName = alternativeVarName;

            // Must run before the visibility calls and InitializePanes, because the toolbar items,
            // widgetView and components are created here.
            this.InitializeComponent();
            // The argument is true when the name is null, which hides the items.
            SetPlanSelectVisibility(this.alternativeVarName == null);
            SetGroupingVisibility(this.groupingVarName == null);
            ChartControls = new List<CustomChartWithTableControl<T>>();
            this.InitializePanes();

            // Subscribed after the panes exist, so each document the view asks about already has
            // its chart.
            this.widgetView.QueryControl += this.WidgetView1_QueryControl;
        }

        private void InitializePanes()
        {
            SetupPanesLayout();
        }

        /// <summary>
        /// Places the charts column by column. With 2 columns, 2 rows and 3 charts, index 0 goes to
        /// (col 0, row 0), 1 to (0, 1), 2 to (1, 0), and cell (1, 1) gets no document. If there are
        /// more definitions than cells, the extra definitions get no chart, so ChartControls.Count
        /// is the smaller of NbCharts and NbCols * NbRows.
        /// </summary>
        protected virtual void SetupPanesLayout()
        {
            //setup stuff
            WidgetView.LayoutMode = LayoutMode.TableLayout;
            // Keeps users from closing panes, which keeps the view's documents in step with
            // this.Documents.
            WidgetView.DocumentProperties.AllowClose = false;

            int index;

            //create column definitions
            for (int j = 0; j < NbCols; j++)
            {
                var col = new ColumnDefinition();
                WidgetView.Columns.Add(col);
            }
            //create row definitions
            for (int i = 0; i < NbRows; i++)
            {
                var row = new RowDefinition();
                WidgetView.Rows.Add(row);
            }

            //create Document for each pane
            this.Documents = new List<Document>();
            this.ChartControls = new List<CustomChartWithTableControl<T>>();

            index = 0;

            for (int j = 0; j < NbCols; j++)
            {
                for (int i = 0; i < NbRows; i++)
                {
                    // This break exits only the row loop; each later column then stops at its
                    // first row because index stays at NbCharts.
                    if (index >= NbCharts) break; // To avoid out of bound errors
                    var chartControl = new CustomChartWithTableControl<T>(ReportDefinitions[index]);
                    // The chart's own title is hidden because QueryControl shows CustomTitle as
                    // the document caption instead.
                    chartControl.HideTitle();
                    ChartControls.Add(chartControl);

                    // Passing components ties the document to the container that Dispose releases.
                    var doc = new Document(components);
                    doc.ColumnIndex = j;
                    doc.RowIndex = i;
                    // The post-increment names this pane with the current index and then moves to
                    // the next chart, giving the localized prefix followed by 0, 1, 2 and so on.
                    doc.ControlName = Messages.MultiplePanesControl_pane + (index++);
                    this.Documents.Add(doc);
                    WidgetView.Documents.Add(doc);
                }
            }
        }

        /// <summary>
        /// Gets the widget view.
        /// </summary>
        /// <value>
        /// The widget view.
        /// </value>
        protected WidgetView WidgetView
        {
            get { return this.widgetView; }
        }

        /// <summary>
        /// Gets the bar manager.
        /// </summary>
        protected BarManager BarManager
        {
            get { return this.barManager; }
        }

        /// <summary>
        /// Fills the controls with correct information
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        public virtual void WidgetView1_QueryControl(object sender, QueryControlEventArgs e)
        {
            // Searches Documents linearly for the requested document; its position is the chart
            // index.
            for (int i = 0; i < this.Documents.Count; i++)
            {
                if (e.Document == this.Documents[i])
                {
                    // Leaves e.Control unset when no chart exists at that position.
                    if (i >= Documents.Count || i >= NbCharts) break; // No more data to fill
                    e.Control = this.ChartControls[i];
                    e.Document.Caption = this.ChartControls[i].CustomTitle;
                    break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the data to be represented.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public virtual IList<T> Data
        {
            get { return this.dataItems; }
            set
            {
                // Only a different list instance triggers a refresh. Assigning the same list again
                // after changing its contents does nothing, so call UpdateChartsDatas for that
                // case.
                if (!object.ReferenceEquals(this.dataItems, value))
                {
                    this.dataItems = value;
                    UpdateChartsDatas();
                }
            }
        }

        /// <summary>
        /// Forces the update of the data into all the charts.
        /// This method is separate from the Data setter because we do need to add things there
        /// in particular cases.
        /// </summary>
        public virtual void UpdateChartsDatas()
        {
            // Each chart gets its data through UpdateChartData, so an override can format it per
            // chart.
            foreach (var c in ChartControls)
            {
                // Reads the Data property rather than the field, so an override of the getter is
                // honoured.
                UpdateChartData(c, Data);
            }
        }


        /// <summary>
        /// Sets the data of one chart when updating the data in Data.
        /// This should ONLY be overriden when one needs to format the data individually, e.g.
        /// to add new columns computed into a Tuple, or stuff like that.
        /// For the regular case, just let this code as it is.
        /// </summary>
        /// <param name="c">The chart</param>
        /// <param name="data">The data</param>
        protected virtual void UpdateChartData(CustomChartWithTableControl<T> c, IList<T> data)
        {
            // Every chart receives the same list instance.
            c.Data = data;
        }

        /// <summary>
        /// Toggles the aircraft plan alt combo display
        /// </summary>
        /// <param name="hide">true to hide it</param>
        private void SetPlanSelectVisibility(bool hide)
        {
            // Never removes the item from the bar entirely, while Always shows it.
            planLabelItem.Visibility = hide ? BarItemVisibility.Never : BarItemVisibility.Always;
            planSelectItem.Visibility = hide ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        private void SetGroupingVisibility(bool hide)
        {
            groupingCheckItem.Visibility = hide ? BarItemVisibility.Never : BarItemVisibility.Always;
            masterFilterItem.Visibility = hide ? BarItemVisibility.Never : BarItemVisibility.Always;
            infoItem.Visibility = hide ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        /// <summary>
        /// The values in the master filter combo
        /// </summary>
        public IList<string> AreaLevel2Values
        {
            get { return areaLevel2ValueList; }
            set
            {
                // Stores the caller's list; the combo gets a BindingList that wraps it.
                areaLevel2ValueList = value;
                // A null value clears the combo's items, since BindingList needs a list.
                this.masterFilterRepository.DataSource = areaLevel2ValueList == null ? null : new BindingList<string>(areaLevel2ValueList);

                // Hide the controls when only one area level 2
                // or when we have too many area level 2 to fit the UI
                if (areaLevel2ValueList == null || areaLevel2ValueList.Count > 10)
                {
                    // A null list or one with more than 10 values removes the grouping from every
                    // chart and disables the grouping check. For example, 11 values disable it,
                    // while an empty list or 10 values enable it. This rule does not change the
                    // check item's checked state.
                    foreach (var c in ChartControls)
                    {
                        c.RemoveMasterGrouping(groupingVarName);
                    }
                    this.groupingCheckItem.Enabled = false;
                  
                }
                else
                   this.groupingCheckItem.Enabled = true;
            }
        }

        public IDictionary<string, string> PlanAliases { get; set; }

        /// <summary>
        /// The value in the **second** Aircraft Plan Alt (e.g.: FCMA) combo.
        /// </summary>
		public virtual BindingList<object> PlanAltComboBoxDataSource
        {
            get { return this.planAltComboBoxData; }
            set
            {
                // A null value leaves the current visibility unchanged; only a non-null value
                // shows the plan items.
                if (value != null) // We just want to hide when null is sent
                    SetPlanSelectVisibility(false);
                this.planAltComboBoxData = value;
                // The combo binds to this same BindingList instance, so later edits to it appear
                // in the combo.
                planSelectRepository.DataSource = planAltComboBoxData;
            }
        }

        /// <summary>
        /// Maps each plan alias to its optimization Guid so selected aliases can be turned into
        /// Guids; it is filled only by UpdatePlanSelectComboBox.
        /// </summary>
        private Dictionary<string, Guid> planGuidMap;
        /// <summary>
        /// Used to update the PlanSelectComboBox with the new values
        /// </summary>
        /// <param name="optresinfos">all the names of the plan</param>
        public void UpdatePlanSelectComboBox(IList<IOptimizationResultInfo> optresinfos)
        {
            // A null or empty list keeps the previous map and combo items.
            if(optresinfos == null || optresinfos.Count == 0) return;
            // ToDictionary throws if two results share an alias or an alias is null.
            planGuidMap = optresinfos.ToDictionary(c => c.Alias, c => c.OptGuid);
            // Goes through the property setter, so the plan items become visible.
            this.PlanAltComboBoxDataSource = new BindingList<object>(optresinfos.Select(c => c.Alias as object).ToList());
        }

        /// <summary>
        /// Clears all the data in the chart controls.
        /// </summary>
        public virtual void Clear()
        {
            foreach (var c in ChartControls)
            {
                // Only the charts are reset; dataItems keeps its reference, so setting Data to the
                // same list afterwards will not refill them.
                c.ResetData();
            }
        }

        /// <summary>
        /// Manages the click on the area level combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMasterFilterChanged(object sender, EventArgs e)
        {
            ApplyMasterFilterSelection(sender, groupingVarName);
        }

        private void OnPlanSelectionChanged(object sender, EventArgs e)
        {
            // The checked combo's edit value is a comma-separated string of the checked items, so
            // "A, B" becomes ["A", "B"] after splitting and trimming.
            var planAltValues = this.planSelectItem.EditValue.ToString().Split(',').Select(i => i.Trim()).ToList();
            var ids = new List<object>();
            foreach (string plan in planAltValues)
            {
                // Aliases that are not in the map are dropped. For example, "A, X" with the map
                // {A: g1} yields [g1].
                if(planGuidMap.ContainsKey(plan))
                    ids.Add(planGuidMap[plan]);
            }

            // When no alias matches, the charts keep their previous filter.
            if(ids.Count > 0)
                foreach (var c in ChartControls)
                {
                    c.UpdateMasterFilter(ids.ToArray(), this.alternativeVarName);
                }
        }

        /// <summary>
        /// When masterFilterEnabled is true, the first list item has been chosen. The combo is then
        /// reset to the localized "all" text and every chart's filter on varName is cleared with
        /// null. Otherwise the checked values are applied, for example "North, South" becomes
        /// ["North", "South"].
        /// </summary>
        private void ApplyMasterFilterSelection(object sender, string varName)
        {
            BarEditItem itemSender = sender as BarEditItem;
            if (itemSender == null) return;

            if (masterFilterEnabled)
            {
                // Detached while EditValue is set here, so that assignment does not re-enter this
                // method through OnMasterFilterChanged.
                itemSender.EditValueChanged -= new EventHandler(OnMasterFilterChanged);
                itemSender.EditValue = Localization.Resources2.MultiplePanesControl_masterFilerValueChanged_All;
                foreach (var c in ChartControls)
                {
                    c.UpdateMasterFilter(null, varName);
                }
                itemSender.EditValueChanged += new EventHandler(OnMasterFilterChanged);

            }
            else
            {
                // Parses the combo's edit value the same way the plan selection is parsed.
                List<string> values = itemSender.EditValue.ToString().Split(',').Select(c => c.Trim()).ToList();
                IList<object> parameters = new List<object>();
                foreach (string value in values)
                {
                    var valueClosure = value;
                    // Each value is added as an object, so this filter is passed as object[] just
                    // like the plan Guids.
                    parameters.Add(valueClosure);
                }
                foreach (var c in ChartControls)
                {
                    c.UpdateMasterFilter(parameters.ToArray(), varName);
                }
            }
        }


        /// <summary>
        /// Manages the check and unheck of the byPlanAlt check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupingCheckChanged(object sender, ItemClickEventArgs e)
        {
            ApplyGroupingCheck(sender, groupingVarName);
        }

        /// <summary>
        /// Manages the check and unheck of the byPlanAlt check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="varName"></param>
        private void ApplyGroupingCheck(object sender, string varName)
        {
            // The grouping check's state decides the action. When checked, every chart groups by
            // varName; when unchecked, every chart drops that grouping. A sender that is not a
            // BarCheckItem is ignored.
            BarCheckItem checkSender = sender as BarCheckItem;
            if (checkSender == null) return;

            if (checkSender.Checked)
            {
                foreach (var c in ChartControls)
                {
                    c.GroupByMasterFilter(varName);
                }
            }
            else
            {
                foreach (var c in ChartControls)
                {
                    c.RemoveMasterGrouping(varName);
                }
            }
        }

        /// <summary>
        /// Clears the master filter by removing the value for the master ("M") filter.
        /// </summary>
        /// <param name="fieldName">The field name.</param>
        public void ClearMasterFilter(string fieldName)
        {
            // Unlike UpdateMasterFilter(null, ...), this asks each chart to remove its filter on
            // the given field.
            foreach (var c in ChartControls)
            {
                c.RemoveMasterFilter(fieldName);
            }
        }

        #region private code

        /// <summary>
        /// Indicates whether all values are changed by the user or programmatically
        /// </summary>
        private bool suppressItemCheck = true;
        /// <summary>
        /// Set false by any item check in the master filter popup, and true again when the first
        /// item is checked. ApplyMasterFilterSelection reads it to choose between resetting and
        /// applying the checked values.
        /// </summary>
        private bool masterFilterEnabled = true;
        private void OnViewLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Indicates if one of the popups has just been popped up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMasterFilterPopup(object sender, EventArgs e)
        {
            // Wired only to the master filter's popup. Each cast step returns quietly if the popup
            // is not a checked list, and otherwise item clicks are routed to OnPlanItemChecked.
            DevExpress.Utils.Win.IPopupControl comboBoxControl = sender as DevExpress.Utils.Win.IPopupControl;
            if (comboBoxControl == null) return;
            var popupControl = comboBoxControl.PopupWindow as DevExpress.XtraEditors.Popup.CheckedPopupContainerForm;
            if (popupControl == null) return;
            var cklb = popupControl.ActiveControl as DevExpress.XtraEditors.CheckedListBoxControl;
            if (cklb != null)
            {
                cklb.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(OnPlanItemChecked);
            }
        }

        /// <summary>
        /// Indicates if one of the checkboxes has been hit in the opened popup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlanItemChecked(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Cleared before the guard, so nested events raised by the unchecking below also clear
            // it; it is set true again at the end.
            masterFilterEnabled = false;
            if (!suppressItemCheck) return;
            DevExpress.XtraEditors.CheckedListBoxControl cklb = sender as DevExpress.XtraEditors.CheckedListBoxControl;
            // Only the first item is exclusive: checking it unchecks every other item. For
            // example, with "North" checked, checking item 0 leaves only item 0 checked and sets
            // masterFilterEnabled, so the next value change clears the filters. Checking any other
            // item leaves the flag false.
            if (e.Index == 0)
            {
                if (e.State == CheckState.Checked)
                {
                    // Set false so the ItemCheck events raised by UnCheckAll and the re-check
                    // below return at the guard instead of running this block again.
                    suppressItemCheck = false;
                    cklb.UnCheckAll();
                    cklb.Items[0].CheckState = CheckState.Checked;
                    suppressItemCheck = true;
                    masterFilterEnabled = true;
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds the document, bar and dock managers, the widget view and each pane's Document;
        /// Dispose releases them together.
        /// </summary>
        protected System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView widgetView;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.BarDockControl dockControlThird;
        private DevExpress.XtraBars.BarDockControl dockControlFourth;
        private DevExpress.XtraBars.BarDockControl dockControlSecond;
        private DevExpress.XtraBars.BarDockControl dockControlFirst;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarStaticItem infoItem;
        private DevExpress.XtraBars.BarEditItem masterFilterItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit masterFilterRepository;
        private DevExpress.XtraBars.BarCheckItem groupingCheckItem;
        private DevExpress.XtraBars.BarStaticItem planLabelItem;
        private DevExpress.XtraBars.BarEditItem planSelectItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit planSelectRepository;
        private DevExpress.XtraGrid.Views.Grid.GridView dataGridView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and view. A document manager hosts the widget view, and one top bar
        /// holds the info, master filter, grouping, plan label and plan select items. The master
        /// filter's value change and popup, the grouping check's change and the plan select's value
        /// change are wired to the handlers above. BeginInit and EndInit bracket the property setup
        /// of the listed components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiplePanesControl));
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.infoItem = new DevExpress.XtraBars.BarStaticItem();
            this.masterFilterItem = new DevExpress.XtraBars.BarEditItem();
            this.masterFilterRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.groupingCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.planLabelItem = new DevExpress.XtraBars.BarStaticItem();
            this.planSelectItem = new DevExpress.XtraBars.BarEditItem();
            this.planSelectRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.dockControlFirst = new DevExpress.XtraBars.BarDockControl();
            this.dockControlSecond = new DevExpress.XtraBars.BarDockControl();
            this.dockControlThird = new DevExpress.XtraBars.BarDockControl();
            this.dockControlFourth = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.widgetView = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView(this.components);
            this.dataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterFilterRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.planSelectRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widgetView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager
            // 
            this.documentManager.ContainerControl = this;
            this.documentManager.MenuManager = this.barManager;
            this.documentManager.ShowThumbnailsInTaskBar = DevExpress.Utils.DefaultBoolean.False;
            this.documentManager.View = this.widgetView;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.widgetView});
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.dockControlFirst);
            this.barManager.DockControls.Add(this.dockControlSecond);
            this.barManager.DockControls.Add(this.dockControlThird);
            this.barManager.DockControls.Add(this.dockControlFourth);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.infoItem,
            this.masterFilterItem,
            this.groupingCheckItem,
            this.planLabelItem,
            this.planSelectItem});
            this.barManager.MaxItemId = 8;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.masterFilterRepository,
            this.planSelectRepository});
            // 
            // mainBar
            // 
            this.mainBar.BarName = Localization.StringPool.LookupString(806);
            this.mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.infoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.masterFilterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupingCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.planLabelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.planSelectItem)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableClose = true;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.mainBar, Localization.StringPool.LookupString(1067));
            // 
            // infoItem
            // 
            resources.ApplyResources(this.infoItem, Localization.StringPool.LookupString(1076));
            this.infoItem.Id = 0;
            this.infoItem.Name = Localization.StringPool.LookupString(1076);
            this.infoItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // masterFilterItem
            // 
            resources.ApplyResources(this.masterFilterItem, Localization.StringPool.LookupString(1103));
            this.masterFilterItem.Edit = this.masterFilterRepository;
            this.masterFilterItem.EditValue = "";
            this.masterFilterItem.Id = 3;
            this.masterFilterItem.Name = Localization.StringPool.LookupString(1103);
            this.masterFilterItem.EditValueChanged += new System.EventHandler(this.OnMasterFilterChanged);
            // 
            // masterFilterRepository
            // 
            resources.ApplyResources(this.masterFilterRepository, Localization.StringPool.LookupString(1140));
            this.masterFilterRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject(Localization.StringPool.LookupString(1195)))))});
            this.masterFilterRepository.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(Localization.StringPool.LookupString(1266))));
            this.masterFilterRepository.Mask.BeepOnError = ((bool)(resources.GetObject(Localization.StringPool.LookupString(1357))));
            this.masterFilterRepository.Mask.EditMask = resources.GetString(Localization.StringPool.LookupString(1446));
            this.masterFilterRepository.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject(Localization.StringPool.LookupString(1529))));
            this.masterFilterRepository.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(Localization.StringPool.LookupString(1626))));
            this.masterFilterRepository.Mask.PlaceHolder = ((char)(resources.GetObject(Localization.StringPool.LookupString(1709))));
            this.masterFilterRepository.Mask.SaveLiteral = ((bool)(resources.GetObject(Localization.StringPool.LookupString(1798))));
            this.masterFilterRepository.Mask.ShowPlaceHolders = ((bool)(resources.GetObject(Localization.StringPool.LookupString(1887))));
            this.masterFilterRepository.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject(Localization.StringPool.LookupString(1986))));
            this.masterFilterRepository.Name = Localization.StringPool.LookupString(1140);
            this.masterFilterRepository.Popup += new System.EventHandler(this.OnMasterFilterPopup);
            // 
            // groupingCheckItem
            // 
            resources.ApplyResources(this.groupingCheckItem, Localization.StringPool.LookupString(2097));
            this.groupingCheckItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            this.groupingCheckItem.Id = 4;
            this.groupingCheckItem.Name = Localization.StringPool.LookupString(2097);
            this.groupingCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupingCheckChanged);
            // 
            // planLabelItem
            // 
            resources.ApplyResources(this.planLabelItem, Localization.StringPool.LookupString(2130));
            this.planLabelItem.Id = 5;
            this.planLabelItem.Name = Localization.StringPool.LookupString(2130);
            this.planLabelItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // planSelectItem
            // 
            resources.ApplyResources(this.planSelectItem, Localization.StringPool.LookupString(2155));
            this.planSelectItem.Edit = this.planSelectRepository;
            this.planSelectItem.Id = 7;
            this.planSelectItem.Name = Localization.StringPool.LookupString(2155);
            this.planSelectItem.EditValueChanged += new System.EventHandler(this.OnPlanSelectionChanged);
            // 
            // planSelectRepository
            // 
            resources.ApplyResources(this.planSelectRepository, Localization.StringPool.LookupString(2190));
            this.planSelectRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject(Localization.StringPool.LookupString(2231)))))});
            this.planSelectRepository.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject(Localization.StringPool.LookupString(2288))));
            this.planSelectRepository.Mask.BeepOnError = ((bool)(resources.GetObject(Localization.StringPool.LookupString(2365))));
            this.planSelectRepository.Mask.EditMask = resources.GetString(Localization.StringPool.LookupString(2440));
            this.planSelectRepository.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject(Localization.StringPool.LookupString(2509))));
            this.planSelectRepository.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject(Localization.StringPool.LookupString(2592))));
            this.planSelectRepository.Mask.PlaceHolder = ((char)(resources.GetObject(Localization.StringPool.LookupString(2661))));
            this.planSelectRepository.Mask.SaveLiteral = ((bool)(resources.GetObject(Localization.StringPool.LookupString(2736))));
            this.planSelectRepository.Mask.ShowPlaceHolders = ((bool)(resources.GetObject(Localization.StringPool.LookupString(2811))));
            this.planSelectRepository.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject(Localization.StringPool.LookupString(2896))));
            this.planSelectRepository.Name = Localization.StringPool.LookupString(2190);
            // 
            // dockControlFirst
            // 
            resources.ApplyResources(this.dockControlFirst, Localization.StringPool.LookupString(2993));
            this.dockControlFirst.Appearance.FontSizeDelta = ((int)(resources.GetObject(Localization.StringPool.LookupString(3028))));
            this.dockControlFirst.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(Localization.StringPool.LookupString(3113))));
            this.dockControlFirst.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(Localization.StringPool.LookupString(3200))));
            this.dockControlFirst.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Localization.StringPool.LookupString(3283))));
            this.dockControlFirst.CausesValidation = false;
            // 
            // dockControlSecond
            // 
            resources.ApplyResources(this.dockControlSecond, Localization.StringPool.LookupString(3352));
            this.dockControlSecond.Appearance.FontSizeDelta = ((int)(resources.GetObject(Localization.StringPool.LookupString(3393))));
            this.dockControlSecond.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(Localization.StringPool.LookupString(3484))));
            this.dockControlSecond.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(Localization.StringPool.LookupString(3577))));
            this.dockControlSecond.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Localization.StringPool.LookupString(3666))));
            this.dockControlSecond.CausesValidation = false;
            // 
            // dockControlThird
            // 
            resources.ApplyResources(this.dockControlThird, Localization.StringPool.LookupString(3741));
            this.dockControlThird.Appearance.FontSizeDelta = ((int)(resources.GetObject(Localization.StringPool.LookupString(3778))));
            this.dockControlThird.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(Localization.StringPool.LookupString(3865))));
            this.dockControlThird.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(Localization.StringPool.LookupString(3954))));
            this.dockControlThird.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Localization.StringPool.LookupString(4039))));
            this.dockControlThird.CausesValidation = false;
            // 
            // dockControlFourth
            // 
            resources.ApplyResources(this.dockControlFourth, Localization.StringPool.LookupString(4110));
            this.dockControlFourth.Appearance.FontSizeDelta = ((int)(resources.GetObject(Localization.StringPool.LookupString(4149))));
            this.dockControlFourth.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject(Localization.StringPool.LookupString(4238))));
            this.dockControlFourth.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject(Localization.StringPool.LookupString(4329))));
            this.dockControlFourth.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Localization.StringPool.LookupString(4416))));
            this.dockControlFourth.CausesValidation = false;
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.MenuManager = this.barManager;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            Localization.StringPool.LookupString(4489),
            Localization.StringPool.LookupString(4558),
            Localization.StringPool.LookupString(4647),
            Localization.StringPool.LookupString(4708),
            Localization.StringPool.LookupString(4769),
            Localization.StringPool.LookupString(4834),
            Localization.StringPool.LookupString(4919),
            Localization.StringPool.LookupString(5000),
            Localization.StringPool.LookupString(5101)});
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, Localization.StringPool.LookupString(5186));
            this.dataGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dataGridView.Name = Localization.StringPool.LookupString(5186);
            this.dataGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dataGridView.OptionsView.ShowGroupPanel = false;
            // 
            // MultiplePanesControl
            // 
            resources.ApplyResources(this, Localization.StringPool.LookupString(5253));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockControlThird);
            this.Controls.Add(this.dockControlFourth);
            this.Controls.Add(this.dockControlSecond);
            this.Controls.Add(this.dockControlFirst);
            this.Name = Localization.StringPool.LookupString(5264);
            this.Load += new System.EventHandler(this.OnViewLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterFilterRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.planSelectRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widgetView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
