/*
 * Shows one video channel of a multi-channel view: a panel that displays a placeholder image while
 * empty and, once given a camera id, shows a top toolbar and a video surface. The surface is a
 * child panel that GetHandle creates for each stream, and the camera service is handed its native
 * handle. When a resolution is known, the surface is resized and centred to keep the camera's
 * aspect ratio, and in setting mode plate-detection zones are drawn over it as thin line labels.
 * Cameras arrive by assignment, by dropping a camera or camera group, or by dragging one channel's
 * name label onto another channel to swap them. Status, motion and plate callbacks reach every
 * channel and are filtered by camera id, while a background thread shows timed messages in the
 * toolbar using state shared under _lockCS.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using System.Drawing;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.Repository;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.Properties;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    /// <summary>
    /// Docks to fill its parent. The owning view assigns ChannelIndex and routes camera, status and
    /// resolution events to each instance.
    /// </summary>
    public class Channel : Panel
    {
        #region Fields
        /// <summary>
        /// Guards writes to _cameraId and the four message fields (channelMsg, channelMsgTimeOut,
        /// isAnimationChannelMsg, isChannelMsgShowing), which the UI thread and the message thread
        /// both touch.
        /// </summary>
        private Object _lockCS = new Object();
        /// <summary>
        /// -1 means no camera. Play, Stop, GetRect, the layout code and the drag and drop handlers
        /// all test for it before doing any work.
        /// </summary>
        private int _cameraId = -1;
        /// <summary>
        /// Changed only through SetActived, which also swaps the colour of the one-pixel border.
        /// </summary>
        private bool _active;

        private BufferPanel _topToolbarContainerPanel;
        private BufferPanel _cameraContainerPanel;
        /// <summary>
        /// Null until the first GetHandle call, which replaces it with a new panel each time. It is
        /// the surface whose handle is given to the player.
        /// </summary>
        private BufferPanel _cameraPanel;
        /// <summary>
        /// Covers the container while no camera is assigned. ClearUI shows it and AddCamera hides
        /// it.
        /// </summary>
        private BufferPanel _noCameraPanel;
        private Label _cameraNameLabel;
        private Label _cameraIconLabel;
        private Label _resolutionLabel;
        /// <summary>
        /// Its text is written by the message thread and by SetLoadingStatus.
        /// </summary>
        private Label _msgLabel;
        private IconButton _removeCameraButton;
        /// <summary>
        /// These buttons are created in every view mode, but are configured and added to the
        /// toolbar only outside setting, playback and service modes. GetHandle sets their
        /// properties either way.
        /// </summary>
        IconButton _enableDetectPlateButton;
        IconButton _showPTZButton;
        IconButton _enableRecordButton;

        /// <summary>
        /// The owning view supplies ViewMode, camera lookup, the channel-index-to-camera map,
        /// full-screen switching and the event that reports add, remove, swap and connection
        /// changes.
        /// </summary>
        private ViewUserControl _viewUserControl;
        /// <summary>
        /// Flipped on each left double-click. While it is set, a drag cannot be started from the
        /// name label.
        /// </summary>
        private bool _isFullScreen;
        /// <summary>
        /// Set when motion starts. When motion stops it is the start of the interval saved by
        /// NewCameraMotioning.
        /// </summary>
        private DateTime? _startMotionTime;

        /// <summary>
        /// The last resolution reported through UpdateChannelSizeWhenResolutionChanged. A width of
        /// 0 means nothing has been reported since the last GetHandle. Playback relayouts reuse
        /// these values instead of asking the provider.
        /// </summary>
        private int _oldWidth, _oldHeight;

        /// <summary>
        /// Created on the first mouse-wheel event over the camera panel and reset by ClearUI.
        /// </summary>
        private ChannelZoomParamCS _zoomParam = null;

        private string channelMsg = string.Empty;
        /// <summary>
        /// Remaining display time in milliseconds. The message thread subtracts 500 from it on each
        /// tick.
        /// </summary>
        private int channelMsgTimeOut = 3000;

        /// <summary>
        /// Keeps at most one message thread running per channel. Later messages only replace the
        /// text, timeout and animation flag read by that thread.
        /// </summary>
        private bool isChannelMsgShowing = false;
        private bool isAnimationChannelMsg = false;

        /// <summary>
        /// Holds the most recently started message thread, so that Dispose can stop it.
        /// </summary>
        private BackgroundThread channelMsgThread = null;

        /// <summary>
        /// Created on the first draw and reused afterwards. ClearVAShapes empties it.
        /// </summary>
        List<VAShapeLineLable> _vaShapeLines=null;

        private bool _isDraging = false;
        /// <summary>
        /// Stops a single press from starting DoDragDrop more than once.
        /// </summary>
        private bool _isAddDragingEvent = false;
        /// <summary>
        /// Recorded in _cameraNameLabel coordinates. IsMove measures movement from this point.
        /// </summary>
        private Point _startDragPoint;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a Camere Id.
        /// </summary>
        public int CameraId
        {
            get
            {
                return _cameraId;
            }
            set
            {
                // Assigning -1 removes the camera. Any other new id is looked up and played, and
                // re-assigning the current id does nothing.
                SetCameraId(value);
            }
        }

        /// <summary>
        /// Get or set an Actived status
        /// </summary>
        public bool Actived
        {
            get
            {
                return _active;
            }
            set
            {
                // Assigning the current value does nothing. A new value recolours the border.
                SetActived(value);
            }
        }

        /// <summary>
        /// Get or set an index of Channel.
        /// </summary>
        public int ChannelIndex { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// viewUserControl must not be null, because toolbar setup already reads its ViewMode and
        /// the current user's permissions.
        /// </summary>
        public Channel(ViewUserControl viewUserControl)
        {
            this.Dock = DockStyle.Fill;

            _viewUserControl = viewUserControl;

            InitializeAll();
        }
        #endregion

        #region Implementations
        /// <summary>
        /// Initialize all components.
        /// </summary>
        private void InitializeAll()
        {
            // The container is added before the toolbar. WinForms docks the later control in the
            // collection first, so the Top-docked toolbar takes its strip and the Fill container
            // gets the space below it.
            InitializeCameraContainer();
            InitializeTopToolBar();

            // Handlers are attached last because they reference controls that the two initialisers
            // create.
            AssignEventHandler();
        }

        /// <summary>
        /// Initialize Camera Container.
        /// </summary>
        private void InitializeCameraContainer()
        {
            // With Padding 1 the channel's own BackColor shows as a one-pixel frame around the
            // container. SetActived switches that colour between the normal and active border
            // colours.
            this.BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            this.Padding = new Padding(1);

            _cameraContainerPanel = new BufferPanel();
            _cameraContainerPanel.Dock = DockStyle.Fill;
            _cameraContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelBgColor;
            _cameraContainerPanel.Margin = new Padding(0);
            // Drops are accepted here. DragEnter decides which payloads are allowed and DragDrop
            // applies them.
            _cameraContainerPanel.AllowDrop = true;
            this.Controls.Add(_cameraContainerPanel);

            _noCameraPanel = new BufferPanel();
            _noCameraPanel.Dock = DockStyle.Fill;
            // The placeholder fills the container and receives its mouse events, so clicks on an
            // empty channel are wired here as well. An empty channel can still be activated or
            // made full screen.
            _noCameraPanel.MouseClick += _cameraContainerPanel_MouseClick;
            _noCameraPanel.MouseDoubleClick += Channel_MouseDoubleClick;
            _noCameraPanel.BackgroundImage = Resources.no_camera;
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
            _cameraContainerPanel.Controls.Add(_noCameraPanel);
        }

        /// <summary>
        /// Initialize top toolbar.
        /// </summary>
        private void InitializeTopToolBar()
        {
            _topToolbarContainerPanel = new BufferPanel();
            _topToolbarContainerPanel.Dock = DockStyle.Top;
            // The height is 20 in VMS builds and the global toolbar height otherwise. The detect,
            // record and remove buttons derive their size from it.
            _topToolbarContainerPanel.Height = Global.IsVMS ? 20 : Global.ChannelToolBarHeight;
            _topToolbarContainerPanel.Padding = new Padding(0, 2, 2, 2);
            _topToolbarContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelToolBarBgColor;
            // Stays hidden until AddCamera shows it. ClearUI hides it again.
            _topToolbarContainerPanel.Visible = false;
            _topToolbarContainerPanel.AutoSize = false;
            _topToolbarContainerPanel.Font = this.Font;
            this.Controls.Add(_topToolbarContainerPanel);

            _cameraNameLabel = new Label();
            _cameraNameLabel.AutoSize = true;
            _cameraNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            _cameraNameLabel.Padding = new Padding(2, 0, 0, 0);
            _cameraNameLabel.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            // The icon label, added after this one, docks first, so the camera icon sits at the
            // far left with the name to its right.
            _cameraNameLabel.Dock = DockStyle.Left;
            _cameraNameLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize*0.9f);
            _topToolbarContainerPanel.Controls.Add(_cameraNameLabel);

            _cameraIconLabel = new Label();
            _cameraIconLabel.AutoSize = false;
            _cameraIconLabel.Padding = new Padding(7, 0, 0, 0);
            _cameraIconLabel.Dock = DockStyle.Left;
            _cameraIconLabel.Image = Resources.camera_icon;
            _cameraIconLabel.Text = "";
            _cameraIconLabel.Width = 17;
            _cameraIconLabel.Height = 11;
            _topToolbarContainerPanel.Controls.Add(_cameraIconLabel);

            _msgLabel = new Label();
            _msgLabel.AutoSize = true;
            _msgLabel.TextAlign = ContentAlignment.MiddleRight;
            _msgLabel.Padding = new Padding(0, 0, 5, 0);
            _msgLabel.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            // Right-docked controls added later take the outer edge. The message label therefore
            // ends up innermost, with the resolution label and any buttons to its right.
            _msgLabel.Dock = DockStyle.Right;
            _msgLabel.Text = "";
            _msgLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Italic);
            // Hidden in playback mode, where channel messages are not shown. SetLoadingStatus can
            // still toggle it.
            _msgLabel.Visible = _viewUserControl.ViewMode != VIEW_MODE_ENUM.PLAYBACK;
            _topToolbarContainerPanel.Controls.Add(_msgLabel);

            _resolutionLabel = new Label();
            _resolutionLabel.AutoSize = true;
            _resolutionLabel.Padding = new Padding(1);
            _resolutionLabel.Dock = DockStyle.Right;
            _resolutionLabel.Text = "";
            _resolutionLabel.TextAlign = ContentAlignment.MiddleCenter;
            _resolutionLabel.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            _resolutionLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize*0.7f);
            _resolutionLabel.Margin = new Padding(3);
            _topToolbarContainerPanel.Controls.Add(_resolutionLabel);

            // All four buttons are created regardless of mode, so later code such as GetHandle can
            // set their properties without null checks, even when they were never added to the
            // toolbar.
            _removeCameraButton = new IconButton();
            _enableDetectPlateButton = new IconButton();
            _enableRecordButton = new IconButton();
            _showPTZButton = new IconButton();
            // In playback mode the remove button is added without the permission check used for
            // the other modes, and setup then stops at the next check.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                AddRemoveIconToTopToolbar();
            }
            // Setting, playback and service views get no detect, record or PTZ buttons in the
            // toolbar.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING || _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK || _viewUserControl.ViewMode == VIEW_MODE_ENUM.SERVICE)
            {
                return;
            }
            
            _enableDetectPlateButton.AutoSize = false;
            _enableDetectPlateButton.Icon = StyleManager.CurrentStyle.EnableDetectPlateIcon;
            _enableDetectPlateButton.ActivedIcon = Resources.cam_motioning_icon;
            _enableDetectPlateButton.Height = _topToolbarContainerPanel.Height - 2;
            // The width is two pixels less than the height. For example, a 20-pixel toolbar gives
            // an 18-pixel-high, 16-pixel-wide button.
            _enableDetectPlateButton.Width = _enableDetectPlateButton.Height - 2;
            _enableDetectPlateButton.Dock = DockStyle.Right;
            // Shown later by GetHandle, and only when LPR is supported and the camera has plate
            // detection enabled.
            _enableDetectPlateButton.Visible = false;
            _topToolbarContainerPanel.Controls.Add(_enableDetectPlateButton);

            _enableRecordButton.AutoSize = false;
            _enableRecordButton.Icon = StyleManager.CurrentStyle.EnableRecordIcon;
            _enableRecordButton.Height = _topToolbarContainerPanel.Height - 2;
            _enableRecordButton.Width = _enableRecordButton.Height - 2;
            _enableRecordButton.Dock = DockStyle.Right;
            _enableRecordButton.Visible = false;
            _topToolbarContainerPanel.Controls.Add(_enableRecordButton);

            _showPTZButton.AutoSize = false;
            _showPTZButton.IconText = "PTZ";
            // The width is 24 in VMS builds and 18 otherwise. Its Click opens the PTZ drop-down
            // for the current camera.
            _showPTZButton.Width = Global.IsVMS ? 24 : 18;
            _showPTZButton.Height = 11;
            _showPTZButton.Dock = DockStyle.Right;
            _showPTZButton.Visible = false;
            _showPTZButton.TextAlign = ContentAlignment.MiddleCenter;
            _showPTZButton.ForeColor = StyleManager.CurrentStyle.ChannelToolBarForeColor;
            _showPTZButton.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize*0.7f - 0.5f);
            _showPTZButton.Click += _showPTZButton_Click;
            _topToolbarContainerPanel.Controls.Add(_showPTZButton);

            // Outside playback mode, the remove button is added only for users with permission to
            // remove cameras from a channel.
            if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_REMOVE_CAMERA_IN_CHANNEL))
            {
                return;
            }

            AddRemoveIconToTopToolbar();
        }

        /// <summary>
        /// Each call subscribes Click again. InitializeTopToolBar reaches it at most once, because
        /// playback returns before the second call.
        /// </summary>
        private void AddRemoveIconToTopToolbar()
        {
            _removeCameraButton.AutoSize = false;
            _removeCameraButton.Height = _topToolbarContainerPanel.Height - 2;
            _removeCameraButton.Width = _removeCameraButton.Height - 2;
            _removeCameraButton.Dock = DockStyle.Right;
            _removeCameraButton.Font = this.Font;
            _removeCameraButton.Icon = StyleManager.CurrentStyle.RemoveChannelCameraIcon;
            _removeCameraButton.Click += _removeCameraButton_Click;
            _topToolbarContainerPanel.Controls.Add(_removeCameraButton);
        }
        /// <summary>
        /// Asign Event handler for events.
        /// </summary>
        private void AssignEventHandler()
        {
            // Both the container and the placeholder share the click and double-click handlers.
            // The camera panel gets them in GetHandle.
            _cameraContainerPanel.MouseClick += _cameraContainerPanel_MouseClick;
            _cameraContainerPanel.MouseDoubleClick += Channel_MouseDoubleClick;
            _cameraContainerPanel.DragDrop += _cameraContainerPanel_DragDrop;
            _cameraContainerPanel.DragEnter += _cameraContainerPanel_DragEnter;

            // A drag can start only from the camera name label.
            _cameraNameLabel.MouseDown += _cameraNameLabel_MouseDown;
        }
        #endregion

        #region Properties' getter and settter

        private void SetActived(bool value)
        {
            if (value == _active)
            {
                return;
            }
            _active = value;
            this.BackColor = _active ? StyleManager.CurrentStyle.ChannelActiveBorderColor : StyleManager.CurrentStyle.ChannelNormalBorderColor;
        }

        private void SetCameraId(int value)
        {
            if (_cameraId == value)
            {
                return;
            }
            // -1 triggers a full removal, which stops the stream. Any other id goes through the
            // public AddCamera, which also removes the camera if the view cannot find the id.
            if (value == -1)
            {
                RemoveCamera();
                return;
            }
            AddCamera(value);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// add an camera to Channel
        /// </summary>
        /// <param name="cameraId"></param>
        public void AddCamera(int cameraId,bool isAutoPlay=true)
        {
            // When the id is unknown to the view, the channel is emptied instead of keeping its
            // previous camera.
            Models.Camera c = _viewUserControl.FindCameraById(cameraId);

            if (c == null)
            {
                RemoveCamera();
                return;
            }

            AddCamera(c, isAutoPlay);
        }

        /// <summary>
        /// add camera method
        /// </summary>
        /// <param name="camera"></param>
        private void AddCamera(Models.Camera camera,bool isAutoPlay)
        {
            // The new id is written under the lock, before the view's map is updated and before
            // Play reads it.
            lock (_lockCS)
            {
                _cameraId = camera.Id;
            }
            _viewUserControl.SetChannelCameraId(ChannelIndex, camera.Id);

            _cameraNameLabel.Text = camera.CameraName;
            _topToolbarContainerPanel.Visible = true;
            _noCameraPanel.Visible = false;

            // Swaps pass false and start playback themselves, through UpdateChannelHandle or Play.
            if (isAutoPlay)
            {
                Play();
            }
        }

        /// <summary>
        /// Remove camera from channel.
        /// </summary>
        private void RemoveCamera()
        {
            // Stop must run before _cameraId becomes -1, because Stop returns early on -1.
            // UpdateVAShapes runs after the reset so that it takes the clearing branch.
            ClearUI();
            Stop();
            lock (_lockCS)
            {
                _cameraId = -1;
            }
            UpdateVAShapes();

            CancelDraging();
        }

        /// <summary>
        /// Touches only the display. The id and the stream are left alone, which lets a swap empty
        /// the source channel without stopping its camera.
        /// </summary>
        private void ClearUI()
        {
            //Clear Camera's Detail.
            _cameraNameLabel.Text = "";
            _topToolbarContainerPanel.Visible = false;

            //Hide camera view.
            if (_cameraPanel != null)
            {
                _cameraPanel.Visible = false;
            }

            if (_zoomParam != null)
            {
                // Any wheel-zoom state is reset so the next camera starts unzoomed.
                _zoomParam.Reset();
            }

            //Show no camera panel.
            _noCameraPanel.Visible = true;
        }

        /// <summary>
        /// Play video.
        /// </summary>
        public void Play()
        {
            // Playback views never start live playback from here.
            if (_cameraId == -1 || _viewUserControl.ViewMode==VIEW_MODE_ENUM.PLAYBACK)
            {
                return;
            }
            // The connecting text is shown for up to 10 seconds, without blinking. The connected
            // or lost-connection message replaces it when the camera reports its status.
            ShowChannelMessage(StringResources.Find("CAMERA_CONNECTING"), 10000, false);

            CameraService.Play(_cameraId, _viewUserControl.ViewMode);
        }
        /// <summary>
        /// Stop playing video
        /// </summary>
        public void Stop()
        {
            if (_cameraId == -1)
            {
                return;
            }

            // Playback streams are reset through the service instead of stopped.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                CameraService.ResetPlayback(_cameraId);
                return;
            }

            CameraService.Stop(_cameraId, _viewUserControl.ViewMode,_viewUserControl.Id);
        }

        public void SetVisibleCameraView(bool isVisible)
        {
            // Does nothing until GetHandle has created a camera panel.
            Global.BeginInvoker(this, () =>
            {
                if (_cameraPanel != null)
                {
                    _cameraPanel.Visible = isVisible;
                }
            });
        }
        #endregion

        #region Events
        private void _showPTZButton_Click(object sender, EventArgs e)
        {
            if (CameraId == -1)
            {
                return;
            }

            // Opens the PTZ drop-down at the current cursor position, titled with the camera name
            // shown in the toolbar.
            PTZBoxControl.ShowDropDown(_cameraNameLabel.Text, CameraId, Cursor.Position);
        }

        void _removeCameraButton_Click(object sender, EventArgs e)
        {
            // The camera is looked up before removal, so the REMOVE_CAMERA event can still carry
            // it after the channel has been cleared.
            Models.Camera camera = _viewUserControl.FindCameraById(CameraId);

            if (camera == null)
            {
                return;
            }

            bool result = CustomMessageBox.ConfirmYesNo(StringResources.Find("REMOVE_CAM_CONFIRM", camera.CameraName));
            if (result)
            {
                // Order: confirm, unmap the camera from this channel index in the view, stop the
                // stream and clear the channel, then raise REMOVE_CAMERA.
                _viewUserControl.RemoveChannelCameraId(ChannelIndex, CameraId);
                RemoveCamera();
                _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA, new ChannelCameraEventArgs(this, camera));
            }
        }

        /// <summary>
        /// Only camera, camera-group and channel-swap payloads get the Copy effect. Anything else
        /// gets None, so Windows refuses the drop.
        /// </summary>
        private void _cameraContainerPanel_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Models.Camera)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(CameraGroup)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(SwapChannelInfo)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Each handler reads its own payload type and does nothing when that type is absent.
        /// </summary>
        private void _cameraContainerPanel_DragDrop(object sender, DragEventArgs e)
        {
            DragDropCamera(e);

            DragDropCameraGroup(e);

            DragDropChannel(e);
        }

        private void DragDropCamera(DragEventArgs e)
        {
            ObdeNix.ALPR.UserControls.Models.Camera camera = e.Data.GetData(typeof(ObdeNix.ALPR.UserControls.Models.Camera)) as ObdeNix.ALPR.UserControls.Models.Camera;

            // Three checks come before anything is assigned: the same camera is ignored, an
            // occupied channel shows an error, and a camera already placed elsewhere in the view
            // shows an error. Each error notification lasts 5000.
            if (camera != null)
            {
                //Same camera.
                if (CameraId == camera.Id)
                {
                    return;
                }

                //Not Same camera.

                //Ganrantee Not existed camera on channel.
                if (CameraId != -1)
                {
                    Forms.Notification.Error(StringResources.Find("CHANNEL_EXISTED_CAMERA", camera.CameraName), 5000);
                    return;
                }

                //Ganrantee Not existed camera.
                if (_viewUserControl.HasCamera(camera.Id))
                {
                    Forms.Notification.Error(StringResources.Find("CAMERA_EXISTS_ON_CHANNEL", camera.CameraName), 5000);
                    return;
                }

                //Set CameraId
                SetCameraId(camera.Id);

                //Raise View's Add camera Event.
                _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(this, camera));
            }
        }

        private void DragDropCameraGroup(DragEventArgs e)
        {
            CameraGroup cameraGroup = e.Data.GetData(typeof(CameraGroup)) as CameraGroup;
            if (cameraGroup != null)
            {
                // Dropping a group first empties every channel of the view. The group's cameras
                // are then added by Global.AsyncMainFormProcess, which is given a value of 500.
                _viewUserControl.ClearAllCamera();

                Global.AsyncMainFormProcess(() =>
                {
                    _viewUserControl.AddCameras(cameraGroup.Cameras);
                },500);
            }
        }

        private void DragDropChannel(DragEventArgs e)
        {
            SwapChannelInfo swapChannelInfo = e.Data.GetData(typeof(SwapChannelInfo)) as SwapChannelInfo;
            // A swap needs a payload from the same view mode and a different channel, and the two
            // channels must hold different camera ids. Two empty channels therefore never swap.
            if (swapChannelInfo != null && _viewUserControl!=null && _viewUserControl.ViewMode==swapChannelInfo.ViewMode && this!=swapChannelInfo.SrcChannel && CameraId !=swapChannelInfo.SrcChannel.CameraId)
            {
                SwapChannelProc(swapChannelInfo);
            }

            // The source channel's drag state is cleared whether or not a swap happened, so its
            // next press on the name label starts a fresh drag.
            if(swapChannelInfo!=null && swapChannelInfo.SrcChannel != null)
            {
                swapChannelInfo.SrcChannel.CancelDraging();
            }
        }

        /// <summary>
        /// Example: this channel holds camera 7 and the source holds camera 3. The else branch
        /// clears this id and gives camera 7 to the source, then AddCamera(3) puts camera 3 here.
        /// If this channel was empty, the source is cleared instead and only camera 3 moves.
        /// </summary>
        private void SwapChannelProc(SwapChannelInfo swapChannelInfo)
        {
            int destCameraId,srcCameraId;
            Channel srcChannel;

            destCameraId = CameraId;
            srcCameraId = swapChannelInfo.SrcChannel.CameraId;
            srcChannel = swapChannelInfo.SrcChannel;
            if (CameraId==-1)
            {
                // The source id is reset directly instead of through RemoveCamera, so Stop is not
                // called. The stream of srcCameraId keeps running and moves to this channel.
                lock(_lockCS)
                    srcChannel._cameraId = -1;
                srcChannel.ClearUI();
                srcChannel.UpdateVAShapes();

                Models.Camera removedCamera = _viewUserControl.FindCameraById(srcCameraId);

                // ADD and REMOVE events for the swap are raised only in setting views.
                // SWAP_CHANNEL at the end is raised in every mode.
                if (removedCamera != null && _viewUserControl.ViewMode== VIEW_MODE_ENUM.SETTING)
                {
                    _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA, new ChannelCameraEventArgs(srcChannel, removedCamera));
                }
            }
            else
            {
                lock (_lockCS)
                    _cameraId = -1;
                // This channel's id is already -1, so the source can take camera destCameraId.
                // Auto-play is off and the stream is retargeted further down.
                srcChannel.AddCamera(destCameraId,false);

                Models.Camera addedCamera = _viewUserControl.FindCameraById(destCameraId);

                if (addedCamera != null && _viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING)
                {
                    _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(srcChannel, addedCamera));
                }
            }

            AddCamera(srcCameraId,false);

            Models.Camera addedCamera1 = _viewUserControl.FindCameraById(srcCameraId);
            if (addedCamera1 != null && _viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING)
            {
                _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(this, addedCamera1));
            }

            // In setting views each moved camera is first given to the service through
            // UpdateChannelHandle. Play is called only when that returns false. Other modes start
            // nothing here.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING)
            {
                if (!CameraService.UpdateChannelHandle(CameraId))
                {
                    Play();
                }

                if (!CameraService.UpdateChannelHandle(srcChannel.CameraId))
                {
                    srcChannel.Play();
                }
            }
            _viewUserControl.OnViewEvent( VIEW_EVENT_TYPE_ENUM.SWAP_CHANNEL, null);
        }

        private void _cameraContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking a channel makes it the view's active channel. The view then sets Actived on
            // it.
            _viewUserControl.ActiveChannel(this);
        }

        private void Channel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click toggles full screen. The flag is flipped after the view
            // call, and a relayout is queued for the new size.
            if (e.Button == MouseButtons.Left)
            {
                if (_isFullScreen)
                    _viewUserControl.ExitFullScreen(this);
                else
                    _viewUserControl.EnterFullScreen(this);
                _isFullScreen = !_isFullScreen;

                UpdateWhenSizeChanged();
            }
        }

        /// <summary>
        /// Every wheel event records the pointer position in camera-panel coordinates with a fixed
        /// factor of 2. The wheel delta and its direction are not read.
        /// </summary>
        private void _cameraPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_zoomParam == null)
            {
                _zoomParam = new ChannelZoomParamCS();
            }
            _zoomParam.X = e.X;
            _zoomParam.Y = e.Y;
            _zoomParam.ZoomFactor = 2F;
        }

        /// <summary>
        /// Creates a new camera panel and gets its handle.
        /// </summary>
        /// <returns></returns>
        public IntPtr GetHandle()
        {
            // result is assigned inside the lambda passed to Global.Invoker. It stays IntPtr.Zero
            // when the camera is unknown or the lambda has not run by the time Invoker returns.
            IntPtr result = IntPtr.Zero;
            Global.Invoker(this, () =>
            {
                Models.Camera camera = _viewUserControl.FindCameraById(CameraId);
                if (camera == null)
                {
                    return;
                }

                // Clearing the stored width makes the next resolution report relayout even if it
                // equals the old one. It also stops the playback relayout from reusing stale
                // values.
                _oldWidth = 0;

                //Update Camera's Name
                _cameraNameLabel.Text = camera.CameraName;

                // The plate button appears only with LPR support and plate detection enabled. It
                // is disabled during the service's rest time and starts out not active.
                _enableDetectPlateButton.Visible =GlobalProvider.IsSupportLPR && camera.VASetting.EnablePlateDetect;
                _enableDetectPlateButton.Enabled = !CameraService.IsInRestedTime();
                _enableDetectPlateButton.Actived = false;

                _enableRecordButton.Visible = camera.RecordSetting.EnableRecord;
                _enableRecordButton.Enabled = _viewUserControl.IsEnableRecordCamera(camera);

                _showPTZButton.Visible = camera.IsSupportPTZ;

                // The previous panel is detached and disposed first, so each call yields a new
                // native handle.
                DisposeCameraChannel();

                //Create new camera panel.
                _cameraPanel = new BufferPanel();
                // The panel starts at the global default size until a known resolution lets
                // UpdateWhenSizeChangedProc fit it.
                _cameraPanel.Width = GlobalProvider.CameraViewWidth;
                _cameraPanel.Height = GlobalProvider.CameraViewHeight;
               
                _cameraPanel.MouseClick += _cameraContainerPanel_MouseClick;
                _cameraPanel.MouseDoubleClick += Channel_MouseDoubleClick;
                // The wheel handler is attached only when the view supports zoom.
                // DisposeCameraChannel detaches it under the same condition.
                if (_viewUserControl.SupportZoom)
                {
                    _cameraPanel.MouseWheel += _cameraPanel_MouseWheel;
                }

                _cameraPanel.Visible = true;
                _cameraContainerPanel.Controls.Add(_cameraPanel);
                // Reading Handle forces the native window to be created inside the invoked call.
                result = _cameraPanel.Handle;
            });
            return result;
        }

        /// <summary>
        /// Mirrors the subscriptions made in GetHandle, so a disposed panel keeps no handlers
        /// pointing back at this channel.
        /// </summary>
        private void DisposeCameraChannel()
        {
            if (_cameraPanel == null)
            {
                return;
            }

            _cameraPanel.MouseClick -= _cameraContainerPanel_MouseClick;
            _cameraPanel.MouseDoubleClick -= Channel_MouseDoubleClick;
            if (_viewUserControl.SupportZoom)
            {
                _cameraPanel.MouseWheel -= _cameraPanel_MouseWheel;
            }
            _cameraPanel.Controls.Clear();
            _cameraPanel.Dispose();
            _cameraContainerPanel.Controls.Remove(_cameraPanel);
        }

        /// <summary>
        /// Update When size Changed.
        /// </summary>
        public void UpdateWhenSizeChanged()
        {
            // Only queues the relayout through Global.BeginInvoker. The work is done in
            // UpdateWhenSizeChangedProc.
            Global.BeginInvoker(this, UpdateWhenSizeChangedProc);
        }

        private void UpdateWhenSizeChangedProc()
        {
            if (CameraId == -1 || _cameraPanel == null)
            {
                return;
            }

            // A playback view that already has a reported resolution reuses it instead of asking
            // the camera provider.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK && _oldWidth>0)
            {
                CameraResolution res=new CameraResolution();
                res.Width = _oldWidth;
                res.Height = _oldHeight;
                UpdateWhenSizeChangedProc(res);
                return;
            }

            // When the provider has no resolution, or reports a zero width or height, the layout
            // is left unchanged.
            CameraResolution resolution = GlobalProvider.cameraProvider.GetResolution(CameraId);
            if (resolution == null || resolution.Width == 0 || resolution.Height == 0)
            {
                return;
            }

            UpdateWhenSizeChangedProc(resolution);
        }

        private void UpdateWhenSizeChangedProc(CameraResolution res)
        {
            // Service views skip both the resolution label and the layout.
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SERVICE)
            {
                return;
            }

            // Setting views show only the height, such as "720p" for 1280x720. Other views show
            // "1280x720".
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING)
            {
                _resolutionLabel.Text = res.Height.ToString() + "p";
            }
            else
            {
                _resolutionLabel.Text = res.Width.ToString() + "x" + res.Height.ToString();
            }

            //Update Picture box's Size & Position.
            int panelWidth, panelHeight;
            panelWidth = _cameraContainerPanel.Width;
            panelHeight = _cameraContainerPanel.Height;

            // Landscape: start at the container width and reduce it by 10 until the height at the
            // camera's ratio fits. Example: container 400x200, camera 1280x720. Width 400 gives
            // height 225 and top -12, and so on until width 350 gives height 196, top 2 and left
            // 25.
            if (res.Width > res.Height)
            {
                int w = panelWidth;
                int h = 0; int t = 0;
                while (true)
                {
                    h = (int)((w * 100.0 / res.Width * res.Height) / 100.0);
                    t = (panelHeight / 2) - (h / 2);//=center
                    if (t >= 0)
                    {
                        break;
                    }
                    w -= 10;
                }
                _cameraPanel.Width = w;
                _cameraPanel.Height = h;
                _cameraPanel.Top = t;
                _cameraPanel.Left = (panelWidth / 2) - (w / 2);
            }
            else
            {
                double percent = (panelHeight * 100.0 / res.Height);
                _cameraPanel.Height = panelHeight;
                _cameraPanel.Width = (int)((percent * res.Width) / 100.0);
                _cameraPanel.Top = 0;
                _cameraPanel.Left = (panelWidth / 2) - (_cameraPanel.Width / 2);
            }

            // The resolution text is hidden when the video is under 300 pixels wide.
            bool isSmaller = _cameraPanel.Width < 300;
            _resolutionLabel.Visible = !isSmaller;

            // Zone outlines are redrawn because their positions scale with the panel size.
            UpdateVAShapes();
        }

        /// <summary>
        /// Gets Recttangle to display camera.
        /// </summary>
        /// <returns></returns>
        public Rectangle GetRect()
        {
            // An empty rectangle is returned when no camera or panel exists. DrawVAShapes reads
            // only the Width and Height of the result.
            if (CameraId == -1 || _cameraPanel == null)
            {
                return new Rectangle(0, 0, 0, 0);
            }

            int w = _cameraPanel.Width;
            int h = _cameraPanel.Height;
            int x = _cameraPanel.Left + _cameraContainerPanel.Left + _cameraPanel.Margin.Left + _cameraPanel.Margin.Right + 1;
            int y = _cameraPanel.Top + _cameraContainerPanel.Top;
            return new Rectangle(x,y, w, h);
        }

        /// <summary>
        /// Process message from Camera status.
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="msg"></param>
        public void CameraStatusChanged(int cameraId , CS_MSG_ENUM msg )
        {
            // Every channel receives every camera status. Only the matching channel reacts, and
            // statuses other than connected and lost are ignored.
            if (CameraId != cameraId)
            {
                return;
            }

            switch (msg)
            {
                case CS_MSG_ENUM.CONNECTED:
                    CameraConnected();
                    break;

                case CS_MSG_ENUM.LOST_CONNECT:
                    CameraLostConnect();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the panel on every matching report, but relayouts only when the resolution differs
        /// from the stored one. The new values are kept for playback relayouts.
        /// </summary>
        public void UpdateChannelSizeWhenResolutionChanged(int cameraId,CameraResolution res)
        {
            if (CameraId != cameraId || _cameraPanel==null)
            {
                return;
            }
            _cameraPanel.Visible = true;
            if (res.Width == _oldWidth && res.Height == _oldHeight)
            {
                return;
            }

            _oldWidth = res.Width;
            _oldHeight = res.Height;

            UpdateWhenSizeChangedProc(res);
        }

        private void CameraConnected()
        {
            // The connected message lasts 2 seconds and replaces the 10-second connecting text if
            // the message thread is still running.
            UpdateWhenSizeChangedProc();

            ShowChannelMessage(StringResources.Find("CAMERA_CONNECTED"), 2000, false);
            _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED, _cameraId);
        }
        private void CameraLostConnect()
        {
            ShowChannelMessage(StringResources.Find("CAMERA_LOST_CONNECT"), 3000, false);

            //Remove Camera if not existed.
            if (_viewUserControl.FindCameraById(CameraId) == null)
            {
                _viewUserControl.RemoveChannelCameraId(ChannelIndex, CameraId);
                Global.AsyncThread(RemoveCamera, 10);
            }

            _viewUserControl.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT, _cameraId);
        }

        public void NewVisitCustomer(LicensePlateRecognitionResult recognitionResult)
        {
            if (this._cameraId != recognitionResult.cameraId)
            {
                return;
            }

            // The plate message lasts 5 seconds and blinks, because the animation flag defaults to
            // true.
            ShowChannelMessage(StringResources.Find("NEW_VISIT_CUSTOMER", recognitionResult.licensePlateNumber), 5000);
        }

        public void NewCameraMotioning(int cameraId,bool startMotion)
        {
            if (_cameraId != cameraId)
            {
                return;
            }

            // The plate button shows motion through its active icon.
            _enableDetectPlateButton.Actived = startMotion;

            if (startMotion)
            {
                _startMotionTime = DateTime.Now;
            }
            else
            {
                // Each stop saves an interval from the most recent start up to now. A stop with no
                // earlier start saves nothing.
                if (_startMotionTime != null)
                {
                    RecordCameraViewModel.Instance.SaveRecordCameraMotionRecordAsync(cameraId, _startMotionTime.Value, DateTime.Now);
                }
               
            }
        }

        public void SetLoadingStatus(bool startLoading)
        {
            // Used to show loading text, even in playback views where the label starts hidden.
            Global.BeginInvokerSafe(this, () =>
            {
                _msgLabel.Visible = startLoading;
                _msgLabel.Text = startLoading ? StringResources.Find("LOADING_DATA") : "";
            });
        }

        private void ShowChannelMessage(string text, int timeOut = 5000, bool animation = true)
        {
            // Messages are dropped when the view's mode differs from the global mode and in
            // playback or service views.
            if (_viewUserControl.ViewMode != Global.ViewMode || _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK || _viewUserControl.ViewMode == VIEW_MODE_ENUM.SERVICE)
            {
                return;
            }

            lock (_lockCS)
            {
                // While a message thread is running it picks these values up on its next tick, so
                // a new timeout replaces what was left. Example: a 10000 connecting message
                // followed by a 2000 connected message ends about 2 seconds later.
                this.channelMsg = text;
                this.channelMsgTimeOut = timeOut;
                this.isAnimationChannelMsg = animation;

                if (isChannelMsgShowing)
                {
                    return;
                }

                isChannelMsgShowing = true;
            }

            ShowChannelMsgProc();
        }

        private void ShowChannelMsgProc()
        {
            // Each 500 ms tick writes the text, or with animation alternates between blank and
            // text, which gives a one-second blink. The loop ends when the timeout reaches zero or
            // after a tick in which the provider reports the camera is not playing. It then clears
            // the flag and the label.
            channelMsgThread = new BackgroundThread(() =>
            {
                bool isShow = false;
                do
                {
                    if (isAnimationChannelMsg)
                    {
                        Global.BeginInvoker(this, () =>
                        {
                            // isShow is captured by the queued lambdas, so it toggles in the order
                            // those lambdas run.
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
                        Global.BeginInvoker(this, () =>
                        {
                            _msgLabel.Text = channelMsg;
                        });
                    }                  

                    // Example: a 3000 timeout gives six ticks, unless playback stops first.
                    System.Threading.Thread.Sleep(500);
                    lock (_lockCS)
                    {
                        channelMsgTimeOut -= 500;
                        if (channelMsgTimeOut <= 0)
                        {
                            break;
                        }
                    }

                } while (GlobalProvider.cameraProvider.GetIsPlaying(this._cameraId));

                lock (_lockCS)
                {
                    this.isChannelMsgShowing = false;
                }

                Global.BeginInvoker(this, () =>
                {
                    _msgLabel.Text = "";
                });
            });
            channelMsgThread.Start();
        }

        /// <summary>
        /// Playback views never draw zones. Without a camera any earlier outlines are removed.
        /// </summary>
        private void UpdateVAShapes()
        {
            if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                return;
            }

            if (CameraId == -1)
            {
                ClearVAShapes();
                return;
            }

            DrawVAShapes();
        }

        private void ClearVAShapes()
        {
            // Labels are removed from the panel and disposed. The list is emptied either way.
            if (_vaShapeLines != null && _vaShapeLines.Count>0)
            {
                // When no camera panel exists the labels are only disposed, because there is
                // nothing to remove them from.
                if (_cameraPanel != null)
                {
                    foreach (VAShapeLineLable line in _vaShapeLines)
                    {
                        _cameraPanel.Controls.Remove(line);
                    }
                }
                foreach (VAShapeLineLable line in _vaShapeLines)
                {
                    line.Dispose();
                }
                _vaShapeLines.Clear();
            }
        }

        private void DrawVAShapes()
        {
            // Old outlines are always removed first. The checks below decide whether any new ones
            // are drawn.
            ClearVAShapes();

            if (_vaShapeLines == null)
            {
                _vaShapeLines = new List<VAShapeLineLable>();
            }

            // Zones are drawn only in setting views, on an existing panel, for a camera with LPR
            // support, plate detection enabled and at least one shape.
            if (CameraId == -1 || _cameraPanel==null || _viewUserControl.ViewMode!=VIEW_MODE_ENUM.SETTING)
            {
                return;
            }

            ObdeNix.ALPR.UserControls.Models.Camera camera = _viewUserControl.FindCameraById(CameraId);

            if (!GlobalProvider.IsSupportLPR || camera == null || !camera.VASetting.EnablePlateDetect || camera.VASetting.VaShapes == null || camera.VASetting.VaShapes.Count == 0)
            {
                return;
            }

            Rectangle displayRect = GetRect();
            foreach (VAShape vaShape in camera.VASetting.VaShapes)
            {
                if (!vaShape.DisplayInCamera)
                {
                    continue;
                }
                // Example: a 350x196 display with a shape at 10%, 20% and size 50% x 30% gives X
                // 35, Y 39, width 175 and height 58.
                Rectangle vaDrawRect = ConvertVAShapeToRect(vaShape, displayRect);

                // Each shape gets four one-pixel line labels for top, bottom, left and right. The
                // bottom and right lines sit at Y+Height and X+Width.
                _vaShapeLines.Add(new VAShapeLineLable(vaDrawRect.Width, 1, vaDrawRect.X, vaDrawRect.Y, vaShape.ShapeType));
                _vaShapeLines.Add(new VAShapeLineLable(vaDrawRect.Width, 1, vaDrawRect.X, vaDrawRect.Y + vaDrawRect.Height, vaShape.ShapeType));
                _vaShapeLines.Add(new VAShapeLineLable(1, vaDrawRect.Height, vaDrawRect.X, vaDrawRect.Y, vaShape.ShapeType));
                _vaShapeLines.Add(new VAShapeLineLable(1, vaDrawRect.Height, vaDrawRect.X + vaDrawRect.Width, vaDrawRect.Y, vaShape.ShapeType));

                // A virtual line adds two inner vertical and two inner horizontal lines, splitting
                // the box into a 3x3 grid. In the 175x58 example the columns are at x 93 and 151
                // and the rows at y 58 and 77.
                if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.VIRTUAL_LINE)
                {
                    int cellWidth = vaDrawRect.Width / 3;
                    for (int j = 1; j < 3; j++)
                    {
                        int xPos = cellWidth * j + vaDrawRect.X;

                        _vaShapeLines.Add(new VAShapeLineLable(1, vaDrawRect.Height, xPos, vaDrawRect.Y, vaShape.ShapeType));
                    }

                    int cellHeight = vaDrawRect.Height / 3;
                    for (int j = 1; j < 3; j++)
                    {
                        int yPos = cellHeight * j + vaDrawRect.Y;

                        _vaShapeLines.Add(new VAShapeLineLable(vaDrawRect.Width, 1, vaDrawRect.X, yPos, vaShape.ShapeType));
                    }
                }
            }

            // Labels are added to the panel only after the whole list is built.
            foreach (VAShapeLineLable line in _vaShapeLines)
            {
                _cameraPanel.Controls.Add(line);
            }
        }

        private Rectangle ConvertVAShapeToRect(VAShape vaShape, Rectangle displayRect)
        {
            // The shape stores percentages of the display size. Each value is scaled and truncated
            // toward zero.
            return new Rectangle()
            {
                X = (int)(vaShape.XPercent * displayRect.Width / 100.0),
                Y = (int)(vaShape.YPercent * displayRect.Height / 100.0),
                Width = (int)(vaShape.WidthPercent * displayRect.Width / 100.0),
                Height = (int)(vaShape.HeightPercent * displayRect.Height / 100.0)
            };
        }

        private void _cameraNameLabel_MouseDown(object sender,MouseEventArgs e)
        {
             // Any earlier drag state is cleared first, so the handlers below are never subscribed
             // twice.
             CancelDraging();
             if (e.Button == MouseButtons.Left && !_isFullScreen)
             {
                 // Dragging is armed only with the left button, outside full screen, and in
                 // setting or playback views. MouseMove and MouseUp stay subscribed only while
                 // armed.
                 if (_viewUserControl.ViewMode == VIEW_MODE_ENUM.SETTING || _viewUserControl.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
                 {
                     _isDraging = true;
                     _startDragPoint = e.Location;
                     _cameraNameLabel.MouseMove += _cameraNameLabel_MouseMove;
                     _cameraNameLabel.MouseUp += _cameraNameLabel_MouseUp;
                 }
             }
        }

        private void _cameraNameLabel_MouseUp(object sender, MouseEventArgs e)
        {
            CancelDraging();
        }

        private void _cameraNameLabel_MouseMove(object sender,MouseEventArgs e)
        {
            // No button held means the release happened without a MouseUp reaching the label, so
            // the drag is cancelled.
            if (e.Button == MouseButtons.None)
            {
                CancelDraging();
                return;
            }

            // DoDragDrop starts once the pointer leaves the small square around the press point.
            // It returns only when the drop finishes, and the target channel then cancels this
            // drag.
            if (_isDraging && !_isAddDragingEvent && IsMove(e.Location))
            {
                _isAddDragingEvent = true;
                DoDragDrop(new SwapChannelInfo() {SrcChannel=this,ViewMode=_viewUserControl.ViewMode }, DragDropEffects.Copy);
            }
        }

        private void CancelDraging()
        {
            // Returning when not dragging keeps the two flags and the handler subscriptions in
            // step.
            if (!_isDraging)
            {
                return;
            }

            this._isDraging = false;
            this._isAddDragingEvent = false;
            _cameraNameLabel.MouseMove -= _cameraNameLabel_MouseMove;
            _cameraNameLabel.MouseUp -= _cameraNameLabel_MouseUp;
        }

        private bool IsMove(Point pos)
        {
            // Example: a press at (20,8) gives a square from x 15 to 24 and y 3 to 12, since
            // Contains excludes the right and bottom edges. A pointer at (25,8) counts as moved.
            Rectangle r=new Rectangle(_startDragPoint.X-5,_startDragPoint.Y-5,10,10);
            if(r.Contains(pos))
            {
                return false;
            }
            return true;
        }

        private void DisposeRecursive(ControlCollection controls, bool isRecursive = false)
        {
            // The controls are copied first because disposing a control removes it from its
            // parent's collection during the loop.
            Control[] items = new Control[controls.Count];
            controls.CopyTo(items, 0);
            foreach (Control control in items)
            {
                // The nested call uses the default false, so it goes down one extra level.
                // Control.Dispose itself disposes each control's own children.
                if (isRecursive && control.Controls.Count > 0)
                {
                    DisposeRecursive(control.Controls);
                }
                control.Dispose();
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposed = false;
        protected override void Dispose(bool _disposing)
        {
            if (!disposed)
            {
                if (_disposing)
                {
                    // The message thread is stopped before the controls it updates are torn down.
                    if (channelMsgThread != null && channelMsgThread.IsAlive)
                    {
                        channelMsgThread.Abort();
                    }

                    if (_noCameraPanel != null)
                    {
                        _noCameraPanel.BackgroundImage = null;
                    }

                    // Order: release the camera panel and its handlers, dispose the zone labels,
                    // dispose the remaining children, then empty the collection before the base
                    // class runs.
                    DisposeCameraChannel();

                    ClearVAShapes();
                    DisposeRecursive(this.Controls,true);
                    this.Controls.Clear();                    
                }
                disposed = true;
                base.Dispose(_disposing);
            }
        }

        /// <summary>
        /// Hides Component.Dispose for calls made through a Channel reference. Calls through a base
        /// or IDisposable reference still reach the Dispose(bool) override through
        /// Component.Dispose.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
