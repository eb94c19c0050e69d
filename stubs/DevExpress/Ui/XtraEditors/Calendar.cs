// Stand-in for the DevExpress WinForms calendar (DevExpress.XtraEditors.Controls.CalendarControl
// and its view infos). A plain painted calendar: a header whose caption comes from the header view
// info's GetCurrentDateCaption, arrows that move by one page, and a grid of days, months, years or
// decades. A click on the caption zooms out, a click on a cell zooms in, and a click on a day
// commits the date.
namespace DevExpress.XtraEditors.Controls
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// Keeps a viewed date and a zoom level on CalendarControlBase and rebuilds the whole cell grid
    /// from them on every paint and click through GetCell: 7 by 7 in month view (the first row
    /// holds weekday names, not dates), 2 by 2 for quarters, 4 by 3 otherwise. A click on the left
    /// or right header arrow calls MovePage, a click on the caption calls ZoomOut, and a click on a
    /// cell calls PickCell. PickCell commits a day in month view and otherwise zooms one level in,
    /// clamping the day to the new month's length, so 31 March picked into February of 2023 gives
    /// 28 February. The caption comes from the header that the view info creates once through
    /// CreateHeaderInfo. VistaCalendarViewInfo swaps in VistaCalendarHeaderViewInfo, which adds
    /// nothing, so its caption text is the same.
    /// </summary>
    public enum DateEditCalendarViewType { MonthInfo, YearInfo, QuarterInfo, DecadeInfo, CenturyInfo }

    /// <summary>The base calendar: the viewed date, the zoom level and the painting.</summary>
    public class CalendarControlBase : BaseStyleControl
    {
        private DateTime dateTime = DateTime.Today;
        private DateEditCalendarViewType view = DateEditCalendarViewType.MonthInfo;

        public CalendarControlBase()
        {
            DoubleBuffered = true;
            Size = new Size(230, 200);
            BackColor = SystemColors.Window;
        }

        /// <summary>Raised when the user picks a day.</summary>
        public event EventHandler DateTimeCommit;

        public event EventHandler DateTimeChanged;

        /// <summary>The chosen and viewed date.</summary>
        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                if (dateTime == value) return;
                dateTime = value;
                DateTimeChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        /// <summary>The zoom level: days of a month, months of a year, years of a decade, decades of a century.</summary>
        public DateEditCalendarViewType View
        {
            get { return view; }
            set { view = value; Invalidate(); }
        }

        public CalendarView CalendarView { get; set; }

        /// <summary>The style in use; Default is Vista on Vista and later, Classic elsewhere.</summary>
        public CalendarView ActualCalendarView
        {
            get
            {
                if (CalendarView != CalendarView.Default) return CalendarView;
                return DevExpress.Utils.Drawing.Helpers.NativeVista.IsVista ? CalendarView.Vista : CalendarView.Classic;
            }
        }

        internal CalendarViewInfoBase CurrentViewInfo
        {
            get
            {
                ResetViewInfo();
                return ViewInfo as CalendarViewInfoBase ?? new CalendarViewInfo(this);
            }
        }

        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            return new CalendarViewInfo(this);
        }

        private Rectangle HeaderBounds { get { return new Rectangle(0, 0, ClientSize.Width, 24); } }

        private Rectangle CaptionBounds { get { return new Rectangle(24, 0, Math.Max(0, ClientSize.Width - 48), 24); } }

        private int Columns { get { return View == DateEditCalendarViewType.MonthInfo ? 7 : View == DateEditCalendarViewType.QuarterInfo ? 2 : 4; } }

        private int Rows { get { return View == DateEditCalendarViewType.MonthInfo ? 7 : View == DateEditCalendarViewType.QuarterInfo ? 2 : 3; } }

        private Rectangle CellBounds(int index)
        {
            int width = Math.Max(1, ClientSize.Width / Columns);
            int height = Math.Max(1, (ClientSize.Height - HeaderBounds.Height) / Rows);
            return new Rectangle(index % Columns * width, HeaderBounds.Height + index / Columns * height, width, height);
        }

        private DateTime FirstShownDay
        {
            get
            {
                var first = new DateTime(dateTime.Year, dateTime.Month, 1);
                int offset = ((int)first.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7;
                return first.AddDays(-offset);
            }
        }

        /// <summary>The date of a cell and its text in the current zoom level.</summary>
        private bool GetCell(int index, out DateTime cellDate, out string text)
        {
            cellDate = dateTime;
            text = string.Empty;
            switch (View)
            {
                case DateEditCalendarViewType.MonthInfo:
                    if (index < 7)
                    {
                        var day = (DayOfWeek)(((int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + index) % 7);
                        text = CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(day);
                        return false;
                    }
                    cellDate = FirstShownDay.AddDays(index - 7);
                    text = cellDate.Day.ToString(CultureInfo.CurrentCulture);
                    return true;
                case DateEditCalendarViewType.YearInfo:
                    cellDate = new DateTime(dateTime.Year, index + 1, 1);
                    text = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(index + 1);
                    return true;
                case DateEditCalendarViewType.QuarterInfo:
                    cellDate = new DateTime(dateTime.Year, index * 3 + 1, 1);
                    text = "Q" + (index + 1);
                    return true;
                case DateEditCalendarViewType.DecadeInfo:
                    {
                        int year = dateTime.Year / 10 * 10 - 1 + index;
                        if (year < 1 || year > 9999) return false;
                        cellDate = new DateTime(year, 1, 1);
                        text = year.ToString(CultureInfo.CurrentCulture);
                        return true;
                    }
                default:
                    {
                        int year = dateTime.Year / 100 * 100 - 10 + index * 10;
                        if (year < 1 || year > 9999) return false;
                        cellDate = new DateTime(year, 1, 1);
                        text = year.ToString(CultureInfo.CurrentCulture) + "-" + (year + 9).ToString(CultureInfo.CurrentCulture);
                        return true;
                    }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            CalendarViewInfoBase info = CurrentViewInfo;
            string caption = info.Header.GetCaption();
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                g.FillRectangle(SystemBrushes.Control, HeaderBounds);
                g.DrawString("<", bold, SystemBrushes.ControlText, new Rectangle(0, 0, 24, 24), format);
                g.DrawString(">", bold, SystemBrushes.ControlText, new Rectangle(ClientSize.Width - 24, 0, 24, 24), format);
                g.DrawString(caption, bold, SystemBrushes.ControlText, CaptionBounds, format);
                for (int i = 0; i < Columns * Rows; i++)
                {
                    DateTime cellDate;
                    string text;
                    bool isDate = GetCell(i, out cellDate, out text);
                    Rectangle bounds = CellBounds(i);
                    bool selected = isDate && IsSelected(cellDate);
                    if (selected) g.FillRectangle(SystemBrushes.Highlight, bounds);
                    Brush brush = selected ? SystemBrushes.HighlightText
                        : !isDate || View == DateEditCalendarViewType.MonthInfo && cellDate.Month != dateTime.Month ? SystemBrushes.GrayText
                        : SystemBrushes.WindowText;
                    g.DrawString(text, Font, brush, bounds, format);
                }
            }
        }

        private bool IsSelected(DateTime cellDate)
        {
            switch (View)
            {
                case DateEditCalendarViewType.MonthInfo: return cellDate.Date == dateTime.Date;
                case DateEditCalendarViewType.YearInfo: return cellDate.Month == dateTime.Month;
                case DateEditCalendarViewType.QuarterInfo: return (cellDate.Month - 1) / 3 == (dateTime.Month - 1) / 3;
                case DateEditCalendarViewType.DecadeInfo: return cellDate.Year == dateTime.Year;
                default: return cellDate.Year / 10 == dateTime.Year / 10;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderBounds.Height)
            {
                if (e.X < 24) MovePage(-1);
                else if (e.X >= ClientSize.Width - 24) MovePage(1);
                else ZoomOut();
                return;
            }
            for (int i = 0; i < Columns * Rows; i++)
            {
                if (!CellBounds(i).Contains(e.Location)) continue;
                DateTime cellDate;
                string text;
                if (GetCell(i, out cellDate, out text)) PickCell(cellDate);
                return;
            }
        }

        /// <summary>Moves the view one page back (-1) or forward (1).</summary>
        public void MovePage(int direction)
        {
            try
            {
                switch (View)
                {
                    case DateEditCalendarViewType.MonthInfo: DateTime = dateTime.AddMonths(direction); break;
                    case DateEditCalendarViewType.YearInfo:
                    case DateEditCalendarViewType.QuarterInfo: DateTime = dateTime.AddYears(direction); break;
                    case DateEditCalendarViewType.DecadeInfo: DateTime = dateTime.AddYears(10 * direction); break;
                    default: DateTime = dateTime.AddYears(100 * direction); break;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        public void ZoomOut()
        {
            if (View == DateEditCalendarViewType.MonthInfo) View = DateEditCalendarViewType.YearInfo;
            else if (View == DateEditCalendarViewType.YearInfo || View == DateEditCalendarViewType.QuarterInfo) View = DateEditCalendarViewType.DecadeInfo;
            else View = DateEditCalendarViewType.CenturyInfo;
        }

        private void PickCell(DateTime cellDate)
        {
            switch (View)
            {
                case DateEditCalendarViewType.MonthInfo:
                    DateTime = cellDate;
                    DateTimeCommit?.Invoke(this, EventArgs.Empty);
                    break;
                case DateEditCalendarViewType.YearInfo:
                case DateEditCalendarViewType.QuarterInfo:
                    DateTime = new DateTime(dateTime.Year, cellDate.Month, Math.Min(dateTime.Day, DateTime.DaysInMonth(dateTime.Year, cellDate.Month)));
                    View = DateEditCalendarViewType.MonthInfo;
                    break;
                case DateEditCalendarViewType.DecadeInfo:
                    DateTime = new DateTime(cellDate.Year, dateTime.Month, Math.Min(dateTime.Day, DateTime.DaysInMonth(cellDate.Year, dateTime.Month)));
                    View = DateEditCalendarViewType.YearInfo;
                    break;
                default:
                    DateTime = new DateTime(cellDate.Year, dateTime.Month, Math.Min(dateTime.Day, DateTime.DaysInMonth(cellDate.Year, dateTime.Month)));
                    View = DateEditCalendarViewType.DecadeInfo;
                    break;
            }
        }
    }

    /// <summary>The calendar that a date editor's popup shows.</summary>
    public class CalendarControl : CalendarControlBase
    {
        public CalendarControl()
        {
        }
    }

    /// <summary>The calendar's layout: the viewed date and the header made by CreateHeaderInfo.</summary>
    public class CalendarViewInfoBase : BaseStyleControlViewInfo
    {
        private CalendarHeaderViewInfoBase header;

        public CalendarViewInfoBase(CalendarControlBase owner) : base(owner)
        {
            Calendar = owner;
        }

        public CalendarControlBase Calendar { get; private set; }

        public DateTime DateTime { get { return Calendar.DateTime; } }

        public CalendarHeaderViewInfoBase Header
        {
            get { return header ?? (header = CreateHeaderInfo()); }
        }

        protected virtual CalendarHeaderViewInfoBase CreateHeaderInfo()
        {
            return new CalendarHeaderViewInfoBase(this);
        }
    }

    public class CalendarViewInfo : CalendarViewInfoBase
    {
        public CalendarViewInfo(CalendarControlBase owner) : base(owner) { }
    }

    public class VistaCalendarViewInfo : CalendarViewInfoBase
    {
        public VistaCalendarViewInfo(CalendarControlBase owner) : base(owner) { }

        protected override CalendarHeaderViewInfoBase CreateHeaderInfo()
        {
            return new VistaCalendarHeaderViewInfo(this);
        }
    }

    /// <summary>The calendar header; its caption names the month, year or range in view.</summary>
    public class CalendarHeaderViewInfoBase
    {
        public CalendarHeaderViewInfoBase(CalendarViewInfoBase viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public CalendarViewInfoBase ViewInfo { get; private set; }

        public CalendarControlBase Calendar { get { return ViewInfo.Calendar; } }

        public string GetCaption()
        {
            return GetCurrentDateCaption();
        }

        protected virtual string GetCurrentDateCaption()
        {
            DateTime date = ViewInfo.DateTime;
            switch (Calendar.View)
            {
                case DateEditCalendarViewType.MonthInfo: return date.ToString("MMMM yyyy");
                case DateEditCalendarViewType.YearInfo:
                case DateEditCalendarViewType.QuarterInfo: return date.ToString("yyyy");
                case DateEditCalendarViewType.DecadeInfo:
                    {
                        int start = Math.Max(1, date.Year / 10 * 10);
                        return start.ToString("0000") + "-" + (date.Year / 10 * 10 + 9).ToString("0000");
                    }
                default:
                    {
                        int start = Math.Max(1, date.Year / 100 * 100);
                        return start.ToString("0000") + "-" + (date.Year / 100 * 100 + 99).ToString("0000");
                    }
            }
        }
    }

    public class VistaCalendarHeaderViewInfo : CalendarHeaderViewInfoBase
    {
        public VistaCalendarHeaderViewInfo(CalendarViewInfoBase viewInfo) : base(viewInfo) { }
    }
}
