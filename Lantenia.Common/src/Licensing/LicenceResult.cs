namespace Lantenia.Common.Licensing
{
    /// <summary>
    /// The result of a licence check. The licence type is null until a check sets it; the
    /// details are filled in by the licence client.
    /// </summary>
    public class LicenceResult : ILicenseResult
    {
        public LicenceResult(LicenseType? licenceType)
        {
            this.LicenceType = licenceType;
        }

        public LicenseType? LicenceType { get; set; }

        public bool ExitButtonClicked { get; set; }

        public bool Feature1 { get; set; }

        public bool Feature2 { get; set; }

        public bool Feature3 { get; set; }

        public bool Feature4 { get; set; }

        public string LicenseText { get; set; }

        public int RemainingLevel { get; set; }
    }
}
