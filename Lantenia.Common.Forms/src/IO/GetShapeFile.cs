namespace Lantenia.Common.Forms.IO
{
    using System.Collections.Generic;
    using Common.IO;

    /// <summary>
    /// Shape file accessor
    /// </summary>
    public class GetShapeFile
    {
        /// <summary>
        /// File extension
        /// </summary>
        public const string SHAPE_FILE_EXT = "shp";

        /// <summary>
        /// Gets the shape file.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="defaultFileName">Default name of the file.</param>
        /// <param name="defaultDirectory">The default directory.</param>
        /// <param name="dialogType">Type of the file dialog, OPEN or SAVE.</param>
        public static string GetShapeFileName(string title, string defaultFileName = "", string defaultDirectory = "", DialogType dialogType = DialogType.Open)
        {
            var filter = new FileSelectionFilter(title, new List<string>() { SHAPE_FILE_EXT + "," + "shape" });

            var strFilters = filter.Filter;

            var dlg = new FileDialogView(new FileDialogEventArgs(title, defaultFileName, "." + SHAPE_FILE_EXT,
                new List<string>() { strFilters }, dialogType, defaultDirectory));

            var name = dlg.GetFileName();

            return name;
        }
    }
}
