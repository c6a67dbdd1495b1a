/*
 * Shows one camera slot inside a ViewUserControl grid. The slot holds a placeholder panel, a
 * camera panel whose window handle is given to the video pipeline, and a top toolbar of labels and
 * IconButtons. A camera id comes in through CameraId, AddCamera, dropping a camera or group, or
 * swapping with another channel dragged by its name label; RemoveCamera reverses it and tells the
 * view to resume that camera. Status, resolution and motion callbacks from outside are filtered by
 * camera id and then update the toolbar, resize the video to keep its aspect ratio, and redraw the
 * VA shape outlines over the video. _lockCS guards _cameraId and the message state read by a
 * background thread that shows short toolbar messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public class Channel : Panel
    {
        /// <summary>
        /// Whether this channel is the selected one in its view; it only changes the border colour,
        /// see SetActived.
        /// </summary>
        bool _active = false;
        #region Component
        protected Panel _topToolbarContainerPanel;
        /// <summary>
        /// Fills the channel inside the 1-pixel padding and hosts either _noCameraPanel or the
        /// current _cameraPanel.
        /// </summary>
        protected Panel _cameraContainerPanel = null;
        /// <summary>
        /// Recreated on each GetHandle call; null until a handle has been requested, so every user
        /// checks it first.
        /// </summary>
        protected Panel _cameraPanel = null;
        protected Panel _noCameraPanel;

        protected Label _cameraNameLabel;
        protected Label _cameraIconLabel;
        protected Label _resolutionLabel;
        protected Label _msgLabel;

        protected IconButton _removeCameraButton;
        protected IconButton _enableDetectPlateButton;
        protected IconButton _enableFaceRecogButton;
        protected IconButton _showPTZButton;
        protected IconButton _enableRecordButton;
        protected IconButton _enableAudioButton;
        #endregion

        /// <summary>
        /// Owner grid; camera lookup, saved channel-to-camera mapping, full screen and view events
        /// all go through it.
        /// </summary>
        protected ViewUserControl _viewUserControl;
        bool _isFullScreen = false;
        /// <summary>
        /// Set when plate or face motion starts; shared by NewCameraMotioning and NewFaceMotioning,
        /// which both save a motion record from it when motion stops.
        /// </summary>
        DateTime? _startMotionTime = null;

        /// <summary>
        /// Last resolution reported through UpdateChannelSizeWhenResolutionChanged, used to skip
        /// repeated reports and to size playback video; 0 means none known yet.
        /// </summary>
        int _oldWidth = 0;
        int _oldHeight = 0;

        /// <summary>
        /// Guards _cameraId and the fields read by the message thread (channelMsg,
        /// channelMsgTimeOut, isAnimationChannelMsg, isChannelMsgShowing).
        /// </summary>
        object _lockCS = new object();

        /// <summary>
        /// Created on the first mouse wheel over the video and reset by ClearUI when the camera
        /// goes away.
        /// </summary>
        ChannelZoomParamCS _zoomParam;
        /// <summary>
        /// -1 means no camera; most public methods return early on -1.
        /// </summary>
        int _cameraId = -1;
        public int CameraId
        {
            get
            {
                return _cameraId;
            }
            // Goes through SetCameraId, so setting the same id does nothing and setting -1 removes
            // the camera.
            set // set called when control is drop camera directly
            {
                SetCameraId(value);
            }
        }

        /// <summary>
        /// Counts GetHandle timeouts; it is only incremented here, and from the fourth timeout on
        /// each further one calls AutoRestartAppProc.
        /// </summary>
        int _countErrGetHandleCam = 0;

        public bool Actived
        {
            get
            {
                return _active;
            }
            set
            {
                SetActived(value);
            }
        }

        /// <summary>
        /// Slot position used as the key when this channel's camera is saved or removed through the
        /// view.
        /// </summary>
        public int ChannelIndex { set; get; }

        /// <summary>
        /// Builds the full UI at once, so _viewUserControl must be set before InitializeAll reads
        /// its ViewMode.
        /// </summary>
        public Channel(ViewUserControl viewUserControl)
        {
            Dock = DockStyle.Fill;
            _viewUserControl = viewUserControl;
            InitializeAll();
        }

        /// <summary>
        /// Does not call InitializeAll, so the panels, labels and buttons stay null after this
        /// constructor and every method that touches them needs them built first.
        /// </summary>
        public Channel(ViewUserControl viewUserControl, bool isParking)
        {
            Dock = DockStyle.Fill;
            _viewUserControl = viewUserControl;
        }

        /// <summary>
        /// Initializes the all.
        /// </summary>
        void InitializeAll()
        {
            // Order matters: the container and toolbar must exist before AssignEventHandler
            // subscribes to _cameraContainerPanel and _cameraNameLabel.
            InitializeCameraContainer();
            InitializeTopToolBar();
            AssignEventHandler();
        }

        #region UI Init
        /// <summary>
        /// Initializes the container.
        /// </summary>
        void InitializeCameraContainer()
        {
            // With Padding 1 and a Fill-docked child, only a 1-pixel ring of this panel's
            // BackColor stays visible, and SetActived recolours that ring to mark the active
            // channel.
            BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            Padding = new Padding(1);

            _cameraContainerPanel = new Panel();
            _cameraContainerPanel.Dock = DockStyle.Fill;
            _cameraContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelBgColor;
            _cameraContainerPanel.Margin = new Padding(0);
            _cameraContainerPanel.AllowDrop = true;

            // _noCameraPanel is the only child until GetHandle adds a camera panel; AddCamera
            // hides it and ClearUI shows it again.
            Controls.Add(_cameraContainerPanel);

            _noCameraPanel = new Panel();
            _noCameraPanel.Dock = DockStyle.Fill;
            // Clicks on the placeholder go to the same handlers as the container, so an empty slot
            // can still be activated or toggled to full screen.
            _noCameraPanel.MouseClick += _cameraContainerPanel_MouseClick;
            _noCameraPanel.MouseDoubleClick +=Channel_MouseDoubleClick;
            _noCameraPanel.BackgroundImage = Properties.Resources.no_camera;
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;

            _cameraContainerPanel.Controls.Add(_noCameraPanel);
        }

        protected void InitializeTopToolBar()
        {
            _topToolbarContainerPanel = new Panel();
            _topToolbarContainerPanel.Dock = DockStyle.Top;
            // In VMS mode the bar is 20 pixels high; buttons below take this height minus 2 and
            // are 2 pixels narrower, for example 18 high and 16 wide.
            _topToolbarContainerPanel.Height = Global.IsVMS ? 20 : Global.ChannelToolBarHeight;
            _topToolbarContainerPanel.Padding = new Padding(0, 2, 2, 2);
            _topToolbarContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelToolBarBgColor;
            // Hidden until a camera or channel name is set, and hidden again by ClearUI.
            _topToolbarContainerPanel.Visible = false;
            _topToolbarContainerPanel.AutoSize = false;
            _topToolbarContainerPanel.Font = Font;

            Controls.Add(_topToolbarContainerPanel);

            _cameraNameLabel = new Label();
            _cameraNameLabel.AutoSize = true;
            _cameraNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            _cameraNameLabel.Padding = new Padding(2, 0, 0, 0);
            _cameraNameLabel.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            _cameraNameLabel.Dock = DockStyle.Left;
            _cameraNameLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize * 0.9f);
            _topToolbarContainerPanel.Controls.Add(_cameraNameLabel);

            _cameraIconLabel = new Label();
            _cameraIconLabel.AutoSize = false;
            _cameraIconLabel.Padding = new Padding(7, 0, 0, 0);
            _cameraIconLabel.Dock = DockStyle.Left;
            _cameraIconLabel.Image = Properties.Resources.camera_icon;
            _cameraIconLabel.Text = "";
            _cameraIconLabel.Width = 17;
            _cameraIconLabel.Height = 11;
            _topToolbarContainerPanel.Controls.Add(_cameraIconLabel);

            _msgLabel = new Label();
            _msgLabel.AutoSize = true;
            _msgLabel.TextAlign = ContentAlignment.MiddleRight;
            _msgLabel.Padding = new Padding(0, 0, 5, 0);
            _msgLabel.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            _msgLabel.Dock = DockStyle.Right;
            _msgLabel.Text = "";
            _msgLabel.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Italic);
            // The toolbar message label is not shown in playback mode, matching
            // ShowChannelMessage, which also does nothing there.
            _msgLabel.Visible = _viewUserControl.ViewMode != VIEW_MODE_ENUM.PLAYBACK;
            _topToolbarContainerPanel.Controls.Add(_msgLabel);

            _resolutionLabel = new Label();
            _resolutionLabel.AutoSize = true;
            _resolutionLabel.Padding = new Padding(1);
            _resolutionLabel.Dock = DockStyle.Right;
            _resolutionLabel.Text = "";
            _resolutionLabel.TextAlign = ContentAlignment.MiddleCenter;
            _resolutionLabel.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            _resolutionLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize * 0.7f);
            _resolutionLabel.Margin = new Padding(3);
            _topToolbarContainerPanel.Controls.Add(_resolutionLabel);

            // The audio button is made in every view mode and stays hidden until
            // UpdateWhenCameraSupportAudio reports audio for this camera.
            _enableAudioButton = new IconButton();
            _enableAudioButton.AutoSize = false;
            _enableAudioButton.Icon = StyleManager.CurrentStyle.MuteAudioIcon;
            _enableAudioButton.ActivedIcon = StyleManager.CurrentStyle.EnableAudioIcon;
            _enableAudioButton.Height = _topToolbarContainerPanel.Height - 2;
            _enableAudioButton.Width = _enableAudioButton.Height - 2;
            _enableAudioButton.IconSize = 16;
            _enableAudioButton.Dock = DockStyle.Right;
            _enableAudioButton.Visible = false;
            _enableAudioButton.Click += _enableAudioButton_Click;
            _topToolbarContainerPanel.Controls.Add(_enableAudioButton);

            // All buttons are created before the mode checks, so the fields are never null even
            // when the buttons are not placed on the toolbar; GetHandle and the motion callbacks
            // set their properties without checking.
            _removeCameraButton = new IconButton();
            _enableDetectPlateButton = new IconButton();
            _enableFaceRecogButton = new IconButton();
            _enableRecordButton = new IconButton();
            _showPTZButton = new IconButton();

            // Playback shows only the remove button, with no permission check; the other buttons
            // stay off the toolbar.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                AddRemoveIconToTopToolbar();
                return;
            }
            // Setting, service and image processing views get no detect, face, record, PTZ or
            // remove buttons.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING ||
                _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK ||
                _viewUserControl.ViewMode == VIEW_MODE_ENUM.SERVICE ||
                _viewUserControl.ViewMode == VIEW_MODE_ENUM.IMAGE_PROCESSING)
            {
                return;
            }
        
            _enableDetectPlateButton.AutoSize = false;
            _enableDetectPlateButton.Icon = StyleManager.CurrentStyle.EnableDetectPlateIcon;
            _enableDetectPlateButton.ActivedIcon = Properties.Resources.cam_motioning_icon;
            _enableDetectPlateButton.Height = _topToolbarContainerPanel.Height - 2;
            _enableDetectPlateButton.Width = _enableDetectPlateButton.Height - 2;
            _enableDetectPlateButton.Dock = DockStyle.Right;
            // Each feature button starts hidden; GetHandle shows it according to the camera's
            // settings and global support flags.
            _enableDetectPlateButton.Visible = false;
            _topToolbarContainerPanel.Controls.Add(_enableDetectPlateButton);

            _enableFaceRecogButton.AutoSize = false;
            _enableFaceRecogButton.Icon = StyleManager.CurrentStyle.EnableFaceRecognitionIcon;
            _enableFaceRecogButton.ActivedIcon = Properties.Resources.face_recognition_channel_active_icon;
            _enableFaceRecogButton.Height = _topToolbarContainerPanel.Height - 2;
            _enableFaceRecogButton.Width = _enableFaceRecogButton.Height - 2;
            _enableFaceRecogButton.Dock = DockStyle.Right;
            _enableFaceRecogButton.Visible = false;
            _topToolbarContainerPanel.Controls.Add(_enableFaceRecogButton);

            _enableRecordButton.AutoSize = false;
            _enableRecordButton.Icon = StyleManager.CurrentStyle.EnableRecordIcon;
            _enableRecordButton.Height = _topToolbarContainerPanel.Height - 2;
            _enableRecordButton.Width = _enableRecordButton.Height - 2;
            _enableRecordButton.Dock = DockStyle.Right;
            _enableRecordButton.Visible = false;
            _topToolbarContainerPanel.Controls.Add(_enableRecordButton);

            _showPTZButton.AutoSize = false;
            _showPTZButton.IconText = "PTZ";
            // Text-only button, so its size is fixed rather than derived from the toolbar height.
            _showPTZButton.Width = Global.IsVMS ? 24 : 18;
            _showPTZButton.Height = 11;
            _showPTZButton.Dock = DockStyle.Right;
            _showPTZButton.Visible = false;
            _showPTZButton.TextAlign = ContentAlignment.MiddleCenter;
            _showPTZButton.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            _showPTZButton.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize * 0.7f - 0.5f);
            _showPTZButton.Click += _showPTZButton_Click;
            _topToolbarContainerPanel.Controls.Add(_showPTZButton);

            // Kiem tra quyen remove cam neu nguoi dung co quyen remove moi hien thi nut remove
            if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_REMOVE_CAMERA_IN_CHANNEL))
            {
                return;
            }

            // Reached only in the remaining modes, such as MAIN, for users with the remove
            // permission.
            AddRemoveIconToTopToolbar();
        }

        void AddRemoveIconToTopToolbar()
        {
            _removeCameraButton.AutoSize = false;
            _removeCameraButton.Height = _topToolbarContainerPanel.Height - 2;
            _removeCameraButton.Width = _removeCameraButton.Height - 2;
            _removeCameraButton.Dock = DockStyle.Right;
            _removeCameraButton.Font = Font;
            _removeCameraButton.Icon = StyleManager.CurrentStyle.RemoveChannelCameraIcon;
            // Remove is confirmed through a dialog in _removeCameraButton_Click before the camera
            // is taken out.
            _removeCameraButton.Click += _removeCameraButton_Click;
            _topToolbarContainerPanel.Controls.Add(_removeCameraButton);
        }
        #endregion

        #region Event handler
        void AssignEventHandler()
        {
            _cameraContainerPanel.MouseClick += _cameraContainerPanel_MouseClick;
            _cameraContainerPanel.MouseDoubleClick += Channel_MouseDoubleClick;
            _cameraContainerPanel.DragDrop += _cameraContainerPanel_DragDrop;
            _cameraContainerPanel.DragEnter += _cameraContainerPanel_DragEnter;
            // Only the name label starts a channel drag; the move and up handlers are attached per
            // drag in _cameraNameLabel_MouseDown.
            _cameraNameLabel.MouseDown += _cameraNameLabel_MouseDown;
        }
        #endregion
      
        #region Setter/Event funcs
        /// <summary>
        /// Sets the camera id.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetCameraId(int value)
        {
            // Re-assigning the current camera is ignored, so dropping or setting the same id does
            // not restart the stream.
            if (_cameraId == value)
            {
                return;
            }
            // -1 is the "no camera" value and clears the channel instead of looking up a camera.
            if (value == -1)
            {
                RemoveCamera();
                return;
            }
            AddCamera(value);
        }

        /// <summary>
        /// Sets the actived.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        void SetActived(bool value)
        {
            // Only a real change repaints the border.
            if (value == _active)
            {
                return;
            }

            _active = value;
            BackColor = _active ? StyleManager.CurrentStyle.ChannelActiveBorderColor : StyleManager.CurrentStyle.ChannelNormalBorderColor;
        }

        #region Add/Remove camera
        /// <summary>
        /// Adds the camera.
        /// </summary>
        /// <param name="cameraId">The camera id.</param>
        public void AddCamera(int cameraId, bool isAutoPlay = true)
        {
            // When the id is unknown to the view the channel is cleared instead, so a stale saved
            // id leaves an empty slot.
            Camera camera =_viewUserControl.FindCameraById(cameraId);
            if(camera == null)
            {
                RemoveCamera();
                return;
            }
            AddCamera(camera, isAutoPlay);
        }

        /// <summary>
        /// Adds the camera.
        /// </summary>
        /// <param name="camera">The camera.</param>
        void AddCamera(Camera camera, bool isAutoPlay)
        {
            // The id is written under _lockCS because the message thread and other callers read it
            // from other threads.
            lock (_lockCS)
            {
                _cameraId = camera.Id;
            }
            // Saves the mapping in the view, keyed by ChannelIndex, before the stream starts.
            _viewUserControl.SetChannelCameraId(ChannelIndex, camera.Id);

            _cameraNameLabel.Text = camera.CameraName;
            _topToolbarContainerPanel.Visible = true;
            _noCameraPanel.Visible = false;

            // Swaps pass false so already running streams are rebound through UpdateChannelHandle
            // instead of restarted.
            if(isAutoPlay)
                Play();
        }

        /// <summary>
        /// Removes the camera.
        /// </summary>
        void RemoveCamera()
        {
            // The id is kept because ResumeCamera at the end needs the camera that was shown.
            int cameraId = _cameraId;
            ClearUI();
            // Stop must run while _cameraId still holds the camera, since it returns early on -1;
            // resetting the id first would leave the stream running.
            Stop();
            lock (_lockCS)
            {
                _cameraId = -1;
            }
            // With the id now -1, UpdateVAShapes takes its clearing path and removes outlines and
            // the preview box.
            UpdateVAShapes();
            // Ends any drag started on this channel, since it no longer carries a camera to swap.
            CancelDraging();
            _viewUserControl.ResumeCamera(cameraId);
        }

        /// <summary>
        /// Shows a name and a 5-second CONNECTING message without assigning a camera id.
        /// </summary>
        public void SetChannelName(string name)
        {
            _cameraNameLabel.Text = name;
            _topToolbarContainerPanel.Visible = true;
            _noCameraPanel.Visible = false;
            ShowChannelMessage(StringResources.Find("CONNECTING"), 5000, false);
        }

        /// <summary>
        /// Clears the UI.
        /// </summary>
        void ClearUI()
        {
            _cameraNameLabel.Text = "";
            _topToolbarContainerPanel.Visible = false;
            // The camera panel is hidden rather than disposed; GetHandle disposes and replaces it
            // on the next request.
            if (_cameraPanel != null)
            {
                _cameraPanel.Visible = false;
            }

            if (_zoomParam != null)
            {
                _zoomParam.Reset();
            }
            _noCameraPanel.Visible = true;
        }
        #endregion
        #region Camera controls

        /// <summary>
        /// Plays this instance.
        /// </summary>
        public void Play()
        {
            // Playback streams are not started here; Stop resets them through ResetPlayback
            // instead.
            if (_cameraId == -1 || _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                return;
            }
            // Shows the connecting text for up to 10 seconds; CameraConnected replaces it sooner.
            ShowChannelMessage(StringResources.Find("CAMERA_CONNECTING"), 10000, false);
            CameraService.Play(_cameraId, _viewUserControl.ViewMode);
        }


        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            if (_cameraId == -1)
            {
                return;
            }

            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                CameraService.ResetPlayback(_cameraId);
                return;
            }
            // Passes the view id along with the mode so the service can tell which view is
            // stopping the camera.
            CameraService.Stop(_cameraId, _viewUserControl.ViewMode, _viewUserControl.Id);
        }

        /// <summary>
        /// Sets the visible camera view.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        public void SetVisibleCameraView(bool isVisible)
        {
            // Marshals to the UI thread so callers on worker threads can toggle the video.
            Global.BeginInvoker(this, () => {
                if (_cameraPanel != null)
                {
                    _cameraPanel.Visible = isVisible;
                }
            });
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Shows the PTZ button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void _showPTZButton_Click(object sender, EventArgs e)
        {
            // Nothing to control when the slot is empty; the drop-down opens at the current cursor
            // position.
            if (CameraId == -1)
            {
                return;
            }

            PTZBoxControl.ShowDropDown(_cameraNameLabel.Text, CameraId, Cursor.Position);
        }

        /// <summary>
        /// Enables the audio button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void _enableAudioButton_Click(object sender, EventArgs e)
        {
            if (CameraId == -1)
            {
                return;
            }

            Camera camera = _viewUserControl.FindCameraById(CameraId);
            if (camera == null)
            {
                return;
            }

            // The button state is the source of truth: it is flipped first and then copied to the
            // camera object.
            _enableAudioButton.Actived = !_enableAudioButton.Actived;
            camera.EnableAudio = _enableAudioButton.Actived;

            // Only the main view saves the change to the camera settings; other views keep it in
            // memory.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN)
            {
                CameraSettingViewModel.Instance.UpdateEnableAudio(CameraId, camera.EnableAudio);
            }

            // The stream is restarted so the new audio setting takes effect.
            CameraService.Restart(CameraId);
        }

        /// <summary>
        /// Removes the camera button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void _removeCameraButton_Click(object sender, EventArgs e)
        {
            if (CameraId == -1)
            {
                return;
            }

            Camera camera = _viewUserControl.FindCameraById(CameraId);
            // A camera already gone from the view is cleared at once, with no confirmation and no
            // REMOVE_CAMERA event.
            if(camera == null)
            {
                _viewUserControl.RemoveChannelCameraId(ChannelIndex, CameraId);
                RemoveCamera();
                return;
            }

            // On "No" nothing changes; on "Yes" the saved entry is removed before RemoveCamera
            // clears the slot.
            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("REMOVE_CAM_CONFIRM", camera.CameraName)))
            {
                _viewUserControl.RemoveChannelCameraId(ChannelIndex, CameraId);
                RemoveCamera();
                _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA, new ChannelCameraEventArgs(this, camera));
            }
        }

        /// <summary>
        /// Camera containers the panel_ drag enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        void _cameraContainerPanel_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts a single camera, a camera group or another channel; anything else shows the
            // "no drop" cursor.
            if (e.Data.GetDataPresent(typeof(Camera)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            if (e.Data.GetDataPresent(typeof(CameraGroup)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            if (e.Data.GetDataPresent(typeof(SwapChannelInfo)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Camera containers the panel_ drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        void _cameraContainerPanel_DragDrop(object sender, DragEventArgs e)
        {
            // Each helper checks its own data type and ignores drops of the other kinds, so at
            // most the matching one acts.
            DragDropCamera(e);
            DragDropCameraGroup(e);
            DragDropChannel(e);
        }

        void DragDropCamera(DragEventArgs e)
        {
            // GetData with a type that is not present yields null, which the as-cast keeps null,
            // so this handler ignores drops of other kinds.
            Camera camera = e.Data.GetData(typeof(Camera)) as Camera;
            if (camera != null)
            {
                if (CameraId == camera.Id) //ko phai drop cung camera
                {
                    return;
                }
                // An occupied slot is emptied first, and the dropped camera is taken out of any
                // other channel showing it.
                if (CameraId != -1)
                {
                    RemoveCamera();
                    if (_viewUserControl.HasCamera(camera.Id))
                    {
                        _viewUserControl.RemoveCamera(camera.Id);
                    }
                    // The new camera is assigned 500 ms later on a worker thread, after the
                    // removals above have been issued.
                    Global.AsyncThread(this, () => {
                        SetCameraId(camera.Id);
                        _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(this, camera));
                    }, 500);
                    return;
                }
                // The slot is empty but the camera is shown elsewhere: it is removed there and
                // added here after the same 500 ms delay.
                if (_viewUserControl.HasCamera(camera.Id))
                {
                    _viewUserControl.RemoveCamera(camera.Id);
                    Global.AsyncThread(this, () => {
                        SetCameraId(camera.Id);
                        _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(this, camera));
                    }, 500);
                    return;
                }
                // Empty slot and camera not shown anywhere: assigned right away.
                SetCameraId(camera.Id);
                _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(this, camera));
            }
        }

        void DragDropCameraGroup(DragEventArgs e)
        {
            CameraGroup cameraGroup = e.Data.GetData(typeof(CameraGroup)) as CameraGroup;
            if (cameraGroup != null)
            {
                // A group drop replaces the whole view, not just this slot; the group's cameras
                // are added 500 ms later.
                _viewUserControl.ClearAllCamera();

                Global.AsyncMainFormProcess(() => {
                    _viewUserControl.AddCameras(cameraGroup.Cameras);
                }, 500);
            }
        }

        void DragDropChannel(DragEventArgs e)
        {
            SwapChannelInfo swapChannel = e.Data.GetData(typeof(SwapChannelInfo)) as SwapChannelInfo;
            // Swaps only between channels of the same view mode, never onto itself, and not when
            // both channels hold the same id, which includes two empty slots.
            if (swapChannel != null && _viewUserControl != null
                && _viewUserControl.ViewMode == swapChannel.ViewMode
                && this != swapChannel.SrcChannel && CameraId != swapChannel.SrcChannel.CameraId)
            {
                SwapChannelProc(swapChannel);
            }

            // The source channel's drag state is always cleared after a drop, swapped or not.
            if (swapChannel != null && swapChannel.SrcChannel != null)
            {
                swapChannel.SrcChannel.CancelDraging();
            }
        }

        /// <summary>
        /// Runs on the target channel; srcCameraId is this channel's camera and oldCameraId is the
        /// dragged channel's camera, despite the names.
        /// </summary>
        void SwapChannelProc(SwapChannelInfo swapChannelInfo)
        {
            int srcCameraId = CameraId;
            int oldCameraId = swapChannelInfo.SrcChannel.CameraId;

            Channel srcChannel = swapChannelInfo.SrcChannel;

            // Target empty: the dragged camera moves here and the source becomes empty without
            // stopping the stream.
            if (CameraId == -1)
            {
                lock (_lockCS)
                {
                    srcChannel._cameraId = -1;
                    
                }
                srcChannel.ClearUI();
                // Clears the source's outlines now that its id is -1.
                srcChannel.UpdateVAShapes();

                //if cam not plus into any channel then gen event remove cam
                Camera camera = _viewUserControl.FindCameraById(oldCameraId);
                if (camera != null)
                {
                    if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN)
                    {
                        _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA, new ChannelCameraEventArgs(srcChannel, camera));
                    }
                }
            }
            else
            {
                // Target occupied: the two cameras trade places; the id is cleared directly
                // instead of through RemoveCamera so the stream is not stopped.
                lock (_lockCS)
                {
                    _cameraId = -1;
                   
                }
                // Its saved entry goes too, so the camera is not saved under both channels.
                _viewUserControl.RemoveChannelCameraId(ChannelIndex, srcCameraId);

                // The source takes the target's old camera without auto play; its stream is
                // rebound below.
                srcChannel.AddCamera(srcCameraId, false);

                Camera camera = _viewUserControl.FindCameraById(srcCameraId);
                if (camera != null && _viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN)
                {
                    _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(srcChannel, camera));
                }
            }

            // This channel takes the dragged camera, again without restarting the stream.
            AddCamera(oldCameraId, false);

            Camera cameraNew = _viewUserControl.FindCameraById(oldCameraId);
            if (cameraNew != null)
            {
                if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN)
                {
                    _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(this, cameraNew));
                }
            }

            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN)
            {
                // In the main view each channel first tries to point the running stream at its
                // handle and calls Play only when UpdateChannelHandle returns false.
                if (!CameraService.UpdateChannelHandle(CameraId))
                {
                    Play();
                }

                if (!CameraService.UpdateChannelHandle(srcChannel.CameraId))
                {
                    srcChannel.Play();
                }
            }

            // Raised once after both channels are updated, with no arguments.
            _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.SWAP_CHANNEL, null);
        }

        /// <summary>
        /// Subclasses override this to block full screen on double click.
        /// </summary>
        protected virtual bool GetAllowFullScreen()
        {
            return true;
        }

        /// <summary>
        /// Cameras the container panel_ mouse click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void _cameraContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on the container, placeholder or video selects this channel in the view.
            _viewUserControl.ActiveChannel(this);
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the Channel control.  
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void Channel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left double clicks toggle; the flag is flipped after the view call, so the
            // first double click enters full screen.
            if (GetAllowFullScreen() && e.Button == MouseButtons.Left)
            {
                if (_isFullScreen)
                {
                    _viewUserControl.ExitFullScreen(this);
                }
                else
                {
                    _viewUserControl.EnterFullScreen(this);
                }

                _isFullScreen = !_isFullScreen;
                // The container changes size with full screen, so the video is laid out again.
                UpdateWhenSizeChanged();
            }
        }


        /// <summary>
        /// Handles the MouseWheel event of the _cameraPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        void _cameraPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_zoomParam == null)
            {
                // Created lazily because zoom is only hooked up when the view supports it.
                _zoomParam = new ChannelZoomParamCS();
            }
            // The zoom centre is the cursor position on the video panel, and the factor is always
            // 2 whatever the wheel direction.
            _zoomParam.X = e.X;
            _zoomParam.Y = e.Y;
            _zoomParam.ZoomFactor = 2f;
        }
        #endregion
        #endregion

        #region Setter/Event funcs
        /// <summary>
        /// Builds a fresh video panel on the view's UI thread and returns its window handle for
        /// rendering, or IntPtr.Zero if the slot has no camera when it finishes.
        /// </summary>
        public IntPtr GetHandle()
        {
            IntPtr handle = IntPtr.Zero;
            
            Global.InvokerSafe(_viewUserControl, () => {
                // If the camera is no longer in the view the delegate leaves the handle at zero,
                // and the wait loop below ends on that.
                Camera camera = _viewUserControl.FindCameraById(CameraId);
                if (camera == null)
                {
                    return;
                }

                // Forgets the last resolution so the next report relays out the new panel even if
                // the size is the same.
                _oldWidth = 0;

                _cameraNameLabel.Text = camera.CameraName;
                // Plate detect, face and record buttons appear only when both the global feature
                // flag and the camera's own setting allow them.
                _enableDetectPlateButton.Visible = GlobalProvider.IsSupportLPR
                    && camera.VASetting.EnablePlateDetect;
                // The detect button is disabled during the service's rest time; motion state
                // starts off for every new panel.
                _enableDetectPlateButton.Enabled = !CameraService.IsInRestedTime();
                _enableDetectPlateButton.Actived = false;
                _enableAudioButton.Visible = false;
                _enableFaceRecogButton.Visible = GlobalProvider.IsSupportImageProcessing && camera.VASetting.IsEnableFaceDetection();
                _enableFaceRecogButton.Actived = false;

                _enableRecordButton.Visible = camera.RecordSetting.EnableRecord && GlobalProvider.IsSupportRecord;
                _enableRecordButton.Enabled = _viewUserControl.IsEnableRecordCamera(camera);
                _showPTZButton.Visible = camera.IsSupportPTZ && Global.IsSupportPTZ;

                // The previous panel and its handlers are dropped before a new one is built, so
                // only one camera panel sits in the container.
                DisposeCameraChannel();

                _cameraPanel = new Panel();
                // Starts at the global camera view size; UpdateWhenSizeChangedProc later fits it
                // to the container and the video's aspect ratio.
                _cameraPanel.Width = GlobalProvider.CameraViewWidth;
                _cameraPanel.Height = GlobalProvider.CameraViewHeight;
                _cameraPanel.MouseClick += _cameraContainerPanel_MouseClick;
                _cameraPanel.MouseDoubleClick += Channel_MouseDoubleClick;

                if (_viewUserControl.SupportZoom)
                {
                    _cameraPanel.MouseWheel += _cameraPanel_MouseWheel;
                }

                _cameraPanel.Visible = true;
                _cameraContainerPanel.Controls.Add(_cameraPanel);
                // Reading Handle forces the window to be created here on the UI thread.
                handle = _cameraPanel.Handle;
            });

            // The wait only happens when called from a worker thread; on the UI thread the
            // delegate has already run.
            if (_viewUserControl.InvokeRequired)
            {
                int waitTime = 0;
                //wait _cameraPanel draw
                while (true)
                {
                    // Polls every 10 ms for the delegate to set the handle, for example giving up
                    // after 4010 ms of waiting while a camera is still assigned.
                    System.Threading.Thread.Sleep(10);
                    waitTime += 10;
                    if (handle != IntPtr.Zero)
                    {
                        break;
                    }

                    // If the camera was removed meanwhile, waiting stops at once and zero is
                    // returned below.
                    if (CameraId != -1)
                    {
                        if (waitTime > 4000)
                        {
                            Global.WriteLog("GetHandle camera " + _cameraId.ToString() + "  fail");
                            _countErrGetHandleCam++;
                            if (_countErrGetHandleCam > 3)
                            {
                                WorkerService.Instance.AutoRestartAppProc(true);
                            }
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // A handle made for a camera that was removed while waiting is not handed out.
            if (CameraId != -1)
            {
                return handle;
            }
            return IntPtr.Zero;
        }

        void DisposeCameraChannel()
        {
            if (_cameraPanel == null)
            {
                return;
            }

            // Exceptions while detaching or disposing the panel are caught and ignored.
            try
            {
                _cameraPanel.MouseClick -= _cameraContainerPanel_MouseClick;
                _cameraPanel.MouseDoubleClick -= Channel_MouseDoubleClick;

                if (_viewUserControl.SupportZoom)
                {
                    // Unsubscribed only when the view supports zoom, matching how GetHandle
                    // subscribed it.
                    _cameraPanel.MouseWheel -= _cameraPanel_MouseWheel;
                }

                _cameraPanel.Controls.Clear();
                _cameraPanel.Dispose();
                _cameraContainerPanel.Controls.Remove(_cameraPanel);
            }
            catch
            { }
        }

        /// <summary>
        /// Queues the layout on the UI thread; UpdateWhenSizeChangedSync runs it straight away for
        /// callers already on that thread.
        /// </summary>
        public void UpdateWhenSizeChanged()
        {
            Global.BeginInvoker(this, UpdateWhenSizeChangedProc);
        }

        public void UpdateWhenSizeChangedSync()
        {
            UpdateWhenSizeChangedProc();
        }

        void UpdateWhenSizeChangedProc()
        {
            if (CameraId == -1 || _cameraPanel == null)
            {
                return;
            }

            // Playback has no resolution from the provider, so the last size reported by
            // UpdateChannelSizeWhenResolutionChanged is reused once known.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK && _oldWidth > 0)
            {
                //it do not have resolution of playback video so use old width, height
                CameraResolution resolution = new CameraResolution();
                resolution.Width = _oldWidth;
                resolution.Height = _oldHeight;
                UpdateWhenSizeChangedProc(resolution);
                return;
            }

            CameraResolution res = GlobalProvider.cameraProvider.GetResolution(CameraId);
            // No layout until a non-zero resolution is known; the panel keeps its current size
            // meanwhile.
            if (res == null || res.Width == 0 || res.Height == 0)
            {
                return;
            }

            UpdateWhenSizeChangedProc(res);
        }

        void UpdateWhenSizeChangedProc(CameraResolution res)
        {
            // Service views are not laid out here, and their label text is left as it was.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SERVICE)
            {
                return;
            }

            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN)
            {
                // The main view shows a short label from the height, for example 1080 as "1080p"
                // or 2160 as "4K"; other views show "1920x1080".
                _resolutionLabel.Text = GetResolutionTextFromHeight(res.Height);
            }
            else
            {
                _resolutionLabel.Text = res.Width.ToString() + "x" + res.Height.ToString();
            }

            int width = _cameraContainerPanel.Width;
            int height = _cameraContainerPanel.Height;

            // Skips layout while the container is collapsed or the resolution is invalid, for
            // example during docking changes.
            if (width < 5 || height < 5 || res.Width <= 0 || res.Height <= 0)
            {
                return;
            }

            // Landscape video starts at full container width and shrinks by 10 pixels until it
            // fits vertically, then is centred.
            if (res.Width > res.Height)
            {
                //scale to width first
                int newWidth = width;
                int newHeight = 0;
                int top = 0;

                while (true)
                {
                    // For a 400x200 container and 1920x1080 video: 400 gives height 225 and top
                    // -12, then 390, 380, 370 and 360 are tried, and 350 gives height 196 and top
                    // 2, so the loop stops.
                    newHeight = (int)(newWidth * 100d / res.Width * res.Height / 100d);
                    top = height / 2 - newHeight / 2;
                    if (top >= 0)
                    {
                        break;
                    }
                    newWidth -= 10;
                }

                // Each step cuts 10 pixels of width, so the loop always ends: once the width goes
                // negative, so does the height, and top becomes positive; the clamps then give a
                // 0-sized panel.
                _cameraPanel.Width = newWidth < 0 ? 0 : newWidth;
                _cameraPanel.Height = newHeight < 0 ? 0 : newHeight;
                _cameraPanel.Top = top;
                // Centres horizontally; in the 350-wide example, left is 200 - 175 = 25.
                _cameraPanel.Left = width / 2 - newWidth / 2;
            }
            else
            {
                // Portrait or square video fills the container height and takes the matching
                // width, for example height 300 with 1080x1920 gives width 168, centred.
                int newWidth = (int)(height * 100d / res.Height * res.Width / 100d);
                _cameraPanel.Height = height < 0 ? 0 : height;
                _cameraPanel.Width = newWidth < 0 ? 0 : newWidth;
                _cameraPanel.Top = 0;
                _cameraPanel.Left = width / 2 - _cameraPanel.Width / 2;
            }
            // Below 300 pixels wide the resolution text is hidden to leave room in the toolbar.
            bool isSmall = _cameraPanel.Width < 300;
            _resolutionLabel.Visible = !isSmall;
            // Outlines are placed by percentage of the panel rectangle, so they are rebuilt after
            // every resize.
            UpdateVAShapes();
        }

        /// <summary>
        /// Returns the video area in channel coordinates, an empty rectangle when there is no
        /// camera or panel; VA shapes and the preview box are placed from it.
        /// </summary>
        public Rectangle GetRect()
        {
            if (CameraId == -1 || _cameraPanel == null)
            {
                return new Rectangle(0, 0, 0, 0);
            }
            int left = _cameraPanel.Left + _cameraContainerPanel.Left + _cameraPanel.Margin.Left + _cameraPanel.Margin.Right + 1;//1 for border of channel
            int top = _cameraPanel.Top + _cameraContainerPanel.Top;
            return new Rectangle(left, top, _cameraPanel.Width, _cameraPanel.Height);
        }

        /// <summary>
        /// Only the exact heights 1440, 2160 and 4320 get K names; any other height, such as 720,
        /// prints as "720p".
        /// </summary>
        String GetResolutionTextFromHeight(int height)
        {
            if (height == 1440)
            {
                return "2K";
            }
            if (height == 2160)
            {
                return "4K";
            }
            if (height == 4320)
            {
                return "8K";
            }
            return height.ToString() + "p";
        }

        public void CameraStatusChanged(int cameraId, CS_MSG_ENUM msg)
        {
            // Every channel gets every status message; only the one showing the camera acts on it.
            if (CameraId != cameraId)
            {
                return;
            }

            // Only CONNECTED and LOST_CONNECT are handled; other messages are ignored.
            switch (msg)
            {
                case CS_MSG_ENUM.CONNECTED:
                    CameraConnected();
                    break;
                case CS_MSG_ENUM.LOST_CONNECT:
                    CameraLostConnect();
                    break;
            }
        }


        public void UpdateChannelSizeWhenResolutionChanged(int cameraId, CameraResolution res)
        {
            // The panel must exist because GetHandle may not have built it yet when the first
            // resolution arrives.
            if (CameraId != cameraId || _cameraPanel == null)
            {
                return;
            }

            // The panel is shown on every report for this camera, even when the size is unchanged.
            _cameraPanel.Visible = true;
            // Repeated reports of the same size do nothing more, so layout only runs when the
            // video resolution actually changes.
            if ( res.Width == _oldWidth && res.Height == _oldHeight)
            {
                return;
            }

            // Stored before the queued layout so playback sizing and the next comparison see the
            // new size.
            _oldWidth = res.Width;
            _oldHeight = res.Height;
            
            // The report comes on the engine's thread; the panel is laid out on the UI thread.
            Global.BeginInvoker(this, () => UpdateWhenSizeChangedProc(res));
        }

        void CameraConnected()
        {
            // Lays out with the now known resolution and replaces the connecting text with a
            // 2-second connected message.
            UpdateWhenSizeChanged();
            ShowChannelMessage(StringResources.Find("CAMERA_CONNECTED"), 2000, false);
            _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED, _cameraId);
        }

        void CameraLostConnect()
        {
            ShowChannelMessage(StringResources.Find("CAMERA_LOST_CONNECT"), 3000, false);

            //camera removed
            Camera camera = _viewUserControl.FindCameraById(CameraId);
            // A lost connection for a camera no longer in the view empties the slot: the saved
            // entry goes at once and RemoveCamera runs 10 ms later on another thread.
            if (camera == null)
            {
                _viewUserControl.RemoveChannelCameraId(ChannelIndex, CameraId);
                Global.AsyncThread(RemoveCamera, 10);
            }

            _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT, _cameraId);
        }

        public void UpdateWhenCameraSupportAudio(int cameraId, bool isActive)
        {
            // Only the channel showing the camera reacts; the button stays disabled in image
            // processing views.
            if (_cameraId != cameraId)
            {
                return;
            }

            _enableAudioButton.Visible = true;
            _enableAudioButton.Actived = isActive;
            _enableAudioButton.Enabled = _viewUserControl.ViewMode != VIEW_MODE_ENUM.IMAGE_PROCESSING;
        }

        public bool GetIsEnableAudio()
        {
            // A hidden audio button counts as audio off, whatever its last state.
            return _enableAudioButton.Visible ? _enableAudioButton.Actived : false;
        }

        public void NewVisitCustomer(LicensePlateRecognitionResult recognitionResult)
        {
            // Only the channel that produced the recognition shows the visit message, using the
            // default 5-second blinking display.
            if (_cameraId != recognitionResult.cameraId)
            {
                return;
            }

            ShowChannelMessage(StringResources.Find("NEW_VISIT_CUSTOMER", recognitionResult.licensePlateNumber));
        }

        public void NewCameraMotioning(int cameraId, bool startMotion)
        {
            if (_cameraId != cameraId)
            {
                return;
            }
            // The detect button lights while plate motion is active.
            _enableDetectPlateButton.Actived = startMotion;

            if (startMotion)
            {
                _startMotionTime = DateTime.Now;
            }
            else if (_startMotionTime != null)
            {
                // A motion interval is saved only when a start time has been recorded before the
                // stop.
                RecordCameraViewModel.Instance.SaveRecordCameraMotionRecordAsync(cameraId, _startMotionTime.Value, DateTime.Now);
            }
        }

        public void NewFaceMotioning(int cameraId, bool startMotion)
        {
            // Face motion is ignored when the face button is hidden, that is when the feature or
            // the camera's face detection is off.
            if (_cameraId != cameraId || !_enableFaceRecogButton.Visible)
            {
                return;
            }
            _enableFaceRecogButton.Actived = startMotion;

            if (startMotion)
            {
                _startMotionTime = DateTime.Now;
            }
            else if (_startMotionTime != null)
            {
                RecordCameraViewModel.Instance.SaveRecordCameraMotionRecordAsync(cameraId, _startMotionTime.Value, DateTime.Now);
            }
        }

        /// <summary>
        /// Marshalled to the UI thread so data loaders can call it from any thread; the label is
        /// hidden again when loading ends.
        /// </summary>
        public void SetLoadingStatus(bool startLoading)
        {
            Global.BeginInvokerSafe(this, () => {
                _msgLabel.Visible = startLoading;
                _msgLabel.Text = startLoading ? StringResources.Find("LOADING_DATA") : "";
            });
        }

        /// <summary>
        /// Text and remaining time read by the message thread; a later ShowChannelMessage call
        /// overwrites them while a message is showing.
        /// </summary>
        private string channelMsg = String.Empty;
        private int channelMsgTimeOut = 3000;
        private void ShowChannelMessage(string text, int timeOut = 5000, bool animation = true)
        {
            // Messages are dropped when this view is not the current global view, and in playback
            // and service views.
            if (_viewUserControl.ViewMode != Global.ViewMode
                || _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK
                || _viewUserControl.ViewMode == VIEW_MODE_ENUM.SERVICE)
            {
                return;
            }
            lock (_lockCS)
            {
                channelMsg = text;
                channelMsgTimeOut = timeOut;
                isAnimationChannelMsg = animation;
                // If the thread is already running, the new text and timeout are picked up by it,
                // so at most one message thread runs per channel.
                if (isChannelMsgShowing)
                {
                    return;
                }

                isChannelMsgShowing = true;
            }

            // Called outside the lock so the new thread can take _lockCS itself.
            ShowChannelMsgProc();
        }
        bool isChannelMsgShowing = false;

        private bool isAnimationChannelMsg = false;
        BackgroundThread channelMsgThread = null;
        /// <summary>
        /// Runs the message loop on a background thread, updating the label on the UI thread every
        /// 500 ms.
        /// </summary>
        void ShowChannelMsgProc()
        {
            channelMsgThread = new BackgroundThread(() =>
            {
                // Captured by the UI delegates; when blinking, each tick flips it so the text
                // alternates between empty and the message every 500 ms.
                bool isShow = false;
                do
                {
                    if (isAnimationChannelMsg)
                    {
                        Global.BeginInvoker(this, () => {
                            isShow = !isShow;
                            if (isShow)
                            {
                                _msgLabel.Text = "";
                            }
                            else
                            {
                                _msgLabel.Text = channelMsg;
                            }
                        });
                    }
                    else
                    {
                        Global.BeginInvoker(this, () => {
                            _msgLabel.Text = channelMsg;
                        });
                    }

                    // Each pass costs 500 ms of the timeout, so a 2000 ms message gets four
                    // passes: 2000, 1500, 1000, 500, then 0 stops it.
                    System.Threading.Thread.Sleep(500);

                    lock (_lockCS)
                    {
                        // The timeout is read and decremented under the lock because
                        // ShowChannelMessage can reset it at any moment.
                        channelMsgTimeOut -= 500;
                        if (channelMsgTimeOut <= 0)
                        {
                            break;
                        }
                    }
                }
                while (GlobalProvider.cameraProvider.GetIsPlaying(_cameraId));

                lock (_lockCS)
                {
                    // Cleared before the final blanking so the next ShowChannelMessage call starts
                    // a new thread.
                    isChannelMsgShowing = false;
                }

                Global.BeginInvoker(this, () => {
                    _msgLabel.Text = "";
                });
            });
            channelMsgThread.Start();
        }
       

        #endregion

        #region VAShape in Channel
        /// <summary>
        /// Updates the VA shapes.
        /// </summary>
        void UpdateVAShapes()
        {
            // Outlines are not drawn in playback views, and existing ones are left as they are.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                return;
            }

            // An empty channel clears both the shape outlines and the size preview box.
            if (CameraId == -1)
            {
                ClearVAShapes();
                ClearAllPreviewObjectSize();
                return;
            }

            DrawVAShapes();
        }

        /// <summary>
        /// Each outline is built from thin Labels; face target names are plain Labels that own
        /// their Font.
        /// </summary>
        List<Label> _vaShapeLines;
        Label _vaShapePreviewObjectSize;

        /// <summary>
        /// Clears the VA shapes.
        /// </summary>
        void ClearVAShapes()
        {
            if (_vaShapeLines == null || _vaShapeLines.Count == 0)
            {
                return;
            }

            // Lines are detached from the panel first, but are disposed even when the panel is
            // already gone.
            if (_cameraPanel != null)
            {
                foreach (Label lableLine in _vaShapeLines)
                {
                    _cameraPanel.Controls.Remove(lableLine);
                }
            }

            foreach (Label lableLine in _vaShapeLines)
            {
                // The exact type test picks only plain Labels, which are the face name labels
                // given their own Font in DrawVAShape; VAShapeLineLable instances keep their font.
                Font ownFont = lableLine.GetType() == typeof(Label) ? lableLine.Font : null;
                lableLine.Dispose();
                if (ownFont != null)
                {
                    ownFont.Dispose();
                }
            }

            _vaShapeLines.Clear();
        }

        /// <summary>
        /// Draws the VA shapes.
        /// </summary>
        void DrawVAShapes()
        {
            // Always rebuilt from scratch, so the list never holds outlines from an earlier
            // layout.
            ClearVAShapes();
            if (_vaShapeLines == null)
            {
                _vaShapeLines = new List<Label>();
            }

            // Outlines appear only in the main view and only once a camera panel exists.
            if (CameraId == -1 || _cameraPanel == null || _viewUserControl.ViewMode != VIEW_MODE_ENUM.MAIN)
            {
                return;
            }

            Camera camera = _viewUserControl.FindCameraById(CameraId);
            // Returns when neither image processing shapes nor plate detection shapes apply to
            // this camera, or when it has no shapes.
            if ((camera == null || !GlobalProvider.IsSupportImageProcessing || camera.VASetting.VaShapes == null || camera.VASetting.VaShapes.Count <= 0)
                && (!GlobalProvider.IsSupportLPR || camera == null || !camera.VASetting.EnablePlateDetect || camera.VASetting.VaShapes == null || camera.VASetting.VaShapes.Count == 0))
            {
                return;
            }

            Rectangle rect = GetRect();

            foreach (VAShape vaShape in camera.VASetting.VaShapes)
            {
                // With image processing supported, a shape is drawn only if it is an active area
                // or plate detection is on; without it, every shape marked DisplayInCamera is
                // drawn.
                if (vaShape.DisplayInCamera && (!GlobalProvider.IsSupportImageProcessing || vaShape.ActiveArea || (GlobalProvider.IsSupportLPR && camera.VASetting.EnablePlateDetect)))
                {
                    DrawVAShape(vaShape, rect);
                }
            }

            // All labels are built first and added to the panel in one pass.
            foreach (Label lableLine in _vaShapeLines)
            {
                _cameraPanel.Controls.Add(lableLine);
            }
        }

        /// <summary>
        /// Draws the VA shape.
        /// </summary>
        /// <param name="vaShape">The va shape.</param>
        /// <param name="rect">The rect.</param>
        void DrawVAShape(VAShape vaShape, Rectangle rect)
        {
            // The shape's percentages become panel pixels, and four 1-pixel labels form its
            // border.
            Rectangle lineRect = ConvertVAShapeToRect(vaShape, rect);

            _vaShapeLines.Add(new VAShapeLineLable(lineRect.Width, 1, lineRect.X, lineRect.Y, vaShape.ShapeType, vaShape.ActiveArea));
            // For a rectangle at (100,50) sized 300x150: the top edge is at y 50 and the bottom at
            // y 200, both 300 wide; the left and right edges at x 100 and x 400 are 150 tall.
            _vaShapeLines.Add(new VAShapeLineLable(lineRect.Width, 1, lineRect.X, lineRect.Y + lineRect.Height, vaShape.ShapeType, vaShape.ActiveArea));

            _vaShapeLines.Add(new VAShapeLineLable(1, lineRect.Height, lineRect.X, lineRect.Y, vaShape.ShapeType, vaShape.ActiveArea));
            _vaShapeLines.Add(new VAShapeLineLable(1, lineRect.Height, lineRect.X + lineRect.Width, lineRect.Y, vaShape.ShapeType, vaShape.ActiveArea));

            if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.COUNTING_SHAPE)
            {
                // Counting shapes get two more vertical and two more horizontal lines at thirds, a
                // 3x3 grid; in the example, verticals at x 200 and 300 and horizontals at y 100
                // and 150.
                int newHeight = lineRect.Width / 3;
                for (int i = 1; i < 3; i++)
                {
                    int top = newHeight * i + lineRect.X;
                    _vaShapeLines.Add(new VAShapeLineLable(1, lineRect.Height, top, lineRect.Y, vaShape.ShapeType, vaShape.ActiveArea));
                }

                int newWidth = lineRect.Height / 3;

                for (int i = 1; i < 3; i++)
                {
                    int left = newWidth * i + lineRect.Y;
                    _vaShapeLines.Add(new VAShapeLineLable(lineRect.Width, 1, lineRect.X, left, vaShape.ShapeType, vaShape.ActiveArea));
                }
            }
            else if (GlobalProvider.IsSupportImageProcessing && vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.FACE_TARGET_RECT_SHAPE)
            {
                Label label = new Label();
                label.Text = vaShape.Name;
                label.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize, FontStyle.Bold);
                // The name sits 21 pixels above the top edge, red when the area is active and pale
                // pink otherwise.
                label.Location = new Point(lineRect.X, lineRect.Y - 21);
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.AutoSize = true;
                label.Padding = new Padding(3);
                label.BackColor = vaShape.ActiveArea ? Color.Red : Color.FromArgb(255, 255, 180, 180);
                label.ForeColor = vaShape.ActiveArea ? Color.Black : Color.FromArgb(255, 88, 88, 88);

                _vaShapeLines.Add(label);
            }
        }

        /// <summary>
        /// Draws one given shape on its own, replacing any outlines shown; unlike DrawVAShapes it
        /// has no view mode check and uses _cameraPanel without testing it for null.
        /// </summary>
        public void DrawVAShape(VAShape vaShape)
        {
            ClearVAShapes();

            if (_vaShapeLines == null)
            {
                _vaShapeLines = new List<Label>();
            }
            
            Rectangle rect = GetRect();
            DrawVAShape(vaShape, rect);

            foreach (Label lableLine in _vaShapeLines)
            {
                _cameraPanel.Controls.Add(lableLine);
            }
        }

        /// <summary>
        /// Percentages are relative to the display rectangle's size; for example XPercent 25 on a
        /// 400-wide rect gives X 100. The offset of the rect itself is not added.
        /// </summary>
        Rectangle ConvertVAShapeToRect(VAShape vaShape, Rectangle displayRect)
        {
            return new Rectangle()
            {
                X = (int)(vaShape.XPercent * displayRect.Width / 100d),
                Y = (int)(vaShape.YPercent * displayRect.Height / 100d),
                Width = (int)(vaShape.WidthPercent * displayRect.Width / 100d),
                Height = (int)(vaShape.HeightPercent * displayRect.Height / 100d)
            };
        }


        /// <summary>
        /// Draws the size of the preview object.
        /// </summary>
        /// <param name="vaShape">The va shape.</param>
        /// <param name="drawMinObjSize">The draw min obj size.</param>
        public void DrawPreviewObjectSize(VAShape vaShape, bool drawMinObjSize)
        {
            // Only one preview box exists at a time; null hides it.
            ClearAllPreviewObjectSize();

            if (vaShape == null)
            {
                return;
            }

            CameraResolution resolution = GlobalProvider.cameraProvider.GetResolution(CameraId);
            if (resolution==null || resolution.Width == 0 || resolution.Height == 0)
            {
                return;
            }

            Rectangle rect = GetRect();
            
            _vaShapePreviewObjectSize = new Label();
            _vaShapePreviewObjectSize.AutoSize = false;
            _vaShapePreviewObjectSize.Text = "";

            if (drawMinObjSize)
            {
                // Sized from the video resolution, not the panel: MinObjWidth 10 on 1920-wide
                // video gives a 192-pixel box, yellow for minimum size and green for maximum.
                _vaShapePreviewObjectSize.Width = (int)(vaShape.MinObjWidth * resolution.Width / 100f);
                _vaShapePreviewObjectSize.Height = (int)(vaShape.MinObjHeight * resolution.Height / 100f);
                _vaShapePreviewObjectSize.BackColor = Color.Yellow;
            }
            else
            {
                _vaShapePreviewObjectSize.Width = (int)(vaShape.MaxObjWidth * resolution.Width / 100f);
                _vaShapePreviewObjectSize.Height = (int)(vaShape.MaxObjHeight * resolution.Height / 100f);
                _vaShapePreviewObjectSize.BackColor = Color.Green;
            }

            // Centred within the width and height of GetRect, placed on the camera panel.
            _vaShapePreviewObjectSize.Location = new Point(rect.Width / 2 - _vaShapePreviewObjectSize.Width / 2, rect.Height / 2 - _vaShapePreviewObjectSize.Height / 2);
            _cameraPanel.Controls.Add(_vaShapePreviewObjectSize);
        }

        /// <summary>
        /// Clears all preview object size.
        /// </summary>
        void ClearAllPreviewObjectSize()
        {
            // The box is disposed even when the camera panel is already gone, and the field is
            // reset so the next draw starts fresh.
            if (_vaShapePreviewObjectSize != null)
            {
                if (_cameraPanel != null)
                {
                    _cameraPanel.Controls.Remove(_vaShapePreviewObjectSize);
                }

                _vaShapePreviewObjectSize.Dispose();
                _vaShapePreviewObjectSize = null;
            }
        }

        #endregion

        /// <summary>
        /// Drag state: _isDraging is set on mouse down, _isAddDragingEvent once DoDragDrop has
        /// started, and _startDragPoint is the press position in label coordinates.
        /// </summary>
        bool _isDraging = false;
        bool _isAddDragingEvent = false;
        Point _startDragPoint;
        void _cameraNameLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Clears any earlier drag first so the move and up handlers are never attached twice.
            CancelDraging();

            if (e.Button == MouseButtons.Left && !_isFullScreen)
            {
                // Channel dragging is only offered in main and playback views, and never while in
                // full screen.
                if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.MAIN || _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
                {
                    _isDraging = true;
                    _startDragPoint = e.Location;

                    _cameraNameLabel.MouseMove += _cameraNameLabel_MouseMove;
                    _cameraNameLabel.MouseUp += _cameraNameLabel_MouseUp;
                }
            }
        }

        void _cameraNameLabel_MouseUp(object sender, MouseEventArgs e)
        {
            CancelDraging();
        }

        void _cameraNameLabel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves with no button down mean the press ended outside the label, so the drag is
            // dropped.
            if (e.Button == MouseButtons.None)
            {
                CancelDraging();
                return;
            }

            // DoDragDrop starts once per press, only after the cursor leaves the 10x10 box around
            // the press point; the drop target handles it in DragDropChannel.
            if (_isDraging && !_isAddDragingEvent && IsMove(e.Location))
            {
                _isAddDragingEvent = true;
                DoDragDrop(new SwapChannelInfo() { SrcChannel = this, ViewMode = _viewUserControl.ViewMode }, DragDropEffects.Copy);
            }
        }

        void CancelDraging()
        {
            // Returns early when no drag is in progress, so the handlers are only detached after
            // being attached.
            if (!_isDraging)
            {
                return;
            }

            _isDraging = false;
            _isAddDragingEvent = false;
            _cameraNameLabel.MouseMove -= _cameraNameLabel_MouseMove;
            _cameraNameLabel.MouseUp -= _cameraNameLabel_MouseUp;
        }

        bool IsMove(Point pos)
        {
            // The box spans from 5 pixels before the press point to 4 after, since Contains
            // excludes the right and bottom edges; from (20,10), (24,10) is not a move but (25,10)
            // is.
            Rectangle rect = new Rectangle(_startDragPoint.X - 5, _startDragPoint.Y - 5, 10, 10);
            if (rect.Contains(pos))
            {
                return false;
            }
            return true;
        }

        #region Disposable
        private bool disposed = false;
        /// <summary>
        /// Disposes each control in the collection; with isRecursive it first walks one level of
        /// child collections, since the nested call uses the default false.
        /// </summary>
        void DisposeRecursive(Control.ControlCollection controls, bool isRecursive = false)
        {
            // A copy is enumerated because disposing a control removes it from its parent's
            // collection.
            foreach (Control control in controls.Cast<Control>().ToList())
            {
                if(isRecursive && control.Controls.Count > 0)
                {
                    DisposeRecursive(control.Controls);
                }
                control.Dispose();
            }
        }
        /// <summary>
        /// Hook for subclasses to release their own controls; called after the shared children are
        /// disposed.
        /// </summary>
        virtual protected void DisposeChild()
        {}

        protected override void Dispose(bool _disposing)
        {
            if (!disposed)
            {
                if (_disposing)
                {
                    // The message thread is stopped first so it does not queue label updates on a
                    // control being disposed.
                    if (channelMsgThread != null && channelMsgThread.IsAlive)
                    {
                        channelMsgThread.Abort();
                    }

                    if (_noCameraPanel != null)
                    {
                        _noCameraPanel.BackgroundImage = null;
                    }

                    // Camera panel, outlines and preview box are released through their own
                    // methods before the generic child disposal.
                    DisposeCameraChannel();
                    ClearVAShapes();
                    ClearAllPreviewObjectSize();

                    DisposeRecursive(Controls, true);
                    DisposeChild();
                    Controls.Clear();
                }
                // The flag makes repeated Dispose calls do nothing, and base disposal still runs
                // once.
                disposed = true;
                base.Dispose(_disposing);
            }
        }

        /// <summary>
        /// Hides the inherited Dispose, so this runs only through a Channel-typed reference; it
        /// disposes managed parts and skips finalization.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
