/*
 * Runs the program's history and register-face dialogs from xUnit while a local listener answers
 * the face and customer requests with set replies and records each request. Each fact queues steps
 * on a StepRunner, whose timer ticks on the UI thread even while a modal dialog runs its own loop.
 * Each step waits for its condition, then acts, and the next step answers whatever dialog that
 * action opened. After the run, the facts check the recorded requests, the sizes of the images
 * decoded from their bodies, and the rows in the database. Controls are found by walking control
 * trees, and non-public handlers are called by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ImageProcessing;
using ObdeNix.ALPR.UserControls.Views.VisitCustomer;
using Tests.Jobs.History;
using Tests.Jobs.Plates;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Faces
{
    /// <summary>
    /// The image-processing tab of the history (search, paging), the
    /// register-face dialog opened from a record, with the customer looked up and the stored faces
    /// loaded from the face server, faces picked from the history, the upload of the new faces and
    /// the history records relabelled. The face and customer servers are one listener on the
    /// port that tests/App.config names.
    /// </summary>
    [Collection("Program")]
    public class FaceJobTests : IDisposable
    {
        /// <summary>
        /// The one id the server lists under the first customer; the test expects its image to be
        /// fetched by this id and, in the second test, its delete request to carry it.
        /// </summary>
        private const string StoredFaceId = "0b6f1c4e-3f7a-4d3e-9a51-6c1d2e3f4a5b_1";
        /// <summary>
        /// A per-instance folder, unique through a GUID, for the JPEGs the tests write; Dispose
        /// removes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "faces-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The face-recognition and customer servers of tests/App.config, on its fixed port.
        /// </summary>
        private readonly PlateApiListener _server = new PlateApiListener("http://127.0.0.1:18491/");

        /// <summary>
        /// xUnit supplies the shared fixture of the "Program" collection; it is not kept, and only
        /// the folder is created here.
        /// </summary>
        public FaceJobTests(ProgramFixture program)
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // An IOException while deleting is swallowed, so a file still held open leaves the
            // folder behind instead of failing the test.
            _server.Dispose();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Writes a blank width×height bitmap as a JPEG into the folder and returns its path;
        /// SaveFace("photo", 64, 48) gives photo.jpg, which the crop request later carries as
        /// 64×48.
        /// </summary>
        private string SaveFace(string name, int width, int height)
        {
            string path = Path.Combine(_dir, name + ".jpg");
            using (var bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        /// <summary>
        /// The same blank image as JPEG bytes for server replies; since every image is blank, only
        /// its size tells where it ended up.
        /// </summary>
        private static byte[] Jpeg(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Decodes a base64 JPEG taken from a request body and keeps only its size, which is what
        /// the assertions compare.
        /// </summary>
        private static Size DecodedSize(string base64)
        {
            using (var stream = new MemoryStream(Convert.FromBase64String(base64)))
            using (var image = Image.FromStream(stream))
            {
                return image.Size;
            }
        }

        [Fact]
        public void AFaceFromTheHistoryIsRegisteredWithPickedFacesAndTheRecordsRelabelled()
        {
            // Twelve faces the engine found in a camera's face zone (the history lists the zones of
            // the cameras set up), named after a subject at no confidence, so unknown.
            string run = Guid.NewGuid().ToString("N");
            // The run GUID makes each track id unique to this run, while all twelve share the
            // subject "unk-faces" that the history search filters on.
            var tracks = Enumerable.Range(0, 12).Select(i => "unk-" + run + "-" + i).ToList();
            // Each string becomes one result the camera plays: its track, subject "unk-faces" and
            // confidence 0.
            var camera = FaceResultJobTests.PlayFaceCamera(Path.Combine(_dir, "face-cam"), null, tracks.Select(t => "track=" + t + "\nsubject=unk-faces\nconf=0\n").ToArray());
            try
            {
                // Waits up to 15 s for the last track before reading all twelve rows; rows keeps
                // the order of tracks, so rows[0] is the first.
                Assert.True(ProgramFixture.Pump(() => ImageProcessingHistoryViewModel.Instance.SearchByTrackId(tracks[11]) != null, 15000));
                RegisterFromHistory(tracks.Select(t => ImageProcessingHistoryViewModel.Instance.SearchByTrackId(t)).ToList());
            }
            finally
            {
                // The camera is removed even when an assertion fails, so it does not feed later
                // tests.
                FaceResultJobTests.RemoveCamera(camera);
            }
        }

        private void RegisterFromHistory(List<ImageProcessingHistoryModel> rows)
        {
            string photo = SaveFace("photo", 64, 48);
            // face.jpg in the base directory is deleted first, so reading it at the end proves
            // this run wrote it.
            string cropped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "face.jpg");
            File.Delete(cropped);
            // Routing by path: the customer search returns one customer, the subject's faces list
            // one stored id, that id returns a 44×55 JPEG, and the crop returns a one-element
            // array holding a 16×18 face.
            _server.ReplyBytes = request =>
            {
                string path = request.Url.AbsolutePath;
                if (path == "/customer/customers")
                    return Encoding.UTF8.GetBytes("[{\"T310_F001_CODE\":\"C-FACE-01\",\"T310_F002_NAME\":\"Lan Nguyen\"}]");
                if (path == "/face/subjects/C-FACE-01/faces" && request.HttpMethod == "GET")
                    return Encoding.UTF8.GetBytes("[\"" + StoredFaceId + "\"]");
                if (path == "/face/faces/" + StoredFaceId)
                    return Jpeg(44, 55);
                if (path == "/face/crop-face")
                    return Encoding.UTF8.GetBytes("[\"" + Convert.ToBase64String(Jpeg(16, 18)) + "\"]");
                // Any other call, the uploads included, gets an empty JSON object.
                return Encoding.UTF8.GetBytes("{}");
            };

            var runner = new StepRunner();
            VisitCustHistoryUserControl history = null;
            CustomPagination pagination = null;
            DataGridView grid = null;
            RegisterNewFaceUserControl register = null;
            SelectFaceImageDataGridViewUserControl picker = null;
            // The locals are assigned inside steps and read by later steps and by OnTimeout; -1
            // marks that the picker step has not run yet.
            int pickerTotal = -1;
            string progressMessage = null;
            // Row count of each page visited, expected to be 10 then 2.
            var pages = new List<int>();

            // The history opens on the image-processing tab; the customer code filter finds the
            // twelve unknown faces, ten on the first page and two on the second.
            runner.Step(() => true, () => Click(LiveCameras.Field<Control>(Global.mainForm, "_historyButton")));
            // The condition also assigns history, so the action can use it only once the dialog is
            // open.
            runner.Step(() => (history = OpenContent<VisitCustHistoryUserControl>()) != null, () =>
            {
                grid = Find<DataGridView>(history, g => true);
                pagination = LiveCameras.Field<CustomPagination>(history, "_pagination");
                LiveCameras.Field<CustomTextBox>(history, "customerCodeTextBox").Text = "unk-faces";
                Click(LiveCameras.Field<Control>(history, "searchButton"));
            });
            // Twelve matches with ten rows shown means a page size of ten, so exactly one more
            // page follows.
            runner.Step(() => pagination.TotalItem == 12 && grid.Rows.Count == 10, () =>
            {
                pages.Add(grid.Rows.Count);
                // The camera and zone of a record, two lines, are painted.
                Assert.True(HistoryJobTests.CellTextHeight(grid, 0, 3) > grid.Font.Height);
                // Click raises only OnClick, so the pagination button's OnMouseClick is raised
                // directly with a left click at (5, 5).
                Raise(LiveCameras.Field<Control>(pagination, "nextPaginationButton"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            });
            runner.Step(() => grid.Rows.Count == 2, () =>
            {
                pages.Add(grid.Rows.Count);
                // The oldest record, on the second page: its Register action opens the dialog.
                var row = ((List<ImageProcessingHistory>)grid.DataSource).Single(r => r.ImageProcessingModel.Id == rows[0].Id);
                // ActionButton is a flag set, and the REGISTER bit must be present for the row to
                // offer registering.
                Assert.NotEqual(0, row.Action.ActionButton & ObdeNix.ALPR.UserControls.CustomControls.DataGridViews.DataGridViewMultiLinkCell.ACTION_FLAG.REGISTER);
                // The non-public handler is called by reflection with the row's RowId, the same
                // entry the action link would take.
                Invoke(history, "HandleRegisterFace", row.Action.RowId);
            });
            // The customer is looked up as the code is typed and picked from the suggestions; the
            // faces the server keeps for it are loaded next to the face of the record.
            runner.Step(() => (register = OpenContent<RegisterNewFaceUserControl>()) != null && Tiles(register).Count == 2, () =>
            {
                // Typing "C-FA" and raising OnKeyDown starts the lookup that the wire check later
                // expects as GET /customer/customers?key=C-FA.
                var code = LiveCameras.Field<CustomAutoCompleteTextBox>(register, "customerCodeTextBox");
                code.Focus();
                code.Text = "C-FA";
                Raise(code, "OnKeyDown", new KeyEventArgs(Keys.A));
            });
            // The suggestions show in a separate ComboboxDropDown form, so the step waits for a
            // visible one.
            runner.Step(() => Application.OpenForms.OfType<ComboboxDropDown>().Any(f => f.Visible), () =>
            {
                // The suggestion label reads as name followed by the code in parentheses.
                var item = Find<Label>(Application.OpenForms.OfType<ComboboxDropDown>().First(f => f.Visible), l => l.Text == "Lan Nguyen (C-FACE-01)");
                Click(item);
            });
            // Picking the customer adds the stored face as a third tile; Loaded waits until every
            // tile has its background image.
            runner.Step(() => Tiles(register).Count == 3 && Tiles(register).All(t => Loaded(t)), () =>
            {
                // The last tile opens the picker of faces from the history.
                Click(Tiles(register).Last().Controls[0]);
            });
            // The picker leaves out the face already in the dialog; a ticked row is added.
            runner.Step(() => (picker = OpenContent<SelectFaceImageDataGridViewUserControl>()) != null && Find<DataGridView>(picker, g => g.Rows.Count > 0) != null, () =>
            {
                // The total is read from the picker's own pagination before any row is ticked.
                var pickerGrid = Find<DataGridView>(picker, g => true);
                var items = (List<ImageProcessingHistoryEx>)pickerGrid.DataSource;
                pickerTotal = LiveCameras.Field<CustomPagination>(picker, "_pagination").TotalItem;
                // The record's own face, already in the dialog, must not be offered again.
                Assert.DoesNotContain(items, r => r.ImageProcessingModel.FaceImg == rows[0].FaceImg);
                // rows[5] is ticked by making its first cell current and raising OnCellClick,
                // which must leave exactly one selected row.
                int index = items.FindIndex(r => r.ImageProcessingModel.Id == rows[5].Id);
                pickerGrid.CurrentCell = pickerGrid.Rows[index].Cells[0];
                Raise(pickerGrid, "OnCellClick", new DataGridViewCellEventArgs(0, index));
                Assert.Single(picker.SelectedRows);
                // The other button picks a picture on disk instead; the server crops its face.
                Click(LiveCameras.Field<Control>(picker.FindForm(), "_applyButton"));
            });
            // Waits for the open-file dialog found by FileDialog below.
            runner.Step(() => FileDialog() != null, () =>
            {
                var form = FileDialog();
                // The path goes into the dialog's editable ComboBox of exactly that type, not a
                // subclass; the button text has its "&" mnemonic stripped before matching "Open".
                Find<ComboBox>(form, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = photo;
                Find<Button>(form, b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
            // Five tiles now: the earlier three plus the picked face and the face cropped from the
            // disk photo.
            runner.Step(() => Tiles(register).Count == 5 && Tiles(register).All(t => Loaded(t)), () =>
            {
                ((DialogForm)register.FindForm()).SaveClick();
            });
            // The three new faces are uploaded with a progress dialog; its OK closes both dialogs.
            runner.Step(() => OpenContent<RegisterFaceProgressUserControl>() is RegisterFaceProgressUserControl progress
                && ((Control)LiveCameras.Field<Control>(progress, "progressBar")) is ProgressBar bar && bar.Value == bar.Maximum && bar.Maximum > 0
                && SaveButton(progress.FindForm()).Enabled, () =>
            {
                var progress = OpenContent<RegisterFaceProgressUserControl>();
                // The message is read before OK closes the dialog.
                progressMessage = LiveCameras.Field<Label>(progress, "messageLabel").Text;
                ((DialogForm)progress.FindForm()).SaveClick();
            });
            // The register dialog relabels the record's track; the history then finds it under
            // the customer's code.
            runner.Step(() => OpenContent<RegisterNewFaceUserControl>() == null, () =>
            {
                LiveCameras.Field<CustomTextBox>(history, "customerCodeTextBox").Text = "C-FACE-01";
                Click(LiveCameras.Field<Control>(history, "searchButton"));
            });
            // One match under the customer code means only the registered record moved; closing
            // the history ends the dialogs.
            runner.Step(() => pagination.TotalItem == 1, () => ((DialogForm)history.FindForm()).SaveClick());
            // The last step only waits for the history to close; its action is empty.
            runner.Step(() => OpenContent<VisitCustHistoryUserControl>() == null, () => { });

            string state = null;
            // Collected once on timeout, while the dialogs still exist, to say where the run
            // stalled.
            runner.OnTimeout = () => state = $"total {pagination?.TotalItem}, rows {grid?.Rows.Count}, tiles {(register == null ? -1 : Tiles(register).Count)}, requests {string.Join("; ", _server.Requests.Select(r => r.Item1))}";
            bool done = runner.Run(20000);
            // Error is checked first, so an exception thrown by a step is reported rather than a
            // plain timeout.
            Assert.True(runner.Error == null, runner.Error?.ToString());
            Assert.True(done, "stopped before step " + runner.Index + ": " + state);

            Assert.Equal(new[] { 10, 2 }, pages);
            // A one-row search with empty filters reads the whole history's total; the picker
            // shows all of them but the record's own face.
            Assert.Equal(ImageProcessingHistoryViewModel.Instance.Search(new SearchImageProcessingHistoryParams(), 0, 1).TotalItems - 1, pickerTotal);
            Assert.Equal(ObdeNix.Common.Internationalization.StringResources.Find("REGISTER_SUCCESSFUL"), progressMessage);

            // On the wire: the customer search, the stored faces and the two new faces.
            Assert.Contains(_server.Requests, r => r.Item1 == "GET /customer/customers?key=C-FA");
            Assert.Contains(_server.Requests, r => r.Item1 == "GET /face/faces/" + StoredFaceId);
            var uploads = _server.Requests.Where(r => r.Item1 == "POST /face/subjects/C-FACE-01/faces").Select(r => JObject.Parse(r.Item2)).ToList();
            // Three uploads, all under the customer's name; ordered by width, they are the 16×18
            // cropped face and two faces the camera recorded, 20×30 and 25×30.
            Assert.Equal(3, uploads.Count);
            Assert.All(uploads, u => Assert.Equal("Lan Nguyen", (string)u["name"]));
            Assert.Equal(new[] { new Size(16, 18), new Size(20, 30), new Size(25, 30) }, uploads.Select(u => DecodedSize((string)u["imgData"])).OrderBy(s => s.Width));
            var crop = _server.Requests.Single(r => r.Item1 == "POST /face/crop-face");
            // The crop request carries the 64×48 photo chosen on disk, and the 16×18 face it
            // returned is also written to face.jpg.
            Assert.Equal(new Size(64, 48), DecodedSize((string)JObject.Parse(crop.Item2)["imgData"]));
            using (var face = Image.FromFile(cropped))
            {
                Assert.Equal(new Size(16, 18), face.Size);
            }

            // In the database: the record's track carries the customer now, at full confidence.
            var relabelled = ImageProcessingHistoryViewModel.Instance.SearchByTrackId(rows[0].TrackId);
            Assert.Equal("C-FACE-01", relabelled.CustomerCode);
            Assert.Equal("Lan Nguyen", relabelled.CustomerName);
            Assert.Equal(100f, relabelled.Confidence);
            Assert.Equal("unk-faces", ImageProcessingHistoryViewModel.Instance.SearchByTrackId(rows[5].TrackId).CustomerCode);
            File.Delete(cropped);
        }

        /// <summary>
        /// Editing a known face's subject: a stored face removed in the dialog is deleted on the
        /// face server, and nothing is uploaded when no new face was added.
        /// </summary>
        [Fact]
        public void AStoredFaceRemovedWhileEditingIsDeletedOnTheServer()
        {
            const string otherFaceId = "7c9e6679-7425-40de-944b-e07fc1f90ae7_2";
            _server.ReplyBytes = request =>
            {
                // The subject has two stored ids, and any face image request gets a 30×30 JPEG.
                if (request.Url.AbsolutePath == "/face/subjects/C-FACE-02/faces" && request.HttpMethod == "GET")
                    return Encoding.UTF8.GetBytes("[\"" + StoredFaceId + "\",\"" + otherFaceId + "\"]");
                if (request.Url.AbsolutePath.StartsWith("/face/faces/") && request.HttpMethod == "GET")
                    return Jpeg(30, 30);
                return Encoding.UTF8.GetBytes("{}");
            };
            string face = SaveFace("known", 20, 20);
            // The dialog is built directly from a code, a name, a face path and a time, without
            // the history.
            var register = new RegisterNewFaceUserControl("C-FACE-02", "Minh", face, DateTime.Now);
            var runner = new StepRunner();
            // ShowDialog blocks inside this action; the runner has already started a new timer, so
            // the next steps run inside the dialog's loop.
            runner.Step(() => true, () =>
            {
                using (var dialog = new DialogForm(register, "SAVE", true, false, null))
                {
                    dialog.ShowDialog();
                }
            });
            runner.Step(() => Tiles(register).Count == 3 && Tiles(register).All(t => Loaded(t)), () =>
            {
                // Clicking the PictureBox inside the first tile removes that face before saving.
                Click(Tiles(register)[0].Controls[0].Controls.OfType<PictureBox>().Single());
                ((DialogForm)register.FindForm()).SaveClick();
            });
            runner.Step(() => OpenContent<RegisterFaceProgressUserControl>() is RegisterFaceProgressUserControl progress && SaveButton(progress.FindForm()).Enabled,
                () => ((DialogForm)OpenContent<RegisterFaceProgressUserControl>().FindForm()).SaveClick());
            runner.Step(() => OpenContent<RegisterNewFaceUserControl>() == null, () => { });

            bool done = runner.Run(10000);
            Assert.True(runner.Error == null, runner.Error?.ToString());
            Assert.True(done, "stopped before step " + runner.Index);
            Assert.Equal("C-FACE-02", register.SavedSubjectId);
            var changes = _server.Requests.Select(r => r.Item1).Where(r => r.StartsWith("POST")).ToList();
            // The only POST is the delete of StoredFaceId: no upload and no other change.
            Assert.Equal(new[] { "POST /face/faces/" + StoredFaceId + "/delete" }, changes);
        }

        #region Driving the program's dialogs

        /// <summary>
        /// Runs steps from a timer on the UI thread: each step acts once its condition holds. An
        /// action may open a modal dialog; the timer keeps ticking in the dialog's loop, so the
        /// next steps answer it.
        /// </summary>
        private sealed class StepRunner
        {
            /// <summary>
            /// Steps in order: a condition to wait for and an action to run once.
            /// </summary>
            private readonly List<Tuple<Func<bool>, Action>> _steps = new List<Tuple<Func<bool>, Action>>();
            /// <summary>
            /// Counts the steps whose action has been started; Run succeeds only when it reaches
            /// the number of steps.
            /// </summary>
            public int Index { get; private set; }
            public Exception Error { get; private set; }
            public Action OnTimeout { get; set; }

            public void Step(Func<bool> condition, Action action)
            {
                _steps.Add(Tuple.Create(condition, action));
            }

            /// <summary>
            /// Pumps messages for up to 5 s beyond the timeout, so the timers can cancel dialogs
            /// themselves; after an error it also waits for the dialogs to close.
            /// </summary>
            public bool Run(int timeoutMS)
            {
                _end = DateTime.Now.AddMilliseconds(timeoutMS);
                StartTimer();
                try
                {
                    ProgramFixture.Pump(() => Index >= _steps.Count || Error != null, timeoutMS + 5000);
                    if (Error != null)
                    {
                        CloseDialogs();
                        ProgramFixture.Pump(() => !Application.OpenForms.OfType<DialogForm>().Any(f => f.Visible), 5000);
                    }
                }
                finally
                {
                    // Every timer made during the run is disposed, including those abandoned
                    // inside closed dialogs.
                    _timers.ForEach(t => t.Dispose());
                }
                return Index >= _steps.Count;
            }

            private DateTime _end;
            private readonly List<Timer> _timers = new List<Timer>();

            /// <summary>
            /// Mono does not fire a timer again while its tick is running, so each action that may
            /// block in a modal dialog hands the next steps to a new timer.
            /// </summary>
            private void StartTimer()
            {
                // Polls every 50 ms; each new timer is kept so Run can dispose it.
                var timer = new Timer { Interval = 50 };
                _timers.Add(timer);
                timer.Tick += (s, e) =>
                {
                    if (Index >= _steps.Count)
                    {
                        timer.Stop();
                        return;
                    }
                    // After an error or past the deadline, the timeout callback runs once, then
                    // each tick cancels the modal forms until the loops unwind.
                    if (Error != null || DateTime.Now > _end)
                    {
                        if (Error == null && OnTimeout != null)
                        {
                            OnTimeout();
                            OnTimeout = null;
                        }
                        CloseDialogs();
                        return;
                    }
                    try
                    {
                        // A false or throwing condition, such as one that touches a control not
                        // yet created, is tried again on the next tick.
                        if (!_steps[Index].Item1())
                        {
                            return;
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Index moves on before the action, and this timer stops and a new one starts,
                    // so a nested tick neither repeats the action nor stalls behind a blocking
                    // dialog.
                    var action = _steps[Index++].Item2;
                    timer.Stop();
                    StartTimer();
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        // Only the first exception is kept.
                        Error = Error ?? ex;
                    }
                };
                timer.Start();
            }

            private static void CloseDialogs()
            {
                // Newest modal form first; setting DialogResult on a modal form ends its
                // ShowDialog, so the nested loops close from the inside out.
                foreach (var form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).Reverse().ToList())
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Returns the first control of type T in any visible DialogForm, in OpenForms order, or
        /// null when none holds one.
        /// </summary>
        private static T OpenContent<T>() where T : Control
        {
            foreach (var form in Application.OpenForms.OfType<DialogForm>().Where(f => f.Visible).ToList())
            {
                var found = Find<T>(form, c => true);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The open-file dialog (Mono shows it as a form of its own).
        /// </summary>
        private static Form FileDialog()
        {
            // A visible form whose type is in the System.Windows.Forms namespace but is not Form
            // itself.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Namespace == "System.Windows.Forms" && f.GetType() != typeof(Form));
        }

        private static List<Control> Tiles(RegisterNewFaceUserControl register)
        {
            // The tiles are the Panel children of the dialog's face list panel; other child types
            // are ignored.
            return LiveCameras.Field<FlowLayoutPanel>(register, "faceListContainerPanel").Controls.Cast<Control>().Where(c => c is Panel).ToList();
        }

        private static bool Loaded(Control tile)
        {
            // A tile counts as loaded once its first child has a background image.
            return tile.Controls.Count > 0 && tile.Controls[0].BackgroundImage != null;
        }

        private static Button SaveButton(Form dialog)
        {
            return LiveCameras.Field<Button>(dialog, "_saveButton");
        }

        /// <summary>
        /// Depth-first search that checks the parent before its children; it returns null for a
        /// null parent or when nothing matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            if (parent == null)
            {
                return null;
            }
            if (parent is T self && match(self))
            {
                return self;
            }
            foreach (Control child in parent.Controls)
            {
                var found = Find(child, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static void Invoke(object owner, string method, params object[] args)
        {
            // Finds a non-public instance method by name; a missing name fails when Invoke is
            // called on null.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        private static void Raise(Control control, string method, EventArgs args)
        {
            MethodInfo info = null;
            // Walks up the base types until it finds a non-public method taking exactly the type
            // of args, so OnMouseClick(MouseEventArgs) is matched by a MouseEventArgs.
            for (var type = control.GetType(); info == null && type != null; type = type.BaseType)
            {
                info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null);
            }
            info.Invoke(control, new object[] { args });
        }

        private static void Click(Control control)
        {
            // Raises OnClick with EventArgs.Empty, without any mouse event.
            Raise(control, "OnClick", EventArgs.Empty);
        }

        #endregion
    }
}
