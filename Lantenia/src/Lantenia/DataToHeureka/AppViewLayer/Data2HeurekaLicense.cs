/*
 * Gives ApplicationLicenseBase the fixed values it asks this tool for: two storage paths, a trial
 * code and a validation key, each a constant string, and the licence service address that the
 * program's settings hold.
 */
using Lantenia.LicenseClient;

namespace Lantenia.DataToHeureka.AppViewLayer
{
    public class Data2HeurekaLicense : ApplicationLicenseBase
    {
        /// <summary>
        /// initializes a new instance of the <see cref="Data2HeurekaLicense"/> class.
        /// </summary>
        public Data2HeurekaLicense()
        {
        }

        protected override string LicenseServiceSettingsPath
        {
            get { return @"Software\Lantenia_Skog\Tilvext2000\Settings"; }
        }

        /// <summary>
        /// Sits one level below LicenseServiceSettingsPath, under the same settings path with a
        /// RegFiles subkey added.
        /// </summary>
        protected override string RegisterStoragePath
        {
            get { return @"Software\Lantenia_Skog\Tilvext2000\Settings\RegFiles"; }
        }

        protected override string TrialLicenseCode
        {
            get { return @"TD2H6.1_Trail"; }
        }

        /// <summary>
        /// The licence service's address from the program's settings (this machine's stand-in).
        /// </summary>
        protected override string LicenseServiceUrl
        {
            get { return Properties.Settings.Default.LicenseServiceUrl; }
        }

        /// <summary>
        /// Returned as a fixed string for every instance.
        /// </summary>
        protected override string ValidationKey
        {
            get { return @"WNvekdMVz+X7d3/h1r8NmJTnbe3ce2L0yJMk+JNNMNFsy7Wg0U+zrOU1Ir8FOHUlFh979wvK5AVKScmFRnkcht87wpv0NHeUjV95XUZU36eCKwuIBC7gJhh7oTfYy6z30IDxz1kNRt4EFcUbgzq1BB5XmVJoEnb6mJBm5m//BSk="; }
        }
    }
}
