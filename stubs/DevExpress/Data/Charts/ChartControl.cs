// Stand-in for the UI suite's chart control: holds series of points, filled by code or bound to a
// data source (a list, or a pivot grid whose cells become series, arguments and values), creates
// one series per distinct value of SeriesDataMember from the series template, and draws them
// plainly with the view type each series has.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.XtraPivotGrid;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        private object dataSource;
        private Diagram diagram;
        private XYDiagram xyDiagram;
        private readonly SeriesCollection series = new SeriesCollection();
        private readonly List<Series> templateSeries = new List<Series>();
        private readonly ChartTitleCollection titles = new ChartTitleCollection();
        private bool bindingDirty = true;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            SeriesTemplate = new SeriesBase();
            Legend = new Legend();
            SeriesTemplate.ViewChanged += (s, e) => BindingChanged();
            series.Changed += (s, e) =>
            {
                foreach (Series item in series)
                {
                    item.ViewChanged -= SeriesViewChanged;
                    item.ViewChanged += SeriesViewChanged;
                }
                BindingChanged();
            };
            titles.Changed += (s, e) => Invalidate();
        }

        public event CustomDrawSeriesEventHandler CustomDrawSeries;
        public event BoundDataChangedEventHandler BoundDataChanged;

        /// <summary>Rows that bound series read: a list, a list source or a pivot grid.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                // A pivot grid source tells of changes itself; a list source through its ListChanged.
                var oldPivot = dataSource as PivotGridControl;
                if (oldPivot != null) oldPivot.ChartDataChanged -= PivotChartDataChanged;
                var pivot = value as PivotGridControl;
                if (pivot != null) pivot.ChartDataChanged += PivotChartDataChanged;
                BoundData.MoveListChanged(oldPivot == null ? dataSource : null, pivot == null ? value : null, BoundListChanged);
                dataSource = value;
                BindingChanged();
            }
        }

        /// <summary>Member whose distinct values each get a series made from the series template.</summary>
        public string SeriesDataMember { get; set; }

        public SeriesBase SeriesTemplate { get; private set; }

        public SeriesCollection Series
        {
            get { return series; }
        }

        public Series[] SeriesSerializable
        {
            get { return series.ToArray(); }
            set
            {
                series.Clear();
                if (value != null) series.AddRange(value);
            }
        }

        public ChartTitleCollection Titles
        {
            get { return titles; }
        }

        public Legend Legend { get; private set; }

        public string PaletteName { get; set; }

        /// <summary>The diagram the series are drawn in: a pie view uses a SimpleDiagram, the other views an XYDiagram.</summary>
        public Diagram Diagram
        {
            get
            {
                SeriesViewBase view = LeadingView();
                if (view != null && view.IsPie)
                {
                    if (!(diagram is SimpleDiagram)) diagram = new SimpleDiagram();
                }
                else if (view != null || diagram == null)
                {
                    if (!(diagram is XYDiagram)) diagram = xyDiagram ?? (xyDiagram = new XYDiagram());
                }
                return diagram;
            }
            set
            {
                diagram = value;
                var xy = value as XYDiagram;
                if (xy != null) xyDiagram = xy;
                Invalidate();
            }
        }

        private SeriesViewBase LeadingView()
        {
            Series first = series.FirstOrDefault(s => s.Visible);
            if (first != null) return first.View;
            if (!string.IsNullOrEmpty(SeriesDataMember) || templateSeries.Count > 0) return SeriesTemplate.View;
            return null;
        }

        /// <summary>The series drawn: the chart's own series, then those made from the template.</summary>
        internal List<Series> GetDrawnSeries()
        {
            if (bindingDirty) Bind();
            return series.Where(s => s.Visible).Concat(templateSeries).ToList();
        }

        /// <summary>Reads the data source again and rebuilds the bound series.</summary>
        public void RefreshData()
        {
            Bind();
            Invalidate();
        }

        private void BindingChanged()
        {
            bindingDirty = true;
            Invalidate();
        }

        private void SeriesViewChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void PivotChartDataChanged(object sender, EventArgs e)
        {
            BindingChanged();
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            BindingChanged();
        }

        /// <summary>Member name as the data source knows it; a pivot grid source maps names it does
        /// not have to its own column for the role (Series, Arguments or Values).</summary>
        private static Func<string, string, string> MemberResolver(IList rows, object source)
        {
            return (member, role) =>
            {
                if (!(source is PivotGridControl) || BoundData.HasMember(rows, member)) return member;
                return role;
            };
        }

        private void Bind()
        {
            bindingDirty = false;
            XYDiagram xy = diagram as XYDiagram ?? xyDiagram;
            IList chartRows = BoundData.GetList(dataSource);
            foreach (Series s in series)
            {
                // Points added by code stay; a bound series without a data source has none.
                if (!s.IsBound) continue;
                s.Points.Clear();
                object source = s.DataSource ?? dataSource;
                if (source == null) continue;
                IList rows = s.DataSource != null ? BoundData.GetList(s.DataSource) : chartRows;
                s.Points.AddRange(s.BuildPoints(rows, MemberResolver(rows, source), xy).ToArray());
            }

            templateSeries.Clear();
            if (chartRows != null && (!string.IsNullOrEmpty(SeriesDataMember) || dataSource is PivotGridControl))
            {
                string seriesMember = MemberResolver(chartRows, dataSource)(SeriesDataMember, "Series");
                if (!string.IsNullOrEmpty(seriesMember))
                {
                    var groups = new List<KeyValuePair<object, ArrayList>>();
                    foreach (object row in chartRows)
                    {
                        object key = BoundData.GetValue(row, seriesMember);
                        int index = groups.FindIndex(g => BoundData.ValuesEqual(g.Key, key));
                        if (index < 0)
                        {
                            groups.Add(new KeyValuePair<object, ArrayList>(key, new ArrayList()));
                            index = groups.Count - 1;
                        }
                        groups[index].Value.Add(row);
                    }
                    foreach (KeyValuePair<object, ArrayList> group in groups)
                    {
                        var made = new Series(Convert.ToString(group.Key), SeriesTemplate.View.ViewType);
                        made.Assign(SeriesTemplate);
                        List<SeriesPoint> points = made.BuildPoints(group.Value, MemberResolver(chartRows, dataSource), xy);
                        made.Points.AddRange(points.ToArray());
                        templateSeries.Add(made);
                    }
                }
            }
            if (BoundDataChanged != null) BoundDataChanged(this, EventArgs.Empty);
        }

        /// <summary>Raises CustomDrawSeries and returns the legend text the handlers leave.</summary>
        internal string GetLegendText(Series s)
        {
            var args = new CustomDrawSeriesEventArgs(s, s.GetLegendText());
            if (CustomDrawSeries != null) CustomDrawSeries(this, args);
            return args.LegendText;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ChartPainter.Paint(this, e.Graphics, ClientRectangle);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }
    }
}
