// Stand-in for the UI suite's vertical grid rows: category rows and editor rows, each with the
// field name it shows, its caption, format and editor, and its child rows.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        private readonly BaseRow row;
        private RepositoryItem rowEdit;

        internal RowProperties(BaseRow row)
        {
            this.row = row;
            Format = new FormatInfo();
            Format.Changed += (s, e) => row.Changed();
        }

        /// <summary>Member of the selected object the row shows; "Parent.Child" for a nested member.</summary>
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public FormatInfo Format { get; private set; }
        /// <summary>
        /// ReadOnly is only stored; this stub never edits values, so it has no effect. In the
        /// suite's grid, it blocks in-place editing of the row.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>Editor that shows and edits the row's value; null uses the default editor.</summary>
        public RepositoryItem RowEdit
        {
            get { return rowEdit; }
            set
            {
                rowEdit = value;
                row.Changed();
            }
        }

        public object Value
        {
            get { return row.Grid == null ? null : row.Grid.GetCellValue(row); }
        }
    }

    public abstract class BaseRow
    {
        private readonly VGridRows childRows;

        protected BaseRow()
        {
            Properties = new RowProperties(this);
            childRows = new VGridRows(null, this);
            Visible = true;
            Expanded = true;
        }

        public string Name { get; set; }
        public RowProperties Properties { get; private set; }
        public bool Visible { get; set; }
        public bool Expanded { get; set; }
        public object Tag { get; set; }

        public VGridRows ChildRows
        {
            get { return childRows; }
        }

        public bool HasChildren
        {
            get { return childRows.Count > 0; }
        }

        public BaseRow ParentRow { get; internal set; }

        public int Level
        {
            get { return ParentRow == null ? 0 : ParentRow.Level + 1; }
        }

        internal VGridControlBase OwnGrid { get; set; }

        public VGridControlBase Grid
        {
            get { return ParentRow != null ? ParentRow.Grid : OwnGrid; }
        }

        /// <summary>Property the row was made for, when the grid made it from an object.</summary>
        internal PropertyDescriptor Descriptor { get; set; }

        internal string GetCaption()
        {
            return string.IsNullOrEmpty(Properties.Caption) ? Properties.FieldName : Properties.Caption;
        }

        internal void Changed()
        {
            if (Grid != null) Grid.LayoutChanged();
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    /// <summary>A row showing the value of one field.</summary>
    public class EditorRow : BaseRow
    {
        public EditorRow()
        {
        }

        public EditorRow(string fieldName)
        {
            Properties.FieldName = fieldName;
            Name = fieldName;
        }
    }

    /// <summary>A row grouping the rows of one category.</summary>
    public class CategoryRow : BaseRow
    {
        public CategoryRow()
        {
        }

        public CategoryRow(string caption)
        {
            Properties.Caption = caption;
            Name = caption;
        }
    }

    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> rows = new List<BaseRow>();
        private readonly VGridControlBase grid;
        private readonly BaseRow parent;

        public VGridRows(VGridControlBase grid, BaseRow parent)
        {
            this.grid = grid;
            this.parent = parent;
        }

        public int Count
        {
            get { return rows.Count; }
        }

        public BaseRow this[int index]
        {
            get { return rows[index]; }
        }

        /// <summary>Row with this name (among these rows only), or null.</summary>
        public BaseRow this[string name]
        {
            get { return rows.Find(r => r.Name == name); }
        }

        public int Add(BaseRow row)
        {
            row.ParentRow = parent;
            row.OwnGrid = grid;
            rows.Add(row);
            if (row.Grid != null) row.Grid.LayoutChanged();
            return rows.Count - 1;
        }

        public void AddRange(BaseRow[] range)
        {
            foreach (BaseRow row in range) Add(row);
        }

        public void Remove(BaseRow row)
        {
            rows.Remove(row);
            if (grid != null) grid.LayoutChanged();
        }

        public void Clear()
        {
            rows.Clear();
            if (grid != null) grid.LayoutChanged();
        }

        /// <summary>Row showing the field name; recursive searches the child rows too.</summary>
        public BaseRow GetRowByFieldName(string fieldName, bool recursive)
        {
            foreach (BaseRow row in rows)
            {
                if (!(row is CategoryRow) && row.Properties.FieldName == fieldName) return row;
                if (recursive)
                {
                    BaseRow found = row.ChildRows.GetRowByFieldName(fieldName, true);
                    if (found != null) return found;
                }
            }
            return null;
        }

        public BaseRow GetRowByFieldName(string fieldName)
        {
            return GetRowByFieldName(fieldName, false);
        }

        public IEnumerator<BaseRow> GetEnumerator()
        {
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
