// Stand-in for the UI suite's chart drawing: draws titles, a legend and the series plainly with
// GDI+: bars (side by side, stacked, full stacked), lines, points and areas on X and Y axes, and
// pies for pie views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Data.Utils;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    internal static class ChartPainter
    {
        /// <summary>
        /// The chart's PaletteName is never read, so every series and pie slice without its own
        /// color cycles through this fixed list of twelve colors; in the library, PaletteName
        /// chooses the palette that series and point colors come from.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89),
            Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70),
            Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42), Color.FromArgb(95, 117, 48),
            Color.FromArgb(77, 59, 98), Color.FromArgb(39, 106, 124), Color.FromArgb(182, 87, 8)
        };

        private static readonly Regex PatternPart = new Regex(@"\{(VP|V|A|S)(?::([^}]*))?\}");

        /// <summary>Text of a label pattern: {V} value, {A} argument, {S} series, {VP} share; with an optional format.</summary>
        internal static string FormatPattern(string pattern, double value, string argument, string seriesName, double percent)
        {
            if (string.IsNullOrEmpty(pattern)) return value.ToString("G", CultureInfo.CurrentCulture);
            return PatternPart.Replace(pattern, m =>
            {
                string format = m.Groups[2].Success ? m.Groups[2].Value : null;
                switch (m.Groups[1].Value)
                {
                    case "V": return value.ToString(format, CultureInfo.CurrentCulture);
                    case "VP": return percent.ToString(format ?? "P0", CultureInfo.CurrentCulture);
                    case "A": return argument ?? string.Empty;
                    default: return seriesName ?? string.Empty;
                }
            });
        }

        private static Color SeriesColor(Series s, int index)
        {
            return s.View.Color.IsEmpty ? Palette[index % Palette.Length] : s.View.Color;
        }

        public static void Paint(ChartControl chart, Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            List<Series> drawn = chart.GetDrawnSeries();
            Rectangle area = Rectangle.Inflate(bounds, -8, -8);
            area = DrawTitles(chart, g, area);
            if (drawn.Count == 0 || drawn.All(s => s.Points.Count == 0)) return;

            Diagram diagram = chart.Diagram;
            if (diagram is SimpleDiagram)
            {
                List<Series> pies = drawn.Where(s => s.View is PieSeriesView).ToList();
                if (pies.Count == 0) return;
                area = DrawPieLegend(chart, g, area, pies[0]);
                DrawPies(g, area, pies);
                return;
            }
            area = DrawSeriesLegend(chart, g, area, drawn);
            DrawXY(g, area, (XYDiagram)diagram, drawn.Where(s => !(s.View is PieSeriesView)).ToList());
        }

        private static Rectangle DrawTitles(ChartControl chart, Graphics g, Rectangle area)
        {
            foreach (ChartTitle title in chart.Titles)
            {
                if (title.Visibility == DefaultBoolean.False || string.IsNullOrEmpty(title.Text)) continue;
                using (var font = title.Font ?? new Font(chart.Font.FontFamily, chart.Font.Size + 4, FontStyle.Bold))
                {
                    SizeF size = g.MeasureString(title.Text, font, area.Width);
                    var rect = new RectangleF(area.X, area.Y, area.Width, size.Height);
                    using (var format = new StringFormat { Alignment = StringAlignment.Center })
                    using (var brush = new SolidBrush(title.TextColor.IsEmpty ? chart.ForeColor : title.TextColor))
                        g.DrawString(title.Text, font, brush, rect, format);
                    area = new Rectangle(area.X, area.Y + (int)size.Height + 4, area.Width, Math.Max(0, area.Height - (int)size.Height - 4));
                }
            }
            return area;
        }

        private static Rectangle DrawLegend(ChartControl chart, Graphics g, Rectangle area, List<KeyValuePair<string, Color>> entries)
        {
            if (chart.Legend.Visibility == DefaultBoolean.False || entries.Count == 0) return area;
            Font font = chart.Font;
            float textWidth = entries.Max(e => g.MeasureString(e.Key, font).Width);
            int width = (int)Math.Min(textWidth + 28, area.Width * chart.Legend.MaxHorizontalPercentage / 100.0);
            int lineHeight = font.Height + 4;
            // The legend is always placed at the top right of the remaining area, and its width is
            // taken from the plot. The library instead places the legend by its
            // AlignmentHorizontal and AlignmentVertical settings.
            var legend = new Rectangle(area.Right - width, area.Y, width, Math.Min(area.Height, entries.Count * lineHeight + 8));
            g.DrawRectangle(Pens.Gray, legend);
            int y = legend.Y + 4;
            foreach (KeyValuePair<string, Color> entry in entries)
            {
                if (y + lineHeight > legend.Bottom) break;
                using (var brush = new SolidBrush(entry.Value)) g.FillRectangle(brush, legend.X + 4, y + 2, 12, lineHeight - 6);
                var textRect = new RectangleF(legend.X + 20, y, width - 24, lineHeight);
                using (var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                using (var brush = new SolidBrush(chart.ForeColor))
                    g.DrawString(entry.Key, font, brush, textRect, format);
                y += lineHeight;
            }
            return new Rectangle(area.X, area.Y, Math.Max(0, area.Width - width - 8), area.Height);
        }

        private static Rectangle DrawSeriesLegend(ChartControl chart, Graphics g, Rectangle area, List<Series> drawn)
        {
            var entries = new List<KeyValuePair<string, Color>>();
            for (int i = 0; i < drawn.Count; i++)
            {
                string text = chart.GetLegendText(drawn[i]);
                if (drawn[i].ShowInLegend) entries.Add(new KeyValuePair<string, Color>(text ?? string.Empty, SeriesColor(drawn[i], i)));
            }
            return DrawLegend(chart, g, area, entries);
        }

        private static Rectangle DrawPieLegend(ChartControl chart, Graphics g, Rectangle area, Series pie)
        {
            chart.GetLegendText(pie);
            double total = pie.Points.Where(p => p.Value > 0).Sum(p => p.Value);
            var entries = new List<KeyValuePair<string, Color>>();
            int index = 0;
            foreach (SeriesPoint point in pie.Points)
            {
                if (point.Value <= 0) continue;
                string text = string.IsNullOrEmpty(pie.LegendTextPattern) ? point.Argument
                    : FormatPattern(pie.LegendTextPattern, point.Value, point.Argument, pie.Name, total > 0 ? point.Value / total : 0);
                entries.Add(new KeyValuePair<string, Color>(text, Palette[index++ % Palette.Length]));
            }
            return DrawLegend(chart, g, area, entries);
        }

        private static void DrawPies(Graphics g, Rectangle area, List<Series> pies)
        {
            int cellWidth = area.Width / pies.Count;
            for (int i = 0; i < pies.Count; i++)
            {
                Series pie = pies[i];
                int size = Math.Max(10, Math.Min(cellWidth, area.Height) - 20);
                var rect = new Rectangle(area.X + i * cellWidth + (cellWidth - size) / 2, area.Y + (area.Height - size) / 2, size, size);
                List<SeriesPoint> points = pie.Points.Where(p => p.Value > 0).ToList();
                double total = points.Sum(p => p.Value);
                if (total <= 0) continue;
                float start = -90;
                for (int p = 0; p < points.Count; p++)
                {
                    float sweep = (float)(points[p].Value / total * 360);
                    using (var brush = new SolidBrush(Palette[p % Palette.Length])) g.FillPie(brush, rect, start, sweep);
                    g.DrawPie(Pens.White, rect, start, sweep);
                    if (pie.LabelsVisibility != DefaultBoolean.False && !string.IsNullOrEmpty(pie.Label.TextPattern))
                    {
                        double middle = (start + sweep / 2) * Math.PI / 180;
                        string text = FormatPattern(pie.Label.TextPattern, points[p].Value, points[p].Argument, pie.Name, points[p].Value / total);
                        float x = (float)(rect.X + rect.Width / 2.0 + Math.Cos(middle) * rect.Width / 3.0);
                        float y = (float)(rect.Y + rect.Height / 2.0 + Math.Sin(middle) * rect.Height / 3.0);
                        using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                            g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, x, y, format);
                    }
                    start += sweep;
                }
                if (pie.View is DoughnutSeriesView)
                {
                    var hole = Rectangle.Inflate(rect, -size / 4, -size / 4);
                    g.FillEllipse(Brushes.White, hole);
                }
            }
        }

        private static bool IsNumericScale(List<Series> drawn)
        {
            foreach (Series s in drawn)
            {
                if (s.ArgumentScaleType == ScaleType.Qualitative) return false;
                foreach (SeriesPoint p in s.Points)
                {
                    double number;
                    if (p.ArgumentValue is DateTime) continue;
                    if (!BoundData.TryGetDouble(p.ArgumentValue, out number)) return false;
                }
            }
            return drawn.Any(s => s.ArgumentScaleType == ScaleType.Numerical || s.ArgumentScaleType == ScaleType.DateTime);
        }

        private static double ArgumentNumber(object argument)
        {
            if (argument is DateTime) return ((DateTime)argument).ToOADate();
            double number;
            return BoundData.TryGetDouble(argument, out number) ? number : 0;
        }

        private static double? RangeValue(object value)
        {
            double number;
            if (value != null && BoundData.TryGetDouble(value, out number)) return number;
            return null;
        }

        private static void DrawXY(Graphics g, Rectangle area, XYDiagram diagram, List<Series> drawn)
        {
            if (area.Width < 40 || area.Height < 40 || drawn.Count == 0) return;
            bool numeric = IsNumericScale(drawn);

            // Arguments: in order of appearance (or by the axis comparer) on a qualitative axis.
            var arguments = new List<object>();
            foreach (Series s in drawn)
            {
                foreach (SeriesPoint p in s.Points)
                {
                    object key = numeric ? (object)ArgumentNumber(p.ArgumentValue) : p.Argument;
                    if (!arguments.Any(a => BoundData.ValuesEqual(a, key))) arguments.Add(key);
                }
            }
            if (numeric) arguments.Sort(BoundData.Compare);
            else if (diagram.AxisX.QualitativeScaleComparer != null)
            {
                IComparer comparer = diagram.AxisX.QualitativeScaleComparer;
                try
                {
                    arguments.Sort((a, b) => comparer.Compare(a, b));
                }
                catch (InvalidOperationException)
                {
                }
            }
            if (arguments.Count == 0) return;

            Func<SeriesPoint, object> keyOf = p => numeric ? (object)ArgumentNumber(p.ArgumentValue) : p.Argument;
            Func<Series, object, double?> valueAt = (s, arg) =>
            {
                SeriesPoint point = s.Points.FirstOrDefault(p => BoundData.ValuesEqual(keyOf(p), arg));
                return point == null ? (double?)null : point.Value;
            };

            // The value range, with stacked and full-stacked views summed per argument.
            double min = 0, max = 0;
            bool fullStacked = drawn.Any(s => s.View is FullStackedBarSeriesView || s.View is FullStackedAreaSeriesView);
            foreach (object arg in arguments)
            {
                double positive = 0, negative = 0;
                foreach (Series s in drawn)
                {
                    double? v = valueAt(s, arg);
                    if (v == null) continue;
                    if (s.View is StackedBarSeriesView || s.View is StackedAreaSeriesView)
                    {
                        if (v > 0) positive += v.Value; else negative += v.Value;
                    }
                    else
                    {
                        min = Math.Min(min, v.Value);
                        max = Math.Max(max, v.Value);
                    }
                }
                min = Math.Min(min, negative);
                max = Math.Max(max, positive);
            }
            if (fullStacked && drawn.All(s => s.View is FullStackedBarSeriesView || s.View is FullStackedAreaSeriesView))
            {
                min = 0;
                max = 1;
            }
            double? fixedMin = RangeValue(diagram.AxisY.VisualRange.MinValue) ?? RangeValue(diagram.AxisY.WholeRange.MinValue);
            double? fixedMax = RangeValue(diagram.AxisY.VisualRange.MaxValue) ?? RangeValue(diagram.AxisY.WholeRange.MaxValue);
            if (fixedMin.HasValue) min = fixedMin.Value;
            if (fixedMax.HasValue) max = fixedMax.Value;
            if (max <= min) max = min + 1;

            Font font = SystemFonts.DefaultFont;
            var plot = new Rectangle(area.X + 60, area.Y + 4, area.Width - 64, area.Height - 4 - font.Height * 2);
            if (plot.Width < 10 || plot.Height < 10) return;
            Func<double, float> toY = v => (float)(plot.Bottom - (Math.Max(min, Math.Min(max, v)) - min) / (max - min) * plot.Height);

            // Y axis with grid lines and labels.
            int ticks = 5;
            double step = (max - min) / ticks;
            if (!diagram.AxisY.NumericScaleOptions.AutoGrid && diagram.AxisY.NumericScaleOptions.GridSpacing > 0)
                step = diagram.AxisY.NumericScaleOptions.GridSpacing;
            using (var gridPen = new Pen(Color.Gainsboro))
            using (var format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                for (double v = min; v <= max + step / 1000; v += step)
                {
                    float y = toY(v);
                    g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    string text = string.IsNullOrEmpty(diagram.AxisY.Label.TextPattern)
                        ? v.ToString("G4", CultureInfo.CurrentCulture)
                        : FormatPattern(diagram.AxisY.Label.TextPattern, v, null, null, v);
                    g.DrawString(text, font, Brushes.Black, new RectangleF(area.X, y - font.Height, 56, font.Height * 2), format);
                }
            }
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, toY(Math.Max(min, 0)), plot.Right, toY(Math.Max(min, 0)));

            // X positions: one slot per argument on a qualitative axis, scaled on a numeric one.
            double first = numeric ? (double)arguments[0] : 0;
            double last = numeric ? (double)arguments[arguments.Count - 1] : 0;
            float slot = plot.Width / (float)arguments.Count;
            Func<int, float> slotCenter = i => numeric
                ? (float)(plot.Left + slot / 2 + (last > first ? ((double)arguments[i] - first) / (last - first) * (plot.Width - slot) : 0))
                : plot.Left + slot * i + slot / 2;

            int labelEvery = Math.Max(1, (int)Math.Ceiling(arguments.Count * 60.0 / plot.Width));
            using (var format = new StringFormat { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                for (int i = 0; i < arguments.Count; i += labelEvery)
                {
                    string text = Convert.ToString(arguments[i], CultureInfo.CurrentCulture);
                    g.DrawString(text, font, Brushes.Black, new RectangleF(slotCenter(i) - slot * labelEvery / 2, plot.Bottom + 2, slot * labelEvery, font.Height * 2), format);
                }
            }

            List<Series> sideBySide = drawn.Where(s => s.View is BarSeriesView && !(s.View is StackedBarSeriesView)).ToList();
            var positiveStack = new double[arguments.Count];
            var negativeStack = new double[arguments.Count];
            var areaStack = new double[arguments.Count];
            for (int si = 0; si < drawn.Count; si++)
            {
                Series s = drawn[si];
                Color color = SeriesColor(s, si);
                if (color.A == 0) continue;
                SeriesViewBase view = s.View;
                var bar = view as BarSeriesView;
                if (bar != null)
                {
                    float groupWidth = slot * (float)Math.Max(0.05, Math.Min(1, bar.BarWidth));
                    for (int i = 0; i < arguments.Count; i++)
                    {
                        double? v = valueAt(s, arguments[i]);
                        if (v == null) continue;
                        double value = v.Value;
                        float x, width;
                        double bottom, top;
                        if (view is StackedBarSeriesView)
                        {
                            if (view is FullStackedBarSeriesView)
                            {
                                double total = drawn.Where(d => d.View is FullStackedBarSeriesView).Sum(d => Math.Abs(valueAt(d, arguments[i]) ?? 0));
                                value = total > 0 ? value / total : 0;
                            }
                            x = slotCenter(i) - groupWidth / 2;
                            width = groupWidth;
                            double[] stack = value >= 0 ? positiveStack : negativeStack;
                            bottom = stack[i];
                            top = stack[i] + value;
                            stack[i] = top;
                        }
                        else
                        {
                            int k = sideBySide.IndexOf(s);
                            width = groupWidth / sideBySide.Count;
                            x = slotCenter(i) - groupWidth / 2 + k * width;
                            bottom = 0;
                            top = value;
                        }
                        float y1 = toY(Math.Max(bottom, top)), y2 = toY(Math.Min(bottom, top));
                        using (var brush = new SolidBrush(color)) g.FillRectangle(brush, x, y1, Math.Max(1, width - 1), Math.Max(1, y2 - y1));
                        if (s.LabelsVisibility == DefaultBoolean.True)
                            g.DrawString(FormatPattern(s.Label.TextPattern, v.Value, Convert.ToString(arguments[i]), s.Name, value), font, Brushes.Black, x, y1 - font.Height);
                    }
                    continue;
                }

                var points = new List<PointF>();
                for (int i = 0; i < arguments.Count; i++)
                {
                    double? v = valueAt(s, arguments[i]);
                    if (v == null) continue;
                    double value = v.Value;
                    if (view is StackedAreaSeriesView)
                    {
                        if (view is FullStackedAreaSeriesView)
                        {
                            double total = drawn.Where(d => d.View is FullStackedAreaSeriesView).Sum(d => Math.Abs(valueAt(d, arguments[i]) ?? 0));
                            value = total > 0 ? value / total : 0;
                        }
                        areaStack[i] += value;
                        value = areaStack[i];
                    }
                    points.Add(new PointF(slotCenter(i), toY(value)));
                }
                if (points.Count == 0) continue;
                using (var pen = new Pen(color, 2))
                using (var brush = new SolidBrush(color))
                {
                    if (view is AreaSeriesView && points.Count > 1)
                    {
                        var polygon = new List<PointF> { new PointF(points[0].X, toY(Math.Max(min, 0))) };
                        polygon.AddRange(points);
                        polygon.Add(new PointF(points[points.Count - 1].X, toY(Math.Max(min, 0))));
                        int alpha = 255 - ((AreaSeriesView)view).Transparency;
                        using (var fill = new SolidBrush(Color.FromArgb(Math.Max(40, alpha), color))) g.FillPolygon(fill, polygon.ToArray());
                        g.DrawLines(pen, points.ToArray());
                    }
                    else if (view is LineSeriesView && points.Count > 1)
                    {
                        if (view is SplineSeriesView) g.DrawCurve(pen, points.ToArray());
                        else if (view is StepLineSeriesView)
                        {
                            for (int i = 1; i < points.Count; i++)
                            {
                                g.DrawLine(pen, points[i - 1].X, points[i - 1].Y, points[i].X, points[i - 1].Y);
                                g.DrawLine(pen, points[i].X, points[i - 1].Y, points[i].X, points[i].Y);
                            }
                        }
                        else g.DrawLines(pen, points.ToArray());
                    }
                    var pointView = view as PointSeriesView;
                    if (pointView != null && !(view is LineSeriesView && ((LineSeriesView)view).MarkerVisibility == DefaultBoolean.False))
                    {
                        MarkerOptions marker = pointView.PointMarkerOptions;
                        int size = view is LineSeriesView ? Math.Min(6, marker.Size) : marker.Size;
                        foreach (PointF p in points)
                        {
                            var rect = new RectangleF(p.X - size / 2f, p.Y - size / 2f, size, size);
                            if (marker.FillStyle.FillMode != FillMode.Empty) g.FillEllipse(brush, rect);
                            if (marker.BorderVisible) g.DrawEllipse(Pens.DimGray, rect);
                        }
                    }
                    if (s.LabelsVisibility == DefaultBoolean.True)
                    {
                        // Each line, point or area label takes its value back from the plotted
                        // pixel height. That value is therefore rounded to the pixel, clamped to
                        // the axis range and, for stacked areas, cumulative. The label gets a null
                        // argument and a share of 0, so {A} prints empty and {VP} prints a zero
                        // percentage. In the library, a point label shows the point's own value,
                        // argument and share.
                        foreach (PointF p in points) g.DrawString(FormatPattern(s.Label.TextPattern, (max - min) * (plot.Bottom - p.Y) / plot.Height + min, null, s.Name, 0), font, Brushes.Black, p.X, p.Y - font.Height);
                    }
                }
            }
        }
    }
}
