// Stand-in for the UI suite's pivot grid fields: a field bound to one member of the data source
// rows, placed in the row, column, data or filter area, with its summary type and filter values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridField
    {
        private PivotArea area;
        private bool visible = true;
        private string caption;
        private PivotSummaryType summaryType = PivotSummaryType.Sum;
        private PivotSortOrder sortOrder = PivotSortOrder.Ascending;
        private UnboundColumnType unboundType = UnboundColumnType.Bound;
        private string fieldName;
        private readonly FormatInfo cellFormat = new FormatInfo();
        private readonly FormatInfo valueFormat = new FormatInfo();
        private readonly PivotGridFieldFilterValues filterValues;

        public PivotGridField()
        {
            filterValues = new PivotGridFieldFilterValues(this);
            AllowedAreas = PivotGridAllowedAreas.All;
        }

        public PivotGridField(string fieldName, PivotArea area)
            : this()
        {
            this.fieldName = fieldName;
            this.area = area;
        }

        internal PivotGridControl Owner { get; set; }

        /// <summary>Order stamp within the area: a field moved into an area goes to its end.</summary>
        internal long AreaStamp { get; set; }

        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>Member of the data source rows that the field reads.</summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; Changed(); }
        }

        public string Caption
        {
            get { return caption ?? string.Empty; }
            set { caption = value; Changed(); }
        }

        /// <summary>Header text: the caption, or the field name when no caption is set.</summary>
        public string HeaderDisplayText
        {
            get { return string.IsNullOrEmpty(caption) ? fieldName : caption; }
        }

        /// <summary>
        /// This stub orders fields within an area by an internal stamp and has no public AreaIndex,
        /// unlike DevExpress, whose fields expose AreaIndex to read or set a field's position
        /// within its area.
        /// </summary>
        public PivotArea Area
        {
            get { return area; }
            set
            {
                if (area == value) return;
                area = value;
                if (Owner != null) Owner.FieldAreaMoved(this);
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                Changed();
            }
        }

        public PivotGridAllowedAreas AllowedAreas { get; set; }

        public FormatInfo CellFormat
        {
            get { return cellFormat; }
        }

        public FormatInfo ValueFormat
        {
            get { return valueFormat; }
        }

        public PivotSummaryType SummaryType
        {
            get { return summaryType; }
            set { summaryType = value; Changed(); }
        }

        public PivotSortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; Changed(); }
        }

        /// <summary>Bound reads the row member; other types take the value from CustomUnboundFieldData.</summary>
        public UnboundColumnType UnboundType
        {
            get { return unboundType; }
            set { unboundType = value; Changed(); }
        }

        public int Width { get; set; } = 100;

        public PivotGridFieldFilterValues FilterValues
        {
            get { return filterValues; }
        }

        public int Index
        {
            get { return Owner == null ? -1 : Owner.Fields.IndexOf(this); }
        }

        /// <summary>True when the area is among the allowed areas.</summary>
        public bool IsAreaAllowed(PivotArea target)
        {
            PivotGridAllowedAreas flag;
            switch (target)
            {
                case PivotArea.RowArea: flag = PivotGridAllowedAreas.RowArea; break;
                case PivotArea.ColumnArea: flag = PivotGridAllowedAreas.ColumnArea; break;
                case PivotArea.DataArea: flag = PivotGridAllowedAreas.DataArea; break;
                default: flag = PivotGridAllowedAreas.FilterArea; break;
            }
            return (AllowedAreas & flag) == flag;
        }

        internal void Changed()
        {
            if (Owner != null) Owner.LayoutChanged();
        }

        public override string ToString()
        {
            return HeaderDisplayText;
        }
    }

    /// <summary>The values a field's filter lists, and whether they are kept or removed.</summary>
    public class PivotGridFieldFilterValues : IEnumerable<object>
    {
        private readonly PivotGridField owner;
        private readonly List<object> values = new List<object>();
        private PivotFilterType filterType = PivotFilterType.Excluded;

        internal PivotGridFieldFilterValues(PivotGridField field)
        {
            this.owner = field;
        }

        public PivotFilterType FilterType
        {
            get { return filterType; }
            set { filterType = value; owner.Changed(); }
        }

        public int Count
        {
            get { return values.Count; }
        }

        /// <summary>True when the list filters anything: an empty list keeps every row.</summary>
        public bool HasFilter
        {
            get { return values.Count > 0; }
        }

        public object[] Values
        {
            get { return values.ToArray(); }
            set
            {
                values.Clear();
                if (value != null) values.AddRange(value);
                owner.Changed();
            }
        }

        public void Add(object value)
        {
            values.Add(value);
            owner.Changed();
        }

        public void AddRange(IEnumerable<object> range)
        {
            values.AddRange(range);
            owner.Changed();
        }

        public bool Remove(object value)
        {
            int index = values.FindIndex(v => DevExpress.Data.Utils.BoundData.ValuesEqual(v, value));
            if (index < 0) return false;
            values.RemoveAt(index);
            owner.Changed();
            return true;
        }

        public void Clear()
        {
            values.Clear();
            owner.Changed();
        }

        public bool Contains(object value)
        {
            return values.Any(v => DevExpress.Data.Utils.BoundData.ValuesEqual(v, value));
        }

        public void SetValues(object[] newValues, PivotFilterType type)
        {
            values.Clear();
            if (newValues != null) values.AddRange(newValues);
            filterType = type;
            owner.Changed();
        }

        /// <summary>Whether a row with this field value passes the filter.</summary>
        public bool Passes(object value)
        {
            if (values.Count == 0) return true;
            bool listed = Contains(value);
            return filterType == PivotFilterType.Included ? listed : !listed;
        }

        public IEnumerator<object> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PivotGridFieldCollection : IEnumerable<PivotGridField>
    {
        private readonly PivotGridControl owner;
        private readonly List<PivotGridField> fields = new List<PivotGridField>();

        internal PivotGridFieldCollection(PivotGridControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return fields.Count; }
        }

        public PivotGridField this[int index]
        {
            get { return fields[index]; }
        }

        /// <summary>Field with this name or field name, or null.</summary>
        public PivotGridField this[string name]
        {
            get { return fields.Find(f => f.Name == name) ?? fields.Find(f => f.FieldName == name); }
        }

        public PivotGridField Add(PivotGridField field)
        {
            field.Owner = owner;
            field.AreaStamp = owner.NextAreaStamp();
            fields.Add(field);
            owner.LayoutChanged();
            return field;
        }

        public PivotGridField Add(string fieldName, PivotArea area)
        {
            return Add(new PivotGridField(fieldName, area));
        }

        public void AddRange(PivotGridField[] range)
        {
            foreach (PivotGridField field in range) Add(field);
        }

        public void Remove(PivotGridField field)
        {
            if (fields.Remove(field))
            {
                field.Owner = null;
                owner.LayoutChanged();
            }
        }

        public void Clear()
        {
            foreach (PivotGridField field in fields) field.Owner = null;
            fields.Clear();
            owner.LayoutChanged();
        }

        public int IndexOf(PivotGridField field)
        {
            return fields.IndexOf(field);
        }

        public bool Contains(PivotGridField field)
        {
            return fields.Contains(field);
        }

        /// <summary>Visible fields of an area in their area order.</summary>
        public List<PivotGridField> GetFieldsByArea(PivotArea area)
        {
            return fields.Where(f => f.Visible && f.Area == area).OrderBy(f => f.AreaStamp).ToList();
        }

        public IEnumerator<PivotGridField> GetEnumerator()
        {
            return fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
