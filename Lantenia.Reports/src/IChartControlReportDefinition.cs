/*
 * Declares the settings for a chart-based report, on top of the shared report definition. They
 * cover which variables go on the X axis, on the Y axis and in the grouping, plus sorting, axis
 * limits, the permitted views, series renaming and data filters.
 */
using System.Collections.Generic;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;

namespace Lantenia.Reports {
  public interface IChartControlReportDefinition : IReportDefinition {
    ViewType LastView { get; set; }
    string XvarName { get; set; }
    IList<string> YvarNames { get; set; }
    string GroupingVarName { get; set; }

    bool AllowMultipleOptimizationsInSameChart { get; set; }

    SortingMode SortingMode { get; set; }

    IList<Series> SortingSeries { get; set; }

    System.Collections.IComparer XAxisComparer { get; set; }

    double YAxisMinValue { get; set; }

    HashSet<ViewType> AllowedViews { get; set; }

    /// <summary>
    /// Nullable, so a definition can leave the aggregate unset.
    /// </summary>
    AggregateFunction? AggregateFunction { get; set; }

    IDictionary<string, string> SeriesCustomNameDictionary { get; set; }

    IList<DataFilter> DataFilters { get; set; }

    /// <summary>
    /// Nullable as well, separate from the aggregate above.
    /// </summary>
    CustomAverageFunction? CustomAverageFunction { get; set; }
  }
}
