// Stand-in for the UI suite's pivot grid view info: lays the computed cross table out as a plain
// table of texts (column field values on top, row field values at the left, data cells below),
// which the control draws, copies and exports.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Utils;
using DevExpress.XtraPivotGrid.Data;

namespace DevExpress.XtraPivotGrid.ViewInfo
{
    /// <summary>
    /// Calculate fills two arrays: header rows, sized to the row fields on the left and the data
    /// columns on the right, and one row-header array per row item. GetCell reads headers from
    /// those arrays and builds each data cell fresh from the data on every call, so Calculate has
    /// to run again after the cross table changes, or the headers go stale. A group label appears
    /// only on the first item of its group: AxisTexts uses SamePrefix to give null for the later
    /// items, and those cells stay blank. Each column item's label sits at its first column of
    /// perItem columns, and the data-field captions go on the last header row.
    /// </summary>
    public enum PivotLayoutCellKind
    {
        Corner,
        ColumnValue,
        RowValue,
        Data
    }

    /// <summary>One cell of the laid-out table.</summary>
    public sealed class PivotLayoutCell
    {
        internal static readonly PivotLayoutCell Empty = new PivotLayoutCell(PivotLayoutCellKind.Corner, null, string.Empty);

        internal PivotLayoutCell(PivotLayoutCellKind kind, object value, string text)
        {
            Kind = kind;
            Value = value;
            Text = text ?? string.Empty;
        }

        public PivotLayoutCellKind Kind { get; private set; }
        public object Value { get; private set; }
        public string Text { get; private set; }
        /// <summary>For header cells, whether the header belongs to a total or the grand total.</summary>
        public PivotGridValueType ValueType { get; internal set; }
    }

    public class PivotGridViewInfo
    {
        private readonly PivotGridControl owner;
        private readonly PivotGridData data;
        private PivotLayoutCell[][] headerRows = new PivotLayoutCell[0][];
        private PivotLayoutCell[][] rowHeaders = new PivotLayoutCell[0][];

        public PivotGridViewInfo(PivotGridControl owner, PivotGridData data)
        {
            this.owner = owner;
            this.data = data;
        }

        public int HeaderRowCount { get; private set; }
        public int HeaderColumnCount { get; private set; }

        public int RowCount
        {
            get { return data.RowItems.Count == 0 && data.ColumnItems.Count == 0 ? 0 : HeaderRowCount + data.RowCount; }
        }

        public int ColumnCount
        {
            get { return RowCount == 0 ? 0 : HeaderColumnCount + data.ColumnCount; }
        }

        /// <summary>Lays the current cross table out again.</summary>
        public void Calculate()
        {
            int rowFieldCount = data.RowFields.Count;
            int columnFieldCount = data.ColumnFields.Count;
            int dataCount = data.DataFields.Count;
            HeaderColumnCount = Math.Max(1, rowFieldCount);
            HeaderRowCount = Math.Max(1, columnFieldCount + (dataCount > 1 ? 1 : 0));

            headerRows = new PivotLayoutCell[HeaderRowCount][];
            int cellColumns = data.ColumnCount;
            for (int r = 0; r < HeaderRowCount; r++)
            {
                headerRows[r] = new PivotLayoutCell[HeaderColumnCount + cellColumns];
                for (int c = 0; c < headerRows[r].Length; c++) headerRows[r][c] = PivotLayoutCell.Empty;
            }
            // Corner: column field captions above, row field captions on the last header row.
            for (int level = 0; level < columnFieldCount && level < HeaderRowCount - 1; level++)
                headerRows[level][HeaderColumnCount - 1] = new PivotLayoutCell(PivotLayoutCellKind.Corner, null, data.ColumnFields[level].HeaderDisplayText);
            for (int level = 0; level < rowFieldCount; level++)
                headerRows[HeaderRowCount - 1][level] = new PivotLayoutCell(PivotLayoutCellKind.Corner, null, data.RowFields[level].HeaderDisplayText);

            int perItem = Math.Max(1, dataCount);
            for (int ci = 0; ci < data.ColumnItems.Count; ci++)
            {
                PivotAxisItem item = data.ColumnItems[ci];
                PivotAxisItem previous = ci > 0 ? data.ColumnItems[ci - 1] : null;
                string[] texts = AxisTexts(item, previous, data.ColumnFields, true);
                for (int level = 0; level < texts.Length; level++)
                {
                    if (texts[level] == null) continue;
                    headerRows[level][HeaderColumnCount + ci * perItem] = new PivotLayoutCell(PivotLayoutCellKind.ColumnValue, LevelValue(item, level), texts[level]) { ValueType = item.ValueType };
                }
                for (int d = 0; d < dataCount; d++)
                {
                    bool captionRow = dataCount > 1 || columnFieldCount == 0;
                    if (!captionRow) break;
                    int row = HeaderRowCount - 1;
                    headerRows[row][HeaderColumnCount + ci * perItem + d] =
                        new PivotLayoutCell(PivotLayoutCellKind.ColumnValue, null, ColumnDataCaption(item, data.DataFields[d], dataCount, columnFieldCount)) { ValueType = item.ValueType };
                }
            }

            rowHeaders = new PivotLayoutCell[data.RowItems.Count][];
            for (int ri = 0; ri < data.RowItems.Count; ri++)
            {
                PivotAxisItem item = data.RowItems[ri];
                PivotAxisItem previous = ri > 0 ? data.RowItems[ri - 1] : null;
                string[] texts = AxisTexts(item, previous, data.RowFields, false);
                rowHeaders[ri] = new PivotLayoutCell[HeaderColumnCount];
                for (int c = 0; c < HeaderColumnCount; c++)
                {
                    rowHeaders[ri][c] = c < texts.Length && texts[c] != null
                        ? new PivotLayoutCell(PivotLayoutCellKind.RowValue, LevelValue(item, c), texts[c]) { ValueType = item.ValueType }
                        : new PivotLayoutCell(PivotLayoutCellKind.RowValue, null, string.Empty) { ValueType = item.ValueType };
                }
            }
        }

        private static object LevelValue(PivotAxisItem item, int level)
        {
            return level < item.Values.Length ? item.Values[level] : null;
        }

        private string ColumnDataCaption(PivotAxisItem item, PivotGridField dataField, int dataCount, int columnFieldCount)
        {
            if (columnFieldCount == 0 || item.ValueType != PivotGridValueType.GrandTotal || dataCount > 1)
                return dataField.HeaderDisplayText;
            return owner.GetGrandTotalText();
        }

        /// <summary>Texts per level of an axis item; null where the previous item already shows the same group.</summary>
        private string[] AxisTexts(PivotAxisItem item, PivotAxisItem previous, IList<PivotGridField> fields, bool isColumn)
        {
            var texts = new string[Math.Max(1, item.Values.Length)];
            if (item.ValueType == PivotGridValueType.GrandTotal)
            {
                texts[0] = fields.Count == 0 && isColumn ? null : owner.GetGrandTotalText();
                return texts;
            }
            for (int level = 0; level < item.Values.Length; level++)
            {
                bool last = level == item.Values.Length - 1;
                if (item.ValueType == PivotGridValueType.Total && last)
                {
                    texts[level] = owner.GetFieldValueText(fields[level], item.Values[level], PivotGridValueType.Total, isColumn);
                    continue;
                }
                if (previous != null && SamePrefix(item, previous, level)) continue;
                texts[level] = owner.GetFieldValueText(fields[level], item.Values[level], PivotGridValueType.Value, isColumn);
            }
            return texts;
        }

        private static bool SamePrefix(PivotAxisItem item, PivotAxisItem previous, int level)
        {
            if (previous.ValueType == PivotGridValueType.Total && previous.Values.Length - 1 <= level) return false;
            if (previous.Values.Length <= level) return false;
            for (int l = 0; l <= level; l++)
            {
                if (!BoundData.ValuesEqual(item.Values[l], previous.Values[l])) return false;
            }
            return true;
        }

        /// <summary>Cell of the laid-out table: header rows first, row headers at the left.</summary>
        public PivotLayoutCell GetCell(int row, int column)
        {
            if (row < HeaderRowCount) return headerRows[row][column];
            int dataRow = row - HeaderRowCount;
            if (column < HeaderColumnCount) return rowHeaders[dataRow][column];
            int dataColumn = column - HeaderColumnCount;
            return new PivotLayoutCell(PivotLayoutCellKind.Data, data.GetCellValue(dataColumn, dataRow), data.GetCellDisplayText(dataColumn, dataRow))
            {
                ValueType = data.RowItems[dataRow].ValueType
            };
        }
    }
}
