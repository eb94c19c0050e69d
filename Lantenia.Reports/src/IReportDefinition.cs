/*
 * Declares the settings every report definition shares, including its identity, category,
 * selection state and default chart view and scale.
 */
using System;
using DevExpress.XtraCharts;

namespace Lantenia.Reports
{
    public interface IReportDefinition
    {
        /// <summary>
        /// Read-only, so callers cannot reassign a report's identity.
        /// </summary>
        Guid UniqueId { get; }
        string Name { get; set; }
        ReportCategoryEnum Category { get; set; }
        bool IsSelected { get; set; }
        ViewType DefaultView { get; set; }
        ScaleType ScaleType { get; set; }
    }
}
