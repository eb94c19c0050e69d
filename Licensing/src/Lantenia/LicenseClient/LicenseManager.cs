using System;
using System.Net;
using Lantenia.Common.Licensing;
using DevExpress.XtraEditors;
using Licensing;

namespace Lantenia.LicenseClient
{
    /// <summary>
    /// High Level license Manager - call the GetLicenceResult Method to see if the licence is valid - and optionally will show a dialog if the licence is expired / invalid
    /// Example
    /// LicenseManager lm1 = new LicenseManager("http://" + serverName + "/LicenseService", "PathToLicenseSettingsFile", "RegisterStoragePath", "appName", "validationKey", "TrialCode");
    /// ILicenseResult result = lm1.GetLicenceResult();
    /// </summary>
    public class LicenseManager
    {
        private const string LANTENIA_URL = "http://www.vendor-software.example";
        private readonly string _licenseServiceURL;
        private readonly string _licenseServiceSettingsFilePath;
        private readonly string _registerStoragePath;
        private readonly string _appName;
        private readonly string _validationkey;
        private readonly string _trialLicenseCode;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="licenseServiceUrl">The url of the license web servicce (make sure its reachable from every client machine</param>
        /// <param name="licenseServiceSettingsFilePath">
        /// The folder for the license settings file (this must be writable by the user account the app is running under).
        /// </param>
        /// <param name="registerstoragepath">
        /// The Folder that is writable by every user / app that contains the license file.
        /// </param>
        /// <param name="appName">The name of the application using the licence (used to distinguish licence)</param>
        public LicenseManager(string licenseServiceUrl, string licenseServiceSettingsFilePath, string registerstoragepath, string appName, string validationKey, string trialLicenseCode = null)
        {
            _licenseServiceURL = licenseServiceUrl;
            _licenseServiceSettingsFilePath = licenseServiceSettingsFilePath;
            _registerStoragePath = registerstoragepath;
            _appName = appName;
            _validationkey = validationKey;
            _trialLicenseCode = trialLicenseCode;
        }

        /// <summary>
        /// The method to call - this loads the license - uses proxy if needed - and optionally shows
        /// a license dialog
        /// </summary>
        /// <param name="showDialog">Whether the license dialog may be shown</param>
        /// <returns>The verification type of the licence - returns a not registered result if a licence dialog was shown and cancelled</returns>
        public ILicenseResult GetLicenceResult(bool showDialog = true)
        {
            // Becomes true only when a stored licence loaded; a trial code is applied only when
            // nothing loaded.
            bool isDefaultValidation = false;
            LicenseManager2 clm = getLicenseClientGUIDRetriever();
            if (!clm.Load())
            {
                //check the trial licence (if a code is passed)
                if (_trialLicenseCode != null)
                {
                    // A trial code is saved only when no stored licence exists, so it never
                    // replaces a loaded licence.
                    clm.ActivationCode = _trialLicenseCode;
                    bool isLicenceTrial = clm.Save();
                }
            }
            else
            {
                isDefaultValidation = true;
            }

            bool wasExit = false;
            // The dialog is shown only when the caller allows it, and when the stored licence did
            // not load, activation is required, or a status check passes.
            if ((showDialog) && (isDefaultValidation == false || (clm.IsActivationRequired() || ((int)clm.Status & 0) <= 0 || ((int)clm.Status & 16) > 0)))
            {
                EvaluationInfoDialog licenseDialog = new EvaluationInfoDialog(clm);
                licenseDialog.ProductName = _appName;
                licenseDialog.PurchaseURL = LANTENIA_URL + "/buy";
                licenseDialog.ShowOfflineActivationButton = true;

                bool eval = licenseDialog.ShowEvaluationDialog();
                wasExit = licenseDialog.ExitButtonClicked;
                // A cancelled dialog returns NotRegistered straight away, so the status check and
                // message box below are skipped for it.
                if (eval == false && licenseDialog.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Register data is reset on every path that leaves after loading, including
                    // this early return.
                    clm.ResetRegisterData();
                    return new LicenceResult(LicenseType.NotRegistered){ ExitButtonClicked = wasExit };
                }
            }

            // The licence type starts as null. It is set to NotRegistered, or filled from the
            // client state, below.
            var result = new LicenceResult(null){ ExitButtonClicked = wasExit };
            // Any non-zero status is a verification failure. The user is told, and no licence
            // details are copied.
            if (clm.Status != 0)
            {
                var showLicenseDlgBtn =
                XtraMessageBox.Show("There was a problem verifying your license.\n\nIf this persists, please contact support.");
                result.LicenceType = LicenseType.NotRegistered;
            }
            else
            {
                result.SetLicenseDetails(clm);
            }

            // Reset only after the details are copied into the result, because SetLicenseDetails
            // reads from clm.
            clm.ResetRegisterData();

            return result;
        }

        /// <summary>
        /// Always shows the dialog, even when no licence loads. Unlike GetLicenceResult, details
        /// are copied whatever the status or dialog outcome.
        /// </summary>
        public ILicenseResult ShowLicenseDialog()
        {
            var clm = this.getLicenseClientGUIDRetriever();
            
            clm.Load();


            EvaluationInfoDialog licenseDialog = new EvaluationInfoDialog(clm);
            licenseDialog.ProductName = _appName;
            licenseDialog.PurchaseURL = LANTENIA_URL + "/buy";
            licenseDialog.ShowOfflineActivationButton = true;

             bool eval = licenseDialog.ShowEvaluationDialog();
            bool wasExit = licenseDialog.ExitButtonClicked;
            
                var result = new LicenceResult(null) { ExitButtonClicked = wasExit };
                result.SetLicenseDetails(clm);

            clm.ResetRegisterData();

            return result;



          }

        /// <summary>
        /// Builds a new, unloaded client for each call, so state from one call never carries into
        /// another.
        /// </summary>
        private LicenseManager2 getLicenseClientGUIDRetriever()
        {
            string proxyAddress;
            var protocols = new LicenseManager2
                {
                    LicenseData = _validationkey,
                    Storage = ProductType.Standard,
                    LicenseServiceUrl = _licenseServiceURL, 
                    Name = _licenseServiceSettingsFilePath
                };

            // Appended to whatever SerialNumber holds after the object initialiser runs.
            protocols.SerialNumber += _registerStoragePath;
            proxyAddress = GetProxyServerAddress();
            // An empty string means no proxy; any result of three characters or fewer is also
            // treated as none.
            if (proxyAddress.Length > 3)
            {
                // The second WebProxy argument bypasses the proxy for local addresses.
                protocols.RequestCreating += (sender, e) => e.Request.Proxy = new WebProxy(proxyAddress, true);
            }
            return protocols;
        }
        /// <summary>
        /// Returns an empty string when the system proxy sends the test address directly, otherwise
        /// the proxy's absolute URI.
        /// </summary>
        public String GetProxyServerAddress()
        {
            IWebProxy iwproxy = WebRequest.GetSystemWebProxy();
            var address = new Uri("http://vendor-software.example");
            Uri proxyuri = iwproxy.GetProxy(address);
            // GetProxy hands back the same address when no proxy applies, so a matching prefix
            // means a direct connection.
            if (proxyuri.AbsoluteUri.StartsWith("http://vendor-software.example"))
            {
                return "";
            }
            return proxyuri.AbsoluteUri;
        }

        /// <summary>
        /// Will Uninstall the licence if the licence could be loaded
        /// </summary>
        /// <returns>True if a licence was loaded and removed</returns>
        public bool UninstallActiveLicense()
        {
            var clm = this.getLicenseClientGUIDRetriever();

      
            // Delete is attempted only when a stored licence loaded. The result is true once it is
            // called, whatever Delete returns.
            if (clm.Load())
            {
                var deleteReturn = clm.Delete();
                return true;
            }
            return false;
        }

    }
}
