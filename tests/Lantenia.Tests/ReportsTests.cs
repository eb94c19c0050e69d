/*
 * Checks that cloning a pivot field definition with a new area moves it and drops its filter,
 * while cloning with clearFilter false keeps both the area and the filter.
 */
using System.Collections.Generic;
using DevExpress.XtraPivotGrid;
using Lantenia.Reports;
using Xunit;

namespace Lantenia.Tests
{
    public class ReportsTests
    {
        [Fact]
        public void CloneMovesFieldAndClearsFilterUnlessKept()
        {
            IPivotGridFieldDefinition field = new PivotGridFieldDefinition
            {
                PropertyName = "AgeClass",
                PivotArea = PivotArea.RowArea,
                FilterValues = new List<object> { "1" },
                FilterType = PivotFilterType.Excluded
            };

            // Only the area is passed, so the test expects the filter to be cleared by default.
            var moved = field.Clone(PivotArea.ColumnArea);
            Assert.Equal(PivotArea.ColumnArea, moved.PivotArea);
            Assert.Null(moved.FilterValues);
            Assert.Null(moved.FilterType);

            // With no area given, the clone is expected to stay in RowArea.
            var kept = field.Clone(clearFilter: false);
            Assert.Equal(PivotArea.RowArea, kept.PivotArea);
            Assert.Equal(new object[] { "1" }, kept.FilterValues);
            Assert.Equal(PivotFilterType.Excluded, kept.FilterType);
        }
    }
}
