namespace Lantenia.Common.Forms.CustomRepositoryItems
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;

    /// <summary>
    /// Helper class to show special editor row per row in the PropertyGridGrid
    /// </summary>
    // ReSharper disable once CheckNamespace
    public static class AssignEditorToPropertyGridRows
    {
        public static void AssignEditor<T>(this PropertyGridControl propGridControl, RepositoryItem editor, object attributeValue) where T : Attribute
        {
            formatRows<T>(propGridControl, propGridControl.Rows, editor, attributeValue);
        }

        /// <summary>
        /// Formats the rows.
        /// </summary>
        /// <param name="propGridControl">The propgriddcontrol.</param>
        /// <param name="rows">The rows.</param>
        /// <param name="editor">The editor.</param>
        /// <param name="attributeValue">values for each row.</param>
        /// <typeparam name="T">A Custom Attribute to "Decorate" your class. See the NumberOfDecimals inplementations for refrence <code>public class NumberOfDecimals : System.Attribute</code> 
        /// or <code>[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]</code></typeparam>
        private static void formatRows<T>(PropertyGridControl propGridControl, VGridRows rows,
            RepositoryItem editor, object attributeValue) where T : Attribute
        {
            foreach (BaseRow row in rows)
            {
                if (row.HasChildren)
                {
                    formatRows<T>(propGridControl, row.ChildRows, editor, attributeValue);
                }
                else
                {
                    setRowFormat<T>(propGridControl, row, editor, attributeValue);
                }
            }
        }

        /// <summary>
        /// Sets the row format.
        /// </summary>
        /// <param name="propGridControl">The propgridcontrol.</param>
        /// <param name="row">The row.</param>
        /// <param name="editor">The editor.</param>
        /// <param name="attributeValue">value of the custom attribute.</param>
        private static void setRowFormat<T>(PropertyGridControl propGridControl, BaseRow row, RepositoryItem editor, object attributeValue) where T : Attribute
        {
            var memberInfos = propGridControl.SelectedObject.GetType().GetMember(row.Properties.FieldName);

            if (memberInfos.Length == 0) // if there is no direct members
            {
                memberInfos = GetNestedMemberInfos(propGridControl.SelectedObject, row.Properties.FieldName); // there may be a nested type
            }

            if (memberInfos.Length >= 1)
            {
                foreach (var memberInfo in memberInfos)
                {
                    var atts = (T)memberInfo.GetCustomAttribute(typeof(T));

                    if (atts != null) // If there is a T attribute
                    {
                        row.Properties.RowEdit = editor;
                    }
                }
            }
        }


        /// <summary>
        /// Gets the member information.
        /// </summary>
        /// <param name="src">The source object.</param>
        /// <param name="propName">Name of the property with the custom attribute.</param>
        public static object GetMemberInfo(object src, string propName)
        {

            if (propName.Contains("."))//For nested types
            {
                var nameParts = propName.Split(new char[] { '.' }, 2);

                // ReSharper disable once RedundantThisQualifier
                return AssignEditorToPropertyGridRows.GetMemberInfo(src.GetType().GetProperty(nameParts[0]).GetValue(src), nameParts[1]);
            }

            // ReSharper disable once UnusedVariable
            var propertyInfo = src.GetType().GetProperty(propName);

            return src.GetType().GetMember(propName);
        }

        /// <summary>
        /// Gets the member infos of nested types: each segment is looked up on the value of the one
        /// before it, and only the last segment's members are returned.
        /// </summary>
        public static MemberInfo[] GetNestedMemberInfos(object obj, string propertyName)
        {
            var properties = propertyName.Split('.');

            var infos = new List<MemberInfo>();

            for (int i = 0; i < properties.Length; i++)
            {
                if (obj != null)
                {
                    var memberInfos = obj.GetType().GetMember(properties[i]);

                    if (memberInfos.Length >= 1 && i == properties.Length - 1)
                    {
                        infos.AddRange(memberInfos);
                    }

                    var property = obj.GetType().GetProperty(properties[i]);
                    obj = property == null ? null : property.GetValue(obj);
                }
            }

            return infos.ToArray();
        }
    }
}
