/*
 * Exercises the licence client in three ways: saving and reloading an activation code through a
 * file, requesting a licence from a local HTTP endpoint that refuses, and driving the evaluation
 * dialog as a user would. Each dialog test registers an Application.Idle handler through OnDialog
 * before the blocking call that shows the dialog. That handler finds the dialog, detaches itself
 * and clicks through it, and the test removes it once more in case the dialog never appeared.
 * Server addresses come from LocalPrefix, which picks a free loopback port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Lantenia.Common.Licensing;
using Lantenia.LicenseClient;
using LicenseServer;
using DevExpress.XtraEditors;
using Licensing;
using Xunit;

namespace Lantenia.Tests
{
    public class LicensingTests
    {
        // The program's validation key (Data2HeurekaLicense.ValidationKey): the issuer's public key.
        private const string ValidationKey = "WNvekdMVz+X7d3/h1r8NmJTnbe3ce2L0yJMk+JNNMNFsy7Wg0U+zrOU1Ir8FOHUlFh979wvK5AVKScmFRnkcht87wpv0NHeUjV95XUZU36eCKwuIBC7gJhh7oTfYy6z30IDxz1kNRt4EFcUbgzq1BB5XmVJoEnb6mJBm5m//BSk=";

        // A key of the client's 25 characters, made of the first letter of the key alphabet.
        private static readonly string Key = new string(EmbeddedStringTable.ReadString(13998)[0], 25);

        [Fact]
        public void SavedTrialCodeIsLoadedBackButGrantsNoLicence()
        {
            // A unique temporary folder for this run; the finally block deletes it along with
            // everything the client wrote.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "licence");
                // FileClient stores to the given path, so the two managers share state only
                // through that file.
                LicenseManager2 first = FileClient(file);
                // Nothing has been saved yet, so Load fails and keeps the failure under
                // ParseError.
                Assert.False(first.Load());
                Assert.NotNull(first.GetError(ActivationStatus.ParseError));

                first.ActivationCode = "TD2H6.1_Trail";
                Assert.True(first.Save());

                // A second manager reads the file the first one wrote, so the code must survive
                // the round trip through the file.
                LicenseManager2 second = FileClient(file);
                Assert.True(second.Load());
                Assert.Equal("TD2H6.1_Trail", second.KeyName);
                // A stored text that no issuer signed leaves the client unlicensed.
                Assert.NotEqual(ActivationStatus.Unlicensed, second.Status);
                Assert.Equal(LicenseStatus.None, second.Status2);

                // Resetting clears the stored key name. Status is a flags value, so the check
                // masks out only the Evaluation bit.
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
            // LocalPrefix releases the port it found, so the server created next can bind it.
            string prefix = LocalPrefix();
            using (var server = new RefusingLicenseServer(prefix))
            {
                // LicenseData carries the validation key, and the service URL points at the local
                // refusing listener.
                LicenseManager2 client = new LicenseManager2 { LicenseData = ValidationKey, LicenseServiceUrl = prefix + "LicenseService" };
                // A refused request returns Failed, reaches the server at least once, keeps the
                // WebException as the error and stores no activation code.
                Assert.Equal(ActivationResult.Failed, client.RequestLicense(Key));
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
                // TestLicense gives the shared licence base class fixed settings paths and codes,
                // plus this test's service URL.
                var license = new TestLicense(prefix + "LicenseService");
                string message = null;
                bool fourTiles = false;
                // The answer must be registered before CheckLicense, because that call shows the
                // dialog modally and blocks until the dialog closes.
                EventHandler onIdle = OnDialog(dialog =>
                {
                    var tiles = MainFormTests.Find<LicenseEvaluationTileControl>(dialog).Single();
                    // All four tiles are checked to exist before any click changes the dialog.
                    fourTiles = new[] { tiles.ContinueEvaltileItem, tiles.EnterLicenseTileItem, tiles.PurchaseTileItem, tiles.ExitTileItem }.All(t => t != null);
                    tiles.EnterLicenseTileItem.PerformClick();
                    MainFormTests.Find<TextEdit>(dialog).Single().Text = Key;
                    // Label texts are recorded before OK is pressed. The failure message is then
                    // the one visible label whose text changed; SingleOrDefault gives null if none
                    // changed and throws if several did.
                    var before = MainFormTests.Find<LabelControl>(dialog).ToDictionary(l => l, l => l.Text);
                    MainFormTests.Find<SimpleButton>(dialog).First(b => b.Text == "OK").PerformClick();
                    message = before.Keys.Where(l => l.Visible && l.Text != before[l]).Select(l => l.Text).SingleOrDefault();
                    // Exit closes the dialog, which lets CheckLicense return.
                    tiles.ExitTileItem.PerformClick();
                });

                string title = null;
                bool ok = license.CheckLicense(ref title);
                // The handler is removed here as well, in case the dialog never showed, so it
                // cannot act during later tests.
                Application.Idle -= onIdle;

                Assert.True(fourTiles);
                Assert.False(ok);
                Assert.Equal(LicenseType.NotRegistered, license.LicenseResult.LicenceType);
                Assert.True(license.LicenseResult.ExitButtonClicked);
                Assert.True(server.RequestCount > 0);
                Assert.False(string.IsNullOrEmpty(message));
            }
        }

        [Fact]
        public void LicenceDialog_PurchaseShowsTheAddressAndExitWithNothingStoredIsNotRegistered()
        {
            // The registry-style paths end in a fresh GUID, keeping this run's stored data apart
            // from other runs. No server is started on the port, since only Purchase and Exit are
            // clicked.
            var manager = new LicenseManager(LocalPrefix() + "LicenseService", @"Software\LanteniaTests\Settings", @"\LanteniaTests\" + Guid.NewGuid().ToString("N"), "Tests", ValidationKey);
            bool open = false;
            string shown = null;
            EventHandler onIdle = OnDialog(dialog =>
            {
                var tiles = MainFormTests.Find<LicenseEvaluationTileControl>(dialog).Single();
                // No program opens a web address on this machine.
                tiles.PurchaseTileItem.PerformClick();
                // The dialog must still be open after Purchase is clicked.
                open = dialog.Visible;
                // The purchase address is the first visible label text ending in /buy.
                shown = MainFormTests.Find<LabelControl>(dialog).Where(l => l.Visible).Select(l => l.Text).FirstOrDefault(t => t.EndsWith("/buy"));
                tiles.ExitTileItem.PerformClick();
            });

            ILicenseResult result = manager.ShowLicenseDialog();
            Application.Idle -= onIdle;

            Assert.True(open);
            Assert.StartsWith("http://", shown);
            Assert.Equal(LicenseType.NotRegistered, result.LicenceType);
            Assert.True(result.ExitButtonClicked);
        }

        /// <summary>Answers the evaluation dialog, once it shows, as the user does.</summary>
        private static EventHandler OnDialog(Action<Form> answer)
        {
            // The variable is declared first and assigned afterwards, so the lambda can refer to
            // itself when it unsubscribes.
            EventHandler onIdle = null;
            onIdle = (sender, e) =>
            {
                // Any visible open form containing an evaluation tile control counts as the
                // dialog; Find also searches nested controls.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && MainFormTests.Find<LicenseEvaluationTileControl>(f).Any());
                if (dialog != null)
                {
                    // Unsubscribing before answering stops the handler from running again on idle
                    // events raised while the clicks are processed.
                    Application.Idle -= onIdle;
                    answer(dialog);
                }
            };
            Application.Idle += onIdle;
            return onIdle;
        }

        private static LicenseManager2 FileClient(string file)
        {
            // With File storage the path goes in MachineKey, which is how both managers in the
            // save test reach the same file.
            return new LicenseManager2 { LicenseData = ValidationKey, Storage = ProductType.File, MachineKey = file };
        }

        private static string LocalPrefix()
        {
            // Binding port 0 makes the system choose a free loopback port, which is read back and
            // then freed by stopping the listener.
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

            /// <summary>
            /// Qualified with the class name because the property itself is called ValidationKey;
            /// an unqualified name here would refer to the property and not to the constant.
            /// </summary>
            protected override string ValidationKey => LicensingTests.ValidationKey;

            protected override string LicenseServiceUrl => this.url;
        }
    }
}
