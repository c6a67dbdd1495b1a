/*
 * Checks the main window's header tabs: it waits for the live view, switches to playback, opens
 * settings twice and returns to the live view. At each step it checks MainContent, Global.ViewMode
 * and the tab's Actived flag. Tabs are clicked by invoking NavItemButton's private _button_Click
 * by reflection. The settings dialog is modal, so its handler is queued with WhenShown before the
 * click and closes the dialog itself.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Views.Setting;
using Tests.Jobs.Settings;
using Xunit;

namespace Tests.Program
{
    [Collection("Program")]
    public class StartTests
    {
        private readonly ProgramFixture _program;

        public StartTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// A left click on a header tab, as its inner button forwards it.
        /// </summary>
        private NavItemButton ClickNavItem(string text)
        {
            // The tab is found by its Content text; Single throws if no tab, or more than one, has
            // that text.
            NavItemButton navItem = NavItemButton.NavItemButtons.Single(n => n.Content == text);
            typeof(NavItemButton).GetMethod("_button_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(navItem, new object[] { navItem, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            return navItem;
        }

        [Fact]
        public void MainWindowOpensTheLiveViewAndItsTabsOpenEachScreen()
        {
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is IALPRViewUserControl));

            NavItemButton playback = ClickNavItem("Playback");
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is IPlaybackViewUserControl));
            Assert.Equal(VIEW_MODE_ENUM.PLAYBACK, Global.ViewMode);
            Assert.True(playback.Actived);

            // Settings is a modal dialog over the current screen; once it is closed the mode comes back.
            // Opened again, on the same page, it shows its Apply button again.
            for (int i = 0; i < 2; i++)
            {
                bool settingShown = false, applyShown = false;
                SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<SettingUserControl>(f) != null, f =>
                {
                    // The mode is read while the dialog is still open, because closing it restores
                    // the previous mode.
                    settingShown = Global.ViewMode == VIEW_MODE_ENUM.SETTING;
                    var apply = (Control)typeof(DialogForm).GetField("_applyButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    // _applyButton is private to DialogForm; the handler waits up to 1 s for it to
                    // become visible.
                    applyShown = ProgramFixture.Pump(() => apply.Visible, 1000);
                    ((IDialog)f).Close();
                });
                ClickNavItem("Settings");
                Assert.True(settingShown);
                Assert.True(applyShown, "opening " + (i + 1));
                // After the dialog closes, the mode must return to PLAYBACK, the screen it was
                // opened over.
                Assert.True(ProgramFixture.Pump(() => Global.ViewMode == VIEW_MODE_ENUM.PLAYBACK));
            }

            ClickNavItem("Live view");
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is IALPRViewUserControl));
            Assert.Equal(VIEW_MODE_ENUM.ALPR, Global.ViewMode);
            // Switching to the live view clears the playback tab's active flag.
            Assert.False(playback.Actived);
        }
    }
}
