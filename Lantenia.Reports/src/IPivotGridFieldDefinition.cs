/*
 * Describes one pivot grid field: its bound property, label, area, formatting, sorting, filter
 * values and value aliases.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

namespace Lantenia.Reports
{
    public interface IPivotGridFieldDefinition
    {
        string PropertyName { get; set; }
        string DisplayName { get; set; }
        PivotArea PivotArea { get; set; }
        string FormatString { get; set; }
        FormatType? FormatType { get; set; }
        IComparer CustomSortComparer { get; set; }

        /// <summary>
        /// A call with no arguments passes a null area and clearFilter true.
        /// </summary>
        IPivotGridFieldDefinition Clone(PivotArea? pivotArea = default(PivotArea?), bool clearFilter = true);

        IList<object> FilterValues { get; set; }
        PivotFilterType? FilterType { get; set; }

        IDictionary<object, object> ValueAlias { get; set; }

        bool IsStackGroupField { get; set; }
    }
}
