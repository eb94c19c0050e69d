/*
 * Holds the settings of one chart report as plain properties. The constructor gives the report its
 * identity and its first collections, and callers fill in everything else afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraCharts;

namespace Lantenia.Reports
{
    /// <summary>
    /// A report drawn as a chart: the X variable gives the arguments, the Y variables the values
    /// and the optional grouping variable one series per distinct value.
    /// </summary>
    public class ChartControlReportDefinition : IChartControlReportDefinition
    {
        public ChartControlReportDefinition()
        {
            // Each instance gets a new id, and the setter is private, so two definitions built
            // alike still differ by id.
            UniqueId = Guid.NewGuid();
            // AllowedViews and YvarNames start empty rather than null. SortingSeries,
            // SeriesCustomNameDictionary and DataFilters stay null until a caller sets them.
            AllowedViews = new HashSet<ViewType>();
            YvarNames = new List<string>();
        }

        public Guid UniqueId { get; private set; }
        public string Name { get; set; }
        public ReportCategoryEnum Category { get; set; }
        public bool IsSelected { get; set; }
        public ViewType DefaultView { get; set; }
        public ScaleType ScaleType { get; set; }
        public ViewType LastView { get; set; }
        public string XvarName { get; set; }
        public IList<string> YvarNames { get; set; }
        public string GroupingVarName { get; set; }
        public bool AllowMultipleOptimizationsInSameChart { get; set; }
        public SortingMode SortingMode { get; set; }
        public IList<Series> SortingSeries { get; set; }
        public IComparer XAxisComparer { get; set; }
        public double YAxisMinValue { get; set; }
        public HashSet<ViewType> AllowedViews { get; set; }
        public AggregateFunction? AggregateFunction { get; set; }
        public IDictionary<string, string> SeriesCustomNameDictionary { get; set; }
        public IList<DataFilter> DataFilters { get; set; }
        public CustomAverageFunction? CustomAverageFunction { get; set; }
    }
}
