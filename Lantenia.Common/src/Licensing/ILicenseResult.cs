namespace Lantenia.Common.Licensing
{
    /// <summary>
    /// The outcome of a licence check and the details of the licence it found.
    /// </summary>
    public interface ILicenseResult
    {
        LicenseType? LicenceType { get; set; }

        bool ExitButtonClicked { get; set; }

        bool Feature1 { get; }

        bool Feature2 { get; }

        bool Feature3 { get; }

        bool Feature4 { get; }

        string LicenseText { get; }

        int RemainingLevel { get; }
    }
}
