/*
 * Builds the playback screen from the designer's split layout and routes events between its parts.
 * Construction creates the channel view, timeline, play/speed bar and sidebar panels in a fixed
 * order, then subscribes the handlers. Channel changes, date changes and server changes are passed
 * on to the timeline, export panel and, when present, bookmark panel. The bookmark panel exists
 * only under Global.IsVMS, so every use of it checks for null first. Calls from PlaybackViewModel
 * are queued through Global.BeginInvoker, and the playback state (IsPlaybackRunning,
 * PlaybackSpeed) is read when those queued calls run.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    /// <summary>
    /// The playback screen: a sidebar with the playback setting, camera list, bookmark (VMS only)
    /// and export panels, the channels of a playback ViewUserControl, the play/speed bar and the
    /// timeline. Cameras dropped on the channels become the timeline's cameras; the timeline
    /// drives CameraService's playback.
    /// </summary>
    public partial class PlaybackUserControl : UserControl, IPlaybackViewUserControl, IView
    {
        /// <summary>
        /// Stays null unless Global.IsVMS was true during InitializeSideBar.
        /// </summary>
        private PlaybackBookmarkUserControl _pbBookmarkUserControl;

        /// <summary>
        /// These panels are assigned only in the Initialize methods and are not replaced
        /// afterwards.
        /// </summary>
        public ViewUserControl ViewUserControl { get; private set; }
        public PlaybackTimeLineUserControl PBTimeLineUserControl { get; private set; }
        public PlaybackSettingUserControl PBSettingUserControl { get; private set; }
        public PlaybackExportUserControl PBExportUserControl { get; private set; }
        public PlaybackCameraListUserControl CameraListUserControl { get; private set; }
        public SidebarUserControl SidebarUControl { get; private set; }

        /// <summary>
        /// Playback starts running; the play button pauses and resumes it.
        /// </summary>
        public bool IsPlaybackRunning { get; private set; } = true;
        /// <summary>
        /// Starts at 1, matching the 1X item that InitializeControls selects; only
        /// SpeedCombobox_SelectedIndexChanged changes it.
        /// </summary>
        public float PlaybackSpeed { get; private set; } = 1;

        public PlaybackUserControl()
        {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            // Must follow InitializeComponent, because it fills the designer-created panels and
            // sets the splitter.
            InitializeAll();
        }

        /// <summary>
        /// The view and the timeline are created before the sidebar panels, because the bookmark
        /// and export panels read them through this control.
        /// </summary>
        private void InitializeAll()
        {
            InitializeMainContent();
            InitializeView();
            InitializeTimeLine();
            InitializeControls();
            InitializeSideBar();
            InitializeSearchBoxes();
            AssignEventHandler();

            // The first date is pushed directly here; the PlaybackDateChanged handler covers only
            // later changes.
            PBTimeLineUserControl.SetPlaybackDate(PBSettingUserControl.PlaybackDateSelected);
        }

        private void InitializeMainContent()
        {
            // Same fixed sidebar width as the live screen.
            mainContentSplit.FixedPanel = FixedPanel.Panel1;
            // Replaces the designer's 260; with Panel1 fixed, the sidebar keeps 350 px when the
            // control resizes.
            mainContentSplit.SplitterDistance = 350;
            controlsPanel.BackColor = StyleManager.CurrentStyle.PlaybackControlsBgColor;
            timeLineContainerPanel.BackColor = StyleManager.CurrentStyle.PlaybackTimeLineBgColor;
        }

        private void InitializeView()
        {
            // The channel layout comes from the saved PlaybackDivision, and the view is created in
            // PLAYBACK mode.
            ViewUserControl = new ViewUserControl(AppSettingViewModel.Instance.Setting.PlaybackDivision, VIEW_MODE_ENUM.PLAYBACK);
            ViewUserControl.Dock = DockStyle.Fill;
            viewContainerPanel.Controls.Add(ViewUserControl);
        }

        private void InitializeTimeLine()
        {
            PBTimeLineUserControl = new PlaybackTimeLineUserControl(this);
            PBTimeLineUserControl.Dock = DockStyle.Fill;
            timeLineContainerPanel.Controls.Add(PBTimeLineUserControl);
        }

        private void InitializeControls()
        {
            // Playback starts running, so the button first offers pause; PlayButton_Click keeps
            // the icon and IsPlaybackRunning in step.
            playButton.Icon = StyleManager.CurrentStyle.PausePlaybackIcon;

            // The speed list is bound before AssignEventHandler runs, so selecting index 2 raises
            // no handler, and PlaybackSpeed keeps its initial 1.
            speedCombobox.DataSource = PlaybackViewModel.Instance.GetPlaybackSpeedList();
            // Index 2 is 1X in GetPlaybackSpeedList.
            speedCombobox.SelectedIndex = 2;
        }

        private void InitializeSideBar()
        {
            PBSettingUserControl = new PlaybackSettingUserControl();

            CameraListUserControl = new PlaybackCameraListUserControl();
            CameraListUserControl.Dock = DockStyle.Fill;
            CameraListUserControl.Margin = new Padding(0);

            if (Global.IsVMS)
            {
                _pbBookmarkUserControl = new PlaybackBookmarkUserControl(this);
            }

            // Created after the view and timeline, which it reaches through this control.
            PBExportUserControl = new PlaybackExportUserControl(this);

            SidebarUControl = new SidebarUserControl();
            SidebarUControl.Dock = DockStyle.Fill;
            SidebarUControl.Margin = new Padding(0);
            SidebarUControl.BackColor = StyleManager.CurrentStyle.HierarchyBgColor;

            // Items are added in this order: setting, camera list, bookmark (VMS only), export.
            SidebarUControl.AddSideBarItem(PBSettingUserControl, true);
            SidebarUControl.AddSideBarItem(CameraListUserControl, true);
            if (_pbBookmarkUserControl != null)
            {
                SidebarUControl.AddSideBarItem(_pbBookmarkUserControl, true);
            }
            SidebarUControl.AddSideBarItem(PBExportUserControl, true);

            this.mainContentSplit.Panel1.Controls.Add(SidebarUControl);
        }

        /// <summary>
        /// The title-bar search icons need the sidebar items, which exist once the sidebar has
        /// loaded.
        /// </summary>
        private void InitializeSearchBoxes()
        {
            // Global.AsyncThread gets the work and a condition that stays true until
            // SidebarUControl.IsLoaded; GetSideBarItem is only called inside that work.
            Global.AsyncThread(this, () =>
            {
                CameraListUserControl.InitializeSearchCameraBox(SidebarUControl.GetSideBarItem(CameraListUserControl));
                if (_pbBookmarkUserControl != null)
                {
                    _pbBookmarkUserControl.InitializeSearchBookmarkBox(SidebarUControl.GetSideBarItem(_pbBookmarkUserControl));
                }
            }, () => { return !SidebarUControl.IsLoaded; }, 500);
        }

        private void AssignEventHandler()
        {
            // All subscriptions happen once, after every child exists, so no handler can meet an
            // unassigned panel.
            ViewUserControl.ViewEvent += ViewUserControl_ViewEvent;
            PBSettingUserControl.PlaybackDateChanged += PBSettingUserControl_PlaybackDateChanged;
            PBSettingUserControl.PlaybackServerChanged += PBSettingUserControl_PlaybackServerChanged;
            PBTimeLineUserControl.TimeChanged += PBTimeLineUserControl_TimeChanged;
            playButton.Click += PlayButton_Click;
            speedCombobox.SelectedIndexChanged += SpeedCombobox_SelectedIndexChanged;
        }

        #region Events
        private void ViewUserControl_ViewEvent(object sender, VIEW_EVENT_TYPE_ENUM e)
        {
            // Any change to which cameras sit in the channels rebuilds the camera set; other event
            // types are ignored.
            switch (e)
            {
                case VIEW_EVENT_TYPE_ENUM.ADD_CAMERA:
                case VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA:
                case VIEW_EVENT_TYPE_ENUM.SWAP_CHANNEL:
                case VIEW_EVENT_TYPE_ENUM.UPDATE_CHANNEL_CAMERAS:
                    UpdateWhenCamerasChanged();
                    break;
                case VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION:
                    UpdateWhenCamerasChanged();
                    // The main form's division display is updated only while playback is the
                    // active mode; otherwise OpenView sets it when the screen is shown.
                    if (Global.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
                    {
                        Global.mainForm.SetDivision(ViewUserControl.Division, ViewUserControl.DivisionText);
                    }
                    if (_pbBookmarkUserControl != null)
                    {
                        _pbBookmarkUserControl.UpdateWhenDivisionChanged();
                    }
                    break;
            }
        }

        /// <summary>
        /// The timeline lists the cameras shown in the channels, in channel order, once each.
        /// </summary>
        private void UpdateWhenCamerasChanged()
        {
            // Duplicates are dropped by Id, keeping the first channel's order. For example,
            // channels holding cameras 5, 3 and 5 give [5, 3].
            List<Camera> cameras = new List<Camera>();
            foreach (Camera camera in ViewUserControl.GetCameras())
            {
                if (cameras.Find(x => x.Id == camera.Id) == null)
                {
                    cameras.Add(camera);
                }
            }

            PBTimeLineUserControl.ChangePlaybackCameras(cameras);
            if (_pbBookmarkUserControl != null)
            {
                _pbBookmarkUserControl.UpdateWhenCamerasChanged(cameras);
            }
            PBExportUserControl.UpdateWhenCamerasChanged(cameras);
            // Every listed camera is marked with status false, whether or not it is still in a
            // channel.
            foreach (Camera camera in CameraListUserControl.GetCameras())
            {
                CameraListUserControl.UpdateCameraStatus(camera.Id, false);
            }
        }

        private void PBSettingUserControl_PlaybackDateChanged(object sender, DateTime date)
        {
            PBTimeLineUserControl.SetPlaybackDate(date);
            if (_pbBookmarkUserControl != null)
            {
                _pbBookmarkUserControl.UpdatePlaybackDate(date);
                _pbBookmarkUserControl.UpdateWhenPBDateChanged();
            }
            PBExportUserControl.UpdateWhenPBDateChanged(date);
        }

        /// <summary>
        /// Switching the server clears the channels, because their cameras belong to the old
        /// source; the camera list, bookmarks, export cameras and recorded days follow the new one.
        /// </summary>
        private void PBSettingUserControl_PlaybackServerChanged(object sender, PlaybackServerInfoModel server)
        {
            // The new server is stored before the channels are cleared and the panels reload.
            PlaybackServerViewModel.Instance.SelectedPBServer = server;
            ViewUserControl.ClearAllCamera();
            CameraListUserControl.LoadPlaybackServerCameras();
            PBExportUserControl.UpdateWhenPlaybackServerChanged();
            if (_pbBookmarkUserControl != null)
            {
                _pbBookmarkUserControl.LoadBookmarks();
            }
            // Must run after LoadPlaybackServerCameras, because it reads the camera list that call
            // refills.
            UpdateHightLightPlaybackDates();
        }

        private void PBTimeLineUserControl_TimeChanged(object sender, int totalSec)
        {
            // totalSec is not passed on; the timeline re-applies playback from its own current
            // time.
            PBTimeLineUserControl.UpdatePlayback();
        }

        private void PlayButton_Click(object sender, EventArgs e)
        {
            // Only the running flag flips here; the timeline is then told to update with false.
            IsPlaybackRunning = !IsPlaybackRunning;
            playButton.Icon = IsPlaybackRunning ? StyleManager.CurrentStyle.PausePlaybackIcon : StyleManager.CurrentStyle.PlayPlaybackIcon;
            PBTimeLineUserControl.UpdatePlayback(false);
        }

        private void SpeedCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection or an item that is not a ComboboxItem<float> leaves PlaybackSpeed
            // unchanged.
            ComboboxItem<float> item = speedCombobox.SelectedItem as ComboboxItem<float>;
            if (item == null)
            {
                return;
            }
            PlaybackSpeed = item.Value;
            PBTimeLineUserControl.UpdatePlaybackSpeed(PlaybackSpeed);
        }
        #endregion

        /// <summary>
        /// Marks in the calendar the days of the selected year that have recordings of any listed
        /// camera.
        /// </summary>
        private void UpdateHightLightPlaybackDates()
        {
            // Only the year of the selected date is used, so the whole year's recorded days are
            // fetched for every listed camera.
            List<DateTime> days = RecordCameraViewModel.Instance.GetDayRecords(CameraListUserControl.GetCameras(), PBSettingUserControl.PlaybackDateSelected.Year);
            PBSettingUserControl.SetHightLightPlaybackDate(days);
        }

        #region Called by PlaybackViewModel
        public ViewUserControl GetViewUserControl()
        {
            return ViewUserControl;
        }

        public void ReloadTimeLines()
        {
            // Queued through Global.BeginInvoker, like the other calls in this region, so the
            // timeline is touched on this control's thread.
            Global.BeginInvoker(this, () => { PBTimeLineUserControl.ReloadTimeLines(); });
        }

        public void ResetPlayback(int camId)
        {
            Global.BeginInvoker(this, () => { PBTimeLineUserControl.ResetPlayback(camId); });
        }

        /// <summary>
        /// Called from the engine's thread with the current playback second; only the time line
        /// moves, no seek is requested.
        /// </summary>
        public void UpdatePlaybackTimeFromCpp(int totalPbSec)
        {
            Global.BeginInvoker(this, () => { PBTimeLineUserControl.SetCurrentPlaybackSecWithoutRaiseEvent(totalPbSec); });
        }

        /// <summary>
        /// A camera has played to the end of its minute file; it goes on at the next minute, or
        /// shows the no-record image when that minute was not recorded.
        /// </summary>
        public void WaitNextPlaybackMinute(int camId, int sec)
        {
            Global.BeginInvoker(this, () =>
            {
                // PlaybackSpeed and IsPlaybackRunning are read when the queued delegate runs, not
                // when the engine calls in.
                PBTimeLineUserControl.UpdatePlayback(sec, PlaybackSpeed, true, IsPlaybackRunning, camId);
            });
        }
        #endregion

        #region IView
        public void OpenView()
        {
            // The main form shows this screen's division every time the view opens.
            Global.mainForm.SetDivision(ViewUserControl.Division, ViewUserControl.DivisionText);
            CameraListUserControl.ShowCameraHierarchy();
            PBExportUserControl.UpdateWhenPlaybackOpen();
            if (_pbBookmarkUserControl != null)
            {
                _pbBookmarkUserControl.UpdateWhenPageOpen();
            }
            // Runs after ShowCameraHierarchy, since it reads the camera list's cameras.
            UpdateHightLightPlaybackDates();
            // Playback restarts on every open; CloseView only stops it.
            PBTimeLineUserControl.ResetPlayback();
        }

        public void CloseView()
        {
            PBTimeLineUserControl.StopPlayback();
        }

        public bool ExitApp()
        {
            // Always true: this screen never blocks the application from exiting.
            return true;
        }

        public void UpdateWhenSettingChanged()
        {
            CameraListUserControl.ShowCameraHierarchy();
            PBExportUserControl.UpdateWhenPlaybackOpen();
            // Calls the timeline directly, not through Global.BeginInvoker as ReloadTimeLines
            // does.
            PBTimeLineUserControl.ReloadTimeLines();
        }

        public void UpdateWhenFullScreenModeChanged(bool fullScreenMode)
        {
            // Full-screen mode hides the sidebar and leaves the channels, controls and timeline.
            mainContentSplit.Panel1Collapsed = fullScreenMode;
        }

        public bool HandleProcessKeyDown(Keys keyData)
        {
            // Always false: this screen handles no keys.
            return false;
        }
        #endregion
    }
}
