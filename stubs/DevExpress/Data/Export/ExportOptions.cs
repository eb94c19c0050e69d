// Stand-in for the UI suite's printing/export options and for its clipboard options: the targets
// and settings that the grid controls' export methods take, and the table writer behind them
// (text and CSV written directly, XLS and XLSX handed on to the NPOI package).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.Utils;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraPrinting
{
    public enum ExportTarget
    {
        Xls,
        Xlsx,
        Html,
        Mht,
        Pdf,
        Text,
        Csv,
        Rtf,
        Image
    }

    public enum TextExportMode
    {
        Value,
        Text
    }

    public class TextExportOptions
    {
        public TextExportOptions()
        {
            Separator = "\t";
            TextExportMode = TextExportMode.Text;
            QuoteStringsWithSeparators = true;
        }

        public TextExportOptions(string separator) : this()
        {
            Separator = separator;
        }

        public string Separator { get; set; }
        public TextExportMode TextExportMode { get; set; }
        public bool QuoteStringsWithSeparators { get; set; }
    }

    /// <summary>
    /// In this stub, CsvExportOptions derives from TextExportOptions and only sets a comma
    /// separator, so it can be passed wherever a TextExportOptions is expected. In the suite,
    /// CsvExportOptions and TextExportOptions are sibling classes that share a common text options
    /// base instead.
    /// </summary>
    public class CsvExportOptions : TextExportOptions
    {
        public CsvExportOptions() : base(",")
        {
        }
    }

    public class XlsExportOptions
    {
        public XlsExportOptions()
        {
            SheetName = "Sheet";
            TextExportMode = TextExportMode.Value;
        }

        public bool RawDataMode { get; set; }
        public string SheetName { get; set; }
        public TextExportMode TextExportMode { get; set; }
    }

    /// <summary>
    /// In this stub, XlsxExportOptions derives from XlsExportOptions and adds nothing, so it
    /// carries the same sheet name, raw data flag and export mode and fits any XlsExportOptions
    /// parameter. In the suite, both classes derive from a shared XLS options base rather than one
    /// from the other.
    /// </summary>
    public class XlsxExportOptions : XlsExportOptions
    {
    }

    /// <summary>One exported cell: its value and the text shown for it.</summary>
    internal struct ExportCell
    {
        public ExportCell(object value, string text)
        {
            Value = value;
            Text = text ?? string.Empty;
        }

        public object Value;
        public string Text;
    }

    /// <summary>Writes a table of cells as delimited text or as an Excel workbook.</summary>
    internal static class TableExporter
    {
        public static void WriteDelimited(Stream stream, IList<ExportCell[]> rows, string separator, bool useValues, bool quote)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(true));
            foreach (ExportCell[] row in rows)
            {
                var parts = new string[row.Length];
                for (int i = 0; i < row.Length; i++)
                {
                    string text = useValues ? ValueText(row[i]) : row[i].Text;
                    if (quote && (text.Contains(separator) || text.Contains("\"") || text.Contains("\n")))
                        text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    parts[i] = text;
                }
                writer.WriteLine(string.Join(separator, parts));
            }
            writer.Flush();
        }

        public static void WriteDelimited(string fileName, IList<ExportCell[]> rows, TextExportOptions options)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                WriteDelimited(stream, rows, options.Separator, options.TextExportMode == TextExportMode.Value, options.QuoteStringsWithSeparators);
            }
        }

        private static string ValueText(ExportCell cell)
        {
            if (cell.Value == null || cell.Value is DBNull) return cell.Text;
            var formattable = cell.Value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : cell.Value.ToString();
        }

        public static void WriteWorkbook(string fileName, IList<ExportCell[]> rows, bool xlsx, XlsExportOptions options)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                WriteWorkbook(stream, rows, xlsx, options);
            }
        }

        public static void WriteWorkbook(Stream stream, IList<ExportCell[]> rows, bool xlsx, XlsExportOptions options)
        {
            IWorkbook workbook = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            string sheetName = options == null || string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName;
            ISheet sheet = workbook.CreateSheet(sheetName);
            bool useValues = options == null || options.TextExportMode == TextExportMode.Value;
            for (int r = 0; r < rows.Count; r++)
            {
                IRow sheetRow = sheet.CreateRow(r);
                ExportCell[] row = rows[r];
                for (int c = 0; c < row.Length; c++)
                {
                    ICell cell = sheetRow.CreateCell(c);
                    double number;
                    if (useValues && DevExpress.Data.Utils.BoundData.TryGetDouble(row[c].Value, out number))
                        cell.SetCellValue(number);
                    else if (useValues && row[c].Value is DateTime)
                        cell.SetCellValue((DateTime)row[c].Value);
                    else if (useValues && row[c].Value is bool)
                        cell.SetCellValue((bool)row[c].Value);
                    else
                        cell.SetCellValue(row[c].Text);
                }
            }
            workbook.Write(stream, true);
        }
    }
}

namespace DevExpress.Export
{
    public enum ClipboardMode
    {
        Default,
        PlainText,
        Formatted
    }

    /// <summary>How a control copies its data to the clipboard.</summary>
    public class ClipboardOptions
    {
        public ClipboardOptions()
            : this(true)
        {
        }

        public ClipboardOptions(bool allowFormattedMode)
        {
            AllowFormattedMode = allowFormattedMode ? DefaultBoolean.Default : DefaultBoolean.False;
            CopyCollapsedData = DefaultBoolean.Default;
        }

        public DefaultBoolean AllowFormattedMode { get; set; }
        public ClipboardMode ClipboardMode { get; set; }
        public DefaultBoolean CopyCollapsedData { get; set; }
    }
}
