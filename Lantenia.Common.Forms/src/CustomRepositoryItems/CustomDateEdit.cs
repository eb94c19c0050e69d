/*
 * A DevExpress date editor is registered with the editor registry from the static constructors of
 * both its repository item and its control. Its popup supplies a calendar whose Vista-style header
 * shows the month name, a decade or century range, or nothing.
 */
namespace Lantenia.Common.Forms.CustomRepositoryItems
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing.Helpers;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// The attribute names RegisterCustomEdit, the static method that adds this editor to the
    /// DevExpress registry.
    /// </summary>
    [UserRepositoryItem("RegisterCustomEdit")]
    public class RepositoryItemCustomDateEdit : RepositoryItemDateEdit
    {
        /// <summary>
        /// This name is both the registry key and EditorTypeName; CustomDateEdit returns the same
        /// literal, and the two must stay equal for the control to find this repository item.
        /// </summary>
        public const string CustomEditName = "CustomDateEdit";

        static RepositoryItemCustomDateEdit() { RepositoryItemCustomDateEdit.RegisterCustomEdit(); }

        public RepositoryItemCustomDateEdit()
        {
        }
        public override string EditorTypeName { get { return CustomEditName; } }
        public static void RegisterCustomEdit()
        {
            Image img = null;
            try
            {
                // If the resource is missing, GetManifestResourceStream returns null and
                // FromStream throws; the catch leaves img null, so registration still happens,
                // just without a toolbox image.
                img = (Bitmap)Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DevExpress.CustomEditors.CustomDateEdit.bmp"));
            }
            catch { }
#pragma warning disable CS0618 // Type or member is obsolete
            // Ties the editor name to the control type, its repository item type, the view info
            // class and the painter that DevExpress uses to build the editor.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(CustomDateEdit), typeof(RepositoryItemCustomDateEdit), typeof(DateEditViewInfo), new ButtonEditPainter(), true, img));
#pragma warning restore CS0618 // Type or member is obsolete
        }
        /// <summary>
        /// BeginUpdate and EndUpdate batch the change notifications raised while base.Assign copies
        /// properties; the finally block makes sure EndUpdate runs even if copying throws.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try { base.Assign(item); }
            finally { EndUpdate(); }
        }
    }

    [ToolboxItem(true)]
    public class CustomDateEdit : DateEdit
    {
        /// <summary>
        /// Registering from the control's static constructor as well means the editor is in the
        /// registry whichever of the two types is used first.
        /// </summary>
        static CustomDateEdit() { RepositoryItemCustomDateEdit.RegisterCustomEdit(); }
        public CustomDateEdit() : base() { }

        public override string EditorTypeName { get { return "CustomDateEdit"; } }

        /// <summary>
        /// The cast uses as, so it returns null rather than throwing if the underlying properties
        /// object is a different repository item type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomDateEdit Properties { get { return base.Properties as RepositoryItemCustomDateEdit; } }

        /// <summary>
        /// An explicit True or False in VistaDisplayMode wins; the Default value falls back to
        /// NativeVista.IsVista.
        /// </summary>
        protected internal virtual bool IsVistaDisplayMode()
        {
            if (this.Properties.VistaDisplayMode == DefaultBoolean.False) return false;
            if (this.Properties.VistaDisplayMode == DefaultBoolean.True) return true;
            return NativeVista.IsVista;
        }
        /// <summary>
        /// Replacing the popup form is what routes the dropdown to CustomCalendarControl instead of
        /// the stock calendar.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            return new CustomDateEditPopupForm(this);
        }
    }

    public class CustomDateEditViewInfo : DateEditViewInfo
    {
        public CustomDateEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class CustomDateEditPainter : ButtonEditPainter
    {
        public CustomDateEditPainter() : base() { }
    }

    public class CustomDateEditPopupForm : PopupDateEditForm
    {
        public CustomDateEditPopupForm(CustomDateEdit ownerEdit) : base(ownerEdit) { }
        protected override CalendarControl CreateCalendar()
        {
            return new CustomCalendarControl();
        }
    }

    public class CustomCalendarControl : CalendarControl
    {
        public CustomCalendarControl() : base() { }
        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            // Only the Vista calendar view gets the custom header; every other view uses the stock
            // CalendarViewInfo.
            if (this.ActualCalendarView == CalendarView.Vista)
                return new CustomVistaCalendarViewInfo(this);
            return new CalendarViewInfo(this);
        }
    }

    public class CustomVistaCalendarViewInfo : VistaCalendarViewInfo
    {
        public CustomVistaCalendarViewInfo(CalendarControlBase owner) : base(owner) { }
        protected override CalendarHeaderViewInfoBase CreateHeaderInfo()
        {
            return new CustomCalendarHeaderViewInfo(this);
        }
    }
    public class CustomCalendarHeaderViewInfo : VistaCalendarHeaderViewInfo
    {
        public CustomCalendarHeaderViewInfo(CalendarViewInfoBase viewInfo) : base(viewInfo) { }
        protected override string GetCurrentDateCaption()
        {
            // "MMMM" gives the full month name in the current culture.
            if (Calendar.View == DateEditCalendarViewType.MonthInfo)
                return this.ViewInfo.DateTime.ToString("MMMM");

            if (Calendar.View == DateEditCalendarViewType.YearInfo || Calendar.View == DateEditCalendarViewType.QuarterInfo)
                return string.Empty;

            if (Calendar.View == DateEditCalendarViewType.DecadeInfo)
            {
                // Integer division floors to the decade start, so 1987 gives 1980 and a caption of
                // "1980-1989". Years 1 to 9 would give year 0, which DateTime rejects, so Math.Max
                // clamps the start to 1, giving "0001-0009" because "yyyy" pads to four digits.
                int Start = Math.Max(1, this.ViewInfo.DateTime.Year / 10 * 10);
                DateTime minValue = new DateTime(Start, 1, 1);
                DateTime maxValue = new DateTime(this.ViewInfo.DateTime.Year / 10 * 10 + 9, 1, 1);
                return minValue.ToString("yyyy") + "-" + maxValue.ToString("yyyy");
            }
            if (Calendar.View == DateEditCalendarViewType.CenturyInfo)
            {
                // Same rule by hundreds: 1987 gives "1900-1999", and year 9999 gives "9900-9999",
                // the largest range DateTime allows.
                int Start = Math.Max(1, this.ViewInfo.DateTime.Year / 100 * 100);
                DateTime minValue = new DateTime(Start, 1, 1);
                DateTime maxValue = new DateTime(this.ViewInfo.DateTime.Year / 100 * 100 + 99, 1, 1);
                return minValue.ToString("yyyy") + "-" + maxValue.ToString("yyyy");
            }
            // Any other calendar view, like the year and quarter views above, gets no header
            // caption.
            return string.Empty;
        }
    }
}
