/*
 * Hosts a grid of Channel controls inside one table panel and keeps, for a single view, the grid
 * layout, which camera each channel shows and how camera-wrapper messages are routed. The grid
 * shape comes from Division. Preset divisions build their rows, columns, percent sizes and spans
 * in code, while DIVISION_ENUM.NONE takes them from FavoriteView.Layout. A layout change normally
 * goes through InitializeView: it saves the cameras currently shown, clears them, rebuilds the
 * channels and hands the saved cameras back to AddCamerasAsync; favorite views instead fill
 * channels from the favorite's channel-to-camera pairs. Messages from CSWrapperClass are filtered
 * by view mode and passed to the channels, and changes are reported through ViewEvent, whose
 * sender slot carries the payload.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public class ViewUserControl : UserControl
    {
        /// <summary>
        /// Gives a value only for custom layouts. When Division is NONE and FavoriteView has a
        /// Layout, it is the number of layout items as text; for example, a layout with 7 items
        /// gives "7". Every preset division, a missing FavoriteView or a missing Layout gives null.
        /// </summary>
        public string DivisionText
        {
            get
            {
                if (Division != DIVISION_ENUM.NONE || FavoriteView == null || FavoriteView.Layout == null)
                {
                    return null;
                }
                return FavoriteView.Layout.LayoutItems.Count.ToString();
            }
        }
        /// <summary>
        /// Set by the constructor. It selects where camera ids are resolved (FindCameraById), which
        /// wrapper messages are accepted, whether online/offline messages reach the channels, and
        /// whether channel-to-camera changes are written to ChannelSettingViewModel.
        /// </summary>
        public VIEW_MODE_ENUM ViewMode { get; set; }
        /// <summary>
        /// The constructor overwrites this initializer. The value decides which grid
        /// InitializeDivisionLayout builds and which sizes ExitFullScreen restores.
        /// </summary>
        public DIVISION_ENUM Division { get; set; } = DIVISION_ENUM.DIVISION_1;
        /// <summary>
        /// A new Guid is generated per instance and never changes for the life of the control.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        /// <summary>
        /// The grid's channels in creation order. Each channel's ChannelIndex equals its position
        /// here, because CreateChannel reads Channels.Count just before the caller adds it. The
        /// list is only cleared and refilled, in InitializeDivisionLayout.
        /// </summary>
        public List<Channel> Channels { get; private set; } = new List<Channel>();
        /// <summary>
        /// Created once in InitializeMainContent and reused afterwards. Its row and column counts,
        /// styles and child channels are rebuilt on every layout change.
        /// </summary>
        private BufferTableLayoutPanel _mainContentPanel;

        /// <summary>
        /// Assigned only by ActiveChannel. UnActiveChannel clears the channel's Actived flag but
        /// leaves this reference in place.
        /// </summary>
        public Channel ActivedChannel { get; private set; }
        public bool SupportZoom { get; set; } = false;
        /// <summary>
        /// Supplies the custom layout for Division NONE and the channel-to-camera pairs used by
        /// AddCamerasAsync(FavoriteViewModel). The deferred work in that method compares its
        /// argument against this property to detect a newer favorite.
        /// </summary>
        public FavoriteViewModel FavoriteView { get; set; }
        /// <summary>
        /// Created in InitializeComponent. The main panel is constructed with it, so it must exist
        /// before InitializeMainContent runs.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised only through OnViewEvent. The payload (a camera id, a Channel,
        /// ChannelCameraEventArgs or null) is passed in the sender position and the event kind as
        /// the argument, so handlers read the data from sender.
        /// </summary>
        public event EventHandler<VIEW_EVENT_TYPE_ENUM> ViewEvent;
        public ViewUserControl(DIVISION_ENUM division, VIEW_MODE_ENUM viewMode)
        {
            // Division and ViewMode are stored before initialization because
            // InitializeDivisionLayout reads Division and camera lookups read ViewMode.
            Division = division;
            ViewMode = viewMode;
            // Must run before InitializeAll, because it creates the components container that
            // InitializeMainContent hands to the panel.
            InitializeComponent();
            InitializeAll();
        }
        private void InitializeAll()
        {
            // The panel comes first because the grid is built inside it. The wrapper subscription
            // comes last, so no message reaches the handler before Channels has been filled.
            InitializeMainContent();
            InitializeView();
            AssignEventHandler();
        }
        private void AssignEventHandler()
        {
            // Removed again in Dispose. The event is reached through the class name, so until the
            // handler is removed it keeps a reference to this control.
            CSWrapperClass.CatchEvent += CSWrapperClass_CatchEvent;
        }

        /// <summary>
        /// Routes one wrapper message. In a SERVICE view, online/offline messages become a
        /// ViewEvent and nothing else happens. Otherwise the message passes the _param4 filter and,
        /// if accepted, goes to every channel. _param3 is used as the camera id both in the filter
        /// and in the channel calls.
        /// </summary>
        private void CSWrapperClass_CatchEvent(object sender, WrapperEventArgs e)
        {
            // SERVICE views report CHANNEL_ONLINE or CHANNEL_OFFLINE with _param3 as the payload
            // and return. For these messages the channels are not told and no _param4 filtering
            // happens.
            if (ViewMode == VIEW_MODE_ENUM.SERVICE && (e._msg == CS_MSG_ENUM.CAMERA_ONLINE || e._msg == CS_MSG_ENUM.CAMERA_OFFLINE))
            {
                OnViewEvent(e._msg == CS_MSG_ENUM.CAMERA_ONLINE ? VIEW_EVENT_TYPE_ENUM.CHANNEL_ONLINE : VIEW_EVENT_TYPE_ENUM.CHANNEL_OFFLINE, e._param3);
                return;
            }

            // _param4 is treated as a camera view mode only when it is positive; zero or a
            // negative value skips the filter. For example, a motion message with _param4 = 0
            // always reaches the channels, while one carrying a positive view-mode value reaches
            // them only if IsCatchCSWrapperEvent accepts it.
            if (e._param4 > 0 && !IsCatchCSWrapperEvent((CAMERA_VIEW_MODE_ENUM)e._param4, e._param3))
            {
                return;
            }

            switch (e._msg)
            {
                case CS_MSG_ENUM.CAMERA_ONLINE:
                case CS_MSG_ENUM.CAMERA_OFFLINE:
                    // No channel is picked by camera id here. The id goes to every channel, and
                    // the Channel methods receive it to compare with their own camera.
                    foreach (Channel channel in Channels)
                    {
                        channel.CameraStatusChanged(e._param3, e._msg);
                    }
                    break;
                case CS_MSG_ENUM.CAMERA_RESOLUTION_CHANGED:
                    {
                        foreach (Channel channel in Channels)
                        {
                            // _param1 is cast to CameraResolution and passed, with the camera id,
                            // to every channel.
                            channel.UpdateChannelSizeWhenResolutionChanged(e._param3, (CameraResolution)e._param1);
                        }
                    }
                    break;
                case CS_MSG_ENUM.CAMERA_MOTION:
                    {
                        foreach (Channel channel in Channels)
                        {
                            // The flag is true only when _param4 is 0. A message that reached this
                            // point with a positive _param4 has passed the view-mode filter above
                            // and always arrives with false.
                            channel.NewCameraMotioning(e._param3, e._param4 == 0);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// param4: la view mode cua camera nhan su kien
        /// </summary>
        private bool IsCatchCSWrapperEvent(CAMERA_VIEW_MODE_ENUM camViewMode, int camId)
        {
            // Messages from playback cameras are accepted only by PLAYBACK views. Any other mode
            // is accepted only when it is CONFIGURATION_MODE and CameraService reports the camera
            // as currently playing in SETTING or NONE. That second branch does not read this
            // view's ViewMode, so at a given moment every view gives the same answer for a given
            // camera.
            if (camViewMode == CAMERA_VIEW_MODE_ENUM.ALPR_PLAYBACK)
            {
                return ViewMode == VIEW_MODE_ENUM.PLAYBACK;
            }
            else
            {
                VIEW_MODE_ENUM playingViewMode = CameraService.GetCurrentCamPlayingViewMode(camId);
                return (playingViewMode == VIEW_MODE_ENUM.SETTING || playingViewMode == VIEW_MODE_ENUM.NONE)
                    && camViewMode == CAMERA_VIEW_MODE_ENUM.CONFIGURATION_MODE;
            }
        }
        private void InitializeMainContent()
        {
            _mainContentPanel = new BufferTableLayoutPanel(components);
            // Docked to fill, so the percent sizes of rows and columns are shares of the whole
            // control area.
            _mainContentPanel.Dock = DockStyle.Fill;
            Controls.Add(_mainContentPanel);
        }

        private void InitializeView()
        {
            // The cameras are read before ClearAllCamera and the rebuild, because both reset or
            // discard the channels' camera ids. For example, switching from 4 cells to 9 while
            // cameras 3, 8 and 12 are shown gives a 3x3 grid. AddCameras then puts these ids into
            // the new empty channels 0, 1 and 2, in their old order.
            List<Models.Camera> cams = this.GetCameras();
            this.ClearAllCamera();
            InitializeDivisionLayout();
            // On the first call, from the constructor, Channels is still empty. The saved list is
            // then empty and AddCamerasAsync only raises CHANGE_DIVISION.
            AddCamerasAsync(cams);
        }
        private void InitializeDivisionLayout()
        {
            // The children are copied with ToList before being disposed, because disposing a
            // WinForms control removes it from its parent's Controls collection while the loop is
            // walking it. Controls.Clear afterwards empties whatever is left.
            foreach (var item in _mainContentPanel.Controls.Cast<Control>().ToList())
            {
                ((IDisposable)item).Dispose();
            }
            _mainContentPanel.Controls.Clear();

            // Channels is cleared before UnActiveChannel runs. If a channel was active,
            // UnActiveChannel therefore sees a count of 0 and raises CHANGE_UNACTIVED.
            Channels.Clear();
            UnActiveChannel();
            // Counts and styles are reset so each case below starts from an empty grid and adds
            // exactly one style per row and per column. ExitFullScreen and EnterFullScreen index
            // these styles by position.
            _mainContentPanel.RowCount = 0;
            _mainContentPanel.ColumnCount = 0;
            _mainContentPanel.RowStyles.Clear();
            _mainContentPanel.ColumnStyles.Clear();
            // Each case sets the grid size, adds percent styles, and creates channels in the order
            // that fixes their ChannelIndex. AddCameras fills empty channels in that order, and
            // AddCamera(int, int) addresses channels by that index. A division with no case leaves
            // an empty grid and no channels.
            switch (Division)
            {
                case DIVISION_ENUM.NONE:
                    // Custom layout. Rows and columns get equal shares; for example, TotalRow = 3
                    // gives three rows of 33.33 percent. Then one channel is created per
                    // LayoutItems entry at its row and column. FavoriteView itself must be set
                    // before this branch runs; only a null Layout is handled, and it gives an
                    // empty grid.
                    if (FavoriteView.Layout != null)
                    {
                        _mainContentPanel.RowCount = FavoriteView.Layout.TotalRow;
                        _mainContentPanel.ColumnCount = FavoriteView.Layout.TotalColumn;
                        for (int i = 0; i < FavoriteView.Layout.TotalRow; i++)
                        {
                            _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / FavoriteView.Layout.TotalRow));
                        }
                        for (int j = 0; j < FavoriteView.Layout.TotalColumn; j++)
                        {
                            _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / FavoriteView.Layout.TotalColumn));
                        }
                        foreach (LayoutInfo info in FavoriteView.Layout.LayoutItems)
                        {
                            // The arguments follow CreateChannel's parameter order: no camera,
                            // then MergeColumn as the column span and MergeRow as the row span.
                            Channels.Add(CreateChannel(info.Row, info.Column, -1, info.MergeColumn, info.MergeRow));
                        }
                    }
                    break;
                case DIVISION_ENUM.DIVISION_1:
                    // One cell at 100 percent. EnterFullScreen and ExitFullScreen return early for
                    // this division because the single channel already fills the panel.
                    _mainContentPanel.RowCount = 1;
                    _mainContentPanel.ColumnCount = 1;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                    Channels.Add(CreateChannel(0, 0));
                    break;
                case DIVISION_ENUM.DIVISION_2:
                    // DIVISION_2 stacks two channels vertically (two rows, one column).
                    // DIVISION_2_2 below places them side by side (one row, two columns).
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 1;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(1, 0));
                    break;

                case DIVISION_ENUM.DIVISION_2_2:
                    _mainContentPanel.RowCount = 1;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    break;

                case DIVISION_ENUM.DIVISION_4:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    break;
                case DIVISION_ENUM.DIVISION_5:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 3;
                    // Two rows at 55 and 45 percent over three columns. Channel 1 starts at row 0,
                    // column 1 and spans two columns, so the top row holds two cells (one of them
                    // wide) and the bottom row three, five in all.
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 55f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 45f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1, -1, 2));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    break;
                case DIVISION_ENUM.DIVISION_5_2:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 2;
                    // The three float shares add up to just under 100 percent; as with the other
                    // thirds in this method, the panel sizes percent styles relative to one
                    // another.
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
                    // DIVISION_5 turned on its side. Channel 0 spans rows 0 and 1 in the 55
                    // percent column, channels 1 and 2 sit beside it at (0,1) and (1,1), and row 2
                    // holds two more cells, five in all.
                    Channels.Add(CreateChannel(0, 0, -1, -1, 2));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    break;

                case DIVISION_ENUM.DIVISION_6:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    break;
                case DIVISION_ENUM.DIVISION_6_2:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    // 100 / 2 is integer division and gives 50, which is converted to float for
                    // the style.
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / 2));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / 2));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    break;

                case DIVISION_ENUM.DIVISION_8:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(1, 3));
                    break;
                case DIVISION_ENUM.DIVISION_8_2:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / 2));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / 2));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    break;
                // Three by three with equal shares. ChannelIndex runs row by row, so (1,2) is
                // index 5.
                case DIVISION_ENUM.DIVISION_9:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 3));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 3));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 3));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(2, 2));
                    break;
                // DIVISION_12 is 3 rows by 4 columns. DIVISION_12_2 below is 4 rows by 3 columns
                // with the same cell count.
                case DIVISION_ENUM.DIVISION_12:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 4));

                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));

                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(1, 3));

                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(2, 2));
                    Channels.Add(CreateChannel(2, 3));
                    break;
                case DIVISION_ENUM.DIVISION_12_2:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333332f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));

                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));

                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(2, 2));

                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    Channels.Add(CreateChannel(3, 2));
                    break;
                case DIVISION_ENUM.DIVISION_16:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));

                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(1, 3));

                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(2, 2));
                    Channels.Add(CreateChannel(2, 3));

                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    Channels.Add(CreateChannel(3, 2));
                    Channels.Add(CreateChannel(3, 3));
                    break;

                case DIVISION_ENUM.DIVISION_13:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));

                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(1, 0));
                    // Channel 5 starts at (1,1) and spans two rows and two columns, covering
                    // (1,1), (1,2), (2,1) and (2,2). The other twelve calls fill the border cells,
                    // so there are thirteen channels in all.
                    Channels.Add(CreateChannel(1, 1, -1, 2, 2));
                    Channels.Add(CreateChannel(1, 3));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 3));
                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    Channels.Add(CreateChannel(3, 2));
                    Channels.Add(CreateChannel(3, 3));
                    break;
                case DIVISION_ENUM.DIVISION_25:
                    _mainContentPanel.RowCount = 5;
                    _mainContentPanel.ColumnCount = 5;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(0, 4));

                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(1, 3));
                    Channels.Add(CreateChannel(1, 4));

                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(2, 2));
                    Channels.Add(CreateChannel(2, 3));
                    Channels.Add(CreateChannel(2, 4));

                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    Channels.Add(CreateChannel(3, 2));
                    Channels.Add(CreateChannel(3, 3));
                    Channels.Add(CreateChannel(3, 4));

                    Channels.Add(CreateChannel(4, 0));
                    Channels.Add(CreateChannel(4, 1));
                    Channels.Add(CreateChannel(4, 2));
                    Channels.Add(CreateChannel(4, 3));
                    Channels.Add(CreateChannel(4, 4));

                    break;
                // Six by six with equal shares. Channels are listed row by row, so (4,3) is index
                // 27.
                case DIVISION_ENUM.DIVISION_36:
                    _mainContentPanel.RowCount = 6;
                    _mainContentPanel.ColumnCount = 6;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666666f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666666f));

                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(0, 4));
                    Channels.Add(CreateChannel(0, 5));

                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(1, 3));
                    Channels.Add(CreateChannel(1, 4));
                    Channels.Add(CreateChannel(1, 5));

                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(2, 2));
                    Channels.Add(CreateChannel(2, 3));
                    Channels.Add(CreateChannel(2, 4));
                    Channels.Add(CreateChannel(2, 5));

                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    Channels.Add(CreateChannel(3, 2));
                    Channels.Add(CreateChannel(3, 3));
                    Channels.Add(CreateChannel(3, 4));
                    Channels.Add(CreateChannel(3, 5));

                    Channels.Add(CreateChannel(4, 0));
                    Channels.Add(CreateChannel(4, 1));
                    Channels.Add(CreateChannel(4, 2));
                    Channels.Add(CreateChannel(4, 3));
                    Channels.Add(CreateChannel(4, 4));
                    Channels.Add(CreateChannel(4, 5));

                    Channels.Add(CreateChannel(5, 0));
                    Channels.Add(CreateChannel(5, 1));
                    Channels.Add(CreateChannel(5, 2));
                    Channels.Add(CreateChannel(5, 3));
                    Channels.Add(CreateChannel(5, 4));
                    Channels.Add(CreateChannel(5, 5));
                    break;

                case DIVISION_ENUM.DIVISION_64:
                    _mainContentPanel.RowCount = 8;
                    _mainContentPanel.ColumnCount = 8;
                    // Square presets from here on use loops. The nested loop adds channels row by
                    // row, so ChannelIndex is row * 8 + column; for example, (2,5) is index 21.
                    for (int i = 0; i < 8; i++)
                    {
                        _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5f));
                        _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            Channels.Add(CreateChannel(i, j));
                        }
                    }
                    break;
                case DIVISION_ENUM.DIVISION_100:
                    _mainContentPanel.RowCount = 10;
                    _mainContentPanel.ColumnCount = 10;
                    for (int i = 0; i < 10; i++)
                    {
                        _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10));
                        _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10));
                    }
                    // Same pattern with ten columns: the index is row * 10 + column, so (3,7) is
                    // index 37.
                    for (int i = 0; i < 10; i++)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            Channels.Add(CreateChannel(i, j));
                        }
                    }
                    break;
                case DIVISION_ENUM.DIVISION_144:
                    _mainContentPanel.RowCount = 12;
                    _mainContentPanel.ColumnCount = 12;
                    for (int i = 0; i < 12; i++)
                    {
                        _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 8.333333f));
                        _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333f));
                    }
                    // Twelve columns: the index is row * 12 + column, so (11,11) is index 143, the
                    // last of 144.
                    for (int i = 0; i < 12; i++)
                    {
                        for (int j = 0; j < 12; j++)
                        {
                            Channels.Add(CreateChannel(i, j));
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Creates a filled, margin-free Channel at the given cell. ChannelIndex comes from
        /// Channels.Count, so each caller must add the returned channel to Channels right away and
        /// in creation order. A span argument of -1 keeps the panel's default single-cell span.
        /// </summary>
        private Channel CreateChannel(int row, int col, int cameraId = -1, int mergeColumn = -1, int mergeRow = -1)
        {
            Channel channel = new Channel(this);
            channel.Dock = DockStyle.Fill;
            channel.ChannelIndex = Channels.Count;
            channel.CameraId = cameraId;
            channel.Margin = new Padding(0);
            // TableLayoutPanel.Controls.Add takes the column before the row, the reverse of this
            // method's parameters.
            _mainContentPanel.Controls.Add(channel, col, row);
            if (mergeColumn > -1)
            {
                _mainContentPanel.SetColumnSpan(channel, mergeColumn);
            }
            if (mergeRow > -1)
            {
                _mainContentPanel.SetRowSpan(channel, mergeRow);
            }
            return channel;
        }

        /// <summary>
        /// Clears the Actived flag of the current channel; ActivedChannel keeps pointing to it.
        /// CHANNEL_UNACTIVED is raised only when Channels is empty, which is the case during
        /// InitializeDivisionLayout. A call with channels present raises nothing, and a call with
        /// no active channel does nothing.
        /// </summary>
        public void UnActiveChannel()
        {
            if (ActivedChannel != null)
            {
                ActivedChannel.Actived = false;
                if (Channels.Count == 0)
                {
                    this.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANNEL_UNACTIVED);
                }
            }
        }

        /// <summary>
        /// Deactivates the previous channel first, so only one channel has Actived set by this view
        /// at a time. It then focuses the new channel and sends it as the payload of
        /// CHANNEL_ACTIVED.
        /// </summary>
        public void ActiveChannel(Channel channel)
        {
            UnActiveChannel();
            ActivedChannel = channel;
            ActivedChannel.Actived = true;
            ActivedChannel.Focus();
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANNEL_ACTIVED, ActivedChannel);
        }

        public void EnterFullScreen(Channel channel)
        {
            // A one-cell layout already shows its channel at full size, so nothing changes and no
            // event is raised.
            if (Division == DIVISION_ENUM.DIVISION_1)
            {
                return;
            }
            // Rendering is paused and layout suspended so all the size changes apply as one step.
            // Both are resumed below, layout first and rendering last.
            Global.PauseSDLRender();
            _mainContentPanel.SuspendLayout();
            // GetColumn and GetRow give the channel's starting cell. For a spanned channel only
            // that first row and column keep a size; the rest of its span collapses along with the
            // other rows and columns.
            var x = _mainContentPanel.GetColumn(channel);
            var y = _mainContentPanel.GetRow(channel);
            // Example: in a 3x3 grid with the channel at row 1, column 2, columns 0 and 1 and rows
            // 0 and 2 go to 0 percent, while column 2 and row 1 go to 100. The channel then fills
            // the panel while the other channels stay in the grid at zero size.
            for (int i = 0; i < _mainContentPanel.ColumnCount; i++)
            {
                if (i != x)
                {
                    _mainContentPanel.ColumnStyles[i].Width = 0;
                }
            }
            for (int i = 0; i < _mainContentPanel.RowCount; i++)
            {
                if (i != y)
                {
                    _mainContentPanel.RowStyles[i].Height = 0;
                }
            }
            // The kept row and column are skipped by the loops and set here to 100. Their share is
            // relative, so 100 against zeros gives the whole panel.
            _mainContentPanel.RowStyles[y].Height = 100;
            _mainContentPanel.ColumnStyles[x].Width = 100;
            _mainContentPanel.ResumeLayout();
            // update camera size after enter full screen
            if (channel.CameraId != -1)
            {
                // Only occupied channels raise the event, with the camera id as the payload; an
                // empty channel changes size silently.
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.FULL_SCREEN_CHANGED, channel.CameraId);
            }
            Global.ResumeSDLRender();
        }

        public void ExitFullScreen(Channel channel)
        {
            if (Division == DIVISION_ENUM.DIVISION_1)
            {
                return;
            }

            Global.PauseSDLRender();
            _mainContentPanel.SuspendLayout();
            // Restores the percentages InitializeDivisionLayout gives each preset. It writes
            // existing styles by index and does not rebuild them, so the two methods must keep the
            // same values and counts. DIVISION_13 and DIVISION_16 share the 4x4 quarter sizes.
            switch (Division)
            {
                case DIVISION_ENUM.DIVISION_2:
                    _mainContentPanel.RowStyles[0].Height = 50f;
                    _mainContentPanel.RowStyles[1].Height = 50f;
                    _mainContentPanel.ColumnStyles[0].Width = 100f;
                    break;
                case DIVISION_ENUM.DIVISION_2_2:
                    _mainContentPanel.RowStyles[0].Height = 100f;
                    _mainContentPanel.ColumnStyles[0].Width = 50f;
                    _mainContentPanel.ColumnStyles[1].Width = 50f;
                    break;


                case DIVISION_ENUM.DIVISION_4:
                    _mainContentPanel.RowStyles[0].Height = 50f;
                    _mainContentPanel.RowStyles[1].Height = 50f;
                    _mainContentPanel.ColumnStyles[0].Width = 50f;
                    _mainContentPanel.ColumnStyles[1].Width = 50f;
                    break;
                case DIVISION_ENUM.DIVISION_5:
                    _mainContentPanel.RowStyles[0].Height = 55f;
                    _mainContentPanel.RowStyles[1].Height = 45f;
                    _mainContentPanel.ColumnStyles[0].Width = 33.33333f;
                    _mainContentPanel.ColumnStyles[1].Width = 33.33333f;
                    _mainContentPanel.ColumnStyles[2].Width = 33.33333f;
                    break;

                case DIVISION_ENUM.DIVISION_5_2:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 55f;
                    _mainContentPanel.ColumnStyles[1].Width = 45f;
                    break;


                case DIVISION_ENUM.DIVISION_6:
                    _mainContentPanel.RowStyles[0].Height = 50f;
                    _mainContentPanel.RowStyles[1].Height = 50f;
                    _mainContentPanel.ColumnStyles[0].Width = 33.33333f;
                    _mainContentPanel.ColumnStyles[1].Width = 33.33333f;
                    _mainContentPanel.ColumnStyles[2].Width = 33.33333f;
                    break;
                case DIVISION_ENUM.DIVISION_6_2:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 50f;
                    _mainContentPanel.ColumnStyles[1].Width = 50f;
                    break;
                case DIVISION_ENUM.DIVISION_8:
                    _mainContentPanel.RowStyles[0].Height = 50f;
                    _mainContentPanel.RowStyles[1].Height = 50f;
                    _mainContentPanel.ColumnStyles[0].Width = 25f;
                    _mainContentPanel.ColumnStyles[1].Width = 25f;
                    _mainContentPanel.ColumnStyles[2].Width = 25f;
                    _mainContentPanel.ColumnStyles[3].Width = 25f;
                    break;
                case DIVISION_ENUM.DIVISION_8_2:
                    _mainContentPanel.RowStyles[0].Height = 25;
                    _mainContentPanel.RowStyles[1].Height = 25;
                    _mainContentPanel.RowStyles[2].Height = 25;
                    _mainContentPanel.RowStyles[3].Height = 25;
                    _mainContentPanel.ColumnStyles[0].Width = 50;
                    _mainContentPanel.ColumnStyles[1].Width = 50;
                    break;

                case DIVISION_ENUM.DIVISION_9:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 33.33333f;
                    _mainContentPanel.ColumnStyles[1].Width = 33.33333f;
                    _mainContentPanel.ColumnStyles[2].Width = 33.33333f;
                    break;
                case DIVISION_ENUM.DIVISION_12:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 25f;
                    _mainContentPanel.ColumnStyles[1].Width = 25f;
                    _mainContentPanel.ColumnStyles[2].Width = 25f;
                    _mainContentPanel.ColumnStyles[3].Width = 25f;

                    break;
                case DIVISION_ENUM.DIVISION_12_2:
                    _mainContentPanel.RowStyles[0].Height = 25f;
                    _mainContentPanel.RowStyles[1].Height = 25f;
                    _mainContentPanel.RowStyles[2].Height = 25f;
                    _mainContentPanel.RowStyles[3].Height = 25f;
                    _mainContentPanel.ColumnStyles[0].Width = 33.333332f;
                    _mainContentPanel.ColumnStyles[1].Width = 33.333332f;
                    _mainContentPanel.ColumnStyles[2].Width = 33.333332f;
                    break;

                case DIVISION_ENUM.DIVISION_13:
                case DIVISION_ENUM.DIVISION_16:
                    _mainContentPanel.RowStyles[0].Height = 25f;
                    _mainContentPanel.RowStyles[1].Height = 25f;
                    _mainContentPanel.RowStyles[2].Height = 25f;
                    _mainContentPanel.RowStyles[3].Height = 25f;
                    _mainContentPanel.ColumnStyles[0].Width = 25f;
                    _mainContentPanel.ColumnStyles[1].Width = 25f;
                    _mainContentPanel.ColumnStyles[2].Width = 25f;
                    _mainContentPanel.ColumnStyles[3].Width = 25f;
                    break;
                case DIVISION_ENUM.DIVISION_25:
                    _mainContentPanel.RowStyles[0].Height = 20f;
                    _mainContentPanel.RowStyles[1].Height = 20f;
                    _mainContentPanel.RowStyles[2].Height = 20f;
                    _mainContentPanel.RowStyles[3].Height = 20f;
                    _mainContentPanel.RowStyles[4].Height = 20f;
                    _mainContentPanel.ColumnStyles[0].Width = 20f;
                    _mainContentPanel.ColumnStyles[1].Width = 20f;
                    _mainContentPanel.ColumnStyles[2].Width = 20f;
                    _mainContentPanel.ColumnStyles[3].Width = 20f;
                    _mainContentPanel.ColumnStyles[4].Width = 20f;
                    break;
                case DIVISION_ENUM.DIVISION_36:
                    _mainContentPanel.RowStyles[0].Height = 16.666666f;
                    _mainContentPanel.RowStyles[1].Height = 16.666666f;
                    _mainContentPanel.RowStyles[2].Height = 16.666666f;
                    _mainContentPanel.RowStyles[3].Height = 16.666666f;
                    _mainContentPanel.RowStyles[4].Height = 16.666666f;
                    _mainContentPanel.RowStyles[5].Height = 16.666666f;
                    _mainContentPanel.ColumnStyles[0].Width = 16.666666f;
                    _mainContentPanel.ColumnStyles[1].Width = 16.666666f;
                    _mainContentPanel.ColumnStyles[2].Width = 16.666666f;
                    _mainContentPanel.ColumnStyles[3].Width = 16.666666f;
                    _mainContentPanel.ColumnStyles[4].Width = 16.666666f;
                    _mainContentPanel.ColumnStyles[5].Width = 16.666666f;
                    break;
                case DIVISION_ENUM.DIVISION_64:
                    _mainContentPanel.RowStyles[0].Height = 12.5f;
                    _mainContentPanel.RowStyles[1].Height = 12.5f;
                    _mainContentPanel.RowStyles[2].Height = 12.5f;
                    _mainContentPanel.RowStyles[3].Height = 12.5f;
                    _mainContentPanel.RowStyles[4].Height = 12.5f;
                    _mainContentPanel.RowStyles[5].Height = 12.5f;
                    _mainContentPanel.RowStyles[6].Height = 12.5f;
                    _mainContentPanel.RowStyles[7].Height = 12.5f;
                    _mainContentPanel.ColumnStyles[0].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[1].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[2].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[3].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[4].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[5].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[6].Width = 12.5f;
                    _mainContentPanel.ColumnStyles[7].Width = 12.5f;
                    break;
                case DIVISION_ENUM.DIVISION_100:
                    _mainContentPanel.RowStyles[0].Height = 10f;
                    _mainContentPanel.RowStyles[1].Height = 10f;
                    _mainContentPanel.RowStyles[2].Height = 10f;
                    _mainContentPanel.RowStyles[3].Height = 10f;
                    _mainContentPanel.RowStyles[4].Height = 10f;
                    _mainContentPanel.RowStyles[5].Height = 10f;
                    _mainContentPanel.RowStyles[6].Height = 10f;
                    _mainContentPanel.RowStyles[7].Height = 10f;
                    _mainContentPanel.RowStyles[8].Height = 10f;
                    _mainContentPanel.RowStyles[9].Height = 10f;
                    _mainContentPanel.ColumnStyles[0].Width = 10f;
                    _mainContentPanel.ColumnStyles[1].Width = 10f;
                    _mainContentPanel.ColumnStyles[2].Width = 10f;
                    _mainContentPanel.ColumnStyles[3].Width = 10f;
                    _mainContentPanel.ColumnStyles[4].Width = 10f;
                    _mainContentPanel.ColumnStyles[5].Width = 10f;
                    _mainContentPanel.ColumnStyles[6].Width = 10f;
                    _mainContentPanel.ColumnStyles[7].Width = 10f;
                    _mainContentPanel.ColumnStyles[8].Width = 10f;
                    _mainContentPanel.ColumnStyles[9].Width = 10f;
                    break;
                case DIVISION_ENUM.DIVISION_144:
                    _mainContentPanel.RowStyles[0].Height = 8.333333f;
                    _mainContentPanel.RowStyles[1].Height = 8.333333f;
                    _mainContentPanel.RowStyles[2].Height = 8.333333f;
                    _mainContentPanel.RowStyles[3].Height = 8.333333f;
                    _mainContentPanel.RowStyles[4].Height = 8.333333f;
                    _mainContentPanel.RowStyles[5].Height = 8.333333f;
                    _mainContentPanel.RowStyles[6].Height = 8.333333f;
                    _mainContentPanel.RowStyles[7].Height = 8.333333f;
                    _mainContentPanel.RowStyles[8].Height = 8.333333f;
                    _mainContentPanel.RowStyles[9].Height = 8.333333f;
                    _mainContentPanel.RowStyles[10].Height = 8.333333f;
                    _mainContentPanel.RowStyles[11].Height = 8.333333f;
                    _mainContentPanel.ColumnStyles[0].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[1].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[2].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[3].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[4].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[5].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[6].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[7].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[8].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[9].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[10].Width = 8.333333f;
                    _mainContentPanel.ColumnStyles[11].Width = 8.333333f;
                    break;
                // Custom layouts are restored to equal shares computed the same way as when they
                // were built; for example, 4 columns give 25 percent each.
                case DIVISION_ENUM.NONE:
                    if (FavoriteView.Layout != null)
                    {
                        for (int i = 0; i < FavoriteView.Layout.TotalRow; i++)
                        {
                            _mainContentPanel.RowStyles[i].Height = 100f / FavoriteView.Layout.TotalRow;
                        }
                        for (int j = 0; j < FavoriteView.Layout.TotalColumn; j++)
                        {
                            _mainContentPanel.ColumnStyles[j].Width = 100f / FavoriteView.Layout.TotalColumn;
                        }
                    }
                    break;
                default:
                    break;
            }
            _mainContentPanel.ResumeLayout();
            // The payload is always -1, unlike EnterFullScreen, which sends the camera id. The
            // event is raised even for an empty channel or a division with no case above.
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.FULL_SCREEN_CHANGED, -1);
            Global.ResumeSDLRender();
        }

        /// <summary>
        /// Collects the Camera models of occupied channels in channel order. Ids that
        /// FindCameraById cannot resolve for this view's mode are skipped, so the list can be
        /// shorter than the number of occupied channels.
        /// </summary>
        public List<Models.Camera> GetCameras()
        {
            List<Models.Camera> cameras = new List<Models.Camera>();
            foreach (Channel channel in Channels)
            {
                if (channel.CameraId != -1)
                {
                    Models.Camera camera = FindCameraById(channel.CameraId);
                    if (camera != null)
                    {
                        cameras.Add(camera);
                    }
                }
            }
            return cameras;
        }

        /// <summary>
        /// With no cameras, CHANGE_DIVISION is raised at once. Otherwise AddCameras and a second
        /// CHANGE_DIVISION run inside the work handed to Global.AsyncThread, together with this
        /// control and the value 1000. AddCameras raises its own CHANGE_DIVISION when cameras
        /// remain after its filter, so listeners can see the event twice.
        /// </summary>
        public void AddCamerasAsync(List<Models.Camera> cameras)
        {
            if (cameras == null || cameras.Count == 0)
            {
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
                return;
            }
            Global.AsyncThread(this, () =>
            {
                this.AddCameras(cameras);
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            }, 1000);
        }

        public void AddCamerasAsync(FavoriteViewModel favoriteView)
        {
            // Raised before anything else, even when the favorite has no cameras, so the new grid
            // is announced right after UpdateFavoriteView rebuilt it.
            this.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            if (favoriteView == null || favoriteView.Cameras == null || favoriteView.Cameras.Count == 0)
            {
                return;
            }
            Global.AsyncThread(this, () =>
            {
                // If UpdateFavoriteView has set a different favorite since this work was handed
                // over, this older mapping is dropped rather than written into the newer grid.
                if (favoriteView != this.FavoriteView)
                {
                    return;
                }
                // Each key is used as the channel index and each value as the camera id. AddCamera
                // skips pairs with an index out of range or an id that cannot be resolved.
                foreach (KeyValuePair<int, int> pair in favoriteView.Cameras)
                {
                    this.AddCamera(pair.Key, pair.Value);
                }
                this.OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            }, 1500);
        }

        /// <summary>
        /// Places cameras into empty channels after dropping those already shown. The removal works
        /// on the list passed in, so the caller's list loses those entries. Example: channels [5,
        /// -1, 7, -1, -1] and cameras [7, 9, 11] give [9, 11] after the removal; channel 1 gets 9,
        /// channel 3 gets 11 and channel 4 stays empty.
        /// </summary>
        public void AddCameras(List<Models.Camera> cameras)
        {
            if (cameras == null || cameras.Count == 0)
            {
                return;
            }
            foreach (Models.Camera cam in this.GetCameras())
            {
                // Matching is by Id, not by reference, so a different Camera instance with the
                // same id counts as already shown.
                if (cameras.Find(x => x.Id == cam.Id) != null)
                {
                    cameras.RemoveAll(x => x.Id == cam.Id);
                }
            }
            if (cameras.Count == 0)
            {
                return;
            }

            // index counts the cameras placed. The loop stops as soon as all are placed; cameras
            // left over when the empty channels run out are not placed anywhere.
            int index = 0;
            foreach (Channel channel in this.Channels)
            {
                if (channel.CameraId == -1)
                {
                    var camera = cameras[index++];
                    channel.CameraId = camera.Id;
                    if (cameras.Count == index)
                    {
                        break;
                    }
                }
            }
            // Raised whenever cameras remained after the filter, even if no channel was empty; the
            // early returns above raise nothing.
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
        }

        /// <summary>
        /// Resolves the id for this view's mode and places it in the first empty channel through
        /// AddCameras. An unresolved id, or one that is already shown, changes nothing.
        /// </summary>
        public void AddCamera(int cameraID)
        {
            var camera = this.FindCameraById(cameraID);
            if (camera != null)
            {
                List<Models.Camera> cameras = new List<Models.Camera>();
                cameras.Add(camera);
                this.AddCameras(cameras);
            }
        }

        /// <summary>
        /// Puts a camera into one specific channel, replacing any camera already there. Unresolved
        /// ids and out-of-range indexes are ignored, and assigning the id the channel already holds
        /// returns without an event. Other channels are not checked for the same id.
        /// </summary>
        public void AddCamera(int channelIndex, int cameraID)
        {
            var camera = this.FindCameraById(cameraID);
            if (camera != null)
            {
                if (channelIndex < 0 || channelIndex >= Channels.Count)
                {
                    return;
                }
                if (Channels[channelIndex].CameraId == cameraID)
                {
                    return;
                }
                // An occupied channel is set to -1 first, so the CameraId setter runs once for the
                // removal and once for the new id.
                if (Channels[channelIndex].CameraId != -1)
                {
                    Channels[channelIndex].CameraId = -1;
                }
                Channels[channelIndex].CameraId = cameraID;
                // The payload carries both the channel and the resolved Camera.
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(Channels[channelIndex], camera));
            }
        }

        /// <summary>
        /// Returns -1 for an index past the end, the same value an empty channel holds. Only the
        /// upper bound is checked.
        /// </summary>
        public int GetCameraId(int index)
        {
            if (index >= Channels.Count)
            {
                return -1;
            }
            return Channels[index].CameraId;
        }

        /// <summary>
        /// Rebuilds the grid for the current Division while keeping the cameras shown:
        /// InitializeView saves them, clears them, rebuilds the grid and hands them back through
        /// AddCamerasAsync.
        /// </summary>
        public void RefreshChannels()
        {
            //clear all camera
            Global.PauseSDLRender();
            InitializeView();
            Global.ResumeSDLRender();
        }
        /// <summary>
        /// Switches to another grid while keeping the cameras shown. If the new grid has fewer
        /// channels than cameras, AddCameras places only as many as fit, in the order they were
        /// shown.
        /// </summary>
        public void UpdateDivision(DIVISION_ENUM division)
        {
            Global.PauseSDLRender();
            // Division must be set before InitializeView, because InitializeDivisionLayout chooses
            // its case from it.
            Division = division;
            InitializeView();
            Global.ResumeSDLRender();
        }
        public void UpdateDivision(List<Models.Camera> cameras)
        {
            // The division is chosen by MultiScreenViewUserControl.GetDivisionByCameras from the
            // given list. The rebuild then hands the previously shown cameras to AddCamerasAsync,
            // and the next line places the given cameras into empty channels. AddCameras skips ids
            // already present in the grid and removes them from the list passed in.
            DIVISION_ENUM division = Views.ALPR.MultiScreenViewUserControl.GetDivisionByCameras(cameras);
            this.UpdateDivision(division);
            this.AddCameras(cameras);
        }

        /// <summary>
        /// Applies a favorite. Cameras are cleared on the old grid first; then Division and
        /// FavoriteView are set before InitializeDivisionLayout, which reads FavoriteView.Layout
        /// when Division is NONE. InitializeView is not used, so cameras shown before are not
        /// carried over, and the favorite's pairs fill the new grid instead. favoriteView must not
        /// be null.
        /// </summary>
        public void UpdateFavoriteView(FavoriteViewModel favoriteView)
        {
            Global.PauseSDLRender();
            this.ClearAllCamera();
            Division = favoriteView.Division;
            FavoriteView = favoriteView;
            InitializeDivisionLayout();
            AddCamerasAsync(favoriteView);

            Global.ResumeSDLRender();
        }

        public void ClearAllCamera()
        {
            // Empties every channel, then raises CHANGE_DIVISION, even when no channel held a
            // camera.
            foreach (Channel channel in Channels)
            {
                if (channel.CameraId != -1)
                {
                    channel.CameraId = -1;
                }
            }
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
        }
        public void ResumeAllCameras()
        {
            // Play is called only on occupied channels; empty ones are left alone.
            foreach (Channel channel in Channels)
            {
                if (channel.CameraId != -1)
                {
                    channel.Play();
                }
            }
        }

        public bool HasCamera(int cameraId)
        {
            // Negative ids return false, so the -1 used for empty channels never counts as a
            // camera.
            if (Channels == null || cameraId < 0)
            {
                return false;
            }
            return Channels.Find(x => x.CameraId == cameraId) != null;
        }

        public IntPtr GetHandle(int cameraId)
        {
            if (this.Channels == null || cameraId < 0)
            {
                return IntPtr.Zero;
            }
            // The first channel showing the camera is used. The method returns IntPtr.Zero when
            // the id is negative or no channel shows it.
            Channel channel = Channels.Find(x => x.CameraId == cameraId);
            if (channel == null)
            {
                return IntPtr.Zero;
            }
            return channel.GetHandle();
        }
        /// <summary>
        /// Forwards the size change to each channel. The grid's own rows and columns are not
        /// recomputed here.
        /// </summary>
        public void UpdateChannelsWhenSizeChanged()
        {
            foreach (Channel channel in Channels)
            {
                channel.UpdateWhenSizeChanged();
            }
        }

        /// <summary>
        /// Returns null for an index past the end; only the upper bound is checked.
        /// </summary>
        public Channel GetChannel(int channelIndex)
        {
            if (channelIndex >= Channels.Count)
            {
                return null;
            }
            return Channels[channelIndex];
        }

        public void SetVisibleCameraView(int cameraId, bool isVisible)
        {
            if (this.Channels == null)
            {
                return;
            }
            // Acts on the first channel holding the camera; if no channel holds it, nothing
            // happens.
            Channel channel = Channels.Find(x => x.CameraId == cameraId);
            if (channel == null)
            {
                return;
            }
            channel.SetVisibleCameraView(isVisible);
        }

        public Models.Camera FindCameraById(int cameraId)
        {
            // PLAYBACK views resolve ids through PlaybackViewModel's playback camera lookup, and
            // every other mode through CameraSettingViewModel.
            if (this.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                return PlaybackViewModel.Instance.FindPBCameraById(cameraId);
            }
            return CameraSettingViewModel.Instance.FindCameraById(cameraId);
        }

        public Channel FindChannelByCameraId(int cameraId)
        {
            // Same lookup as HasCamera, but returns the first matching channel, or null for a
            // negative or unshown id.
            if (Channels == null || cameraId < 0)
            {
                return null;
            }
            return Channels.Find(x => x.CameraId == cameraId);
        }

        public bool IsEnableRecordCamera(Models.Camera camera)
        {
            // Always false in PLAYBACK views; in other modes the answer comes from
            // CameraSettingViewModel.
            return this.ViewMode != VIEW_MODE_ENUM.PLAYBACK && CameraSettingViewModel.Instance.IsEnableRecordCamera(camera);
        }

        public void SetChannelCameraId(int channelIndex, int cameraId)
        {
            // The assignment is written to ChannelSettingViewModel in every mode except PLAYBACK
            // with a selected playback server. A PLAYBACK view with no server selected still
            // writes it, passing its own ViewMode.
            if (this.ViewMode != VIEW_MODE_ENUM.PLAYBACK || PlaybackServerViewModel.Instance.SelectedPBServer == null)
            {
                ChannelSettingViewModel.Instance.SetChannelCameraId(channelIndex, cameraId, this.ViewMode);
            }
        }

        public void RemoveChannelCameraId(int channelIndex, int cameraId)
        {
            // Uses the same condition as SetChannelCameraId, so a removal is written in exactly
            // the cases where an assignment would be.
            if (this.ViewMode != VIEW_MODE_ENUM.PLAYBACK || PlaybackServerViewModel.Instance.SelectedPBServer == null)
            {
                ChannelSettingViewModel.Instance.RemoveChannelCameraId(channelIndex, cameraId, this.ViewMode);
            }
        }


        public void OnViewEvent(VIEW_EVENT_TYPE_ENUM eventType, object obj = null)
        {
            // Handlers receive obj as the sender and eventType as the argument; with no
            // subscribers, nothing happens.
            ViewEvent?.Invoke(obj, eventType);
        }
        /// <summary>
        /// Disposing components also releases the main panel, which was created with it. The
        /// handler added to CSWrapperClass.CatchEvent is removed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed before components and the base control are disposed, so
                // no wrapper message reaches a control that is being torn down.
                CSWrapperClass.CatchEvent -= CSWrapperClass_CatchEvent;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the container the main panel is built with and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
