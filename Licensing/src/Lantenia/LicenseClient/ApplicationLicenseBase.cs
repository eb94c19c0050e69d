using System.Windows.Forms;
using Lantenia.Common.Licensing;
using Licensing;

namespace Lantenia.LicenseClient
{
    /// <summary>
    /// The licence of one application: the application gives the storage paths, the trial code,
    /// the validation key and the licence service's address; CheckLicense runs the licence
    /// client's check with them and keeps the result.
    /// </summary>
    public abstract class ApplicationLicenseBase : IApplicationLicense
    {
        protected abstract string LicenseServiceSettingsPath { get; }

        protected abstract string RegisterStoragePath { get; }

        protected abstract string TrialLicenseCode { get; }

        protected abstract string ValidationKey { get; }

        /// <summary>
        /// Address of the licence service, taken from the application's settings.
        /// </summary>
        protected abstract string LicenseServiceUrl { get; }

        public ILicenseResult LicenseResult { get; private set; }

        /// <summary>
        /// Runs the check; the title becomes the application's name and version. Returns false when
        /// the result is not registered.
        /// </summary>
        public bool CheckLicense(ref string title)
        {
            var manager = new LicenseManager(
                this.LicenseServiceUrl,
                this.LicenseServiceSettingsPath,
                this.RegisterStoragePath,
                Application.ProductName,
                this.ValidationKey,
                this.TrialLicenseCode);
            this.LicenseResult = manager.GetLicenceResult();
            title = Application.ProductName + " " + Application.ProductVersion;
            return this.LicenseResult.LicenceType != LicenseType.NotRegistered;
        }
    }

    /// <summary>
    /// Copies the details of a checked licence into a result.
    /// </summary>
    internal static class LicenceResultDetails
    {
        internal static void SetLicenseDetails(this LicenceResult result, LicenseManager2 clm)
        {
            // Only a loaded licence with a clean status counts; it is a trial or a full licence.
            result.LicenceType = !clm.IsLicenseLoaded() || clm.Status != 0 ? LicenseType.NotRegistered
                : (clm.ActivationFlags & AccessFlags.Trial) != 0 ? LicenseType.Trial : LicenseType.Full;
            result.Feature1 = clm.IsFlagSet(1);
            result.Feature2 = clm.IsFlagSet(2);
            result.Feature3 = clm.IsFlagSet(3);
            result.Feature4 = clm.IsFlagSet(4);
            result.LicenseText = clm.Text;
            result.RemainingLevel = clm.Remaining;
        }
    }
}
