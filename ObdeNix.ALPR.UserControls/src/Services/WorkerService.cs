using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.WebServer.Helpers;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// The periodic work of the running app: once a minute the working-time check, every ten
    /// minutes the free-space clean-up of the storage setting, and once a day the deletion of
    /// history older than the days the app setting keeps.
    /// </summary>
    public class WorkerService
    {
        private const int loopIntervalMS = 60 * 1000;
        private const int freeSpaceCheckEveryMinutes = 10;
        private const string autoLoginKey = "<AUTO_LOGIN_KEY>";

        private readonly object _lockCS = new object();
        private BackgroundThread _workerThread;
        private bool? _isInWorkingTime;
        private DateTime _lastAutoDeleteHistoryDay = DateTime.MinValue;
        private bool _isAutoDeletingHistory;
        private bool _isRestarting;

        /// <summary>
        /// Starts the worker thread once; later calls do nothing.
        /// </summary>
        public void Start()
        {
            lock (_lockCS)
            {
                if (_workerThread != null)
                {
                    return;
                }
                _workerThread = new BackgroundThread(WorkerThreadProc);
            }
            _workerThread.Start();
        }

        private void WorkerThreadProc()
        {
            var minute = 0;
            do
            {
                try
                {
                    CheckWorkingTime();

                    if (minute % freeSpaceCheckEveryMinutes == 0)
                    {
                        StorageRecordSettingViewModel.Instance.AutoDeleteOldData();
                    }

                    if (_lastAutoDeleteHistoryDay != DateTime.Today)
                    {
                        _lastAutoDeleteHistoryDay = DateTime.Today;
                        AutoDeleteHistoryData();
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
                minute++;
            }
            while (Global.Sleep(loopIntervalMS));
        }

        #region Working time

        /// <summary>
        /// Pauses the camera threads outside today's working time and resumes them inside it. The
        /// threads are told only when the state changes (and on the first check).
        /// </summary>
        public void CheckWorkingTime()
        {
            var isInWorkingTime = IsInWorkingTime(AppSettingViewModel.Instance.Setting, DateTime.Now);
            lock (_lockCS)
            {
                if (_isInWorkingTime == isInWorkingTime)
                {
                    return;
                }
                _isInWorkingTime = isInWorkingTime;
            }

            Global.WriteLog(isInWorkingTime ? "Working time begins" : "Working time ends");
            Global.SetPauseCPlusPlusThread(!isInWorkingTime);
        }

        /// <summary>
        /// Times are "HH:mm"; "24:00" is the end of the day. A day without a readable time counts as
        /// working all day.
        /// </summary>
        private bool IsInWorkingTime(AppSetting setting, DateTime now)
        {
            if (setting.WorkingTimeTimes == null || !setting.WorkingTimeTimes.TryGetValue(now.DayOfWeek, out WorkingTime workingTime) || workingTime == null)
            {
                return true;
            }

            if (!TryParseTime(workingTime.FromTime, out TimeSpan fromTime) || !TryParseTime(workingTime.ToTime, out TimeSpan toTime))
            {
                return true;
            }

            return now.TimeOfDay >= fromTime && now.TimeOfDay < toTime;
        }

        private bool TryParseTime(string value, out TimeSpan time)
        {
            time = TimeSpan.Zero;
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var parts = value.Trim().Split(':');
            if (parts.Length < 2 || !int.TryParse(parts[0], out int hour) || !int.TryParse(parts[1], out int minute))
            {
                return false;
            }

            time = new TimeSpan(hour, minute, 0);
            return true;
        }

        #endregion

        #region Auto delete history

        /// <summary>
        /// When auto-delete is on, deletes what is older than the kept days: the visit and
        /// image-processing rows, and the dated image and record folders, each as the setting
        /// asks. A folder dated exactly the kept days ago stays. Runs on a pool thread; a second
        /// call while one runs does nothing.
        /// </summary>
        public Task AutoDeleteHistoryData()
        {
            return Task.Run(() =>
            {
                lock (_lockCS)
                {
                    if (_isAutoDeletingHistory)
                    {
                        return;
                    }
                    _isAutoDeletingHistory = true;
                }

                try
                {
                    var setting = AppSettingViewModel.Instance.Setting;
                    if (!setting.EnableAutoDeleteHistory || setting.AutoDeleteHistoryDay <= 0)
                    {
                        return;
                    }

                    var minDate = DateTime.Today.AddDays(-setting.AutoDeleteHistoryDay);
                    Global.WriteLog("Auto delete history data before " + minDate.ToString(StorageRecordSettingViewModel.dateDirFormat));

                    if (setting.DeleteHistoryData)
                    {
                        new VisitCustomerRepository().DeleteBefore(minDate);
                        new ImageProcessingHistoryRepository().DeleteBefore(minDate);
                    }

                    foreach (var rootDir in GetDataRootDirs())
                    {
                        if (setting.DeleteImageData)
                        {
                            DeleteOldDateDirs(Path.Combine(rootDir, "images"), minDate, false);
                        }

                        if (setting.DeleteVideoData)
                        {
                            DeleteOldDateDirs(Path.Combine(rootDir, "records"), minDate, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
                finally
                {
                    lock (_lockCS)
                    {
                        _isAutoDeletingHistory = false;
                    }
                }
            });
        }

        /// <summary>
        /// The data folders of the configured image and record partitions, and the application
        /// folder, which is where images and records go when no partition is set.
        /// </summary>
        private List<string> GetDataRootDirs()
        {
            var rootDirs = new List<string>();
            var storageSetting = StorageRecordSettingViewModel.Instance.Setting;
            var partitions = new List<string>();
            if (storageSetting.StorageLocalImageDataPartitions != null)
            {
                partitions.AddRange(storageSetting.StorageLocalImageDataPartitions);
            }
            if (storageSetting.StorageLocalRecordDataPartitions != null)
            {
                partitions.AddRange(storageSetting.StorageLocalRecordDataPartitions);
            }

            var baseDir = WebServerHelper.BaseDirectory;
            var colonIndex = baseDir.IndexOf(':');
            if (colonIndex != -1)
            {
                partitions.Add(baseDir.Substring(0, colonIndex + 1));
            }

            foreach (var partition in partitions)
            {
                var rootDir = WebServerHelper.GetStorageLocalDataRootDir(partition);
                if (!rootDirs.Contains(rootDir))
                {
                    rootDirs.Add(rootDir);
                }
            }

            if (!rootDirs.Contains(baseDir))
            {
                rootDirs.Add(baseDir);
            }

            return rootDirs;
        }

        /// <summary>
        /// Deletes the folders named dd_MM_yyyy that are dated before minDate. Other folders stay.
        /// For records, each camera folder leaves the time-record index first.
        /// </summary>
        private void DeleteOldDateDirs(string parentDir, DateTime minDate, bool isRecordDir)
        {
            if (!Directory.Exists(parentDir))
            {
                return;
            }

            foreach (var dir in Directory.GetDirectories(parentDir))
            {
                var dirInfo = new DirectoryInfo(dir);
                if (!DateTime.TryParseExact(dirInfo.Name, StorageRecordSettingViewModel.dateDirFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dirDate) ||
                    dirDate >= minDate)
                {
                    continue;
                }

                try
                {
                    if (isRecordDir)
                    {
                        foreach (var subDir in dirInfo.EnumerateDirectories())
                        {
                            RecordCameraViewModel.Instance.DeleteTimeRecord(subDir.FullName, dirDate.Year);
                        }
                    }

                    dirInfo.Delete(true);
                    Global.WriteLog("Xoa du lieu thu muc " + dirInfo.FullName);
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
            }
        }

        #endregion

        #region Auto restart

        /// <summary>
        /// Restarts the app, signed in again by the auto-login key. Without isForce the restart
        /// waits for a time outside working hours. Only the first request restarts.
        /// </summary>
        public void AutoRestartAppProc(bool isForce)
        {
            if (!isForce && IsInWorkingTime(AppSettingViewModel.Instance.Setting, DateTime.Now))
            {
                return;
            }

            lock (_lockCS)
            {
                if (_isRestarting)
                {
                    return;
                }
                _isRestarting = true;
            }

            Global.WriteLog("Auto restart app");
            try
            {
                new AutoRestartApplicationHelper().Restart(autoLoginKey);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                lock (_lockCS)
                {
                    _isRestarting = false;
                }
            }
        }

        #endregion

        #region Singleton

        private static WorkerService _instance;

        public static WorkerService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WorkerService();
                }
                return _instance;
            }
        }

        #endregion
    }
}
