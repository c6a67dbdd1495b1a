/*
 * Remembers which camera each display channel showed in live and playback view, as a list of
 * channel entries saved to an encrypted local configuration file. The list is loaded once in the
 * constructor, and every read or change happens under one lock object. Changes are written
 * straight back through SaveChannelSetting, which also drops duplicate camera entries. When
 * Global.IsVMS is set, nothing is read from or written to the file and changes return early, so
 * lookups see only an empty list.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigurationHelper = ObdeNix.ALPR.UserControls.Helpers.LocalConfigurationHelper;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class ChannelSettingViewModel
    {
        private List<ChannelLocalConfig> _channelLocalSettings;
        private const bool isEncryptData = true;
        private static ChannelSettingViewModel _instance;
        private object lockCS = new object();
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ChannelSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ChannelSettingViewModel();
                return _instance;
            }
        }

        public ChannelSettingViewModel()
        {
            LoadChannelSetting();
        }

        /// <summary>
        /// Only LIVE and PLAYBACK assignments are stored. An existing entry for the channel and
        /// view mode gets the new camera and is moved to the end of the list, which makes it win
        /// the duplicate pass in SaveChannelSetting.
        /// </summary>
        public void SetChannelCameraId(int channelIndex, int cameraId, VIEW_MODE_ENUM viewMode)
        {            
            if(Global.IsVMS
                || (viewMode!= VIEW_MODE_ENUM.LIVE &&
                    viewMode!= VIEW_MODE_ENUM.PLAYBACK)) 
                return;

            // Monitor locks are reentrant, so SaveChannelSetting taking lockCS again on this
            // thread does not block.
            lock(lockCS)
            {
                var curChannelCamera = _channelLocalSettings.Find(x => x.ChannelIndex == channelIndex && x.ViewMode == (int)viewMode);
                if (curChannelCamera != null)
                {
                    curChannelCamera.CameraId = cameraId;
                    // Example: a LIVE list [ch1→cam5, ch2→cam7] becomes [ch1→cam5, ch2→cam5] when
                    // cam5 is assigned to ch2. The save reverses it and keeps ch2→cam5, dropping
                    // ch1's entry, so a camera stays on one channel per view mode.
                    _channelLocalSettings.Remove(curChannelCamera);
                    _channelLocalSettings.Add(curChannelCamera);

                    SaveChannelSetting();
                }
                else
                {
                    curChannelCamera = new ChannelLocalConfig();
                    curChannelCamera.CameraId = cameraId;
                    curChannelCamera.ChannelIndex = channelIndex;
                    curChannelCamera.ViewMode = (int)viewMode;

                    _channelLocalSettings.Add(curChannelCamera);

                    SaveChannelSetting();
                }
            }
        }

        /// <summary>
        /// Only live entries are removed. The entry is matched by channel and view mode alone;
        /// cameraId takes no part in the match.
        /// </summary>
        public void RemoveChannelCameraId(int channelIndex, int cameraId, VIEW_MODE_ENUM viewMode)
        {
            if (Global.IsVMS || viewMode != VIEW_MODE_ENUM.LIVE) return;

            lock(lockCS)
            {
                var curChannelCamera = _channelLocalSettings.Find(x => x.ChannelIndex == channelIndex && x.ViewMode == (int)viewMode);
                if (curChannelCamera != null)
                {
                    _channelLocalSettings.Remove(curChannelCamera);
                    SaveChannelSetting();
                }
            }
        }

        /// <summary>
        /// Returns -1 for any view mode other than LIVE and when the channel has no stored entry,
        /// so callers must treat -1 as no camera.
        /// </summary>
        public int GetChannelCameraId(int channelIndex, VIEW_MODE_ENUM viewMode)
        {
            if (viewMode != VIEW_MODE_ENUM.LIVE)
                return -1;

            lock(lockCS)
            {
                var curChannel = _channelLocalSettings.Find(x => x.ChannelIndex == channelIndex && x.ViewMode == (int)viewMode);
                if (curChannel == null)
                    return -1;

                return curChannel.CameraId;
            }
        }

        /// <summary>
        /// Returns a new list, so callers can iterate it outside the lock, but its elements are the
        /// stored entries themselves. Works for any view mode, including PLAYBACK.
        /// </summary>
        public List<ChannelLocalConfig> GetChannelCameraIdsByViewMode(VIEW_MODE_ENUM viewMode)
        {
            lock(lockCS)
            {
                return _channelLocalSettings.Where(x => x.ViewMode == (int)viewMode).ToList();
            }
        }

        /// <summary>
        /// Failures are shown through Notification and not rethrown, so a failed write leaves the
        /// in-memory list changed but unsaved.
        /// </summary>
        private void SaveChannelSetting()
        {
            if (Global.IsVMS) return;
            try
            {
                lock (lockCS)
                {
                    if (_channelLocalSettings == null)
                    {
                        LoadChannelSetting();
                    }

                    var oldChannelSettings = new List<ChannelLocalConfig>();
                    // Reversing puts the most recently added entries first, and Distinct keeps the
                    // first item of each equal group, so the newest entry per camera and view mode
                    // survives. The saved list keeps this reversed order.
                    for (int i = _channelLocalSettings.Count - 1; i >= 0; i--)
                    {
                        oldChannelSettings.Add(_channelLocalSettings[i]);
                    }

                    _channelLocalSettings = oldChannelSettings.Distinct(new DistinctChannelItemComparer()).ToList();

                    ConfigurationHelper.SaveConfigurationData(_channelLocalSettings, ConfigurationHelper.ChannelConfigFileName, true);
                }
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);
            }   
        }

        /// <summary>
        /// Loads the file only while the list is still null. Every branch leaves the list non-null,
        /// falling back to an empty list on VMS or after a failed or empty load.
        /// </summary>
        private void LoadChannelSetting()
        {
            if(Global.IsVMS)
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
                        if (_channelLocalSettings == null)
                            _channelLocalSettings = ConfigurationHelper.LoadConfigurationData<List<ChannelLocalConfig>>(ConfigurationHelper.ChannelConfigFileName, true);
                    }
                catch (Exception ex)
                {
                        GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalSettingViewModel", 6);

                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                        if (_channelLocalSettings == null)
                            _channelLocalSettings = new List<ChannelLocalConfig>();
                    }
                }
            }
        }

        /// <summary>
        /// Treats two entries as equal when they share camera and view mode, whatever their
        /// channel. The XOR hash uses only those two fields, so equal entries always hash alike.
        /// </summary>
        private class DistinctChannelItemComparer : IEqualityComparer<ChannelLocalConfig>
        {
            public bool Equals(ChannelLocalConfig x, ChannelLocalConfig y)
            {
                return x.CameraId == y.CameraId && x.ViewMode == y.ViewMode;
            }

            public int GetHashCode(ChannelLocalConfig obj)
            {
                return obj.CameraId.GetHashCode() ^ obj.ViewMode.GetHashCode();
            }
        }
    }
}
