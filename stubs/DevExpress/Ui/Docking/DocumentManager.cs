// Stand-in for the DevExpress WinForms document manager (DevExpress.XtraBars.Docking2010 and its
// tabbed and widget views). The view shows its documents in the manager's container control: the
// tabbed view as a plain tab control, the widget view as a table of captioned panes. Each document
// shows the control that the view's QueryControl handler hands it; selecting a tab raises
// DocumentActivated.
namespace DevExpress.XtraBars.Docking2010
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Docking2010.Views;

    /// <summary>Shows a view's documents in a container control.</summary>
    [ToolboxItem(true)]
    public class DocumentManager : Component, ISupportInitialize
    {
        private Control containerControl;
        private BaseView view;
        private int initCount;

        public DocumentManager()
        {
            ViewCollection = new ViewCollection();
        }

        public DocumentManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Control ContainerControl
        {
            get { return containerControl; }
            set
            {
                if (containerControl == value) return;
                if (containerControl != null) containerControl.HandleCreated -= OnContainerHandleCreated;
                containerControl = value;
                if (containerControl != null) containerControl.HandleCreated += OnContainerHandleCreated;
                TryShowView();
            }
        }

        /// <summary>
        /// The stub only uses this form as the container that the view's control fills and creates
        /// no MDI child forms, whereas DevExpress makes the form an MDI parent whose child forms it
        /// hosts as documents.
        /// </summary>
        public Form MdiParent
        {
            get { return containerControl as Form; }
            set { ContainerControl = value; }
        }

        public BaseView View
        {
            get { return view; }
            set
            {
                if (view == value) return;
                if (view != null) view.DetachHost();
                view = value;
                if (view != null)
                {
                    view.Manager = this;
                    if (!ViewCollection.Contains(view)) ViewCollection.Add(view);
                }
                TryShowView();
            }
        }

        public ViewCollection ViewCollection { get; private set; }

        public BarAndDockingController BarAndDockingController { get; set; }

        public object MenuManager { get; set; }

        public DefaultBoolean ShowThumbnailsInTaskBar { get; set; }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            TryShowView();
        }

        private void OnContainerHandleCreated(object sender, EventArgs e)
        {
            TryShowView();
        }

        /// <summary>Builds the view's control once the container exists on screen.</summary>
        private void TryShowView()
        {
            if (initCount > 0 || view == null || containerControl == null || !containerControl.IsHandleCreated) return;
            view.EnsureHost(containerControl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && containerControl != null) containerControl.HandleCreated -= OnContainerHandleCreated;
            base.Dispose(disposing);
        }
    }

    public class ViewCollection : System.Collections.ObjectModel.Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views) if (!Contains(view)) Add(view);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Base
{
    /// <summary>The base of a widget view's column and row definitions: a relative length.</summary>
    public abstract class BaseRelativeLengthElement
    {
        protected BaseRelativeLengthElement()
        {
            Length = 1.0;
            Visible = true;
        }

        /// <summary>The share of the space, relative to the other definitions.</summary>
        public double Length { get; set; }

        public bool Visible { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public class QueryControlEventArgs : EventArgs
    {
        public QueryControlEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; private set; }

        /// <summary>The control that the document shows; set by the handler.</summary>
        public Control Control { get; set; }
    }

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; private set; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    /// <summary>A document of a view: a caption and the control it shows.</summary>
    [ToolboxItem(false)]
    public class BaseDocument : Component, ISupportInitialize
    {
        private string caption = string.Empty;

        public BaseDocument() { }

        public BaseDocument(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                if (View != null) View.OnDocumentCaptionChanged(this);
            }
        }

        public string Header { get { return Caption; } set { Caption = value; } }

        /// <summary>The name of the control that a deferred document asks for.</summary>
        public string ControlName { get; set; }

        public string ControlTypeName { get; set; }

        /// <summary>The control shown, once QueryControl has handed one.</summary>
        public Control Control { get; internal set; }

        public object Tag { get; set; }

        public System.Drawing.Image Image { get; set; }

        public BaseView View { get; internal set; }

        public bool IsVisible { get { return View != null && View.HostControl != null; } }

        public bool IsActive { get { return View != null && View.ActiveDocument == this; } }

        public bool IsDeferredControlLoad { get { return Control == null; } }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class BaseDocumentCollection : OwnedItemCollection<BaseDocument>
    {
        private readonly BaseView view;

        internal BaseDocumentCollection(BaseView view)
        {
            this.view = view;
        }

        protected override void Attach(BaseDocument document)
        {
            document.View = view;
            view.OnDocumentAdded(document);
        }

        protected override void Detach(BaseDocument document) { view.OnDocumentRemoved(document); }
    }

    /// <summary>The base of the views: documents, the control each shows, and activation.</summary>
    [ToolboxItem(false)]
    public abstract class BaseView : Component, ISupportInitialize
    {
        private BaseDocument activeDocument;

        protected BaseView()
        {
            Documents = new BaseDocumentCollection(this);
        }

        protected BaseView(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event QueryControlEventHandler QueryControl;
        public event DocumentEventHandler DocumentActivated;
        public event DocumentEventHandler DocumentDeactivated;
        public event DocumentEventHandler DocumentAdded;
        public event DocumentEventHandler DocumentRemoved;
        public event EventHandler Load;

        public BaseDocumentCollection Documents { get; private set; }

        public DocumentManager Manager { get; internal set; }

        public BaseDocument ActiveDocument { get { return activeDocument; } }

        /// <summary>The control that shows the documents, once the manager's container is on screen.</summary>
        public Control HostControl { get; private set; }

        public string Caption { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() { }

        protected abstract BaseDocument CreateDocument();

        /// <summary>Builds the host control in the container and shows every document.</summary>
        internal void EnsureHost(Control container)
        {
            if (HostControl != null && !HostControl.IsDisposed) return;
            HostControl = CreateHostControl();
            HostControl.Dock = DockStyle.Fill;
            container.Controls.Add(HostControl);
            HostControl.BringToFront();
            foreach (BaseDocument document in Documents) ShowDocument(document);
            Load?.Invoke(this, EventArgs.Empty);
            OnHostCreated();
        }

        internal void DetachHost()
        {
            if (HostControl == null) return;
            if (HostControl.Parent != null) HostControl.Parent.Controls.Remove(HostControl);
            HostControl = null;
        }

        protected abstract Control CreateHostControl();

        /// <summary>Puts the document's pane into the host control.</summary>
        protected abstract void AddDocumentPane(BaseDocument document);

        protected abstract void RemoveDocumentPane(BaseDocument document);

        protected abstract void UpdateDocumentPane(BaseDocument document);

        protected virtual void OnHostCreated() { }

        /// <summary>Asks QueryControl for the document's control when it has none yet.</summary>
        protected void QueryDocumentControl(BaseDocument document)
        {
            if (document.Control != null) return;
            var e = new QueryControlEventArgs(document);
            QueryControl?.Invoke(this, e);
            document.Control = e.Control;
        }

        private void ShowDocument(BaseDocument document)
        {
            QueryDocumentControl(document);
            AddDocumentPane(document);
        }

        internal void OnDocumentAdded(BaseDocument document)
        {
            if (HostControl != null) ShowDocument(document);
            DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
        }

        internal void OnDocumentRemoved(BaseDocument document)
        {
            if (HostControl != null) RemoveDocumentPane(document);
            if (activeDocument == document) activeDocument = null;
            DocumentRemoved?.Invoke(this, new DocumentEventArgs(document));
        }

        internal void OnDocumentCaptionChanged(BaseDocument document)
        {
            if (HostControl != null) UpdateDocumentPane(document);
        }

        /// <summary>Makes the document the active one and raises DocumentActivated.</summary>
        protected internal void SetActiveDocument(BaseDocument document)
        {
            if (activeDocument == document) return;
            BaseDocument previous = activeDocument;
            activeDocument = document;
            if (previous != null) DocumentDeactivated?.Invoke(this, new DocumentEventArgs(previous));
            if (document != null) DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
            OnActiveDocumentChanged(document);
        }

        protected virtual void OnActiveDocumentChanged(BaseDocument document) { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;

    /// <summary>
    /// These flags, like a tab's Pinned, FloatLocation and FloatSize, are only stored. The stub's
    /// plain tabs cannot be closed, floated, pinned or reordered, while the DevExpress tabbed view
    /// acts on these settings.
    /// </summary>
    public class DocumentProperties
    {
        public DefaultBoolean AllowClose { get; set; }
        public DefaultBoolean AllowFloat { get; set; }
        public DefaultBoolean AllowFloatOnDoubleClick { get; set; }
        public DefaultBoolean AllowTabReordering { get; set; }
        public DefaultBoolean AllowActivate { get; set; }
        public DefaultBoolean AllowPin { get; set; }
    }

    /// <summary>A tab of a tabbed view.</summary>
    public class Document : BaseDocument
    {
        public Document()
        {
            Properties = new DocumentProperties();
        }

        public Document(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DocumentProperties Properties { get; private set; }

        public Point FloatLocation { get; set; }

        public Size FloatSize { get; set; }

        public bool Pinned { get; set; }
    }

    /// <summary>A group of documents shown as one set of tabs.</summary>
    [ToolboxItem(false)]
    public class DocumentGroup : Component, ISupportInitialize
    {
        public DocumentGroup()
        {
            Items = new DocumentGroupItemCollection();
        }

        // Added for MainForm, whose designer code brackets the group in BeginInit/EndInit.
        public void BeginInit() { }

        public void EndInit() { }

        public DocumentGroup(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DocumentGroupItemCollection Items { get; private set; }

        public Document SelectedDocument { get; internal set; }
    }

    public class DocumentGroupItemCollection : System.Collections.ObjectModel.Collection<Document>
    {
        public void AddRange(Document[] documents)
        {
            foreach (Document document in documents) Add(document);
        }
    }

    public class DocumentGroupCollection : System.Collections.ObjectModel.Collection<DocumentGroup>
    {
        public void AddRange(DocumentGroup[] groups)
        {
            foreach (DocumentGroup group in groups) Add(group);
        }
    }

    /// <summary>A node of the tabbed view's layout tree.</summary>
    public class DockingContainer
    {
        public DockingContainer()
        {
            Nodes = new DockingContainerCollection();
        }

        public DocumentGroup Element { get; set; }

        public DockingContainerCollection Nodes { get; private set; }

        public Orientation Orientation { get; set; }
    }

    public class DockingContainerCollection : System.Collections.ObjectModel.Collection<DockingContainer>
    {
        public void AddRange(DockingContainer[] containers)
        {
            foreach (DockingContainer container in containers) Add(container);
        }
    }

    /// <summary>A view that shows its documents as tabs.</summary>
    public class TabbedView : BaseView
    {
        private TabControl tabControl;

        public TabbedView() : this(null) { }

        public TabbedView(IContainer container) : base(container)
        {
            DocumentGroups = new DocumentGroupCollection();
            RootContainer = new DockingContainer();
            DocumentProperties = new DocumentProperties();
        }

        public DocumentGroupCollection DocumentGroups { get; private set; }

        public DockingContainer RootContainer { get; private set; }

        public DocumentProperties DocumentProperties { get; private set; }

        /// <summary>The tab control that shows the documents (for tests and screenshots).</summary>
        public TabControl TabControl { get { return tabControl; } }

        protected override BaseDocument CreateDocument()
        {
            return new Document();
        }

        /// <summary>Documents in the order of their groups, then any not in a group.</summary>
        private IList<BaseDocument> OrderedDocuments
        {
            get
            {
                var ordered = new List<BaseDocument>();
                foreach (DocumentGroup group in DocumentGroups)
                    foreach (Document document in group.Items)
                        if (Documents.Contains(document) && !ordered.Contains(document)) ordered.Add(document);
                foreach (BaseDocument document in Documents)
                    if (!ordered.Contains(document)) ordered.Add(document);
                return ordered;
            }
        }

        /// <summary>
        /// The stub puts every document into one plain tab control, and document groups only decide
        /// tab order. DevExpress shows each document group as its own set of tabs, placed side by
        /// side as its layout tree arranges them. RootContainer is never read here.
        /// </summary>
        protected override Control CreateHostControl()
        {
            tabControl = new TabControl();
            tabControl.SelectedIndexChanged += (s, e) =>
            {
                TabPage page = tabControl.SelectedTab;
                if (page != null) SetActiveDocument(page.Tag as BaseDocument);
            };
            return tabControl;
        }

        protected override void OnHostCreated()
        {
            if (tabControl.TabPages.Count > 0) SetActiveDocument(tabControl.TabPages[0].Tag as BaseDocument);
        }

        protected override void AddDocumentPane(BaseDocument document)
        {
            var page = new TabPage(document.Caption) { Tag = document, UseVisualStyleBackColor = true };
            if (document.Control != null)
            {
                document.Control.Dock = DockStyle.Fill;
                page.Controls.Add(document.Control);
            }
            int index = OrderedDocuments.IndexOf(document);
            int position = 0;
            while (position < tabControl.TabPages.Count && OrderedDocuments.IndexOf((BaseDocument)tabControl.TabPages[position].Tag) < index) position++;
            tabControl.TabPages.Insert(position, page);
        }

        protected override void RemoveDocumentPane(BaseDocument document)
        {
            TabPage page = tabControl.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == document);
            if (page == null) return;
            page.Controls.Clear();
            tabControl.TabPages.Remove(page);
        }

        protected override void UpdateDocumentPane(BaseDocument document)
        {
            TabPage page = tabControl.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == document);
            if (page != null) page.Text = document.Caption;
        }

        protected override void OnActiveDocumentChanged(BaseDocument document)
        {
            if (tabControl == null || document == null) return;
            TabPage page = tabControl.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == document);
            if (page != null && tabControl.SelectedTab != page) tabControl.SelectedTab = page;
            foreach (DocumentGroup group in DocumentGroups)
                if (group.Items.Contains(document as Document)) group.SelectedDocument = (Document)document;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Docking2010.Base;

    public enum LayoutMode { StackLayout, TableLayout, FlowLayout, FreeLayout }

    public class ColumnDefinition : BaseRelativeLengthElement
    {
    }

    public class RowDefinition : BaseRelativeLengthElement
    {
    }

    public class DefinitionCollection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }
    }

    /// <summary>
    /// These flags are only stored. Each pane in the stub has a plain caption label with no close
    /// or maximize button and cannot be dragged, unlike a pane of a DevExpress widget view.
    /// </summary>
    public class WidgetDocumentProperties
    {
        public bool AllowClose { get; set; } = true;
        public bool AllowMaximize { get; set; } = true;
        public bool AllowDragging { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    /// <summary>A pane of a widget view, placed at a column and row of its table.</summary>
    public class Document : BaseDocument
    {
        public Document()
        {
            ColumnSpan = 1;
            RowSpan = 1;
        }

        public Document(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public int ColumnIndex { get; set; }

        public int RowIndex { get; set; }

        public int ColumnSpan { get; set; }

        public int RowSpan { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }

    /// <summary>A view that shows its documents as captioned panes in a table.</summary>
    public class WidgetView : BaseView
    {
        private TableLayoutPanel table;
        private readonly Dictionary<BaseDocument, Panel> panes = new Dictionary<BaseDocument, Panel>();

        public WidgetView() : this(null) { }

        public WidgetView(IContainer container) : base(container)
        {
            Columns = new DefinitionCollection<ColumnDefinition>();
            Rows = new DefinitionCollection<RowDefinition>();
            DocumentProperties = new WidgetDocumentProperties();
        }

        public LayoutMode LayoutMode { get; set; }

        public DefinitionCollection<ColumnDefinition> Columns { get; private set; }

        public DefinitionCollection<RowDefinition> Rows { get; private set; }

        public WidgetDocumentProperties DocumentProperties { get; private set; }

        public Orientation Orientation { get; set; }

        /// <summary>The table that holds the panes (for tests and screenshots).</summary>
        public TableLayoutPanel Table { get { return table; } }

        protected override BaseDocument CreateDocument()
        {
            return new Document();
        }

        protected override Control CreateHostControl()
        {
            table = new TableLayoutPanel();
            ApplyDefinitions();
            return table;
        }

        private void ApplyDefinitions()
        {
            int columns = Math.Max(1, Math.Max(Columns.Count, Documents.OfType<Document>().Select(d => d.ColumnIndex + 1).DefaultIfEmpty(1).Max()));
            int rows = Math.Max(1, Math.Max(Rows.Count, Documents.OfType<Document>().Select(d => d.RowIndex + 1).DefaultIfEmpty(1).Max()));
            // The stub treats every mode other than table layout as a single row (horizontal) or
            // column of panes, one cell per document. For example, three documents laid out
            // vertically give 1 column and 3 rows. DevExpress flow layout wraps panes instead, and
            // free layout places them freely.
            if (LayoutMode != LayoutMode.TableLayout)
            {
                columns = Orientation == Orientation.Horizontal ? Math.Max(1, Documents.Count) : 1;
                rows = Orientation == Orientation.Horizontal ? 1 : Math.Max(1, Documents.Count);
            }
            table.ColumnCount = columns;
            table.RowCount = rows;
            table.ColumnStyles.Clear();
            table.RowStyles.Clear();
            for (int c = 0; c < columns; c++)
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(c < Columns.Count ? Columns[c].Length : 1.0) * 100f));
            for (int r = 0; r < rows; r++)
                table.RowStyles.Add(new RowStyle(SizeType.Percent, (float)(r < Rows.Count ? Rows[r].Length : 1.0) * 100f));
        }

        protected override void AddDocumentPane(BaseDocument document)
        {
            ApplyDefinitions();
            var pane = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, Tag = document, Margin = new Padding(2) };
            var caption = new Label { Text = document.Caption, Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlLight };
            if (document.Control != null)
            {
                document.Control.Dock = DockStyle.Fill;
                pane.Controls.Add(document.Control);
            }
            pane.Controls.Add(caption);
            caption.SendToBack();
            if (document.Control != null) document.Control.BringToFront();
            panes[document] = pane;
            pane.Enter += (s, e) => SetActiveDocument(document);
            var widget = document as Document;
            int index = Documents.IndexOf(document);
            if (LayoutMode == LayoutMode.TableLayout && widget != null)
            {
                table.Controls.Add(pane, widget.ColumnIndex, widget.RowIndex);
                table.SetColumnSpan(pane, Math.Max(1, widget.ColumnSpan));
                table.SetRowSpan(pane, Math.Max(1, widget.RowSpan));
            }
            else if (Orientation == Orientation.Horizontal)
            {
                table.Controls.Add(pane, index, 0);
            }
            else
            {
                table.Controls.Add(pane, 0, index);
            }
        }

        protected override void RemoveDocumentPane(BaseDocument document)
        {
            Panel pane;
            if (!panes.TryGetValue(document, out pane)) return;
            if (document.Control != null) pane.Controls.Remove(document.Control);
            table.Controls.Remove(pane);
            panes.Remove(document);
            pane.Dispose();
        }

        protected override void UpdateDocumentPane(BaseDocument document)
        {
            Panel pane;
            if (!panes.TryGetValue(document, out pane)) return;
            Label caption = pane.Controls.OfType<Label>().FirstOrDefault();
            if (caption != null) caption.Text = document.Caption;
        }
    }
}
