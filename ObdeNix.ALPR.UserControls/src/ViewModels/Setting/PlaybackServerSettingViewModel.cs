/*
 * Keeps the list of playback servers in an encrypted settings file, using the shared settings base
 * class, and builds the combo box entries for choosing one. Insert, update and delete change the
 * in-memory Setting object and then rewrite the whole file with SaveSettingForce. None of them
 * runs the change check or the SettingChanged call.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Forms;
using ConfigurationHelper = ObdeNix.ALPR.UserControls.Helpers.LocalConfigurationHelper;
using GlobalUlti;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Setting;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Properties;
using System;
using ObdeNix.ALPR.UserControls.Models.Playback;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class PlaybackServerSettingViewModel : BaseSettingViewModel<PlaybackServerSetting>
    {
        private const bool isEncryptData = true;
        private static PlaybackServerSettingViewModel _instance;
        public static PlaybackServerSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new PlaybackServerSettingViewModel(ConfigurationHelper.PlaybackServerConfigFileName);
                return _instance;
            }
        }

        public PlaybackServerSettingViewModel(string configFileName) : base(configFileName, true)
        {
        }

        protected override void SettingChanged(PlaybackServerSetting oldSetting)
        {

        }

        /// <summary>
        /// The first entry is always the local choice, keyed by Guid.Empty and without icons. Each
        /// stored server follows in list order, with edit and delete icons wired to the given
        /// callbacks.
        /// </summary>
        public List<ComboboxItemEx<Guid>> GetPlaybackServerList(Action<object> editClick, Action<object> deleteClick)
        {
            List<ComboboxItemEx<Guid>> result = new List<ComboboxItemEx<Guid>>();
            result.Add(new ComboboxItemEx<Guid>(Guid.Empty, StringResources.Find("PLAYBACK_LOCAL")));
            foreach (var pbServer in Setting.PlaybackServers)
            {
                ComboboxItemEx<Guid> item = new ComboboxItemEx<Guid>(pbServer.Id, pbServer.ServerName);
                item.Icon1 = Resources.edit_favorite_view;
                item.Icon2 = Resources.delete_icon;
                item.Icon1Click = editClick;
                item.Icon2Click = deleteClick;
                result.Add(item);
            }
            return result;
        }

        public PlaybackServerInfoModel FindPbServerById(Guid id)
        {
            return Setting.PlaybackServers.Find(x => x.Id == id);
        }

        public int FindPbServerIndexById(Guid id)
        {
            // Returns -1 when no server has the id; FindPbServerById returns null in that case.
            return Setting.PlaybackServers.FindIndex(x => x.Id == id);
        }

        /// <summary>
        /// Guid.Empty for an empty list is the same id as the local entry in GetPlaybackServerList.
        /// </summary>
        public Guid FindLastPbServerId()
        {
            if (Setting.PlaybackServers.Count == 0)
                return Guid.Empty;

            return Setting.PlaybackServers[Setting.PlaybackServers.Count - 1].Id;
        }

        /// <summary>
        /// Always returns true. The result of SaveSettingForce is dropped, so a failed write shows
        /// only as an error notification. The object is stored by reference.
        /// </summary>
        public bool InsertPBServer(PlaybackServerInfoModel pbServer)
        {
            Setting.PlaybackServers.Add(pbServer);

            SaveSettingForce();
            return true;
        }

        /// <summary>
        /// Copies the fields into the stored object so existing references stay valid. An unknown
        /// id changes nothing and writes nothing, but still returns true.
        /// </summary>
        public bool UpdatePBServer(PlaybackServerInfoModel pbServer)
        {
            var existingPbServer = FindPbServerById(pbServer.Id);
            if (existingPbServer != null)
            {
                existingPbServer.CopyFrom(pbServer);

                SaveSettingForce();
            }
            return true;
        }

        public bool DeletePBServer(Guid id)
        {
            // Removes every server with this id and rewrites the file even when none matched.
            Setting.PlaybackServers.RemoveAll(x => x.Id == id);

            SaveSettingForce();

            return true;
        }
    }
}
