/*
 * Builds a DevExpress chart from a report definition and a bound list of T items, and lets the
 * user switch the chart type from a right-click menu. UpdateReportDefinition copies the definition
 * into private fields, rebuilds the menu and hooks the legend handler. AddData then binds the
 * list, creates or reuses the main series, and sets sorting, filters, aggregation and axes from
 * those fields. Later filter, extra-series and menu calls all act on the shared main series, so
 * AddData must run before any of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid;
using Localization;
using Lantenia.Common.Controllers;
using Lantenia.Common.DataAccessLogic.GridAndChartFilters;
using Lantenia.Reports;
namespace Lantenia.GridAndChartControls
{
    /// <summary>
    /// Generic chart control whose data sources are BindingList&lt;T&gt;, with T restricted to
    /// reference types.
    /// </summary>
    public class CustomChartControl<T> : ChartControl where T : class
    {
        #region Fields
        /// <summary>
        /// The bar manager owns the popup menu; both are rebuilt by SetupRightClickChangeMenu.
        /// </summary>
        private BarManager _barManager;
        private PopupMenu _rightClickMenu;
        private string _xVarName;
        /// <summary>
        /// AddData reads only the first name, so the list needs at least one element.
        /// </summary>
        private IList<string> _yVarNames;
        /// <summary>
        /// These series are inserted ahead of the main series and drawn invisible.
        /// </summary>
        private IList<Series> _sortingSeries;
        private string _groupingVarName;
        private IComparer _xAxisComparer;
        /// <summary>
        /// Applied as the Y axis minimum only by ApplyYAxisIntegerCustomText; null leaves the range
        /// automatic.
        /// </summary>
        private double? _lowerYAxisLimit;
        private Guid _reportId;
        private ViewType _defaultView;
        private ScaleType _scaleType;
        private SortingMode _sortingMode;
        private AggregateFunction? _aggregateFunction;
        /// <summary>
        /// Holds either the chart's SeriesTemplate, when grouping, or the single series AddData
        /// creates.
        /// </summary>
        private SeriesBase _mainSeries;
        /// <summary>
        /// Maps series names to the legend text that ChartControl_CustomDrawSeries substitutes.
        /// </summary>
        private IDictionary<string, string> _seriesCustomLegendDict;
        private IList<DataFilter> _filters;
        private string _groupByVarName;
        private CustomAverageFunction? _customAverageFunction;
        private BindingList<T> _dataBindingList;
        /// <summary>
        /// Starts empty so the parameterless constructor sees a count of zero and builds no menu.
        /// </summary>
        private HashSet<ViewType> _allowedViews = new HashSet<ViewType>();
        #endregion

        #region Constructor
        /// <summary>
        /// With no allowed views yet, SetupRightClickChangeMenu only detaches the mouse handler.
        /// </summary>
        public CustomChartControl()
        {
            if (_allowedViews == null) return;
            SetupRightClickChangeMenu();
        }

        /// <summary>
        /// Applies the definition first, because AddData relies on the fields it sets.
        /// </summary>
        public CustomChartControl(IChartControlReportDefinition reportDef, BindingList<T> data = null)
            : this()
        {
            UpdateReportDefinition(reportDef);
            if (data != null) AddData(data);
        }
        #endregion

        #region Properties

        public string ReportName { get; private set; }

        ///<summary>Title that will be displayed at the top of the chart.</summary>
        public string CustomTitle { get; set; }
        #endregion Properties

        #region Private Methods
        ///<summary>Handler for drawing the series.</summary>
        private void ChartControl_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            // Without a dictionary, every series keeps the legend text it already has.
            if (_seriesCustomLegendDict == null) return;

            // Series whose names are not keys keep their default legend text.
            if (_seriesCustomLegendDict.ContainsKey(e.Series.Name))
            {

                e.LegendText = _seriesCustomLegendDict[e.Series.Name];
            }
        }
        #endregion

        #region Public Methods
        ///<summary>UpdateReportDefinition allows you to pass in a new report definition so that a different chart can be built without creating a new chart control object
        ///This method is the preferred way of rendering a chart multiple times in a single window.</summary>
        public void AddData(IChartControlReportDefinition reportDef, BindingList<T> data)
        {
            // The definition must be applied before binding, since AddData reads the fields set
            // here.
            UpdateReportDefinition(reportDef);

            if (data != null) AddData(data);
        }

        /// <summary>
        /// Copies every chart setting from the definition into fields, so a new definition fully
        /// replaces the old one.
        /// </summary>
        private void UpdateReportDefinition(IChartControlReportDefinition reportDef)
        {
            CustomTitle = reportDef.Name;
            _reportId = reportDef.UniqueId;
            ReportName = reportDef.Name;
            _defaultView = reportDef.DefaultView;
            _xVarName = reportDef.XvarName;
            // The group-by name comes from a global string, not from the definition.
            _groupByVarName = GlobalStrings.DefaultGroupByText;
            _yVarNames = reportDef.YvarNames;
            _scaleType = reportDef.ScaleType;
            _sortingMode = reportDef.SortingMode;
            _sortingSeries = reportDef.SortingSeries;
            _groupingVarName = reportDef.GroupingVarName;
            _xAxisComparer = reportDef.XAxisComparer;
            _lowerYAxisLimit = reportDef.YAxisMinValue;
            _allowedViews = reportDef.AllowedViews;
            _aggregateFunction = reportDef.AggregateFunction;
            _seriesCustomLegendDict = reportDef.SeriesCustomNameDictionary;
            _filters = reportDef.DataFilters;
            _customAverageFunction = reportDef.CustomAverageFunction;

            // Guarantees the default view appears in the menu; when it is the only allowed view,
            // no menu is built.
            if (!_allowedViews.Contains(_defaultView))
                _allowedViews.Add(_defaultView);

            SetupRightClickChangeMenu();

            // Removing before adding keeps one subscription however many times a definition is
            // applied.
            CustomDrawSeries -= ChartControl_CustomDrawSeries;
            CustomDrawSeries += ChartControl_CustomDrawSeries;
        }

        public void ResetData()
        {
            // Only the binding is cleared; series, filters and titles stay as they are.
            DataSource = null;
        }

        ///<summary>Adding a new dataset to the chart will update it in place. This method make the old chart controls useless. In the case of new report definition or a merge operation then this method must be used.</summary>
        public void AddData(BindingList<T> data)
        {
            // Detaches from the previous list so its changes no longer reach this chart.
            if (_dataBindingList != null) _dataBindingList.ListChanged -= ChartDataSource_ListChanged;
            _dataBindingList = data;
            CustomTitle = ReportName;

            // Drops every series from earlier calls, including sorting and additional series.
            Series.Clear();
            // The list must not be null, because it is subscribed to directly.
            var chartDataSource = data;
            DataSource = chartDataSource;
            // The previous list was unsubscribed above, so only the current list holds the handler.
            chartDataSource.ListChanged += ChartDataSource_ListChanged;

            // Only this first Y variable feeds the main series' values and summary.
            var yVar = _yVarNames[0]; //Grabbing the first y variable name for displaying
            //Setting the second argument to the first variable in YvarNames will get us the user supplied title
            if (!string.IsNullOrWhiteSpace(_groupingVarName))
            {
                // When grouping, the chart creates one series per distinct grouping value from
                // SeriesTemplate, so every setting below applies to all of them.
                SeriesDataMember = _groupingVarName;
                _mainSeries = SeriesTemplate;
            }
            else
            {
                // Without grouping, one series is created, named and labelled with the Y variable.
                var singleSeries = new Series(yVar, _defaultView) { LegendText = yVar };
                var index = Series.Add(singleSeries);
                _mainSeries = singleSeries;
            }

            // The sort key is the argument, so points are ordered by X value using the
            // definition's sorting mode.
            _mainSeries.ChangeView(_defaultView);
            _mainSeries.ArgumentDataMember = _xVarName;
            _mainSeries.ValueDataMembers.AddRange(yVar);
            _mainSeries.SeriesPointsSorting = _sortingMode;
            _mainSeries.ArgumentScaleType = _scaleType;
            _mainSeries.SeriesPointsSortingKey = SeriesPointKey.Argument;

            try
            {
                if (_sortingSeries != null)
                {
                    // Each sorting series goes in at index 0, so the last one in the list ends up
                    // first; it becomes a point series with empty, borderless, transparent markers
                    // and no legend entry.
                    foreach (var sortSeries in _sortingSeries)
                    {
                        sortSeries.ChangeView(ViewType.Point);
                        Series.Insert(0, sortSeries);
                        sortSeries.ShowInLegend = false;
                        ((PointSeriesView) sortSeries.View).PointMarkerOptions.BorderVisible = false;
                        ((PointSeriesView) sortSeries.View).PointMarkerOptions.FillStyle.FillMode = FillMode.Empty;
                        sortSeries.View.Color = Color.Transparent;
                    }
                }

            }
            catch (Exception)
            {
                //Ignoring exceptions. This means the user has passed on a bar chart to a report definition that has a line series and vice versa.
            }
            // The grouped main series is the persistent template, so its filters are cleared first.
            _mainSeries.DataFilters.Clear();
            // The definition's filters are added to the freshly cleared filter collection.
            if (_filters != null)
            {
                foreach (var dataFilter in _filters)
                {
                    var index = _mainSeries.DataFilters.Add(dataFilter);
                }
            }

            var needCustomAggFunc = false;
            if (needCustomAggFunc)
            {
                if (_customAverageFunction.Value == CustomAverageFunction.Mean)
                    _mainSeries.SummaryFunction = CreateMeanString(_groupByVarName, yVar);
                else if (_customAverageFunction.Value == CustomAverageFunction.Median)
                    _mainSeries.SummaryFunction = CreateMedianString(_groupByVarName, yVar);
            }
            else//!needCustomAggFunc
            {
                // Builds the summary from the definition's aggregate function, defaulting to
                // Maximum when none is set.
                _mainSeries.SummaryFunction = CreateAggregateString(_aggregateFunction, yVar);
            }

            //cases where it's possible to adjust legends.
            if (_defaultView == ViewType.Pie || _defaultView == ViewType.Pie3D)
            {
                // Pie views get the global legend and label text patterns instead of axis
                // settings.
                AddLegendTextCustomization(_mainSeries);
            }
            else
            {
                // Point labels are hidden for every non-pie view.
                _mainSeries.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
                // Pie charts use a non-XY diagram, so the cast gives null and the axis block is
                // skipped.
                var dia = Diagram as XYDiagram;

                #region Diagram Customizations
                if (dia != null)
                {
                    dia.AxisX.Tickmarks.MinorVisible = false;
                    // FullStackedBar shows fractions, so its Y axis is fixed to 0..1; other views
                    // use automatic ranges.
                    if (_defaultView == ViewType.FullStackedBar)
                    {
                        ApplyYAxisDecimalCustomText();
                    }
                    else
                    {
                        ApplyYAxisIntegerCustomText();
                    }

                    // On numeric and date-time axes the axis scale does the aggregation and the
                    // series summary is cleared. For example, the Point view with Sum uses
                    // Maximum, Bar with Sum uses Sum, and Bar with no function uses Maximum.
                    if (_scaleType == ScaleType.Numerical)
                    {

                        //XVar specific
                        dia.AxisX.NumericScaleOptions.ScaleMode = ScaleMode.Automatic;
                        dia.AxisX.NumericScaleOptions.GridSpacing = 5;
                        if (!needCustomAggFunc)
                        {
                            dia.AxisX.NumericScaleOptions.AggregateFunction = _defaultView == ViewType.Point
                                ? AggregateFunction.Maximum
                                : _aggregateFunction ?? AggregateFunction.Maximum;
                            _mainSeries.SummaryFunction = "";
                        }
                    }
                    else if (_scaleType == ScaleType.DateTime)
                    {
                        // Same aggregation choice as the numeric branch, applied to the date-time
                        // scale options.
                        dia.AxisX.DateTimeScaleOptions.GridSpacing = 5;
                        dia.AxisX.DateTimeScaleOptions.ScaleMode = ScaleMode.Automatic;
                        if (!needCustomAggFunc)
                        {
                            dia.AxisX.DateTimeScaleOptions.AggregateFunction = _defaultView == ViewType.Point
                                ? AggregateFunction.Maximum
                                : _aggregateFunction ?? AggregateFunction.Maximum;
                            _mainSeries.SummaryFunction = "";
                        }
                    }
                    else if (_scaleType == ScaleType.Qualitative && _xAxisComparer != null)
                    {
                        //sorting for qualitative axis.
                        dia.AxisX.QualitativeScaleComparer = _xAxisComparer;
                    }
                }
                #endregion

                // Only bar views get the fixed 0.8 bar width.
                var barSeriesView = _mainSeries.View as BarSeriesView;
                if (barSeriesView != null)
                {
                    barSeriesView.BarWidth = .8;
                }
            }
            // Re-reads the data with the new settings, then replaces any titles with one showing
            // the report name.
            RefreshData();
            Titles.Clear();
            Titles.Add(new ChartTitle { Text = ReportName });
        }

        private void AddLegendTextCustomization(SeriesBase s)
        {
            // Pie legend and label patterns come from global format strings.
            s.LegendTextPattern = GlobalStrings.LegendTextFormatString;
            s.Label.TextPattern = GlobalStrings.PieLabelTextFormatString;
        }

        private string CreateAggregateString(AggregateFunction? aggFuc, string yvarName)
        {
            // A null function means Maximum. For example, Sum with "Price" formats the Sum string
            // with "Price"; functions not listed fall back to the Count string.
            var func = aggFuc ?? AggregateFunction.Maximum;
            if (func == AggregateFunction.Maximum)
            {
                return string.Format(GlobalStrings.MaxAggregateFunctionString, yvarName);
            }
            if (func == AggregateFunction.Count)
            {
                return string.Format(GlobalStrings.CountAggregateFunctionString, yvarName);
            }
            if (func == AggregateFunction.Average)
            {
                return string.Format(GlobalStrings.AverageAggregateFunctionString, yvarName);
            }
            if (func == AggregateFunction.Minimum)
            {
                return string.Format(GlobalStrings.MinAggregateFunctionString, yvarName);
            }
            if (func == AggregateFunction.Sum)
            {
                return string.Format(GlobalStrings.SumAggregateFunctionString, yvarName);
            }
            return string.Format(GlobalStrings.CountAggregateFunctionString, yvarName);
        }
        /// <summary>
        /// The mean and median strings take the group-by name as well as the Y variable.
        /// </summary>
        private string CreateMeanString(string xvarName, string yvarName)
        {
            return string.Format(GlobalStrings.MeanAggregateFunctionString, xvarName, yvarName);
        }
        private string CreateMedianString(string xvarName, string yvarName)
        {
            return string.Format(GlobalStrings.MedianAggregateFunctionString, xvarName, yvarName);
        }

        private void ChartDataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        /// <summary>
        /// Clears all filters, including those from the definition; AddData must have set the main
        /// series first.
        /// </summary>
        public void RemoveFilters()
        {
            _mainSeries.DataFilters.Clear();
            RefreshData();
        }

        public void AddFiltersAndUpdate(IList<DataFilter> filters)
        {
            // A null list is ignored; otherwise the filters are appended to those already present.
            if (filters == null) return;
            _mainSeries.DataFilters.AddRange(filters.ToArray());
            RefreshData();
        }

        /// <summary>
        /// Adds a series with its own data source that shares only the main series' argument member
        /// and view type; the next AddData removes it.
        /// </summary>
        public void AddAdditionalSeries(BindingList<T> seriesData, string yVarName)
        {
            var s = new Series(yVarName, _defaultView);
            s.DataSource = seriesData;
            s.ArgumentDataMember = _mainSeries.ArgumentDataMember;
            s.ValueDataMembers.AddRange(yVarName);
            var index = Series.Add(s);
        }

        public void AddAdditionalSeries(string yVarName, string legendText = null)
        {
            // Assign copies the main series' settings, then the value member, summary and legend
            // are overridden for the new Y variable.
            var s = new Series(yVarName, _defaultView);

            s.Assign(_mainSeries);
            s.ArgumentDataMember = _mainSeries.ArgumentDataMember;
            s.SummaryFunction = CreateAggregateString(_aggregateFunction, yVarName);
            s.ValueDataMembers.AddRange(yVarName);
            if (legendText != null) s.LegendText = legendText;

            // Pie views need the same legend and label patterns as the main series.
            if (_defaultView == ViewType.Pie || _defaultView == ViewType.Pie3D)
            {
                AddLegendTextCustomization(s);
            }
            Series.Add(s);
            RefreshData();
        }

        /// <summary>
        /// Only the first title is hidden; the next AddData recreates it visible.
        /// </summary>
        public void HideTitle()
        {
            if (Titles.Count > 0)
                Titles[0].Visibility = DevExpress.Utils.DefaultBoolean.False;
        }
        #endregion Public Methods

        #region Changing Chart Functions

        /// <summary>
        /// Detaching first keeps at most one mouse handler. With one or no allowed views,
        /// right-clicks do nothing.
        /// </summary>
        private void SetupRightClickChangeMenu()
        {
            MouseDown -= CC_MouseDown;
            if (_allowedViews.Count <= 1)
                return;
            MouseDown += CC_MouseDown;
            // Every call with more than one allowed view builds a new bar manager and popup menu,
            // so the previous ones are disposed first.
            if (_rightClickMenu != null) _rightClickMenu.Dispose();
            if (_barManager != null) _barManager.Dispose();
            // The bar manager is attached to this control so its popup menu can be shown over the
            // chart.
            _barManager = new BarManager();
            _barManager.Form = this;
            _rightClickMenu = new PopupMenu(_barManager);

            var subItems = new List<BarItem>();
            // The menu holds one submenu: a reset item, then one item per allowed view in the
            // set's enumeration order.
            var resetItem = new BarButtonItem(_barManager, GlobalStrings.ResetChartMenuText);
            resetItem.ItemClick += ResetChartItem_OnClick;
            subItems.Add(resetItem);
            foreach (var type in _allowedViews)
            {
                subItems.Add(CreateSubMenu(type));
            }
            // The submenu caption comes from a resource string.
            var item1 = new BarSubItem(_barManager, Resources2.CustomChartControl_ChangeChartType, subItems.ToArray());
            _rightClickMenu.AddItems(item1);
        }

        /// <summary>
        /// Restores the definition's default view and the matching Y axis setup.
        /// </summary>
        private void ResetChartItem_OnClick(object sender, ItemClickEventArgs e)
        {
            // Reset changes the view back and sets the Y axis text and range for it, as a menu
            // choice of that view does.
            _mainSeries.ChangeView(_defaultView);
            // Axis setup is skipped for pie diagrams, because the axis helpers cast the diagram to
            // XYDiagram.
            if (!(Diagram is SimpleDiagram))
            {
                if (_defaultView == ViewType.FullStackedBar)
                {
                    ApplyYAxisDecimalCustomText();
                }
                else
                {
                    ApplyYAxisIntegerCustomText();
                }
            }
        }
        private void SubItem_OnClick(object sender, ItemClickEventArgs e)
        {
            // The item's tag holds the view type stored by CreateSubMenu.
            var view = (ViewType)e.Item.Tag;
            _mainSeries.ChangeView(view);
            if (!(Diagram is SimpleDiagram))
            {
                if (view == ViewType.FullStackedBar)
                {
                    ApplyYAxisDecimalCustomText();
                }
                else
                {
                    ApplyYAxisIntegerCustomText();
                }
            }
        }

        /// <summary>
        /// Switches the Y axis to whole-number labels and automatic ranges. If a lower limit is
        /// set, for example 0, both the whole and visual ranges then start there.
        /// </summary>
        private void ApplyYAxisIntegerCustomText()
        {
            var dia = (XYDiagram)Diagram;
            dia.AxisY.Label.TextPattern = GlobalStrings.YAxisNonDecimalLabelTextPattern;
            dia.AxisY.NumericScaleOptions.AutoGrid = true;
            dia.AxisY.WholeRange.Auto = true;
            dia.AxisY.VisualRange.Auto = true;
            dia.AxisY.WholeRange.AutoSideMargins = true;
            dia.AxisX.WholeRange.AutoSideMargins = true;
            if (_lowerYAxisLimit.HasValue)
            {
                dia.AxisY.WholeRange.MinValue = dia.AxisY.VisualRange.MinValue = _lowerYAxisLimit.Value;
            }
        }
        /// <summary>
        /// Fixes both Y ranges to 0..1 with no side margins on either axis. The 0.2 grid spacing
        /// gives six grid lines, at 0, 0.2, 0.4, 0.6, 0.8 and 1.
        /// </summary>
        private void ApplyYAxisDecimalCustomText()
        {
            var dia = (XYDiagram)Diagram;
            dia.AxisY.Label.TextPattern = GlobalStrings.YAxisDecimalLabelTextPattern;

            dia.AxisY.WholeRange.MinValue = 0d;
            dia.AxisY.WholeRange.MaxValue = 1d;
            dia.AxisY.VisualRange.MinValue = 0d;
            dia.AxisY.VisualRange.MaxValue = 1d;
            dia.AxisY.WholeRange.SideMarginsValue = 0;
            dia.AxisY.WholeRange.AutoSideMargins = false;
            dia.AxisX.WholeRange.SideMarginsValue = 0;
            dia.AxisX.WholeRange.AutoSideMargins = false;
            dia.AxisY.NumericScaleOptions.GridSpacing = .2;
        }

        private BarButtonItem CreateSubMenu(ViewType type)
        {
            // The caption is the view type's enum name, and the tag carries the type for
            // SubItem_OnClick.
            var newMenuItem = new BarButtonItem(_barManager, type.ToString());
            newMenuItem.Tag = type;
            newMenuItem.ItemClick += SubItem_OnClick;
            return newMenuItem;
        }
        
        /// <summary>
        /// Only the right button opens the menu, at the screen position of the click.
        /// </summary>
        private void CC_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _rightClickMenu.ShowPopup(PointToScreen(e.Location));
            }
        }
        #endregion
    }

}
