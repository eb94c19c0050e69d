namespace Lantenia.Common.IO
{
    using System;
    using System.Collections.Generic;
    using Common.MessageHelpers;

    /// <summary>
    /// The settings of a file dialog, and after it has closed, the user's reply and the chosen file.
    /// </summary>
    public class FileDialogEventArgs : EventArgs
    {
        public FileDialogEventArgs()
        {
        }

        /// <param name="title">Title of the dialog.</param>
        /// <param name="defaultFileName">Default file name.</param>
        /// <param name="defaultExtension">Default extension, with its leading dot.</param>
        /// <param name="filters">Dialog filter strings, one per file type.</param>
        /// <param name="dlgType">Open or Save dialog.</param>
        /// <param name="initDir">Initial directory.</param>
        public FileDialogEventArgs(string title, string defaultFileName, string defaultExtension, IList<string> filters,
            DialogType dlgType, string initDir)
        {
            Title = title;
            DefaultFileName = defaultFileName;
            DefaultExtension = defaultExtension;
            Filters = filters;
            DlgType = dlgType;
            InitDir = initDir;
        }

        public string Title { get; set; }
        public string DefaultFileName { get; set; }
        public string DefaultExtension { get; set; }
        public IList<string> Filters { get; set; }
        public DialogType DlgType { get; set; }
        public string InitDir { get; set; }

        /// <summary>
        /// Set by the view when the dialog closes; None until then.
        /// </summary>
        public MessageUserReply MessageUserReply { get; set; }

        /// <summary>
        /// The chosen file, set by the view when the user confirms.
        /// </summary>
        public string FileName { get; set; }
    }
}
