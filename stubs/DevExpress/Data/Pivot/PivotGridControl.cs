// Stand-in for the UI suite's pivot grid control: a plain control that shows the cross table of its
// data source, lets the user move fields between areas in a field list, copies the selected cells
// to the clipboard, exports the table to text, CSV, XLS and XLSX files, and serves as a chart's
// data source (one row per cell: series, argument, value).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl : Control, ISupportInitialize, IListSource
    {
        private object dataSource;
        private readonly PivotGridFieldCollection fields;
        private readonly PivotGridData data;
        private readonly PivotGridViewInfo viewInfo;
        private readonly PivotGridCells cells;
        private readonly TableCanvas canvas;
        private readonly Dictionary<long, TableCellStyle> cellStyles = new Dictionary<long, TableCellStyle>();
        private int updateCount;
        private bool dirty = true;
        private bool changedWhileLocked;
        private long areaStamp;
        private CustomizationForm customizationForm;

        public PivotGridControl()
        {
            fields = new PivotGridFieldCollection(this);
            data = new PivotGridData(this);
            viewInfo = new PivotGridViewInfo(this, data);
            cells = new PivotGridCells(this);
            OptionsCustomization = new PivotGridOptionsCustomization();
            OptionsChartDataSource = new PivotGridOptionsChartDataSource(this);
            OptionsBehavior = new PivotGridOptionsBehavior();
            OptionsView = new PivotGridOptionsView();
            Appearance = new PivotGridAppearances();
            canvas = new TableCanvas(new LayoutTable(this)) { Dock = DockStyle.Fill };
            canvas.MouseDown += (s, e) => OnMouseDown(e);
            canvas.MouseUp += Canvas_MouseUp;
            canvas.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(canvas);
        }

        #region Events

        public event PivotCustomAppearanceEventHandler CustomAppearance;
        public event PivotFieldEventHandler FieldAreaChanged;
        public event CustomFieldDataEventHandler CustomUnboundFieldData;
        public event CustomizationFormShowingEventHandler ShowingCustomizationForm;
        public event PivotFieldDisplayTextEventHandler FieldValueDisplayText;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event PivotGridCustomSummaryEventHandler CustomSummary;
        public event EventHandler CellSelectionChanged;

        /// <summary>Raised when the cross table or the chart data changes; charts bound to this grid listen.</summary>
        internal event EventHandler ChartDataChanged;

        #endregion

        #region Options

        public PivotGridOptionsCustomization OptionsCustomization { get; private set; }
        public PivotGridOptionsChartDataSource OptionsChartDataSource { get; private set; }
        public PivotGridOptionsBehavior OptionsBehavior { get; private set; }
        public PivotGridOptionsView OptionsView { get; private set; }
        public PivotGridAppearances Appearance { get; private set; }

        #endregion

        public PivotGridFieldCollection Fields
        {
            get { return fields; }
        }

        /// <summary>The rows summarised: a list, a list source or a sequence.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                BoundData.MoveListChanged(dataSource, value, BoundListChanged);
                dataSource = value;
                cells.ClearSelection();
                LayoutChanged();
            }
        }

        public PivotGridCells Cells
        {
            get { return cells; }
        }

        /// <summary>The computed cross table.</summary>
        public PivotGridData Data
        {
            get
            {
                EnsureCalculated();
                return data;
            }
        }

        public PivotGridViewInfo ViewInfo
        {
            get
            {
                EnsureCalculated();
                return viewInfo;
            }
        }

        public bool IsUpdateLocked
        {
            get { return updateCount > 0; }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        /// <summary>Ends an update block; the table is computed and drawn again after the last one.</summary>
        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0 && changedWhileLocked)
            {
                changedWhileLocked = false;
                LayoutChanged();
            }
        }

        /// <summary>Reads the data source again.</summary>
        public void RefreshData()
        {
            LayoutChanged();
        }

        public override void Refresh()
        {
            LayoutChanged();
            base.Refresh();
        }

        /// <summary>Every group is always shown expanded, so there is nothing to expand.</summary>
        public void ExpandAll()
        {
        }

        /// <summary>
        /// Empty in this stub, so groups stay expanded; in DevExpress, CollapseAll collapses every
        /// row and column field value.
        /// </summary>
        public void CollapseAll()
        {
        }

        /// <summary>Sizes the columns to their texts.</summary>
        public void BestFit()
        {
            EnsureCalculated();
            canvas.BestFit();
        }

        public object GetCellValue(int columnIndex, int rowIndex)
        {
            EnsureCalculated();
            return data.GetCellValue(columnIndex, rowIndex);
        }

        internal long NextAreaStamp()
        {
            return ++areaStamp;
        }

        internal void FieldAreaMoved(PivotGridField field)
        {
            field.AreaStamp = NextAreaStamp();
            LayoutChanged();
            if (FieldAreaChanged != null) FieldAreaChanged(this, new PivotFieldEventArgs(field));
        }

        /// <summary>Marks the table for computing again; outside update blocks it redraws and tells bound charts.</summary>
        internal void LayoutChanged()
        {
            dirty = true;
            if (IsUpdateLocked)
            {
                changedWhileLocked = true;
                return;
            }
            canvas.TableChanged();
            if (customizationForm != null && !customizationForm.IsDisposed) customizationForm.RefreshLists();
            OnChartDataChanged();
        }

        internal void ChartOptionsChanged()
        {
            if (!IsUpdateLocked) OnChartDataChanged();
        }

        internal void SelectionChanged()
        {
            canvas.Invalidate();
            if (CellSelectionChanged != null) CellSelectionChanged(this, EventArgs.Empty);
            if (OptionsChartDataSource.SelectionOnly && !IsUpdateLocked) OnChartDataChanged();
        }

        private void OnChartDataChanged()
        {
            if (ChartDataChanged != null) ChartDataChanged(this, EventArgs.Empty);
        }

        private void EnsureCalculated()
        {
            if (!dirty) return;
            dirty = false;
            cellStyles.Clear();
            data.Calculate();
            viewInfo.Calculate();
            cells.ClampSelection();
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            LayoutChanged();
        }

        #region Texts

        internal string GetGrandTotalText()
        {
            // A fixed English text here, while DevExpress takes the grand total caption from its
            // pivot grid localizer.
            return "Grand Total";
        }

        /// <summary>Text of a field value or total, as FieldValueDisplayText leaves it.</summary>
        internal string GetFieldValueText(PivotGridField field, object value, PivotGridValueType valueType, bool isColumn)
        {
            string text = field.ValueFormat.GetDisplayText(value);
            var args = new PivotFieldDisplayTextEventArgs(field, value, PivotGridValueType.Value, text) { IsColumn = isColumn };
            if (FieldValueDisplayText != null) FieldValueDisplayText(this, args);
            text = args.DisplayText;
            // For a total cell this stub raises FieldValueDisplayText twice: first with ValueType
            // Value, then with ValueType Total and the first pass's text plus " Total". DevExpress
            // raises the event once for such a cell, with ValueType Total.
            if (valueType == PivotGridValueType.Total)
            {
                var totalArgs = new PivotFieldDisplayTextEventArgs(field, value, PivotGridValueType.Total, text + " Total") { IsColumn = isColumn };
                if (FieldValueDisplayText != null) FieldValueDisplayText(this, totalArgs);
                text = totalArgs.DisplayText;
            }
            return text;
        }

        internal object GetUnboundValue(PivotGridField field, int record, object row)
        {
            var args = new CustomFieldDataEventArgs(field, record, row);
            if (CustomUnboundFieldData != null) CustomUnboundFieldData(this, args);
            return args.Value;
        }

        internal object GetCustomSummary(PivotGridField field, PivotDrillDownDataSource drillDown, PivotAxisItem rowItem, PivotAxisItem columnItem, PivotGridData source)
        {
            var args = new PivotGridCustomSummaryEventArgs(field, drillDown, rowItem, columnItem, source);
            if (CustomSummary != null) CustomSummary(this, args);
            return args.CustomValue;
        }

        #endregion

        #region Field list

        public CustomizationForm CustomizationForm
        {
            get { return customizationForm != null && !customizationForm.IsDisposed ? customizationForm : null; }
        }

        /// <summary>Shows the field list; a ShowingCustomizationForm handler may give it a parent control.</summary>
        public void ShowCustomization()
        {
            if (customizationForm == null || customizationForm.IsDisposed) customizationForm = new CustomizationForm(this);
            var args = new CustomizationFormShowingEventArgs(customizationForm);
            if (ShowingCustomizationForm != null) ShowingCustomizationForm(this, args);
            if (args.Cancel) return;
            if (args.ParentControl != null)
            {
                if (customizationForm.Parent != args.ParentControl)
                {
                    customizationForm.TopLevel = false;
                    customizationForm.FormBorderStyle = FormBorderStyle.None;
                    customizationForm.Dock = DockStyle.Fill;
                    args.ParentControl.Controls.Add(customizationForm);
                }
            }
            else if (customizationForm.TopLevel)
            {
                Form owner = FindForm();
                if (owner != null && owner.TopLevel && customizationForm.Owner == null) customizationForm.Owner = owner;
            }
            customizationForm.RefreshLists();
            customizationForm.Show();
        }

        public void FieldsCustomization()
        {
            ShowCustomization();
        }

        public void FieldsCustomization(Control parentControl)
        {
            ShowingCustomizationForm += SetParent;
            try
            {
                parentForCustomization = parentControl;
                ShowCustomization();
            }
            finally
            {
                ShowingCustomizationForm -= SetParent;
            }
        }

        private Control parentForCustomization;

        private void SetParent(object sender, CustomizationFormShowingEventArgs e)
        {
            if (e.ParentControl == null) e.ParentControl = parentForCustomization;
        }

        public void HideCustomization()
        {
            if (customizationForm != null && !customizationForm.IsDisposed) customizationForm.Hide();
        }

        #endregion

        #region Export

        private List<ExportCell[]> GetExportRows()
        {
            EnsureCalculated();
            var rows = new List<ExportCell[]>();
            for (int r = 0; r < viewInfo.RowCount; r++)
            {
                var row = new ExportCell[viewInfo.ColumnCount];
                for (int c = 0; c < row.Length; c++)
                {
                    PivotLayoutCell cell = viewInfo.GetCell(r, c);
                    row[c] = new ExportCell(cell.Kind == PivotLayoutCellKind.Data ? cell.Value : cell.Text, cell.Text);
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>Writes the table as tab-separated text.</summary>
        public void ExportToText(string filePath)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(), new TextExportOptions());
        }

        public void ExportToText(string filePath, TextExportOptions options)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(), options ?? new TextExportOptions());
        }

        /// <summary>Writes the table as comma-separated text.</summary>
        public void ExportToCsv(string filePath)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(), new CsvExportOptions());
        }

        public void ExportToXls(string filePath)
        {
            TableExporter.WriteWorkbook(filePath, GetExportRows(), false, new XlsExportOptions());
        }

        public void ExportToXlsx(string filePath)
        {
            TableExporter.WriteWorkbook(filePath, GetExportRows(), true, new XlsxExportOptions());
        }

        #endregion

        #region Clipboard

        /// <summary>Tab-separated text of the selected cells, with the field values around them when asked.</summary>
        internal string GetSelectionText(Rectangle selection)
        {
            EnsureCalculated();
            var text = new StringBuilder();
            bool withFieldValues = OptionsBehavior.CopyToClipboardWithFieldValues;
            int headerColumns = viewInfo.HeaderColumnCount;
            int headerRows = viewInfo.HeaderRowCount;
            var lines = new List<string>();
            if (withFieldValues)
            {
                for (int r = 0; r < headerRows; r++)
                {
                    var parts = new List<string>();
                    for (int c = 0; c < headerColumns; c++) parts.Add(viewInfo.GetCell(r, c).Text);
                    for (int x = selection.Left; x < selection.Right; x++) parts.Add(viewInfo.GetCell(r, headerColumns + x).Text);
                    lines.Add(string.Join("\t", parts));
                }
            }
            for (int y = selection.Top; y < selection.Bottom; y++)
            {
                var parts = new List<string>();
                if (withFieldValues)
                {
                    for (int c = 0; c < headerColumns; c++) parts.Add(viewInfo.GetCell(headerRows + y, c).Text);
                }
                for (int x = selection.Left; x < selection.Right; x++) parts.Add(data.GetCellDisplayText(x, y));
                lines.Add(string.Join("\t", parts));
            }
            foreach (string line in lines) text.AppendLine(line);
            return text.ToString();
        }

        #endregion

        #region Chart data

        /// <summary>One row per data cell (totals left out): series from the column values, argument from the row values.</summary>
        public IList GetChartDataSource()
        {
            EnsureCalculated();
            var result = new List<PivotChartDataSourceRow>();
            int dataCount = data.DataFields.Count;
            if (dataCount == 0) return result;
            PivotGridOptionsChartDataSource options = OptionsChartDataSource;
            Rectangle selection = cells.Selection;
            bool selectionOnly = options.SelectionOnly && selection.Width > 0 && selection.Height > 0;
            var seriesNames = new List<object>();
            for (int ri = 0; ri < data.RowItems.Count; ri++)
            {
                PivotAxisItem rowItem = data.RowItems[ri];
                if (!ChartItem(rowItem, data.RowFields.Count)) continue;
                for (int ci = 0; ci < data.ColumnItems.Count; ci++)
                {
                    PivotAxisItem columnItem = data.ColumnItems[ci];
                    if (!ChartItem(columnItem, data.ColumnFields.Count)) continue;
                    for (int d = 0; d < dataCount; d++)
                    {
                        int cellColumn = ci * dataCount + d;
                        if (selectionOnly && !selection.Contains(cellColumn, ri)) continue;
                        object value = data.GetCellValue(cellColumn, ri);
                        double number;
                        if (!BoundData.TryGetDouble(value, out number)) continue;
                        object columnText = ChartAxisValue(columnItem, data.ColumnFields, true, data.DataFields[d], dataCount);
                        object rowText = ChartAxisValue(rowItem, data.RowFields, false, null, 1);
                        object series = options.ProvideDataByColumns ? columnText : rowText;
                        object argument = options.ProvideDataByColumns ? rowText : columnText;
                        if (!seriesNames.Any(s => BoundData.ValuesEqual(s, series)))
                        {
                            if (options.MaxAllowedSeriesCount > 0 && seriesNames.Count >= options.MaxAllowedSeriesCount) continue;
                            seriesNames.Add(series);
                        }
                        result.Add(new PivotChartDataSourceRow(series, argument, number));
                    }
                }
            }
            return result;
        }

        private static bool ChartItem(PivotAxisItem item, int fieldCount)
        {
            return fieldCount == 0 ? item.ValueType == PivotGridValueType.GrandTotal : item.ValueType == PivotGridValueType.Value;
        }

        private object ChartAxisValue(PivotAxisItem item, IList<PivotGridField> axisFields, bool isColumn, PivotGridField dataField, int dataCount)
        {
            bool displayText = OptionsChartDataSource.FieldValuesProvideMode == PivotChartFieldValuesProvideMode.DisplayText;
            var parts = new List<string>();
            object single = null;
            for (int level = 0; level < item.Values.Length; level++)
            {
                parts.Add(GetFieldValueText(axisFields[level], item.Values[level], PivotGridValueType.Value, isColumn));
                single = item.Values[level];
            }
            if (item.Values.Length == 0 && dataField == null) parts.Add(GetGrandTotalText());
            if (dataField != null && (dataCount > 1 || item.Values.Length == 0)) parts.Add(dataField.HeaderDisplayText);
            if (!displayText && parts.Count == 1 && item.Values.Length == 1) return single;
            return string.Join(" | ", parts);
        }

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            return GetChartDataSource();
        }

        #endregion

        #region Drawing and mouse

        private void Canvas_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                var args = new PopupMenuShowingEventArgs(e.Location);
                if (PopupMenuShowing != null) PopupMenuShowing(this, args);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control && e.KeyCode == Keys.C) cells.CopySelectionToClipboard();
        }

        private TableCellStyle GetDataCellStyle(int columnIndex, int rowIndex)
        {
            long key = ((long)rowIndex << 32) | (uint)columnIndex;
            TableCellStyle style;
            if (cellStyles.TryGetValue(key, out style)) return style;
            // The handler gets the cell's appearance as drawn, so its font is the control's font.
            var appearance = new AppearanceObject();
            appearance.Assign(Appearance.Cell);
            if (appearance.Font == null) appearance.Font = Font;
            Font before = appearance.Font;
            var args = new PivotCustomAppearanceEventArgs(data, columnIndex, rowIndex, appearance);
            if (CustomAppearance != null) CustomAppearance(this, args);
            appearance = args.Appearance ?? appearance;
            style = new TableCellStyle
            {
                BackColor = appearance.BackColor,
                ForeColor = appearance.ForeColor,
                Font = appearance.Font != before ? appearance.Font : null
            };
            cellStyles[key] = style;
            return style;
        }

        /// <summary>The laid-out cross table as the painter's table.</summary>
        private sealed class LayoutTable : ITableSource
        {
            private readonly PivotGridControl owner;

            public LayoutTable(PivotGridControl owner)
            {
                this.owner = owner;
            }

            public int TableRowCount
            {
                get { return owner.ViewInfo.RowCount; }
            }

            public int TableColumnCount
            {
                get { return owner.ViewInfo.ColumnCount; }
            }

            public int HeaderRowCount
            {
                get { return owner.ViewInfo.HeaderRowCount; }
            }

            public int HeaderColumnCount
            {
                get { return owner.ViewInfo.HeaderColumnCount; }
            }

            public string GetCellText(int row, int column)
            {
                return owner.ViewInfo.GetCell(row, column).Text;
            }

            public void GetCellStyle(int row, int column, TableCellStyle style)
            {
                PivotGridViewInfo info = owner.ViewInfo;
                if (row < info.HeaderRowCount || column < info.HeaderColumnCount) return;
                int cellColumn = column - info.HeaderColumnCount;
                int cellRow = row - info.HeaderRowCount;
                style.RightAlign = true;
                TableCellStyle custom = owner.GetDataCellStyle(cellColumn, cellRow);
                if (!custom.BackColor.IsEmpty) style.BackColor = custom.BackColor;
                if (!custom.ForeColor.IsEmpty) style.ForeColor = custom.ForeColor;
                if (custom.Font != null) style.Font = custom.Font;
                style.Selected = owner.cells.Selection.Contains(cellColumn, cellRow);
            }

            public void CellClicked(int row, int column, bool shift)
            {
                PivotGridViewInfo info = owner.ViewInfo;
                if (row < info.HeaderRowCount || column < info.HeaderColumnCount) return;
                owner.cells.SelectCell(column - info.HeaderColumnCount, row - info.HeaderRowCount, shift);
            }
        }

        #endregion

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }
    }

    /// <summary>The data cells of a pivot grid: their count, the selection and copying.</summary>
    public class PivotGridCells
    {
        private readonly PivotGridControl owner;
        private Rectangle selection;
        private Point anchor;

        internal PivotGridCells(PivotGridControl owner)
        {
            this.owner = owner;
        }

        public int ColumnCount
        {
            get { return owner.Data.ColumnCount; }
        }

        public int RowCount
        {
            get { return owner.Data.RowCount; }
        }

        /// <summary>Selected cells: X and Width count cell columns, Y and Height cell rows.</summary>
        public Rectangle Selection
        {
            get { return selection; }
            set
            {
                selection = value;
                ClampSelection();
                owner.SelectionChanged();
            }
        }

        public Point FocusedCell
        {
            get { return anchor; }
        }

        public PivotCellEventArgs GetCellInfo(int columnIndex, int rowIndex)
        {
            return new PivotCellEventArgs(owner.Data, columnIndex, rowIndex);
        }

        internal void ClearSelection()
        {
            selection = Rectangle.Empty;
        }

        internal void ClampSelection()
        {
            Rectangle bounds = new Rectangle(0, 0, owner.Data.ColumnCount, owner.Data.RowCount);
            selection = Rectangle.Intersect(selection, bounds);
        }

        internal void SelectCell(int column, int row, bool extend)
        {
            if (!extend) anchor = new Point(column, row);
            int left = Math.Min(anchor.X, column);
            int top = Math.Min(anchor.Y, row);
            Selection = new Rectangle(left, top, Math.Abs(anchor.X - column) + 1, Math.Abs(anchor.Y - row) + 1);
        }

        /// <summary>Puts the selected cells on the clipboard as tab-separated text.</summary>
        public void CopySelectionToClipboard()
        {
            if (selection.Width <= 0 || selection.Height <= 0) return;
            string text = owner.GetSelectionText(selection);
            if (!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
        }
    }
}
