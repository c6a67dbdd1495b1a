/*
 * Opens three zone-related dialogs in the program's DialogForm and drives their controls: the
 * speech action setting, copying a zone from another camera, and the smart-control device list.
 * Open shows a dialog and pumps the message loop so its content is ready before Find looks up
 * controls by name. The speech test also runs the filled text through the speech service against
 * PlateApiListener, which answers with a silent WAV built by Wav. It then checks that the log
 * written during the call has no speech or playback failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ImageProcessing;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Plates
{
    /// <summary>
    /// The zone dialogs hosted in the program's DialogForm, with the speech server and PCM playback
    /// of the zone's speech action.
    /// </summary>
    [Collection("Program")]
    public class ZoneJobTests
    {
        public ZoneJobTests(ProgramFixture program)
        {
        }

        /// <summary>
        /// Returns the shown dialog; callers close it in finally.
        /// </summary>
        private static DialogForm Open(IDialogContentUserControl content)
        {
            var dialog = new DialogForm(content);
            dialog.Show();
            // Waits up to 3 s for the dialog to show, then another 200 ms so its content finishes
            // loading.
            ProgramFixture.Pump(() => dialog.IsShowing || dialog.Visible, 3000);
            ProgramFixture.Pump(() => false, 200);
            return dialog;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control with that name exists anywhere below
            // parent.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A mono 16-bit PCM WAV of the given length.
        /// </summary>
        private static byte[] Wav(int milliseconds)
        {
            // 8000 samples a second, 2 bytes per sample, one channel.
            int rate = 8000;
            // Data bytes for the length: 300 ms gives 8000 * 2 * 300 / 1000 = 4800.
            int dataLength = rate * 2 * milliseconds / 1000;
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size counts everything after this field: 36 bytes for WAVE, the fmt chunk
            // and the data header, plus the data.
            w.Write(36 + dataLength);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            // A 16-byte fmt chunk: format 1 (PCM), 1 channel, the rate, a byte rate of rate * 2,
            // block align 2 and 16 bits per sample.
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(rate);
            w.Write(rate * 2);
            w.Write((short)2);
            w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(dataLength);
            // All-zero samples, so the audio is silence.
            w.Write(new byte[dataLength]);
            return stream.ToArray();
        }

        [Fact]
        public void ZoneSpeechActionIsSavedAndSpokenThroughTheSpeechServer()
        {
            var action = new VAShapeExtActionSetting();
            var content = new ImageProcessingExecuteActionSettingUserControl(action);
            var dialog = Open(content);
            try
            {
                Find<CheckBox>(content, "enableTTSServerCheckBox").Checked = true;
                // The bracket holds one text for when customer is known and one for when it is
                // not; the speech call below fills it for Lan and expects the first.
                Find<Control>(content, "speakContentTextBox").Text = "[customer ? Customer {customer} : Customer], just arrived";
                // SaveClick writes the fields into action, which is checked after the dialog
                // closes.
                dialog.SaveClick();
            }
            finally
            {
                dialog.Close();
            }
            Assert.True(action.EnableTTSServer);
            Assert.Equal("[customer ? Customer {customer} : Customer], just arrived", action.SpeakContent);

            // The zone's text, filled for an identified customer, goes to the speech server; the
            // audio it answers with plays through the PCM player.
            string text = TTSService.Instance.GetSpeakText(0, "{\"tts\":{\"customer\":\"Lan\"}}", null, Guid.NewGuid().ToString(), action.SpeakContent);
            Assert.Equal("Customer Lan, just arrived", text);
            using (var server = new PlateApiListener())
            {
                byte[] wav = Wav(300);
                // Every request is answered with the same 300 ms WAV.
                server.ReplyBytes = request => wav;
                var done = new ManualResetEventSlim();
                string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveViewLog.txt");
                // The log length is taken before the call, so only text written during it is
                // checked.
                long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
                // The callback sets done, which the test waits on below.
                TTSService.Instance.Speak(text, server.Url + "tts", () => done.Set(), 1, true, "zone-1", 0);
                var body = server.WaitFor("/tts");
                Assert.NotNull(body);
                Assert.Equal(text, (string)JObject.Parse(body)["text"]);
                // Allows 5 s for the 300 ms of audio to play and the callback to run.
                Assert.True(done.Wait(5000), "completed");
                // Neither the speech request nor the PCM player logged a failure.
                string written = File.Exists(log) ? File.ReadAllText(log).Substring((int)logLength) : "";
                Assert.DoesNotContain("TTS", written);
                Assert.DoesNotContain("waveOut", written, StringComparison.OrdinalIgnoreCase);
            }
        }

        [Fact]
        public void ZoneSettingsAreCopiedFromAnotherCamerasZone()
        {
            var source = new Camera { CameraName = "zone-source", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = Path.GetTempPath() };
            source.VASetting.EnablePlateDetect = false;
            // The source zone has Id 11 and StandInAreaSeconds 42, values the copy must keep.
            var zone = new VAShape { Id = 11, Name = "Gate", ShapeType = VA_SHAPE_TYPE_ENUM.POLYGON, Behaviors = new List<BEHAVIOR_ENUM> { BEHAVIOR_ENUM.ENTER_AREA }, StandInAreaSeconds = 42 };
            source.VASetting.VaShapes = new List<VAShape> { zone };
            CameraSettingViewModel.Instance.InsertCamera(source);
            try
            {
                var edited = new VAShape { Id = 12, Name = "Door", ShapeType = VA_SHAPE_TYPE_ENUM.POLYGON };
                var content = new CopyVAShapeSettingUserControl(-1, new List<VAShape> { edited }, edited);
                var dialog = Open(content);
                try
                {
                    var cameras = Find<ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox>(content, "cameraCombobox");
                    // Selects the source camera by matching its Id among the combobox items.
                    cameras.SelectedIndex = ((List<ComboboxItem<int>>)cameras.DataSource).FindIndex(x => x.Value == source.Id);
                    var areas = Find<ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox>(content, "areaCombobox");
                    // The area list holds two items, and index 1 is chosen; the asserts after
                    // saving show it is zone 11.
                    Assert.Equal(2, ((List<ComboboxItem<long>>)areas.DataSource).Count);
                    areas.SelectedIndex = 1;
                    dialog.SaveClick();
                }
                finally
                {
                    dialog.Close();
                }
                Assert.NotNull(content.CopyVAShape);
                // The copy keeps the source zone's Id 11, not the edited zone's 12.
                Assert.Equal(11, content.CopyVAShape.Id);
                Assert.Equal(42, content.CopyVAShape.StandInAreaSeconds);
            }
            finally
            {
                CameraSettingViewModel.Instance.DeleteCamera(source.Id);
            }
        }

        [Fact]
        public void SmartControlListAddsAndEditsDevices()
        {
            var content = new SmartControlListUserControl();
            var dialog = Open(content);
            Guid id = Guid.Empty;
            try
            {
                // The grid is a private field, read by reflection.
                var grid = (DataGridView)typeof(SmartControlListUserControl).GetField("_dataGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(content);
                int before = grid.Rows.Count;
                var addButton = Find<Control>(content, "addNewButton");
                // Invokes Control.OnClick by reflection, which raises the button's Click as a user
                // click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(addButton, new object[] { EventArgs.Empty });
                // Adding puts one new row at the end, at index before.
                Assert.Equal(before + 1, grid.Rows.Count);

                var row = grid.Rows[before];
                var model = (SmartControlModelUI)row.DataBoundItem;
                model.Name = "relay-1";
                model.Model = SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2;
                model.IpAddress = "127.0.0.1:1";
                // EndEdit commits any pending cell edit before the save reads the row.
                grid.EndEdit();
                // The row's SAVE action (an image in the action cell, clicked with the mouse).
                typeof(SmartControlListUserControl).GetMethod("HandleSaveSmartControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(content, new object[] { before });
                var stored = ParkingDeviceViewModel.Instance.Setting.IOControls.Single(x => x.Name == "relay-1");
                // The stored Id is kept so finally can remove the device even if a later assert
                // fails.
                id = stored.Id;
                Assert.Equal("127.0.0.1:1", stored.IpAddress);

                // An inline edit of a saved row is stored at once.
                grid.Rows[before].Cells[1].Value = "relay-2";
                Assert.Equal("relay-2", ParkingDeviceViewModel.Instance.Setting.IOControls.Single(x => x.Id == id).Name);
            }
            finally
            {
                dialog.Close();
                // The "added" notice the save shows.
                Application.OpenForms.OfType<Notification>().ToList().ForEach(n => n.Close());
                // The device is removed only if the save produced an Id.
                if (id != Guid.Empty)
                {
                    ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing.SmartControlViewModel.Instance.Remove(id);
                }
            }
            // After removal, no device with that Id is left in the parking device setting.
            Assert.DoesNotContain(ParkingDeviceViewModel.Instance.Setting.IOControls, x => x.Id == id);
        }
    }
}
