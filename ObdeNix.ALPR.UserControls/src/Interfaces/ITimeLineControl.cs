/*
 * Declares one time-line row bound to a camera. SetCamera binds the camera, LoadTimeRecord fills
 * TimeRecords for a playback date, SetPos places and sizes the row, and DrawTimeRecord paints it
 * at a given y inside a paint event. The playback members take position, speed, stop and reset
 * signals from the player. The read-only flags report the disabled, error and running states.
 */
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Record;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// One camera row of the playback time line.
    /// </summary>
    public interface ITimeLineControl
    {
        Camera Camera { get; }

        List<TimeRecordInfoModel> TimeRecords { get; }

        int Height { get; }

        Point Location { get; }

        bool IsDisabled { get; }

        bool IsError { get; }

        bool IsRunning { get; }

        bool HasRecordDataAtPBTime(int playbackTime);

        void LoadTimeRecord(DateTime playbackDate);

        void SetCamera(Camera camera);

        void SetPos(Point location, int width, int height);

        void DrawTimeRecord(PaintEventArgs e, int y);

        void ResetPlayback();

        void StopPlayback();

        void UpdatePlayback(LanbeRio.PlaybackCameraInfoCS playbackCameraInfo, bool isPlaying);

        void UpdatePlaybackSpeed(float speed);
    }
}
