using Localization;

namespace Lantenia.GridAndChartControls
{
	partial class TableViewSelectorControl
	{
		private DevExpress.XtraEditors.ComboBoxEdit myComboBoxEdit;  
		private DevExpress.XtraCharts.ChartControl m_chart;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private global::DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar myBar;
		private DevExpress.XtraBars.BarEditItem selectViewComboBoxItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox selectFieldsButtonRepositoryitem;
		private DevExpress.XtraBars.BarButtonItem showFilterButtonItem;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem showHideChartButtonItem;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewSelectorControl));
			this.barManager = new global::DevExpress.XtraBars.BarManager(this.components);
			this.myBar = new global::DevExpress.XtraBars.Bar();
			this.selectViewComboBoxItem = new global::DevExpress.XtraBars.BarEditItem();
			this.selectFieldsButtonRepositoryitem = new global::DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.showFilterButtonItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.showHideChartButtonItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectFieldsButtonRepositoryitem)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new global::DevExpress.XtraBars.Bar[] {
            this.myBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new global::DevExpress.XtraBars.BarItem[] {
            this.selectViewComboBoxItem,
            this.showFilterButtonItem,
            this.showHideChartButtonItem});
			this.barManager.MaxItemId = 10;
			this.barManager.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.selectFieldsButtonRepositoryitem});
			// 
			// myBar
			// 
			this.myBar.BarName = StringPool.LookupString(806);
			this.myBar.DockCol = 0;
			this.myBar.DockRow = 0;
			this.myBar.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
            this.myBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.selectViewComboBoxItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFilterButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.showHideChartButtonItem)});
			resources.ApplyResources(this.myBar, StringPool.LookupString(5580));
			// 
			// selectViewComboBoxItem
			// 
			this.selectViewComboBoxItem.AutoFillWidth = true;
			resources.ApplyResources(this.selectViewComboBoxItem, StringPool.LookupString(5595));
			this.selectViewComboBoxItem.Edit = this.selectFieldsButtonRepositoryitem;
			this.selectViewComboBoxItem.Id = 0;
			this.selectViewComboBoxItem.Name = StringPool.LookupString(5595);
			this.selectViewComboBoxItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.selectViewComboBoxItem.ShownEditor += new DevExpress.XtraBars.ItemClickEventHandler(OnComboBoxItemClick);
			// 
			// selectFieldsButtonRepositoryitem
			// 
			resources.ApplyResources(this.selectFieldsButtonRepositoryitem, StringPool.LookupString(5628));
			this.selectFieldsButtonRepositoryitem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject(StringPool.LookupString(5691)))});
			this.selectFieldsButtonRepositoryitem.Name = StringPool.LookupString(5628);			
			// 
			// showFilterButtonItem
			// 
			resources.ApplyResources(this.showFilterButtonItem, StringPool.LookupString(5770));
			this.showFilterButtonItem.Glyph = (System.Drawing.Image)resources.GetObject(StringPool.LookupString(5797));
			this.showFilterButtonItem.Id = 1;
			this.showFilterButtonItem.LargeGlyph = (System.Drawing.Image)resources.GetObject(StringPool.LookupString(5836));
			this.showFilterButtonItem.Name = StringPool.LookupString(5770);
			this.showFilterButtonItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.showFilterButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnShowFilterButton);

            // showHideChartButtonItem

            resources.ApplyResources(this.showHideChartButtonItem, StringPool.LookupString(5885));
            this.showHideChartButtonItem.Glyph = (System.Drawing.Image)resources.GetObject(StringPool.LookupString(5916));
            this.showHideChartButtonItem.Id = 9;
            this.showHideChartButtonItem.LargeGlyph = (System.Drawing.Image)resources.GetObject(StringPool.LookupString(5959));
            this.showHideChartButtonItem.Name = StringPool.LookupString(5885);
            this.showHideChartButtonItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.showHideChartButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnShowChartButton);
			// 
			// barDockControlTop
			// 
			resources.ApplyResources(this.barDockControlTop, StringPool.LookupString(2993));
			this.barDockControlTop.CausesValidation = false;
			// 
			// barDockControlBottom
			// 
			resources.ApplyResources(this.barDockControlBottom, StringPool.LookupString(3352));
			this.barDockControlBottom.CausesValidation = false;
			// 
			// barDockControlLeft
			// 
			resources.ApplyResources(this.barDockControlLeft, StringPool.LookupString(3741));
			this.barDockControlLeft.CausesValidation = false;
			// 
			// barDockControlRight
			// 
			resources.ApplyResources(this.barDockControlRight, StringPool.LookupString(4110));
			this.barDockControlRight.CausesValidation = false;
			// 
			// TableViewSelectorControl
			// 
			resources.ApplyResources(this, StringPool.LookupString(5253));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = StringPool.LookupString(6012);
			this.Load += new System.EventHandler(OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectFieldsButtonRepositoryitem)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion


		
	}
}
