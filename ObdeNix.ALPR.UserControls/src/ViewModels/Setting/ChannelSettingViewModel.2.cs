/*
 * Keeps, per view mode, which camera each display channel shows, and stores these records in an
 * encrypted local configuration file. The constructor loads the file once, and every change made
 * by SetChannelCameraId or RemoveChannelCameraId is written back at once through
 * SaveChannelSetting. In VMS mode nothing is read from or written to the file, and the list stays
 * empty. One lock guards the shared list; because C# locks can be re-entered, the public methods
 * can call the save and load helpers while already holding it.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using GlobalUlti;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class ChannelSettingViewModel
    {
        /// <summary>
        /// The same flag is passed to both save and load, so the file is read back with the setting
        /// it was written with.
        /// </summary>
        private const bool isEncryptData = true;
        private static ChannelSettingViewModel _instance;
        private object lockCS = new object();

        public ChannelSettingViewModel()
        {
            LoadChannelSetting();
        }

        public void SetChannelCameraId(int channelIndex, int cameraId, VIEW_MODE_ENUM viewMode)
        {
            // In VMS mode, or for any view mode other than LIVE and PLAYBACK, the call changes
            // nothing.
            if (Global.IsVMS || (viewMode != VIEW_MODE_ENUM.LIVE && viewMode != VIEW_MODE_ENUM.PLAYBACK)) return;

            lock (lockCS)
            {
                // A channel index and view mode pair maps to at most one record, so an existing
                // record is updated and moved to the end, where the save treats it as newest.
                var config = _channelLocalSettings.Find(x => x.ChannelIndex == channelIndex && x.ViewMode == (int)viewMode);
                if (config != null)
                {
                    config.CameraId = cameraId;
                    _channelLocalSettings.Remove(config);
                    _channelLocalSettings.Add(config);
                    SaveChannelSetting();
                }
                else
                {
                    config = new ChannelLocalConfig();
                    config.CameraId = cameraId;
                    config.ChannelIndex = channelIndex;
                    config.ViewMode = (int)viewMode;
                    _channelLocalSettings.Add(config);
                    SaveChannelSetting();
                }
            }
        }

        public void RemoveChannelCameraId(int channelIndex, int cameraId, VIEW_MODE_ENUM viewMode)
        {
            // Only LIVE records can be removed here, and VMS mode leaves the list untouched.
            if (Global.IsVMS || viewMode != VIEW_MODE_ENUM.LIVE) return;

            lock (lockCS)
            {
                var config = _channelLocalSettings.Find(x => x.ChannelIndex == channelIndex && x.ViewMode == (int)viewMode);
                if (config != null)
                {
                    _channelLocalSettings.Remove(config);
                    SaveChannelSetting();
                }
            }
        }

        public int GetChannelCameraId(int channelIndex, VIEW_MODE_ENUM viewMode)
        {
            // Returns -1 for every mode but LIVE, so PLAYBACK records are reachable only through
            // GetChannelCameraIdsByViewMode. It also returns -1 when the channel has no record.
            if (viewMode != VIEW_MODE_ENUM.LIVE) return -1;

            lock (lockCS)
            {
                var config = _channelLocalSettings.Find(x => x.ChannelIndex == channelIndex && x.ViewMode == (int) viewMode);
                if (config == null) return -1;
                return config.CameraId;
            }
        }

        public List<ChannelLocalConfig> GetChannelCameraIdsByViewMode(VIEW_MODE_ENUM viewMode)
        {
            lock (lockCS)
            {
                // The returned list is separate from the stored one, but it holds the same record
                // objects.
                return _channelLocalSettings.Where(x => x.ViewMode == (int)viewMode).ToList();
            }
        }

        #region Persist Channel CameraId to LocalStroage
        /// <summary>
        /// Stays null until LoadChannelSetting runs. The order of its entries decides which
        /// duplicate survives a save.
        /// </summary>
        private List<ChannelLocalConfig> _channelLocalSettings;
        private void SaveChannelSetting()
        {
            if (Global.IsVMS) return;
            try
            {
                lock (lockCS)
                {
                    // Guards against a save that runs before any load has filled the list.
                    if (_channelLocalSettings == null)
                        LoadChannelSetting();
                    var newList = new List<ChannelLocalConfig>();
                    // Reverses the list so that the most recently appended record comes first.
                    for (int i = _channelLocalSettings.Count - 1; i >= 0; i--)
                    {
                        newList.Add(_channelLocalSettings[i]);
                    }
                    // Distinct keeps the first record of each camera and view mode pair and
                    // ignores the channel. For example, if channel 0 shows camera 5 in LIVE and
                    // channel 1 is then set to camera 5 in LIVE, channel 1's record comes first
                    // after the reversal and channel 0's record is dropped. The in-memory list
                    // then stays in reversed order until the next save.
                    _channelLocalSettings = newList.Distinct(new DistinctChannelItemComparer()).ToList();
                    LocalConfigurationHelper.SaveConfigurationData(_channelLocalSettings, LocalConfigurationHelper.ChannelConfigFileName, isEncryptData);
                }
            }
            catch (Exception ex)
            {
                // A failed save is reported to the user and does not propagate; the in-memory list
                // keeps its changes.
                Notification.ErrorInvoke(ex, 5000);
            }
        }

        private void LoadChannelSetting()
        {
            if (Global.IsVMS)
            {
                lock (lockCS)
                {
                    if (_channelLocalSettings == null)
                        _channelLocalSettings = new List<ChannelLocalConfig>();
                }
            }
            else
            {
                lock (lockCS)
                {
                    try
                    {
                        // The file is loaded only once, and later calls return early. The finally
                        // block still runs on this return.
                        if (_channelLocalSettings != null) return;
                        _channelLocalSettings = LocalConfigurationHelper.LoadConfigurationData<List<ChannelLocalConfig>>(LocalConfigurationHelper.ChannelConfigFileName, isEncryptData);
                    }
                    catch (Exception ex)
                    {
                        UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalSettingViewModel", 6);
                        Notification.ErrorInvoke(ex, 5000);
                    }
                    finally
                    {
                        // Whether the file is missing, returns null or throws, the list ends up
                        // non-null, so callers never need a null check.
                        if (_channelLocalSettings == null)
                        {
                            _channelLocalSettings = new List<ChannelLocalConfig>();
                        }
                    }
                }
            }
        }

        private class DistinctChannelItemComparer : IEqualityComparer<ChannelLocalConfig>
        {
            public bool Equals(ChannelLocalConfig x, ChannelLocalConfig y)
            {
                // Records count as equal when camera and view mode match, whatever their channel
                // index, so one camera appears on at most one channel per view mode.
                return x.CameraId == y.CameraId && x.ViewMode == y.ViewMode;
            }

            public int GetHashCode(ChannelLocalConfig obj)
            {
                // XOR of the two fields that Equals compares, so equal records get equal hashes.
                return obj.CameraId.GetHashCode() ^ obj.ViewMode.GetHashCode();
            }
        }

        public static ChannelSettingViewModel Instance
        {
            get
            {
                // Created on first access, which triggers the file load in the constructor.
                if (_instance == null)
                {
                    _instance = new ChannelSettingViewModel();
                }
                return _instance;
            }
        }
        #endregion
    }
}
