// Stand-in for the UI suite's pivot grid field list: a plain form listing the hidden fields and
// the fields of each area, with buttons that move the selected field to another allowed area.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid.Customization
{
    /// <summary>
    /// This stub shows the field list as list boxes with buttons that move the selected field,
    /// while the DevExpress field list lets the user drag field headers between areas.
    /// </summary>
    public class CustomizationForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly PivotGridControl pivotGrid;
        private readonly ListBox hiddenList = new ListBox();
        private readonly ListBox filterList = new ListBox();
        private readonly ListBox rowList = new ListBox();
        private readonly ListBox columnList = new ListBox();
        private readonly ListBox dataList = new ListBox();
        private bool refreshing;

        /// <summary>
        /// The lists stay empty until RefreshLists is called, whereas the DevExpress field list
        /// shows the fields as soon as it opens.
        /// </summary>
        public CustomizationForm(PivotGridControl pivotGrid)
        {
            this.pivotGrid = pivotGrid;
            Text = "Field List";
            Size = new Size(320, 460);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 30));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 30));

            layout.Controls.Add(Group("Hidden fields", hiddenList), 0, 0);
            layout.SetColumnSpan(layout.GetControlFromPosition(0, 0), 2);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.Add(MoveButton("Filter", PivotArea.FilterArea));
            buttons.Controls.Add(MoveButton("Rows", PivotArea.RowArea));
            buttons.Controls.Add(MoveButton("Columns", PivotArea.ColumnArea));
            buttons.Controls.Add(MoveButton("Values", PivotArea.DataArea));
            var hide = new Button { Text = "Hide", AutoSize = true };
            hide.Click += (s, e) => HideSelected();
            buttons.Controls.Add(hide);
            layout.Controls.Add(buttons, 0, 1);
            layout.SetColumnSpan(buttons, 2);
            layout.Controls.Add(Group("Filter", filterList), 0, 2);
            layout.Controls.Add(Group("Columns", columnList), 1, 2);
            layout.Controls.Add(Group("Rows", rowList), 0, 3);
            layout.Controls.Add(Group("Values", dataList), 1, 3);
            Controls.Add(layout);

            foreach (ListBox list in Lists) list.SelectedIndexChanged += List_SelectedIndexChanged;
        }

        public PivotGridControl PivotGrid
        {
            get { return pivotGrid; }
        }

        private IEnumerable<ListBox> Lists
        {
            get { return new[] { hiddenList, filterList, rowList, columnList, dataList }; }
        }

        private static Control Group(string caption, ListBox list)
        {
            var box = new GroupBox { Text = caption, Dock = DockStyle.Fill };
            list.Dock = DockStyle.Fill;
            list.IntegralHeight = false;
            box.Controls.Add(list);
            return box;
        }

        private Button MoveButton(string caption, PivotArea area)
        {
            var button = new Button { Text = caption, AutoSize = true };
            button.Click += (s, e) => MoveSelected(area);
            return button;
        }

        /// <summary>Only one list has a selection at a time.</summary>
        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (refreshing) return;
            var source = (ListBox)sender;
            if (source.SelectedIndex < 0) return;
            refreshing = true;
            foreach (ListBox list in Lists)
            {
                if (list != source) list.ClearSelected();
            }
            refreshing = false;
        }

        private PivotGridField SelectedField
        {
            get
            {
                foreach (ListBox list in Lists)
                {
                    var item = list.SelectedItem as FieldItem;
                    if (item != null) return item.Field;
                }
                return null;
            }
        }

        /// <summary>Shows the selected field in the area, when the field allows that area.</summary>
        public void MoveSelected(PivotArea area)
        {
            PivotGridField field = SelectedField;
            if (field == null || !field.IsAreaAllowed(area)) return;
            pivotGrid.BeginUpdate();
            field.Visible = true;
            field.Area = area;
            pivotGrid.EndUpdate();
            RefreshLists();
        }

        public void HideSelected()
        {
            PivotGridField field = SelectedField;
            if (field == null) return;
            field.Visible = false;
            RefreshLists();
        }

        /// <summary>Fills the lists from the pivot grid's fields.</summary>
        public void RefreshLists()
        {
            refreshing = true;
            Fill(hiddenList, pivotGrid.Fields.Where(f => !f.Visible));
            Fill(filterList, pivotGrid.Fields.GetFieldsByArea(PivotArea.FilterArea));
            Fill(rowList, pivotGrid.Fields.GetFieldsByArea(PivotArea.RowArea));
            Fill(columnList, pivotGrid.Fields.GetFieldsByArea(PivotArea.ColumnArea));
            Fill(dataList, pivotGrid.Fields.GetFieldsByArea(PivotArea.DataArea));
            refreshing = false;
        }

        private static void Fill(ListBox list, IEnumerable<PivotGridField> fields)
        {
            list.BeginUpdate();
            list.Items.Clear();
            foreach (PivotGridField field in fields) list.Items.Add(new FieldItem(field));
            list.EndUpdate();
        }

        private sealed class FieldItem
        {
            public FieldItem(PivotGridField field)
            {
                Field = field;
            }

            public PivotGridField Field { get; private set; }

            public override string ToString()
            {
                return Field.HeaderDisplayText;
            }
        }
    }
}
