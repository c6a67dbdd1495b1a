/*
 * Holds a bookmark over a time range for a set of cameras. Its copy and clone helpers give each
 * copy its own camera id list.
 */
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.Playback
{
    public class PlaybackBookmarkModel
    {
        public Guid Id { get; set; } = Guid.Empty;

        public List<int> CameraIds { get; set; } = new List<int>();

        public DateTime FromTime { get; set; } 

        public DateTime ToTime { get; set; }

        public string Content { get; set; }

        public bool IsTimeRecordDeleted { get;set; }

        /// <summary>
        /// Copies every field except Id. CameraIds is replaced with a fresh list, so later edits to
        /// one bookmark's cameras do not reach the other.
        /// </summary>
        public void CopyFrom(PlaybackBookmarkModel src)
        {
            FromTime = src.FromTime;
            ToTime = src.ToTime;
            Content = src.Content;
            IsTimeRecordDeleted = src.IsTimeRecordDeleted;
            CameraIds = new List<int>();
            foreach(var c in src.CameraIds)
            {
                CameraIds.Add(c);
            }
        }

        public PlaybackBookmarkModel Clone()
        {
            var newItem = new PlaybackBookmarkModel();
            newItem.CopyFrom(this);
            // Id is set here because CopyFrom skips it, so only a clone keeps the source's
            // identity.
            newItem.Id = this.Id;
            return newItem;
        }
    }
}
