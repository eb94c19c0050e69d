/*
 * Builds a pivot grid with a stacked bar chart over stand records, choosing between preset layouts
 * and a free field arrangement. SetPivotGridColumns creates every field once with its caption,
 * number format and allowed areas. SetView then places a chosen subset in the row, column, data
 * and filter areas according to the selected report index. It dereferences the fields, so
 * SetPivotGridColumns must have run first. Every view ends by excluding records whose layer value
 * is 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using Lantenia.Common.AttributeHelpers;
using Lantenia.DataToHeureka.BusinessLayer;
using Lantenia.GridAndChartControls;
using DevExpress.XtraCharts.UI;

namespace Lantenia.DataToHeureka.AppViewLayer
{
    public class StandDataPivotGrid : PivotGridViewControlBase<StandRecord>
    {
        /// <summary>
        /// These fields are assigned only in SetPivotGridColumns and are moved between areas by
        /// SetView, which throws on a null field if it runs before them.
        /// </summary>
        private PivotGridField pgfStandID;
        private PivotGridField pgfAreaLevel2;
        private PivotGridField pgfAreaLevel3;
        private PivotGridField pgfProdArea;
        private PivotGridField pgfTotVolume;
        private PivotGridField pgfAgeClass;
        private PivotGridField pgfCountStands;
        private PivotGridField pgfHuggClass;
        private PivotGridField pgfMalKlass;
        private PivotGridField pgfPineVolume;
        private PivotGridField pgfSpruceVolume;
        private PivotGridField pgfBirchVolume;
        private PivotGridField pgfContortaVolume;
        private PivotGridField pgfOtherVolume;
        private PivotGridField pgfDistrict;
        private PivotGridField pgfLayer;

        public StandDataPivotGrid()
            : base(null, true)
        {
            // Each chart series is drawn as a stacked bar, so the data fields in one column of the
            // grid stack into a single bar.
            ChartControl1.SeriesTemplate.ChangeView(DevExpress.XtraCharts.ViewType.StackedBar);

            // With SelectionOnly false the chart is fed from all pivot cells, not just the
            // selected ones.
            PivotGridControl1.OptionsChartDataSource.SelectionOnly = false;
        }

        /// <summary>
        /// Only assigns the records to the inherited Data property.
        /// </summary>
        public void TempSetData(IList<StandRecord> data)
        {
            Data = data;          
        }

        /// <summary>
        /// Index 1 is the first preset branch in SetView: age classes in rows, target classes in
        /// columns, productive area as data.
        /// </summary>
        protected override int GetInitialReportIndex()
        {
            return 1;
        }

        /// <summary>
        /// Keys are the enum's integer values and texts join the number and display name, e.g. a
        /// member with value 3 becomes "3 - " plus its display name. ToDictionary throws if two
        /// members share a value.
        /// </summary>
        protected override IList<string> GetSelectViewComboBoxItems()
        {
            ReportTypes = Enum.GetValues(typeof (StandDataTableType)).Cast<StandDataTableType>()
                              .ToDictionary(t => (int)t,
                                            t => (int)t + " - " + AttributeHelpers.GetDisplayName(t));

            return ReportTypes.Values.ToList();
        }

        protected override void SetPivotGridColumns()
        {
            // Clearing first means a repeated call replaces the fields instead of adding a second
            // copy of each.
            PivotGridControl1.Fields.Clear();

            // Stand id may only sit in rows or the filter area, never as a column or a data field.
            pgfStandID = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.StandId), PivotArea.RowArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.StandId),
                AllowedAreas =
                    PivotGridAllowedAreas.RowArea |
                    PivotGridAllowedAreas.FilterArea
            };

            pgfDistrict = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.Distrikt), PivotArea.RowArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.Distrikt),
                AllowedAreas = GroupingAreas
            };

            pgfLayer = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.Layer),
                                          PivotArea.RowArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.Layer),
                AllowedAreas = GroupingAreas
            };
            pgfAreaLevel2 = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.AreaLevel2),
                                               PivotArea.RowArea)
            {
                Caption = "Beståndsnamn",
                AllowedAreas = GroupingAreas
            };
            pgfAreaLevel3 = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.AreaLevel3),
                                               PivotArea.RowArea)
            {
                Caption = "Delområde",
                AllowedAreas = GroupingAreas
            };
            pgfHuggClass = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.Huggningklass), PivotArea.RowArea)
            {
                Caption = "Huggningsklass",
                AllowedAreas = GroupingAreas
            };
            pgfMalKlass = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.Malklass), PivotArea.RowArea)
            {
                Caption = "Målklass",
                AllowedAreas = GroupingAreas
            };
            // Productive area is shown as whole numbers ("f0"). The volumes below use "f1", so
            // 12.345 shows as 12.3.
            pgfProdArea = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.ProdArea), PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.ProdArea),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f0" },
                AllowedAreas = AllowedAreasForSumVariables
            };
            pgfTotVolume = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.TotVolume), PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.TotVolume),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = AllowedAreasForSumVariables
            };

            // Age class starts in the data area but is restricted to grouping areas; the presets
            // move it to rows.
            pgfAgeClass = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.AgeClass),
                                             PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.AgeClass),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = GroupingAreas
            };

            pgfPineVolume = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.PineVolume), PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.PineVolume),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = AllowedAreasForSumVariables
            };

            pgfSpruceVolume = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.SpruceVolume),
                                                 PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.SpruceVolume),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = AllowedAreasForSumVariables
            };

            pgfBirchVolume = new PivotGridField(AttributeHelpers.GetPropertyName<StandRecord>(p => p.BirchVolume),
                                                PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.BirchVolume),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = AllowedAreasForSumVariables
            };
            pgfContortaVolume = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.ContortaVolume), PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.ContortaVolume),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = AllowedAreasForSumVariables
            };

            pgfOtherVolume = new PivotGridField(
                AttributeHelpers.GetPropertyName<StandRecord>(p => p.OtherVolume), PivotArea.DataArea)
            {
                Caption = AttributeHelpers.GetPropertyDisplayName<StandRecord>(p => p.OtherVolume),
                CellFormat = { FormatType = FormatType.Numeric, FormatString = "f1" },
                AllowedAreas = AllowedAreasForSumVariables
            };

            // Uses the stand id column with a Count summary, so each cell shows how many records
            // fall in it: three records for one age class and target class give 3. Records with
            // the same id are counted separately.
            pgfCountStands = new PivotGridField(pgfStandID.FieldName, PivotArea.DataArea) { SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Count, Caption = "Antal bestånd" };
            // Add order decides which field is found first when several share an area.
            PivotGridControl1.Fields.AddRange(new PivotGridField[]
                {
                    pgfStandID, pgfDistrict, pgfAreaLevel2, pgfAreaLevel3, pgfAgeClass, pgfTotVolume, pgfCountStands,
                    pgfProdArea, pgfHuggClass, pgfMalKlass, pgfPineVolume, pgfSpruceVolume, pgfBirchVolume, pgfContortaVolume,
                    pgfOtherVolume, pgfLayer
                });

        }

        private void ShowFieldsForCurrentView()
        {
            // Stand id is shown only for the free arrangement (0) and the first preset (1).
            pgfStandID.Visible = (TableViewSelectorControl.SelectedIndex <= 1);
        }

        protected override void SetView()
        {
            ShowFieldsForCurrentView();

            // Detaching the handler keeps the area changes below from reaching
            // PivotGridControl1_FieldAreaChanged; nothing in this method re-attaches it.
            PivotGridControl1.FieldAreaChanged -= PivotGridControl1_FieldAreaChanged;

            // District and area level 2 are listed as excluded in every preset; the free
            // arrangement clears the list to null.
            FieldsExcludedFromDefaultSetShowStatus = new List<PivotGridField> { pgfDistrict, pgfAreaLevel2 };
            if (SelectedIndex == 0)
            {
                // In the free arrangement no cells are auto-selected after an update and the field
                // selection control is shown so the user arranges fields.
                SelectCellsAfterUpdate = false;
                ShowFieldSelectionControl();
                FieldsExcludedFromDefaultSetShowStatus = null;
            }
            else if (SelectedIndex == 1)
            {
                // Each preset puts area level 2 in the filter area, so users can narrow to one
                // name without it splitting the rows.
                pgfAreaLevel2.Area = PivotArea.FilterArea;
                pgfAgeClass.Area = PivotArea.RowArea;
                pgfMalKlass.Area = PivotArea.ColumnArea;
                pgfProdArea.Area = PivotArea.DataArea;
            }
            else if (SelectedIndex == 2)
            {
                pgfAreaLevel2.Area = PivotArea.FilterArea;
                pgfAgeClass.Area = PivotArea.RowArea;
                pgfMalKlass.Area = PivotArea.ColumnArea;
                pgfTotVolume.Area = PivotArea.DataArea;
            }
            else if (SelectedIndex == 4)
            {
                pgfAreaLevel2.Area = PivotArea.FilterArea;
                pgfHuggClass.Area = PivotArea.RowArea;
                pgfProdArea.Area = PivotArea.DataArea;
            }
            else if (SelectedIndex == 5)
            {
                pgfAreaLevel2.Area = PivotArea.FilterArea;
                pgfMalKlass.Area = PivotArea.RowArea;
                pgfProdArea.Area = PivotArea.DataArea;
            }
            else if (SelectedIndex == 6)
            {
                pgfAreaLevel2.Area = PivotArea.FilterArea;
                pgfProdArea.Area = PivotArea.DataArea;
            }
            else if (SelectedIndex == 3)
            {
                pgfAreaLevel2.Area = PivotArea.FilterArea;
                pgfMalKlass.Area = PivotArea.RowArea;
                pgfPineVolume.Area = PivotArea.DataArea;
                pgfSpruceVolume.Area = PivotArea.DataArea;
                pgfBirchVolume.Area = PivotArea.DataArea;
                pgfContortaVolume.Area = PivotArea.DataArea;
                pgfOtherVolume.Area = PivotArea.DataArea;
            }
            
            // Runs after every branch, including the free arrangement and indices with no branch,
            // so records with layer value 2 are always hidden. Excluded makes the listed value the
            // one removed, not the one kept.
            pgfLayer.FilterValues.Add(2);
            pgfLayer.FilterValues.FilterType = PivotFilterType.Excluded;
        }
    }
}
