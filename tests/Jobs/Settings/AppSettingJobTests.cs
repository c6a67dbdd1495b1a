/*
 * Drives the app settings page through its controls and checks what reaches app.cfg, the labels
 * and the desktop autostart folder. A second test checks that the licence check fails and that
 * re-applying a null licence turns every licensed feature off. Both tests snapshot shared static
 * state before they change it and restore it in finally blocks. This matters because the "Program"
 * collection shares one running program between tests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GlobalUlti;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// The app settings page; and the licence check's refusal.
    /// </summary>
    [Collection("Program")]
    public class AppSettingJobTests
    {
        private readonly ProgramFixture _program;

        public AppSettingJobTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// Reads the settings back from the file rather than from the view model, so each assertion
        /// proves a save reached disk.
        /// </summary>
        private static AppSetting SavedAppSetting()
        {
            return LocalConfigurationHelper.LoadConfigurationData<AppSetting>(LocalConfigurationHelper.AppConfigFileName, true);
        }

        [Fact]
        public void AppPageShowsTheLicenceAndSavesPreferencesAndTheAppId()
        {
            var viewModel = AppSettingViewModel.Instance;
            // Snapshot of the live setting taken before the page is entered; the finally block
            // writes it back to disk and to memory.
            var old = new AppSetting();
            old.CopyFrom(viewModel.Setting);
            var page = new AppSettingUserControl();
            try
            {
                // EnterPage loads the view model into the controls, so the labels can only be read
                // after it.
                page.EnterPage();
                // The test licence: plates for Vietnam, 16 cameras.
                Assert.Equal(StringResources.Find("LICENSE_PLATE_DETECTION", StringResources.Find("VIETNAM")), SettingsKit.Find<Control>(page, "licensePlateDetectionLabel").Text);
                Assert.Equal(StringResources.Find("NUM_OF_CAM_SUPPORT", 16), SettingsKit.Find<Control>(page, "numOfCamSupportLabel").Text);
                Assert.Equal(viewModel.GetClientId(), SettingsKit.Find<Control>(page, "appIdLabel").Text);

                // Preferences: working time and theme reach app.cfg (a theme change asks for a
                // restart, which needs the wake-up program beside the executable).
                SettingsKit.Find<Control>(page, "monDayFromTimeTextBox").Text = " 7:5 ";
                // Picks the index of the theme opposite to the saved one, so the save always
                // changes the theme whatever state the previous test left.
                SettingsKit.Find<ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox>(page, "styleCombobox").SelectedIndex = viewModel.GetStyleSelectedIndex(!old.IsDarkMode);
                Assert.True(page.SaveClicked());
                var saved = SavedAppSetting();
                Assert.Equal("07:05", saved.WorkingTimeTimes[DayOfWeek.Monday].FromTime);
                Assert.Equal(!old.IsDarkMode, saved.IsDarkMode);
                Assert.False(Global.RestartApp());

                // Run on start-up: ticking leaves the desktop's autostart entry that starts the
                // supervisor beside the program, unticking removes it.
                var entry = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "autostart", ProcessHelper.GetCurrentProcessName() + " Supervision.desktop");
                SettingsKit.Find<CheckBox>(page, "runOnStartupCheckbox").Checked = true;
                Assert.True(page.SaveClicked());
                Assert.Contains("Exec=\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Supervision.exe") + "\"", File.ReadAllText(entry));
                SettingsKit.Find<CheckBox>(page, "runOnStartupCheckbox").Checked = false;
                Assert.True(page.SaveClicked());
                Assert.False(File.Exists(entry));

                // A bad time is refused and nothing is saved.
                SettingsKit.Find<Control>(page, "monDayFromTimeTextBox").Text = "7";
                Assert.False(page.SaveClicked());
                Assert.Equal("07:05", SavedAppSetting().WorkingTimeTimes[DayOfWeek.Monday].FromTime);

                // Re-activation opens the activation app (the stand-in opens nothing) and marks
                // the info to be sent.
                SettingsKit.Click(SettingsKit.Find<Control>(page, "updateLicenseKeyButton"));
                Assert.True(SavedAppSetting().IsSendInfoToServer);

                // The App ID is edited in a prompt and saved in app.cfg.
                SettingsKit.AnswerDialog<PromptUserControl>("passwordTextBox", "  test-app-id  ");
                SettingsKit.Click(SettingsKit.Find<Control>(page, "editAppIdIcon"));
                Assert.Equal("test-app-id", SavedAppSetting().ClientId);
                Assert.Equal("test-app-id", viewModel.GetClientId());
                Assert.Equal("test-app-id", SettingsKit.Find<Control>(page, "appIdLabel").Text);
            }
            finally
            {
                // Restore order: the client ID everywhere first, then a forced save of the
                // snapshot, then the in-memory copy. Notifications are drained last so they do not
                // leak into the next test.
                viewModel.UpdateAllClientId(old.ClientId);
                viewModel.SaveSettingForce(old);
                viewModel.Setting.CopyFrom(old);
                page.Dispose();
                SettingsKit.TakeNotifications();
            }
        }

        [Fact]
        public void TheLicenceStandInRefusesAndEveryLicencedFeatureReadsOff()
        {
            // Kept so the finally block can put the licence back.
            var licence = Global.LicenseKeyInfo;
            // ApplyLicenseKeyInfo is private static and reached by reflection; it recomputes the
            // feature flags from LicenseKeyInfo.
            var apply = typeof(Global).GetMethod("ApplyLicenseKeyInfo", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // The failed check leaves LicenseKeyInfo null, so the apply call that follows
                // clears the LPR, record and VMS flags.
                Assert.False(Global.IsValidLicenseKey());
                Assert.Null(Global.LicenseKeyInfo);
                apply.Invoke(null, null);
                Assert.False(Global.IsSupportLPR);
                Assert.False(GlobalProvider.IsSupportRecord);
                Assert.False(Global.IsVMS);
            }
            finally
            {
                // Re-applying after restoring recomputes the flags from the kept licence; the
                // assertion after the finally block confirms LPR is back.
                Global.LicenseKeyInfo = licence;
                apply.Invoke(null, null);
            }
            Assert.True(Global.IsSupportLPR);
        }
    }
}
