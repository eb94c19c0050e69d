// Stand-in for the data-binding helpers of the UI suite's data layer: reads the rows of a bound
// data source and the named values of each row, and compares and formats those values. The grid,
// pivot grid, chart and property grid stand-ins all read their data through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Data.Utils
{
    public static class BoundData
    {
        /// <summary>Rows of a data source: a list, a list source (DataTable) or any sequence.</summary>
        public static IList GetList(object dataSource)
        {
            if (dataSource == null) return null;
            var listSource = dataSource as IListSource;
            if (listSource != null) dataSource = listSource.GetList();
            var list = dataSource as IList;
            if (list != null) return list;
            var sequence = dataSource as IEnumerable;
            if (sequence != null && !(dataSource is string))
            {
                var copy = new ArrayList();
                foreach (object item in sequence) copy.Add(item);
                return copy;
            }
            return null;
        }

        /// <summary>Moves a ListChanged handler from the old data source's list to the new one's.</summary>
        public static void MoveListChanged(object oldSource, object newSource, ListChangedEventHandler handler)
        {
            var oldList = GetList(oldSource) as IBindingList;
            if (oldList != null) oldList.ListChanged -= handler;
            var newList = GetList(newSource) as IBindingList;
            if (newList != null) newList.ListChanged += handler;
        }

        /// <summary>Public properties of the list's items, in declaration order.</summary>
        public static PropertyDescriptorCollection GetProperties(IList list)
        {
            if (list == null) return PropertyDescriptorCollection.Empty;
            var typed = list as ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            Type itemType = GetItemType(list);
            if (itemType != null && itemType != typeof(object)) return TypeDescriptor.GetProperties(itemType);
            if (list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            return PropertyDescriptorCollection.Empty;
        }

        /// <summary>Browsable properties, skipping those marked [Browsable(false)].</summary>
        public static List<PropertyDescriptor> GetBrowsableProperties(IList list)
        {
            var result = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in GetProperties(list))
            {
                if (pd.IsBrowsable) result.Add(pd);
            }
            return result;
        }

        private static Type GetItemType(IList list)
        {
            foreach (Type face in list.GetType().GetInterfaces())
            {
                if (face.IsGenericType && face.GetGenericTypeDefinition() == typeof(IList<>))
                    return face.GetGenericArguments()[0];
            }
            var indexer = list.GetType().GetProperty("Item", new[] { typeof(int) });
            return indexer != null ? indexer.PropertyType : null;
        }

        /// <summary>Value of a member of a row; a dotted name reads nested members.</summary>
        public static object GetValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return null;
            object current = row;
            foreach (string part in member.Split('.'))
            {
                if (current == null) return null;
                PropertyDescriptor pd = TypeDescriptor.GetProperties(current).Find(part, false);
                if (pd == null) return null;
                current = pd.GetValue(current);
            }
            return current;
        }

        /// <summary>True when the rows of the list have the named member.</summary>
        public static bool HasMember(IList list, string member)
        {
            if (string.IsNullOrEmpty(member)) return false;
            string first = member.Split('.')[0];
            return GetProperties(list).Find(first, false) != null;
        }

        /// <summary>Numeric value of a number (not of an enum, a bool or a text).</summary>
        public static bool TryGetDouble(object value, out double result)
        {
            result = 0;
            if (value == null || value is DBNull || value is Enum || value is bool || value is string || value is char)
                return false;
            var convertible = value as IConvertible;
            if (convertible == null) return false;
            switch (convertible.GetTypeCode())
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    result = convertible.ToDouble(CultureInfo.InvariantCulture);
                    return true;
            }
            return false;
        }

        private static object Normalize(object value)
        {
            if (value is DBNull) return null;
            if (value is Enum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>Equality across numeric types and between an enum and its number.</summary>
        public static bool ValuesEqual(object a, object b)
        {
            if (a is Enum && b is Enum) return a.Equals(b);
            a = Normalize(a);
            b = Normalize(b);
            if (a == null || b == null) return a == null && b == null;
            double da, db;
            if (TryGetDouble(a, out da) && TryGetDouble(b, out db)) return da == db;
            return a.Equals(b) || string.Equals(a.ToString(), b.ToString(), StringComparison.Ordinal);
        }

        /// <summary>Order of two values: nulls first, numbers by value, else by their own order or text.</summary>
        public static int Compare(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            double da, db;
            if (TryGetDouble(a, out da) && TryGetDouble(b, out db)) return da.CompareTo(db);
            var comparable = a as IComparable;
            if (comparable != null && a.GetType() == b.GetType()) return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>Text of a value under a .NET format string; "{0:...}" composite forms work too.</summary>
        public static string Format(object value, string formatString)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (!string.IsNullOrEmpty(formatString))
            {
                try
                {
                    if (formatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, formatString, value);
                    var formattable = value as IFormattable;
                    if (formattable != null) return formattable.ToString(formatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            var plain = value as IFormattable;
            return plain != null ? plain.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        /// <summary>Caption of a property: its display name, else its name.</summary>
        public static string GetCaption(PropertyDescriptor pd)
        {
            var display = pd.Attributes[typeof(System.ComponentModel.DataAnnotations.DisplayAttribute)]
                as System.ComponentModel.DataAnnotations.DisplayAttribute;
            if (display != null && !string.IsNullOrEmpty(display.GetName())) return display.GetName();
            string name = pd.DisplayName;
            return string.IsNullOrEmpty(name) ? pd.Name : name;
        }
    }
}
