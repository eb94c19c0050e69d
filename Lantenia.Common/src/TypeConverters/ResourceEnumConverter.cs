using System;
using System.ComponentModel;

namespace Lantenia.Common.TypeConverters{
    /// <summary>
    /// Display text of enum values.
    /// </summary>
    public static class ResourceEnumConverter{
        /// <summary>
        /// Converts the value with the type converter registered for its enum type, so an enum that
        /// names a localizing converter shows its translated text; other enums show the member name.
        /// </summary>
        public static string ConvertToString(Enum value){
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToString(value);
        }
    }
}
