// Stand-in for the UI suite's grid columns: a column of a grid view bound to one field of the rows.
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private string caption;
        private bool visible = true;
        private readonly FormatInfo displayFormat = new FormatInfo();

        public string Name { get; set; }

        /// <summary>Name of the row member whose value the column shows.</summary>
        public string FieldName { get; set; }

        public string Caption
        {
            get { return caption ?? string.Empty; }
            set
            {
                caption = value;
                Changed();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Changed();
            }
        }

        /// <summary>
        /// VisibleIndex is a plain number kept apart from Visible in this stub, while in the
        /// DevExpress grid the two are tied: setting VisibleIndex to -1 hides the column, and
        /// hiding the column sets VisibleIndex to -1.
        /// </summary>
        public int VisibleIndex { get; set; }

        public int Width { get; set; } = 75;

        public FormatInfo DisplayFormat
        {
            get { return displayFormat; }
        }

        public ColumnView View { get; internal set; }

        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }

        /// <summary>Header text: the caption, or the field name when no caption is set.</summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(caption) ? FieldName : caption;
        }

        private void Changed()
        {
            if (View != null) View.ColumnsChanged();
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public int Count
        {
            get { return columns.Count; }
        }

        public GridColumn this[int index]
        {
            get { return columns[index]; }
        }

        /// <summary>Column bound to the field name, or null when none is.</summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return columns.Find(c => c.FieldName == fieldName);
        }

        public GridColumn Add(GridColumn column)
        {
            column.View = view;
            columns.Add(column);
            if (view != null) view.ColumnsChanged();
            return column;
        }

        public GridColumn AddField(string fieldName)
        {
            return Add(new GridColumn { FieldName = fieldName, Visible = true, VisibleIndex = columns.Count });
        }

        public void AddRange(GridColumn[] range)
        {
            foreach (GridColumn column in range) Add(column);
        }

        public void Remove(GridColumn column)
        {
            columns.Remove(column);
            if (view != null) view.ColumnsChanged();
        }

        public void Clear()
        {
            columns.Clear();
            if (view != null) view.ColumnsChanged();
        }

        public int IndexOf(GridColumn column)
        {
            return columns.IndexOf(column);
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
