/*
 * Keeps the list of playback servers behind the shared setting interface. Copying clones each
 * server, and the change check compares servers by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Playback;

namespace ObdeNix.ALPR.UserControls.Models.Setting
{
    public class PlaybackServerSetting : IBaseSettingModel
    {
        public List<PlaybackServerInfoModel> PlaybackServers { get; set; } = new List<PlaybackServerInfoModel>();

        /// <summary>
        /// Clears this list and refills it with clones, so no server object is shared with the
        /// source.
        /// </summary>
        public void CopyFrom(object obj)
        {
            var src = (obj as PlaybackServerSetting);
            this.PlaybackServers.Clear();
            foreach(var m in src.PlaybackServers)
            {
                PlaybackServers.Add(m.Clone());
            }
        }

        /// <summary>
        /// A different count returns true. Otherwise servers are compared pairwise through
        /// IsChanged, which ignores Id, so two lists that differ only in ids count as unchanged.
        /// </summary>
        public bool IsChanged(object obj)
        {
            var src = (obj as PlaybackServerSetting);

            if (src.PlaybackServers.Count != this.PlaybackServers.Count)
            {
                return true;
            }
            for(int i = 0; i < PlaybackServers.Count; i ++)
            {
                if (this.PlaybackServers[i].IsChanged(src.PlaybackServers[i]))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
