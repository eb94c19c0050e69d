using System.Drawing;

namespace Lantenia.Common.Forms.BackStageViewControls
{
    partial class OpenRecentItemControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary> 
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenRecentItemControl));
            this.recentItemControl1 = new DevExpress.XtraBars.Ribbon.RecentItemControl();
            this.recentControlItemControlContainer1 = new DevExpress.XtraBars.Ribbon.RecentControlItemControlContainer();
            this.recentStackPanel1 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.recentControlContainerItem1 = new DevExpress.XtraBars.Ribbon.RecentControlContainerItem();
            this.recentStackPanel2 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.recentFilesTabItem = new DevExpress.XtraBars.Ribbon.RecentTabItem();
            this.recentStackPanel3 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.thisPCLabelItem = new DevExpress.XtraBars.Ribbon.RecentLabelItem();
            this.recentSeparatorItem1 = new DevExpress.XtraBars.Ribbon.RecentSeparatorItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.recentHyperlinkItem1 = new DevExpress.XtraBars.Ribbon.RecentHyperlinkItem();
            this.recentLabelItem1 = new DevExpress.XtraBars.Ribbon.RecentLabelItem();
            this.recentPinItem1 = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.recentSeparatorItem2 = new DevExpress.XtraBars.Ribbon.RecentSeparatorItem();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemControl1)).BeginInit();
            this.recentItemControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // recentItemControl1
            // 
            this.recentItemControl1.Controls.Add(this.recentControlItemControlContainer1);
            this.recentItemControl1.DefaultContentPanel = this.recentStackPanel1;
            resources.ApplyResources(this.recentItemControl1, "recentItemControl1");
            this.recentItemControl1.MainPanel = this.recentStackPanel2;
            this.recentItemControl1.Name = "recentItemControl1";
            this.recentItemControl1.SelectedTab = this.recentFilesTabItem;
            // 
            // recentControlItemControlContainer1
            // 
            this.recentControlItemControlContainer1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("recentControlItemControlContainer1.Appearance.BackColor")));
            this.recentControlItemControlContainer1.Appearance.Options.UseBackColor = true;
            this.recentControlItemControlContainer1.Name = "recentControlItemControlContainer1";
            resources.ApplyResources(this.recentControlItemControlContainer1, "recentControlItemControlContainer1");
            // 
            // recentStackPanel1
            // 
            this.recentStackPanel1.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.recentControlContainerItem1});
            this.recentStackPanel1.Name = "recentStackPanel1";
            this.recentStackPanel1.SelectedItem = null;
            // 
            // recentControlContainerItem1
            // 
            this.recentControlContainerItem1.ControlContainer = this.recentControlItemControlContainer1;
            this.recentControlContainerItem1.Name = "recentControlContainerItem1";
            resources.ApplyResources(this.recentControlContainerItem1, "recentControlContainerItem1");
            // 
            // recentStackPanel2
            // 
            resources.ApplyResources(this.recentStackPanel2, "recentStackPanel2");
            this.recentStackPanel2.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.recentFilesTabItem,
            this.thisPCLabelItem});
            this.recentStackPanel2.Name = "recentStackPanel2";
            this.recentStackPanel2.SelectedItem = this.recentFilesTabItem;
            // 
            // recentFilesTabItem
            // 
            resources.ApplyResources(this.recentFilesTabItem, "recentFilesTabItem");
            this.recentFilesTabItem.Name = "recentFilesTabItem";
            this.recentFilesTabItem.TabPanel = this.recentStackPanel3;
            // 
            // recentStackPanel3
            // 
            resources.ApplyResources(this.recentStackPanel3, "recentStackPanel3");
            this.recentStackPanel3.Name = "recentStackPanel3";
            this.recentStackPanel3.SelectedItem = null;
            // 
            // thisPCLabelItem
            // 
            this.thisPCLabelItem.AllowSelect = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.thisPCLabelItem, "thisPCLabelItem");
            this.thisPCLabelItem.Name = "thisPCLabelItem";
            this.thisPCLabelItem.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.thisPCLabel_ItemClick);
            // 
            // recentSeparatorItem1
            // 
            this.recentSeparatorItem1.Name = "recentSeparatorItem1";
            resources.ApplyResources(this.recentSeparatorItem1, "recentSeparatorItem1");
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Edit_32x32.png");
            this.imageCollection1.Images.SetKeyName(1, "Up_32x32.png");
            // 
            // recentHyperlinkItem1
            // 
            resources.ApplyResources(this.recentHyperlinkItem1, "recentHyperlinkItem1");
            this.recentHyperlinkItem1.LinkColor = System.Drawing.Color.Empty;
            this.recentHyperlinkItem1.Name = "recentHyperlinkItem1";
            this.recentHyperlinkItem1.VisitedColor = System.Drawing.Color.Empty;
            // 
            // recentLabelItem1
            // 
            this.recentLabelItem1.AllowSelect = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.recentLabelItem1, "recentLabelItem1");
            this.recentLabelItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("recentLabelItem1.Glyph")));
            this.recentLabelItem1.Name = "recentLabelItem1";
            // 
            // recentPinItem1
            // 
            resources.ApplyResources(this.recentPinItem1, "recentPinItem1");
            this.recentPinItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("recentPinItem1.Glyph")));
            this.recentPinItem1.Name = "recentPinItem1";
            // 
            // recentSeparatorItem2
            // 
            this.recentSeparatorItem2.Name = "recentSeparatorItem2";
            resources.ApplyResources(this.recentSeparatorItem2, "recentSeparatorItem2");
            // 
            // OpenRecentItemControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.recentItemControl1);
            this.Name = "OpenRecentItemControl";
            this.Load += new System.EventHandler(this.OpenRecentItemControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.recentItemControl1)).EndInit();
            this.recentItemControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraBars.Ribbon.RecentItemControl recentItemControl1;
        private DevExpress.XtraBars.Ribbon.RecentSeparatorItem recentSeparatorItem1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.Ribbon.RecentHyperlinkItem recentHyperlinkItem1;
        private DevExpress.XtraBars.Ribbon.RecentLabelItem recentLabelItem1;
        private DevExpress.XtraBars.Ribbon.RecentPinItem recentPinItem1;
        private DevExpress.XtraBars.Ribbon.RecentSeparatorItem recentSeparatorItem2;
        private DevExpress.XtraBars.Ribbon.RecentControlContainerItem recentControlContainerItem1;
        private DevExpress.XtraBars.Ribbon.RecentTabItem recentFilesTabItem;
        private DevExpress.XtraBars.Ribbon.RecentLabelItem thisPCLabelItem;
        private DevExpress.XtraBars.Ribbon.RecentControlItemControlContainer recentControlItemControlContainer1;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel1;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel2;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel3;
    }
}
