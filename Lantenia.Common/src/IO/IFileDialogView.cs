namespace Lantenia.Common.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// A file dialog as FileDialogController drives it.
    /// </summary>
    public interface IFileDialogView
    {
        string Title { get; set; }
        string DefaultFileName { get; set; }
        string DefaultExtension { get; set; }
        IList<string> Filters { get; set; }
        DialogType DlgType { get; set; }

        /// <summary>
        /// The directory that the dialog opens in.
        /// </summary>
        string Dir { get; set; }

        FileDialogEventArgs FileDialogEventArgs { get; set; }

        /// <summary>
        /// Shows the dialog; returns the chosen file, or null when none was chosen.
        /// </summary>
        string GetFileName();
    }
}
