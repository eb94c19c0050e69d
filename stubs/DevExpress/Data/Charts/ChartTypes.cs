// Stand-in for the UI suite's chart control: the enumerations, series views, diagrams, axes,
// titles, legend, data filters and event arguments that the chart control stand-in uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>How a series is drawn. A value with no named member here is drawn as side-by-side bars.</summary>
    public enum ViewType
    {
        Bar,
        StackedBar,
        FullStackedBar,
        Point,
        Line,
        StepLine,
        Spline,
        Area,
        StackedArea,
        FullStackedArea,
        Pie,
        Pie3D,
        Doughnut
    }

    public enum ScaleType
    {
        Auto,
        Qualitative,
        Numerical,
        DateTime
    }

    public enum SortingMode
    {
        None,
        Ascending,
        Descending
    }

    public enum SeriesPointKey
    {
        Argument,
        Value_1,
        Value_2,
        Value_3,
        Value_4
    }

    /// <summary>How several values at one argument become one point.</summary>
    public enum AggregateFunction
    {
        None,
        Average,
        Sum,
        Minimum,
        Maximum,
        Count
    }

    /// <summary>Continuous draws every value; Automatic and Manual aggregate values per argument.</summary>
    public enum ScaleMode
    {
        Continuous,
        Automatic,
        Manual
    }

    public enum FillMode
    {
        Solid,
        Empty,
        Gradient,
        Hatch
    }

    public enum ConjunctionTypes
    {
        And,
        Or
    }

    public enum DataFilterCondition
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }

    #region Series views

    /// <summary>The way a series is drawn, with its colour (empty: a palette colour).</summary>
    public abstract class SeriesViewBase
    {
        protected SeriesViewBase(ViewType viewType)
        {
            ViewType = viewType;
            Color = Color.Empty;
        }

        public ViewType ViewType { get; private set; }
        public Color Color { get; set; }

        internal bool IsPie
        {
            get { return this is PieSeriesView; }
        }

        internal virtual void Assign(SeriesViewBase source)
        {
            Color = source.Color;
        }
    }

    public class FillStyle
    {
        public FillMode FillMode { get; set; }
    }

    public class MarkerOptions
    {
        public MarkerOptions()
        {
            BorderVisible = true;
            Size = 8;
            FillStyle = new FillStyle();
        }

        public bool BorderVisible { get; set; }
        public int Size { get; set; }
        public FillStyle FillStyle { get; private set; }
    }

    public abstract class BarSeriesView : SeriesViewBase
    {
        protected BarSeriesView(ViewType viewType) : base(viewType)
        {
            BarWidth = 0.6;
        }

        /// <summary>Share of the space of one argument that the bars take (0 to 1).</summary>
        public double BarWidth { get; set; }

        internal override void Assign(SeriesViewBase source)
        {
            base.Assign(source);
            var bar = source as BarSeriesView;
            if (bar != null) BarWidth = bar.BarWidth;
        }
    }

    public class SideBySideBarSeriesView : BarSeriesView
    {
        public SideBySideBarSeriesView() : base(ViewType.Bar)
        {
        }

        internal SideBySideBarSeriesView(ViewType viewType) : base(viewType)
        {
        }
    }

    public class StackedBarSeriesView : BarSeriesView
    {
        public StackedBarSeriesView() : base(ViewType.StackedBar)
        {
        }

        protected StackedBarSeriesView(ViewType viewType) : base(viewType)
        {
        }
    }

    public class FullStackedBarSeriesView : StackedBarSeriesView
    {
        public FullStackedBarSeriesView() : base(ViewType.FullStackedBar)
        {
        }
    }

    public class PointSeriesView : SeriesViewBase
    {
        public PointSeriesView() : this(ViewType.Point)
        {
        }

        protected PointSeriesView(ViewType viewType) : base(viewType)
        {
            PointMarkerOptions = new MarkerOptions();
        }

        public MarkerOptions PointMarkerOptions { get; private set; }
    }

    public class LineSeriesView : PointSeriesView
    {
        public LineSeriesView() : this(ViewType.Line)
        {
        }

        protected LineSeriesView(ViewType viewType) : base(viewType)
        {
            MarkerVisibility = DefaultBoolean.Default;
        }

        public DefaultBoolean MarkerVisibility { get; set; }
    }

    public class StepLineSeriesView : LineSeriesView
    {
        public StepLineSeriesView() : base(ViewType.StepLine)
        {
        }
    }

    public class SplineSeriesView : LineSeriesView
    {
        public SplineSeriesView() : base(ViewType.Spline)
        {
        }
    }

    public class AreaSeriesView : SeriesViewBase
    {
        public AreaSeriesView() : this(ViewType.Area)
        {
        }

        protected AreaSeriesView(ViewType viewType) : base(viewType)
        {
            Transparency = 80;
        }

        /// <summary>0 (opaque) to 255 (invisible).</summary>
        public byte Transparency { get; set; }
    }

    public class StackedAreaSeriesView : AreaSeriesView
    {
        public StackedAreaSeriesView() : base(ViewType.StackedArea)
        {
        }

        protected StackedAreaSeriesView(ViewType viewType) : base(viewType)
        {
        }
    }

    public class FullStackedAreaSeriesView : StackedAreaSeriesView
    {
        public FullStackedAreaSeriesView() : base(ViewType.FullStackedArea)
        {
        }
    }

    public class PieSeriesView : SeriesViewBase
    {
        public PieSeriesView() : this(ViewType.Pie)
        {
        }

        protected PieSeriesView(ViewType viewType) : base(viewType)
        {
        }
    }

    public class Pie3DSeriesView : PieSeriesView
    {
        public Pie3DSeriesView() : base(ViewType.Pie3D)
        {
        }
    }

    public class DoughnutSeriesView : PieSeriesView
    {
        public DoughnutSeriesView() : base(ViewType.Doughnut)
        {
        }
    }

    internal static class SeriesViewFactory
    {
        public static SeriesViewBase Create(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.Bar: return new SideBySideBarSeriesView();
                case ViewType.StackedBar: return new StackedBarSeriesView();
                case ViewType.FullStackedBar: return new FullStackedBarSeriesView();
                case ViewType.Point: return new PointSeriesView();
                case ViewType.Line: return new LineSeriesView();
                case ViewType.StepLine: return new StepLineSeriesView();
                case ViewType.Spline: return new SplineSeriesView();
                case ViewType.Area: return new AreaSeriesView();
                case ViewType.StackedArea: return new StackedAreaSeriesView();
                case ViewType.FullStackedArea: return new FullStackedAreaSeriesView();
                case ViewType.Pie: return new PieSeriesView();
                case ViewType.Pie3D: return new Pie3DSeriesView();
                case ViewType.Doughnut: return new DoughnutSeriesView();
                default: return new SideBySideBarSeriesView(viewType);
            }
        }
    }

    #endregion

    #region Diagrams and axes

    public abstract class Diagram
    {
    }

    /// <summary>Diagram without axes, used by pie views.</summary>
    public class SimpleDiagram : Diagram
    {
    }

    /// <summary>Diagram with an X and a Y axis, used by bar, line, point and area views.</summary>
    public class XYDiagram : Diagram, ISupportInitialize
    {
        public XYDiagram()
        {
            AxisX = new AxisX();
            AxisY = new AxisY();
        }

        public AxisX AxisX { get; private set; }
        public AxisY AxisY { get; private set; }
        public bool Rotated { get; set; }

        /// <summary>
        /// BeginInit and EndInit both have empty bodies in this stub, so nothing is held back
        /// between them and each setting takes effect as soon as it is made. Under the
        /// ISupportInitialize contract, a class may instead defer its setup work until EndInit is
        /// called.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class Tickmarks
    {
        public bool Visible { get; set; } = true;
        public bool MinorVisible { get; set; } = true;
    }

    public class ScaleOptionsBase
    {
        public ScaleMode ScaleMode { get; set; } = ScaleMode.Continuous;
        public AggregateFunction AggregateFunction { get; set; } = AggregateFunction.Average;
        /// <summary>Distance between grid lines; used when AutoGrid is off.</summary>
        public double GridSpacing { get; set; } = 1;
        public bool AutoGrid { get; set; } = true;
    }

    public class NumericScaleOptions : ScaleOptionsBase
    {
    }

    public class DateTimeScaleOptions : ScaleOptionsBase
    {
    }

    /// <summary>Axis label text: a pattern such as "{V:F1}" (V the value, A the argument).</summary>
    public class AxisLabel
    {
        public string TextPattern { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>A range of an axis: automatic, or fixed at either end by MinValue/MaxValue.</summary>
    public class AxisRange
    {
        private bool auto = true;
        private object minValue;
        private object maxValue;
        private bool autoSideMargins = true;

        public bool Auto
        {
            get { return auto; }
            set
            {
                auto = value;
                if (value)
                {
                    minValue = null;
                    maxValue = null;
                }
            }
        }

        public object MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public object MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public bool AutoSideMargins
        {
            get { return autoSideMargins; }
            set { autoSideMargins = value; }
        }

        public double SideMarginsValue { get; set; }

        public void SetMinMaxValues(object min, object max)
        {
            minValue = min;
            maxValue = max;
        }
    }

    public class WholeAxisRange : AxisRange
    {
    }

    public class VisualAxisRange : AxisRange
    {
    }

    public abstract class Axis
    {
        protected Axis()
        {
            Tickmarks = new Tickmarks();
            NumericScaleOptions = new NumericScaleOptions();
            DateTimeScaleOptions = new DateTimeScaleOptions();
            Label = new AxisLabel();
            WholeRange = new WholeAxisRange();
            VisualRange = new VisualAxisRange();
            Visibility = DefaultBoolean.Default;
        }

        /// <summary>Names of the panes the axis shows in, as one serialized text.</summary>
        public string VisibleInPanesSerializable { get; set; }
        public Tickmarks Tickmarks { get; private set; }
        public NumericScaleOptions NumericScaleOptions { get; private set; }
        public DateTimeScaleOptions DateTimeScaleOptions { get; private set; }
        public AxisLabel Label { get; private set; }
        public WholeAxisRange WholeRange { get; private set; }
        public VisualAxisRange VisualRange { get; private set; }
        public DefaultBoolean Visibility { get; set; }

        /// <summary>Orders the arguments of a qualitative axis; null keeps their order of appearance.</summary>
        public IComparer QualitativeScaleComparer { get; set; }
    }

    public class AxisX : Axis
    {
    }

    public class AxisY : Axis
    {
    }

    #endregion

    #region Titles and legend

    public class ChartTitle
    {
        public ChartTitle()
        {
            Visibility = DefaultBoolean.Default;
        }

        public string Text { get; set; }
        public DefaultBoolean Visibility { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
    }

    public class ChartTitleCollection : OwnedItemCollection<ChartTitle>
    {
        internal event EventHandler Changed;

        protected override void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class Legend
    {
        public Legend()
        {
            MaxHorizontalPercentage = 100;
            Visibility = DefaultBoolean.Default;
        }

        /// <summary>Most of the chart width, in percent, that the legend may take.</summary>
        public double MaxHorizontalPercentage { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    #endregion

    #region Data filters and events

    /// <summary>A condition on one data member that the rows of a bound series must meet.</summary>
    public class DataFilter
    {
        public DataFilter()
        {
        }

        public DataFilter(string columnName, string dataType, DataFilterCondition condition, object value)
        {
            ColumnName = columnName;
            DataType = dataType;
            Condition = condition;
            Value = value;
        }

        public string ColumnName { get; set; }
        /// <summary>Type name of the member's values, kept as given.</summary>
        public string DataType { get; set; }
        public DataFilterCondition Condition { get; set; }
        public object Value { get; set; }

        internal bool Passes(object rowValue)
        {
            int order = DevExpress.Data.Utils.BoundData.Compare(rowValue, Value);
            switch (Condition)
            {
                case DataFilterCondition.Equal: return DevExpress.Data.Utils.BoundData.ValuesEqual(rowValue, Value);
                case DataFilterCondition.NotEqual: return !DevExpress.Data.Utils.BoundData.ValuesEqual(rowValue, Value);
                case DataFilterCondition.GreaterThan: return order > 0;
                case DataFilterCondition.GreaterThanOrEqual: return order >= 0;
                case DataFilterCondition.LessThan: return order < 0;
                default: return order <= 0;
            }
        }
    }

    public class DataFilterCollection : OwnedItemCollection<DataFilter>
    {
    }

    /// <summary>Raised for each series as the chart is drawn; LegendText may be changed.</summary>
    public class CustomDrawSeriesEventArgs : EventArgs
    {
        public CustomDrawSeriesEventArgs(Series series, string legendText)
        {
            Series = series;
            LegendText = legendText;
        }

        public Series Series { get; private set; }
        public string LegendText { get; set; }
        public Color SeriesColor { get; set; }
    }

    public delegate void CustomDrawSeriesEventHandler(object sender, CustomDrawSeriesEventArgs e);

    public delegate void BoundDataChangedEventHandler(object sender, EventArgs e);

    #endregion
}
