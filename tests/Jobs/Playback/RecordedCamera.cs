using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using Tests.Program;

namespace Tests.Jobs.Playback
{
    /// <summary>
    /// A FILE camera with recording on, recorded for a few seconds while the live view shows it:
    /// the program's record thread writes the engine stand-in's minute file under the record
    /// partition (a temporary folder) and saves the time record. Made once per run and shared by
    /// the playback job tests; the camera stays configured until the run ends.
    /// </summary>
    public static class RecordedCamera
    {
        private static readonly object _lock = new object();
        private static Camera _camera;

        public static string Root { get; private set; }
        public static string RecordPath { get; private set; }
        public static TimeRecordModel Record { get; private set; }
        public static string MinuteFile { get; private set; }

        public static Camera Get()
        {
            lock (_lock)
            {
                if (_camera != null)
                {
                    return _camera;
                }

                Root = Path.Combine(Path.GetTempPath(), "jobs-playback-" + Guid.NewGuid().ToString("N"));
                StorageRecordSettingViewModel.Instance.Setting.IsRecordLocalStorage = true;
                StorageRecordSettingViewModel.Instance.Setting.StorageLocalRecordDataPartitions = new List<string> { Root };

                var camera = Make("Playback gate", out var record);
                Record = record;
                RecordPath = Record.RecordPath;
                MinuteFile = Path.Combine(RecordPath, Record.TimeStart.Hour.ToString(), "vid_" + Record.TimeStart.Minute + ".nit");
                _camera = camera;
                return camera;
            }
        }

        /// <summary>
        /// One more FILE camera recorded the same way under the same partition, with its first
        /// time record; the caller deletes it.
        /// </summary>
        public static Camera Make(string name, out TimeRecordModel record)
        {
            string source = Path.Combine(Root, "source");
            Directory.CreateDirectory(source);
            var camera = new Camera { CameraName = name, CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = source };
            camera.VASetting.EnablePlateDetect = false;
            camera.RecordSetting.EnableRecord = true;
            // Record at any hour the test runs (the default hours end at 23:00).
            camera.RecordSetting.RecordToHour = 24;
            CameraSettingViewModel.Instance.InsertCamera(camera);

            ALPRViewModel.Instance.Open();
            ProgramFixture.Pump(() => Global.ViewMode == VIEW_MODE_ENUM.ALPR);
            var live = ALPRViewModel.Instance.GetViewUserControl();
            int channel = live.Channels.FindIndex(x => x.CameraId == -1);
            // Begin near a minute's end, so the record goes on into the next minute file.
            ProgramFixture.Pump(() => DateTime.Now.Second >= 53 && DateTime.Now.Second <= 55, 65000);
            int minute = DateTime.Now.Minute;
            live.AddCamera(channel == -1 ? 0 : channel, camera.Id);
            ProgramFixture.Pump(() => DateTime.Now.Minute != minute && DateTime.Now.Second >= 4, 15000);
            live.RemoveCameraFromChannel(camera.Id);

            var repository = new TimeRecordRepository();
            ProgramFixture.Pump(() => repository.GetTimeRecords(camera.Id, DateTime.Today, DateTime.Today.AddDays(1)).Count > 0, 5000);
            var records = repository.GetTimeRecords(camera.Id, DateTime.Today, DateTime.Today.AddDays(1));
            if (records.Count == 0)
            {
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                throw new InvalidOperationException("the live camera recorded no time record (slave: " + Global.IsSlaveServer + ", record time: " + ObdeNix.ALPR.UserControls.ViewModels.Common.RecordCameraViewModel.Instance.InRecordTime(camera) + ")");
            }
            record = records[0];
            return camera;
        }

        public static int StartSecond
        {
            get { return Record.TimeStart.Hour * 3600 + Record.TimeStart.Minute * 60 + Record.TimeStart.Second; }
        }
    }
}
