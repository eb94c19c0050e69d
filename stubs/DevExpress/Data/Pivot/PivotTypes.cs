// Stand-in for the UI suite's pivot grid: the enumerations, option sets, appearances and event
// arguments that the pivot grid control stand-in uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid.Data;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea
    {
        RowArea,
        ColumnArea,
        FilterArea,
        DataArea
    }

    [Flags]
    public enum PivotGridAllowedAreas
    {
        None = 0,
        RowArea = 1,
        ColumnArea = 2,
        FilterArea = 4,
        DataArea = 8,
        All = RowArea | ColumnArea | FilterArea | DataArea
    }

    /// <summary>Excluded: the listed values are removed; Included: only the listed values are kept.</summary>
    public enum PivotFilterType
    {
        Excluded,
        Included
    }

    public enum PivotGridValueType
    {
        Value,
        Total,
        GrandTotal,
        CustomTotal
    }

    public enum PivotSortOrder
    {
        Ascending,
        Descending
    }

    /// <summary>Whether the chart data source passes field values or their display texts.</summary>
    public enum PivotChartFieldValuesProvideMode
    {
        Default,
        Value,
        DisplayText
    }

    public class PivotGridOptionsCustomization
    {
        public Customization.CustomizationFormStyle CustomizationFormStyle { get; set; }
        public bool AllowDrag { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>What the pivot grid hands to a chart bound to it.</summary>
    public class PivotGridOptionsChartDataSource
    {
        private readonly PivotGridControl owner;
        private bool selectionOnly = true;
        private int maxAllowedSeriesCount;
        private PivotChartFieldValuesProvideMode fieldValuesProvideMode;
        private bool provideDataByColumns = true;

        internal PivotGridOptionsChartDataSource(PivotGridControl owner)
        {
            this.owner = owner;
        }

        /// <summary>True: only the selected cells feed the chart (all cells while nothing is selected).</summary>
        public bool SelectionOnly
        {
            get { return selectionOnly; }
            set { selectionOnly = value; owner.ChartOptionsChanged(); }
        }

        /// <summary>Series beyond this count are left out; 0 means no limit.</summary>
        public int MaxAllowedSeriesCount
        {
            get { return maxAllowedSeriesCount; }
            set { maxAllowedSeriesCount = value; owner.ChartOptionsChanged(); }
        }

        public PivotChartFieldValuesProvideMode FieldValuesProvideMode
        {
            get { return fieldValuesProvideMode; }
            set { fieldValuesProvideMode = value; owner.ChartOptionsChanged(); }
        }

        /// <summary>True: column values name the series and row values are the arguments.</summary>
        public bool ProvideDataByColumns
        {
            get { return provideDataByColumns; }
            set { provideDataByColumns = value; owner.ChartOptionsChanged(); }
        }
    }

    public class PivotGridOptionsBehavior
    {
        /// <summary>True: copied cells come with their row and column field values.</summary>
        public bool CopyToClipboardWithFieldValues { get; set; }
    }

    public class PivotGridOptionsView
    {
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
    }

    public class PivotGridAppearances
    {
        public PivotGridAppearances()
        {
            Cell = new AppearanceObject();
            FieldValue = new AppearanceObject();
            FieldHeader = new AppearanceObject();
            TotalCell = new AppearanceObject();
            GrandTotalCell = new AppearanceObject();
        }

        public AppearanceObject Cell { get; private set; }
        public AppearanceObject FieldValue { get; private set; }
        public AppearanceObject FieldHeader { get; private set; }
        public AppearanceObject TotalCell { get; private set; }
        public AppearanceObject GrandTotalCell { get; private set; }
    }

    public class PivotFieldEventArgs : EventArgs
    {
        public PivotFieldEventArgs(PivotGridField field)
        {
            Field = field;
        }

        public PivotGridField Field { get; private set; }
    }

    public delegate void PivotFieldEventHandler(object sender, PivotFieldEventArgs e);

    /// <summary>Asks for the text shown for a field value, a total or the grand total.</summary>
    public class PivotFieldDisplayTextEventArgs : PivotFieldEventArgs
    {
        public PivotFieldDisplayTextEventArgs(PivotGridField field, object value, PivotGridValueType valueType, string displayText)
            : base(field)
        {
            Value = value;
            ValueType = valueType;
            DisplayText = displayText;
        }

        public object Value { get; private set; }
        public PivotGridValueType ValueType { get; private set; }
        public string DisplayText { get; set; }
        public bool IsColumn { get; internal set; }
    }

    public delegate void PivotFieldDisplayTextEventHandler(object sender, PivotFieldDisplayTextEventArgs e);

    /// <summary>One data cell: its value, text and place in the cross table.</summary>
    public class PivotCellEventArgs : EventArgs
    {
        private readonly PivotGridData data;

        internal PivotCellEventArgs(PivotGridData data, int columnIndex, int rowIndex)
        {
            this.data = data;
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }

        public object Value
        {
            get { return data.GetCellValue(ColumnIndex, RowIndex); }
        }

        public string DisplayText
        {
            get { return data.GetCellDisplayText(ColumnIndex, RowIndex); }
        }

        public PivotGridField DataField
        {
            get { return data.GetDataField(ColumnIndex); }
        }

        public PivotGridValueType RowValueType
        {
            get { return data.RowItems[RowIndex].ValueType; }
        }

        public PivotGridValueType ColumnValueType
        {
            get { return data.GetColumnItem(ColumnIndex).ValueType; }
        }

        /// <summary>Value of a row or column field for this cell, or null when the cell is a total above that field.</summary>
        public object GetFieldValue(PivotGridField field)
        {
            return data.GetFieldValueOfCell(field, ColumnIndex, RowIndex);
        }
    }

    /// <summary>Lets a handler change the look of a data cell before it is drawn.</summary>
    public class PivotCustomAppearanceEventArgs : PivotCellEventArgs
    {
        internal PivotCustomAppearanceEventArgs(PivotGridData data, int columnIndex, int rowIndex, AppearanceObject appearance)
            : base(data, columnIndex, rowIndex)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; set; }
    }

    public delegate void PivotCustomAppearanceEventHandler(object sender, PivotCustomAppearanceEventArgs e);

    /// <summary>Asks for the value of an unbound field in one data source row.</summary>
    public class CustomFieldDataEventArgs : PivotFieldEventArgs
    {
        private readonly object row;

        internal CustomFieldDataEventArgs(PivotGridField field, int listSourceRowIndex, object row)
            : base(field)
        {
            ListSourceRowIndex = listSourceRowIndex;
            this.row = row;
        }

        public int ListSourceRowIndex { get; private set; }
        public object Value { get; set; }

        public object GetListSourceColumnValue(string columnName)
        {
            return DevExpress.Data.Utils.BoundData.GetValue(row, columnName);
        }

        public object Row
        {
            get { return row; }
        }
    }

    public delegate void CustomFieldDataEventHandler(object sender, CustomFieldDataEventArgs e);

    /// <summary>Asks for the summary of a data field with the Custom summary type over the rows of one cell.</summary>
    public class PivotGridCustomSummaryEventArgs : EventArgs
    {
        private readonly PivotDrillDownDataSource drillDown;

        internal PivotGridCustomSummaryEventArgs(PivotGridField dataField, PivotDrillDownDataSource drillDown,
            PivotAxisItem rowItem, PivotAxisItem columnItem, PivotGridData data)
        {
            DataField = dataField;
            this.drillDown = drillDown;
            RowField = data.GetAxisField(rowItem, true);
            ColumnField = data.GetAxisField(columnItem, false);
            RowFieldValue = rowItem.Values.Length > 0 ? rowItem.Values[rowItem.Values.Length - 1] : null;
            ColumnFieldValue = columnItem.Values.Length > 0 ? columnItem.Values[columnItem.Values.Length - 1] : null;
        }

        public PivotGridField DataField { get; private set; }

        public string FieldName
        {
            get { return DataField.FieldName; }
        }

        /// <summary>Innermost row field of the cell, or null for the row grand total.</summary>
        public PivotGridField RowField { get; private set; }
        public PivotGridField ColumnField { get; private set; }
        public object RowFieldValue { get; private set; }
        public object ColumnFieldValue { get; private set; }

        /// <summary>The summary to show; null leaves the cell empty.</summary>
        public object CustomValue { get; set; }

        /// <summary>The data source rows that fall in the cell.</summary>
        public PivotDrillDownDataSource CreateDrillDownDataSource()
        {
            return drillDown;
        }
    }

    public delegate void PivotGridCustomSummaryEventHandler(object sender, PivotGridCustomSummaryEventArgs e);

    /// <summary>Raised before the pivot grid's context menu would show; Point is in control coordinates.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point)
        {
            Point = point;
            Allow = true;
        }

        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Raised before the field list shows; a ParentControl set here hosts the list.</summary>
    public class CustomizationFormShowingEventArgs : EventArgs
    {
        public CustomizationFormShowingEventArgs(Form customizationForm)
        {
            CustomizationForm = customizationForm;
        }

        public Form CustomizationForm { get; private set; }
        public Control ParentControl { get; set; }
        public bool Cancel { get; set; }
    }

    public delegate void CustomizationFormShowingEventHandler(object sender, CustomizationFormShowingEventArgs e);

    /// <summary>One row of the data that a pivot grid hands to a chart: series, argument and value.</summary>
    public class PivotChartDataSourceRow
    {
        public PivotChartDataSourceRow(object series, object argument, object value)
        {
            Series = series;
            Arguments = argument;
            Values = value;
        }

        public object Series { get; private set; }
        public object Arguments { get; private set; }
        public object Values { get; private set; }
    }
}

namespace DevExpress.XtraPivotGrid.Customization
{
    public enum CustomizationFormStyle
    {
        Simple,
        Excel2007
    }
}
