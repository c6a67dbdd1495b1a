using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls
{
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Global.ParseArguments(args);
            Global.InitializeLanguage();
            StyleManager.IsDarkMode = AppSettingViewModel.Instance.Setting.IsDarkMode;

            MainForm mainForm = new MainForm();
            Global.mainForm = mainForm;
            // BeginMainFormInvoke and every AsyncThread need the window's handle.
            IntPtr handle = mainForm.Handle;
            if (!Global.IsValidLicenseKey())
            {
                return;
            }
            Run(mainForm);
        }

        /// <summary>
        /// Everything after the licence check: the modules and servers, the login the security
        /// setting asks for, then the main window.
        /// </summary>
        public static void Run(MainForm mainForm)
        {
            Global.InitializeAll();
            if (!mainForm.Login(true))
            {
                Global.ExitApp(CloseReason.ApplicationExitCall);
                return;
            }
            Application.Run(mainForm);
        }
    }
}
