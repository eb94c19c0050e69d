namespace Lantenia.Common.IO
{
    /// <summary>
    /// Whether a file dialog opens an existing file or saves to a file.
    /// </summary>
    public enum DialogType
    {
        Open,
        Save
    }
}
