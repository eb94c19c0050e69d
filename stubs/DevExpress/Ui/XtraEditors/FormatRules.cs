// Stand-in for the DevExpress WinForms format-condition rules (DevExpress.XtraEditors
// FormatConditionRuleBase, FormatConditionRuleValue, FormatCondition): a rule compares a cell's
// value with Value1 (and Value2) and, when it fits, lends its appearance to the cell.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Drawing;
    using DevExpress.Utils;

    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>The base of the rules of a conditional format.</summary>
    public abstract class FormatConditionRuleBase
    {
        protected FormatConditionRuleBase()
        {
            Appearance = new AppearanceObject();
        }

        /// <summary>The appearance that cells fitting the rule get.</summary>
        public AppearanceObject Appearance { get; private set; }

        /// <summary>The name of a ready-made appearance; used when no own appearance is set.</summary>
        public string PredefinedName { get; set; }

        /// <summary>Whether a value fits the rule.</summary>
        public abstract bool IsFit(object value);

        /// <summary>The own appearance, or for a ready-made name a light red fill with dark red text.</summary>
        public AppearanceObject GetAppearance()
        {
            if (Appearance.Options.UseBackColor || Appearance.Options.UseForeColor || Appearance.Options.UseFont || string.IsNullOrEmpty(PredefinedName))
                return Appearance;
            var predefined = new AppearanceObject();
            predefined.BackColor = Color.FromArgb(255, 199, 206);
            predefined.ForeColor = Color.FromArgb(156, 0, 6);
            return predefined;
        }
    }

    /// <summary>A rule that compares the value with Value1 (and Value2 for ranges).</summary>
    public class FormatConditionRuleValue : FormatConditionRuleBase
    {
        public FormatCondition Condition { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }

        public string Expression { get; set; }

        public override bool IsFit(object value)
        {
            switch (Condition)
            {
                case FormatCondition.Equal: return Compare(value, Value1) == 0;
                case FormatCondition.NotEqual: return Compare(value, Value1) != 0;
                case FormatCondition.Less: return Compare(value, Value1) < 0;
                case FormatCondition.LessOrEqual: return Compare(value, Value1) <= 0;
                case FormatCondition.Greater: return Compare(value, Value1) > 0;
                case FormatCondition.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case FormatCondition.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case FormatCondition.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                default: return false;
            }
        }

        /// <summary>Compares by the rule value's type; values that do not convert compare by text.</summary>
        private static int Compare(object value, object ruleValue)
        {
            if (value == null || value is DBNull) return ruleValue == null ? 0 : -1;
            if (ruleValue == null) return 1;
            try
            {
                object converted = Convert.ChangeType(value, ruleValue.GetType(), System.Globalization.CultureInfo.CurrentCulture);
                var comparable = converted as IComparable;
                if (comparable != null) return comparable.CompareTo(ruleValue);
            }
            catch (InvalidCastException) { }
            catch (FormatException) { }
            catch (OverflowException) { }
            return string.Compare(value.ToString(), ruleValue.ToString(), StringComparison.CurrentCulture);
        }
    }
}
