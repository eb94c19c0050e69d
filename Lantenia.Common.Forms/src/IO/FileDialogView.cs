/*
 * Wraps the Windows Forms open and save file dialogs behind IFileDialogView. Callers set the
 * title, default name, extension, filters, dialog type and starting folder, either one by one or
 * from a FileDialogEventArgs, and then call GetFileName. GetFileName picks a folder, creates it if
 * it is missing, shows the matching dialog and returns the chosen path or null. It also writes the
 * outcome into the FileDialogEventArgs held by the view, setting its reply and, on success, its
 * file name, so anyone holding those arguments can read the result from them.
 */
namespace Lantenia.Common.Forms.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Common.Controllers;
    using Common.IO;
    using Common.MessageHelpers;
    using DevExpress.XtraEditors;

    public class FileDialogView : IFileDialogView
    {
        #region Fields

        private string _title;
        private string _defaultFileName;
        private string _defaultExtension;
        private IList<string> _filters = new List<string>();
        private DialogType _dlgtype;
        private string _dir;
        private FileDialogEventArgs _fileDialogEventArgs;

        #endregion

        public FileDialogView()
        {
            // The parameterless constructor, and through it the six-argument one, creates a fresh
            // FileDialogEventArgs so GetFileName has an object to write its results into.
            FileDialogEventArgs = new FileDialogEventArgs();
        }

        public FileDialogView(FileDialogEventArgs fileDialogEventArgs)
        {
            Title = fileDialogEventArgs.Title;
            DefaultFileName = fileDialogEventArgs.DefaultFileName;
            DefaultExtension = fileDialogEventArgs.DefaultExtension;
            Filters = fileDialogEventArgs.Filters;
            DlgType = fileDialogEventArgs.DlgType;
            Dir = fileDialogEventArgs.InitDir;
            // Keeps the caller's own arguments object, so the reply and file name set by
            // GetFileName end up in it.
            FileDialogEventArgs = fileDialogEventArgs;
        }

        /// <constructor>
        /// Constructor for File Dialog View
        /// </constructor>
        /// <param name="title">Title of the File Dialog</param>
        /// <param name="defaultFileName">Default file name, set to null if no default filename.</param>
        /// <param name="defaultExtension">Default file extenstion, set to null if no default extension.</param>
        /// <param name="filters">String of filters, can be filtered to multiple file extensions e.g.
        /// ".txt|*.xml".</param>
        /// <param name="dlgType">Save Dialog or Open Dialog.</param>
        /// <param name="directory">Optional initial directory, set to null for the personal folder.</param>
        public FileDialogView(string title, string defaultFileName, string defaultExtension, IList<string> filters,
            DialogType dlgType, string directory = null)
            : this()
        {
            Title = title;
            DefaultFileName = defaultFileName;
            DefaultExtension = defaultExtension;
            Filters = filters;
            DlgType = dlgType;
            Dir = directory;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string DefaultFileName
        {
            get { return _defaultFileName; }
            set { _defaultFileName = value; }
        }

        public string DefaultExtension
        {
            get { return _defaultExtension; }
            set { _defaultExtension = value; }
        }

        public IList<string> Filters
        {
            get { return _filters; }
            set { _filters = value; }
        }

        public DialogType DlgType
        {
            get { return _dlgtype; }
            set { _dlgtype = value; }
        }

        public string Dir
        {
            get { return _dir; }
            set { _dir = value; }
        }

        public FileDialogEventArgs FileDialogEventArgs
        {
            get { return _fileDialogEventArgs; }
            set { _fileDialogEventArgs = value; }
        }

        public string GetFileName()
        {
            #region Set Parameters

            // Filter strings are joined with a pipe, so {"Text|*.txt", "Xml|*.xml"} becomes
            // "Text|*.txt|Xml|*.xml". A null or empty list gives an empty filter.
            var filter = Filters != null && Filters.Count > 0 ? Filters.Aggregate((i, j) => i + "|" + j) : string.Empty;

            string path;

            if (!string.IsNullOrEmpty(_dir))
            {
                path = _dir;
            }
            else
            {
                // Without a configured folder, the dialog opens in the user's personal documents
                // folder.
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (!Directory.Exists(path))
            {
                try
                {
                    DirectoryInfo di = Directory.CreateDirectory(path);
                }
                catch (Exception ev)
                {
                    var caption = "FileError";
                    // If the folder cannot be created, the user chooses between giving up and
                    // falling back to the personal folder. Giving up returns null without touching
                    // the event arguments.
                    if (XtraMessageBox.Show(string.Format(" An error occoured while trying " +
                    "to create default directory: \"{0}\"" +
                    "\nContinue using home directory?",
                        ev.Message), caption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error) == DialogResult.No)
                    {

                        return null;

                    }

                    path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }

            FileDialog dlg;

            #endregion

            #region Diff Open / Save Dialog

            // Any dialog type other than Save opens an open-file dialog.
            if (DlgType == DialogType.Save)
            {
                dlg = new SaveFileDialog();
            }
            else
            {
                dlg = new OpenFileDialog();
            }

            #endregion

            #region Set Properties

            if (!string.IsNullOrEmpty(_title))
            {
                dlg.Title = _title;
            }

            if (!string.IsNullOrEmpty(_defaultFileName))
            {
                dlg.FileName = _defaultFileName;
            }

            if (!string.IsNullOrEmpty(_defaultExtension))
            {
                // The first character is dropped because the extension is expected with its
                // leading dot, so ".shp" becomes "shp".
                dlg.DefaultExt = _defaultExtension.Substring(1);
            }

            dlg.InitialDirectory = path;

            dlg.Filter = filter;

            #endregion

            #region Results

            var result = dlg.ShowDialog();
            // The chosen file name stays readable after the dialog is freed.
            dlg.Dispose();

            // OK or Yes counts as success and records the file name. Cancel is recorded as Cancel
            // and any other result as No, and both of those cases return null.
            if (result == DialogResult.OK || result == DialogResult.Yes)
            {

                FileDialogEventArgs.MessageUserReply = MessageUserReply.Yes;
                FileDialogEventArgs.FileName = dlg.FileName;

                return dlg.FileName;
            }
            else if (result == DialogResult.Cancel)
            {
                FileDialogEventArgs.MessageUserReply = MessageUserReply.Cancel;
                return null;
            }
            else
            {
                FileDialogEventArgs.MessageUserReply = MessageUserReply.No;
                return null;
            }

            #endregion
        }
    }
}
