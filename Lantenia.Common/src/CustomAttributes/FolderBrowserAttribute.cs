using System;

namespace Lantenia.Common.CustomAttributes{

    /// <summary>
    /// Wenn das Attribut Bezug zu einer Folder(ExportPath) hat, soll im PropertiesExplorer ein FolderBrowser erscheinen wenn man ihn editiert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class FolderBrowserAttribute : Attribute {
        public FolderBrowserAttribute(bool useFolderBrowserEditor = true) {
            // Passing false keeps the attribute on the member but turns the folder browser off.
            Value = useFolderBrowserEditor;
        }

        public bool Value { get; set; }
    }
}
