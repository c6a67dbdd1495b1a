using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.WebServer;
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

        /// <summary>
        /// Exceptions thrown on the UI thread while a message loop ran (painting, timers, posted
        /// calls). Without a handler Mono shows a modal ThreadExceptionDialog that nobody answers
        /// under Xvfb and then calls Application.Exit, closing the main window for every test that
        /// follows. They are recorded here instead and thrown by the next Pump, so the test that
        /// caused one fails.
        /// </summary>
        private static readonly ConcurrentQueue<Exception> _uiThreadExceptions = new ConcurrentQueue<Exception>();

        public ProgramFixture()
        {
            Application.ThreadException += (sender, e) => _uiThreadExceptions.Enqueue(e.Exception);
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
            // The run of the VMS jobs (build-and-test.sh) starts the program with a VMS licence.
            if (Environment.GetEnvironmentVariable("ALPR_TEST_LICENCE") == "VMS")
            {
                info.ALPRFeatureSupports.Add(ALPR_FEATURE_SUPPORT_ENUM.VMS);
            }
            Global.LicenseKeyInfo = new RegeditLicenseKeyInfo { LicenseKeyInfo = info };

            // The web server on a free port, so that a run does not depend on 8080 being free
            // (a taken port ends the application's message loops).
            APIAndServerSettingViewModel.Instance.Setting.WebServerPort = Jobs.Settings.SettingsKit.FreePort();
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
            ThrowUIThreadException();
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                ThrowUIThreadException();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Throws the first exception recorded on the UI thread since the last call, if any.
        /// </summary>
        public static void ThrowUIThreadException()
        {
            Exception exception;
            if (_uiThreadExceptions.TryDequeue(out exception))
            {
                throw new InvalidOperationException("Exception on the UI thread: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Shuts the program down the way closing its main window does (MainForm.OnFormClosing,
        /// without the exit password prompt): the view's ExitApp, then Global.ExitApp, which
        /// stops the web and FTP servers, the worker and service loops (IsAppExited) and every
        /// camera channel. Left running, their threads outlive the tests and keep the runner
        /// from unloading the test domain.
        /// </summary>
        public void Dispose()
        {
            // Global.ExitApp is async void: the exit context sees it start and complete.
            var exit = new ExitContext();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(exit);
            try
            {
                (MainForm.MainContent as IView)?.ExitApp();
                Global.ExitApp(CloseReason.ApplicationExitCall);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            bool stopped = Pump(() => exit.IsIdle, 10000)
                && string.IsNullOrEmpty(MyHttpServer.Instance.GetWebServerAddress())
                && Enumerable.Range(0, 100).All(id => !GlobalProvider.cameraProvider.GetIsPlaying(id));
            MainForm.Hide();
            ThrowUIThreadException();
            if (!stopped)
            {
                throw new InvalidOperationException("The program did not stop its servers and cameras on exit.");
            }
        }
    }

    /// <summary>
    /// The UI thread's context (posting through WindowsFormsSynchronizationContext), counting
    /// the async void methods started under it that have not completed yet.
    /// </summary>
    internal sealed class ExitContext : SynchronizationContext
    {
        private readonly WindowsFormsSynchronizationContext _ui = new WindowsFormsSynchronizationContext();
        private int _running;

        public override void Post(SendOrPostCallback d, object state)
        {
            _ui.Post(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            _ui.Send(d, state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public bool IsIdle
        {
            get { return Volatile.Read(ref _running) == 0; }
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref _running);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref _running);
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
