using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.LicenseKey.Core;
using ObdeNix.LicenseKey.Core.Model;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The program started once for the tests of the "Program" collection, the way Program.Run
    /// starts it behind the licence check: a test-made licence (plates, playback, record, image
    /// processing), Global.InitializeAll, the admin logged in and the main window shown.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public MainForm MainForm { get; }
        public string DataFolder { get; }

        public ProgramFixture()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (Directory.Exists(Path.Combine(baseDir, "Configurations")))
            {
                Directory.Delete(Path.Combine(baseDir, "Configurations"), true);
            }
            DataFolder = Path.Combine(Path.GetTempPath(), "alpr-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            SqliteRepository.DataFolder = DataFolder;

            Global.InitializeLanguage();
            MainForm = new MainForm();
            Global.mainForm = MainForm;
            IntPtr handle = MainForm.Handle;

            var info = new LicenseKeyInfo { ALPRCountryCode = ALPR_COUNTRY_ENUM.Vietnam, NumOfCameraSupport = 16 };
            info.ALPRFeatureSupports.Add(ALPR_FEATURE_SUPPORT_ENUM.PLAYBACK);
            info.ALPRFeatureSupports.Add(ALPR_FEATURE_SUPPORT_ENUM.MOTION_RECORD);
            info.ALPRFeatureSupports.Add(ALPR_FEATURE_SUPPORT_ENUM.YoloV4LicensePlateRecognitionChina);
            Global.LicenseKeyInfo = new RegeditLicenseKeyInfo { LicenseKeyInfo = info };

            // The web server on a free port, so that a run does not depend on 8080 being free
            // (a taken port ends the application's message loops).
            var portProbe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            portProbe.Start();
            APIAndServerSettingViewModel.Instance.Setting.WebServerPort = ((System.Net.IPEndPoint)portProbe.LocalEndpoint).Port;
            portProbe.Stop();
            Global.InitializeAll();
            LoginViewModel.Instance.CurrentUserLogin = LoginViewModel.Instance.LoginProc("admin", "admin");
            MainForm.Show();
            Pump(() => Global.ViewMode == VIEW_MODE_ENUM.ALPR, 10000);
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up; returns the condition.
        /// </summary>
        public static bool Pump(Func<bool> condition, int timeoutMS = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMS);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            MainForm.Hide();
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
