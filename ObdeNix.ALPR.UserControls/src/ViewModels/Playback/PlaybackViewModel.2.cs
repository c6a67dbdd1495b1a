/*
 * Holds the single playback user control and passes calls from the rest of the program to it. Open
 * and Initialize create the control lazily and place it in the main form. The forwarding methods
 * act only once it exists; otherwise they do nothing or return null. The class also provides
 * helpers that convert between clock times and seconds of the day, plus the fixed list of playback
 * speeds, and is reached through Instance.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Playback;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.ViewModels.Playback
{
    public class PlaybackViewModel
    {
        /// <summary>
        /// Created at most once and then reused, so the control keeps its state across Open calls.
        /// </summary>
        PlaybackUserControl _playbackUserControl;

        private static PlaybackViewModel _instance;

        public void Open()
        {
            Global.ViewMode = VIEW_MODE_ENUM.PLAYBACK;
            if (_playbackUserControl == null)
            {
                _playbackUserControl = new PlaybackUserControl();
            }
            // Assigned on every call, even when the control already exists, so Open always brings
            // playback back into view.
            Global.mainForm.MainContent = _playbackUserControl;
        }

        public void Initialize()
        {
            // Unlike Open, this does nothing once the control exists and never sets the view mode.
            if (_playbackUserControl != null)
                return;

            _playbackUserControl = new PlaybackUserControl();
            Global.mainForm.MainContent = _playbackUserControl;
        }

        public int ConvertTimeToTotalSeconds(DateTime time)
        {
            // The date part is ignored; e.g. 01:02:03 gives 3723 seconds.
            return time.Hour * 3600 + time.Minute * 60 + time.Second;
        }

        public int ConvertTimeToTotalSeconds(TimeSpan time)
        {
            // Days are dropped, so a span of one day and two hours gives 7200, not 93600.
            return time.Hours * 3600 + time.Minutes * 60 + time.Seconds;
        }

        public string ConvertSecondsToStringTimeFormat(int theSeconds)
        {
            // Hours are not wrapped at 24: 90000 seconds formats as 25:00:00, while 3723 formats
            // as 01:02:03.
            int hours = (theSeconds / 3600);
            int minutes = (theSeconds % 3600) / 60;
            int seconds = (theSeconds % 3600) % 60;
            return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
        }

        public TimeSpan ConvertSecondsToStringTime(int theSeconds)
        {
            int hours = (theSeconds / 3600);
            int minutes = (theSeconds % 3600) / 60;
            int seconds = (theSeconds % 3600) % 60;
            // TimeSpan folds 24 or more hours into days, e.g. 90000 seconds becomes one day and
            // one hour.
            return new TimeSpan(hours, minutes, seconds);
        }

        public void UpdateDivisionView(DIVISION_ENUM division)
        {
            if (_playbackUserControl != null)
            {
                // The division is applied to the view, then stored and saved at once; before the
                // control exists, the setting is not saved either.
                _playbackUserControl.ViewUserControl.UpdateDivision(division);
                AppSettingViewModel.Instance.Setting.PlaybackDivision = division;
                AppSettingViewModel.Instance.SaveSettingForce();
            }
        }

        public ViewUserControl GetViewUserControl()
        {
            if (_playbackUserControl == null)
                return null;

            return _playbackUserControl.GetViewUserControl();
        }

        public void UpdatePlaybackTimeFromCpp(int totalPbSec)
        {
            // Calls from playback code that arrive before the control exists are dropped.
            if (_playbackUserControl == null)
                return;

            _playbackUserControl.UpdatePlaybackTimeFromCpp(totalPbSec);
        }

        public void WaitNextPlaybackMinute(int camId, int nextMinTotalSec)
        {
            if (_playbackUserControl == null)
                return;

            _playbackUserControl.WaitNextPlaybackMinute(camId, nextMinTotalSec);
        }

        public void ResetPlayback(int camId)
        {
            if (_playbackUserControl == null)
                return;

            _playbackUserControl.ResetPlayback(camId);
        }

        public void UpdateWhenSettingChanged()
        {
            if (_playbackUserControl == null)
                return;

            _playbackUserControl.UpdateWhenSettingChanged();
        }

        public void UpdateLoadPlaybackStatus(bool startLoading, int camId)
        {
            // This also needs the view control, and a camera with no matching channel is ignored.
            if (_playbackUserControl == null || _playbackUserControl.ViewUserControl == null)
                return;

            Channel channel = _playbackUserControl.ViewUserControl.FindChannelByCameraId(camId);
            if (channel != null)
            {
                channel.SetLoadingStatus(startLoading);
            }
        }

        public void ReloadTimeLines()
        {
            if (_playbackUserControl == null)
                return;

            _playbackUserControl.ReloadTimeLines();
        }

        public Camera FindPBCameraById(int cameraId)
        {
            if (_playbackUserControl == null)
                return null;

            // The camera is looked up in the camera list control, not on the server.
            return _playbackUserControl.CameraListUserControl.FindCameraById(cameraId);
        }

        public List<ComboboxItem<float>> GetPlaybackSpeedList()
        {
            // A new list is built on each call with seven multipliers from 0.25 to 16, each
            // labelled with its value followed by X.
            return new List<ComboboxItem<float>>
            {
                new ComboboxItem<float>(0.25f, "0.25X"),
                new ComboboxItem<float>(0.5f, "0.5X"),
                new ComboboxItem<float>(1f, "1X"),
                new ComboboxItem<float>(2f, "2X"),
                new ComboboxItem<float>(4f, "4X"),
                new ComboboxItem<float>(8f, "8X"),
                new ComboboxItem<float>(16f, "16X")
            };
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static PlaybackViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlaybackViewModel();
                }

                return _instance;
            }
        }


    }
}
