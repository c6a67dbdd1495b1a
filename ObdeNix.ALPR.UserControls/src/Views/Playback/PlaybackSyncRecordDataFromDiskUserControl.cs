/*
 * Lets the user pick local partitions and a day range, then rebuilds stored recording time ranges
 * from the video files found on those disks. The Save button drives the work through SaveClicked
 * and SyncProc, which either start a background task or clear the _isSyncing flag that every loop
 * of that task checks. The task first gathers matching files through the three LoadRecordData
 * overloads. It then reads each file's second range and merges neighbouring ranges per camera
 * folder. Finally it writes them through TimeRecordRepository, reporting progress to the UI thread
 * with Global.BeginInvokerSafe.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.Repository.Models;
using LanbeRio;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using Global = ObdeNix.ALPR.UserControls.Base.Global;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Styles;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    /// <summary>
    /// Content of a dialog whose Save button toggles between starting and stopping a sync; the
    /// hosting dialog must be assigned to Dialog before any sync starts.
    /// </summary>
    public class PlaybackSyncRecordDataFromDiskUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Shared between the UI thread and the background task: clearing it makes the task return
        /// at its next check, so stopping is cooperative rather than immediate.
        /// </summary>
        private bool _isSyncing = false;
        private CustomDateTimePicker _fromTimePicker;
        private CustomDateTimePicker _toTimePicker;
        private IDialog _dialog;

        private SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomCombobox diskCombobox;
        private ProgressBar syncingProgressBar;
        private SettingSubGroupTitleLabel syncingLabel;
        private SettingSubGroupTitleLabel YEAR;
        private Panel syncTimePanel;

        public PlaybackSyncRecordDataFromDiskUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeTimePicker();
        }

        private void InitializeTimePicker()
        {
            _toTimePicker = new CustomDateTimePicker();
            _toTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATE_FORMAT");
            _toTimePicker.Dock = DockStyle.Left;
            _toTimePicker.Width = 95;
            // The to-picker defaults to yesterday and the from-picker to eight days ago, so after
            // truncation to dates the default range covers eight whole days.
            _toTimePicker.Value = DateTime.Now.AddDays(-1);
            _toTimePicker.Empty = false;
            _toTimePicker.AutoSize = false;
            syncTimePanel.Controls.Add(_toTimePicker);

            Panel arrowPanel = new Panel();
            arrowPanel.Dock = DockStyle.Left;
            arrowPanel.Width = 27;
            arrowPanel.Padding = new Padding(0, 0, 0, 5);
            arrowPanel.Margin = new Padding(0);
            syncTimePanel.Controls.Add(arrowPanel);

            Label arrowLabel = new Label();
            arrowLabel.Text = "->";
            arrowLabel.Dock = DockStyle.Fill;
            arrowLabel.AutoSize = false;
            arrowLabel.Margin = new Padding(0);
            arrowLabel.Padding = new Padding(0);
            arrowLabel.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            arrowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            arrowPanel.Controls.Add(arrowLabel);

            _fromTimePicker = new CustomDateTimePicker();
            _fromTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATE_FORMAT");
            _fromTimePicker.Dock = DockStyle.Left;
            _fromTimePicker.Width = 95;
            _fromTimePicker.Value = DateTime.Now.AddDays(-8);
            _fromTimePicker.Empty = false;
            _fromTimePicker.AutoSize = false;
            syncTimePanel.Controls.Add(_fromTimePicker);
        }

        /// <summary>
        /// Runs on every FormOpening, so the partition list is reloaded, any earlier selection is
        /// cleared and the progress widgets start hidden.
        /// </summary>
        private void InitializeAll()
        {
            this.diskCombobox.IsMultiple = true;
            this.diskCombobox.DataSource = StorageRecordSettingViewModel.Instance.GetLocalPartitionComboboxItems();
            this.diskCombobox.SelectedItems = null;

            this.syncingLabel.Visible = false;
            this.syncingProgressBar.Visible = false;
        }

        private void SyncProc()
        {
            if (_isSyncing)
            {
                StopSyncing();
            }
            else
            {
                StartSyncing();
            }
        }

        /// <summary>
        /// Only clears the flag and resets the UI; the background task notices the flag later and
        /// returns without calling SyncDone.
        /// </summary>
        private void StopSyncing()
        {
            _isSyncing = false;
            UpdateGUIWhenSyncingChanged();
        }

        /// <summary>
        /// Validates the inputs on the UI thread and shows an error for an empty disk selection or
        /// an empty picker, without changing state.
        /// </summary>
        private void StartSyncing()
        {
            var diskSelecteds = this.diskCombobox.GetValues<string>(true);
            if (diskSelecteds == null || diskSelecteds.Count == 0)
            {
                CustomMessageBox.Error(StringResources.Find("SYNC_DISK_REQUIRED"));
                return;
            }

            if (!_fromTimePicker.Value.HasValue) 
            {
                CustomMessageBox.Error(StringResources.Find("BOOKMARK_TIME_EMPTY"));
                return;
            }

            if (!_toTimePicker.Value.HasValue) 
            {
                CustomMessageBox.Error(StringResources.Find("BOOKMARK_TIME_EMPTY"));
                return;
            } 

            // Time of day is dropped because date folders parse to midnight, which makes both ends
            // of the range inclusive: a from value of 14:30 on some day still admits that day's
            // folder.
            DateTime fromDate = _fromTimePicker.Value.Value.Date;
            DateTime toDate = _toTimePicker.Value.Value.Date;

            _isSyncing = true;
            UpdateGUIWhenSyncingChanged();

            // Scanning and file reading run off the UI thread; every UI update from the task goes
            // back through BeginInvokerSafe.
            Task.Run(() =>
            {
                LoadRecordData(diskSelecteds, fromDate, toDate);
            });
        }

        private void UpdateGUIWhenSyncingChanged() 
        {
            // While syncing, Cancel is disabled, the Save button reads STOP, and the dialog grows
            // from 260 to 340 pixels high to show the progress label and bar.
            _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.CANCEL, !_isSyncing);

            syncingLabel.Visible = _isSyncing;
            syncingProgressBar.Visible = _isSyncing;
            diskCombobox.Enabled = !_isSyncing;
            syncTimePanel.Enabled = !_isSyncing;
            if (_isSyncing)
            {
                _dialog.SetSaveButtonText("STOP");
                _dialog.UpdateSize(DialogWidth, 340);
                syncingLabel.Text = StringResources.Find("LOADING_DATA");
            }
            else
            {
                _dialog.SetSaveButtonText("SYNC");
                _dialog.UpdateSize(DialogWidth, 260);
            }
        }

        /// <summary>
        /// Marshals to the UI thread and restores the idle button state, but leaves the label and
        /// bar visible with the success text and a full bar.
        /// </summary>
        private void SyncDone() 
        {
            Global.BeginInvokerSafe(this, () =>
            {
                _isSyncing = false;
                diskCombobox.Enabled = !_isSyncing;
                syncTimePanel.Enabled = !_isSyncing;
                _dialog.SetSaveButtonText("SYNC");
                _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.CANCEL, !_isSyncing);
                _dialog.SetSaveButtonText("SYNC");
                syncingLabel.Text = StringResources.Find("REGISTER_SUCCESSFUL");
                syncingProgressBar.Value = 100;
            });
        }

        private void UpdateSyncingProgress(int current, int total) 
        {
            Global.BeginInvokerSafe(this, () =>
            {
                // Also covers the no-files case: LoadRecordData calls this with 0 and 0, which
                // shows success instead of dividing by zero.
                if (current >= total)
                {
                    syncingLabel.Text = StringResources.Find("REGISTER_SUCCESSFUL");
                    syncingProgressBar.Value = 100;
                }
                else
                {
                    syncingLabel.Text = $"{StringResources.Find("SYNCING")} ({current} / {total})";
                    // Example: current 3 of total 8 gives 300.0 / 8 = 37.5, which truncates to 37.
                    int progress = (int)((current * 100.0) / total);
                    syncingProgressBar.Value = progress > 100 ? 100 : progress;
                }
            });
        }

        private void LoadRecordData(List<string> disks, DateTime fromDate, DateTime toDate) 
        {
            // Groups whose last range ends at or after one minute before the start of the scan are
            // not written.
            DateTime lastAllowDatetime = DateTime.Now.AddMinutes(-1);

            List<string> allRecordFiles = new List<string>();
            foreach (var dsk in disks)
            {
                if (!_isSyncing) break;

                // Each disk is expected to hold ObdeNix_ALPR_Data\records, with one folder per
                // day beneath it.
                string root = Path.Combine($"{dsk}{Path.DirectorySeparatorChar}", "ObdeNix_ALPR_Data", "records");
                LoadRecordData(root, fromDate, toDate, ref allRecordFiles);
            }

            if (!_isSyncing) return;

            if(allRecordFiles.Count == 0)
            {
                UpdateSyncingProgress(0, 0);
                SyncDone();
                return;
            }

            // During the reading pass the total is doubled, so reading all files fills half the
            // bar; for example 10 files gives a total of 20 and reaches 50%.
            int total = allRecordFiles.Count * 2;
            int current = 0;
            Dictionary<string, List<TimePriod>> timesByRecordPath = new Dictionary<string, List<TimePriod>>();
            
            foreach (var file in allRecordFiles)
            {
                try
                {
                    if (!_isSyncing) return;

                    // Item1 and Item2 are used as the start and end seconds within the file's
                    // minute; -1 in Item1 marks a failed read.
                    var fi = CameraWrapper.ReadRecordFile(file);
                    if(fi.Item1 == -1)
                    {
                        Notification.ErrorInvoke("Read record file error " + Path.GetFileNameWithoutExtension(file), 5000);
                        Global.WriteDebugLog("Read record file {0} error", file);
                        // A failed read skips the progress increment below, while a thrown
                        // exception is swallowed and still counted.
                        continue;                    
                    }
                    TimePriod timePriod = new TimePriod(file, fi.Item1, fi.Item2); 

                    // Two directory levels above the file is the date/camera folder, so ranges are
                    // grouped per camera per day.
                    string parentDir = Path.GetDirectoryName(Path.GetDirectoryName(file));
                    if (timesByRecordPath.ContainsKey(parentDir))
                    {
                        // Only the most recent range of the group is compared. This works because
                        // files arrive in ascending hour then minute order within one camera
                        // folder.
                        var lastTime = timesByRecordPath[parentDir][timesByRecordPath[parentDir].Count - 1];
                        
                        if (lastTime.Contains(timePriod))
                        {
                            // Example: a last range ending at 10:05:59 and a file starting at
                            // 10:06:00 differ by one second, so the range is extended instead of a
                            // new one being added.
                            lastTime.TimeEnd = timePriod.TimeEnd;
                        }
                        else
                        {
                            timesByRecordPath[parentDir].Add(timePriod);
                        }
                    }
                    else
                    {
                        timesByRecordPath.Add(parentDir, new List<TimePriod>());
                        timesByRecordPath[parentDir].Add(timePriod);
                    }
                }
                catch 
                {
                    // ignore
                }

                current++;
                UpdateSyncingProgress(current, total);
            }

            // The total is recomputed while current keeps its count. With 10 files in 2 groups the
            // total becomes 12, so the bar moves from 83% to 91% to the end.
            total = allRecordFiles.Count + timesByRecordPath.Count;
            TimeRecordRepository timeRepo = new TimeRecordRepository();
            foreach (var timeByRecordPath in timesByRecordPath)
            {
                if (!_isSyncing) return;
                if(timeByRecordPath.Value[timeByRecordPath.Value.Count - 1].TimeEnd >= lastAllowDatetime) continue;

                // The group key ends in the camera folder name, which must be an integer, and its
                // parent is the dd_MM_yyyy date folder, whose third underscore part is the year.
                int cameraId = Int32.Parse(Path.GetFileName(timeByRecordPath.Key));
                int year = Int32.Parse(Path.GetFileName(Path.GetDirectoryName(timeByRecordPath.Key)).Split('_')[2]);
                
                // Existing records for this path and year are removed before the freshly merged
                // list is inserted for the same year.
                timeRepo.DeleteTimeRecord(timeByRecordPath.Key, year);
                
                List<TimeRecordModel> records = new List<TimeRecordModel>();
                foreach (var time in timeByRecordPath.Value)
                { 
                    TimeRecordModel record = new TimeRecordModel();
                    record.CameraId = cameraId;
                    record.RecordPath = timeByRecordPath.Key;
                    record.TimeStart = time.TimeStart;
                    record.TimeEnd = time.TimeEnd;                 
                    records.Add(record);
                }
                
                timeRepo.InsertTimeRecords(records, year);

                current++;
                UpdateSyncingProgress(current, total);
            }
            
            SyncDone();
        }

        /// <summary>
        /// Walks the date folders under one disk root. Folder names that do not parse exactly as
        /// dd_MM_yyyy, or that fall outside the range, are ignored, and channels 0 through
        /// maxChannelSupport inclusive are scanned in each date folder.
        /// </summary>
        private void LoadRecordData(string root, DateTime fromDate, DateTime toDate, ref List<string> recordFiles) 
        {
            if (!Directory.Exists(root)) return;

            string[] years = Directory.GetDirectories(root);
            foreach (var yearRoot in years)
            {
                string yearString = Path.GetFileName(yearRoot);
                if (string.IsNullOrEmpty(yearString)) return;
                if (!_isSyncing) return;

                DateTime yearDate;
                if (DateTime.TryParseExact(yearString, "dd_MM_yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearDate))
                {
                    if (yearDate < fromDate) continue; 
                    if (yearDate > toDate) continue;

                    for (int i = 0; i <= COMMON_COST.maxChannelSupport; i++) 
                    {
                        if (!_isSyncing) return;

                        LoadRecordData(yearRoot, i, ref recordFiles);    
                    }
                }
            }
        }

        /// <summary>
        /// Probes hour folders 0 to 23 and minute files vid_0.nit to vid_59.nit by name, without
        /// zero padding, appending existing files in ascending time order, the order the merge step
        /// depends on.
        /// </summary>
        private void LoadRecordData(string root, int cameraId, ref List<string> recordFiles) 
        {
            string camRoot = Path.Combine(root, cameraId.ToString());
            if (!Directory.Exists(camRoot)) return;

            for(int i = 0; i < 24; i++) 
            {
                string hourRoot = Path.Combine(camRoot, i.ToString());
                if(Directory.Exists(hourRoot))
                {
                    for (int j = 0; j < 60; j++)
                    {
                        string file = Path.Combine(hourRoot, $"vid_{j}.nit");
                        if (File.Exists(file))
                        {
                            recordFiles.Add(file);
                        }
                    }
                }
            }
        }

        public string DialogTitle
        {
            get => StringResources.Find("SYNC_RECORD_DATA_FROM_DISK");
        }

        public int DialogWidth
        {
            get => 470;
        }

        public int DialogHeight
        {
            get => 260;
        }

        /// <summary>
        /// The host sets this; UpdateGUIWhenSyncingChanged and SyncDone dereference it.
        /// </summary>
        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        public void ApplyButtonClicked()
        {
           
        }

        public void CancelClicked()
        {
            
        }

        public void CloseClicked()
        {
            
        }

        public void FormClosing()
        {

        }

        public void FormOpening()
        {
            InitializeAll();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Closing through Cancel is only reported as allowed when no sync is running.
        /// </summary>
        public bool IsCancel()
        {           
            return !_isSyncing;
        }

        /// <summary>
        /// Every Save click toggles the sync and returns false.
        /// </summary>
        public bool SaveClicked()
        {
            SyncProc();
            return false;
        }

        private void InitializeComponent()
        {
            this.syncingProgressBar = new ProgressBar();
            this.syncingLabel = new SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel1 = new SettingSubGroupTitleLabel();
            this.diskCombobox = new CustomCombobox();
            this.YEAR = new SettingSubGroupTitleLabel();
            this.syncTimePanel = new Panel();
            this.SuspendLayout();
            // 
            // syncingProgressBar
            // 
            this.syncingProgressBar.Location = new System.Drawing.Point(33, 164);
            this.syncingProgressBar.Name = "syncingProgressBar";
            this.syncingProgressBar.Size = new System.Drawing.Size(282, 23);
            this.syncingProgressBar.TabIndex = 2;
            // 
            // syncingLabel
            // 
            this.syncingLabel.AutoSize = true;
            this.syncingLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.syncingLabel.Location = new System.Drawing.Point(33, 145);
            this.syncingLabel.Name = "syncingLabel";
            this.syncingLabel.Size = new System.Drawing.Size(55, 13);
            this.syncingLabel.TabIndex = 3;
            this.syncingLabel.Text = "SYNCING";
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(30, 20);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(146, 13);
            this.settingSubGroupTitleLabel1.TabIndex = 1;
            this.settingSubGroupTitleLabel1.Text = "CHOOSE_DISK_FOR_SYNC";
            // 
            // diskCombobox
            // 
            this.diskCombobox.AddNewItemText = null;
            this.diskCombobox.AllText = null;
            this.diskCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.diskCombobox.DataSource = null;
            this.diskCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.diskCombobox.IsCenterText = false;
            this.diskCombobox.IsError = false;
            this.diskCombobox.IsMultiple = false;
            this.diskCombobox.IsTransparent = false;
            this.diskCombobox.Location = new System.Drawing.Point(33, 44);
            this.diskCombobox.Name = "diskCombobox";
            this.diskCombobox.NoneText = "";
            this.diskCombobox.Padding = new Padding(3, 0, 3, 0);
            this.diskCombobox.SelectedIndex = -1;
            this.diskCombobox.SelectedItems = null;
            this.diskCombobox.Size = new System.Drawing.Size(282, 23);
            this.diskCombobox.TabIndex = 0;
            // 
            // YEAR
            // 
            this.YEAR.AutoSize = true;
            this.YEAR.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.YEAR.Location = new System.Drawing.Point(33, 84);
            this.YEAR.Name = "YEAR";
            this.YEAR.Size = new System.Drawing.Size(71, 13);
            this.YEAR.TabIndex = 4;
            this.YEAR.Text = "SYNC_TIME";
            // 
            // syncTimePanel
            // 
            this.syncTimePanel.TabIndex = 5;
            this.syncTimePanel.Size = new System.Drawing.Size(282, 23);
            this.syncTimePanel.Location = new System.Drawing.Point(33, 110);
            // 
            // PlaybackSyncRecordDataFromDiskUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.syncTimePanel);
            this.Controls.Add(this.YEAR);
            this.Controls.Add(this.syncingLabel);
            this.Controls.Add(this.syncingProgressBar);
            this.Controls.Add(this.settingSubGroupTitleLabel1);
            this.Controls.Add(this.diskCombobox);
            this.Name = "PlaybackSyncRecordDataFromDiskUserControl";
            this.Size = new System.Drawing.Size(355, 207);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A start/end time pair built from a record file path laid out as date folder, camera
        /// folder, hour folder and vid_&lt;minute&gt;.nit file.
        /// </summary>
        class TimePriod 
        {
            public DateTime TimeStart { get; set; }
            public DateTime TimeEnd { get; set; }

            public TimePriod(string recordFile, int beginSec, int endSec) 
            {
                // The minute comes from the file name and the hour from its folder. Example:
                // 7/vid_42.nit with seconds 0 and 59 gives 07:42:00 to 07:42:59 on the folder's
                // date.
                int minute = Int32.Parse(Path.GetFileNameWithoutExtension(recordFile).Replace("vid_", ""));
                string hourRoot = Path.GetDirectoryName(recordFile);
                int hour = Int32.Parse(Path.GetFileName(hourRoot));
                string yearRoot = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(hourRoot)));

                TimeStart = DateTime.ParseExact(yearRoot, "dd_MM_yyyy", CultureInfo.InvariantCulture);
                // Seconds outside 0 to 59 make the DateTime constructor throw
                // ArgumentOutOfRangeException, which the caller's catch swallows, dropping that
                // file.
                TimeStart = new DateTime(TimeStart.Year, TimeStart.Month, TimeStart.Day, hour, minute, beginSec);
                TimeEnd = new DateTime(TimeStart.Year, TimeStart.Month, TimeStart.Day, hour, minute, endSec);
            }

            /// <summary>
            /// Returns true when the other period starts in the same year and no more than one
            /// second after this period's end. Any earlier start also matches, because the
            /// difference is then negative.
            /// </summary>
            public bool Contains(TimePriod time) 
            {
                if(time.TimeStart.Year != TimeEnd.Year)
                {
                    return false;
                }

                if((time.TimeStart - TimeEnd).TotalSeconds <= 1)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
