using System;

namespace Lantenia.Common.CustomAttributes {
    /// <summary>
    /// Wenn das Attribut Bezug zu einem FileName hat, soll im PropertiesExplorer ein OpenFileDialog erscheinen wenn man es editiert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property |AttributeTargets.Field)]
    public sealed class FileNameEditorAttribute : Attribute {
        /// <summary>
        /// Default Extension(z.B "*.log"), welches man im Propeties Explorer beim editieren im Filter sieht.
        /// </summary>
        public FileNameEditorAttribute(string defaultExtension = ""){
            // The empty default means no extension is set for the dialog filter.
            DefaultExtension = defaultExtension;
        }

        public string DefaultExtension { get; set; }
    }
}
