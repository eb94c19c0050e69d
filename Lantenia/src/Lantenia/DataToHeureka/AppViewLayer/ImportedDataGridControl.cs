/*
 * The stand grid of the first tab: a grid control with its grid view and a small bar above it.
 * Rows whose InvalidValueColumnName cell holds ValidDataValue are drawn in the invalid-row colours;
 * MainForm passes StandRecord.InvalidData and true, so invalid stands are marked. The bar's export
 * command raises OnExportToCsv, and its check item switches between all rows and only the invalid
 * ones (ShowInvalidOnly switches it on).
 */
namespace Lantenia.DataToHeureka.AppViewLayer
{
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// UserControl that hosts the grid of imported stand records.
    /// </summary>
    public class ImportedDataGridControl : XtraUserControl
    {
        private readonly BarManager barManager;
        private readonly BarButtonItem exportBarButtonItem;
        private readonly BarCheckItem showInvalidOnlyBarCheckItem;

        /// <summary>
        /// All rows while only the invalid ones are shown; null otherwise.
        /// </summary>
        private object allRowsDataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportedDataGridControl"/> class.
        /// </summary>
        public ImportedDataGridControl()
        {
            this.GridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            this.GridView1 = new GridView(this.GridControl1) { Name = "gridView1" };
            this.GridControl1.MainView = this.GridView1;
            this.GridView1.OptionsBehavior.Editable = false;
            this.GridView1.RowStyle += this.GridView1RowStyle;
            this.Controls.Add(this.GridControl1);

            this.barManager = new BarManager();
            var bar = new Bar(this.barManager, "gridBar");
            this.exportBarButtonItem = new BarButtonItem(this.barManager, "Export to CSV");
            this.exportBarButtonItem.ItemClick += (sender, e) => this.OnExportToCsv?.Invoke(this, e);
            this.showInvalidOnlyBarCheckItem = new BarCheckItem(this.barManager, false) { Caption = "Show invalid rows only" };
            this.showInvalidOnlyBarCheckItem.CheckedChanged += (sender, e) => this.ShowRows(this.showInvalidOnlyBarCheckItem.Checked);
            bar.AddItems(new BarItem[] { this.exportBarButtonItem, this.showInvalidOnlyBarCheckItem });
            this.barManager.Form = this;
        }

        /// <summary>
        /// Raised by the grid's own export command.
        /// </summary>
        public event ItemClickEventHandler OnExportToCsv;

        /// <summary>
        /// Gets the grid control.
        /// </summary>
        public GridControl GridControl1 { get; private set; }

        /// <summary>
        /// Gets the grid view of GridControl1.
        /// </summary>
        public GridView GridView1 { get; private set; }

        /// <summary>
        /// Gets or sets the field name of the column that marks invalid rows.
        /// </summary>
        public string InvalidValueColumnName { get; set; }

        /// <summary>
        /// Gets or sets the value of the InvalidValueColumnName column that marks a row as invalid.
        /// </summary>
        public bool ValidDataValue { get; set; }

        /// <summary>
        /// Shows only the invalid rows; the bar's check item shows all rows again.
        /// </summary>
        public void ShowInvalidOnly()
        {
            if (this.showInvalidOnlyBarCheckItem.Checked)
            {
                this.ShowRows(true);
            }
            else
            {
                this.showInvalidOnlyBarCheckItem.Checked = true;
            }
        }

        /// <summary>
        /// Whether a row is marked by the invalid-data column.
        /// </summary>
        /// <param name="row">The row object.</param>
        /// <returns>True when the row's cell equals ValidDataValue.</returns>
        private bool IsMarked(object row)
        {
            return !string.IsNullOrEmpty(this.InvalidValueColumnName)
                && Equals(BoundData.GetValue(row, this.InvalidValueColumnName), this.ValidDataValue);
        }

        /// <summary>
        /// Binds the marked rows only, or all rows again.
        /// </summary>
        /// <param name="invalidOnly">True to show only the marked rows.</param>
        private void ShowRows(bool invalidOnly)
        {
            if (invalidOnly)
            {
                // A data source set from outside since the last filter replaces the kept rows.
                if (this.allRowsDataSource == null || !this.IsFilteredSource(this.GridControl1.DataSource))
                {
                    this.allRowsDataSource = this.GridControl1.DataSource;
                }

                IList rows = BoundData.GetList(this.allRowsDataSource);
                if (rows != null)
                {
                    this.GridControl1.DataSource = new FilteredRows(rows.Cast<object>().Where(this.IsMarked).ToList());
                }
            }
            else if (this.allRowsDataSource != null && this.IsFilteredSource(this.GridControl1.DataSource))
            {
                this.GridControl1.DataSource = this.allRowsDataSource;
                this.allRowsDataSource = null;
            }
        }

        private bool IsFilteredSource(object dataSource)
        {
            return dataSource is FilteredRows;
        }

        /// <summary>
        /// Marked rows get a salmon to seashell background.
        /// </summary>
        /// <param name="sender">The grid view.</param>
        /// <param name="e">Row style event args.</param>
        private void GridView1RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle >= 0 && this.IsMarked(this.GridView1.GetRow(e.RowHandle)))
            {
                e.Appearance.BackColor = Color.Salmon;
                e.Appearance.BackColor2 = Color.SeaShell;
            }
        }

        /// <summary>
        /// The rows shown while only the invalid ones are shown.
        /// </summary>
        private class FilteredRows : BindingList<object>
        {
            public FilteredRows(IList<object> rows)
                : base(rows)
            {
            }
        }
    }
}
