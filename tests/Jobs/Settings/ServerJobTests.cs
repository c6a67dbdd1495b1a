using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer;
using ObdeNix.Common.Internationalization;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// Jobs B-24 and A-49: the API and server settings page and the HTTPS certificate check.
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

        [Fact]
        public void ApiPageSavesAChangedPortAndTheServerRestartsOnIt()
        {
            var viewModel = APIAndServerSettingViewModel.Instance;
            var old = new APIAndServerSetting();
            old.CopyFrom(viewModel.Setting);
            var page = new APIAndServerSettingUserControl();
            int port = SettingsKit.FreePort();
            try
            {
                page.EnterPage();
                SettingsKit.Find<CheckBox>(page, "activeWebServerCheckBox").Checked = true;
                SettingsKit.Find<Control>(page, "webServerPortTextBox").Text = port.ToString();
                Assert.True(page.SaveClicked());

                Assert.Equal(port, LocalConfigurationHelper.LoadConfigurationData<APIAndServerSetting>(LocalConfigurationHelper.APIWebServerConfigFileName, true).WebServerPort);
                Assert.True(Answers(port));
                Assert.EndsWith(":" + port, MyHttpServer.Instance.GetWebServerAddress());

                // HTTPS with a certificate file that is not there: the install is refused with the
                // reason, and the web server still restarts.
                SettingsKit.Find<CheckBox>(page, "activeHttpsCheckBox").Checked = true;
                SettingsKit.Find<Control>(page, "httpsPortTextBox").Text = SettingsKit.FreePort().ToString();
                SettingsKit.Find<Control>(page, "httpsCertificateFileTextBox").Text = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pfx");
                Assert.True(page.SaveClicked());
                ProgramFixture.Pump(() => false, 300);
                Assert.Contains(StringResources.Find("HTTPS_CERT_FILE_NOT_FOUND"), SettingsKit.TakeNotifications());
                Assert.True(Answers(port));

                // A port out of range is refused on the page and nothing is saved.
                SettingsKit.Find<Control>(page, "webServerPortTextBox").Text = "70000";
                Assert.False(page.SaveClicked());
                Assert.Equal(port, viewModel.Setting.WebServerPort);
            }
            finally
            {
                viewModel.SaveSetting(old);
                page.Dispose();
                SettingsKit.TakeNotifications();
            }
            Assert.False(Answers(port));
        }
    }
}
