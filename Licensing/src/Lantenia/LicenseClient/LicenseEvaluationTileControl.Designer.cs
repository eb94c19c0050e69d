using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace Lantenia.LicenseClient
{
    partial class LicenseEvaluationTileControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private TileControl tileControl1;
        private TileGroup tileGroup1;
        private TileItem evalExpiredTileItem;
        private TileItem licenseRequestTileItem;
        private TileItem purchaseTileItem;
        private TileItem exitTileItem;
        private TileItemElement evalHasExpiredTileItemElement;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseEvaluationTileControl));
            var tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            var tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            var tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            var tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            var tileItemElement5 = new DevExpress.XtraEditors.TileItemElement();
            this.tileControl1 = new DevExpress.XtraEditors.TileControl();
            this.tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            this.evalExpiredTileItem = new DevExpress.XtraEditors.TileItem();
            this.licenseRequestTileItem = new DevExpress.XtraEditors.TileItem();
            this.purchaseTileItem = new DevExpress.XtraEditors.TileItem();
            this.exitTileItem = new DevExpress.XtraEditors.TileItem();
            this.SuspendLayout();
            // 
            // tileControl1
            // 
            this.tileControl1.AllowDrag = false;
            this.tileControl1.AllowDragTilesBetweenGroups = false;
            this.tileControl1.AppearanceItem.Normal.Font = ((System.Drawing.Font)(resources.GetObject("tileControl1.AppearanceItem.Normal.Font")));
            this.tileControl1.AppearanceItem.Normal.Options.UseFont = true;
            resources.ApplyResources(this.tileControl1, "tileControl1");
            this.tileControl1.DragSize = new System.Drawing.Size(0, 0);
            this.tileControl1.Groups.Add(this.tileGroup1);
            this.tileControl1.ItemSize = 150;
            this.tileControl1.MaxId = 6;
            this.tileControl1.Name = "tileControl1";
            // 
            // tileGroup1
            // 
            this.tileGroup1.Items.Add(this.evalExpiredTileItem);
            this.tileGroup1.Items.Add(this.licenseRequestTileItem);
            this.tileGroup1.Items.Add(this.purchaseTileItem);
            this.tileGroup1.Items.Add(this.exitTileItem);
            this.tileGroup1.Name = "tileGroup1";
            this.tileGroup1.Text = "tileGroup1";
            // 
            // evalExpiredTileItem
            // 
            this.evalExpiredTileItem.AppearanceItem.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("evalExpiredTileItem.AppearanceItem.Normal.BackColor")));
            this.evalExpiredTileItem.AppearanceItem.Normal.BorderColor = ((System.Drawing.Color)(resources.GetObject("evalExpiredTileItem.AppearanceItem.Normal.BorderColor")));
            this.evalExpiredTileItem.AppearanceItem.Normal.FontSizeDelta = ((int)(resources.GetObject("evalExpiredTileItem.AppearanceItem.Normal.FontSizeDelta")));
            this.evalExpiredTileItem.AppearanceItem.Normal.Options.UseBackColor = true;
            this.evalExpiredTileItem.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.evalExpiredTileItem.AppearanceItem.Normal.Options.UseFont = true;
            this.evalExpiredTileItem.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.evalExpiredTileItem.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tileItemElement1.Image = global::Licensing.LicenseResources.lock_closed_48;
            tileItemElement1.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            resources.ApplyResources(tileItemElement1, "tileItemElement1");
            tileItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            tileItemElement2.Appearance.Normal.Options.UseFont = true;
            resources.ApplyResources(tileItemElement2, "tileItemElement2");
            tileItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopCenter;
            this.evalExpiredTileItem.Elements.Add(tileItemElement1);
            this.evalExpiredTileItem.Elements.Add(tileItemElement2);
            this.evalExpiredTileItem.Id = 0;
            this.evalExpiredTileItem.ItemSize = DevExpress.XtraEditors.TileItemSize.Wide;
            this.evalExpiredTileItem.Name = "evalExpiredTileItem";
            this.evalExpiredTileItem.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.evalExpiredTileItem_ItemClick);
            // 
            // licenseRequestTileItem
            // 
            this.licenseRequestTileItem.AppearanceItem.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("licenseRequestTileItem.AppearanceItem.Normal.BackColor")));
            this.licenseRequestTileItem.AppearanceItem.Normal.BorderColor = ((System.Drawing.Color)(resources.GetObject("licenseRequestTileItem.AppearanceItem.Normal.BorderColor")));
            this.licenseRequestTileItem.AppearanceItem.Normal.FontSizeDelta = ((int)(resources.GetObject("licenseRequestTileItem.AppearanceItem.Normal.FontSizeDelta")));
            this.licenseRequestTileItem.AppearanceItem.Normal.Options.UseBackColor = true;
            this.licenseRequestTileItem.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.licenseRequestTileItem.AppearanceItem.Normal.Options.UseFont = true;
            this.licenseRequestTileItem.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.licenseRequestTileItem.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tileItemElement3.Image = global::Licensing.LicenseResources.edit_48;
            tileItemElement3.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            resources.ApplyResources(tileItemElement3, "tileItemElement3");
            tileItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.licenseRequestTileItem.Elements.Add(tileItemElement3);
            this.licenseRequestTileItem.Id = 1;
            this.licenseRequestTileItem.ItemSize = DevExpress.XtraEditors.TileItemSize.Wide;
            this.licenseRequestTileItem.Name = "licenseRequestTileItem";
            this.licenseRequestTileItem.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.enterLicenseTileItem_ItemClick);
            // 
            // purchaseTileItem
            // 
            this.purchaseTileItem.AppearanceItem.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("purchaseTileItem.AppearanceItem.Normal.BackColor")));
            this.purchaseTileItem.AppearanceItem.Normal.BorderColor = ((System.Drawing.Color)(resources.GetObject("purchaseTileItem.AppearanceItem.Normal.BorderColor")));
            this.purchaseTileItem.AppearanceItem.Normal.FontSizeDelta = ((int)(resources.GetObject("purchaseTileItem.AppearanceItem.Normal.FontSizeDelta")));
            this.purchaseTileItem.AppearanceItem.Normal.Options.UseBackColor = true;
            this.purchaseTileItem.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.purchaseTileItem.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement4.Image = global::Licensing.LicenseResources.shopping_cart_48;
            tileItemElement4.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            resources.ApplyResources(tileItemElement4, "tileItemElement4");
            tileItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.purchaseTileItem.Elements.Add(tileItemElement4);
            this.purchaseTileItem.Id = 4;
            this.purchaseTileItem.ItemSize = DevExpress.XtraEditors.TileItemSize.Wide;
            this.purchaseTileItem.Name = "purchaseTileItem";
            this.purchaseTileItem.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.purchaseTileItem_ItemClick);
            // 
            // exitTileItem
            // 
            this.exitTileItem.AppearanceItem.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("exitTileItem.AppearanceItem.Normal.BackColor")));
            this.exitTileItem.AppearanceItem.Normal.BorderColor = ((System.Drawing.Color)(resources.GetObject("exitTileItem.AppearanceItem.Normal.BorderColor")));
            this.exitTileItem.AppearanceItem.Normal.FontSizeDelta = ((int)(resources.GetObject("exitTileItem.AppearanceItem.Normal.FontSizeDelta")));
            this.exitTileItem.AppearanceItem.Normal.Options.UseBackColor = true;
            this.exitTileItem.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.exitTileItem.AppearanceItem.Normal.Options.UseFont = true;
            tileItemElement5.Image = global::Licensing.LicenseResources.close_48;
            tileItemElement5.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            resources.ApplyResources(tileItemElement5, "tileItemElement5");
            tileItemElement5.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter;
            this.exitTileItem.Elements.Add(tileItemElement5);
            this.exitTileItem.Id = 3;
            this.exitTileItem.ItemSize = DevExpress.XtraEditors.TileItemSize.Wide;
            this.exitTileItem.Name = "exitTileItem";
            this.exitTileItem.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.exitTileItem_ItemClick);
            // 
            // LicenseEvaluationTileControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tileControl1);
            this.Name = "LicenseEvaluationTileControl";
            this.Load += new System.EventHandler(this.LicenseEvaluationTileControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region Events

        public event EventHandler<TileItemEventArgs> ExitTileClicked;
        public event EventHandler<TileItemEventArgs> PurchaseTileClicked;
        public event EventHandler<TileItemEventArgs> ContinueEvalTileClicked;
        public event EventHandler<TileItemEventArgs> EnterLicenseTileClicked;

        private void evalExpiredTileItem_ItemClick(object sender, TileItemEventArgs e)
        {
            if (ContinueEvalTileClicked != null)
            {
                ContinueEvalTileClicked(this, e);
            }
        }

        private void purchaseTileItem_ItemClick(object sender, TileItemEventArgs e)
        {
            if (PurchaseTileClicked != null)
            {
                PurchaseTileClicked(this, e);
            }
        }

        private void exitTileItem_ItemClick(object sender, TileItemEventArgs e)
        {
            if (ExitTileClicked != null)
            {
                ExitTileClicked(this, e);
            }
        }

        private void enterLicenseTileItem_ItemClick(object sender, TileItemEventArgs e)
        {
            if (EnterLicenseTileClicked != null)
            {
                EnterLicenseTileClicked(this, e);
            }
        }

        #endregion

        public TileItemElement EvalHasExpiredTileItemElement { get { return evalHasExpiredTileItemElement; } set { evalHasExpiredTileItemElement = value; } }
        public TileItem ContinueEvaltileItem { get { return evalExpiredTileItem; } }
        public TileItem EnterLicenseTileItem { get { return licenseRequestTileItem; } }
        public TileItem PurchaseTileItem { get { return purchaseTileItem; } }
        public TileItem ExitTileItem { get { return exitTileItem; } }

        private void LicenseEvaluationTileControl_Load(object sender, System.EventArgs e)
        {

        }
    }
}
