using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using Lantenia.Reports;

namespace Lantenia.GridAndChartControls
{
    /// <summary>
    /// A chart with its table: the chart (a CustomChartControl) on top and the pivot grid with the
    /// same figures below, both built from one pivot grid report definition. The row area field
    /// gives the chart's arguments, the data area fields its values (summed per argument), and the
    /// column area field, if any, one series per value. Field filters of the definition and the
    /// master filters set by MultiplePanesControl narrow the rows that both of them show.
    /// </summary>
    public class CustomChartWithTableControl<T> : XtraUserControl where T : class
    {
        private readonly IPivotGridChartReportDefinition reportDefinition;
        private readonly ChartControlReportDefinition chartDefinition;
        private readonly string reportGroupingVarName;
        private readonly CustomChartControl<T> chartControl;
        private readonly PivotGridControl pivotGridControl;
        private readonly SplitContainerControl splitContainerControl;
        private readonly Dictionary<string, object[]> masterFilters = new Dictionary<string, object[]>();
        private PivotGridField masterGroupingField;
        private PivotArea masterGroupingFieldArea;
        private bool masterGroupingFieldAdded;
        private IList<T> dataItems;
        private bool titleHidden;

        /// <summary>
        /// Builds the chart and the table of one report.
        /// </summary>
        /// <param name="reportDefinition">The report: its fields, views and name.</param>
        public CustomChartWithTableControl(IPivotGridChartReportDefinition reportDefinition)
        {
            this.reportDefinition = reportDefinition;
            this.chartDefinition = CreateChartDefinition(reportDefinition);
            this.reportGroupingVarName = chartDefinition.GroupingVarName;

            this.chartControl = new CustomChartControl<T>(chartDefinition) { Dock = DockStyle.Fill };
            this.pivotGridControl = new PivotGridControl { Dock = DockStyle.Fill };
            foreach (var fieldDefinition in Definitions)
            {
                pivotGridControl.Fields.Add(CreateField(fieldDefinition));
            }
            pivotGridControl.FieldValueDisplayText += PivotGridControl_FieldValueDisplayText;

            this.splitContainerControl = new SplitContainerControl { Dock = DockStyle.Fill, Horizontal = false };
            splitContainerControl.Panel1.Controls.Add(chartControl);
            splitContainerControl.Panel2.Controls.Add(pivotGridControl);
            Controls.Add(splitContainerControl);
        }

        /// <summary>
        /// Gives the chart and the table half of the height each.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            splitContainerControl.SplitterPosition = Height / 2;
        }

        /// <summary>
        /// Title of the report, shown as the caption of the pane holding this control.
        /// </summary>
        public string CustomTitle
        {
            get { return chartControl.CustomTitle; }
        }

        /// <summary>
        /// The rows shown; null clears the chart and the table.
        /// </summary>
        public IList<T> Data
        {
            get { return dataItems; }
            set
            {
                dataItems = value;
                UpdateData(false);
            }
        }

        /// <summary>
        /// Hides the chart's own title, now and after every refill, since the pane shows it.
        /// </summary>
        public void HideTitle()
        {
            titleHidden = true;
            chartControl.HideTitle();
        }

        /// <summary>
        /// Clears the chart and the table.
        /// </summary>
        public void ResetData()
        {
            dataItems = null;
            chartControl.ResetData();
            pivotGridControl.DataSource = null;
        }

        /// <summary>
        /// Keeps only the rows whose value of the variable is one of the given values; null values
        /// remove the filter on that variable.
        /// </summary>
        public void UpdateMasterFilter(object[] values, string varName)
        {
            if (varName == null) return;
            if (values == null) masterFilters.Remove(varName);
            else masterFilters[varName] = values;
            UpdateData(false);
        }

        /// <summary>
        /// Removes the master filter on the field.
        /// </summary>
        public void RemoveMasterFilter(string fieldName)
        {
            UpdateMasterFilter(null, fieldName);
        }

        /// <summary>
        /// Splits the chart into one series per value of the variable, and the table into one
        /// column per value.
        /// </summary>
        public void GroupByMasterFilter(string varName)
        {
            if (varName == null) return;
            RestoreMasterGroupingField();
            masterGroupingField = pivotGridControl.Fields.FirstOrDefault(f => f.FieldName == varName);
            masterGroupingFieldAdded = masterGroupingField == null;
            if (masterGroupingFieldAdded)
            {
                masterGroupingField = pivotGridControl.Fields.Add(varName, PivotArea.ColumnArea);
            }
            else
            {
                masterGroupingFieldArea = masterGroupingField.Area;
                masterGroupingField.Area = PivotArea.ColumnArea;
            }
            chartDefinition.GroupingVarName = varName;
            UpdateData(true);
        }

        /// <summary>
        /// Undoes GroupByMasterFilter: the chart and the table get back the report's own grouping.
        /// </summary>
        public void RemoveMasterGrouping(string varName)
        {
            if (varName == null || chartDefinition.GroupingVarName != varName || varName == reportGroupingVarName) return;
            RestoreMasterGroupingField();
            chartDefinition.GroupingVarName = reportGroupingVarName;
            UpdateData(true);
        }

        private void RestoreMasterGroupingField()
        {
            if (masterGroupingField == null) return;
            if (masterGroupingFieldAdded) pivotGridControl.Fields.Remove(masterGroupingField);
            else masterGroupingField.Area = masterGroupingFieldArea;
            masterGroupingField = null;
        }

        private IEnumerable<IPivotGridFieldDefinition> Definitions
        {
            get { return reportDefinition.ColumnDefinitions ?? new IPivotGridFieldDefinition[0]; }
        }

        /// <summary>
        /// Hands the rows that pass the filters to the chart and the table.
        /// </summary>
        /// <param name="groupingChanged">true when the chart must take the changed grouping
        /// variable of its report definition.</param>
        private void UpdateData(bool groupingChanged)
        {
            if (dataItems == null)
            {
                chartControl.ResetData();
                pivotGridControl.DataSource = null;
                return;
            }

            var rows = new BindingList<T>(dataItems.Where(PassesFilters).ToList());
            pivotGridControl.DataSource = rows;

            // Without a grouping variable the chart draws its own series; the member of an earlier
            // grouping would otherwise still make template series.
            if (string.IsNullOrWhiteSpace(chartDefinition.GroupingVarName)) chartControl.SeriesDataMember = null;
            if (groupingChanged) chartControl.AddData(chartDefinition, rows);
            else chartControl.AddData(rows);
            foreach (var yVarName in chartDefinition.YvarNames.Skip(1))
            {
                chartControl.AddAdditionalSeries(yVarName, chartDefinition.SeriesCustomNameDictionary[yVarName]);
            }
            if (titleHidden) chartControl.HideTitle();
        }

        private bool PassesFilters(T row)
        {
            foreach (var fieldDefinition in Definitions)
            {
                if (fieldDefinition.FilterValues == null || fieldDefinition.FilterValues.Count == 0) continue;
                bool listed = ContainsValue(fieldDefinition.FilterValues, GetValue(row, fieldDefinition.PropertyName));
                if (fieldDefinition.FilterType == PivotFilterType.Excluded ? listed : !listed) return false;
            }
            foreach (var masterFilter in masterFilters)
            {
                if (!ContainsValue(masterFilter.Value, GetValue(row, masterFilter.Key))) return false;
            }
            return true;
        }

        private static object GetValue(T row, string propertyName)
        {
            var property = TypeDescriptor.GetProperties(row)[propertyName];
            return property == null ? null : property.GetValue(row);
        }

        /// <summary>
        /// Values match when equal or when they read the same as text (the master filter combo
        /// hands its values on as text).
        /// </summary>
        private static bool ContainsValue(IEnumerable<object> values, object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return values.Any(v => Equals(v, value) || Convert.ToString(v, CultureInfo.InvariantCulture) == text);
        }

        private static PivotGridField CreateField(IPivotGridFieldDefinition fieldDefinition)
        {
            var field = new PivotGridField(fieldDefinition.PropertyName, fieldDefinition.PivotArea)
            {
                Caption = fieldDefinition.DisplayName
            };
            if (fieldDefinition.FormatType.HasValue)
            {
                var format = fieldDefinition.PivotArea == PivotArea.DataArea ? field.CellFormat : field.ValueFormat;
                format.FormatType = fieldDefinition.FormatType.Value;
                format.FormatString = fieldDefinition.FormatString;
            }
            if (fieldDefinition.FilterValues != null && fieldDefinition.FilterValues.Count > 0)
            {
                field.FilterValues.SetValues(fieldDefinition.FilterValues.ToArray(),
                    fieldDefinition.FilterType ?? PivotFilterType.Included);
            }
            return field;
        }

        private void PivotGridControl_FieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
        {
            if (e.Field == null || e.Value == null) return;
            var fieldDefinition = Definitions.FirstOrDefault(d => d.PropertyName == e.Field.FieldName);
            object alias;
            if (fieldDefinition != null && fieldDefinition.ValueAlias != null && fieldDefinition.ValueAlias.TryGetValue(e.Value, out alias))
            {
                e.DisplayText = Convert.ToString(alias, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// The chart's report: arguments from the first row area field, values from the data area
        /// fields (summed), series from the stack group field or else the first column area field.
        /// </summary>
        private static ChartControlReportDefinition CreateChartDefinition(IPivotGridChartReportDefinition report)
        {
            var fields = report.ColumnDefinitions ?? new IPivotGridFieldDefinition[0];
            var xField = fields.FirstOrDefault(f => f.PivotArea == PivotArea.RowArea);
            var yFields = fields.Where(f => f.PivotArea == PivotArea.DataArea).ToList();
            var groupingField = fields.FirstOrDefault(f => f.IsStackGroupField)
                                ?? fields.FirstOrDefault(f => f.PivotArea == PivotArea.ColumnArea);
            return new ChartControlReportDefinition
            {
                Name = report.Name,
                Category = report.Category,
                DefaultView = report.DefaultView,
                LastView = report.DefaultView,
                ScaleType = report.ScaleType,
                AllowedViews = new HashSet<ViewType>(report.AllowedViews ?? new HashSet<ViewType>()),
                XvarName = xField == null ? null : xField.PropertyName,
                XAxisComparer = xField == null ? null : xField.CustomSortComparer,
                YvarNames = yFields.Select(f => f.PropertyName).ToList(),
                SeriesCustomNameDictionary = yFields.ToDictionary(f => f.PropertyName, f => f.DisplayName ?? f.PropertyName),
                GroupingVarName = groupingField == null ? null : groupingField.PropertyName,
                AggregateFunction = AggregateFunction.Sum,
                SortingMode = SortingMode.Ascending
            };
        }
    }
}
