namespace Lantenia.Common.Forms.CustomRepositoryItems
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Common.CustomAttributes;
    using DevExpress.Utils;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;

    /// <summary>
    /// A helper class to set the NumberOfDecimals Attribute <see cref="NumberOfDecimalsAttribute"/>.
    /// </summary>
    // ReSharper disable once CheckNamespace
    public static class AssignDecimalFormatToPropertyGridRows
    {
        /// <summary>
        /// Formats the rows of the PropertyGridControl to the NumberOfDecimalsEditor
        /// </summary>
        /// <param name="propGridControl">The progpgridcontrol.</param>
        public static void AssignNumberOfDecimalsFormat(this PropertyGridControl propGridControl)
        {
            formatRows(propGridControl, propGridControl.Rows);
        }

        /// <summary>
        /// Formats the rows.
        /// </summary>
        /// <param name="propGridControl">The propgridcontrol.</param>
        /// <param name="rows">The rows.</param>
        private static void formatRows(PropertyGridControl propGridControl, VGridRows rows)
        {
            foreach (BaseRow row in rows)
            {
                if (row.HasChildren)
                {
                    formatRows(propGridControl, row.ChildRows);
                }
                else
                {
                    setRowFormat(propGridControl, row);
                }
            }
        }

        /// <summary>
        /// Sets the row format.
        /// </summary>
        /// <param name="propGridControl">The propgridcontrol.</param>
        /// <param name="row">The row.</param>
        private static void setRowFormat(PropertyGridControl propGridControl, BaseRow row)
        {
            var memberInfos = (MemberInfo[])GetMemberInfo(propGridControl.SelectedObject, row.Properties.FieldName);

            if (memberInfos != null && memberInfos.Length >= 1)
            {
                foreach (var memberInfo in memberInfos)
                {
                    var atts = (NumberOfDecimalsAttribute)memberInfo.GetCustomAttribute(typeof(NumberOfDecimalsAttribute));

                    if (atts != null) // If there is a [NumberOfDecimals] attribute
                    {
                        row.Properties.Format.FormatType = FormatType.Numeric;
                        row.Properties.Format.FormatString = string.Format("n{0}", atts.NbDecimals);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the member information.
        /// </summary>
        /// <param name="src">The source object.</param>
        /// <param name="propName">Name of the prop.</param>
        public static object GetMemberInfo(object src, string propName)
        {
            if (propName.Contains("."))//For nested types
            {
                var nameParts = propName.Split(new char[] { '.' }, 2);

                return GetMemberInfo(src.GetType().GetProperty(nameParts[0]).GetValue(src), nameParts[1]);
            }

            var memberInfos = src.GetType().GetMember(propName);

            if (memberInfos.Length != 0) // if there is more the 0 members
            {
                return memberInfos;
            }


            var type = src.GetType().GetNestedTypes().FirstOrDefault();

            return type == null ? null : type.GetMember(propName);
        }

    }
}
