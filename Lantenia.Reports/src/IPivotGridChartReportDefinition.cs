/*
 * Declares a report shown as a pivot grid with a chart, defined by its field definitions and
 * permitted views.
 */
using System.Collections.Generic;
using DevExpress.XtraCharts;

namespace Lantenia.Reports
{
    public interface IPivotGridChartReportDefinition : IReportDefinition
    {
        IPivotGridFieldDefinition[] ColumnDefinitions { get; set; }
        HashSet<ViewType> AllowedViews { get; set; }
    }
}
