// Stand-in for the UI suite's vertical property grid: a plain control that shows one row per
// browsable property of its selected object (grouped in category rows, expandable properties with
// child rows named "Parent.Child"), formats each value by the row's format, editor or the default
// editor for its type, and exports the rows to CSV, text, XLS and XLSX.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridAppearanceCollection
    {
        public VGridAppearanceCollection()
        {
            RecordValue = new AppearanceObject();
            ModifiedRecordValue = new AppearanceObject();
            RowHeaderPanel = new AppearanceObject();
            Category = new AppearanceObject();
        }

        public AppearanceObject RecordValue { get; private set; }
        public AppearanceObject ModifiedRecordValue { get; private set; }
        public AppearanceObject RowHeaderPanel { get; private set; }
        public AppearanceObject Category { get; private set; }
    }

    /// <summary>What the grid paints with: its appearances with the control's font filled in.</summary>
    public class VGridViewInfo
    {
        private readonly VGridControlBase owner;

        internal VGridViewInfo(VGridControlBase owner)
        {
            this.owner = owner;
        }

        public VGridAppearanceCollection PaintAppearance
        {
            get
            {
                var paint = new VGridAppearanceCollection();
                Copy(owner.Appearance.RecordValue, paint.RecordValue);
                Copy(owner.Appearance.ModifiedRecordValue, paint.ModifiedRecordValue);
                Copy(owner.Appearance.RowHeaderPanel, paint.RowHeaderPanel);
                Copy(owner.Appearance.Category, paint.Category);
                return paint;
            }
        }

        private void Copy(AppearanceObject source, AppearanceObject target)
        {
            target.Assign(source);
            if (target.Font == null) target.Font = owner.Font;
        }
    }

    /// <summary>
    /// The three options are only stored; nothing in this stub reads them. Rows are always built at
    /// once, copying is not offered, and values cannot be edited. In the suite's grid, these
    /// options control dynamic row loading and clipboard copying, and Editable allows in-place
    /// editing.
    /// </summary>
    public class PGridOptionsBehavior
    {
        public bool AllowDynamicRowLoading { get; set; } = true;
        public bool CopyToClipboardWithRowHeaders { get; set; }
        public bool Editable { get; set; } = true;
    }

    /// <summary>Editor used for every row whose property has the given type and no editor of its own.</summary>
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit)
        {
            EditingType = editingType;
            Edit = edit;
        }

        public Type EditingType { get; private set; }
        public RepositoryItem Edit { get; private set; }
    }

    public class PGridDefaultEditors : OwnedItemCollection<DefaultEditor>
    {
        internal event EventHandler Changed;

        public void Add(Type editingType, RepositoryItem edit)
        {
            Add(new DefaultEditor(editingType, edit));
        }

        public RepositoryItem this[Type editingType]
        {
            get
            {
                DefaultEditor editor = items.LastOrDefault(e => e.EditingType == editingType);
                return editor == null ? null : editor.Edit;
            }
        }

        protected override void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>A grid that shows records as columns and fields as rows.</summary>
    public abstract class VGridControlBase : Control
    {
        private readonly VGridRows rows;
        private readonly TableCanvas canvas;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();

        protected VGridControlBase()
        {
            rows = new VGridRows(this, null);
            Appearance = new VGridAppearanceCollection();
            ViewInfo = new VGridViewInfo(this);
            // Rows are drawn as plain text in a two-column table canvas, with no in-place editors.
            // The suite's grid paints each value with its row's editor and lets the user edit it
            // there.
            canvas = new TableCanvas(new RowTable(this)) { Dock = DockStyle.Fill };
            canvas.MouseDown += (s, e) => OnMouseDown(e);
            canvas.MouseUp += (s, e) => OnMouseUp(e);
            canvas.MouseClick += (s, e) => OnMouseClick(e);
            Controls.Add(canvas);
        }

        public VGridRows Rows
        {
            get { return rows; }
        }

        public VGridAppearanceCollection Appearance { get; private set; }
        public VGridViewInfo ViewInfo { get; private set; }

        /// <summary>Editors held by the grid for its rows.</summary>
        public RepositoryItemCollection RepositoryItems
        {
            get { return repositoryItems; }
        }

        public BaseRow FocusedRow { get; set; }

        /// <summary>Row with the field name, searched through all child rows; null when there is none.</summary>
        public BaseRow GetRowByFieldName(string fieldName)
        {
            return rows.GetRowByFieldName(fieldName, true);
        }

        public void ExpandAllRows()
        {
            foreach (BaseRow row in AllRows()) row.Expanded = true;
            LayoutChanged();
        }

        public void CollapseAllRows()
        {
            foreach (BaseRow row in AllRows()) row.Expanded = false;
            LayoutChanged();
        }

        internal IEnumerable<BaseRow> AllRows()
        {
            var stack = new Stack<BaseRow>(rows.Reverse());
            while (stack.Count > 0)
            {
                BaseRow row = stack.Pop();
                yield return row;
                foreach (BaseRow child in row.ChildRows.Reverse()) stack.Push(child);
            }
        }

        /// <summary>Rows shown: children of expanded rows only.</summary>
        internal List<BaseRow> VisibleRows()
        {
            var result = new List<BaseRow>();
            AddVisible(rows, result);
            return result;
        }

        private static void AddVisible(VGridRows level, List<BaseRow> result)
        {
            foreach (BaseRow row in level)
            {
                if (!row.Visible) continue;
                result.Add(row);
                if (row.Expanded) AddVisible(row.ChildRows, result);
            }
        }

        internal void LayoutChanged()
        {
            canvas.TableChanged();
        }

        /// <summary>Value shown in a row.</summary>
        public abstract object GetCellValue(BaseRow row);

        /// <summary>Text shown in a row: by the row's format, its editor or the default editor for its type.</summary>
        public virtual string GetCellDisplayText(BaseRow row)
        {
            if (row is CategoryRow) return string.Empty;
            object value = GetCellValue(row);
            RowProperties properties = row.Properties;
            if (!properties.Format.IsEmpty) return properties.Format.GetDisplayText(value);
            RepositoryItem edit = properties.RowEdit ?? GetDefaultEditor(row);
            if (edit != null) return edit.GetDisplayText(value);
            if (value == null) return string.Empty;
            TypeConverter converter = row.Descriptor != null ? row.Descriptor.Converter : TypeDescriptor.GetConverter(value);
            try
            {
                return converter != null && converter.CanConvertTo(typeof(string)) ? converter.ConvertToString(value) : value.ToString();
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }

        protected virtual RepositoryItem GetDefaultEditor(BaseRow row)
        {
            return null;
        }

        internal virtual bool IsModified(BaseRow row)
        {
            return false;
        }

        private List<ExportCell[]> GetExportRows(bool withHeaders)
        {
            var result = new List<ExportCell[]>();
            foreach (BaseRow row in VisibleRows())
            {
                string caption = new string(' ', row.Level * 2) + row.GetCaption();
                if (row is CategoryRow)
                {
                    result.Add(new[] { new ExportCell(caption, caption) });
                    continue;
                }
                var cell = new ExportCell(GetCellValue(row), GetCellDisplayText(row));
                result.Add(withHeaders ? new[] { new ExportCell(caption, caption), cell } : new[] { cell });
            }
            return result;
        }

        /// <summary>Writes the rows (caption and value) to a stream in the target's format.</summary>
        public void Export(ExportTarget target, Stream stream)
        {
            // Only CSV, text, XLS and XLSX are written. Any other target, such as PDF or HTML,
            // throws NotSupportedException in this stub, whereas the suite's grid can export to
            // those formats as well.
            List<ExportCell[]> exportRows = GetExportRows(true);
            switch (target)
            {
                case ExportTarget.Csv:
                    TableExporter.WriteDelimited(stream, exportRows, ",", false, true);
                    break;
                case ExportTarget.Text:
                    TableExporter.WriteDelimited(stream, exportRows, "\t", false, true);
                    break;
                case ExportTarget.Xls:
                case ExportTarget.Xlsx:
                    TableExporter.WriteWorkbook(stream, exportRows, target == ExportTarget.Xlsx, new XlsExportOptions());
                    break;
                default:
                    throw new NotSupportedException(target.ToString());
            }
        }

        public void ExportToText(string filePath, TextExportOptions options)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(true), options ?? new TextExportOptions());
        }

        public void ExportToText(string filePath)
        {
            ExportToText(filePath, new TextExportOptions());
        }

        public void ExportToCsv(string filePath)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(true), new CsvExportOptions());
        }

        public void ExportToXls(string filePath, XlsExportOptions options)
        {
            TableExporter.WriteWorkbook(filePath, GetExportRows(true), false, options ?? new XlsExportOptions());
        }

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            TableExporter.WriteWorkbook(filePath, GetExportRows(true), true, options ?? new XlsxExportOptions());
        }

        /// <summary>The visible rows as a two-column table: caption and value.</summary>
        private sealed class RowTable : ITableSource
        {
            private readonly VGridControlBase owner;
            private List<BaseRow> shown = new List<BaseRow>();

            public RowTable(VGridControlBase owner)
            {
                this.owner = owner;
            }

            private BaseRow RowAt(int index)
            {
                if (index == 0) shown = owner.VisibleRows();
                return index < shown.Count ? shown[index] : null;
            }

            public int TableRowCount
            {
                get
                {
                    shown = owner.VisibleRows();
                    return shown.Count;
                }
            }

            public int TableColumnCount
            {
                get { return 2; }
            }

            public int HeaderRowCount
            {
                get { return 0; }
            }

            public int HeaderColumnCount
            {
                get { return 1; }
            }

            public string GetCellText(int row, int column)
            {
                BaseRow gridRow = row < shown.Count ? shown[row] : RowAt(row);
                if (gridRow == null) return string.Empty;
                if (column == 0) return new string(' ', gridRow.Level * 3) + (gridRow.HasChildren ? (gridRow.Expanded ? "- " : "+ ") : string.Empty) + gridRow.GetCaption();
                return owner.GetCellDisplayText(gridRow);
            }

            public void GetCellStyle(int row, int column, TableCellStyle style)
            {
                BaseRow gridRow = row < shown.Count ? shown[row] : null;
                if (gridRow == null) return;
                if (gridRow is CategoryRow)
                {
                    style.BackColor = SystemColors.ControlLight;
                    return;
                }
                if (column == 0)
                {
                    style.BackColor = SystemColors.Control;
                    style.Font = owner.Font;
                    return;
                }
                AppearanceObject appearance = owner.IsModified(gridRow) ? owner.Appearance.ModifiedRecordValue : owner.Appearance.RecordValue;
                if (appearance.Font != null) style.Font = appearance.Font;
                if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
                if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
                style.Selected = gridRow == owner.FocusedRow;
            }

            public void CellClicked(int row, int column, bool shift)
            {
                BaseRow gridRow = row < shown.Count ? shown[row] : null;
                if (gridRow == null) return;
                owner.FocusedRow = gridRow;
                if (column == 0 && gridRow.HasChildren)
                {
                    gridRow.Expanded = !gridRow.Expanded;
                    owner.LayoutChanged();
                }
            }
        }
    }

    /// <summary>Shows the properties of one object, one row per browsable property.</summary>
    public class PropertyGridControl : VGridControlBase
    {
        private object selectedObject;
        private readonly PGridDefaultEditors defaultEditors = new PGridDefaultEditors();
        private const int MaxNestingLevel = 3;

        public PropertyGridControl()
        {
            OptionsBehavior = new PGridOptionsBehavior();
            defaultEditors.Changed += (s, e) => LayoutChanged();
        }

        public PGridOptionsBehavior OptionsBehavior { get; private set; }

        public PGridDefaultEditors DefaultEditors
        {
            get { return defaultEditors; }
        }

        /// <summary>The object shown; setting it builds the rows again, null leaves no rows.</summary>
        [DefaultValue(null)]
        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                RetrieveFields();
            }
        }

        /// <summary>Builds one category row per property category and one row per browsable property.</summary>
        public void RetrieveFields()
        {
            Rows.Clear();
            if (selectedObject != null)
            {
                var categories = new Dictionary<string, CategoryRow>();
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(selectedObject, new Attribute[] { BrowsableAttribute.Yes }))
                {
                    string category = string.IsNullOrEmpty(pd.Category) ? "Misc" : pd.Category;
                    CategoryRow categoryRow;
                    if (!categories.TryGetValue(category, out categoryRow))
                    {
                        categoryRow = new CategoryRow(category);
                        categories[category] = categoryRow;
                        Rows.Add(categoryRow);
                    }
                    categoryRow.ChildRows.Add(CreateRow(pd, pd.Name, selectedObject, 1));
                }
            }
            LayoutChanged();
        }

        private EditorRow CreateRow(PropertyDescriptor pd, string fieldName, object component, int level)
        {
            var row = new EditorRow(fieldName) { Descriptor = pd };
            row.Properties.Caption = BoundData.GetCaption(pd);
            if (level < MaxNestingLevel && pd.Converter != null && pd.Converter.GetPropertiesSupported() && pd.PropertyType != typeof(string))
            {
                object value = null;
                try
                {
                    value = pd.GetValue(component);
                }
                catch (Exception)
                {
                }
                if (value != null)
                {
                    PropertyDescriptorCollection children = pd.Converter.GetProperties(value);
                    if (children != null)
                    {
                        foreach (PropertyDescriptor child in children)
                        {
                            if (child.IsBrowsable) row.ChildRows.Add(CreateRow(child, fieldName + "." + child.Name, value, level + 1));
                        }
                    }
                }
            }
            return row;
        }

        public override object GetCellValue(BaseRow row)
        {
            if (row == null || row is CategoryRow || selectedObject == null) return null;
            try
            {
                return BoundData.GetValue(selectedObject, row.Properties.FieldName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override RepositoryItem GetDefaultEditor(BaseRow row)
        {
            Type type = row.Descriptor != null ? row.Descriptor.PropertyType : null;
            return type == null ? null : defaultEditors[type];
        }

        internal override bool IsModified(BaseRow row)
        {
            if (row.Descriptor == null || selectedObject == null || row.Level != 1) return false;
            try
            {
                return row.Descriptor.ShouldSerializeValue(selectedObject);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
