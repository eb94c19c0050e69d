using System;
using System.Collections.Generic;
using DevExpress.XtraCharts;

namespace Lantenia.Reports
{
    /// <summary>
    /// A report shown as a pivot grid with its chart: the fields (ColumnDefinitions) say which
    /// data member goes to which pivot area, and the views say how the chart may be drawn.
    /// </summary>
    public class PivotGridChartReportDefinition : IPivotGridChartReportDefinition
    {
        public PivotGridChartReportDefinition()
        {
            UniqueId = Guid.NewGuid();
            AllowedViews = new HashSet<ViewType>();
        }

        public Guid UniqueId { get; private set; }
        public string Name { get; set; }
        public ReportCategoryEnum Category { get; set; }
        public bool IsSelected { get; set; }
        public ViewType DefaultView { get; set; }
        public ScaleType ScaleType { get; set; }
        public IPivotGridFieldDefinition[] ColumnDefinitions { get; set; }
        public HashSet<ViewType> AllowedViews { get; set; }
    }
}
