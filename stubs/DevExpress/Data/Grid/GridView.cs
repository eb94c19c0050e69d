// Stand-in for the UI suite's grid views: the view that lays out a grid control's rows in columns,
// raises RowStyle for each row it draws and applies the appearance the handler sets, and exports
// its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A way of showing the rows of a grid control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                DataSourceChanged();
            }
        }

        /// <summary>Rows of the grid control's data source.</summary>
        protected IList Rows
        {
            get { return gridControl == null ? null : gridControl.GetRows(); }
        }

        public virtual int RowCount
        {
            get
            {
                IList rows = Rows;
                return rows == null ? 0 : rows.Count;
            }
        }

        internal virtual void DataSourceChanged()
        {
        }

        /// <summary>Reads the rows of the data source again and redraws.</summary>
        public virtual void RefreshData()
        {
            if (gridControl != null) gridControl.ViewChanged();
        }

        protected void LayoutChanged()
        {
            if (gridControl != null) gridControl.ViewChanged();
        }

        public abstract void ExportToCsv(string filePath);
        public abstract void ExportToXls(string filePath);
        public abstract void ExportToXlsx(string filePath);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A view whose rows are shown in columns bound to fields of the data source.</summary>
    public abstract class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private int focusedRowHandle;

        protected ColumnView()
        {
            columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// Raised with empty EventArgs in this stub, while the DevExpress event uses
        /// FocusedRowChangedEventArgs, which carry the previous and the new row handle.
        /// </summary>
        public event EventHandler FocusedRowChanged;

        /// <summary>
        /// An empty view reports -1 here, while the DevExpress view reports
        /// GridControl.InvalidRowHandle.
        /// </summary>
        public int FocusedRowHandle
        {
            get { return RowCount == 0 ? -1 : focusedRowHandle; }
            set
            {
                if (focusedRowHandle == value) return;
                focusedRowHandle = value;
                LayoutChanged();
                if (FocusedRowChanged != null) FocusedRowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Without columns, one column per public property of the bound rows is made.</summary>
        internal override void DataSourceChanged()
        {
            if (columns.Count == 0) PopulateColumns();
            LayoutChanged();
        }

        public void PopulateColumns()
        {
            IList rows = Rows;
            if (rows == null) return;
            columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor pd in BoundData.GetBrowsableProperties(rows))
            {
                columns.Add(new GridColumn
                {
                    FieldName = pd.Name,
                    Caption = BoundData.GetCaption(pd),
                    Visible = true,
                    VisibleIndex = index++
                });
            }
        }

        /// <summary>
        /// Row handles here are plain indexes into the data source list, with no sorting, grouping
        /// or filtering between them and the rows, unlike the DevExpress view.
        /// </summary>
        public object GetRow(int rowHandle)
        {
            IList rows = Rows;
            if (rows == null || rowHandle < 0 || rowHandle >= rows.Count) return null;
            return rows[rowHandle];
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            return GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return BoundData.GetValue(GetRow(rowHandle), fieldName);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(FocusedRowHandle, fieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            return column.DisplayFormat.GetDisplayText(value);
        }

        internal List<GridColumn> GetVisibleColumns()
        {
            return columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        }

        internal virtual void GetRowStyle(int rowHandle, GridColumn column, TableCellStyle style)
        {
            if (rowHandle == FocusedRowHandle) style.BackColor = SystemColors.GradientInactiveCaption;
        }

        internal void ColumnsChanged()
        {
            LayoutChanged();
        }

        private List<ExportCell[]> GetExportRows()
        {
            List<GridColumn> visible = GetVisibleColumns();
            var result = new List<ExportCell[]>();
            result.Add(visible.Select(c => new ExportCell(c.GetCaption(), c.GetCaption())).ToArray());
            for (int r = 0; r < RowCount; r++)
            {
                result.Add(visible.Select(c => new ExportCell(GetRowCellValue(r, c), GetRowCellDisplayText(r, c))).ToArray());
            }
            return result;
        }

        /// <summary>Visible columns as a caption line, then one line per row, comma separated.</summary>
        public override void ExportToCsv(string filePath)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(), new CsvExportOptions());
        }

        public void ExportToText(string filePath)
        {
            TableExporter.WriteDelimited(filePath, GetExportRows(), new TextExportOptions());
        }

        public override void ExportToXls(string filePath)
        {
            TableExporter.WriteWorkbook(filePath, GetExportRows(), false, new XlsExportOptions());
        }

        public override void ExportToXlsx(string filePath)
        {
            TableExporter.WriteWorkbook(filePath, GetExportRows(), true, new XlsxExportOptions());
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>
    /// These option classes only store values in this stub, and drawing reads none of them except
    /// EnableAppearanceFocusedRow, while in the DevExpress grid they change what the view shows,
    /// such as the group panel and the row indicator.
    /// </summary>
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>Rows in a table, one column per bound field.</summary>
    public class GridView : ColumnView
    {
        private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsView optionsView = new GridOptionsView();
        private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private readonly GridFormatRuleCollection formatRules = new GridFormatRuleCollection();
        private readonly Dictionary<int, AppearanceObject> rowStyleCache = new Dictionary<int, AppearanceObject>();

        public GridView()
        {
            formatRules.Changed += (s, e) => RefreshData();
        }

        public GridView(GridControl gridControl) : this()
        {
            GridControl = gridControl;
        }

        /// <summary>Raised for each row as it is drawn; the appearance the handler sets is used.</summary>
        public event RowStyleEventHandler RowStyle;

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        public GridOptionsSelection OptionsSelection
        {
            get { return optionsSelection; }
        }

        public GridOptionsView OptionsView
        {
            get { return optionsView; }
        }

        public GridOptionsBehavior OptionsBehavior
        {
            get { return optionsBehavior; }
        }

        public GridFormatRuleCollection FormatRules
        {
            get { return formatRules; }
        }

        public override void RefreshData()
        {
            rowStyleCache.Clear();
            base.RefreshData();
        }

        internal override void DataSourceChanged()
        {
            rowStyleCache.Clear();
            base.DataSourceChanged();
        }

        /// <summary>Appearance of a row as the RowStyle handlers leave it.</summary>
        public AppearanceObject GetRowAppearance(int rowHandle)
        {
            AppearanceObject appearance;
            // Each row's appearance is built once and reused until RefreshData or a data source
            // change clears the cache, so a RowStyle handler runs once per row here, while the
            // DevExpress view raises RowStyle each time it paints a row.
            if (rowStyleCache.TryGetValue(rowHandle, out appearance)) return appearance;
            appearance = new AppearanceObject();
            if (RowStyle != null) RowStyle(this, new RowStyleEventArgs(rowHandle, appearance));
            rowStyleCache[rowHandle] = appearance;
            return appearance;
        }

        internal override void GetRowStyle(int rowHandle, GridColumn column, TableCellStyle style)
        {
            base.GetRowStyle(rowHandle, column, style);
            AppearanceObject appearance = GetRowAppearance(rowHandle);
            if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) style.Font = appearance.Font;
            // A format rule whose condition fits the cell value of its column styles that cell (or the row).
            foreach (GridFormatRule rule in formatRules)
            {
                if (!rule.Enabled || rule.Rule == null || rule.Column == null) continue;
                if (!rule.ApplyToRow && rule.Column != column) continue;
                if (!rule.Rule.IsFit(GetRowCellValue(rowHandle, rule.Column))) continue;
                AppearanceObject ruleAppearance = rule.Rule.GetAppearance();
                if (ruleAppearance == null) continue;
                if (!ruleAppearance.BackColor.IsEmpty) style.BackColor = ruleAppearance.BackColor;
                if (!ruleAppearance.ForeColor.IsEmpty) style.ForeColor = ruleAppearance.ForeColor;
                if (ruleAppearance.Font != null) style.Font = ruleAppearance.Font;
            }
            if (rowHandle == FocusedRowHandle && optionsSelection.EnableAppearanceFocusedRow) style.Selected = true;
        }
    }
}
