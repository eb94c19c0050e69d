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
        public static string EmptyIfNull(this double? var, int nbDecimals = -1) => var != null ? nbDecimals >= 0 ? Math.Round(var.Value, nbDecimals).ToString() : var.Value.ToString() : string.Empty;
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNull(this int? var) => var != null ? var.ToString() : string.Empty;
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNullorZero(this int? var) => var != null && var > 0 ? var.ToString() : string.Empty;
        /// <summary>
        /// Extension methods to display the number with the desired number of decimals.
        /// </summary>
        public static string EmptyIfNull(this float? var, int nbDecimals = -1) => var != null ? nbDecimals >= 0 ? Math.Round((double)var.Value, nbDecimals).ToString() : var.Value.ToString() : string.Empty;
    }
}
