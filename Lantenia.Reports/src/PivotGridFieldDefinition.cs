using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

namespace Lantenia.Reports
{
    /// <summary>
    /// One pivot grid field of a report: the data member it reads, its caption, area, format,
    /// sort order, filter and value aliases.
    /// </summary>
    public class PivotGridFieldDefinition : IPivotGridFieldDefinition
    {
        public string PropertyName { get; set; }
        public string DisplayName { get; set; }
        public PivotArea PivotArea { get; set; }
        public string FormatString { get; set; }
        public FormatType? FormatType { get; set; }
        public IComparer CustomSortComparer { get; set; }
        public IList<object> FilterValues { get; set; }
        public PivotFilterType? FilterType { get; set; }
        public IDictionary<object, object> ValueAlias { get; set; }
        public bool IsStackGroupField { get; set; }

        /// <summary>
        /// Copy of this field. A non-null pivotArea places the copy there; with clearFilter the
        /// copy has no filter (no values and no filter type). The copy gets its own filter list
        /// and alias dictionary, so changing them leaves this field as it is.
        /// </summary>
        public IPivotGridFieldDefinition Clone(PivotArea? pivotArea = default(PivotArea?), bool clearFilter = true)
        {
            return new PivotGridFieldDefinition
            {
                PropertyName = PropertyName,
                DisplayName = DisplayName,
                PivotArea = pivotArea ?? PivotArea,
                FormatString = FormatString,
                FormatType = FormatType,
                CustomSortComparer = CustomSortComparer,
                FilterValues = clearFilter || FilterValues == null ? null : new List<object>(FilterValues),
                FilterType = clearFilter ? null : FilterType,
                ValueAlias = ValueAlias == null ? null : new Dictionary<object, object>(ValueAlias),
                IsStackGroupField = IsStackGroupField
            };
        }
    }
}
