using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Lantenia.DataToHeureka.AppViewLayer.Map
{
	partial class MapRibbonHeaderControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapRibbonHeaderControl));
            this.mRibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.mPanBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mZoomInBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mZoomOutButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mGetInfoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mSelectVertexBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mDeleteSelectionBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mSlideshowBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mOpenProjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mSaveProjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mNewProjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mPanZoomAccessBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.mSelectVertexButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mDeleteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mAksiVektoraButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageNavigation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageLayers = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mCopyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mPasteButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageSaveProject = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageObjects = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.mRibbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            ((System.ComponentModel.ISupportInitialize)(this.mRibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // mRibbonControl
            // 
            this.mRibbonControl.AllowTrimPageText = false;
            this.mRibbonControl.ExpandCollapseItem.Id = 0;
            this.mRibbonControl.Images = this.imageCollection1;
            this.mRibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mRibbonControl.ExpandCollapseItem,
            this.mPanBarButtonItem,
            this.mZoomInBarButtonItem,
            this.mZoomOutButtonItem,
            this.mGetInfoBarButtonItem,
            this.mSelectVertexBarButtonItem,
            this.mDeleteSelectionBarButtonItem,
            this.mSlideshowBarButtonItem,
            this.mOpenProjectBarButtonItem,
            this.mSaveProjectBarButtonItem,
            this.mNewProjectBarButtonItem,
            this.mPanZoomAccessBarItem,
            this.mSelectVertexButtonItem,
            this.mDeleteBarButtonItem,
            this.mAksiVektoraButtonItem});
            resources.ApplyResources(this.mRibbonControl, "mRibbonControl");
            this.mRibbonControl.MaxItemId = 20;
            this.mRibbonControl.Name = "mRibbonControl";
            this.mRibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage});
            this.mRibbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.mRibbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.mRibbonControl.ShowCategoryInCaption = false;
            this.mRibbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.mRibbonControl.StatusBar = this.mRibbonStatusBar;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.InsertGalleryImage("select_16.png", "images/actions/select_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/select_16.png"), 0);
            this.imageCollection1.Images.SetKeyName(0, "select_16.png");
            this.imageCollection1.InsertGalleryImage("icon_GetInfo2.png", "images/actions/icon_GetInfo2.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/icon_GetInfo2.png"), 1);
            this.imageCollection1.Images.SetKeyName(1, "icon_GetInfo2.png");
            this.imageCollection1.InsertGalleryImage("panning_16.png", "images/actions/panning_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/panning_16.png"), 2);
            this.imageCollection1.Images.SetKeyName(2, "panning_16.png");
            this.imageCollection1.InsertGalleryImage("table_16.png", "images/actions/table_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/table_16.png"), 3);
            this.imageCollection1.Images.SetKeyName(3, "table_16.png");
            this.imageCollection1.InsertGalleryImage("graph_16.png", "images/actions/graph_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/graph_16.png"), 4);
            this.imageCollection1.Images.SetKeyName(4, "graph_16.png");
            this.imageCollection1.InsertGalleryImage("zoomin_16.png", "images/actions/zoomin_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/zoomin_16.png"), 5);
            this.imageCollection1.Images.SetKeyName(5, "zoomin_16.png");
            this.imageCollection1.InsertGalleryImage("zoomout_16.png", "images/actions/zoomout_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/zoomout_16.png"), 6);
            this.imageCollection1.Images.SetKeyName(6, "zoomout_16.png");
            this.imageCollection1.InsertGalleryImage("clearfilter_16.png", "images/actions/clearfilter_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/clearfilter_16.png"), 7);
            this.imageCollection1.Images.SetKeyName(7, "clearfilter_16.png");
            this.imageCollection1.InsertGalleryImage("cancelchanges_16.png", "images/actions/cancelchanges_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancelchanges_16.png"), 8);
            this.imageCollection1.Images.SetKeyName(8, "cancelchanges_16.png");
            this.imageCollection1.InsertGalleryImage("slide_16.png", "images/actions/slide_16.gif", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/slide_16.gif"), 9);
            this.imageCollection1.Images.SetKeyName(9, "slide_16.png");
            this.imageCollection1.InsertGalleryImage("open_16.png", "images/actions/open_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16.png"), 10);
            this.imageCollection1.Images.SetKeyName(10, "open_16.png");
            this.imageCollection1.InsertGalleryImage("save_16.png", "images/actions/save_16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/save_16.png"), 11);
            this.imageCollection1.Images.SetKeyName(11, "save_16.png");
            // 
            // mPanBarButtonItem
            // 
            this.mPanBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.mPanBarButtonItem, "mPanBarButtonItem");
            this.mPanBarButtonItem.Id = 32;
            this.mPanBarButtonItem.ImageIndex = 0;
            this.mPanBarButtonItem.ItemInMenuAppearance.Pressed.Options.UseBackColor = true;
            this.mPanBarButtonItem.Name = "mPanBarButtonItem";
            this.mPanBarButtonItem.Tag = "Pan";
            this.mPanBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mZoomInBarButtonItem
            // 
            this.mZoomInBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.mZoomInBarButtonItem, "mZoomInBarButtonItem");
            this.mZoomInBarButtonItem.Id = 33;
            this.mZoomInBarButtonItem.ImageIndex = 2;
            this.mZoomInBarButtonItem.Name = "mZoomInBarButtonItem";
            this.mZoomInBarButtonItem.Tag = "ZoomIn";
            this.mZoomInBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mZoomOutButtonItem
            // 
            this.mZoomOutButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.mZoomOutButtonItem, "mZoomOutButtonItem");
            this.mZoomOutButtonItem.Id = 34;
            this.mZoomOutButtonItem.ImageIndex = 1;
            this.mZoomOutButtonItem.Name = "mZoomOutButtonItem";
            this.mZoomOutButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.mZoomOutButtonItem.Tag = "ZoomOut";
            this.mZoomOutButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mGetInfoBarButtonItem
            // 
            this.mGetInfoBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.mGetInfoBarButtonItem, "mGetInfoBarButtonItem");
            this.mGetInfoBarButtonItem.Id = 35;
            this.mGetInfoBarButtonItem.ImageIndex = 5;
            this.mGetInfoBarButtonItem.Name = "mGetInfoBarButtonItem";
            this.mGetInfoBarButtonItem.Tag = "ShowGisInfo";
            this.mGetInfoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mSelectVertexBarButtonItem
            // 
            resources.ApplyResources(this.mSelectVertexBarButtonItem, "mSelectVertexBarButtonItem");
            this.mSelectVertexBarButtonItem.Id = 36;
            this.mSelectVertexBarButtonItem.ImageIndex = 6;
            this.mSelectVertexBarButtonItem.Name = "mSelectVertexBarButtonItem";
            this.mSelectVertexBarButtonItem.Tag = "Select";
            this.mSelectVertexBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mDeleteSelectionBarButtonItem
            // 
            this.mDeleteSelectionBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.mDeleteSelectionBarButtonItem, "mDeleteSelectionBarButtonItem");
            this.mDeleteSelectionBarButtonItem.Id = 37;
            this.mDeleteSelectionBarButtonItem.ImageIndex = 3;
            this.mDeleteSelectionBarButtonItem.Name = "mDeleteSelectionBarButtonItem";
            this.mDeleteSelectionBarButtonItem.Tag = "DeleteSelection";
            this.mDeleteSelectionBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mSlideshowBarButtonItem
            // 
            resources.ApplyResources(this.mSlideshowBarButtonItem, "mSlideshowBarButtonItem");
            this.mSlideshowBarButtonItem.Id = 38;
            this.mSlideshowBarButtonItem.ImageIndex = 11;
            this.mSlideshowBarButtonItem.Name = "mSlideshowBarButtonItem";
            this.mSlideshowBarButtonItem.Tag = "Slideshow";
            this.mSlideshowBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mOpenProjectBarButtonItem
            // 
            resources.ApplyResources(this.mOpenProjectBarButtonItem, "mOpenProjectBarButtonItem");
            this.mOpenProjectBarButtonItem.Id = 40;
            this.mOpenProjectBarButtonItem.ImageIndex = 4;
            this.mOpenProjectBarButtonItem.Name = "mOpenProjectBarButtonItem";
            this.mOpenProjectBarButtonItem.Tag = "OpenHeureka";
            this.mOpenProjectBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mSaveProjectBarButtonItem
            // 
            resources.ApplyResources(this.mSaveProjectBarButtonItem, "mSaveProjectBarButtonItem");
            this.mSaveProjectBarButtonItem.Id = 5;
            this.mSaveProjectBarButtonItem.ImageIndex = 10;
            this.mSaveProjectBarButtonItem.Name = "mSaveProjectBarButtonItem";
            this.mSaveProjectBarButtonItem.Tag = "SaveAsHeureka";
            this.mSaveProjectBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mNewProjectBarButtonItem
            // 
            resources.ApplyResources(this.mNewProjectBarButtonItem, "mNewProjectBarButtonItem");
            this.mNewProjectBarButtonItem.Id = 6;
            this.mNewProjectBarButtonItem.ImageIndex = 9;
            this.mNewProjectBarButtonItem.Name = "mNewProjectBarButtonItem";
            this.mNewProjectBarButtonItem.Tag = "NewHeureka";
            this.mNewProjectBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mPanZoomAccessBarItem
            // 
            resources.ApplyResources(this.mPanZoomAccessBarItem, "mPanZoomAccessBarItem");
            this.mPanZoomAccessBarItem.Id = 7;
            this.mPanZoomAccessBarItem.ImageIndex = 8;
            this.mPanZoomAccessBarItem.Name = "mPanZoomAccessBarItem";
            this.mPanZoomAccessBarItem.Tag = "PanZoom";
            this.mPanZoomAccessBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mSelectVertexButtonItem
            // 
            resources.ApplyResources(this.mSelectVertexButtonItem, "mSelectVertexButtonItem");
            this.mSelectVertexButtonItem.Id = 12;
            this.mSelectVertexButtonItem.Name = "mSelectVertexButtonItem";
            this.mSelectVertexButtonItem.Tag = "SelectVertex";
            this.mSelectVertexButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // mDeleteBarButtonItem
            // 
            this.mDeleteBarButtonItem.Id = 19;
            this.mDeleteBarButtonItem.Name = "mDeleteBarButtonItem";
            // 
            // mAksiVektoraButtonItem
            // 
            resources.ApplyResources(this.mAksiVektoraButtonItem, "mAksiVektoraButtonItem");
            this.mAksiVektoraButtonItem.Id = 17;
            this.mAksiVektoraButtonItem.ImageIndex = 12;
            this.mAksiVektoraButtonItem.Name = "mAksiVektoraButtonItem";
            this.mAksiVektoraButtonItem.Tag = "AksiVektora";
            this.mAksiVektoraButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UiButton_ItemClick);
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageNavigation,
            this.ribbonPageLayers,
            this.ribbonPageGroup3,
            this.ribbonPageSaveProject});
            this.homeRibbonPage.Name = "_ribbonMapPage";
            resources.ApplyResources(this.homeRibbonPage, "_ribbonMapPage");
            // 
            // ribbonPageNavigation
            // 
            this.ribbonPageNavigation.AllowTextClipping = false;
            this.ribbonPageNavigation.ItemLinks.Add(this.mPanBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mZoomInBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mZoomOutButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mNewProjectBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mSaveProjectBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mPanZoomAccessBarItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mDeleteSelectionBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mAksiVektoraButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mGetInfoBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mOpenProjectBarButtonItem);
            this.ribbonPageNavigation.ItemLinks.Add(this.mSelectVertexButtonItem);
            this.ribbonPageNavigation.Name = "ribbonPageNavigation";
            resources.ApplyResources(this.ribbonPageNavigation, "ribbonPageNavigation");
            // 
            // ribbonPageLayers
            // 
            this.ribbonPageLayers.AllowTextClipping = false;
            this.ribbonPageLayers.ItemLinks.Add(this.mSelectVertexBarButtonItem);
            this.ribbonPageLayers.ItemLinks.Add(this.mCopyBarButtonItem);
            this.ribbonPageLayers.ItemLinks.Add(this.mPasteButtonItem);
            this.ribbonPageLayers.Name = "ribbonPageLayers";
            resources.ApplyResources(this.ribbonPageLayers, "ribbonPageLayers");
            // 
            // mCopyBarButtonItem
            // 
            this.mCopyBarButtonItem.Id = -1;
            this.mCopyBarButtonItem.Name = "mCopyBarButtonItem";
            // 
            // mPasteButtonItem
            // 
            this.mPasteButtonItem.Id = -1;
            this.mPasteButtonItem.Name = "mPasteButtonItem";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonPageSaveProject
            // 
            this.ribbonPageSaveProject.AllowTextClipping = false;
            this.ribbonPageSaveProject.ItemLinks.Add(this.mSlideshowBarButtonItem);
            this.ribbonPageSaveProject.Name = "ribbonPageSaveProject";
            resources.ApplyResources(this.ribbonPageSaveProject, "ribbonPageSaveProject");
            // 
            // ribbonPageObjects
            // 
            this.ribbonPageObjects.Name = "ribbonPageObjects";
            // 
            // mRibbonStatusBar
            // 
            this.mRibbonStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mRibbonStatusBar.Name = "mRibbonStatusBar";
            this.mRibbonStatusBar.Ribbon = this.mRibbonControl;
            // 
            // MapRibbonHeaderControl
            // 
            this.Controls.Add(this.mRibbonStatusBar);
            this.Controls.Add(this.mRibbonControl);
            this.Name = "MapRibbonHeaderControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.MapRibbonHeaderControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mRibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion



        #region Custom Fields

        private RibbonControl mRibbonControl;
        private ImageCollection imageCollection1;
        private BarButtonItem mPanBarButtonItem;
        private BarButtonItem mZoomInBarButtonItem;
        private BarButtonItem mZoomOutButtonItem;
        private BarButtonItem mGetInfoBarButtonItem;
        private BarButtonItem mSelectVertexBarButtonItem;
        private BarButtonItem mDeleteSelectionBarButtonItem;
        private BarButtonItem mSlideshowBarButtonItem;
        private BarButtonItem mOpenProjectBarButtonItem;
        private BarButtonItem mSaveProjectBarButtonItem;
        private BarButtonItem mNewProjectBarButtonItem;
        private BarButtonItem mPanZoomAccessBarItem;
        private BarButtonItem mSelectVertexButtonItem;
        private RibbonPageGroup ribbonPageNavigation;
        private RibbonPageGroup ribbonPageLayers;
        private RibbonPage homeRibbonPage;
        private BarButtonItem mDeleteBarButtonItem;
        private BarButtonItem mCopyBarButtonItem;
        private BarButtonItem mPasteButtonItem;
        private RibbonPageGroup ribbonPageGroup3;
        private RibbonPageGroup ribbonPageSaveProject;
        private BarButtonItem mAksiVektoraButtonItem;
		private RibbonPageGroup ribbonPageObjects;
		private RibbonStatusBar mRibbonStatusBar;

		#endregion


	}
}
