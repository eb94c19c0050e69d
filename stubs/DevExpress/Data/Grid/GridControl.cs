// Stand-in for the UI suite's data grid control: a plain control that shows the rows of its data
// source through its main view (a GridView), one column per public property.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;
        private readonly BaseView defaultView;
        private readonly BaseViewCollection viewCollection = new BaseViewCollection();
        private readonly TableCanvas canvas;

        public GridControl()
        {
            canvas = new TableCanvas(new ViewTable(this)) { Dock = DockStyle.Fill };
            canvas.MouseDown += (s, e) => OnMouseDown(e);
            canvas.MouseUp += (s, e) => OnMouseUp(e);
            canvas.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Controls.Add(canvas);
            defaultView = new GridView();
            MainView = defaultView;
        }

        /// <summary>The rows shown: a list, a list source or a sequence.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                BoundData.MoveListChanged(dataSource, value, BoundListChanged);
                dataSource = value;
                if (mainView != null) mainView.DataSourceChanged();
                canvas.TableChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView != null && mainView == defaultView && value != mainView) viewCollection.Remove(mainView);
                mainView = value;
                if (mainView != null)
                {
                    mainView.GridControl = this;
                    if (!viewCollection.Contains(mainView)) viewCollection.Add(mainView);
                    mainView.DataSourceChanged();
                }
                canvas.TableChanged();
            }
        }

        public BaseView DefaultView
        {
            get { return mainView; }
        }

        public BaseViewCollection ViewCollection
        {
            get { return viewCollection; }
        }

        /// <summary>Writes the main view's rows to a CSV file.</summary>
        public void ExportToCsv(string filePath)
        {
            if (mainView != null) mainView.ExportToCsv(filePath);
        }

        public void ExportToXlsx(string filePath)
        {
            if (mainView != null) mainView.ExportToXlsx(filePath);
        }

        public void ExportToXls(string filePath)
        {
            if (mainView != null) mainView.ExportToXls(filePath);
        }

        public void RefreshDataSource()
        {
            if (mainView != null) mainView.RefreshData();
        }

        /// <summary>
        /// BeginInit does nothing and EndInit only redraws in this stub, unlike the DevExpress
        /// grid, which holds back initialization and layout between the two calls.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            canvas.TableChanged();
        }

        internal IList GetRows()
        {
            return BoundData.GetList(dataSource);
        }

        internal void ViewChanged()
        {
            canvas.TableChanged();
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded ||
                e.ListChangedType == ListChangedType.PropertyDescriptorDeleted ||
                e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                if (mainView != null) mainView.DataSourceChanged();
            }
            if (mainView != null) mainView.RefreshData();
            canvas.TableChanged();
        }

        /// <summary>The main view's rows as a table with a caption row at the top.</summary>
        private sealed class ViewTable : ITableSource
        {
            private readonly GridControl owner;

            public ViewTable(GridControl owner)
            {
                this.owner = owner;
            }

            private ColumnView View
            {
                get { return owner.mainView as ColumnView; }
            }

            public int TableRowCount
            {
                get { return View == null ? 0 : View.RowCount + 1; }
            }

            public int TableColumnCount
            {
                get { return View == null ? 0 : View.GetVisibleColumns().Count; }
            }

            public int HeaderRowCount
            {
                get { return 1; }
            }

            public int HeaderColumnCount
            {
                get { return 0; }
            }

            public string GetCellText(int row, int column)
            {
                GridColumn gridColumn = View.GetVisibleColumns()[column];
                if (row == 0) return gridColumn.GetCaption();
                return View.GetRowCellDisplayText(row - 1, gridColumn);
            }

            public void GetCellStyle(int row, int column, TableCellStyle style)
            {
                if (row == 0) return;
                View.GetRowStyle(row - 1, View.GetVisibleColumns()[column], style);
            }

            public void CellClicked(int row, int column, bool shift)
            {
                if (row > 0) View.FocusedRowHandle = row - 1;
            }
        }
    }

    /// <summary>The views of a grid control.</summary>
    public class BaseViewCollection : CollectionBase
    {
        public BaseView this[int index]
        {
            get { return (BaseView)List[index]; }
        }

        public int Add(BaseView view)
        {
            return List.Add(view);
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                if (!Contains(view)) Add(view);
            }
        }

        public void Remove(BaseView view)
        {
            List.Remove(view);
        }

        public bool Contains(BaseView view)
        {
            return List.Contains(view);
        }
    }

    /// <summary>A conditional format applied to the cells of one column.</summary>
    public class GridFormatRule
    {
        public string Name { get; set; }
        public GridColumn Column { get; set; }
        public DevExpress.XtraEditors.FormatConditionRuleBase Rule { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class GridFormatRuleCollection : OwnedItemCollection<GridFormatRule>
    {
        internal event EventHandler Changed;

        protected override void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
