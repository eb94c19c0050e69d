using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Lantenia.Common.Licensing;
using Lantenia.LicenseClient;
using LicenseServer;
using Licensing;
using Xunit;

namespace Lantenia.Tests
{
    public class LicensingTests
    {
        // The program's validation key (Data2HeurekaLicense.ValidationKey): the issuer's public key.
        private const string ValidationKey = "WNvekdMVz+X7d3/h1r8NmJTnbe3ce2L0yJMk+JNNMNFsy7Wg0U+zrOU1Ir8FOHUlFh979wvK5AVKScmFRnkcht87wpv0NHeUjV95XUZU36eCKwuIBC7gJhh7oTfYy6z30IDxz1kNRt4EFcUbgzq1BB5XmVJoEnb6mJBm5m//BSk=";

        [Fact]
        public void SavedTrialCodeIsLoadedBackButGrantsNoLicence()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "licence");
                LicenseManager2 first = FileClient(file);
                Assert.False(first.Load());
                Assert.NotNull(first.GetError(ActivationStatus.ParseError));

                first.ActivationCode = "TD2H6.1_Trail";
                Assert.True(first.Save());

                LicenseManager2 second = FileClient(file);
                Assert.True(second.Load());
                Assert.Equal("TD2H6.1_Trail", second.KeyName);
                // A stored text that no issuer signed leaves the client unlicensed.
                Assert.NotEqual(ActivationStatus.Unlicensed, second.Status);
                Assert.Equal(LicenseStatus.None, second.Status2);

                second.ResetRegisterData();
                Assert.Null(second.KeyName);
                Assert.True((second.Status & ActivationStatus.Evaluation) != 0);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RefusedKeyRequestLeavesStatusNotValid()
        {
            string prefix = LocalPrefix();
            using (var server = new RefusingLicenseServer(prefix))
            {
                LicenseManager2 client = new LicenseManager2 { LicenseData = ValidationKey, LicenseServiceUrl = prefix + "LicenseService" };
                // A key of the configured length, made of the key alphabet.
                string key = new string(Helpers.Base32Alphabet[0], LicenseManager2.KeyLength);

                Assert.Equal(ActivationResult.Failed, client.RequestLicense(key));
                Assert.True(server.RequestCount > 0);
                Assert.IsAssignableFrom<WebException>(client.GetError(ActivationStatus.RequestFailed));
                Assert.Null(client.ActivationCode);
                Assert.NotEqual(ActivationStatus.Unlicensed, client.Status);
            }
        }

        [Fact]
        public void CheckLicenseAgainstRefusingServiceFindsNoLicence()
        {
            string prefix = LocalPrefix();
            using (var server = new RefusingLicenseServer(prefix))
            {
                var license = new TestLicense(prefix + "LicenseService");
                string message = null;
                bool fourTiles = false;
                EventHandler onIdle = null;
                onIdle = (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<EvaluationInfoDialog>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible)
                    {
                        return;
                    }

                    Application.Idle -= onIdle;
                    var tiles = dialog.TileControl;
                    fourTiles = new[] { tiles.ContinueEvaltileItem, tiles.EnterLicenseTileItem, tiles.PurchaseTileItem, tiles.ExitTileItem }.All(t => t != null);
                    dialog.ShowEnterLicense();
                    dialog.EnterLicenseKey(new string(Helpers.Base32Alphabet[0], LicenseManager2.KeyLength));
                    message = dialog.Message;
                    dialog.ExitApplication();
                };
                Application.Idle += onIdle;

                string title = null;
                bool ok = license.CheckLicense(ref title);
                Application.Idle -= onIdle;

                Assert.True(fourTiles);
                Assert.False(ok);
                Assert.Equal(LicenseType.NotRegistered, license.LicenseResult.LicenceType);
                Assert.True(license.LicenseResult.ExitButtonClicked);
                Assert.True(server.RequestCount > 0);
                Assert.False(string.IsNullOrEmpty(message));
            }
        }

        private static LicenseManager2 FileClient(string file)
        {
            return new LicenseManager2 { LicenseData = ValidationKey, Storage = ProductType.File, MachineKey = file };
        }

        private static string LocalPrefix()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        private class TestLicense : ApplicationLicenseBase
        {
            private readonly string url;

            public TestLicense(string url)
            {
                this.url = url;
            }

            protected override string LicenseServiceSettingsPath => @"Software\LanteniaTests\Settings";

            protected override string RegisterStoragePath => @"Software\LanteniaTests\Settings\RegFiles";

            protected override string TrialLicenseCode => "TrialCode";

            protected override string ValidationKey => LicensingTests.ValidationKey;

            protected override string LicenseServiceUrl => this.url;
        }
    }
}
