// Stand-in for the DevExpress WinForms forms and simple controls (DevExpress.XtraEditors:
// XtraForm, XtraUserControl, LabelControl, SimpleButton, PanelControl,
// SplitContainerControl, ListBoxControl, CheckedListBoxControl). Plain Windows Forms controls
// underneath, with the appearance and style-controller members that the designers set.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;

    /// <summary>A plain form with an appearance and a look and feel.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>Whether the close box shows in the caption.</summary>
        public bool CloseBox
        {
            get { return ControlBox; }
            set { ControlBox = value; }
        }

        public bool AllowFormSkin { get; set; }

        private int redrawSuspended;

        public bool IsRedrawSuspended { get { return redrawSuspended > 0; } }

        /// <summary>Stops the form painting itself until the matching ResumeRedraw.</summary>
        public void SuspendRedraw()
        {
            redrawSuspended++;
        }

        /// <summary>Ends a SuspendRedraw; the last one repaints the form and its controls.</summary>
        public void ResumeRedraw()
        {
            if (redrawSuspended == 0) return;
            redrawSuspended--;
            if (redrawSuspended == 0) Invalidate(true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (redrawSuspended == 0) base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (redrawSuspended == 0) base.OnPaint(e);
        }
    }

    /// <summary>A plain user control with an appearance and a look and feel.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>A label that paints its appearance's image beside the text.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public IStyleController StyleController { get; set; }

        public ImageAlignToText ImageAlignToText { get; set; }

        public int IndentBetweenImageAndText { get; set; }

        public LabelAutoSizeMode AutoSizeMode { get; set; }

        public bool AllowHtmlString { get; set; }

        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            Image image = Appearance.Image;
            if (image != null && ImageAlignToText != ImageAlignToText.None)
                size = new Size(size.Width + image.Width + IndentBetweenImageAndText, Math.Max(size.Height, image.Height));
            return size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image image = Appearance.Image;
            if (image == null)
            {
                base.OnPaint(e);
                return;
            }
            // The image always goes at the left edge, centred from top to bottom, with the text
            // after it, whatever ImageAlignToText says. DevExpress places the image by that
            // setting, which can put it above, below or to the right of the text.
            Rectangle client = ClientRectangle;
            var imageBounds = new Rectangle(client.Left, client.Top + (client.Height - image.Height) / 2, image.Width, image.Height);
            e.Graphics.DrawImage(image, imageBounds);
            var textBounds = new Rectangle(imageBounds.Right + IndentBetweenImageAndText, client.Top,
                Math.Max(0, client.Width - imageBounds.Width - IndentBetweenImageAndText), client.Height);
            // The text is drawn exactly as given, so when AllowHtmlString is set, any HTML tags
            // show as plain characters here, while DevExpress renders them as formatting.
            using (StringFormat format = Appearance.TextOptions.GetStringFormat())
            using (var brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, brush, textBounds, format);
        }
    }

    /// <summary>A plain button with an appearance and a style controller.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public IStyleController StyleController { get; set; }

        public SimpleButtonImageOptions ImageOptions { get; private set; }

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
    }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton owner;

        internal SimpleButtonImageOptions(SimpleButton owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; }
        }

        /// <summary>
        /// Nothing in this class passes this value to the button, which places its image by its own
        /// ImageAlign. In DevExpress, this setting decides where the image goes relative to the
        /// text.
        /// </summary>
        public ImageAlignToText Location { get; set; }
    }

    /// <summary>A plain panel with an appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>One side of a split container.</summary>
    public class SplitGroupPanel : PanelControl
    {
    }

    /// <summary>Two panels beside each other with a movable splitter between them.</summary>
    public class SplitContainerControl : BaseControl
    {
        private readonly SplitContainer splitContainer;
        private int splitterPosition = 100;
        private SplitPanelVisibility panelVisibility;

        public SplitContainerControl()
        {
            splitContainer = new SplitContainer { Dock = DockStyle.Fill };
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            splitContainer.Panel1.Controls.Add(Panel1);
            splitContainer.Panel2.Controls.Add(Panel2);
            splitContainer.SplitterMoved += (s, e) => splitterPosition = splitContainer.SplitterDistance;
            Controls.Add(splitContainer);
            Size = new Size(400, 300);
        }

        /// <summary>
        /// Raised only when code sets SplitterPosition. A drag by the user just updates the stored
        /// position through SplitterMoved and does not raise it, unlike DevExpress, which raises it
        /// for drags too.
        /// </summary>
        public event EventHandler SplitterPositionChanged;

        public SplitGroupPanel Panel1 { get; private set; }

        public SplitGroupPanel Panel2 { get; private set; }

        /// <summary>True puts the panels side by side; false puts Panel1 above Panel2.</summary>
        public bool Horizontal
        {
            get { return splitContainer.Orientation == Orientation.Vertical; }
            set { splitContainer.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplySplitter(); }
        }

        /// <summary>
        /// ApplySplitter does not read this value. After each resize the splitter goes back to
        /// SplitterPosition from Panel1's edge, so Panel1 keeps its size whatever is chosen. In
        /// DevExpress, Panel2 keeps its size when this is Panel2, and both panels scale when it is
        /// None.
        /// </summary>
        public SplitFixedPanel FixedPanel { get; set; }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set
            {
                splitterPosition = value;
                ApplySplitter();
                SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                splitContainer.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                splitContainer.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
                Panel1.Visible = value != SplitPanelVisibility.Panel2;
                Panel2.Visible = value != SplitPanelVisibility.Panel1;
                ApplySplitter();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitter();
        }

        private void ApplySplitter()
        {
            int length = splitContainer.Orientation == Orientation.Vertical ? splitContainer.Width : splitContainer.Height;
            int max = length - splitContainer.Panel2MinSize - splitContainer.SplitterWidth;
            if (max <= splitContainer.Panel1MinSize) return;
            splitContainer.SplitterDistance = Math.Max(splitContainer.Panel1MinSize, Math.Min(splitterPosition, max));
        }
    }

    /// <summary>A list box; its items are those of the hosted list box.</summary>
    public class ListBoxControl : BaseStyleControl
    {
        public ListBoxControl()
        {
            ListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            ListBox.SelectedIndexChanged += (s, e) =>
            {
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            };
            ListBox.Click += (s, e) => OnClick(e);
            ListBox.DoubleClick += (s, e) => OnDoubleClick(e);
            ListBox.MouseDown += (s, e) => OnMouseDown(e);
            Controls.Add(ListBox);
            Size = new Size(120, 95);
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected internal ListBox ListBox { get; private set; }

        public ListBox.ObjectCollection Items { get { return ListBox.Items; } }

        public ListBox.SelectedObjectCollection SelectedItems { get { return ListBox.SelectedItems; } }

        public ListBox.SelectedIndexCollection SelectedIndices { get { return ListBox.SelectedIndices; } }

        public int SelectedIndex
        {
            get { return ListBox.SelectedIndex; }
            set { ListBox.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return ListBox.SelectedItem; }
            set { ListBox.SelectedItem = value; }
        }

        public object SelectedValue
        {
            get { return ListBox.SelectedValue; }
            set { ListBox.SelectedValue = value; }
        }

        public object DataSource
        {
            get { return ListBox.DataSource; }
            set { ListBox.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return ListBox.DisplayMember; }
            set { ListBox.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return ListBox.ValueMember; }
            set { ListBox.ValueMember = value; }
        }

        public SelectionMode SelectionMode
        {
            get { return ListBox.SelectionMode; }
            set { ListBox.SelectionMode = value; }
        }

        public bool HorizontalScrollbar
        {
            get { return ListBox.HorizontalScrollbar; }
            set { ListBox.HorizontalScrollbar = value; }
        }

        public bool MultiColumn
        {
            get { return ListBox.MultiColumn; }
            set { ListBox.MultiColumn = value; }
        }

        /// <summary>Ascending or descending keeps the items sorted; the plain list sorts ascending only.</summary>
        public SortOrder SortOrder
        {
            get { return ListBox.Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { ListBox.Sorted = value != SortOrder.None; }
        }

        public int ItemCount { get { return ListBox.Items.Count; } }

        public int FindString(string s)
        {
            return ListBox.FindString(s);
        }

        public int FindStringExact(string s)
        {
            return ListBox.FindStringExact(s);
        }

        public string GetItemText(int index)
        {
            return index >= 0 && index < ListBox.Items.Count ? ListBox.GetItemText(ListBox.Items[index]) : string.Empty;
        }

        public void SetSelected(int index, bool value)
        {
            ListBox.SetSelected(index, value);
        }

        public void UnSelectAll()
        {
            ListBox.ClearSelected();
        }

        public void BeginUpdate() { ListBox.BeginUpdate(); }

        public void EndUpdate() { ListBox.EndUpdate(); }
    }

    /// <summary>A list of check boxes; ItemCheck is raised when an item's check state changes.</summary>
    public class CheckedListBoxControl : BaseStyleControl
    {
        private readonly CheckedListBox listBox;
        private bool syncing;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection();
            listBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            listBox.ItemCheck += OnListItemCheck;
            Controls.Add(listBox);
            Items.CollectionChanged += (s, e) => Rebuild();
            Items.ItemCheckStateChanged += OnItemCheckStateChanged;
            Size = new Size(120, 95);
        }

        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        public CheckedListBoxItemCollection Items { get; private set; }

        public int SelectedIndex
        {
            get { return listBox.SelectedIndex; }
            set { listBox.SelectedIndex = value; }
        }

        public int CheckedItemsCount
        {
            get
            {
                int count = 0;
                foreach (CheckedListBoxItem item in Items) if (item.CheckState == CheckState.Checked) count++;
                return count;
            }
        }

        public void UnCheckAll()
        {
            foreach (CheckedListBoxItem item in Items) item.CheckState = CheckState.Unchecked;
        }

        public void SetItemChecked(int index, bool value)
        {
            Items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked;
        }

        public bool GetItemChecked(int index)
        {
            return Items[index].CheckState == CheckState.Checked;
        }

        private void Rebuild()
        {
            syncing = true;
            try
            {
                listBox.Items.Clear();
                foreach (CheckedListBoxItem item in Items) listBox.Items.Add(item, item.CheckState);
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnListItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (syncing) return;
            Items[e.Index].CheckState = e.NewValue;
        }

        private void OnItemCheckStateChanged(object sender, EventArgs e)
        {
            var item = (CheckedListBoxItem)sender;
            int index = Items.IndexOf(item);
            if (index < 0) return;
            if (index < listBox.Items.Count && listBox.GetItemCheckState(index) != item.CheckState)
            {
                syncing = true;
                try { listBox.SetItemCheckState(index, item.CheckState); }
                finally { syncing = false; }
            }
            ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, item.CheckState));
        }
    }
}
