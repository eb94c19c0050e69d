/*
 * Provides a toolbar with a drop-down for choosing a table view, a button that asks for the field
 * list and a button that toggles a chart. The view names live in the bar combo's repository item,
 * and a separate ComboBoxEdit mirrors its items and selected index. Index changes on that mirror
 * raise SelectedTableViewChanged. The chart button keeps its on/off state in its Tag and raises
 * HideChartChanged. Call SetSelectViewComboBoxField before setting SelectedIndex, because the
 * setter reads the repository items by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.Utils;
using Lantenia.Common.CustomEventHandling;
using Localization;

namespace Lantenia.GridAndChartControls
{
	public partial class TableViewSelectorControl : XtraUserControl
	{
		public TableViewSelectorControl()
		{
			this.InitializeComponent();

			// SelectedIndex reads from this separate editor, and its index changes raise
			// SelectedTableViewChanged.
			this.myComboBoxEdit = new ComboBoxEdit();
			this.myComboBoxEdit.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			this.selectFieldsButtonRepositoryitem.EditValueChanged += new EventHandler(this.OnSelectedViewComboValueChanged);
			// Copies the normal appearance into the read-only appearance, so a read-only combo
			// looks the same as an editable one.
			this.selectFieldsButtonRepositoryitem.AppearanceReadOnly.Assign(this.selectFieldsButtonRepositoryitem.Appearance);
		}

		void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (SelectedTableViewChanged != null)
				SelectedTableViewChanged(sender, e);
		}

		public int SelectedIndex
		{
			get { return this.myComboBoxEdit.SelectedIndex;  }
			// Negative values are ignored and the current selection stays. A value at or past the
			// item count is not checked here.
			set { 
					if(value >= 0) {
						var item = this.selectFieldsButtonRepositoryitem.Items[value];
						this.selectViewComboBoxItem.EditValue = item;
						this.myComboBoxEdit.SelectedIndex = value;
					}
				}
		}

		public void SetSelectViewComboBoxField(IEnumerable<string> items)
		{
			selectFieldsButtonRepositoryitem.Items.Clear();

			foreach (string item in items)
			{
				selectFieldsButtonRepositoryitem.Items.Add(item);
			}

			// Gives one drop-down row per item so the whole list shows at once; for example, 5
			// view names give 5 rows.
			selectFieldsButtonRepositoryitem.DropDownRows = selectFieldsButtonRepositoryitem.Items.Count;
			this.myComboBoxEdit.Properties.DropDownRows = this.selectFieldsButtonRepositoryitem.DropDownRows;
			// Copying the same items keeps the mirror's indexes in step with the bar combo.
			this.myComboBoxEdit.Properties.Items.Assign(this.selectFieldsButtonRepositoryitem.Items);
		}


		/// <summary>
		/// Occurs when show filters is clicked
		/// </summary>
		public event EventHandler ShowFieldListButtonClicked;

		/// <summary>
		/// Occurs when selected pane changes
		/// </summary>
		public event EventHandler SelectedTableViewChanged;

		/// <summary>
		/// Occurs when the chart is shown or hidden
		/// </summary>
		public event EventHandler<BooleanEventArgs> HideChartChanged;
             

		public ChartControl ChartControl 
		{
			get { return this.m_chart; }
			set { this.m_chart = value; }
		}

		private void OnShowFilterButton(object sender, ItemClickEventArgs e)
		{            			
            if (ShowFieldListButtonClicked != null)
				ShowFieldListButtonClicked(sender, e);
		}

		void OnSelectedViewComboValueChanged(object sender, EventArgs e)
		{
			// Copies the changed editor's index to the mirror, which in turn raises
			// SelectedTableViewChanged.
			this.myComboBoxEdit.SelectedIndex = ((ComboBoxEdit)sender).SelectedIndex;
		}

        /// <summary>
        /// Show/hide chart
        /// </summary>
        void OnShowChartButton(object sender, ItemClickEventArgs e)
        {
            // A null Tag means the chart is shown. The first click sets Tag to 0, so hideChart is
            // true; the next click clears it back to null.
            e.Item.Tag = (e.Item.Tag == null ? (object)0 : null);
            bool hideChart = (e.Item.Tag != null);
            OnHideControlChanged(hideChart);
        }

        void OnHideControlChanged(bool hideChart)
        {
            
            UpdateToggleChartItem(hideChart);
            if (HideChartChanged != null)
                HideChartChanged(this, new BooleanEventArgs(hideChart));
        }

        /// <summary>
        /// Keeps the caption and the Tag in agreement, so the next click toggles from this state.
        /// This method does not raise HideChartChanged.
        /// </summary>
        internal void UpdateToggleChartItem(bool hideChart)
        {
            if (hideChart)
            {
                this.showHideChartButtonItem.Caption = Resources2.TableViewSelectorControl_ShowChartCaption;
                this.showHideChartButtonItem.Tag = 0;
            }
            else
            {
                this.showHideChartButtonItem.Caption = Resources2.TableViewSelectorControl_HideChart_Caption;
                this.showHideChartButtonItem.Tag = null;
            }
        }

		private void OnLoad(object sender, EventArgs e)
		{
			// Copies the repository item's settings to the mirror when the control loads.
			myComboBoxEdit.Properties.Assign(this.selectFieldsButtonRepositoryitem);
		}        
       
        private void OnComboBoxItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs after the bar editor is shown and opens its list at once, so a single click
            // shows the views.
            ComboBoxEdit edit = barManager.ActiveEditor as ComboBoxEdit;
            if (edit != null) 
                edit.ShowPopup();
        }        
	}
}
