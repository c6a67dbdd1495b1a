/*
 * Runs the config sync dialog against a scripted local listener. Reply maps each request path to a
 * canned JSON answer and records the Authorization header, and ApiUrl points at the listener
 * before any dialog opens. The upload half queues handlers for the login, sync and name dialogs
 * before Global.ShowSyncConfigForm, because those dialogs are modal and must be answered as they
 * appear, then checks the posted body. The download half opens SyncSettingUserControl in a
 * modeless DialogForm, lists the configs, selects config 7 and applies it, checking that only the
 * ticked section reached the saved files. Mail settings, security level and ApiUrl are put back in
 * finally blocks, so later tests in the Program collection see the old state.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using Tests.Jobs.History;
using Tests.Jobs.Plates;
using Tests.Jobs.Settings;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings2
{
    /// <summary>
    /// The settings uploaded to and downloaded from the config service, a
    /// listener on 127.0.0.1 that SyncSettingUserControl.ApiUrl points at.
    /// </summary>
    [Collection("Program")]
    public class SyncConfigJobTests
    {
        /// <summary>
        /// The fixture is taken but not stored; the test reaches the program through static
        /// instances and Global.
        /// </summary>
        public SyncConfigJobTests(ProgramFixture program)
        {
        }

        [Fact]
        public void SettingsAreUploadedAndATickedSectionOfADownloadedConfigIsApplied()
        {
            // The mail settings are copied into a separate object, and the image minimum and
            // security level are remembered, so that the finally blocks can restore them after the
            // downloaded config has been applied.
            var actionNotify = ActionAndNotifySettingViewModel.Instance;
            var oldAction = new ActionAndNotifySetting();
            oldAction.CopyFrom(actionNotify.Setting);
            float oldImageMin = StorageRecordSettingViewModel.Instance.Setting.StorageLocalImageDataMinCapacity;
            var accounts = UserAndSecuritySettingViewModel.Instance;
            int oldSecurity = accounts.Setting.SecuritySetting.SecurityValue;
            // The stored config holds two sections. The storage minimum is the old value plus 77,
            // so a write of that section would show up as a change: an old 10 would become 87.
            string stored = JsonConvert.SerializeObject(new
            {
                action_notify = new { MailServer = "smtp.sync.test", MailPort = 587 },
                storage = new { StorageLocalImageDataMinCapacity = oldImageMin + 77 },
            });
            // Every request overwrites auth, so it holds the header of the most recent request the
            // listener saw.
            string auth = null;
            using (var server = new PlateApiListener())
            {
                // Reply turns a request into a response body chosen by path; any path not listed
                // below gets a bare statusCode 200.
                server.Reply = request =>
                {
                    auth = request.Headers["Authorization"];
                    switch (request.Url.AbsolutePath)
                    {
                        case "/api/getToken": return "{\"success\":true,\"token\":\"tok-1\"}";
                        // The list has exactly one entry, id 7. The later "(1)" label check and
                        // the HandleSelectConfig("7") call both depend on this.
                        case "/api/app/sync/sconfig": return "{\"statusCode\":200,\"data\":[{\"id\":\"7\",\"name\":\"gate\",\"num_config\":1,\"created_at\":\"2024-01-02\"}]}";
                        // The config is serialized as a string inside data, the same shape as the
                        // upload's config field, which is parsed a second time further down.
                        case "/api/app/sync/getConfigById": return JsonConvert.SerializeObject(new { statusCode = 200, data = new { id = "7", name = "gate", config = stored } });
                        default: return "{\"statusCode\":200}";
                    }
                };
                // Requests therefore go to /api/... paths, which the switch above matches.
                SyncSettingUserControl.ApiUrl = server.Url + "api";
                try
                {
                    // The dialog asks for the service login, then for a name, and posts
                    // every section with the bearer token.
                    SettingsKit.WhenShown(f => SettingsKit.Find<LoginUserControl>(f) != null, f =>
                    {
                        // Fields are found by control name, and SaveClick submits the dialog as
                        // its save button would.
                        SettingsKit.Find<Control>(f, "usernameTextBox").Text = "sync-user";
                        SettingsKit.Find<Control>(f, "passwordTextBox").Text = "sync-pass";
                        ((DialogForm)f).SaveClick();
                    });
                    // Clicking step1SaveConfigButton starts the upload, which first needs the
                    // login answered above.
                    SettingsKit.WhenShown(f => SettingsKit.Find<SyncSettingUserControl>(f) != null,
                        f => SettingsKit.Click(SettingsKit.Find<Control>(f, "step1SaveConfigButton")));
                    SettingsKit.WhenShown(f => SettingsKit.Find<PromptUserControl>(f) != null, f =>
                    {
                        // The name is typed with surrounding spaces, and the upload is expected to
                        // carry "gate", so it must be trimmed before posting.
                        SettingsKit.Find<Control>(f, "passwordTextBox").Text = " gate ";
                        ((DialogForm)f).SaveClick();
                    });
                    // The message box shown after the upload is answered with OK.
                    SettingsKit.AnswerMessageBox(DialogResult.OK);
                    Global.ShowSyncConfigForm();

                    // The login body must carry the username typed into the login dialog.
                    var login = JObject.Parse(server.WaitFor("/api/getToken"));
                    Assert.Equal("sync-user", (string)login["username"]);
                    var upload = JObject.Parse(server.WaitFor("/api/app/sync/config"));
                    // The upload request must carry the token returned by the getToken answer, as
                    // a bearer header.
                    Assert.Equal("Bearer tok-1", auth);
                    Assert.Equal("gate", (string)upload["name"]);
                    // num_config is expected to equal the number of configured cameras.
                    Assert.Equal(CameraSettingViewModel.Instance.Cameras.Count, (int)upload["num_config"]);
                    // The config field is a JSON string nested in the body, so it is parsed again
                    // to reach the sections.
                    var sections = JObject.Parse((string)upload["config"]);
                    Assert.Equal(actionNotify.Setting.MailPort, (int)sections["action_notify"]["MailPort"]);
                    Assert.NotNull(sections["user"]);
                    Assert.NotNull(sections["storage"]);

                    // The list, one config fetched by id, its sections offered with app,
                    // storage and playback unticked; applying writes the ticked ones.
                    var content = new SyncSettingUserControl();
                    // Show keeps the dialog modeless, so the test can go on driving the control
                    // while it is open.
                    var dialog = new DialogForm(content, "BACK", false);
                    dialog.Show();
                    try
                    {
                        // A condition that is never true makes Pump run the message loop for the
                        // full 200 ms, giving the control time to finish loading.
                        ProgramFixture.Pump(() => false, 200);
                        SettingsKit.Click(SettingsKit.Find<Control>(content, "step1LoadConfigButton"));
                        // The label ends with "(1)" once the one-entry list answer has arrived and
                        // been shown.
                        Assert.True(ProgramFixture.Pump(() => SettingsKit.Find<Control>(content, "configListLabel").Text.EndsWith("(1)"), 10000));
                        // The config's name is painted in the list, and a section's in the next grid.
                        Assert.True(HistoryJobTests.CellTextHeight(LiveCameras.Field<DataGridView>(content, "_configuratesDataGridView"), 0, 1) > 0);
                        // HandleSelectConfig is private, so it is invoked by reflection with the
                        // id as a string, the way selecting the row would call it.
                        typeof(SyncSettingUserControl).GetMethod("HandleSelectConfig", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(content, new object[] { "7" });
                        // The section grid must be the only DataGridView on step3Panel; Single
                        // throws if there is none or more than one.
                        var grid = content.Controls.Find("step3Panel", true).Single().Controls.OfType<DataGridView>().Single();
                        Assert.True(ProgramFixture.Pump(() => grid.DataSource != null, 10000));
                        // Each row object is read by reflection through its key and selected
                        // properties, giving a map from section name to tick state.
                        var rows = ((IEnumerable)grid.DataSource).Cast<object>().ToDictionary(
                            x => (string)x.GetType().GetProperty("key").GetValue(x), x => (bool)x.GetType().GetProperty("selected").GetValue(x));
                        Assert.Equal(new[] { "storage", "action_notify" }, rows.Keys.ToArray());
                        // storage arrives unticked even though it is present in the config, while
                        // action_notify arrives ticked.
                        Assert.False(rows["storage"]);
                        Assert.True(rows["action_notify"]);
                        Assert.True(HistoryJobTests.CellTextHeight(grid, 0, 1) > 0);

                        // Applying ends the program; the exit password (answered wrongly) keeps it
                        // running for the tests that follow.
                        accounts.UpdateSecurity(new Security { SecurityValue = (int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_EXIT });
                        // Before applying, the main form must be the first open form.
                        Assert.Same((Form)Global.mainForm, Application.OpenForms[0]);
                        // The message box that applying shows is answered with OK.
                        SettingsKit.AnswerMessageBox(DialogResult.OK);
                        SettingsKit.WhenShown(f => SettingsKit.Find<PromptUserControl>(f) != null, f =>
                        {
                            SettingsKit.Find<Control>(f, "passwordTextBox").Text = "wrong";
                            ((DialogForm)f).SaveClick();
                            // The prompt is closed after the wrong answer so it does not stay open
                            // over later tests.
                            f.Close();
                        });
                        content.ApplyButtonClicked();
                        // The 300 ms pump lets the apply and the exit attempt finish. Taking the
                        // notifications clears them so they do not leak into later tests.
                        ProgramFixture.Pump(() => false, 300);
                        SettingsKit.TakeNotifications();
                        Assert.True(((Form)Global.mainForm).Visible);

                        var saved = LocalConfigurationHelper.LoadConfigurationData<ActionAndNotifySetting>(LocalConfigurationHelper.ActionAndNotifyConfigFileName, true);
                        Assert.Equal("smtp.sync.test", saved.MailServer);
                        Assert.Equal(587, saved.MailPort);
                        var storage = LocalConfigurationHelper.LoadConfigurationData<StorageRecordSetting>(LocalConfigurationHelper.StorageRecordConfigFileName, true);
                        // A storage file that is missing, or that still holds the old minimum
                        // rather than old plus 77, shows the unticked section was not written.
                        Assert.True(storage == null || storage.StorageLocalImageDataMinCapacity == oldImageMin);
                    }
                    finally
                    {
                        dialog.Close();
                        dialog.Dispose();
                    }
                }
                finally
                {
                    // Security is restored first so that later exits are not asked for a password,
                    // then the old mail settings are force-saved, and ApiUrl is cleared.
                    accounts.UpdateSecurity(new Security { SecurityValue = oldSecurity });
                    actionNotify.SaveSettingForce(oldAction);
                    SyncSettingUserControl.ApiUrl = null;
                }
            }
        }
    }
}
