namespace Lantenia.Common.Licensing
{
    /// <summary>
    /// The licence of an application: CheckLicense runs the check at start and writes the title.
    /// </summary>
    public interface IApplicationLicense
    {
        ILicenseResult LicenseResult { get; }

        bool CheckLicense(ref string title);
    }
}
