// Stand-in for the UI suite's pivot grid data engine: computes the cross table from the rows bound
// to a pivot grid: filters the rows by the fields' filter values, groups them by the row and column
// fields (with totals and grand totals) and summarises the data fields in each cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.PivotGrid;
using DevExpress.Data.Utils;

namespace DevExpress.XtraPivotGrid.Data
{
    /// <summary>One row or one column of the cross table: a path of field values, a total or the grand total.</summary>
    public sealed class PivotAxisItem
    {
        internal PivotAxisItem(object[] values, PivotGridValueType valueType, List<int> records)
        {
            Values = values;
            ValueType = valueType;
            Records = records;
        }

        /// <summary>Field values from the outermost field inwards; empty for the grand total.</summary>
        public object[] Values { get; private set; }
        public PivotGridValueType ValueType { get; private set; }
        internal List<int> Records { get; private set; }
    }

    /// <summary>Rows of the data source that fall in one cell.</summary>
    public class PivotDrillDownDataSource : IEnumerable<PivotDrillDownDataRow>
    {
        private readonly PivotGridData data;
        private readonly List<int> records;

        internal PivotDrillDownDataSource(PivotGridData data, List<int> records)
        {
            this.data = data;
            this.records = records;
        }

        public int RowCount
        {
            get { return records.Count; }
        }

        public PivotDrillDownDataRow this[int index]
        {
            get { return new PivotDrillDownDataRow(data, records[index]); }
        }

        public object GetValue(int rowIndex, string fieldName)
        {
            return this[rowIndex][fieldName];
        }

        public object GetValue(int rowIndex, PivotGridField field)
        {
            return this[rowIndex][field];
        }

        public IEnumerator<PivotDrillDownDataRow> GetEnumerator()
        {
            foreach (int record in records) yield return new PivotDrillDownDataRow(data, record);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PivotDrillDownDataRow
    {
        private readonly PivotGridData data;

        internal PivotDrillDownDataRow(PivotGridData data, int record)
        {
            this.data = data;
            ListSourceRowIndex = record;
        }

        public int ListSourceRowIndex { get; private set; }

        /// <summary>Value of a row member, or of the field with that name.</summary>
        public object this[string fieldName]
        {
            get
            {
                PivotGridField field = data.FindField(fieldName);
                return field != null ? data.GetRecordValue(field, ListSourceRowIndex) : BoundData.GetValue(data.GetRecord(ListSourceRowIndex), fieldName);
            }
        }

        public object this[PivotGridField field]
        {
            get { return data.GetRecordValue(field, ListSourceRowIndex); }
        }
    }

    /// <summary>The cross table of a pivot grid, computed from its data source and fields.</summary>
    public class PivotGridData
    {
        private readonly PivotGridControl owner;
        private IList rows;
        private readonly Dictionary<PivotGridField, object[]> valueCache = new Dictionary<PivotGridField, object[]>();
        private readonly Dictionary<PivotGridField, bool[]> valueRead = new Dictionary<PivotGridField, bool[]>();
        private object[][] cells = new object[0][];
        private List<int>[][] cellRecords = new List<int>[0][];

        public PivotGridData(PivotGridControl owner)
        {
            this.owner = owner;
            RowFields = new List<PivotGridField>();
            ColumnFields = new List<PivotGridField>();
            DataFields = new List<PivotGridField>();
            RowItems = new List<PivotAxisItem>();
            ColumnItems = new List<PivotAxisItem>();
        }

        public IList<PivotGridField> RowFields { get; private set; }
        public IList<PivotGridField> ColumnFields { get; private set; }
        public IList<PivotGridField> DataFields { get; private set; }
        public IList<PivotAxisItem> RowItems { get; private set; }
        public IList<PivotAxisItem> ColumnItems { get; private set; }

        /// <summary>Number of data cell columns: one per column item and data field.</summary>
        public int ColumnCount
        {
            get { return ColumnItems.Count * Math.Max(1, DataFields.Count); }
        }

        public int RowCount
        {
            get { return RowItems.Count; }
        }

        internal object GetRecord(int record)
        {
            return rows[record];
        }

        internal PivotGridField FindField(string name)
        {
            return owner.Fields.FirstOrDefault(f => f.Name == name) ?? owner.Fields.FirstOrDefault(f => f.FieldName == name);
        }

        /// <summary>Value of a field in one data source row; unbound fields ask CustomUnboundFieldData.</summary>
        public object GetRecordValue(PivotGridField field, int record)
        {
            object[] values;
            bool[] read;
            if (!valueCache.TryGetValue(field, out values))
            {
                values = new object[rows.Count];
                read = new bool[rows.Count];
                valueCache[field] = values;
                valueRead[field] = read;
            }
            read = valueRead[field];
            if (!read[record])
            {
                object row = rows[record];
                values[record] = field.UnboundType == UnboundColumnType.Bound
                    ? BoundData.GetValue(row, field.FieldName)
                    : owner.GetUnboundValue(field, record, row);
                read[record] = true;
            }
            return values[record];
        }

        /// <summary>Computes the cross table again from the current rows and fields.</summary>
        public void Calculate()
        {
            rows = BoundData.GetList(owner.DataSource);
            valueCache.Clear();
            valueRead.Clear();
            RowFields = owner.Fields.GetFieldsByArea(PivotArea.RowArea);
            ColumnFields = owner.Fields.GetFieldsByArea(PivotArea.ColumnArea);
            DataFields = owner.Fields.GetFieldsByArea(PivotArea.DataArea);
            RowItems = new List<PivotAxisItem>();
            ColumnItems = new List<PivotAxisItem>();
            cells = new object[0][];
            cellRecords = new List<int>[0][];
            if (rows == null) return;

            // Every field's filter applies, whatever its area and visibility.
            List<PivotGridField> filtered = owner.Fields.Where(f => f.FilterValues.HasFilter).ToList();
            var records = new List<int>();
            for (int r = 0; r < rows.Count; r++)
            {
                if (filtered.All(f => f.FilterValues.Passes(GetRecordValue(f, r)))) records.Add(r);
            }

            RowItems = BuildAxis(RowFields, records, owner.OptionsView.ShowRowTotals, owner.OptionsView.ShowRowGrandTotals);
            ColumnItems = BuildAxis(ColumnFields, records, owner.OptionsView.ShowColumnTotals, owner.OptionsView.ShowColumnGrandTotals);

            List<int>[] rowItemsOfRecord = ItemsOfRecords(RowItems);
            List<int>[] columnItemsOfRecord = ItemsOfRecords(ColumnItems);
            cellRecords = new List<int>[RowItems.Count][];
            for (int i = 0; i < RowItems.Count; i++) cellRecords[i] = new List<int>[ColumnItems.Count];
            foreach (int record in records)
            {
                foreach (int ri in rowItemsOfRecord[record])
                {
                    foreach (int ci in columnItemsOfRecord[record])
                    {
                        List<int> list = cellRecords[ri][ci];
                        if (list == null) cellRecords[ri][ci] = list = new List<int>();
                        list.Add(record);
                    }
                }
            }

            int dataCount = DataFields.Count;
            cells = new object[RowItems.Count][];
            for (int ri = 0; ri < RowItems.Count; ri++)
            {
                cells[ri] = new object[ColumnItems.Count * Math.Max(1, dataCount)];
                for (int ci = 0; ci < ColumnItems.Count; ci++)
                {
                    List<int> inCell = cellRecords[ri][ci];
                    if (inCell == null) continue;
                    for (int d = 0; d < dataCount; d++)
                    {
                        cells[ri][ci * dataCount + d] = Summarize(DataFields[d], inCell, RowItems[ri], ColumnItems[ci]);
                    }
                }
            }
        }

        private List<int>[] ItemsOfRecords(IList<PivotAxisItem> items)
        {
            var result = new List<int>[rows.Count];
            for (int r = 0; r < rows.Count; r++) result[r] = new List<int>();
            for (int i = 0; i < items.Count; i++)
            {
                foreach (int record in items[i].Records) result[record].Add(i);
            }
            return result;
        }

        /// <summary>Groups nested by the fields, each outer group followed by its total, then the grand total.</summary>
        private List<PivotAxisItem> BuildAxis(IList<PivotGridField> fields, List<int> records, bool showTotals, bool showGrandTotal)
        {
            var items = new List<PivotAxisItem>();
            if (fields.Count > 0) AddGroups(items, fields, 0, new object[0], records, showTotals);
            if (showGrandTotal || fields.Count == 0)
                items.Add(new PivotAxisItem(new object[0], PivotGridValueType.GrandTotal, records));
            return items;
        }

        private void AddGroups(List<PivotAxisItem> items, IList<PivotGridField> fields, int level, object[] path, List<int> records, bool showTotals)
        {
            PivotGridField field = fields[level];
            var groups = new Dictionary<object, List<int>>();
            var keys = new List<object>();
            var firstValues = new Dictionary<object, object>();
            foreach (int record in records)
            {
                object value = GetRecordValue(field, record);
                object key = GroupKey(value);
                List<int> group;
                if (!groups.TryGetValue(key, out group))
                {
                    groups[key] = group = new List<int>();
                    keys.Add(key);
                    firstValues[key] = value;
                }
                group.Add(record);
            }
            List<object> ordered = keys.Select(k => firstValues[k]).ToList();
            ordered.Sort(BoundData.Compare);
            if (field.SortOrder == PivotSortOrder.Descending) ordered.Reverse();
            foreach (object value in ordered)
            {
                List<int> group = groups[GroupKey(value)];
                var groupPath = new object[level + 1];
                Array.Copy(path, groupPath, level);
                groupPath[level] = value;
                if (level == fields.Count - 1)
                {
                    items.Add(new PivotAxisItem(groupPath, PivotGridValueType.Value, group));
                }
                else
                {
                    AddGroups(items, fields, level + 1, groupPath, group, showTotals);
                    if (showTotals) items.Add(new PivotAxisItem(groupPath, PivotGridValueType.Total, group));
                }
            }
        }

        private static readonly object NullKey = new object();

        private static object GroupKey(object value)
        {
            if (value == null || value is DBNull) return NullKey;
            if (value is Enum) return value;
            double number;
            if (BoundData.TryGetDouble(value, out number)) return number;
            return value;
        }

        private object Summarize(PivotGridField field, List<int> records, PivotAxisItem rowItem, PivotAxisItem columnItem)
        {
            if (field.SummaryType == PivotSummaryType.Custom)
            {
                return owner.GetCustomSummary(field, new PivotDrillDownDataSource(this, records), rowItem, columnItem, this);
            }
            var values = new List<object>();
            foreach (int record in records)
            {
                object value = GetRecordValue(field, record);
                if (value != null && !(value is DBNull)) values.Add(value);
            }
            if (field.SummaryType == PivotSummaryType.Count) return values.Count;
            if (field.SummaryType == PivotSummaryType.Min || field.SummaryType == PivotSummaryType.Max)
            {
                if (values.Count == 0) return null;
                object best = values[0];
                foreach (object value in values)
                {
                    int order = BoundData.Compare(value, best);
                    if (field.SummaryType == PivotSummaryType.Min ? order < 0 : order > 0) best = value;
                }
                return best;
            }
            bool allDecimal = values.Count > 0 && values.All(v => v is decimal);
            var numbers = new List<double>();
            foreach (object value in values)
            {
                double number;
                if (BoundData.TryGetDouble(value, out number)) numbers.Add(number);
            }
            if (numbers.Count == 0) return null;
            switch (field.SummaryType)
            {
                case PivotSummaryType.Sum:
                    if (allDecimal) return values.Cast<decimal>().Sum();
                    return numbers.Sum();
                case PivotSummaryType.Average:
                    if (allDecimal) return values.Cast<decimal>().Average();
                    return numbers.Average();
                case PivotSummaryType.StdDev:
                    return numbers.Count < 2 ? (object)null : Math.Sqrt(Variance(numbers, true));
                case PivotSummaryType.StdDevp:
                    return Math.Sqrt(Variance(numbers, false));
                case PivotSummaryType.Var:
                    return numbers.Count < 2 ? (object)null : Variance(numbers, true);
                case PivotSummaryType.Varp:
                    return Variance(numbers, false);
            }
            return null;
        }

        private static double Variance(List<double> numbers, bool sample)
        {
            double mean = numbers.Average();
            double squares = numbers.Sum(n => (n - mean) * (n - mean));
            return squares / (sample ? numbers.Count - 1 : numbers.Count);
        }

        public PivotAxisItem GetColumnItem(int columnIndex)
        {
            return ColumnItems[columnIndex / Math.Max(1, DataFields.Count)];
        }

        /// <summary>Data field of a cell column, or null when the grid has no data fields.</summary>
        public PivotGridField GetDataField(int columnIndex)
        {
            if (DataFields.Count == 0) return null;
            return DataFields[columnIndex % DataFields.Count];
        }

        public object GetCellValue(int columnIndex, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= cells.Length) return null;
            object[] row = cells[rowIndex];
            return columnIndex >= 0 && columnIndex < row.Length ? row[columnIndex] : null;
        }

        /// <summary>Cell value formatted by its data field's cell format.</summary>
        public string GetCellDisplayText(int columnIndex, int rowIndex)
        {
            PivotGridField field = GetDataField(columnIndex);
            object value = GetCellValue(columnIndex, rowIndex);
            return field == null ? BoundData.Format(value, null) : field.CellFormat.GetDisplayText(value);
        }

        internal List<int> GetCellRecords(int columnIndex, int rowIndex)
        {
            int ci = columnIndex / Math.Max(1, DataFields.Count);
            return cellRecords[rowIndex][ci] ?? new List<int>();
        }

        internal object GetFieldValueOfCell(PivotGridField field, int columnIndex, int rowIndex)
        {
            int level = RowFields.IndexOf(field);
            if (level >= 0)
            {
                object[] path = RowItems[rowIndex].Values;
                return level < path.Length ? path[level] : null;
            }
            level = ColumnFields.IndexOf(field);
            if (level >= 0)
            {
                object[] path = GetColumnItem(columnIndex).Values;
                return level < path.Length ? path[level] : null;
            }
            return null;
        }

        internal PivotGridField GetAxisField(PivotAxisItem item, bool row)
        {
            IList<PivotGridField> fields = row ? RowFields : ColumnFields;
            return item.Values.Length == 0 ? null : fields[item.Values.Length - 1];
        }
    }
}
