// Stand-in for the table painting of the UI suite's grids: a plain scrollable table drawn with
// GDI+, used by the grid, pivot grid and property grid stand-ins. The owner supplies the cells.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data.Utils
{
    /// <summary>Look of one cell, filled by the table's owner before the cell is drawn.</summary>
    public sealed class TableCellStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public bool RightAlign { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>Cells of a table drawn by <see cref="TableCanvas"/>.</summary>
    public interface ITableSource
    {
        int TableRowCount { get; }
        int TableColumnCount { get; }
        /// <summary>Rows at the top that stay in place while the body scrolls.</summary>
        int HeaderRowCount { get; }
        /// <summary>Columns at the left drawn as row headers.</summary>
        int HeaderColumnCount { get; }
        string GetCellText(int row, int column);
        void GetCellStyle(int row, int column, TableCellStyle style);
        /// <summary>Called by a left click; shift tells whether the shift key was down.</summary>
        void CellClicked(int row, int column, bool shift);
    }

    /// <summary>Plain table painter: grid lines, header rows and columns, scroll bars.</summary>
    public class TableCanvas : Control
    {
        private readonly ITableSource source;
        private readonly HScrollBar hScroll = new HScrollBar();
        private readonly VScrollBar vScroll = new VScrollBar();
        private int[] columnWidths = new int[0];
        private const int MaxMeasuredRows = 300;

        public TableCanvas(ITableSource source)
        {
            this.source = source;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            hScroll.Dock = DockStyle.Bottom;
            vScroll.Dock = DockStyle.Right;
            hScroll.Scroll += (s, e) => Invalidate();
            vScroll.Scroll += (s, e) => Invalidate();
            Controls.Add(hScroll);
            Controls.Add(vScroll);
        }

        public int RowHeight
        {
            get { return Font.Height + 6; }
        }

        /// <summary>Measures the column widths again from the cell texts and redraws.</summary>
        public void BestFit()
        {
            int columns = source.TableColumnCount;
            int rows = Math.Min(source.TableRowCount, MaxMeasuredRows);
            var widths = new int[columns];
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                for (int c = 0; c < columns; c++)
                {
                    int width = 40;
                    for (int r = 0; r < rows; r++)
                    {
                        string text = source.GetCellText(r, c);
                        if (string.IsNullOrEmpty(text)) continue;
                        Font font = r < source.HeaderRowCount || c < source.HeaderColumnCount ? bold : Font;
                        width = Math.Max(width, TextRenderer.MeasureText(text, font).Width + 12);
                    }
                    widths[c] = Math.Min(width, 400);
                }
            }
            columnWidths = widths;
            UpdateScrollBars();
            Invalidate();
        }

        public int GetColumnWidth(int column)
        {
            return column < columnWidths.Length ? columnWidths[column] : 80;
        }

        private int TotalWidth
        {
            get
            {
                int sum = 0;
                for (int c = 0; c < source.TableColumnCount; c++) sum += GetColumnWidth(c);
                return sum;
            }
        }

        private void UpdateScrollBars()
        {
            int bodyRows = Math.Max(0, source.TableRowCount - source.HeaderRowCount);
            int visibleRows = Math.Max(1, (ClientSize.Height - hScroll.Height) / RowHeight - source.HeaderRowCount);
            vScroll.Minimum = 0;
            vScroll.Maximum = Math.Max(0, bodyRows - 1);
            vScroll.LargeChange = Math.Max(1, visibleRows);
            vScroll.Visible = bodyRows > visibleRows;
            if (!vScroll.Visible) vScroll.Value = 0;
            int overflow = TotalWidth - (ClientSize.Width - vScroll.Width);
            hScroll.Minimum = 0;
            hScroll.Maximum = Math.Max(0, TotalWidth);
            hScroll.LargeChange = Math.Max(1, ClientSize.Width - vScroll.Width);
            hScroll.Visible = overflow > 0;
            if (!hScroll.Visible) hScroll.Value = 0;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vScroll.Visible) return;
            int value = vScroll.Value - Math.Sign(e.Delta) * 3;
            vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(value, Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1)));
            Invalidate();
        }

        /// <summary>Table cell under a point of this control, or false outside the cells.</summary>
        public bool HitTest(Point point, out int row, out int column)
        {
            row = -1;
            column = -1;
            int headerRows = source.HeaderRowCount;
            int line = point.Y / RowHeight;
            row = line < headerRows ? line : line + vScroll.Value;
            int x = -hScroll.Value;
            for (int c = 0; c < source.TableColumnCount; c++)
            {
                int w = GetColumnWidth(c);
                if (point.X >= x && point.X < x + w)
                {
                    column = c;
                    break;
                }
                x += w;
            }
            return column >= 0 && row >= 0 && row < source.TableRowCount;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int row, column;
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out row, out column))
            {
                source.CellClicked(row, column, (ModifierKeys & Keys.Shift) == Keys.Shift);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (columnWidths.Length != source.TableColumnCount) BestFit();
            Graphics g = e.Graphics;
            int rowHeight = RowHeight;
            int headerRows = source.HeaderRowCount;
            int rows = source.TableRowCount;
            int bodyHeight = ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0);
            var style = new TableCellStyle();
            using (var bold = new Font(Font, FontStyle.Bold))
            using (var gridPen = new Pen(SystemColors.ControlDark))
            {
                int y = 0;
                int r = 0;
                while (r < rows && y < bodyHeight)
                {
                    if (r == headerRows && vScroll.Visible) r += vScroll.Value;
                    if (r >= rows) break;
                    int x = -hScroll.Value;
                    for (int c = 0; c < source.TableColumnCount; c++)
                    {
                        int w = GetColumnWidth(c);
                        if (x + w > 0 && x < ClientSize.Width)
                        {
                            bool header = r < headerRows || c < source.HeaderColumnCount;
                            style.BackColor = header ? SystemColors.Control : BackColor;
                            style.ForeColor = ForeColor;
                            style.Font = header ? bold : Font;
                            style.RightAlign = false;
                            style.Selected = false;
                            source.GetCellStyle(r, c, style);
                            var rect = new Rectangle(x, y, w, rowHeight);
                            Color back = style.Selected ? SystemColors.Highlight : style.BackColor;
                            Color fore = style.Selected ? SystemColors.HighlightText : style.ForeColor;
                            using (var brush = new SolidBrush(back)) g.FillRectangle(brush, rect);
                            g.DrawRectangle(gridPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                            string text = source.GetCellText(r, c);
                            if (!string.IsNullOrEmpty(text))
                            {
                                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine |
                                    (style.RightAlign ? TextFormatFlags.Right : TextFormatFlags.Left);
                                var textRect = new Rectangle(rect.X + 3, rect.Y, rect.Width - 6, rect.Height);
                                TextRenderer.DrawText(g, text, style.Font ?? Font, textRect, fore, flags);
                            }
                        }
                        x += w;
                    }
                    y += rowHeight;
                    r++;
                }
            }
        }

        /// <summary>Column widths and scroll range follow a new table shape.</summary>
        public void TableChanged()
        {
            columnWidths = new int[0];
            if (vScroll.Value > Math.Max(0, source.TableRowCount - 1)) vScroll.Value = 0;
            Invalidate();
        }
    }
}
