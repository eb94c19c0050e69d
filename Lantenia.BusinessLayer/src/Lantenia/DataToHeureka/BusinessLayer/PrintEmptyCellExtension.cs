using System;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Extension methods to display the number with the desired number of decimals.
    /// </summary>
    public static class PrintEmptyCellExtension
    {
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNull(this double? value, int nbDecimals = -1) => value != null ? nbDecimals >= 0 ? Math.Round(value.Value, nbDecimals).ToString() : value.Value.ToString() : string.Empty;
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNull(this int? value) => value != null ? value.ToString() : string.Empty;
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNullorZero(this int? value) => value != null && value > 0 ? value.ToString() : string.Empty;
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNull(this float? value, int nbDecimals = -1) => value != null ? nbDecimals >= 0 ? Math.Round(value.Value, nbDecimals).ToString() : value.Value.ToString() : string.Empty;
    }
}
