namespace Lantenia.Common.Forms.CustomForms
{
    partial class SelectFromListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFromListControl));
            this.ListBoxAvailableItems = new DevExpress.XtraEditors.ListBoxControl();
            this.LayoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.ListBoxSelectedItems = new DevExpress.XtraEditors.ListBoxControl();
            this.LayoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutItemAvailableItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutItemSelectedItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptySpaceMiddle = new DevExpress.XtraLayout.EmptySpaceItem();
            this.EmptySpaceBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.EmptySpaceTop = new DevExpress.XtraLayout.EmptySpaceItem();
            this.BtnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.BtnAddItem = new DevExpress.XtraEditors.SimpleButton();
            this.BtnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.BtnRemoveItem = new DevExpress.XtraEditors.SimpleButton();
            this.LayoutItemRemoveAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutItemAddAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutItemAddItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutItemRemoveItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxAvailableItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlMain)).BeginInit();
            this.LayoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxSelectedItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemAvailableItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemSelectedItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemRemoveAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemAddAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemAddItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemRemoveItem)).BeginInit();
            this.SuspendLayout();
            // 
            // ListBoxAvailableItems
            // 
            this.ListBoxAvailableItems.HorizontalScrollbar = true;
            this.ListBoxAvailableItems.Location = new System.Drawing.Point(30, 30);
            this.ListBoxAvailableItems.MinimumSize = new System.Drawing.Size(172, 0);
            this.ListBoxAvailableItems.Name = EncodedStrings.StringTable.ReadString(2096);
            this.ListBoxAvailableItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListBoxAvailableItems.Size = new System.Drawing.Size(427, 570);
            this.ListBoxAvailableItems.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.ListBoxAvailableItems.StyleController = this.LayoutControlMain;
            this.ListBoxAvailableItems.TabIndex = 0;
            // 
            // LayoutControlMain
            // 
            this.LayoutControlMain.AllowCustomization = false;
            this.LayoutControlMain.Controls.Add(this.ListBoxAvailableItems);
            this.LayoutControlMain.Controls.Add(this.BtnAddAll);
            this.LayoutControlMain.Controls.Add(this.BtnAddItem);
            this.LayoutControlMain.Controls.Add(this.BtnRemoveAll);
            this.LayoutControlMain.Controls.Add(this.BtnRemoveItem);
            this.LayoutControlMain.Controls.Add(this.ListBoxSelectedItems);
            this.LayoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlMain.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.LayoutControlMain.Name = EncodedStrings.StringTable.ReadString(2119);
            this.LayoutControlMain.Root = this.LayoutControlGroupRoot;
            this.LayoutControlMain.Size = new System.Drawing.Size(1175, 630);
            this.LayoutControlMain.TabIndex = 3;
            this.LayoutControlMain.Text = EncodedStrings.StringTable.ReadString(2119);
            // 
            // ListBoxSelectedItems
            // 
            this.ListBoxSelectedItems.HorizontalScrollbar = true;
            this.ListBoxSelectedItems.Location = new System.Drawing.Point(718, 30);
            this.ListBoxSelectedItems.MinimumSize = new System.Drawing.Size(172, 0);
            this.ListBoxSelectedItems.Name = EncodedStrings.StringTable.ReadString(2148);
            this.ListBoxSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListBoxSelectedItems.Size = new System.Drawing.Size(427, 570);
            this.ListBoxSelectedItems.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.ListBoxSelectedItems.StyleController = this.LayoutControlMain;
            this.ListBoxSelectedItems.TabIndex = 1;
            // 
            // LayoutControlGroupRoot
            // 
            this.LayoutControlGroupRoot.CustomizationFormText = EncodedStrings.StringTable.ReadString(1535);
            this.LayoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.LayoutControlGroupRoot.GroupBordersVisible = false;
            this.LayoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutItemAvailableItems,
            this.LayoutItemSelectedItems,
            this.LayoutItemRemoveAll,
            this.LayoutItemAddAll,
            this.LayoutItemAddItem,
            this.EmptySpaceMiddle,
            this.EmptySpaceBottom,
            this.EmptySpaceTop,
            this.LayoutItemRemoveItem});
            this.LayoutControlGroupRoot.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlGroupRoot.Name = EncodedStrings.StringTable.ReadString(1535);
            this.LayoutControlGroupRoot.Size = new System.Drawing.Size(1175, 630);
            this.LayoutControlGroupRoot.TextVisible = false;
            // 
            // LayoutItemAvailableItems
            // 
            this.LayoutItemAvailableItems.Control = this.ListBoxAvailableItems;
            this.LayoutItemAvailableItems.CustomizationFormText = EncodedStrings.StringTable.ReadString(1748);
            this.LayoutItemAvailableItems.Location = new System.Drawing.Point(0, 0);
            this.LayoutItemAvailableItems.Name = EncodedStrings.StringTable.ReadString(1748);
            this.LayoutItemAvailableItems.Size = new System.Drawing.Size(437, 580);
            this.LayoutItemAvailableItems.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutItemAvailableItems.TextVisible = false;
            // 
            // LayoutItemSelectedItems
            // 
            this.LayoutItemSelectedItems.Control = this.ListBoxSelectedItems;
            this.LayoutItemSelectedItems.CustomizationFormText = EncodedStrings.StringTable.ReadString(2024);
            this.LayoutItemSelectedItems.Location = new System.Drawing.Point(688, 0);
            this.LayoutItemSelectedItems.Name = EncodedStrings.StringTable.ReadString(2024);
            this.LayoutItemSelectedItems.Size = new System.Drawing.Size(437, 580);
            this.LayoutItemSelectedItems.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutItemSelectedItems.TextVisible = false;
            // 
            // EmptySpaceMiddle
            // 
            this.EmptySpaceMiddle.AllowHotTrack = false;
            this.EmptySpaceMiddle.CustomizationFormText = EncodedStrings.StringTable.ReadString(1627);
            this.EmptySpaceMiddle.Location = new System.Drawing.Point(437, 151);
            this.EmptySpaceMiddle.Name = EncodedStrings.StringTable.ReadString(1627);
            this.EmptySpaceMiddle.Size = new System.Drawing.Size(251, 35);
            this.EmptySpaceMiddle.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmptySpaceBottom
            // 
            this.EmptySpaceBottom.AllowHotTrack = false;
            this.EmptySpaceBottom.CustomizationFormText = EncodedStrings.StringTable.ReadString(1717);
            this.EmptySpaceBottom.Location = new System.Drawing.Point(437, 310);
            this.EmptySpaceBottom.Name = EncodedStrings.StringTable.ReadString(1717);
            this.EmptySpaceBottom.Size = new System.Drawing.Size(251, 270);
            this.EmptySpaceBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmptySpaceTop
            // 
            this.EmptySpaceTop.AllowHotTrack = false;
            this.EmptySpaceTop.CustomizationFormText = EncodedStrings.StringTable.ReadString(1785);
            this.EmptySpaceTop.Location = new System.Drawing.Point(437, 0);
            this.EmptySpaceTop.Name = EncodedStrings.StringTable.ReadString(1785);
            this.EmptySpaceTop.Size = new System.Drawing.Size(251, 27);
            this.EmptySpaceTop.TextSize = new System.Drawing.Size(0, 0);
            // 
            // BtnAddAll
            // 
            this.BtnAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAddAll.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStrings.StringTable.ReadString(2181))));
            this.BtnAddAll.Location = new System.Drawing.Point(467, 119);
            this.BtnAddAll.Name = EncodedStrings.StringTable.ReadString(2218);
            this.BtnAddAll.Size = new System.Drawing.Size(241, 52);
            this.BtnAddAll.StyleController = this.LayoutControlMain;
            this.BtnAddAll.TabIndex = 1;
            this.BtnAddAll.Text = EncodedStrings.StringTable.ReadString(2243);
            this.BtnAddAll.Click += new System.EventHandler(this.BtnAddAll_Click);
            // 
            // BtnAddItem
            // 
            this.BtnAddItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAddItem.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStrings.StringTable.ReadString(2258))));
            this.BtnAddItem.Location = new System.Drawing.Point(467, 57);
            this.BtnAddItem.Name = EncodedStrings.StringTable.ReadString(2289);
            this.BtnAddItem.Size = new System.Drawing.Size(241, 52);
            this.BtnAddItem.StyleController = this.LayoutControlMain;
            this.BtnAddItem.TabIndex = 0;
            this.BtnAddItem.Text = EncodedStrings.StringTable.ReadString(2308);
            this.BtnAddItem.Click += new System.EventHandler(this.BtnAddItem_Click);
            // 
            // BtnRemoveAll
            // 
            this.BtnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStrings.StringTable.ReadString(2315))));
            this.BtnRemoveAll.Location = new System.Drawing.Point(467, 278);
            this.BtnRemoveAll.Name = EncodedStrings.StringTable.ReadString(2358);
            this.BtnRemoveAll.Size = new System.Drawing.Size(241, 52);
            this.BtnRemoveAll.StyleController = this.LayoutControlMain;
            this.BtnRemoveAll.TabIndex = 3;
            this.BtnRemoveAll.Text = EncodedStrings.StringTable.ReadString(2389);
            this.BtnRemoveAll.Click += new System.EventHandler(this.BtnRemoveAll_Click);
            // 
            // BtnRemoveItem
            // 
            this.BtnRemoveItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStrings.StringTable.ReadString(2410))));
            this.BtnRemoveItem.Location = new System.Drawing.Point(467, 216);
            this.BtnRemoveItem.Name = EncodedStrings.StringTable.ReadString(2447);
            this.BtnRemoveItem.Size = new System.Drawing.Size(241, 52);
            this.BtnRemoveItem.StyleController = this.LayoutControlMain;
            this.BtnRemoveItem.TabIndex = 2;
            this.BtnRemoveItem.Text = EncodedStrings.StringTable.ReadString(2472);
            this.BtnRemoveItem.Click += new System.EventHandler(this.BtnRemoveItem_Click);
            // 
            // LayoutItemRemoveAll
            // 
            this.LayoutItemRemoveAll.Control = this.BtnRemoveAll;
            this.LayoutItemRemoveAll.CustomizationFormText = EncodedStrings.StringTable.ReadString(2485);
            this.LayoutItemRemoveAll.Location = new System.Drawing.Point(437, 248);
            this.LayoutItemRemoveAll.Name = EncodedStrings.StringTable.ReadString(2485);
            this.LayoutItemRemoveAll.Size = new System.Drawing.Size(251, 62);
            this.LayoutItemRemoveAll.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutItemRemoveAll.TextVisible = false;
            // 
            // LayoutItemAddAll
            // 
            this.LayoutItemAddAll.Control = this.BtnAddAll;
            this.LayoutItemAddAll.CustomizationFormText = EncodedStrings.StringTable.ReadString(2522);
            this.LayoutItemAddAll.Location = new System.Drawing.Point(437, 89);
            this.LayoutItemAddAll.Name = EncodedStrings.StringTable.ReadString(2522);
            this.LayoutItemAddAll.Size = new System.Drawing.Size(251, 62);
            this.LayoutItemAddAll.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutItemAddAll.TextVisible = false;
            // 
            // LayoutItemAddItem
            // 
            this.LayoutItemAddItem.Control = this.BtnAddItem;
            this.LayoutItemAddItem.CustomizationFormText = EncodedStrings.StringTable.ReadString(2559);
            this.LayoutItemAddItem.Location = new System.Drawing.Point(437, 27);
            this.LayoutItemAddItem.Name = EncodedStrings.StringTable.ReadString(2559);
            this.LayoutItemAddItem.Size = new System.Drawing.Size(251, 62);
            this.LayoutItemAddItem.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutItemAddItem.TextVisible = false;
            // 
            // LayoutItemRemoveItem
            // 
            this.LayoutItemRemoveItem.Control = this.BtnRemoveItem;
            this.LayoutItemRemoveItem.CustomizationFormText = EncodedStrings.StringTable.ReadString(2596);
            this.LayoutItemRemoveItem.Location = new System.Drawing.Point(437, 186);
            this.LayoutItemRemoveItem.Name = EncodedStrings.StringTable.ReadString(2596);
            this.LayoutItemRemoveItem.Size = new System.Drawing.Size(251, 62);
            this.LayoutItemRemoveItem.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutItemRemoveItem.TextVisible = false;
            // 
            // SelectFromListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 33F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LayoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.Name = EncodedStrings.StringTable.ReadString(2633);
            this.Size = new System.Drawing.Size(1175, 630);
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxAvailableItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlMain)).EndInit();
            this.LayoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxSelectedItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemAvailableItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemSelectedItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptySpaceTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemRemoveAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemAddAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemAddItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutItemRemoveItem)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.ListBoxControl ListBoxAvailableItems;
        private DevExpress.XtraEditors.ListBoxControl ListBoxSelectedItems;
        private DevExpress.XtraEditors.SimpleButton BtnAddAll;
        private DevExpress.XtraEditors.SimpleButton BtnAddItem;
        private DevExpress.XtraEditors.SimpleButton BtnRemoveAll;
        private DevExpress.XtraEditors.SimpleButton BtnRemoveItem;
        private DevExpress.XtraLayout.LayoutControl LayoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem LayoutItemAvailableItems;
        private DevExpress.XtraLayout.LayoutControlItem LayoutItemSelectedItems;
        private DevExpress.XtraLayout.LayoutControlItem LayoutItemRemoveAll;
        private DevExpress.XtraLayout.LayoutControlItem LayoutItemRemoveItem;
        private DevExpress.XtraLayout.LayoutControlItem LayoutItemAddAll;
        private DevExpress.XtraLayout.LayoutControlItem LayoutItemAddItem;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceMiddle;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceBottom;
        private DevExpress.XtraLayout.EmptySpaceItem EmptySpaceTop;
    }
}
