namespace Lantenia.Common.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// File types that the export dialogs offer.
    /// </summary>
    public enum FilterType
    {
        /// <summary>Excel 97-2003 workbook (xls).</summary>
        Excel,
        /// <summary>Excel Open XML workbook (xlsx).</summary>
        Excel_Open_XML,
        /// <summary>Excel workbook (xlsx) only.</summary>
        ExcelOnly,
        Text,
        Text_Files,
        Csv
    }

    /// <summary>
    /// Builds the dialog filter string of a file type.
    /// </summary>
    public static class FileSelectionFilterFactory
    {
        public static string CreateFilter(FilterType filterType)
        {
            switch (filterType)
            {
                case FilterType.Excel:
                    return new FileSelectionFilter("Excel 97-2003", new List<string> { "xls" }).Filter;
                case FilterType.Excel_Open_XML:
                case FilterType.ExcelOnly:
                    return new FileSelectionFilter("Excel", new List<string> { "xlsx" }).Filter;
                case FilterType.Csv:
                    return new FileSelectionFilter("CSV", new List<string> { "csv" }).Filter;
                default:
                    return new FileSelectionFilter("Text", new List<string> { "txt" }).Filter;
            }
        }
    }
}
