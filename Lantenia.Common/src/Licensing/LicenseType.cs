namespace Lantenia.Common.Licensing
{
    /// <summary>
    /// The kind of licence a check found.
    /// </summary>
    public enum LicenseType
    {
        NotRegistered,
        Trial,
        Full
    }
}
