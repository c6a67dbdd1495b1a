/*
 * Builds and manages a grid of video channel controls inside one table panel, arranged either by a
 * fixed division preset or by a favorite view's custom layout. It then assigns camera ids to those
 * channels and keeps them in step with camera events. Construction creates the container and the
 * panel, builds the grid, and then subscribes to the static CSWrapperClass.CatchEvent, which
 * Dispose unsubscribes. Rebuilding follows one order: the cameras on the current channels are
 * captured, the channels are cleared and disposed, the grid is rebuilt, and the captured cameras
 * are put back into empty channels. The Channels list, the panel's child controls and each
 * channel's ChannelIndex are shared state that the layout, camera and full-screen methods all rely
 * on. Results reach callers only through ViewEvent, whose payload arrives in the sender argument.
 */
using ObdeNix.ALPR.Repository;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Parking;
using ObdeNix.ALPR.UserControls.Views.Playback;
using ObdeNix.ALPR.UserControls.Views.Setting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    /// <summary>
    /// A WinForms user control whose channel controls live both in the Channels list and in the
    /// panel's cell grid. Code that adds or removes a channel has to update both, as CreateChannel
    /// and UpdateParkingChannelByParkingId do. The instance stays subscribed to a static event
    /// until it is disposed.
    /// </summary>
    public class ViewUserControl : UserControl
    {
        /// <summary>
        /// Created once per instance and never reassigned, so no two views share an Id.
        /// </summary>
        private readonly Guid _id = Guid.NewGuid();
        /// <summary>
        /// Created once in InitializeMainContent and reused for the life of the control; rebuilding
        /// a layout clears its rows, columns, styles and children instead of replacing it.
        /// </summary>
        private BufferTableLayoutPanel _mainContentPanel;
        /// <summary>
        /// Stays null until InitializeComponent runs. The panel is built from it, and Dispose
        /// releases it together with whatever was registered in it.
        /// </summary>
        private IContainer components;
        #region Properties...
        /// <summary>
        /// Unique Id
        /// </summary>
        public Guid Id => _id;

        /// <summary>
        /// Layout
        /// </summary>
        public DIVISION_ENUM Division { get; set; } = DIVISION_ENUM.DIVISION_1;

        /// <summary>
        /// Channels
        /// </summary>
        public List<Channel> Channels { get; private set; } = new List<Channel>();

        /// <summary>
        /// Gives a text only for custom layouts; every preset division returns null.
        /// </summary>
        public string DivisionText
        {
            get
            {
                // For example, Division NONE with a favorite layout holding 7 layout items returns
                // "7". With no favorite view or no layout the result is null.
                if (Division == DIVISION_ENUM.NONE && FavoriteView != null && FavoriteView.Layout != null)
                    return FavoriteView.Layout.LayoutItems.Count.ToString();
                return null;
            }
        }

        /// <summary>
        /// Read by the camera event filter, by FindCameraById to choose the camera source, and by
        /// ResumeCamera. Assigning a new value does not rebuild anything.
        /// </summary>
        public VIEW_MODE_ENUM ViewMode { get; set; }

        /// <summary>
        /// Set only by ActiveChannel; UnActiveChannel clears the channel's Actived flag but leaves
        /// this property pointing at the same channel.
        /// </summary>
        public Channel ActivedChannel { get; private set; }

        public bool SupportZoom { get; set; }

        /// <summary>
        /// Null at construction, so a control built with Division NONE starts with an empty grid
        /// until UpdateFavoriteView supplies a favorite view and rebuilds.
        /// </summary>
        public IFavoriteViewModel FavoriteView { get; set; }
        #endregion Properties...
        /// <summary>
        /// Division and ViewMode are assigned before initialisation because the grid builder
        /// switches on Division, and camera lookups during the build read ViewMode.
        /// </summary>
        public ViewUserControl(DIVISION_ENUM division, VIEW_MODE_ENUM viewMode)
        {
            Division = division;
            ViewMode = viewMode;
            // Must come first: it creates the components container that InitializeMainContent
            // hands to the panel.
            InitializeComponent();
            InitializeAll();
        }

        /// <summary>
        /// The panel has to exist before InitializeView can fill it. The event subscription comes
        /// last, so the handler never runs before the Channels list is built.
        /// </summary>
        private void InitializeAll()
        {
            // Creates the panel and docks it to fill the control.
            InitializeMainContent();
            // Builds the grid for the current Division. At construction Channels is empty, so no
            // cameras are carried over.
            InitializeView();
            // Subscribes only after the channels exist, because the handler loops over Channels.
            AssignEventHandler();
        }
        /// <summary>
        /// CatchEvent is static, so the subscription keeps this control reachable and its handler
        /// called until Dispose removes it.
        /// </summary>
        private void AssignEventHandler()
        {
            CSWrapperClass.CatchEvent += CSWrapperClass_CatchEvent;
        }
        /// <summary>
        /// Routes a wrapper message in stages: service connect and disconnect messages become view
        /// events, audio messages go to every channel, and a view-mode filter runs before the
        /// remaining messages reach the channels. _param3 carries the camera id throughout; _param4
        /// is compared with a view mode or used as a flag.
        /// </summary>
        private void CSWrapperClass_CatchEvent(object sender, WrapperEventArgs e)
        {
            // In SERVICE mode, connect and disconnect messages are turned into a ViewEvent
            // carrying the camera id. They return before the filter and switch below, so channels
            // in a service view never receive CameraStatusChanged.
            if (this.ViewMode == VIEW_MODE_ENUM.SERVICE && (e._msg == CS_MSG_ENUM.CAMERA_CONNECTED || e._msg == CS_MSG_ENUM.CAMERA_DISCONNECTED))
            {
                // Maps the wrapper message to the matching view event type; _param3, the camera
                // id, becomes the event payload.
                OnViewEvent(e._msg == CS_MSG_ENUM.CAMERA_CONNECTED ? VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED : VIEW_EVENT_TYPE_ENUM.CAMERA_DISCONNECTED, e._param3);
                return;
            }
            /// ENABLE AUDIO
            if (e._msg == CS_MSG_ENUM.CAMERA_USE_AUDIO && e._param4 == (int)this.ViewMode)
            {
                // Audio messages are taken only when _param4 equals this view's own mode as an
                // integer, and every channel gets the update. The channel presumably decides from
                // the camera id whether it applies.
                foreach (var c in Channels)
                {
                    // _param1 is unboxed to bool here, so any other boxed type would throw
                    // InvalidCastException.
                    c.UpdateWhenCameraSupportAudio(e._param3, (bool)e._param1);
                }
                return;
            }
            // A positive _param4 is read as the camera view mode and must pass
            // IsCatchCSWrapperEvent. A zero or negative _param4 skips the filter and reaches the
            // switch unfiltered.
            if (e._param4 > 0 && !IsCatchCSWrapperEvent((CAMERA_VIEW_MODE_ENUM)e._param4, e._param3))
                return;


            // Every remaining message is broadcast to all channels with the camera id; each
            // channel is handed the id to match against its own camera.
            switch (e._msg)
            {
                case CS_MSG_ENUM.CAMERA_CONNECTED:
                case CS_MSG_ENUM.CAMERA_DISCONNECTED:
                    // Connect and disconnect messages reach this point only outside SERVICE mode,
                    // because SERVICE mode returned earlier.
                    foreach (var c in Channels)
                    {
                        c.CameraStatusChanged(e._param3, e._msg);
                    }
                    break;
                case CS_MSG_ENUM.ON_CAMERA_RESOLUTION_CHANGED:
                    // Resolution changes pass _param1 unboxed as CameraResolution, so the sender
                    // must box that type.
                    foreach (var c in Channels)
                    {
                        c.UpdateChannelSizeWhenResolutionChanged(e._param3, (CameraResolution)e._param1);
                    }
                    break;
                // The flag handed to the channel is _param4 == 0. Example: _param4 = 0 skips the
                // filter and passes true; a positive _param4 that passed the filter passes false.
                case CS_MSG_ENUM.CAMERA_MOTIONING:
                    foreach (var c in Channels)
                    {
                        c.NewCameraMotioning(e._param3, e._param4 == 0);
                    }
                    break;
                // Same flag rule as camera motion: true only when _param4 is 0.
                case CS_MSG_ENUM.FACE_MOTIONING:
                    foreach (var c in Channels)
                    {
                        c.NewFaceMotioning(e._param3, e._param4 == 0);
                    }
                    break;
                // Any other message is ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Decides whether a message tagged with a camera view mode belongs to this view. Playback
        /// messages are matched against this view's mode; all other messages depend on where the
        /// camera is playing now.
        /// </summary>
        private bool IsCatchCSWrapperEvent(CAMERA_VIEW_MODE_ENUM camViewMode, int camId)
        {
            // Playback-tagged messages are accepted only by a view in PLAYBACK mode.
            if (camViewMode == CAMERA_VIEW_MODE_ENUM.PLAY_BACK)
            {
                return this.ViewMode == VIEW_MODE_ENUM.PLAYBACK;
            }

            // Asks CameraService which view mode the camera is playing in at present; the answer
            // does not involve this view's own ViewMode.
            VIEW_MODE_ENUM playingViewMode = CameraService.GetCurrentCamPlayingViewMode(camId);

            // When the camera plays in a setting, image-processing or service view, only
            // ANALYTIC-tagged messages are taken. Example: a camera playing in SERVICE with an
            // ANALYTIC message passes in every view instance, whatever its own mode.
            if (playingViewMode == VIEW_MODE_ENUM.SETTING ||
                playingViewMode == VIEW_MODE_ENUM.IMAGE_PROCESSING ||
                playingViewMode == VIEW_MODE_ENUM.SERVICE)
            {
                return camViewMode == CAMERA_VIEW_MODE_ENUM.ANALYTIC;
            }
            // Every other combination is rejected, so the channels never see that message.
            return false;
        }
        /// <summary>
        /// The panel is added to Controls once. Later layout changes work inside it, so the
        /// control's own child list keeps just this one panel.
        /// </summary>
        private void InitializeMainContent()
        {
            _mainContentPanel = new BufferTableLayoutPanel(components);
            _mainContentPanel.Dock = DockStyle.Fill;
            Controls.Add(_mainContentPanel);
        }
        /// <summary>
        /// Rebuilds the grid for the current Division while keeping the cameras already on screen.
        /// The steps must stay in this order, because clearing wipes the camera ids that GetCameras
        /// reads.
        /// </summary>
        private void InitializeView()
        {
            // Resolves the current channels' camera ids into Camera objects before anything is
            // cleared; unknown ids are dropped.
            var cameras = GetCameras();
            // Sets every camera id to -1 and raises CHANGE_DIVISION, before the channel controls
            // are disposed.
            ClearAllCamera();
            // Disposes the old channels and creates fresh ones, all with camera id -1.
            InitializeDivisionLayout();
            // Puts the captured cameras back into the new empty channels in channel order. Cameras
            // beyond the new channel count are dropped by AddCameras.
            AddCamerasAsync(cameras);
        }

        /// <summary>
        /// A custom layout's row i: in parking layouts the first row is a fixed 40-pixel header, and
        /// rows listed in RowHeights get fixed heights. All other rows get 100 / TotalRow percent
        /// each; for example, 4 rows give 25% each. The table lays out absolute rows first and then
        /// shares the remaining height among the percent rows.
        /// </summary>
        private RowStyle GetCustomLayoutRowStyle(int i)
        {
            // The header check comes first, so in a parking layout any RowHeights entry for row 0
            // is never used.
            if (FavoriteView.IsParking && i == 0)
                return new RowStyle(SizeType.Absolute, 40);
            // RowHeights is consulted only for parking layouts; a non-parking favorite view gets
            // percent rows even if it has RowHeights.
            if (FavoriteView.IsParking && FavoriteView.RowHeights != null && FavoriteView.RowHeights.ContainsKey(i))
                return new RowStyle(SizeType.Absolute, FavoriteView.RowHeights[i]);
            // Only called from loops bounded by TotalRow, so the division never sees a zero row
            // count.
            return new RowStyle(SizeType.Percent, (100f / FavoriteView.Layout.TotalRow));
        }

        /// <summary>
        /// Clears the panel and the Channels list, then sets row and column counts, styles and one
        /// channel per cell or span for the current Division. Channels are added row by row, so
        /// their ChannelIndex follows that order.
        /// </summary>
        private void InitializeDivisionLayout()
        {
            // The controls are copied to a list first because disposing a control removes it from
            // its parent's Controls. Enumerating the live collection while it shrinks would throw.
            foreach (var c in this._mainContentPanel.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            // Clears whatever remains in the panel's collection after disposal.
            this._mainContentPanel.Controls.Clear();
            // Channels is emptied before UnActiveChannel runs. With the list empty,
            // UnActiveChannel raises CHANNEL_UNACTIVED if a channel was active.
            this.Channels.Clear();
            UnActiveChannel();
            // Counts and styles are reset so that each case below starts from an empty table
            // rather than adding to the old one.
            _mainContentPanel.RowCount = 0;
            _mainContentPanel.ColumnCount = 0;
            _mainContentPanel.RowStyles.Clear();
            _mainContentPanel.ColumnStyles.Clear();
            // Each case sets the counts, adds one style per row and column, and creates the
            // channels in order. The position of each call sets the channel's ChannelIndex.
            switch (Division)
            {
                // A custom layout is built only when a favorite view with a layout is set;
                // otherwise the panel stays empty with no channels.
                case DIVISION_ENUM.NONE:
                    if (FavoriteView != null && FavoriteView.Layout != null)
                    {
                        // Rows and columns come from the favorite layout, with rows sized by
                        // GetCustomLayoutRowStyle and columns split evenly.
                        _mainContentPanel.RowCount = FavoriteView.Layout.TotalRow;
                        _mainContentPanel.ColumnCount = FavoriteView.Layout.TotalColumn;
                        for (int i = 0; i < FavoriteView.Layout.TotalRow; i++)
                        {
                            _mainContentPanel.RowStyles.Add(GetCustomLayoutRowStyle(i));
                        }
                        // Example: 4 columns get 25% each.
                        for (int i = 0; i < FavoriteView.Layout.TotalColumn; i++)
                        {
                            _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (100f / FavoriteView.Layout.TotalColumn)));
                        }
                        // One channel per layout item, in the item's order. The item's merge
                        // values become spans and its ParkingId chooses a parking channel type.
                        // Channel index -1 makes the index equal to the position in Channels.
                        foreach (var l in FavoriteView.Layout.LayoutItems)
                        {
                            Channels.Add(CreateChannel(l.Row, l.Column, -1, l.MergeColumn, l.MergeRow, l.ParkingId, -1));
                        }
                    }
                    break;

                // A single cell holds one channel taking the whole panel.
                case DIVISION_ENUM.DIVISION_1:
                    _mainContentPanel.RowCount = 1;
                    _mainContentPanel.ColumnCount = 1;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    Channels.Add(CreateChannel(0, 0));
                    break;

                // Two rows by one column: two channels stacked, each 50% high.
                case DIVISION_ENUM.DIVISION_2:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 1;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(1, 0));
                    break;

                // One row by two columns: two channels side by side, each 50% wide.
                case DIVISION_ENUM.DIVISION_2_2:
                    _mainContentPanel.RowCount = 1;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    break;

                // A 2 by 2 grid of four equal channels.
                case DIVISION_ENUM.DIVISION_4:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    break;

                // A 2 by 3 grid whose top row is 55% high and bottom row 45%; with the span below
                // it holds 5 channels.
                case DIVISION_ENUM.DIVISION_5:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 55F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 45F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
                    Channels.Add(CreateChannel(0, 0));
                    // Placed at row 0, column 1 with a column span of 2, this channel covers the
                    // top middle and right cells. The top row therefore holds 2 channels and the
                    // bottom row 3.
                    Channels.Add(CreateChannel(0, 1, -1, 2));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    break;
                // A 3 by 2 grid whose left column is 55% wide and right column 45%; with the row
                // span below it holds 5 channels.
                case DIVISION_ENUM.DIVISION_5_2:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
                    // Placed at row 0, column 0 with a row span of 2, this channel covers the left
                    // cells of the first two rows. Row 1 has only its right cell, at (1, 1).
                    Channels.Add(CreateChannel(0, 0, -1, -1, 2));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    break;
                // A 2 by 3 grid of six equal channels.
                case DIVISION_ENUM.DIVISION_6:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    break;
                // A 3 by 2 grid of six channels, three rows of two.
                case DIVISION_ENUM.DIVISION_6_2:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    break;

                // A 2 by 4 grid of eight channels, two rows of four.
                case DIVISION_ENUM.DIVISION_8:
                    _mainContentPanel.RowCount = 2;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(1, 2));
                    Channels.Add(CreateChannel(1, 3));
                    break;

                // A 4 by 2 grid of eight channels, four rows of two.
                case DIVISION_ENUM.DIVISION_8_2:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 2;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(1, 0));
                    Channels.Add(CreateChannel(1, 1));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 1));
                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    break;
                // A 3 by 3 grid of nine equal channels.
                case DIVISION_ENUM.DIVISION_9:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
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
                    break;

                // A 3 by 4 grid of twelve channels.
                case DIVISION_ENUM.DIVISION_12:
                    _mainContentPanel.RowCount = 3;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.333332f));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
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

                // A 4 by 3 grid of twelve channels.
                case DIVISION_ENUM.DIVISION_12_2:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 3;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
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

                // A 4 by 4 grid in which the centre 2 by 2 block is one channel and the twelve
                // border cells are single channels, giving 13 in all.
                case DIVISION_ENUM.DIVISION_13:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    Channels.Add(CreateChannel(0, 0));
                    Channels.Add(CreateChannel(0, 1));
                    Channels.Add(CreateChannel(0, 2));
                    Channels.Add(CreateChannel(0, 3));
                    Channels.Add(CreateChannel(1, 0));
                    // Placed at (1, 1) with column span 2 and row span 2, this channel also covers
                    // (1, 2), (2, 1) and (2, 2). Those cells get no channel of their own.
                    Channels.Add(CreateChannel(1, 1, -1, 2, 2));
                    Channels.Add(CreateChannel(1, 3));
                    Channels.Add(CreateChannel(2, 0));
                    Channels.Add(CreateChannel(2, 3));
                    Channels.Add(CreateChannel(3, 0));
                    Channels.Add(CreateChannel(3, 1));
                    Channels.Add(CreateChannel(3, 2));
                    Channels.Add(CreateChannel(3, 3));
                    break;

                // A 4 by 4 grid of sixteen equal channels.
                case DIVISION_ENUM.DIVISION_16:
                    _mainContentPanel.RowCount = 4;
                    _mainContentPanel.ColumnCount = 4;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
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

                // A 5 by 5 grid of twenty-five channels, each 20% of width and height.
                case DIVISION_ENUM.DIVISION_25:
                    _mainContentPanel.RowCount = 5;
                    _mainContentPanel.ColumnCount = 5;
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
                    _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                    _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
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

                // A 6 by 6 grid of thirty-six channels, each a sixth of width and height.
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

                // Large square presets are built with loops: an 8 by 8 grid at 12.5% per row and
                // column.
                case DIVISION_ENUM.DIVISION_64:
                    _mainContentPanel.RowCount = 8;
                    _mainContentPanel.ColumnCount = 8;
                    for (int i = 0; i < 8; i++)
                    {
                        _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
                        _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5F));
                    }
                    // Row-major creation makes ChannelIndex equal to row times 8 plus column; for
                    // example, cell (2, 3) gets index 19.
                    for (int i = 0; i < 8; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            Channels.Add(CreateChannel(i, j));
                        }
                    }
                    break;

                // A 10 by 10 grid at 10% per row and column; cell (i, j) gets index i times 10
                // plus j.
                case DIVISION_ENUM.DIVISION_100:
                    _mainContentPanel.RowCount = 10;
                    _mainContentPanel.ColumnCount = 10;
                    for (int i = 0; i < 10; i++)
                    {
                        _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
                        _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            Channels.Add(CreateChannel(i, j));
                        }
                    }
                    break;
                // A 12 by 12 grid at a twelfth per row and column; cell (i, j) gets index i times
                // 12 plus j.
                case DIVISION_ENUM.DIVISION_144:
                    _mainContentPanel.RowCount = 12;
                    _mainContentPanel.ColumnCount = 12;
                    for (int i = 0; i < 12; i++)
                    {
                        _mainContentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 8.333333f));
                        _mainContentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333f));
                    }
                    for (int i = 0; i < 12; i++)
                    {
                        for (int j = 0; j < 12; j++)
                        {
                            Channels.Add(CreateChannel(i, j));
                        }
                    }
                    break;
                // An unrecognised Division leaves the panel empty, with no rows, columns or
                // channels.
                default:
                    break;
            }

        }
        /// <summary>
        /// Creates one channel control, places it in the panel at the given cell and applies any
        /// spans. It returns the channel for the caller to append to Channels; this method does not
        /// append it. Arguments of -1 leave the camera, spans and index at their defaults.
        /// </summary>
        private Channel CreateChannel(int row, int col, int cameraId = -1, int mergeColumn = -1, int mergeRow = -1, ushort parkingId = 0, int channelIndex = -1)
        {
            // A parking channel needs both the global parking flag and a nonzero parking id.
            // Otherwise a plain Channel bound to this view is made.
            var isParking = Global.IsParking && parkingId > 0;
            // Each channel receives this view, through which it can call back into methods such as
            // ActiveChannel.
            var channelControl = isParking ? CreateParkingChannel(parkingId, col) : new Channel(this);
            channelControl.Dock = DockStyle.Fill;
            // The default index is the current count, which equals the position the caller will
            // append it at. For example, the fourth channel, created while Count is 3, gets index
            // 3. UpdateParkingChannelByParkingId passes an explicit index to keep the old one.
            channelControl.ChannelIndex = channelIndex == -1 ? Channels.Count : channelIndex;
            channelControl.Margin = new Padding(0);
            // TableLayoutPanel's Controls.Add takes column before row, so the arguments are
            // swapped relative to this method's own parameters.
            _mainContentPanel.Controls.Add(channelControl, col, row);
            // The camera id is assigned only after the control is in the panel.
            channelControl.CameraId = cameraId;

            // The merge values are span counts, and -1 keeps the table's default span of 1. For
            // example, mergeColumn 2 makes the channel cover its own column and the next.
            if (mergeColumn > -1)
            {
                _mainContentPanel.SetColumnSpan(channelControl, mergeColumn);
            }
            if (mergeRow > -1)
            {
                _mainContentPanel.SetRowSpan(channelControl, mergeRow);
            }
            // Parking channels are initialised last, after placement and spans are set. Every type
            // CreateParkingChannel returns has to implement IParkingChannel, because this call
            // reaches it through that interface.
            if (isParking)
            {
                (channelControl as IParkingChannel).InitializeAll();
            }
            return channelControl;
        }
        /// <summary>
        /// Chooses the parking channel class from the parking info found for the id. Missing info
        /// gives an empty channel and an unrecognised type gives the unknown channel.
        /// </summary>
        private Channel CreateParkingChannel(ushort parkingId, int colIndex)
        {
            // This id returns an empty channel straight away, without looking up any parking info.
            if (parkingId == 65532)
            {
                return new ParkingEmplyChannel(this);
            }
            // Looks up the parking info through the shared parking settings view model.
            var channel = ParkingSettingViewModel.Instance.FindParkingChannelInfo(parkingId);
            // An id with no stored info also produces an empty channel instead of failing.
            if (channel == null)
                return new ParkingEmplyChannel(this);
            // Channels in the first column have DrawLeftLine switched off on the info object
            // returned by the lookup, whatever the stored setting was.
            if (channel.DrawLeftLine && colIndex == 0)
            {
                channel.DrawLeftLine = false;
            }
            // Type is stored as a byte, so it is compared with the enum values cast to byte.
            if (channel.Type == (byte)PARKING_TYPE_ENUM.HEADER)
            {
                return new ParkingHeaderChannel(this, channel);
            }

            if (channel.Type == (byte)PARKING_TYPE_ENUM.CAMERA)
            {
                return new ParkingCameraChannel(this, channel);
            }

            if (channel.Type == (byte)PARKING_TYPE_ENUM.IMAGE)
            {
                return new ParkingImageChannel(this, channel);
            }

            if (channel.Type == (byte)PARKING_TYPE_ENUM.INFO)
            {
                return new ParkingInfoChannel(this, channel);
            }
            // Any type value not matched above yields the unknown-type channel, so every id still
            // fills its cell.
            return new ParkingUnknowChannel(this, channel);
        }

        /// <summary>
        /// Clears the active flag on the current channel, if there is one. CHANNEL_UNACTIVED is
        /// raised only when Channels is empty, which happens during a layout rebuild. The
        /// ActivedChannel property keeps its reference.
        /// </summary>
        public void UnActiveChannel()
        {
            if (ActivedChannel != null)
            {
                ActivedChannel.Actived = false;
                if (this.Channels.Count == 0)
                {
                    OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANNEL_UNACTIVED);
                }
            }
        }
        /// <summary>
        /// Makes the given channel the only active one; the channel must not be null, because it is
        /// dereferenced right away.
        /// </summary>
        public void ActiveChannel(Channel channel)
        {
            // The previous channel is deactivated first, so at most one channel in this view
            // carries Actived = true.
            UnActiveChannel();
            ActivedChannel = channel;
            ActivedChannel.Actived = true;
            ActivedChannel.Focus();
            // Raises CHANNEL_ACTIVED with the channel as the payload, after the flag and focus are
            // set.
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANNEL_ACTIVED, ActivedChannel);
        }
        /// <summary>
        /// Shows one channel across the whole panel by setting every other row and column to zero.
        /// The table's cells and channels stay in place, so ExitFullScreen only has to restore the
        /// sizes. A single-cell layout has nothing to enlarge.
        /// </summary>
        public void EnterFullScreen(Channel channel)
        {
            if (Division == DIVISION_ENUM.DIVISION_1)
                return;
            // The resize runs between Global.PauseSDLRender and Global.ResumeSDLRender.
            // SuspendLayout and ResumeLayout batch the style changes into a single layout pass.
            Global.PauseSDLRender();
            _mainContentPanel.SuspendLayout();
            // Reads the channel's starting cell. A channel that spans cells keeps size only in
            // that first row and column; its other rows and columns are zeroed like the rest.
            var col = _mainContentPanel.GetColumn(channel);
            var row = _mainContentPanel.GetRow(channel);
            // For percent rows and columns, zeroing the others and giving this one 100 lets it
            // take all the space. For rows sized in pixels, these numbers are pixels.
            for (int i = 0; i < _mainContentPanel.ColumnCount; i++)
            {
                if (i != col)
                    _mainContentPanel.ColumnStyles[i].Width = 0;
            }
            for (int i = 0; i < _mainContentPanel.RowCount; i++)
            {
                if (i != row)
                    _mainContentPanel.RowStyles[i].Height = 0;
            }
            _mainContentPanel.RowStyles[row].Height = 100;
            _mainContentPanel.ColumnStyles[col].Width = 100;
            _mainContentPanel.ResumeLayout();
            // The event carries the camera id only when the channel has a camera; an empty channel
            // changes size without notifying anyone.
            if (channel.CameraId != -1)
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.FULL_SCREEN_CHANGED, channel.CameraId);
            Global.ResumeSDLRender();
        }
        /// <summary>
        /// Restores the sizes of the current layout after EnterFullScreen. A single-cell layout was
        /// never changed, so it returns at once.
        /// </summary>
        public void ExitFullScreen(Channel channel)
        {
            if (Division == DIVISION_ENUM.DIVISION_1)
                return;
            Global.PauseSDLRender();
            _mainContentPanel.SuspendLayout();

            // Only heights and widths are rewritten; size types and cell positions were never
            // changed, so restoring the numbers brings the layout back. For example, DIVISION_4
            // returns to 50% for both rows and both columns.
            switch (Division)
            {
                case DIVISION_ENUM.DIVISION_2:
                    _mainContentPanel.RowStyles[0].Height = 50F;
                    _mainContentPanel.RowStyles[1].Height = 50F;
                    _mainContentPanel.ColumnStyles[0].Width = 100F;
                    break;

                case DIVISION_ENUM.DIVISION_2_2:
                    _mainContentPanel.RowStyles[0].Height = 100f;
                    _mainContentPanel.ColumnStyles[0].Width = 50F;
                    _mainContentPanel.ColumnStyles[1].Width = 50F;
                    break;

                case DIVISION_ENUM.DIVISION_4:
                    _mainContentPanel.RowStyles[0].Height = 50F;
                    _mainContentPanel.RowStyles[1].Height = 50F;
                    _mainContentPanel.ColumnStyles[0].Width = 50F;
                    _mainContentPanel.ColumnStyles[1].Width = 50F;
                    break;

                case DIVISION_ENUM.DIVISION_5:
                    _mainContentPanel.RowStyles[0].Height = 55F;
                    _mainContentPanel.RowStyles[1].Height = 45F;
                    _mainContentPanel.ColumnStyles[0].Width = 33.33333F;
                    _mainContentPanel.ColumnStyles[1].Width = 33.33333F;
                    _mainContentPanel.ColumnStyles[2].Width = 33.33333F;
                    break;
                case DIVISION_ENUM.DIVISION_5_2:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 55F;
                    _mainContentPanel.ColumnStyles[1].Width = 45F;
                    break;

                case DIVISION_ENUM.DIVISION_6:
                    _mainContentPanel.RowStyles[0].Height = 50F;
                    _mainContentPanel.RowStyles[1].Height = 50F;
                    _mainContentPanel.ColumnStyles[0].Width = 33.33333F;
                    _mainContentPanel.ColumnStyles[1].Width = 33.33333F;
                    _mainContentPanel.ColumnStyles[2].Width = 33.33333F;
                    break;
                case DIVISION_ENUM.DIVISION_6_2:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 50F;
                    _mainContentPanel.ColumnStyles[1].Width = 50F;
                    break;

                case DIVISION_ENUM.DIVISION_8:
                    _mainContentPanel.RowStyles[0].Height = 50F;
                    _mainContentPanel.RowStyles[1].Height = 50F;
                    _mainContentPanel.ColumnStyles[0].Width = 25F;
                    _mainContentPanel.ColumnStyles[1].Width = 25F;
                    _mainContentPanel.ColumnStyles[2].Width = 25F;
                    _mainContentPanel.ColumnStyles[3].Width = 25F;
                    break;
                case DIVISION_ENUM.DIVISION_8_2:
                    _mainContentPanel.RowStyles[0].Height = 25f;
                    _mainContentPanel.RowStyles[1].Height = 25f;
                    _mainContentPanel.RowStyles[2].Height = 25f;
                    _mainContentPanel.RowStyles[3].Height = 25f;
                    _mainContentPanel.ColumnStyles[0].Width = 50F;
                    _mainContentPanel.ColumnStyles[1].Width = 50F;
                    break;
                case DIVISION_ENUM.DIVISION_9:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 33.33333F;
                    _mainContentPanel.ColumnStyles[1].Width = 33.33333F;
                    _mainContentPanel.ColumnStyles[2].Width = 33.33333F;
                    break;

                case DIVISION_ENUM.DIVISION_12:
                    _mainContentPanel.RowStyles[0].Height = 33.333332f;
                    _mainContentPanel.RowStyles[1].Height = 33.333332f;
                    _mainContentPanel.RowStyles[2].Height = 33.333332f;
                    _mainContentPanel.ColumnStyles[0].Width = 25F;
                    _mainContentPanel.ColumnStyles[1].Width = 25F;
                    _mainContentPanel.ColumnStyles[2].Width = 25F;
                    _mainContentPanel.ColumnStyles[3].Width = 25F;
                    break;
                case DIVISION_ENUM.DIVISION_12_2:
                    _mainContentPanel.RowStyles[0].Height = 25F;
                    _mainContentPanel.RowStyles[1].Height = 25F;
                    _mainContentPanel.RowStyles[2].Height = 25F;
                    _mainContentPanel.RowStyles[3].Height = 25F;
                    _mainContentPanel.ColumnStyles[0].Width = 33.333332f;
                    _mainContentPanel.ColumnStyles[1].Width = 33.333332f;
                    _mainContentPanel.ColumnStyles[2].Width = 33.333332f;
                    break;

                // These two presets share the restore code: both are 4 by 4 grids at 25%, and the
                // centre block of DIVISION_13 is a span, not a style.
                case DIVISION_ENUM.DIVISION_13:
                case DIVISION_ENUM.DIVISION_16:
                    _mainContentPanel.RowStyles[0].Height = 25F;
                    _mainContentPanel.RowStyles[1].Height = 25F;
                    _mainContentPanel.RowStyles[2].Height = 25F;
                    _mainContentPanel.RowStyles[3].Height = 25F;
                    _mainContentPanel.ColumnStyles[0].Width = 25F;
                    _mainContentPanel.ColumnStyles[1].Width = 25F;
                    _mainContentPanel.ColumnStyles[2].Width = 25F;
                    _mainContentPanel.ColumnStyles[3].Width = 25F;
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
                    _mainContentPanel.RowStyles[0].Height = 12.5F;
                    _mainContentPanel.RowStyles[1].Height = 12.5F;
                    _mainContentPanel.RowStyles[2].Height = 12.5F;
                    _mainContentPanel.RowStyles[3].Height = 12.5F;
                    _mainContentPanel.RowStyles[4].Height = 12.5F;
                    _mainContentPanel.RowStyles[5].Height = 12.5F;
                    _mainContentPanel.RowStyles[6].Height = 12.5F;
                    _mainContentPanel.RowStyles[7].Height = 12.5F;
                    _mainContentPanel.ColumnStyles[0].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[1].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[2].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[3].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[4].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[5].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[6].Width = 12.5F;
                    _mainContentPanel.ColumnStyles[7].Width = 12.5F;
                    break;

                case DIVISION_ENUM.DIVISION_100:
                    _mainContentPanel.RowStyles[0].Height = 10F;
                    _mainContentPanel.RowStyles[1].Height = 10F;
                    _mainContentPanel.RowStyles[2].Height = 10F;
                    _mainContentPanel.RowStyles[3].Height = 10F;
                    _mainContentPanel.RowStyles[4].Height = 10F;
                    _mainContentPanel.RowStyles[5].Height = 10F;
                    _mainContentPanel.RowStyles[6].Height = 10F;
                    _mainContentPanel.RowStyles[7].Height = 10F;
                    _mainContentPanel.RowStyles[8].Height = 10F;
                    _mainContentPanel.RowStyles[9].Height = 10F;
                    _mainContentPanel.ColumnStyles[0].Width = 10F;
                    _mainContentPanel.ColumnStyles[1].Width = 10F;
                    _mainContentPanel.ColumnStyles[2].Width = 10F;
                    _mainContentPanel.ColumnStyles[3].Width = 10F;
                    _mainContentPanel.ColumnStyles[4].Width = 10F;
                    _mainContentPanel.ColumnStyles[5].Width = 10F;
                    _mainContentPanel.ColumnStyles[6].Width = 10F;
                    _mainContentPanel.ColumnStyles[7].Width = 10F;
                    _mainContentPanel.ColumnStyles[8].Width = 10F;
                    _mainContentPanel.ColumnStyles[9].Width = 10F;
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

                // Custom layouts are restored to the sizes they were built with: the parking header
                // and fixed rows get their pixel heights, other rows 100 / TotalRow, and columns
                // 100 / TotalColumn.
                case DIVISION_ENUM.NONE:
                    if (FavoriteView != null && FavoriteView.Layout != null)
                    {
                        for (int i = 0; i < FavoriteView.Layout.TotalRow; i++)
                        {
                            _mainContentPanel.RowStyles[i].Height = GetCustomLayoutRowStyle(i).Height;
                        }
                        for (int i = 0; i < FavoriteView.Layout.TotalColumn; i++)
                        {
                            _mainContentPanel.ColumnStyles[i].Width = (100f / FavoriteView.Layout.TotalColumn);
                        }
                    }
                    break;
                default:
                    break;
            }
            // One layout pass applies all restored sizes before anyone is notified.
            _mainContentPanel.ResumeLayout();
            // -1 as the payload tells listeners that no channel is full screen any more.
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.FULL_SCREEN_CHANGED, -1);
            // Once the table has its old sizes back, only channels with a camera are told their
            // size changed.
            UpdateChannelsWhenSizeChangedSync();
            Global.ResumeSDLRender();
        }
        /// <summary>
        /// Resolves the camera id of each channel, in channel order, into a Camera via
        /// FindCameraById. Ids that resolve to nothing are skipped, and a camera shown in two
        /// channels appears twice.
        /// </summary>
        public List<Camera> GetCameras()
        {
            var cameras = new List<Camera>();
            foreach (var item in Channels)
            {
                if (item.CameraId != -1)
                {
                    var camera = FindCameraById(item.CameraId);
                    if (camera != null)
                        cameras.Add(camera);
                }
            }
            return cameras;
        }
        /// <summary>
        /// Maps ChannelIndex to camera id for the channels that have a camera.
        /// </summary>
        public Dictionary<int, int> GetChannelCameraIds()
        {
            var cameraIds = new Dictionary<int, int>();
            foreach (var item in Channels)
            {
                // If two channels share a ChannelIndex, the first one in list order wins and the
                // second is skipped, so Add never throws on a duplicate key.
                if (item.CameraId != -1 && !cameraIds.ContainsKey(item.ChannelIndex))
                    cameraIds.Add(item.ChannelIndex, item.CameraId);
            }
            return cameraIds;
        }
        /// <summary>
        /// With no cameras, CHANGE_DIVISION is raised immediately. Otherwise AddCameras and the
        /// same event run inside work handed to Global.AsyncThread with this control. The list
        /// passed in may be modified by AddCameras.
        /// </summary>
        public void AddCamerasAsync(List<Camera> cameras)
        {
            // This is the path a fresh control takes, because its Channels start empty and
            // GetCameras returns an empty list.
            if (cameras == null || cameras.Count == 0)
            {
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
                return;
            }
            Global.AsyncThread(this, () =>
            {
                AddCameras(cameras);
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            }, 1000);
        }
        /// <summary>
        /// Puts a favorite view's cameras into their assigned channels. Names are set at once and
        /// the cameras are attached in work handed to Global.AsyncThread. Each entry's Key is a
        /// channel index and its Value a camera id.
        /// </summary>
        public void AddCamerasAsync(IFavoriteViewModel favoriteView)
        {
            // CHANGE_DIVISION is raised first, even when the favorite view or its cameras are
            // missing.
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            if (favoriteView == null || favoriteView.Cameras == null || favoriteView.Cameras.Count == 0)
            {
                return;
            }
            // Channel names are set now, for cameras not already shown anywhere in the view. Any
            // exception while naming is caught and discarded, so the attach step below is still
            // scheduled.
            try
            {
                foreach (var item in favoriteView.Cameras)
                {
                    // The camera name for Value goes to the channel whose ChannelIndex equals Key;
                    // a Key of -1 would name only the first channel.
                    if (Channels.Find(x => x.CameraId == item.Value) == null)
                        SetChannelName(item.Value, item.Key);
                }

            }
            catch { }

            // The attach work checks its target once it runs, because another favorite view may
            // have been applied by then.
            Global.AsyncThread(this, () =>
            {
                // If FavoriteView now refers to a different object, this favorite's cameras are
                // not attached, so a stale favorite cannot overwrite a newer one.
                if (favoriteView != this.FavoriteView)
                    return;
                foreach (var item in favoriteView.Cameras)
                {
                    // A camera already on some channel is skipped. Otherwise AddCamera puts it on
                    // the channel at list position Key and raises ADD_CAMERA.
                    if (Channels.Find(x => x.CameraId == item.Value) == null)
                        AddCamera(item.Key, item.Value);
                }
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            }, 1500);
        }
        /// <summary>
        /// Fills empty channels, in list order, with cameras not already shown in this view, then
        /// raises CHANGE_DIVISION and UPDATE_CHANNEL_CAMERAS. The caller's list is changed: cameras
        /// already shown are removed from it.
        /// </summary>
        public void AddCameras(List<Camera> cameras)
        {
            if (cameras == null || cameras.Count == 0)
                return;

            // Removes every entry with the same Id as a camera already on a channel, including
            // duplicates within the list.
            foreach (var cam in GetCameras())
            {
                if (cameras.Find(x => x.Id == cam.Id) != null)
                    cameras.RemoveAll(x => x.Id == cam.Id);
            }
            if (cameras.Count == 0)
                return;
            // Walks the channels and hands out the remaining cameras one by one. It stops as soon
            // as all are placed, so the index never passes the list's end.
            int cameraIndex = 0;
            foreach (var item in Channels)
            {
                if (item.CameraId == -1)
                {
                    // Example: channels hold [5, -1, -1, -1] and cameras are [5, 7, 9]. Camera 5
                    // was removed above, leaving [7, 9]. Channel 1 gets 7 and channel 2 gets 9,
                    // the index reaches 2 and the loop stops, so channel 3 stays empty.
                    var camera = cameras[cameraIndex++];
                    item.CameraId = camera.Id;
                    if (cameras.Count == cameraIndex)
                        break;
                }
            }
            // Both events are raised even if fewer cameras fit than were given; cameras that found
            // no empty channel are simply not shown.
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.UPDATE_CHANNEL_CAMERAS);
        }
        /// <summary>
        /// Wraps one camera in a list for AddCameras. An unknown id does nothing and raises no
        /// event.
        /// </summary>
        public void AddCamera(int cameraID)
        {
            var camera = FindCameraById(cameraID);
            if (camera != null)
            {
                var cameras = new List<Camera>();
                cameras.Add(camera);
                this.AddCameras(cameras);
            }
        }
        /// <summary>
        /// Puts a camera on the channel at list position channelIndex, replacing any camera already
        /// there. It does not check whether the camera is shown on another channel.
        /// </summary>
        public void AddCamera(int channelIndex, int cameraID)
        {
            var camera = FindCameraById(cameraID);
            if (camera != null)
            {
                // The index is checked against list positions, not ChannelIndex values, and
                // out-of-range indexes return silently.
                if (channelIndex < 0 || channelIndex >= Channels.Count)
                    return;
                // Assigning the camera that is already there is a no-op and raises no event.
                if (Channels[channelIndex].CameraId == cameraID)
                    return;
                // A channel already showing another camera is first set to -1, so the channel goes
                // through an empty state before taking the new id.
                if (Channels[channelIndex].CameraId != -1)
                    Channels[channelIndex].CameraId = -1;
                Channels[channelIndex].CameraId = cameraID;
                // ADD_CAMERA carries both the channel and the resolved camera.
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(Channels[channelIndex], camera));
            }
        }
        /// <summary>
        /// Places the camera on the first channel, in list order, with no camera. Nothing happens
        /// if every channel is occupied or the id is unknown.
        /// </summary>
        public void AddCameraToEmptyChannel(int cameraID)
        {
            var channel = Channels.Find(x => x.CameraId == -1);
            var camera = FindCameraById(cameraID);
            if (camera != null && channel != null)
            {
                channel.CameraId = cameraID;
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.ADD_CAMERA, new ChannelCameraEventArgs(channel, camera));
            }
        }
        /// <summary>
        /// With the default -1, the name goes to the first channel only. With a real index, every
        /// channel whose ChannelIndex matches is renamed.
        /// </summary>
        public void SetChannelName(string name, int channelIdx = -1)
        {
            foreach (var item in Channels)
            {
                // -1 matches the first channel it reaches; otherwise only channels with the
                // requested ChannelIndex match.
                if (channelIdx == -1 || item.ChannelIndex == channelIdx)
                {
                    item.SetChannelName(name);
                    // The early break applies only to the -1 case, which is why -1 renames one
                    // channel instead of all of them.
                    if (channelIdx == -1)
                        break;
                }
            }
        }
        /// <summary>
        /// Resolves the camera through FindCameraById and uses its CameraName; an unknown id leaves
        /// every name unchanged.
        /// </summary>
        public void SetChannelName(int cameraID, int channelIdx = -1)
        {
            var camera = FindCameraById(cameraID);
            if (camera == null)
                return;
            SetChannelName(camera.CameraName, channelIdx);
        }
        /// <summary>
        /// Reads by list position, returning -1 past the end; a negative index is outside the list
        /// and throws.
        /// </summary>
        public int GetCameraId(int index)
        {
            if (index >= Channels.Count)
                return -1;
            return Channels[index].CameraId;
        }
        /// <summary>
        /// Rebuilds the current layout and keeps the cameras on screen, following the steps of
        /// InitializeView.
        /// </summary>
        public void RefreshChannels()
        {
            InitializeView();
        }
        /// <summary>
        /// Changes the preset and rebuilds; cameras that fit the new grid are put back into empty
        /// channels.
        /// </summary>
        public void UpdateDivision(DIVISION_ENUM division)
        {
            this.Division = division;
            InitializeView();
        }
        /// <summary>
        /// MultiScreenViewUserControl picks the division from the camera list, and the layout is
        /// rebuilt with it. The given cameras are then added, and AddCameras skips any camera
        /// already shown after the rebuild.
        /// </summary>
        public void UpdateDivision(List<Camera> cameras)
        {
            var division = MultiScreenViewUserControl.GetDivisionByCameras(cameras);
            this.UpdateDivision(division);
            this.AddCameras(cameras);
        }
        /// <summary>
        /// Switches to a favorite view's layout without carrying over the current cameras.
        /// favoriteView must not be null, because its Division is read at once.
        /// </summary>
        public void UpdateFavoriteView(IFavoriteViewModel favoriteView)
        {
            // Clears the camera ids before the layout is torn down; unlike InitializeView, the
            // cameras are not captured first, so they are dropped.
            this.ClearAllCamera();
            this.Division = favoriteView.Division;
            this.FavoriteView = favoriteView;
            // FavoriteView and Division are set before the rebuild because the NONE case and
            // GetCustomLayoutRowStyle read them.
            this.InitializeDivisionLayout();
            AddCamerasAsync(favoriteView);
        }
        /// <summary>
        /// Sets every channel's camera id to -1 and raises CHANGE_DIVISION, even when there were no
        /// cameras.
        /// </summary>
        public void ClearAllCamera()
        {
            foreach (var item in this.Channels)
            {
                if (item.CameraId != -1)
                    item.CameraId = -1;
            }
            OnViewEvent(VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION);
        }
        /// <summary>
        /// Calls Play on each channel that has a camera and leaves empty channels alone.
        /// </summary>
        public void ResumeAllCameras()
        {
            foreach (var item in this.Channels)
            {
                if (item.CameraId != -1)
                    item.Play();
            }
        }
        /// <summary>
        /// Reattaches a camera in service views by setting the first channel showing it to -1 and
        /// back to the same id, inside work handed to Global.AsyncThread. Nothing happens if no
        /// channel shows it.
        /// </summary>
        public void ResumeCamera(int cameraId)
        {
            // Only SERVICE views do this; other modes, id -1 and ids unknown to FindCameraById
            // return at once.
            if (ViewMode != VIEW_MODE_ENUM.SERVICE || cameraId == -1 || this.FindCameraById(cameraId) == null)
                return;
            var channel = this.Channels.Find(x => x.CameraId == cameraId);
            if (channel != null)
            {
                // The channel is found now but changed later in the deferred work, so the work
                // refers to that same channel control.
                Global.AsyncThread(this, () =>
                {
                    channel.CameraId = -1;
                    channel.CameraId = cameraId;
                }, 500);
            }
        }
        /// <summary>
        /// True when some channel currently shows the camera; negative ids are never found.
        /// </summary>
        public bool HasCamera(int cameraId)
        {
            if (this.Channels == null || cameraId < 0)
                return false;

            return this.Channels.Find(x => x.CameraId == cameraId) != null;
        }
        /// <summary>
        /// Empties the first channel showing the camera and raises no event. ResumeCamera then
        /// looks for another channel still showing it, which is reattached in service views.
        /// </summary>
        public void RemoveCamera(int cameraId)
        {
            if (this.Channels == null || cameraId < 0)
                return;
            var channnel = this.Channels.Find(x => x.CameraId == cameraId);
            if (channnel != null)
            {
                channnel.CameraId = -1;
            }
            this.ResumeCamera(cameraId);
        }
        /// <summary>
        /// Like RemoveCamera, but only for cameras known to FindCameraById, and it raises
        /// REMOVE_CAMERA with the channel and camera before ResumeCamera.
        /// </summary>
        public void RemoveCameraFromChannel(int cameraId)
        {
            if (this.Channels == null || cameraId < 0)
                return;
            var camera = this.FindCameraById(cameraId);
            if (camera == null)
                return;
            var channel = this.Channels.Find(x => x.CameraId == cameraId);
            if (channel != null)
            {
                channel.CameraId = -1;
                OnViewEvent(VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA, new ChannelCameraEventArgs(channel, camera));
                this.ResumeCamera(cameraId);
            }
        }
        /// <summary>
        /// Returns the handle of the first channel showing the camera, or IntPtr.Zero when the id
        /// is negative or no channel shows it.
        /// </summary>
        public IntPtr GetHandle(int cameraId)
        {
            if (this.Channels == null || cameraId < 0)
                return IntPtr.Zero;
            var channnel = this.Channels.Find(x => x.CameraId == cameraId);
            if (channnel == null)
                return IntPtr.Zero;
            return channnel.GetHandle();
        }
        /// <summary>
        /// Notifies every channel, including channels without a camera.
        /// </summary>
        public void UpdateChannelsWhenSizeChanged()
        {
            foreach (var channel in Channels)
            {
                channel.UpdateWhenSizeChanged();
            }
        }
        /// <summary>
        /// Notifies only channels that have a camera, using the channel's synchronous update;
        /// ExitFullScreen calls this after restoring sizes.
        /// </summary>
        public void UpdateChannelsWhenSizeChangedSync()
        {
            foreach (var channel in Channels)
            {
                if (channel.CameraId != -1)
                {
                    channel.UpdateWhenSizeChangedSync();
                }
            }
        }
        /// <summary>
        /// Returns the channel by list position, or null past the end; a negative index throws.
        /// </summary>
        public Channel GetChannel(int channelIndex)
        {
            if (channelIndex >= Channels.Count)
                return null;
            return Channels[channelIndex];
        }
        /// <summary>
        /// Applies visibility to the first channel showing the camera; if none shows it, nothing
        /// changes.
        /// </summary>
        public void SetVisibleCameraView(int cameraId, bool isVisible)
        {
            if (this.Channels == null)
                return;
            var channnel = this.Channels.Find(x => x.CameraId == cameraId);
            if (channnel == null)
                return;

            channnel.SetVisibleCameraView(isVisible);
        }
        /// <summary>
        /// All camera resolution in this class goes through here, so ViewMode chooses the source:
        /// the playback view model in PLAYBACK mode, and the camera settings view model otherwise.
        /// </summary>
        public Camera FindCameraById(int cameraId)
        {
            if (ViewMode == VIEW_MODE_ENUM.PLAYBACK)
                return PlaybackViewModel.Instance.FindPBCameraById(cameraId);
            return CameraSettingViewModel.Instance.FindCameraById(cameraId);
        }

        /// <summary>
        /// First channel in list order showing the camera, or null; negative ids always give null.
        /// </summary>
        public Channel FindChannelByCameraId(int cameraId)
        {
            if (Channels == null || cameraId < 0)
                return null;
            return Channels.Find(x => x.CameraId == cameraId);
        }
        /// <summary>
        /// Always false in PLAYBACK mode. Otherwise recording must be supported globally and
        /// enabled for the camera in the camera settings.
        /// </summary>
        public bool IsEnableRecordCamera(Camera camera)
        {
            return ViewMode != VIEW_MODE_ENUM.PLAYBACK && GlobalProvider.IsSupportRecord && CameraSettingViewModel.Instance.IsEnableRecordCamera(camera);
        }
        /// <summary>
        /// Forwards the channel-camera pair to the channel settings. In PLAYBACK mode it is
        /// forwarded only when no playback server is selected; with a server selected it is
        /// dropped.
        /// </summary>
        public void SetChannelCameraId(int channelIndex, int cameraId)
        {

            if (ViewMode != VIEW_MODE_ENUM.PLAYBACK || PlaybackServerViewModel.Instance.SelectedPBServer == null)
                ChannelSettingViewModel.Instance.SetChannelCameraId(channelIndex, cameraId, ViewMode);
        }
        /// <summary>
        /// Same gate as SetChannelCameraId, applied to removal.
        /// </summary>
        public void RemoveChannelCameraId(int channelIndex, int cameraId)
        {
            if (ViewMode != VIEW_MODE_ENUM.PLAYBACK || PlaybackServerViewModel.Instance.SelectedPBServer == null)
                ChannelSettingViewModel.Instance.RemoveChannelCameraId(channelIndex, cameraId, ViewMode);
        }

        /// <summary>
        /// Returns the first channel implementing IParkingChannel whose ParkingInfoId matches, or
        /// null; channels of other kinds are passed over.
        /// </summary>
        public Channel FindParkingChannelByParkingId(ushort parkingId)
        {
            foreach (var item in Channels)
            {
                if (item is IParkingChannel && (item as IParkingChannel).ParkingInfoId == parkingId)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Replaces one parking channel with a freshly built one in the same cell, with the same
        /// spans and ChannelIndex, and then tries to reattach its camera. The new channel is
        /// appended at the end of Channels, so from then on its list position and its ChannelIndex
        /// can differ.
        /// </summary>
        public void UpdateParkingChannelByParkingId(ushort parkingId)
        {
            var channelControl = this.FindParkingChannelByParkingId(parkingId);
            if (channelControl == null)
                return;
            // Position, spans and channel index must be read before the control is disposed and
            // removed from the panel, because afterwards the panel no longer knows them.
            var col = _mainContentPanel.GetColumn(channelControl);
            var row = _mainContentPanel.GetRow(channelControl);
            var colSpan = _mainContentPanel.GetColumnSpan(channelControl);
            var rowSpan = _mainContentPanel.GetRowSpan(channelControl);
            var channelIndex = channelControl.ChannelIndex;
            var cameraId = channelControl.CameraId;
            // The camera id was saved above, so clearing it before disposal does not lose the
            // value needed for ResumeCamera.
            if (channelControl.CameraId != -1)
                channelControl.CameraId = -1;
            channelControl.Dispose();
            // The channel is dropped from both the list and the panel, keeping them in step before
            // its replacement is added.
            this.Channels.Remove(channelControl);
            this._mainContentPanel.Controls.Remove(channelControl);
            // GetColumnSpan and GetRowSpan return 1 for an unspanned control. Spans of 1 are
            // passed as -1 so CreateChannel leaves the default, and larger spans are reapplied.
            // The same parkingId chooses the channel type again from the current parking info.
            this.Channels.Add(CreateChannel(row, col, -1, colSpan > 1 ? colSpan : -1, rowSpan > 1 ? rowSpan : -1, parkingId, channelIndex));
            // The new channel starts with no camera. ResumeCamera reattaches the camera only where
            // another channel still shows it, and only in service views.
            this.ResumeCamera(cameraId);
        }

        #region EVENTS...

        /// <summary>
        /// The event type is sent as the event argument, and any payload arrives as the sender.
        /// </summary>
        public event EventHandler<VIEW_EVENT_TYPE_ENUM> ViewEvent;

        /// <summary>
        /// Every notification from this class goes through here; obj is passed as the sender, so
        /// handlers read camera ids, channels or event args from that parameter.
        /// </summary>
        public void OnViewEvent(VIEW_EVENT_TYPE_ENUM eventType, object obj = null)
        {
            ViewEvent?.Invoke(obj, eventType);
        }

        #endregion EVENTS...

        /// <summary>
        /// Besides the usual container disposal, removes the static event subscription, so a
        /// disposed view no longer receives or reacts to wrapper messages.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing only when disposing is true matches the pattern where managed cleanup
            // runs only from an explicit Dispose.
            if (disposing)
                CSWrapperClass.CatchEvent -= CSWrapperClass_CatchEvent;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that the panel and Dispose use, and sets font-based auto-scaling
        /// for the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
