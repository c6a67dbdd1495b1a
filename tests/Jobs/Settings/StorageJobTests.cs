/*
 * Sets history auto-delete in its dialog to keep two days of images only, then checks the setting
 * in app.cfg. It also checks that switching the feature on makes the worker purge dated image
 * folders older than two days at once. Folders whose names are not dates are left alone. The app
 * setting is restored and force-saved in the finally block, and any test folders still present are
 * removed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.VisitCustomer;
using ObdeNix.ALPR.WebServer.Helpers;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// History auto-delete, set in the history dialog and run by the worker.
    /// </summary>
    [Collection("Program")]
    public class StorageJobTests
    {
        private readonly ProgramFixture _program;

        public StorageJobTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void AutoDeleteSetInTheHistoryDialogRemovesOnlyFoldersOlderThanTheKeptDays()
        {
            var imagesDir = Path.Combine(WebServerHelper.BaseDirectory, "images");
            // Folder path for the day daysAgo before today, named with the same date format the
            // program uses for its day folders.
            string Day(int daysAgo) => Path.Combine(imagesDir, DateTime.Today.AddDays(-daysAgo).ToString(StorageRecordSettingViewModel.dateDirFormat));
            // Folders 2, 3 and 10 days old, plus one whose name is not a date; each gets a file so
            // none is empty.
            var folders = new[] { Day(2), Day(3), Day(10), Path.Combine(imagesDir, "other-" + Guid.NewGuid().ToString("N")) };
            foreach (var path in folders)
            {
                Directory.CreateDirectory(path);
                File.WriteAllText(Path.Combine(path, "a.jpg"), "x");
            }

            var setting = AppSettingViewModel.Instance.Setting;
            var old = new AppSetting();
            old.CopyFrom(setting);
            var dialog = new SettingAutoDeleteHistoryDataUserControl();
            try
            {
                // Starting from off makes the save a switch to on, which is what starts the
                // immediate purge.
                setting.EnableAutoDeleteHistory = false;
                dialog.FormOpening();
                LiveCameras.Field<CheckBox>(dialog, "enableAutoDeleteCheckbox").Checked = true;
                // Keep 2 days and remove images only, not history or video.
                LiveCameras.Field<Control>(dialog, "autoDeleteTimeTextBox").Text = "2";
                LiveCameras.Field<CheckBox>(dialog, "removeHistoryCheckbox").Checked = false;
                LiveCameras.Field<CheckBox>(dialog, "removeImageCheckbox").Checked = true;
                LiveCameras.Field<CheckBox>(dialog, "removeVideoCheckbox").Checked = false;
                Assert.True(dialog.SaveClicked());

                var saved = LocalConfigurationHelper.LoadConfigurationData<AppSetting>(LocalConfigurationHelper.AppConfigFileName, true);
                Assert.True(saved.EnableAutoDeleteHistory);
                Assert.Equal(2, saved.AutoDeleteHistoryDay);

                // Switching it on purges at once, on the worker.
                Assert.True(ProgramFixture.Pump(() => !Directory.Exists(Day(10)) && !Directory.Exists(Day(3)), 10000));
                Assert.True(Directory.Exists(Day(2)));
                Assert.True(Directory.Exists(folders[3]));
            }
            finally
            {
                setting.CopyFrom(old);
                AppSettingViewModel.Instance.SaveSettingForce();
                dialog.Dispose();
                foreach (var path in folders)
                {
                    if (Directory.Exists(path))
                    {
                        // Removes whatever the purge left, including the folder 2 days old and the
                        // undated folder.
                        Directory.Delete(path, true);
                    }
                }
            }
        }
    }
}
