namespace Lantenia.Common.IO
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// One entry of a file dialog's filter: a description and the extensions it shows. An entry of
    /// the extension list may itself hold several extensions separated by commas ("shp,shape").
    /// </summary>
    public class FileSelectionFilter
    {
        public FileSelectionFilter(string description, IList<string> extensions)
        {
            Description = description;
            Extensions = extensions;
        }

        public string Description { get; private set; }

        public IList<string> Extensions { get; private set; }

        /// <summary>
        /// The dialog filter string, e.g. "Shape (*.shp;*.shape)|*.shp;*.shape".
        /// </summary>
        public string Filter
        {
            get
            {
                var patterns = Extensions
                    .SelectMany(e => e.Split(','))
                    .Select(e => e.Trim().TrimStart('*', '.'))
                    .Where(e => e.Length > 0)
                    .Select(e => "*." + e)
                    .ToList();
                string pattern = string.Join(";", patterns);
                return Description + " (" + pattern + ")|" + pattern;
            }
        }
    }
}
