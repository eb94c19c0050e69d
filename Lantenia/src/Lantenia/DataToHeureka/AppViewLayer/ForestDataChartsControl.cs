/*
 * The diagrams tab: six panes, each a chart with its table, over the stand register's summary
 * (HeurekaStandRegisterManager.CreateSummary2). The panes follow the summary tables of
 * StandDataTableType: area and volume by age class and target class, volume by species, area by
 * cutting class, by target class and by area level 2. A summary row holds either all species
 * (SpeciesCode.Total, with the area) or one species' volume, so the area panes keep the Total rows
 * and the species pane leaves them out.
 */
using System.Collections.Generic;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using Lantenia.Common.AttributeHelpers;
using Lantenia.DataToHeureka.BusinessLayer;
using Lantenia.GridAndChartControls;
using Lantenia.Reports;

namespace Lantenia.DataToHeureka.AppViewLayer
{
    public class ForestDataChartsControl : MultiplePanesControl<AggegateStandRecord>
    {
        public ForestDataChartsControl()
            : base(CreateReportDefinitions(), 3, 2, null, null)
        {
        }

        /// <summary>
        /// Shows the summary of the stand register in every pane.
        /// </summary>
        public void PopulateCharts(HeurekaStandRegisterManager standRegisterManager)
        {
            Data = standRegisterManager.CreateSummary2();
        }

        private static IList<IPivotGridChartReportDefinition> CreateReportDefinitions()
        {
            string prodArea = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.ProdArea);
            string volume = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.TotVolume);
            string ageClass = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.AgeClass);
            return new List<IPivotGridChartReportDefinition>
            {
                Report(StandDataTableType.AreaPerAgeClass, ViewType.StackedBar,
                    Field(p => p.AgeClass, ageClass, PivotArea.RowArea),
                    Field(p => p.Malklass, "Målklass", PivotArea.ColumnArea),
                    Field(p => p.ProdArea, prodArea, PivotArea.DataArea, "f0"),
                    Species(PivotArea.FilterArea, PivotFilterType.Included)),
                Report(StandDataTableType.VolumePerAgeClass, ViewType.StackedBar,
                    Field(p => p.AgeClass, ageClass, PivotArea.RowArea),
                    Field(p => p.Malklass, "Målklass", PivotArea.ColumnArea),
                    Field(p => p.Volume, volume, PivotArea.DataArea, "f1"),
                    Species(PivotArea.FilterArea, PivotFilterType.Included)),
                Report(StandDataTableType.VolumePerSpecies, ViewType.StackedBar,
                    Field(p => p.Malklass, "Målklass", PivotArea.RowArea),
                    Field(p => p.Volume, volume, PivotArea.DataArea, "f1"),
                    Species(PivotArea.ColumnArea, PivotFilterType.Excluded)),
                Report(StandDataTableType.AreaPerHuKLass, ViewType.Bar,
                    Field(p => p.Huggingsklass, "Huggningsklass", PivotArea.RowArea),
                    Field(p => p.ProdArea, prodArea, PivotArea.DataArea, "f0"),
                    Species(PivotArea.FilterArea, PivotFilterType.Included)),
                Report(StandDataTableType.AreaPerMalKLass, ViewType.Bar,
                    Field(p => p.Malklass, "Målklass", PivotArea.RowArea),
                    Field(p => p.ProdArea, prodArea, PivotArea.DataArea, "f0"),
                    Species(PivotArea.FilterArea, PivotFilterType.Included)),
                Report(StandDataTableType.TotalAreas, ViewType.Bar,
                    Field(p => p.AreaLevel2, "Beståndsnamn", PivotArea.RowArea),
                    Field(p => p.ProdArea, prodArea, PivotArea.DataArea, "f0"),
                    Species(PivotArea.FilterArea, PivotFilterType.Included))
            };
        }

        private static IPivotGridChartReportDefinition Report(StandDataTableType type, ViewType view,
            params IPivotGridFieldDefinition[] fields)
        {
            return new PivotGridChartReportDefinition
            {
                Name = AttributeHelpers.GetDisplayName(type),
                Category = ReportCategoryEnum.ForestData,
                DefaultView = view,
                ScaleType = ScaleType.Qualitative,
                AllowedViews = new HashSet<ViewType> { ViewType.StackedBar, ViewType.Bar, ViewType.Line, ViewType.Pie },
                ColumnDefinitions = fields
            };
        }

        private static IPivotGridFieldDefinition Field(System.Linq.Expressions.Expression<System.Func<AggegateStandRecord, object>> property,
            string displayName, PivotArea area, string format = null)
        {
            return new PivotGridFieldDefinition
            {
                PropertyName = AttributeHelpers.GetPropertyName(property),
                DisplayName = displayName,
                PivotArea = area,
                FormatString = format,
                FormatType = format == null ? (DevExpress.Utils.FormatType?)null : DevExpress.Utils.FormatType.Numeric
            };
        }

        /// <summary>
        /// The species field, keeping (Included) or leaving out (Excluded) the rows for all species
        /// together.
        /// </summary>
        private static IPivotGridFieldDefinition Species(PivotArea area, PivotFilterType filterType)
        {
            return new PivotGridFieldDefinition
            {
                PropertyName = AttributeHelpers.GetPropertyName<AggegateStandRecord>(p => p.SpeciesCode),
                DisplayName = "Trädslag",
                PivotArea = area,
                FilterValues = new List<object> { SpeciesCode.Total },
                FilterType = filterType
            };
        }
    }
}
