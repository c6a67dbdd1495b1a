/*
 * Covers three pages against servers on the loopback address. The storage page test saves its
 * values, shows them on a new page, refuses a bad port, and after a switch to FTP uploads a plate
 * image to a small in-process FTP server. The free-space clean-up test checks that it deletes old
 * dated record folders before any image folders. The action and notify page test checks
 * recipients, a speech test sent to a listener and another app set up in its dialog. Each test
 * snapshots the page's setting and restores it in its finally block.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer.Helpers;
using Tests.Jobs.Plates;
using Tests.Jobs.Settings;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings2
{
    /// <summary>
    /// The storage page and the free-space clean-up, and the action and notify page, the speech test
    /// and sending to another app, against listeners on 127.0.0.1.
    /// </summary>
    [Collection("Program")]
    public class StorageActionJobTests
    {
        public StorageActionJobTests(ProgramFixture program)
        {
        }

        /// <summary>
        /// Shorthand for SettingsKit.Find, used throughout this class.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return SettingsKit.Find<T>(parent, name);
        }

        /// <summary>
        /// Ticks every item in the selection list the page gave the drop-down, as its ticks do.
        /// </summary>
        private static void TickAll(CustomCombobox combobox)
        {
            // Both lists are treated as plain IList; items already selected are skipped so none
            // appears twice.
            var selected = (IList)combobox.SelectedItems;
            foreach (var item in (IList)combobox.DataSource)
            {
                if (!selected.Contains(item))
                {
                    selected.Add(item);
                }
            }
        }

        private static StorageRecordSetting SavedStorage()
        {
            return LocalConfigurationHelper.LoadConfigurationData<StorageRecordSetting>(LocalConfigurationHelper.StorageRecordConfigFileName, true);
        }

        /// <summary>
        /// An FTP server on the listener (passive mode) keeping each uploaded file by name.
        /// </summary>
        private static ConcurrentDictionary<string, byte[]> RunFtpServer(TcpListener listener)
        {
            // Uploaded files are kept by the name given to STOR. The dictionary is concurrent
            // because each client is served on its own task.
            var files = new ConcurrentDictionary<string, byte[]>();
            Task.Run(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        // AcceptTcpClient throws once the listener is stopped, which ends the
                        // accept loop.
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Task.Run(() =>
                    {
                        using (client)
                        {
                            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                            var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                            TcpListener data = null;
                            writer.WriteLine("220 ready");
                            for (string line; (line = reader.ReadLine()) != null;)
                            {
                                // The command is the first word in upper case and the argument is
                                // the trimmed rest; for "STOR 1_in.jpg" that gives "STOR" and
                                // "1_in.jpg".
                                string command = line.Split(' ')[0].ToUpperInvariant(), argument = line.Substring(command.Length).Trim();
                                if (command == "PASV")
                                {
                                    data = new TcpListener(IPAddress.Loopback, 0);
                                    data.Start();
                                    // The 227 reply gives the data port as two bytes, high then
                                    // low. For example, port 50000 is sent as 195,80, since
                                    // 195*256+80 = 50000.
                                    int port = ((IPEndPoint)data.LocalEndpoint).Port;
                                    writer.WriteLine($"227 Entering Passive Mode (127,0,0,1,{port / 256},{port % 256})");
                                }
                                else if (command == "STOR")
                                {
                                    writer.WriteLine("150 send");
                                    // Waits for the client's data connection and copies until the
                                    // client closes it, which marks the end of the file.
                                    using (var upload = data.AcceptTcpClient())
                                    using (var content = new MemoryStream())
                                    {
                                        upload.GetStream().CopyTo(content);
                                        files[argument] = content.ToArray();
                                    }
                                    // The data listener is stopped after each upload, so every
                                    // STOR needs its own PASV before it.
                                    data.Stop();
                                    writer.WriteLine("226 stored");
                                }
                                else
                                {
                                    // Each entry pairs a command with its reply code. "USER" gets
                                    // "331 ok" and "PWD" gets a 257 reply naming "/". Any other
                                    // command gets "502 ok".
                                    var replies = new[] { "USER 331", "PASS 230", "PWD 257 \"/\"", "CWD 250", "MKD 257", "TYPE 200", "QUIT 221" };
                                    writer.WriteLine((replies.FirstOrDefault(x => x.StartsWith(command + " "))?.Substring(command.Length + 1) ?? "502") + " ok");
                                }
                            }
                        }
                    });
                }
            });
            return files;
        }

        [Fact]
        public void StoragePageSavesItsSettingAndShowsItBack()
        {
            var viewModel = StorageRecordSettingViewModel.Instance;
            var old = new StorageRecordSetting();
            old.CopyFrom(viewModel.Setting);
            var page = new StorageRecordSettingUserControl();
            var ftp = new TcpListener(IPAddress.Loopback, 0);
            // A FILE camera in a fresh temp folder; the folder is created only when the FTP step
            // starts.
            var camera = new Camera { CameraName = "ftp-cam", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = Path.Combine(Path.GetTempPath(), "ftp-cam-" + Guid.NewGuid().ToString("N")) };
            try
            {
                page.EnterPage();
                Find<RadioButton>(page, "storageImageOnLocalRadioButton").Checked = true;
                // Ticking every partition makes the saved list equal all partition values, which
                // the assertion on the saved partitions relies on.
                TickAll(Find<CustomCombobox>(page, "storageImageDataPartitionMultiCombobox"));
                Find<Control>(page, "storageLocalImageMinCapacityTextBox").Text = "12.5";
                Find<Control>(page, "ftpAddressTextBox").Text = "127.0.0.1";
                Find<Control>(page, "ftpPortTextBox").Text = "2121";
                Find<RadioButton>(page, "localStorageRadioButton").Checked = true;
                TickAll(Find<CustomCombobox>(page, "storageRecordDataPartitionsMultiCombobox"));
                Find<Control>(page, "storageLocalRecordMinCapacityTextBox").Text = "20";
                // The drained notifications become the failure message if the save is refused.
                Assert.True(page.SaveClicked(), SettingsKit.TakeNotifications());

                var saved = SavedStorage();
                Assert.True(saved.StorageImageOnLocal);
                Assert.Equal(12.5f, saved.StorageLocalImageDataMinCapacity);
                Assert.Equal(20f, saved.StorageLocalRecordDataMinCapacity);
                Assert.Equal(2121, saved.FTPPort);
                Assert.Equal(viewModel.GetPartitionComboboxItems().Select(x => x.Value), saved.StorageLocalImageDataPartitions);

                // A new page shows the saved values.
                using (var again = new StorageRecordSettingUserControl())
                {
                    Assert.Equal("12.5", Find<Control>(again, "storageLocalImageMinCapacityTextBox").Text);
                    Assert.Equal("2121", Find<Control>(again, "ftpPortTextBox").Text);
                }

                // A port that is not a number keeps the page open and saves nothing.
                Find<Control>(page, "ftpPortTextBox").Text = "ftp";
                Find<Control>(page, "storageLocalRecordMinCapacityTextBox").Text = "30";
                Assert.False(page.SaveClicked());
                Assert.Equal(20f, SavedStorage().StorageLocalRecordDataMinCapacity);

                // Images switched to FTP: the first plate read after the save is uploaded there.
                ftp.Start();
                var uploads = RunFtpServer(ftp);
                Find<RadioButton>(page, "storageImageOnFTPRadioButton").Checked = true;
                Find<Control>(page, "ftpPortTextBox").Text = ((IPEndPoint)ftp.LocalEndpoint).Port.ToString();
                Assert.True(page.SaveClicked(), SettingsKit.TakeNotifications());
                Directory.CreateDirectory(camera.IpDomain);
                // Plate detection is on and the camera is added to the ALPR view, so images
                // dropped in its folder are read and stored.
                camera.VASetting.EnablePlateDetect = true;
                CameraSettingViewModel.Instance.InsertCamera(camera);
                ALPRViewModel.Instance.GetViewUserControl().AddCamera(camera.Id);
                // The image's bytes are kept to match against the upload; the wait ends when a
                // file named "..._in.jpg" arrives with exactly those bytes, or after 10 seconds.
                var image = File.ReadAllBytes(PlateVisitTests.DropImage(camera.IpDomain, "1", Color.Green, "29B55555\n0.9\nin\n"));
                Assert.True(ProgramFixture.Pump(() => uploads.Any(x => x.Key.EndsWith("_in.jpg") && x.Value.SequenceEqual(image)), 10000), string.Join(",", uploads.Keys));
            }
            finally
            {
                // The camera leaves the ALPR view before it is deleted; the FTP listener is
                // stopped, which ends the server's accept loop.
                ALPRViewModel.Instance.GetViewUserControl().RemoveCamera(camera.Id);
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                ftp.Stop();
                viewModel.SaveSetting(old);
                page.Dispose();
                SettingsKit.TakeNotifications();
            }
        }

        [Fact]
        public void LowFreeSpaceDeletesTheOldestDayFoldersOfRecordsBeforeImages()
        {
            var viewModel = StorageRecordSettingViewModel.Instance;
            var old = new StorageRecordSetting();
            old.CopyFrom(viewModel.Setting);
            // Path of the dated day folder under the given kind ("records" or "images"), daysAgo
            // days before today.
            string Day(string kind, int daysAgo) => Path.Combine(WebServerHelper.BaseDirectory, kind, DateTime.Today.AddDays(-daysAgo).ToString(StorageRecordSettingViewModel.dateDirFormat));
            // A folder under records whose name is not a date; the clean-up must leave it.
            string foreign = Path.Combine(WebServerHelper.BaseDirectory, "records", "keep-" + Guid.NewGuid().ToString("N").Substring(0, 5));
            // Records 3, 5 and 0 days old, the undated folder, and images 4 days old.
            var folders = new[] { Day("records", 3), Day("records", 5), Day("records", 0), foreign, Day("images", 4) };
            foreach (var path in folders)
            {
                // Each folder gets a subfolder "1" holding a file, so none is empty.
                Directory.CreateDirectory(Path.Combine(path, "1"));
                File.WriteAllText(Path.Combine(path, "1", "a.bin"), "data");
            }
            try
            {
                // No disk has this much free space, so every partition is below both thresholds.
                viewModel.Setting.StorageImageOnLocal = true;
                viewModel.Setting.StorageLocalImageDataMinCapacity = 1e9f;
                viewModel.Setting.StorageLocalRecordDataMinCapacity = 1e9f;
                // The clean-up runs off this thread, so the test pumps for up to 10 seconds until
                // both old record folders are gone.
                viewModel.AutoDeleteOldData();

                Assert.True(ProgramFixture.Pump(() => !Directory.Exists(folders[0]) && !Directory.Exists(folders[1]), 10000));
                // Today's folder and folders that are not days stay; records freed space in this
                // run, so images wait for the next one.
                Assert.True(Directory.Exists(folders[2]));
                Assert.True(Directory.Exists(foreign));
                Assert.True(Directory.Exists(folders[4]));
            }
            finally
            {
                // Only the in-memory setting is restored because this test never saved it;
                // leftover folders are removed.
                viewModel.Setting.CopyFrom(old);
                foreach (var path in folders)
                {
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
            }
        }

        [Fact]
        public void ActionPageSavesRecipientsSpeaksTheTestAndSendsToAnotherApp()
        {
            var viewModel = ActionAndNotifySettingViewModel.Instance;
            var old = new ActionAndNotifySetting();
            old.CopyFrom(viewModel.Setting);
            viewModel.Setting.MailUserName = "gate-user";
            // An empty sender name set before the page opens checks that the box's placeholder is
            // not stored on save.
            viewModel.Setting.MailSenderName = "";
            var page = new ActionAndNotifySettingUserControl();
            using (var server = new PlateApiListener())
            {
                // The speech path gets a one-byte reply and every other path an empty one.
                server.ReplyBytes = request => request.Url.AbsolutePath == "/tts" ? new byte[] { 0 } : new byte[0];
                try
                {
                    // Recipients one a line, stored comma separated; no check-out list.
                    page.EnterPage();
                    Find<Control>(page, "mailServerAddressTextBox").Text = "smtp.gate.test";
                    // Two lines in the box are stored as one comma-separated string.
                    Find<Control>(page, "checkInEmailListTextBox").Text = "a@gate.test\nb@gate.test";
                    Find<Control>(page, "checkOutEmailListTextBox").Text = "";
                    Find<CheckBox>(page, "enableTTSServerCheckBox").Checked = true;
                    Find<CheckBox>(page, "speakFromAnotherServerCheckBox").Checked = true;
                    Find<Control>(page, "speakFromAnotherServerTextBox").Text = server.Url + "tts";
                    Assert.True(page.SaveClicked(), SettingsKit.TakeNotifications());
                    var saved = LocalConfigurationHelper.LoadConfigurationData<ActionAndNotifySetting>(LocalConfigurationHelper.ActionAndNotifyConfigFileName, true);
                    Assert.Equal("smtp.gate.test", saved.MailServer);
                    // A stored mail value stays, and an empty box does not store its placeholder.
                    Assert.Equal("gate-user", saved.MailUserName);
                    Assert.Equal("", saved.MailSenderName);
                    Assert.Equal("a@gate.test,b@gate.test", saved.CheckInEmails);
                    Assert.True(saved.EnableSpeakFromAnotherServer);

                    // A recipient that is not an address is refused.
                    Find<Control>(page, "checkInEmailListTextBox").Text = "a@gate.test\nnot-an-address";
                    // One entry that is not an address refuses the whole save, and the
                    // notification names that entry.
                    Assert.False(page.SaveClicked());
                    Assert.Contains("not-an-address", SettingsKit.TakeNotifications());

                    // The test sentence goes to the speech server of the page.
                    Find<Control>(page, "checkInEmailListTextBox").Text = "a@gate.test";
                    Find<Control>(page, "testSpeakContentTextBox").Text = "Customer Lan just arrived";
                    // The test sentence is posted as JSON with a "text" field; WaitFor returns the
                    // body received on that path.
                    SettingsKit.Click(Find<Control>(page, "settingButton1"));
                    var spoken = server.WaitFor("/tts");
                    Assert.NotNull(spoken);
                    Assert.Equal("Customer Lan just arrived", (string)JObject.Parse(spoken)["text"]);

                    // Another app added in its dialog, tested, and saved with the page.
                    SettingsKit.WhenShown(f => SettingsKit.Find<SendTTSToOtherServerUserControl>(f) != null, f =>
                    {
                        // The row holding the "address" control; later lookups search only its
                        // direct children.
                        var item = f.Controls.Find("address", true).Single().Parent;
                        // The address is typed with a trailing slash but is stored without it, as
                        // the later assertion on the saved address shows.
                        item.Controls.Find("address", false).Single().Controls.OfType<CustomTextBox>().Single().Text = server.Url + "app/";
                        item.Controls.Find("method", false).Single().Controls.OfType<CustomCombobox>().Single().SelectedIndex = 1;
                        var sendText = (CheckBox)item.Controls.Find("sendText", false).Single().Controls[0];
                        sendText.Checked = true;
                        // The body rows the dialog offers, all ticked, then a test of the text and
                        // one of the data.
                        SettingsKit.Click(item.Controls.Find("customBody", false).Single().Controls.OfType<SettingButton>().Single());
                        var rows = Application.OpenForms.OfType<DialogForm>().Single(x => SettingsKit.Find<CustomParamsUserControl>(x) != null);
                        PlateVisitTests.All(rows).OfType<CheckBox>().ToList().ForEach(x => x.Checked = true);
                        rows.SaveClick();
                        // Two tests: the first with text on, the second with text off so only the
                        // data is sent. Text is ticked again before saving so the app is stored
                        // with SendText on.
                        SettingsKit.Click(item.Controls.Find("testButton", true).Single());
                        sendText.Checked = false;
                        SettingsKit.Click(item.Controls.Find("testButton", true).Single());
                        sendText.Checked = true;
                        ((DialogForm)f).SaveClick();
                    });
                    SettingsKit.Click(Find<Control>(page, "sendToAnotherAppButton"));
                    var sent = server.WaitFor("/app");
                    Assert.NotNull(sent);
                    Assert.Equal("test", (string)JObject.Parse(sent)["id"]);
                    // The text sent, and in the data the test customer (whom the text names).
                    var data = JObject.Parse(server.Requests.Last(x => x.Item1.StartsWith("POST /app")).Item2);
                    Assert.Equal(new[] { "1 2 3 4", "True" }, new[] { "numberPlate", "inDirection" }.Select(x => (string)data[x]));
                    // The customer named in the data must appear in the text sent by the first
                    // test.
                    Assert.Contains((string)data["customer"], (string)JObject.Parse(sent)["text"]);
                    saved = LocalConfigurationHelper.LoadConfigurationData<ActionAndNotifySetting>(LocalConfigurationHelper.ActionAndNotifyConfigFileName, true);
                    Assert.Equal(server.Url + "app", saved.OtherApps.Single().Address);
                    Assert.True(saved.OtherApps.Single().SendText);
                }
                finally
                {
                    // Saves the snapshot to disk, then copies it into memory, then pumps for 200
                    // ms so pending work can finish before the notifications are drained.
                    viewModel.SaveSettingForce(old);
                    viewModel.Setting.CopyFrom(old);
                    page.Dispose();
                    ProgramFixture.Pump(() => false, 200);
                    SettingsKit.TakeNotifications();
                }
            }
        }
    }
}
