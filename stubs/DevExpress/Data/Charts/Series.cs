// Stand-in for the UI suite's chart series: a series of points, either filled by code or bound to
// a data source by its argument and value members, with its view, summary function, data filters
// and sorting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Data.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    /// <summary>One point: an argument and one or more values.</summary>
    public class SeriesPoint
    {
        public SeriesPoint()
        {
            Values = new double[0];
        }

        public SeriesPoint(object argument, params double[] values)
        {
            ArgumentValue = argument;
            Values = values ?? new double[0];
        }

        /// <summary>The argument as given (text, number or date).</summary>
        public object ArgumentValue { get; set; }

        public string Argument
        {
            get { return ArgumentValue == null ? string.Empty : Convert.ToString(ArgumentValue, CultureInfo.CurrentCulture); }
            set { ArgumentValue = value; }
        }

        public double[] Values { get; set; }
        public object Tag { get; set; }
        public System.Drawing.Color Color { get; set; }

        internal double Value
        {
            get { return Values.Length > 0 ? Values[0] : 0; }
        }
    }

    public class SeriesPointCollection : OwnedItemCollection<SeriesPoint>
    {
    }

    public class ValueDataMemberCollection : IEnumerable<string>
    {
        private readonly List<string> members = new List<string>();

        public int Count
        {
            get { return members.Count; }
        }

        public string this[int index]
        {
            get { return members[index]; }
            set { members[index] = value; }
        }

        public void AddRange(params string[] range)
        {
            foreach (string member in range)
            {
                if (!string.IsNullOrEmpty(member)) members.Add(member);
            }
        }

        public void Clear()
        {
            members.Clear();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return members.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SeriesLabelBase
    {
        /// <summary>Pattern of a point label, e.g. "{A}: {V}" (A argument, V value, VP percent, S series).</summary>
        public string TextPattern { get; set; }
    }

    /// <summary>Settings shared by series and the series template.</summary>
    public class SeriesBase
    {
        private SeriesViewBase view;

        public SeriesBase()
        {
            view = SeriesViewFactory.Create(ViewType.Bar);
            ValueDataMembers = new ValueDataMemberCollection();
            DataFilters = new DataFilterCollection();
            Label = new SeriesLabelBase();
            LabelsVisibility = DefaultBoolean.Default;
            ArgumentScaleType = ScaleType.Auto;
        }

        public SeriesViewBase View
        {
            get { return view; }
            // Assigning View raises no ViewChanged here, and neither do the setters for the
            // members, filters, sorting or summary; only ChangeView does. So a chart keeps drawing
            // its old points until RefreshData or some other change marks its binding stale. In
            // the suite, changing such series properties updates the chart by itself.
            set { view = value ?? SeriesViewFactory.Create(ViewType.Bar); }
        }

        /// <summary>Replaces the view with a new one of the given type.</summary>
        public void ChangeView(ViewType viewType)
        {
            view = SeriesViewFactory.Create(viewType);
            OnChanged();
        }

        public string ArgumentDataMember { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; private set; }

        /// <summary>Value members as one text, several separated by ';'.</summary>
        public string ValueDataMembersSerializable
        {
            get { return string.Join(";", ValueDataMembers); }
            set
            {
                ValueDataMembers.Clear();
                if (value != null) ValueDataMembers.AddRange(value.Split(';'));
            }
        }

        public SortingMode SeriesPointsSorting { get; set; }
        public SeriesPointKey SeriesPointsSortingKey { get; set; }

        /// <summary>Aggregates the values per argument, written FUNC([member]) with FUNC one of
        /// SUM, AVERAGE, MIN, MAX, COUNT; empty draws one point per row.</summary>
        public string SummaryFunction { get; set; }

        public DefaultBoolean LabelsVisibility { get; set; }
        public string LegendTextPattern { get; set; }
        public SeriesLabelBase Label { get; private set; }
        public DataFilterCollection DataFilters { get; private set; }
        public ConjunctionTypes DataFiltersConjunctionMode { get; set; }

        /// <summary>Copies the settings of another series or template.</summary>
        public virtual void Assign(SeriesBase source)
        {
            if (source == null) return;
            view = SeriesViewFactory.Create(source.View.ViewType);
            view.Assign(source.View);
            ArgumentDataMember = source.ArgumentDataMember;
            ArgumentScaleType = source.ArgumentScaleType;
            ValueDataMembers.Clear();
            ValueDataMembers.AddRange(source.ValueDataMembers.ToArray());
            SeriesPointsSorting = source.SeriesPointsSorting;
            SeriesPointsSortingKey = source.SeriesPointsSortingKey;
            SummaryFunction = source.SummaryFunction;
            LabelsVisibility = source.LabelsVisibility;
            LegendTextPattern = source.LegendTextPattern;
            Label.TextPattern = source.Label.TextPattern;
            DataFilters.Clear();
            DataFilters.AddRange(source.DataFilters.ToArray());
            DataFiltersConjunctionMode = source.DataFiltersConjunctionMode;
        }

        /// <summary>Raised when the view changes, so the chart draws again.</summary>
        internal event EventHandler ViewChanged;

        internal virtual void OnChanged()
        {
            if (ViewChanged != null) ViewChanged(this, EventArgs.Empty);
        }

        /// <summary>Points built from the rows: filtered, summarised per argument and sorted.</summary>
        internal List<SeriesPoint> BuildPoints(IList rows, Func<string, string, string> resolve, XYDiagram diagram)
        {
            var points = new List<SeriesPoint>();
            if (rows == null) return points;
            string argumentMember = resolve(ArgumentDataMember, "Arguments");
            List<string> valueMembers = ValueDataMembers.Select(m => resolve(m, "Values")).ToList();
            if (valueMembers.Count == 0) valueMembers.Add(resolve(null, "Values"));
            List<object> passing = rows.Cast<object>().Where(PassesFilters).ToList();

            string summaryName;
            string summaryMember;
            AggregateFunction aggregate = AggregateFunction.None;
            if (TryParseSummary(SummaryFunction, out summaryName, out summaryMember))
            {
                aggregate = SummaryToAggregate(summaryName);
                valueMembers = new List<string> { resolve(summaryMember, "Values") };
            }
            else if (diagram != null)
            {
                ScaleOptionsBase options = ArgumentScaleType == ScaleType.Numerical ? (ScaleOptionsBase)diagram.AxisX.NumericScaleOptions
                    : ArgumentScaleType == ScaleType.DateTime ? diagram.AxisX.DateTimeScaleOptions : null;
                if (options != null && options.ScaleMode != ScaleMode.Continuous) aggregate = options.AggregateFunction;
            }

            if (aggregate == AggregateFunction.None)
            {
                foreach (object row in passing)
                {
                    double[] values = ReadValues(row, valueMembers);
                    if (values == null) continue;
                    points.Add(new SeriesPoint(ArgumentOf(row, argumentMember), values));
                }
            }
            else
            {
                var order = new List<object>();
                var groups = new Dictionary<string, List<double>>();
                var arguments = new Dictionary<string, object>();
                foreach (object row in passing)
                {
                    object argument = ArgumentOf(row, argumentMember);
                    string key = argument == null ? string.Empty : Convert.ToString(argument, CultureInfo.InvariantCulture);
                    List<double> list;
                    if (!groups.TryGetValue(key, out list))
                    {
                        groups[key] = list = new List<double>();
                        arguments[key] = argument;
                        order.Add(key);
                    }
                    object value = valueMembers.Count > 0 ? BoundData.GetValue(row, valueMembers[0]) : null;
                    double number;
                    if (BoundData.TryGetDouble(value, out number)) list.Add(number);
                    else if (aggregate == AggregateFunction.Count && value != null) list.Add(0);
                }
                foreach (string key in order)
                {
                    List<double> list = groups[key];
                    if (list.Count == 0) continue;
                    points.Add(new SeriesPoint(arguments[key], Aggregate(aggregate, list)));
                }
            }
            Sort(points);
            return points;
        }

        private bool PassesFilters(object row)
        {
            if (DataFilters.Count == 0) return true;
            if (DataFiltersConjunctionMode == ConjunctionTypes.Or)
                return DataFilters.Any(f => f.Passes(BoundData.GetValue(row, f.ColumnName)));
            return DataFilters.All(f => f.Passes(BoundData.GetValue(row, f.ColumnName)));
        }

        private object ArgumentOf(object row, string member)
        {
            object value = BoundData.GetValue(row, member);
            if (ArgumentScaleType == ScaleType.Qualitative && value != null) return Convert.ToString(value, CultureInfo.CurrentCulture);
            return value;
        }

        private static double[] ReadValues(object row, List<string> members)
        {
            if (members.Count == 0) return null;
            var values = new double[members.Count];
            for (int i = 0; i < members.Count; i++)
            {
                double number;
                if (!BoundData.TryGetDouble(BoundData.GetValue(row, members[i]), out number)) return null;
                values[i] = number;
            }
            return values;
        }

        private static readonly Regex SummaryPattern = new Regex(@"^\s*(\w+)\s*\(\s*\[?([^\]\)]*)\]?\s*\)\s*$");

        private static bool TryParseSummary(string text, out string name, out string member)
        {
            name = null;
            member = null;
            if (string.IsNullOrEmpty(text)) return false;
            Match match = SummaryPattern.Match(text);
            if (!match.Success) return false;
            name = match.Groups[1].Value.ToUpperInvariant();
            member = match.Groups[2].Value.Trim();
            return SummaryToAggregate(name) != AggregateFunction.None;
        }

        /// <summary>
        /// Only these built-in names are recognised. Any other name makes TryParseSummary return
        /// false, and the series then plots one point per row. This is unlike the suite, where
        /// ChartControl.RegisterSummaryFunction can add custom summary functions.
        /// </summary>
        private static AggregateFunction SummaryToAggregate(string name)
        {
            switch (name)
            {
                case "SUM": return AggregateFunction.Sum;
                case "AVERAGE": case "AVG": return AggregateFunction.Average;
                case "MIN": return AggregateFunction.Minimum;
                case "MAX": return AggregateFunction.Maximum;
                case "COUNT": return AggregateFunction.Count;
                default: return AggregateFunction.None;
            }
        }

        private static double Aggregate(AggregateFunction function, List<double> values)
        {
            switch (function)
            {
                case AggregateFunction.Sum: return values.Sum();
                case AggregateFunction.Minimum: return values.Min();
                case AggregateFunction.Maximum: return values.Max();
                case AggregateFunction.Count: return values.Count;
                default: return values.Average();
            }
        }

        private void Sort(List<SeriesPoint> points)
        {
            if (SeriesPointsSorting == SortingMode.None) return;
            Comparison<SeriesPoint> comparison;
            if (SeriesPointsSortingKey == SeriesPointKey.Argument)
                comparison = (a, b) => BoundData.Compare(a.ArgumentValue, b.ArgumentValue);
            else
            {
                int index = (int)SeriesPointsSortingKey - 1;
                comparison = (a, b) => (index < a.Values.Length ? a.Values[index] : 0).CompareTo(index < b.Values.Length ? b.Values[index] : 0);
            }
            var sorted = points.Select((p, i) => new { p, i }).ToList();
            sorted.Sort((x, y) =>
            {
                int order = comparison(x.p, y.p);
                if (SeriesPointsSorting == SortingMode.Descending) order = -order;
                return order != 0 ? order : x.i.CompareTo(y.i);
            });
            points.Clear();
            points.AddRange(sorted.Select(s => s.p));
        }
    }

    /// <summary>A named series of points shown in a chart.</summary>
    public class Series : SeriesBase
    {
        public Series()
        {
            Points = new SeriesPointCollection();
            ShowInLegend = true;
            Visible = true;
        }

        public Series(string name, ViewType viewType)
            : this()
        {
            Name = name;
            ChangeView(viewType);
        }

        public string Name { get; set; }
        public string LegendText { get; set; }
        public bool ShowInLegend { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }

        /// <summary>Own data source; without one a bound series reads the chart's data source.</summary>
        public object DataSource { get; set; }

        public SeriesPointCollection Points { get; private set; }

        public override void Assign(SeriesBase source)
        {
            base.Assign(source);
            var series = source as Series;
            if (series != null)
            {
                LegendText = series.LegendText;
                ShowInLegend = series.ShowInLegend;
                Visible = series.Visible;
                DataSource = series.DataSource;
            }
        }

        /// <summary>Whether the series takes its points from data members rather than from code.</summary>
        internal bool IsBound
        {
            get { return !string.IsNullOrEmpty(ArgumentDataMember) || ValueDataMembers.Count > 0; }
        }

        internal string GetLegendText()
        {
            return string.IsNullOrEmpty(LegendText) ? Name : LegendText;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class SeriesCollection : OwnedItemCollection<Series>
    {
        internal event EventHandler Changed;

        /// <summary>Series with this name, or null.</summary>
        public Series this[string name]
        {
            get { return items.Find(s => s.Name == name); }
        }

        public Series[] ToArray()
        {
            return items.ToArray();
        }

        protected override void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
