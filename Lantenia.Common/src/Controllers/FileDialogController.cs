namespace Lantenia.Common.Controllers
{
    using System.IO;
    using Common.IO;

    /// <summary>
    /// Asks a file dialog view for a file name and keeps the view's directory at the folder of the
    /// last chosen file, so the next dialog opens there.
    /// </summary>
    public class FileDialogController
    {
        public FileDialogController(IFileDialogView view)
        {
            View = view;
        }

        public IFileDialogView View { get; private set; }

        /// <summary>
        /// Shows the dialog. Returns the chosen file, or null when the dialog was cancelled, in
        /// which case View.Dir stays as it was.
        /// </summary>
        public string GetFileName()
        {
            string fileName = View.GetFileName();
            if (!string.IsNullOrEmpty(fileName))
            {
                View.Dir = Path.GetDirectoryName(fileName);
            }

            return fileName;
        }
    }
}
