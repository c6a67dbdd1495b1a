/*
 * Manages the list of playback servers held in an encrypted setting file, through a base settings
 * view model that supplies the Setting object and the save call. The list can be offered as
 * combobox items, always headed by a fixed local playback entry, and servers can be looked up by
 * id. Each insert, update and delete writes the whole setting straight back to the file.
 */
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class PlaybackServerSettingViewModel : BaseSettingViewModel<PlaybackServerSetting>
    {
        private const bool isEncryptData = true;
        private static PlaybackServerSettingViewModel _instance;
        /// <summary>
        /// Passes the configuration file name and the encryption flag to the base class, which
        /// handles loading and saving.
        /// </summary>
        public PlaybackServerSettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {
        }

        /// <summary>
        /// Left empty: a change to this setting triggers no further action here.
        /// </summary>
        protected override void SettingChanged(PlaybackServerSetting oldSetting)
        {
        }

        #region PlaybackServer Config
        /// <summary>
        /// The first item uses Guid.Empty for local playback and has no icons, so each server's
        /// combobox position is its list index plus one. Every server item gets edit and delete
        /// icons wired to the given callbacks.
        /// </summary>
        public List<ComboboxItemEx<Guid>> GetPlaybackServerList(Action<object> editClick, Action<object> deleteClick)
        {
            var comboboxItemExes = new List<ComboboxItemEx<Guid>>();
            comboboxItemExes.Add(new ComboboxItemEx<Guid>(Guid.Empty, StringResources.Find("PLAYBACK_LOCAL")));
            foreach (var pbServer in Setting.PlaybackServers)
            {
                var comboboxItemEx = new ComboboxItemEx<Guid>(pbServer.Id, pbServer.ServerName);
                comboboxItemEx.Icon1 = Resources.edit_favorite_view;
                comboboxItemEx.Icon2 = Resources.delete_icon;
                comboboxItemEx.Icon1Click = editClick;
                comboboxItemEx.Icon2Click = deleteClick;
                comboboxItemExes.Add(comboboxItemEx);
            }
            return comboboxItemExes;
        }

        public PlaybackServerInfoModel FindPbServerById(Guid id)
        {
            // Returns null when no server has the id.
            return Setting.PlaybackServers.Find(x => x.Id == id);
        }

        public int FindPbServerIndexById(Guid id)
        {
            // Returns -1 when no server has the id.
            return Setting.PlaybackServers.FindIndex(x => x.Id == id);
        }

        public Guid FindLastPbServerId()
        {
            // An empty list yields Guid.Empty, the same id the local playback entry uses.
            if (Setting.PlaybackServers.Count == 0) return Guid.Empty;
            return Setting.PlaybackServers[Setting.PlaybackServers.Count - 1].Id;
        }

        /// <summary>
        /// Duplicate ids are not checked, and the result is always true.
        /// </summary>
        public bool InsertPBServer(PlaybackServerInfoModel pbServer)
        {
            Setting.PlaybackServers.Add(pbServer);
            SaveSettingForce();
            return true;
        }
        
        public bool UpdatePBServer(PlaybackServerInfoModel pbServer)
        {
            var pbServerInCfg = FindPbServerById(pbServer.Id);
            if (pbServerInCfg != null)
            {
                // Copies the values into the stored object instead of replacing it, so anyone
                // holding that object sees the change. An unknown id changes nothing, yet the
                // method still returns true.
                pbServerInCfg.CopyFrom(pbServer);
                SaveSettingForce();
            }
            return true;
        }

        public bool DeletePBServer(Guid id)
        {
            // Removes every server with the id and saves even when none matched.
            Setting.PlaybackServers.RemoveAll(x => x.Id == id);
            SaveSettingForce();
            return true;
        }
        #endregion

        /// <summary>
        /// Hides the base class Instance, so that this type is created with the playback server
        /// file name.
        /// </summary>
        public new static PlaybackServerSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlaybackServerSettingViewModel(LocalConfigurationHelper.PlaybackServerConfigFileName);
                }
                return _instance;
            }
        }
    }
}
