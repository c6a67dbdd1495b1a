/*
 * Holds the storage settings and turns them into concrete paths. Snapshot images go to a local
 * images tree or to an FTP server. Camera recordings go to a local or network-drive records tree
 * laid out as <dd_MM_yyyy>\<camera id>, and bookmark clips are copied into a bookmarks tree. A
 * cached list of drive partitions, guarded by _lockCS and the _isLocking spin flag, tracks free
 * space in GB; callers subtract written bytes from it and deletions credit freed space back,
 * without re-querying the drive. Background threads remove log folders 30 or more days old and,
 * when a partition's cached free space falls to a configured minimum, delete whole dated data
 * folders oldest first until free space reaches 1.2 times that minimum. Setting changes rebuild
 * the FTP client and the network-drive connection only when their own fields differ.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer.Helpers;
using Newtonsoft.Json;
using ObdeNix.ALPR.Repository;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using ObdeNix.LicenseKey.Core;
using ObdeNix.Common.Internationalization;
using System.Speech.Recognition;



namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    /// <summary>
    /// The settings object is read through the base's Setting property throughout; SettingChanged
    /// receives the previous object and compares it field by field with the current one.
    /// </summary>
    public class StorageRecordSettingViewModel : BaseSettingViewModel<StorageRecordSetting>
    {
        #region Fields
        
        /// <summary>
        /// The settings view, created on the first Open and reused until Clear drops the reference.
        /// </summary>
        private StorageRecordSettingUserControl _storageRecordSettingUserControl;
        /// <summary>
        /// Monitor for the _isLocking and _isDeletingLog flags; the partition methods hold it for
        /// the whole cache read or update.
        /// </summary>
        private object _lockCS = new object();

        /// <summary>
        /// Cache of drive partitions with free space in GB, filled by GetPartitions and adjusted in
        /// place by the UpdatePartitionFreeSize methods; it is never handed out directly, callers
        /// get lists of Clone() results.
        /// </summary>
        private List<PartitionInfo> _partitions;
        /// <summary>
        /// Set while a thread works on _partitions; WaitForLeaveLock polls it every 10 ms before a
        /// thread enters the lock.
        /// </summary>
        private bool _isLocking;

        /// <summary>
        /// Monitor for _isAutoDeleteRecordDataRunning.
        /// </summary>
        private object _lockAutoDeleteRecordData = new object();
        private const string recordFileNameExt = ".mp4";
        /// <summary>
        /// Folder-name format for every dated folder under logs, images, records and bookmarks;
        /// GetDateDir rejects any name not exactly as long as this format before trying to parse
        /// it.
        /// </summary>
        public const string dateDirFormat = "dd_MM_yyyy";
        /// <summary>
        /// Makes a second clean-up thread return at once while a pass is in progress; cleared in
        /// the finally of AutoDeleteOldDataThreadProc.
        /// </summary>
        private bool _isAutoDeleteRecordDataRunning;
        private const bool isEncryptData = true;
        /// <summary>
        /// Connection helper for the network drive used when records aren't kept locally; null
        /// until ConnectNetworkStorage builds it and again after SettingChanged disposes it.
        /// </summary>
        private NetworkStorageHelper _netWorkStorage;
        /// <summary>
        /// True from DeleteOldLogs until the log-cleanup thread finishes; a call that sees it true
        /// returns without starting a thread.
        /// </summary>
        private bool _isDeletingLog;
        /// <summary>
        /// Backing field for Instance, set on its first read.
        /// </summary>
        private static StorageRecordSettingViewModel _instance;

        #endregion

        /// <summary>
        /// ConnectNetworkStorage(true) logs and shows a notification on a connection failure
        /// instead of throwing, so construction succeeds even with an unreachable drive; nothing is
        /// connected when records are local.
        /// </summary>
        public StorageRecordSettingViewModel(string configFileName) : base(configFileName, true)
        {
            ConnectNetworkStorage(true);
        }

        #region Setting Methods

        /// <summary>
        /// Shows the settings view in the main content area. The first call creates the view and
        /// assigns it through Form.AsyncThread; later calls assign the cached view directly.
        /// </summary>
        public void Open(IMainContentUserControl mainContentUserControl)
        {
            if (_storageRecordSettingUserControl == null)
            {
                _storageRecordSettingUserControl = new StorageRecordSettingUserControl();
                mainContentUserControl.Form.AsyncThread(() =>
                {
                    mainContentUserControl.MainContent = _storageRecordSettingUserControl;
                });
            }
            else
            {
                mainContentUserControl.MainContent = _storageRecordSettingUserControl;
            }
        }

        /// <summary>
        /// Forgets the view so the next Open builds a new one; the dropped control isn't disposed
        /// here.
        /// </summary>
        public void Clear()
        {
            _storageRecordSettingUserControl = null;
        }

        protected override void SettingChanged(StorageRecordSetting oldSetting)
        {
            // FTP is reinitialised only when an FTP field changed and the new setting has FTP
            // enabled.
            if (oldSetting.StorageImageOnFTP != Setting.StorageImageOnFTP ||
                oldSetting.FTPAddress != Setting.FTPAddress ||
                oldSetting.FTPPort != Setting.FTPPort ||
                oldSetting.FTPUsername != Setting.FTPUsername ||
                oldSetting.FTPPassword != Setting.FTPPassword)
            {
                // Turning FTP off only skips Init here; nothing is torn down on FTPController.
                if (Setting.StorageImageOnFTP)
                {
                    FTPController.Instance.Init(Setting.FTPUsername, Setting.FTPPassword, Setting.FTPAddress, Setting.FTPPort);
                }
            }

            if (oldSetting.IsRecordLocalStorage != Setting.IsRecordLocalStorage ||
                oldSetting.StorageNetWorkAddress != Setting.StorageNetWorkAddress ||
                oldSetting.StorageNetWorkUsername != Setting.StorageNetWorkUsername ||
                oldSetting.StorageNetWorkPassword != Setting.StorageNetWorkPassword ||
                oldSetting.StorageNetWorkDriveName != Setting.StorageNetWorkDriveName)
            {
                // Any change to a network field or to the local/network choice disposes the
                // current helper first, so a new one picks up the new address, credentials and
                // drive name.
                if (_netWorkStorage != null)
                {
                    _netWorkStorage.Dispose();
                    _netWorkStorage = null;
                }

                // Switching to local storage leaves _netWorkStorage null; switching to network, or
                // changing its fields, connects at once with failures logged and notified rather
                // than thrown.
                if (!Setting.IsRecordLocalStorage)
                {
                    ConnectNetworkStorage(true);
                }
            }
        }

        /// <summary>
        /// Startup work: the FTP client setup when FTP is enabled, the OpenCV data folder, and a
        /// background pass over old log folders.
        /// </summary>
        public void InitializeAll()
        {
            if (Setting.StorageImageOnFTP)
            {
                FTPController.Instance.Init(Setting.FTPUsername, Setting.FTPPassword, Setting.FTPAddress, Setting.FTPPort);
            }

            CreateStorageDir();
            DeleteOldLogs();
        }

        /// <summary>
        /// Creates the OpenCV data folder when absent; any failure is swallowed so startup carries
        /// on.
        /// </summary>
        private void CreateStorageDir()
        {
            try
            {
                if (!Directory.Exists(COMMON_COST.OpenCVDataDirName))
                {
                    Directory.CreateDirectory(COMMON_COST.OpenCVDataDirName);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Ensures _netWorkStorage exists and is connected when records go to the network drive,
        /// and does nothing for local storage. With isLog true a failed Connect is logged and
        /// notified; with isLog false it is rethrown to the caller, which GetNetworkRecordFilePath
        /// relies on.
        /// </summary>
        private void ConnectNetworkStorage(bool isLog = false)
        {
            if (Setting.IsRecordLocalStorage)
            {
                return;
            }

            if (_netWorkStorage == null)
            {
                // The helper is assigned before Connect, so after a failed connect the field is
                // still set and the next call takes the WakeUp branch instead of building a new
                // helper.
                _netWorkStorage = new NetworkStorageHelper(Setting.StorageNetWorkAddress, Setting.StorageNetWorkUsername, Setting.StorageNetWorkPassword, Setting.StorageNetWorkDriveName);
                try
                {
                    _netWorkStorage.Connect();
                }
                catch (Exception ex)
                {
                    if (isLog)
                    {
                        Global.WriteLog(ex);
                        Notification.ErrorInvoke(ex);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            else
            {
                // An existing helper is woken only for path requests (isLog false); the
                // constructor and SettingChanged calls skip this step.
                if (!isLog)
                {
                    _netWorkStorage.WakeUp();
                }
            }
        }

        /// <summary>
        /// Starts one background pass that removes old log folders; a call made while a pass is
        /// running returns at once.
        /// </summary>
        public void DeleteOldLogs()
        {
            if (_isDeletingLog)
            {
                return;
            }

            lock (_lockCS)
            {
                _isDeletingLog = true;
            }

            var threadDeleteOldLog = new BackgroundThread(DeleteOldLogThreadProc);
            threadDeleteOldLog.Start();
        }

        private void DeleteOldLogThreadProc()
        {
            try
            {
                var logDirs = GetAllLogDirs();
                if (logDirs.Count == 0)
                {
                    return;
                }

                // The cutoff is today minus 30 days at midnight and <= includes it: a folder dated
                // exactly 30 days ago or earlier is removed, one dated 29 days ago stays.
                var compareDateTime = DateTime.Today.AddDays(-30);

                foreach (var kvp in logDirs)
                {
                    if (kvp.Value <= compareDateTime)
                    {
                        // Each folder is emptied and then removed; a failure on one folder is
                        // ignored and the loop moves on to the next.
                        try
                        {
                            var dirInfo = new DirectoryInfo(kvp.Key);
                            foreach (var fileInDir in dirInfo.EnumerateFiles())
                            {
                                fileInDir.Delete();
                            }

                            foreach (var subDir in dirInfo.EnumerateDirectories())
                            {
                                subDir.Delete(true);
                            }

                            dirInfo.Delete();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
            finally
            {
                // Clearing the flag in finally lets the next DeleteOldLogs start a pass even when
                // this one threw.
                lock (_lockCS)
                {
                    _isDeletingLog = false;
                }
            }
        }

        /// <summary>
        /// Maps each subfolder of &lt;base directory&gt;\logs whose name parses as dd_MM_yyyy to
        /// its date. A missing logs folder or one with no subfolders gives an empty map, and other
        /// names are left out.
        /// </summary>
        private Dictionary<string, DateTime> GetAllLogDirs()
        {
            var logDirs = new Dictionary<string, DateTime>();
            var logParentDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            if (!Directory.Exists(logParentDir))
            {
                return logDirs;
            }

            var dirNames = Directory.GetDirectories(logParentDir);
            if (dirNames.Length == 0)
            {
                return logDirs;
            }

            foreach (var dirName in dirNames)
            {
                if (logDirs.ContainsKey(dirName))
                {
                    continue;
                }

                var dateTime = GetDateDir(dirName);
                if (dateTime != null)
                {
                    logDirs.Add(dirName, dateTime.Value);
                }
            }

            return logDirs;
        }

        #endregion

        #region Partitions

        /// <summary>
        /// Returns a fresh list of clones of the cached partitions, enumerating drives only on the
        /// first call or when isReLoadPartitions is true. Only fixed, network, RAM and removable
        /// drives are kept; a drive whose PartitionInfo constructor throws is logged and left out
        /// while the rest still load.
        /// </summary>
        public List<PartitionInfo> GetPartitions(bool isReLoadPartitions = false)
        {
            // Spinning on _isLocking lets another thread's cache work finish first; the lock
            // itself is what serializes access to _partitions.
            WaitForLeaveLock();

            lock (_lockCS)
            {
                _isLocking = true;

                try
                {
                    if (_partitions != null && !isReLoadPartitions)
                    {
                        // Cached path: no drive query, only copies. The finally below still runs
                        // on this return, so _isLocking is cleared.
                        return ClonePartitions();
                    }

                    // The cache is replaced before drives are read, so an exception part way
                    // leaves a partial list that stays cached and is returned.
                    _partitions = new List<PartitionInfo>();
                    foreach (var di in DriveInfo.GetDrives())
                    {
                        switch (di.DriveType)
                        {
                            case DriveType.Fixed:
                            case DriveType.Network:
                            case DriveType.Ram:
                            case DriveType.Removable:
                                try
                                {
                                    var partitionInfo = new PartitionInfo(di);
                                    _partitions.Add(partitionInfo);
                                }
                                catch (Exception ex)
                                {
                                    Global.WriteLog(ex);
                                }

                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
                finally
                {
                    // Taking _lockCS again here doesn't block, because a C# lock is re-entrant for
                    // the thread that already holds it.
                    lock (_lockCS)
                    {
                        _isLocking = false;
                    }
                }
            }

            // Cloning hands each caller its own list, so changes such as the AddRange in
            // DeleteBookmarkRecordData never reach the cache.
            return ClonePartitions();
        }

        /// <summary>
        /// Runs GetPartitions on a thread-pool task so a full drive rescan (isReUpdatePartitions
        /// true) doesn't block the caller.
        /// </summary>
        public Task<List<PartitionInfo>> GetPartitionsAsync(bool isReUpdatePartitions)
        {
            return Task.Factory.StartNew(() => GetPartitions(isReUpdatePartitions));
        }

        /// <summary>
        /// Needs _partitions to be non-null; both callers reach it only after the cache has been
        /// set.
        /// </summary>
        private List<PartitionInfo> ClonePartitions()
        {
            var list = new List<PartitionInfo>();
            foreach (var partition in _partitions)
            {
                list.Add(partition.Clone());
            }

            return list;
        }

        /// <summary>
        /// Checks the cached list, so a network drive mapped after the last reload isn't seen until
        /// GetPartitions(true) runs.
        /// </summary>
        public bool HasNetworkDrive()
        {
            var partitions = GetPartitions();
            foreach (var partition in partitions)
            {
                if (partition.DriveType == DriveType.Network)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Polls every 10 ms while another thread has the cache marked busy and returns at once
        /// when the flag is clear.
        /// </summary>
        private void WaitForLeaveLock()
        {
            while (_isLocking)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Each item's value is the partition root path and its text the partition name, prefixed
        /// with the localized DRIVE_LOST_CONNECTION text and " - " when the drive isn't ready.
        /// </summary>
        public List<ComboboxItem<string>> GetPartitionComboboxItems()
        {
            var partitions = GetPartitions();
            var list = new List<ComboboxItem<string>>();
            foreach (var partition in partitions)
            {
                var partitionName = (partition.IsReady ? "" : StringResources.Find("DRIVE_LOST_CONNECTION") + " - ") + partition.PartitionName;
                list.Add(new ComboboxItem<string>(partition.PartitionRootPath, partitionName));
            }

            return list;
        }

        /// <summary>
        /// The partitions of this computer only (network drives are left out).
        /// </summary>
        public List<ComboboxItem<string>> GetLocalPartitionComboboxItems()
        {
            // Items are matched back by root path, so local items keep the same text as in
            // GetPartitionComboboxItems, including the lost-connection prefix.
            var localRootPaths = GetPartitions().Where(x => x.DriveType != DriveType.Network).Select(x => x.PartitionRootPath).ToList();
            return GetPartitionComboboxItems().Where(x => localRootPaths.Contains(x.Value)).ToList();
        }

        /// <summary>
        /// Total and free bytes of a drive; (0, 0) when the drive cannot be queried.
        /// </summary>
        public static Tuple<long, long> GetSafeDiskSpace(string driveName)
        {
            try
            {
                var drive = new DriveInfo(driveName);
                // AvailableFreeSpace is the space usable by the current user, which can be lower
                // than the drive's total free space when disk quotas apply.
                return new Tuple<long, long>(drive.TotalSize, drive.AvailableFreeSpace);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return new Tuple<long, long>(0, 0);
            }
        }

        /// <summary>
        /// Subtracts written bytes, converted to GB, from the cached free space of the partition
        /// whose root path equals partitionName, adding 0.001 GB to each subtraction; for example
        /// 536,870,912 bytes subtracts 0.5 + 0.001 = 0.501 GB. Zero bytes, an empty cache or an
        /// unknown name change nothing, and errors are swallowed.
        /// </summary>
        public void UpdatePartitionFreeSize(string partitionName, int totalBytes)
        {
            if (totalBytes == 0)
            {
                return;
            }

            WaitForLeaveLock();
            lock (_lockCS)
            {
                _isLocking = true;

                try
                {
                    if (_partitions == null)
                    {
                        return;
                    }

                    var partition = _partitions.Find(x => x.PartitionRootPath == partitionName);
                    if (partition != null)
                    {
                        partition.FreeSpaceGB -= ((float)totalBytes / (1024 * 1024 * 1024) + 0.001f);
                    }
                }
                catch
                {

                }
                finally
                {
                    lock (_lockCS)
                    {
                        _isLocking = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds newGB to the cached free space after data is deleted. An int argument binds to the
        /// byte overload above instead, so callers pass a float to credit space.
        /// </summary>
        public void UpdatePartitionFreeSize(string partitionName, float newGB)
        {
            WaitForLeaveLock();
            lock (_lockCS)
            {
                _isLocking = true;

                try
                {
                    if (_partitions == null)
                    {
                        return;
                    }

                    var partition = _partitions.Find(x => x.PartitionRootPath == partitionName);
                    if (partition != null)
                    {
                        partition.FreeSpaceGB += newGB;
                    }
                }
                catch
                {

                }
                finally
                {
                    lock (_lockCS)
                    {
                        _isLocking = false;
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts newGB from the cached free space, without the 0.001 GB extra that the byte
        /// overload adds; unknown names and an empty cache are ignored.
        /// </summary>
        public void UpdatePartitionFreeSize2(string partitionName, float newGB)
        {
            WaitForLeaveLock();
            lock (_lockCS)
            {
                _isLocking = true;

                try
                {
                    if (_partitions == null)
                    {
                        return;
                    }

                    var partition = _partitions.Find(x => x.PartitionRootPath == partitionName);
                    if (partition != null)
                    {
                        partition.FreeSpaceGB -= newGB;
                    }
                }
                catch
                {

                }
                finally
                {
                    lock (_lockCS)
                    {
                        _isLocking = false;
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts consumed space in GB from the partition of the given root path (for example
        /// "D:\") and returns the partition's free space in GB.
        /// </summary>
        public float UpdatePartitionFreeSize3(string rootPath, float newGB)
        {
            // Separators are stripped because cached root paths are compared without them; for
            // example "D:\" becomes "D:".
            var partitionName = rootPath.Replace("\\", "").Replace("/", "");
            UpdatePartitionFreeSize2(partitionName, newGB);
            // Reads the updated value back from a fresh clone. When the partition isn't cached the
            // figure comes from the drive itself: 53,687,091,200 available bytes give 50 GB, or 0
            // when the drive can't be queried.
            var partition = GetPartitions().Find(x => x.PartitionRootPath == partitionName);
            return partition != null ? partition.FreeSpaceGB : GetSafeDiskSpace(rootPath).Item2 / 1024f / 1024f / 1024f;
        }

        /// <summary>
        /// True only when the partition is cached and its cached free GB is below the record
        /// minimum; the cache isn't refreshed here.
        /// </summary>
        public bool IsNeedDeleteData(string partitionName)
        {
            var partitions = GetPartitions();
            if (partitions == null)
            {
                return false;
            }

            var partition = partitions.Find(x => x.PartitionRootPath == partitionName);
            return partition != null && partition.FreeSpaceGB < Setting.StorageLocalRecordDataMinCapacity;
        }

        #endregion

        #region Delete Old Data

        /// <summary>
        /// Starts the clean-up pass on a background thread; the running check happens inside the
        /// thread proc, so each call still starts a thread.
        /// </summary>
        public void AutoDeleteOldData()
        {
            var threadReLoad = new BackgroundThread(AutoDeleteOldDataThreadProc);
            threadReLoad.Start();
        }

        private void AutoDeleteOldDataThreadProc()
        {
            if (_isAutoDeleteRecordDataRunning)
            {
                return;
            }

            lock (_lockAutoDeleteRecordData)
            {
                _isAutoDeleteRecordDataRunning = true;
            }

            try
            {
                Global.WriteLog("Run auto delete record data");
                // The reload replaces the cache with current drive figures before any threshold is
                // checked.
                var partitions = GetPartitions(true);
                // For each partition the data kinds are tried in the order records, images,
                // bookmarks; a later kind runs only when the earlier ones deleted nothing.
                foreach (var partitionInfo in partitions)
                {
                    var hasDeleted = AutoDeleteOldRecordProc(partitionInfo);
                    if (!hasDeleted)
                    {
                        hasDeleted = AutoDeleteOldImageProc(partitionInfo);
                    }

                    if (!hasDeleted)
                    {
                        AutoDeleteOldBookmarkRecordProc(partitionInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
            finally
            {
                lock (_lockAutoDeleteRecordData)
                {
                    _isAutoDeleteRecordDataRunning = false;
                }
            }
        }

        /// <summary>
        /// Runs only when local image storage is on and free space is at or below the image
        /// minimum; at exactly the minimum it still runs.
        /// </summary>
        private bool AutoDeleteOldImageProc(PartitionInfo partitionInfo)
        {
            if (!Setting.StorageImageOnLocal ||
                partitionInfo.FreeSpaceGB > Setting.StorageLocalImageDataMinCapacity)
            {
                return false;
            }

            return AutoDeleteOldData(partitionInfo, "images", Setting.StorageLocalImageDataMinCapacity);
        }

        /// <summary>
        /// Record data is pruned whenever free space is at or below the record minimum, whatever
        /// the record storage mode.
        /// </summary>
        private bool AutoDeleteOldRecordProc(PartitionInfo partitionInfo)
        {
            if (partitionInfo.FreeSpaceGB > Setting.StorageLocalRecordDataMinCapacity)
            {
                return false;
            }

            return AutoDeleteOldData(partitionInfo, "records", Setting.StorageLocalRecordDataMinCapacity);
        }

        /// <summary>
        /// Bookmarks use the record minimum as their threshold; AutoDeleteOldData turns on the
        /// bookmark handling for them by their folder name.
        /// </summary>
        private bool AutoDeleteOldBookmarkRecordProc(PartitionInfo partitionInfo)
        {
            if (partitionInfo.FreeSpaceGB > Setting.StorageLocalRecordDataMinCapacity)
            {
                return false;
            }

            return AutoDeleteOldData(partitionInfo, "bookmarks", Setting.StorageLocalRecordDataMinCapacity);
        }

        /// <summary>
        /// Returns whether any folder was deleted by the last pass that ran, not whether the
        /// free-space target was reached.
        /// </summary>
        private bool AutoDeleteOldData(PartitionInfo partitionInfo, string dataDirName, float minCapacity)
        {
            var currentDir = partitionInfo.PartitionRootPath;

            // The separator is appended because Path.Combine with a bare drive such as "D:" yields
            // a drive-relative path like "D:ObdeNix_ALPR_Data".
            var recordParentDir = Path.Combine(currentDir + Path.DirectorySeparatorChar, "ObdeNix_ALPR_Data", dataDirName);
            // The first pass looks under <root>\ObdeNix_ALPR_Data\<dataDirName>. When it frees
            // nothing and the partition holds the application, the second pass below searches the
            // data folder under the application base directory.
            var hasDeleted = AutoDeleteOldDataProc(partitionInfo, recordParentDir, minCapacity, dataDirName == "bookmarks", out var hasDeletedRecord);

            if (hasDeleted || !IsCurrentAppDir(partitionInfo.PartitionRootPath))
            {
                return hasDeletedRecord;
            }


            // This pass passes false for the bookmark flag, and its out value replaces the one
            // from the first pass.
            recordParentDir = Path.Combine(WebServerHelper.BaseDirectory, dataDirName);
            AutoDeleteOldDataProc(partitionInfo, recordParentDir, minCapacity, false, out hasDeletedRecord);

            return hasDeletedRecord;
        }

        /// <summary>
        /// Deletes dated subfolders of path, oldest first, until the partition's free space reaches
        /// 1.2 times minCapacity. It returns true only when that target is reached, while
        /// hasDeleted reports whether at least one folder was removed. A missing path, no
        /// subfolders, or only today's and non-dated folders return false with nothing deleted.
        /// </summary>
        private bool AutoDeleteOldDataProc(PartitionInfo partitionInfo, string path, float minCapacity, bool isDeleteBookmark, out bool hasDeleted)
        {
            hasDeleted = false;

            if (!Directory.Exists(path))
            {
                return false;
            }

            var dirs = Directory.GetDirectories(path);
            if (dirs.Length == 0)
            {
                return false;
            }

            var dateNow = DateTime.Today;
            var dirDateTimes = new List<DateTime>();
            foreach (var dir in dirs)
            {
                var dirDate = GetDateDir(dir);
                // Today's folder is skipped, so current-day data survives any pass.
                if (dirDate == null || dirDate.Value == dateNow)
                {
                    continue;
                }

                dirDateTimes.Add(dirDate.Value);
            }

            if (dirDateTimes.Count == 0)
            {
                return false;
            }

            // Sorting by date rather than by name matters: dd_MM_yyyy text order would put the
            // first day of every month before the second day of any month.
            dirDateTimes = dirDateTimes.OrderBy(x => x).ToList();

            foreach (var dirDateTime in dirDateTimes)
            {
                // The path is rebuilt from the parsed date; it matches the real folder because
                // GetDateDir accepts only names exactly in dateDirFormat.
                var recordDirPath = Path.Combine(path, dirDateTime.ToString(dateDirFormat));

                var dirInfo = new DirectoryInfo(recordDirPath);
                var dirSize = GetDirSize(dirInfo);
                // Empty folders, and unreadable ones for which GetDirSize gives 0, are left in
                // place and the next date is tried.
                if (dirSize == 0)
                {
                    continue;
                }

                try
                {
                    foreach (var subDir in dirInfo.EnumerateDirectories())
                    {
                        // Each subfolder's time-record entry for that year is removed through
                        // RecordCameraViewModel before the files go; a true result is logged.
                        if (RecordCameraViewModel.Instance.DeleteTimeRecord(subDir.FullName, dirDateTime.Year))
                        {
                            Global.WriteLog("Xoa time record " + subDir.FullName);
                        }

                        // For bookmarks the subfolder name is also passed to
                        // PlaybackBookmarkViewModel.UpdateDeletedBookmarkRecordData, and a true
                        // result is logged.
                        if (isDeleteBookmark && PlaybackBookmarkViewModel.Instance.UpdateDeletedBookmarkRecordData(subDir.Name))
                        {
                            Global.WriteLog("Xoa time record bookmark " + subDir.FullName);
                        }

                        // A bookmark keeps one folder per camera, each with its own time records.
                        if (isDeleteBookmark)
                        {
                            foreach (var cameraDir in subDir.GetDirectories())
                            {
                                RecordCameraViewModel.Instance.DeleteTimeRecord(cameraDir.FullName, dirDateTime.Year);
                            }
                        }

                        subDir.Delete(true);
                    }

                    foreach (var fileInfo in dirInfo.EnumerateFiles())
                    {
                        fileInfo.Delete();
                    }

                    dirInfo.Delete();
                    Global.WriteLog("Xoa du lieu thu muc " + recordDirPath);

                    // Bytes become GB by dividing by 1024^3; a 2,147,483,648-byte folder frees 2
                    // GB.
                    var freeGB = dirSize / (1024f * 1024 * 1024);
                    // Both copies are credited: the cache, through the float overload, for other
                    // callers, and the local clone, which drives the stop check below.
                    UpdatePartitionFreeSize(partitionInfo.PartitionRootPath, freeGB);
                    partitionInfo.FreeSpaceGB += freeGB;
                    hasDeleted = true;
                    // With minCapacity 10 GB, deletion stops once free space reaches 12 GB;
                    // otherwise the loop moves on to the next oldest date.
                    if (partitionInfo.FreeSpaceGB >= minCapacity * 1.2f)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one folder is logged; folders already deleted still count, and
                    // the loop continues.
                    Global.WriteLog(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the root of the base directory without its separator, for example "D:" (or ""
        /// for "/"), with the partition root.
        /// </summary>
        private bool IsCurrentAppDir(string rootPath)
        {
            var partitionName = Path.GetPathRoot(WebServerHelper.BaseDirectory).TrimEnd('\\', '/');
            return rootPath == partitionName;
        }

        /// <summary>
        /// Returns the date in a path's last segment, or null when it isn't a dd_MM_yyyy name. It
        /// splits on backslash, then forward slash, then the platform separator, so either style of
        /// path works; a path ending in a separator has an empty last part and gives null.
        /// </summary>
        private DateTime? GetDateDir(string dirPath)
        {
            var elementsInPath = dirPath.Split('\\');
            if (elementsInPath.Length == 1)
            {
                elementsInPath = dirPath.Split('/');
            }

            if (elementsInPath.Length == 1)
            {
                elementsInPath = dirPath.Split(Path.DirectorySeparatorChar);
            }

            var last = elementsInPath[elementsInPath.Length - 1];

            if (last.Length != dateDirFormat.Length)
            {
                return null;
            }

            if (last.ConvertStringToDateTime(dateDirFormat, out var convertRS))
            {
                return convertRS;
            }

            return null;
        }

        /// <summary>
        /// Sums file lengths through all nested folders; any error, such as an access failure,
        /// makes the whole result 0.
        /// </summary>
        private long GetDirSize(DirectoryInfo dirInfo)
        {
            try
            {
                long size = 0;
                foreach (var fileInfo in dirInfo.EnumerateFiles("*", SearchOption.AllDirectories))
                {
                    size += fileInfo.Length;
                }

                return size;
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region Save Local

        /// <summary>
        /// Stores the images of one reading and returns the full image, plate image, short full
        /// path, short plate path, comma-joined short extra paths and a local source path. Local
        /// storage wins when enabled, FTP is used only when local is off and FTP on, and with both
        /// off the images still go local.
        /// </summary>
        public Tuple<Image, Image, string, string, string, string> SaveImage(LicensePlateRecognitionResult recognitionResult, string transactionId)
        {
            if (Setting.StorageImageOnLocal)
            {
                return StorageLocalImage(recognitionResult, transactionId);
            }
            else if (Setting.StorageImageOnFTP)
            {
                return UploadImageToFTP(recognitionResult, transactionId);
            }

            return StorageLocalImage(recognitionResult, transactionId);
        }

        /// <summary>
        /// Stores the images of a reading as SaveImage does and returns the short path of the
        /// full image.
        /// </summary>
        public string SaveFullImagePath(LicensePlateRecognitionResult recognitionResult, string transactionId)
        {
            var imgs = SaveImage(recognitionResult, transactionId);
            // Image.FromFile keeps the source file locked until the image is disposed, so both
            // images are released here, since only the path is wanted.
            imgs.Item1?.Dispose();
            imgs.Item2?.Dispose();
            return imgs.Item3;
        }

        /// <summary>
        /// Copies the reading's images into the dated local images folder and loads them back from
        /// the copies. File keys are "i" or "o" by direction plus the transaction id, with "p"
        /// added for the plate and a running index for extras. The sixth tuple item is the absolute
        /// source path of the plate image. On any exception the two main paths become empty strings
        /// while images already loaded stay in the result.
        /// </summary>
        private Tuple<Image, Image, string, string, string, string> StorageLocalImage(LicensePlateRecognitionResult recognitionResult, string transactionId)
        {
            Image fullImg = null;
            Image plateImg = null;
            string fullImgPath = null;
            string plateImgPath = null;
            string fullImgPathEx = null;
            string fullImgLocalPathEx = null;
            try
            {
                var inOutString = recognitionResult.inDirection ? "i" : "o";
                if (recognitionResult.fullImgPath != null)
                {
                    fullImgPath = StorageLocalImageProc(recognitionResult.fullImgPath, recognitionResult.cameraId, inOutString + transactionId);
                    fullImg = Image.FromFile(fullImgPath);
                }

                if (recognitionResult.plateImgPath != null)
                {
                    // The plate copy doesn't create folders; it relies on them already existing,
                    // which the full-image copy before it ensures when a full image is present.
                    plateImgPath = StorageLocalImageProc(recognitionResult.plateImgPath, recognitionResult.cameraId, inOutString + transactionId + "p", false);
                    plateImg = Image.FromFile(plateImgPath);

                    fullImgLocalPathEx = Path.Combine(WebServerHelper.BaseDirectory, recognitionResult.plateImgPath);
                }

                if (recognitionResult.fullImgPathEx != null && recognitionResult.fullImgPathEx.Length > 0)
                {
                    // Extras are numbered 0, 1 and so on in order; empty entries from input like
                    // "a,,b" are skipped without using a number, so a and b get 0 and 1.
                    var iExtend = 0;
                    var paths = new List<string>();
                    foreach (var imgExPath in recognitionResult.fullImgPathEx.Split(','))
                    {
                        if (imgExPath.Length == 0)
                        {
                            continue;
                        }

                        var temp = StorageLocalImageProc(imgExPath, recognitionResult.cameraId, inOutString + transactionId + (iExtend++));
                        paths.Add(WebServerHelper.GetShortLocalImagePath(temp));
                    }

                    fullImgPathEx = string.Join(",", paths);
                }

                // Short paths are made only after the images are loaded, since Image.FromFile
                // needs the full path.
                if (fullImgPath != null)
                {
                    fullImgPath = WebServerHelper.GetShortLocalImagePath(fullImgPath);
                }

                if (plateImgPath != null)
                {
                    plateImgPath = WebServerHelper.GetShortLocalImagePath(plateImgPath);
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                fullImgPath = string.Empty;
                plateImgPath = string.Empty;
            }

            return new Tuple<Image, Image, string, string, string, string>(fullImg, plateImg, fullImgPath, plateImgPath, fullImgPathEx, fullImgLocalPathEx);
        }

        /// <summary>
        /// Copies a file, given relative to the web server base directory, to the image path for
        /// camId and key, and returns the target path. A copy failure is logged and the target path
        /// is still returned.
        /// </summary>
        public string StorageLocalImageProc(string fileName, int camId, string key, bool isCreateDir = true)
        {
            var newPath = GetStorageLocalImgPath(camId, key, isCreateDir);
            try
            {
                // On a name clash the current second is inserted before the last 4 characters
                // (".jpg"): at second 7 "i12.jpg" becomes "i127.jpg", then "i1277.jpg" if that
                // exists too.
                while (File.Exists(newPath))
                {
                    newPath = newPath.Insert(newPath.Length - 4, DateTime.Now.Second.ToString());
                }

                File.Copy(Path.Combine(WebServerHelper.BaseDirectory, fileName), newPath, true);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }

            return newPath;
        }

        /// <summary>
        /// Picks the images root. With no configured partition it uses the drive of the application
        /// base directory (for example "C:" from "C:\app\") mapped through
        /// GetStorageLocalDataRootDir, or the base directory itself when it has no drive letter.
        /// With one or more configured partitions the first is used, and other entries are not read
        /// here.
        /// </summary>
        private string GetStorageLocalImgPath(int camId, string key, bool isCreateDir = true)
        {
            if (Setting.StorageLocalImageDataPartitions == null || Setting.StorageLocalImageDataPartitions.Count == 0)
            {
                var currentDir = AppDomain.CurrentDomain.BaseDirectory;
                var partitionName = GetPartitionName(currentDir);
                if (partitionName == null)
                {
                    return GetStorageLocalImgPath(AppDomain.CurrentDomain.BaseDirectory, camId, key, isCreateDir);
                }
                else
                {
                    var rootPath = WebServerHelper.GetStorageLocalDataRootDir(partitionName);
                    return GetStorageLocalImgPath(rootPath, camId, key, isCreateDir);
                }
            }

            if (Setting.StorageLocalImageDataPartitions.Count == 1)
            {
                var rootPath = WebServerHelper.GetStorageLocalDataRootDir(Setting.StorageLocalImageDataPartitions[0]);
                return GetStorageLocalImgPath(rootPath, camId, key, isCreateDir);
            }

            var firstPartition = Setting.StorageLocalImageDataPartitions[0];
            var rootPath1 = WebServerHelper.GetStorageLocalDataRootDir(firstPartition);
            return GetStorageLocalImgPath(rootPath1, camId, key, isCreateDir);

        }

        /// <summary>
        /// Builds &lt;root&gt;\images\&lt;today as dd_MM_yyyy&gt;\&lt;camId&gt;\&lt;key&gt;.jpg,
        /// creating the folders only when isCreateDir is true.
        /// </summary>
        private string GetStorageLocalImgPath(string partitionRootPath, int camId, string key, bool isCreateDir)
        {
            var newPath = Path.Combine(partitionRootPath, "images");
            if (isCreateDir && !Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            var dateTime = DateTime.Now;
            newPath = Path.Combine(newPath, dateTime.ToString(dateDirFormat));

            if (isCreateDir && !Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            newPath = Path.Combine(newPath, camId.ToString());
            if (isCreateDir && !Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            return Path.Combine(newPath, key + ".jpg");
        }

        #endregion

        #region Save FTP

        /// <summary>
        /// Uploads the reading's images to FTP under Snapshot/&lt;yyyy-MM-dd&gt;/&lt;camera id&gt;
        /// and returns the same tuple shape as the local path. Images are loaded from the source
        /// files, not downloaded back, and the sixth item is the absolute source path of the full
        /// image. On an exception, whatever values were set before it are returned as they are.
        /// </summary>
        private Tuple<Image, Image, string, string, string, string> UploadImageToFTP(LicensePlateRecognitionResult recognitionResult, string transactionId)
        {
            Image fullImg = null;
            Image plateImg = null;
            string fullImgPath = null;
            string plateImgPath = null;
            string fullImgPathEx = null;
            string fullImgLocalPathEx = null;
            try
            {
                // Plate text enters file names only for a Japanese country code when
                // IsDetectJPLicensePlate is false for the camera; otherwise it is empty, so
                // transaction T1 inbound gives "T1__in.jpg", plate "T1__p_in.jpg" and extras
                // "T1__in_0.jpg", "T1__in_1.jpg".
                string licensePlateNumber = Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode != ALPR_COUNTRY_ENUM.JAPAN || OtherServerVAService.Instance.IsDetectJPLicensePlate(recognitionResult.cameraId) ? "" : recognitionResult.licensePlateNumber.GetSearchLicensePlate();

                if (recognitionResult.fullImgPath != null)
                {
                    var directory = $"Snapshot/{DateTime.Now:yyyy-MM-dd}/{recognitionResult.cameraId}";

                    var fileName = $"{transactionId}_{licensePlateNumber}_{(recognitionResult.inDirection ? "in" : "out")}.jpg";
                    fullImgPath = FTPController.Instance.UploadFile(recognitionResult.fullImgPath, directory, fileName);
                    fullImg = Image.FromFile(recognitionResult.fullImgPath);

                    fullImgLocalPathEx = Path.Combine(WebServerHelper.BaseDirectory, recognitionResult.fullImgPath);
                }

                if (recognitionResult.plateImgPath != null)
                {
                    var directory = $"Snapshot/{DateTime.Now:yyyy-MM-dd}/{recognitionResult.cameraId}";

                    var fileName = $"{transactionId}_{licensePlateNumber}_p_{(recognitionResult.inDirection ? "in" : "out")}.jpg";
                    plateImgPath = FTPController.Instance.UploadFile(recognitionResult.plateImgPath, directory, fileName);
                    plateImg = Image.FromFile(recognitionResult.plateImgPath);
                }

                if (recognitionResult.fullImgPathEx != null && recognitionResult.fullImgPathEx.Length > 0)
                {
                    var iExtend = 0;
                    var paths = new List<string>();
                    foreach (var imgExPath in recognitionResult.fullImgPathEx.Split(','))
                    {
                        if (imgExPath.Length == 0)
                        {
                            continue;
                        }

                        var directory = $"Snapshot/{DateTime.Now:yyyy-MM-dd}/{recognitionResult.cameraId}";

                        var fileName = $"{transactionId}_{licensePlateNumber}_{(recognitionResult.inDirection ? "in" : "out")}_{(iExtend++)}.jpg";
                        var pathCloud = FTPController.Instance.UploadFile(imgExPath, directory, fileName);
                        paths.Add(WebServerHelper.GetShortFTPImagePath(pathCloud));
                    }

                    fullImgPathEx = string.Join(",", paths);
                }

                if (fullImgPath != null)
                {
                    fullImgPath = WebServerHelper.GetShortFTPImagePath(fullImgPath);
                }

                if (plateImgPath != null)
                {
                    plateImgPath = WebServerHelper.GetShortFTPImagePath(plateImgPath);
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }

            return new Tuple<Image, Image, string, string, string, string>(fullImg, plateImg, fullImgPath, plateImgPath, fullImgPathEx, fullImgLocalPathEx);
        }

        #endregion

        #region Record

        /// <summary>
        /// Chooses local or network-drive record storage for today's date; the network path can
        /// throw when the drive can't be connected.
        /// </summary>
        public string GetRecordFilePath(string transactionId, int camId, bool inDirection)
        {
            return Setting.IsRecordLocalStorage ? GetLocalRecordFilePath(transactionId, camId, DateTime.Now, inDirection) : GetNetworkRecordFilePath(transactionId, camId, DateTime.Now, inDirection);
        }

        /// <summary>
        /// Exports of a camera go to its record folder of today; null when the record storage
        /// cannot be reached.
        /// </summary>
        public string GetExportVideoPath(int camId)
        {
            try
            {
                // A null transaction id makes the path builders return the camera folder instead
                // of a file path.
                return GetRecordFilePath(null, camId, true);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Same root choice as for images: with no configured record partitions, the base
        /// directory's drive through GetStorageLocalDataRootDir or the base directory itself;
        /// otherwise the first configured partition.
        /// </summary>
        private string GetLocalRecordFilePath(string transactionId, int camId, DateTime dateTime, bool inDirection)
        {
            var localFilePathRootDir = string.Empty;
            if (Setting.StorageLocalRecordDataPartitions == null || Setting.StorageLocalRecordDataPartitions.Count == 0)
            {
                var currentDir = AppDomain.CurrentDomain.BaseDirectory;
                var partitionName = GetPartitionName(currentDir);
                if (partitionName == null)
                {
                    return GetLocalRecordFilePath(AppDomain.CurrentDomain.BaseDirectory, transactionId, camId, dateTime, inDirection);
                }
                else
                {
                    var rootPath = WebServerHelper.GetStorageLocalDataRootDir(partitionName);
                    return GetLocalRecordFilePath(rootPath, transactionId, camId, dateTime, inDirection);
                }
            }

            if (Setting.StorageLocalRecordDataPartitions.Count == 1)
            {
                var storageRootDir = WebServerHelper.GetStorageLocalDataRootDir(Setting.StorageLocalRecordDataPartitions[0]);
                return GetLocalRecordFilePath(storageRootDir, transactionId, camId, dateTime, inDirection);
            }

            var firstPartition = Setting.StorageLocalRecordDataPartitions[0];
            localFilePathRootDir = WebServerHelper.GetStorageLocalDataRootDir(firstPartition);
            return GetLocalRecordFilePath(localFilePathRootDir, transactionId, camId, dateTime, inDirection);
        }

        /// <summary>
        /// Returns the text up to and including the first colon, for example "C:" from "C:\app\",
        /// or null when the path has no colon.
        /// </summary>
        private string GetPartitionName(string fullPath)
        {
            var idx = fullPath.IndexOf(':');
            if (idx == -1)
            {
                return null;
            }

            return fullPath.Substring(0, idx + 1);
        }

        /// <summary>
        /// Builds &lt;root&gt;\records\&lt;dd_MM_yyyy&gt;\&lt;camId&gt;, creating each level. With
        /// a transaction id it returns in_&lt;id&gt;.mp4 or out_&lt;id&gt;.mp4 in that folder
        /// without creating the file; without one it returns the folder itself.
        /// </summary>
        private string GetLocalRecordFilePath(string partitionRootPath, string transactionId, int camId, DateTime dateTime, bool inDirection)
        {
            var newPath = Path.Combine(partitionRootPath, "records");
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            newPath = Path.Combine(newPath, dateTime.ToString(dateDirFormat));
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            newPath = Path.Combine(newPath, camId.ToString());
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            if (!string.IsNullOrEmpty(transactionId))
            {
                return Path.Combine(newPath, (inDirection ? "in_" : "out_") + transactionId + recordFileNameExt);
            }

            return newPath;
        }

        /// <summary>
        /// Same layout as the local record path but under &lt;network
        /// drive&gt;\ObdeNix_ALPR_Data\records. ConnectNetworkStorage without isLog rethrows a
        /// connect failure, which reaches the caller.
        /// </summary>
        private string GetNetworkRecordFilePath(string transactionId, int camId, DateTime dateTime, bool inDirection)
        {
            ConnectNetworkStorage();
            // Both callers reach this only when IsRecordLocalStorage is false, and in that mode
            // the call above has set _netWorkStorage.
            var driveName = _netWorkStorage.DriveName;

            var newPath = Path.Combine(driveName + Path.DirectorySeparatorChar, "ObdeNix_ALPR_Data", "records");
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            newPath = Path.Combine(newPath, dateTime.ToString(dateDirFormat));
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            newPath = Path.Combine(newPath, camId.ToString());
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            if (!string.IsNullOrEmpty(transactionId))
            {
                return Path.Combine(newPath, (inDirection ? "in_" : "out_") + transactionId + recordFileNameExt);
            }

            return newPath;
        }

        /// <summary>
        /// Returns the minute file for a camera recording, &lt;camera
        /// folder&gt;\&lt;hour&gt;\vid_&lt;minute&gt;.nit with no zero padding, so 14:05 gives
        /// 14\vid_5.nit. recordPath receives the camera folder before the hour level is added.
        /// </summary>
        public string GetRecordCameraFilePath(int camId, DateTime recordTime, out string recordPath)
        {
            recordPath = null;
            var newPath = Setting.IsRecordLocalStorage ? GetLocalRecordFilePath(null, camId, recordTime, true) : GetNetworkRecordFilePath(null, camId, recordTime, true);
            recordPath = newPath;

            newPath = Path.Combine(newPath, recordTime.Hour.ToString());
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            return Path.Combine(newPath, $"vid_{recordTime.Minute}.nit");
        }

        #endregion

        #region Bookmark Video

        /// <summary>
        /// Creates and returns &lt;root&gt;\ObdeNix_ALPR_Data\bookmarks; the separator is appended
        /// so a bare drive such as "D:" becomes a root instead of a drive-relative path.
        /// </summary>
        public string CreateBookmarkDir(string partitionRootPath)
        {
            var newPath = Path.Combine(partitionRootPath + Path.DirectorySeparatorChar, "ObdeNix_ALPR_Data");
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            newPath = Path.Combine(newPath, "bookmarks");
            if (!Directory.Exists(newPath))
            {
                Directory.CreateDirectory(newPath);
            }

            return newPath;
        }

        /// <summary>
        /// Copies the per-minute .nit files of a bookmark's time span from a record folder into the
        /// bookmark folder, keeping the hour subfolders. The date comes from newDirPath through
        /// CreateBookmarkStoragePath, and the hour and minute from each file's folder and name.
        /// Each copied file's size is subtracted from the cached free space of partitionRootPath.
        /// </summary>
        public void CopyRecordDataToBookmarkStorage(string partitionRootPath, string oldDirPath, string newDirPath, DateTime fromTime, DateTime toTime)
        {
            // Both separators are normalized first because CreateBookmarkStoragePath splits on the
            // platform separator only.
            oldDirPath = oldDirPath.Replace("/", Path.DirectorySeparatorChar.ToString()).Replace("\\", Path.DirectorySeparatorChar.ToString());
            newDirPath = newDirPath.Replace("/", Path.DirectorySeparatorChar.ToString()).Replace("\\", Path.DirectorySeparatorChar.ToString());
            int year;
            int month;
            int day;
            CreateBookmarkStoragePath(newDirPath, out year, out month, out day);

            // The window is widened to whole minutes: 10:15:30 to 10:20:10 becomes 10:15:00 to
            // 10:20:59, so vid_15 through vid_20 in folder 10 are copied and vid_21 is not.
            var fromDateTime = new DateTime(fromTime.Year, fromTime.Month, fromTime.Day, fromTime.Hour, fromTime.Minute, 0);
            var toDateTime = new DateTime(toTime.Year, toTime.Month, toTime.Day, toTime.Hour, toTime.Minute, 59);

            var files = Directory.GetFiles(oldDirPath, "*.*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                var fileInfo = new FileInfo(file);
                // Only files named vid_<n>.nit inside a folder named by a number are considered,
                // and that folder number is taken as the hour.
                if (!fileInfo.Name.StartsWith("vid_") || !fileInfo.Name.EndsWith(".nit") || !int.TryParse(fileInfo.Directory.Name, out var hour))
                {
                    continue;
                }

                var desDirPath = Path.Combine(newDirPath, fileInfo.Directory.Name);
                if (!int.TryParse(fileInfo.Name.Replace("vid_", "").Replace(".nit", ""), out var minute))
                {
                    continue;
                }

                var dateTime = new DateTime(year, month, day, hour, minute, 0);
                if (dateTime < fromDateTime || dateTime > toDateTime)
                {
                    continue;
                }

                if (!Directory.Exists(desDirPath))
                {
                    Directory.CreateDirectory(desDirPath);
                }

                var desFilePath = Path.Combine(desDirPath, fileInfo.Name);
                // Existing files at the destination are overwritten, so copying the same span
                // twice doesn't fail.
                File.Copy(fileInfo.FullName, desFilePath, true);

                // The value is bytes divided by 1024^3; a 1,073,741,824-byte file subtracts 1 from
                // the cached free GB.
                var totalMB = (float)fileInfo.Length / (1024 * 1024 * 1024);
                UpdatePartitionFreeSize2(partitionRootPath, totalMB);
            }
        }

        /// <summary>
        /// Creates every folder from index 3 onward. The folder two above the last segment must be a
        /// dd_MM_yyyy folder, and its date is returned. Otherwise, or with fewer than 3 parts, it
        /// throws.
        /// </summary>
        private void CreateBookmarkStoragePath(string path, out int year, out int month, out int day)
        {
            year = 0;
            month = 0;
            day = 0;

            var parts = path.Split(Path.DirectorySeparatorChar);
            if (parts.Length < 3)
            {
                throw new Exception($"{path} invalid");
            }

            var currentPath = string.Empty;
            for (var i = 0; i < parts.Length; i++)
            {
                if (i == 0)
                {
                    // Part 0 is the drive, such as "D:", so a separator is added to start from its
                    // root; parts 1 and 2 are joined but never created.
                    currentPath = parts[i] + Path.DirectorySeparatorChar;
                    continue;
                }

                if (i < 3)
                {
                    currentPath = Path.Combine(currentPath, parts[i]);
                    continue;
                }

                // For D:\ObdeNix_ALPR_Data\bookmarks\<date>\<id>\<camera> the date, id and camera
                // folders are created if missing, and parts[3], third from the end, is the date
                // that gets parsed.
                currentPath = Path.Combine(currentPath, parts[i]);
                if (!Directory.Exists(currentPath))
                {
                    Directory.CreateDirectory(currentPath);
                }
            }

            if (parts[parts.Length - 3].ConvertStringToDateTime(dateDirFormat, out var dateTime))
            {
                year = dateTime.Year;
                month = dateTime.Month;
                day = dateTime.Day;
            }
            else
            {
                throw new Exception($"{path} invalid");
            }
        }

        /// <summary>
        /// Deletes &lt;root&gt;\ObdeNix_ALPR_Data\bookmarks\&lt;date&gt;\&lt;id&gt; on every
        /// partition where it exists, then credits the freed GB back to the cache.
        /// </summary>
        public void DeleteBookmarkRecordData(Guid id, DateTime fromTime)
        {
            // The date folder name comes from fromTime's calendar date.
            var fromDir = fromTime.ToString(dateDirFormat);

            var partitions = GetPartitions();
            // Record folders that are no drive root (no drive letters) hold their own bookmarks.
            partitions.AddRange((Setting.StorageLocalRecordDataPartitions ?? new List<string>()).Where(x => partitions.All(p => p.PartitionRootPath != x)).Select(x => new PartitionInfo { PartitionRootPath = x }));
            foreach (var partition in partitions)
            {
                // Same layout as CreateBookmarkDir plus <date>\<bookmark id>; the separator is
                // appended so bare drive roots resolve from their root.
                var dirPath = Path.Combine(partition.PartitionRootPath + Path.DirectorySeparatorChar, "ObdeNix_ALPR_Data", "bookmarks", fromDir, id.ToString());

                if (!Directory.Exists(dirPath))
                {
                    continue;
                }

                var dirInfo = new DirectoryInfo(dirPath);
                var dirSize = GetDirSize(dirInfo);
                // An empty or unreadable folder is left in place.
                if (dirSize == 0)
                {
                    continue;
                }

                try
                {
                    // The bookmark folder's own time record is removed first, then each camera
                    // subfolder's, before any files are deleted.
                    if (RecordCameraViewModel.Instance.DeleteTimeRecord(dirPath, fromTime.Year))
                    {
                        Global.WriteLog("Xoa bookmark time record " + dirPath);
                    }

                    foreach (var subDir in dirInfo.EnumerateDirectories())
                    {
                        RecordCameraViewModel.Instance.DeleteTimeRecord(subDir.FullName, fromTime.Year);
                        subDir.Delete(true);
                    }

                    foreach (var fileInfo in dirInfo.EnumerateFiles())
                    {
                        fileInfo.Delete();
                    }

                    dirInfo.Delete();
                    Global.WriteLog("Xoa du lieu thu muc " + dirPath);

                    var freeGB = dirSize / (1024f * 1024 * 1024);
                    // Only the cache is credited here, through the float overload that adds: a
                    // 3,221,225,472-byte folder adds 3 GB. Roots added above that aren't cached
                    // partitions change nothing.
                    UpdatePartitionFreeSize(partition.PartitionRootPath, freeGB);
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
            }
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Created on first read with the storage config file name, which is also when the
        /// constructor's network-drive connection attempt runs.
        /// </summary>
        public static StorageRecordSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StorageRecordSettingViewModel(LocalConfigurationHelper.StorageRecordConfigFileName);
                }

                return _instance;
            }
        }

        #endregion
    }
}
