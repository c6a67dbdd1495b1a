/*
 * Drives the API and server settings page. It saves a new web server port and checks that the
 * server answers there. It then tries HTTPS, first with a missing certificate file and then with a
 * .pfx made by openssl, and checks the certificate the server shows over TLS. Last, it checks that
 * an out-of-range port is refused. The previous setting is saved back in the finally block, after
 * which the test port no longer answers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// The API and server settings page and the HTTPS certificate check.
    /// </summary>
    [Collection("Program")]
    public class ServerJobTests
    {
        private readonly ProgramFixture _program;

        public ServerJobTests(ProgramFixture program)
        {
            _program = program;
            SettingsKit.UseProgramStandIns();
        }

        /// <summary>
        /// True when anything replies over HTTP, error statuses included, since a WebException that
        /// carries a response counts. False only when there is no connection or no reply within 3
        /// seconds.
        /// </summary>
        private static bool Answers(int port)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/");
                request.Timeout = 3000;
                using (request.GetResponse())
                {
                }
                return true;
            }
            catch (WebException ex)
            {
                return ex.Response != null;
            }
        }

        /// <summary>
        /// POSTs to /api/app-ready over TLS; the answer and the hash of the certificate the server
        /// showed.
        /// </summary>
        private static (string Answer, string CertificateHash) AppReadyOverTls(int port)
        {
            // Set by the validation callback. The callback accepts any certificate with a hash, so
            // a self-signed one passes and its hash is returned for comparison.
            string shown = null;
            var request = (HttpWebRequest)WebRequest.Create("https://127.0.0.1:" + port + "/api/app-ready");
            request.Method = "POST";
            request.Timeout = 10000;
            request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => (shown = certificate.GetCertHashString()) != null;
            // Both the user name and the password are sent through Crypt.Encrypt before going into
            // the JSON body.
            byte[] body = Encoding.UTF8.GetBytes("{\"username\":\"" + Crypt.Encrypt("admin") + "\",\"password\":\"" + Crypt.Encrypt("admin") + "\"}");
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (var response = request.GetResponse())
            {
                return (new StreamReader(response.GetResponseStream()).ReadToEnd(), shown);
            }
        }

        [Fact]
        public void ApiPageSavesAChangedPortAndTheServerRestartsOnIt()
        {
            var viewModel = APIAndServerSettingViewModel.Instance;
            var old = new APIAndServerSetting();
            old.CopyFrom(viewModel.Setting);
            var page = new APIAndServerSettingUserControl();
            // Two separate free ports: one for plain HTTP and one for the working HTTPS step
            // later.
            int port = SettingsKit.FreePort();
            int httpsPort = SettingsKit.FreePort();
            var folder = Path.Combine(Path.GetTempPath(), "https-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                page.EnterPage();
                SettingsKit.Find<CheckBox>(page, "activeWebServerCheckBox").Checked = true;
                SettingsKit.Find<Control>(page, "webServerPortTextBox").Text = port.ToString();
                Assert.True(page.SaveClicked());

                Assert.Equal(port, LocalConfigurationHelper.LoadConfigurationData<APIAndServerSetting>(LocalConfigurationHelper.APIWebServerConfigFileName, true).WebServerPort);
                Assert.True(Answers(port));
                // The address ending in the new port shows the server was restarted on it, not
                // just reconfigured.
                Assert.EndsWith(":" + port, MyHttpServer.Instance.GetWebServerAddress());

                // HTTPS with a certificate file that is not there: the install is refused with the
                // reason, and the web server still restarts.
                SettingsKit.Find<CheckBox>(page, "activeHttpsCheckBox").Checked = true;
                SettingsKit.Find<Control>(page, "httpsPortTextBox").Text = SettingsKit.FreePort().ToString();
                // A random .pfx name in the temp folder that is never created, so the certificate
                // file cannot be found.
                SettingsKit.Find<Control>(page, "httpsCertificateFileTextBox").Text = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pfx");
                Assert.True(page.SaveClicked());
                // The condition is always false, so this just pumps messages for 300 ms to let the
                // refusal notification arrive.
                ProgramFixture.Pump(() => false, 300);
                Assert.Contains(StringResources.Find("HTTPS_CERT_FILE_NOT_FOUND"), SettingsKit.TakeNotifications());
                Assert.True(Answers(port));

                // HTTPS with a .pfx made here and its password: Apply binds it to the HTTPS port,
                // which answers over TLS with that certificate.
                foreach (var args in new[] { "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=alpr-https-test", "pkcs12 -export -legacy -in cert.pem -inkey key.pem -out web.pfx -passout pass:s3cret" })
                {
                    using (var openssl = Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true }))
                    {
                        // Standard error is read to the end before waiting, so a full pipe cannot
                        // stall openssl.
                        openssl.StandardError.ReadToEnd();
                        openssl.WaitForExit();
                    }
                }
                SettingsKit.Find<Control>(page, "httpsPortTextBox").Text = httpsPort.ToString();
                SettingsKit.Find<Control>(page, "httpsCertificateFileTextBox").Text = Path.Combine(folder, "web.pfx");
                SettingsKit.Find<Control>(page, "httpsCertificatePasswordTextBox").Text = "s3cret";
                Assert.True(page.SaveClicked());
                var (answer, hash) = AppReadyOverTls(httpsPort);
                Assert.True(JObject.Parse(answer).Value<bool>("success"));
                // The certificate the server showed must be the one in web.pfx, compared by hash.
                Assert.Equal(new X509Certificate2(Path.Combine(folder, "web.pfx"), "s3cret").GetCertHashString(), hash);
                // Files named after the HTTPS port in this folder hold the port's certificate
                // binding; they are deleted so the binding does not outlive the test.
                foreach (var bound in Directory.GetFiles(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener"), httpsPort + ".*"))
                {
                    File.Delete(bound);
                }

                // A port out of range is refused on the page and nothing is saved.
                SettingsKit.Find<Control>(page, "webServerPortTextBox").Text = "70000";
                Assert.False(page.SaveClicked());
                // The in-memory setting still holds the port saved earlier.
                Assert.Equal(port, viewModel.Setting.WebServerPort);
            }
            finally
            {
                // Saving the snapshot restarts the server on its earlier port, so the test port
                // stops answering.
                viewModel.SaveSetting(old);
                page.Dispose();
                SettingsKit.TakeNotifications();
                Directory.Delete(folder, true);
            }
            Assert.False(Answers(port));
        }
    }
}
