/*
 * Shows the playback bookmark sidebar panel. It swaps between a paged bookmark list and an info
 * editor used to add a bookmark, with a search box shown on demand. The list child is built with a
 * reference to this control, and `Pagination` and `SearchKey` are public. Add mode builds bookmark
 * times from the owning playback control's selected date and timeline position, and highlights
 * that range on the timeline. Saving goes through the bookmark view model, then clears the search,
 * resets to the first page and returns to the list. Each layout switch raises `ContentChanged`
 * with the new height. When `Global.IsVMS` is false, initialization stops early, so no pagination,
 * list, editor or event handlers are created.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackBookmarkUserControl : UserControl, ISideBarUserControl
    {
        /// <summary>
        /// Created only in `InitializePagination`, so it stays null outside VMS and
        /// `ResetPagination` must not run then.
        /// </summary>
        private CustomPagination _pagination;
        /// <summary>
        /// Supplies the view, settings and timeline controls that provide cameras, the selected
        /// date and the current playback second.
        /// </summary>
        private PlaybackUserControl _playbackUserControl;

        /// <summary>
        /// True while the info editor covers the list. It makes `EnterAddMode` and `ExitAddMode`
        /// no-ops on repeat calls and decides which child `GetContentHeight` measures.
        /// </summary>
        private bool _inAddMode = false;
        private PlaybackBookmarkListUserControl _playbackBookmarkListUserControl;
        /// <summary>
        /// Null until the first `EnterAddMode` creates it through
        /// `GetPlaybackBookmarkInfoUserControl`; it is reused for every later add.
        /// </summary>
        private PlaybackBookmarkInfoUserControl _playbackBookmarkInfoUserControl;
        public CustomPagination Pagination { get { return _pagination; } }
        /// <summary>
        /// Starts null. `ResetPagination` sets it to an empty string, and pressing Enter in the
        /// search box sets it to the normalized search text.
        /// </summary>
        public String SearchKey { get; private set; } = null;

        public PlaybackBookmarkUserControl(PlaybackUserControl playbackUserControl)
        {
            _playbackUserControl = playbackUserControl;
            // The designer panels must exist before `InitializeAll` styles them and adds child
            // controls to them.
            InitializeComponent();
            InitializeAll();
        }
        #region [Initialization]
        public string Title { get; set; } = StringResources.Find("PLAYBACK_BOOKMARK");
        public Image Icon { get; set; } = ObdeNix.ALPR.UserControls.Properties.Resources.bookmark_sidebar_icon;
        /// <summary>
        /// Pagination is created before `AssignEventHandler`, which subscribes to
        /// `_pagination.PageChanged` and would fail on a null `_pagination`.
        /// </summary>
        private void InitializeAll()
        {
            if (!Global.IsVMS)
            {
                return;
            }

            PlaybackBookmarkViewModel.Instance.PBookmarkUserControl = this;
            InitializeStyles();
            InitializePagination();
            InitializePlaybackBookmarkList();
            AssignEventHandler();
        }

        private void InitializeStyles()
        {
            if (!Global.IsVMS)
            {
                return;
            }

            // The three 1-pixel labels act as divider lines between the content, the footer
            // pagination and the add button.
            hr1Label.BackColor = Styles.StyleManager.CurrentStyle.PlaybackTimeLineBgColor;
            hr2Label.BackColor = Styles.StyleManager.CurrentStyle.PlaybackTimeLineBgColor;
            hr3Label.BackColor = Styles.StyleManager.CurrentStyle.PlaybackTimeLineBgColor;
            foterContainerPanel.BackColor = Styles.StyleManager.CurrentStyle.ToolBarBgColor;
            addButton.ForeColor = Styles.StyleManager.CurrentStyle.ControlDisabledForeColor;
            // With transparent hover and press colors, the button starts out looking disabled.
            // `UpdateWhenCamerasChanged` switches these to `Color.Empty` once cameras are present.
            addButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            addButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
        }

        private void AssignEventHandler()
        {
            addButton.Click += AddButton_Click;
            searchTextBox.KeyDown += SearchTextBox_KeyDown;
            // Every page change reloads the list through `_pagination_PageChanged`.
            _pagination.PageChanged += _pagination_PageChanged;
        }

        private void InitializePagination()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            _pagination = new CustomPagination();
            _pagination.SimplePagination = true;
            // Ten bookmarks per page with a 2000-item display cap. The top padding is forced to 1
            // and the other sides keep their defaults.
            _pagination.MaximumDisplayItem = 2000;
            _pagination.ItemOnPage = 10;
            _pagination.Dock = DockStyle.Fill;
            _pagination.Padding = new Padding(_pagination.Padding.Left, 1, _pagination.Padding.Right, _pagination.Padding.Bottom);
            paginationContainerPanel.Controls.Add(_pagination);
        }

        private void InitializePlaybackBookmarkList()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            _playbackBookmarkListUserControl = new PlaybackBookmarkListUserControl(this);
            contentContainerPanel.Controls.Add(_playbackBookmarkListUserControl);
            // Bookmarks are loaded at construction, before any search or page change.
            _playbackBookmarkListUserControl.LoadBookmarks();
        }

        public void InitializeSearchBookmarkBox(SidebarUserControl.SideBarControlItem sideBar)
        {
            if (!Global.IsVMS)
            {
                return;
            }
            searchPanel.BackColor = Styles.StyleManager.CurrentStyle.ToolBarBgColor;
            // The placeholder gets this key string as is; unlike the add button text, no
            // `StringResources.Find` lookup is applied here.
            searchTextBox.PlaceHolder = "ENTER_SEARCH_TEXT";

            sideBar.TitleBox.SearchIcon = ObdeNix.ALPR.UserControls.Properties.Resources.sidebar_search_icon;
            // The sidebar title's search icon then toggles `searchPanel` through
            // `TitleBoxLabel_SearchIconClick`.
            sideBar.TitleBox.SearchIconClick = TitleBoxLabel_SearchIconClick;
        }

        public void UpdateWhenPageOpen()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            // The leading space separates the text from the icon. The footer panel width becomes
            // the measured text width plus 30, so text measuring 30 pixels gives the 60-pixel
            // designer width.
            addButton.Text = " " + StringResources.Find("ADD");
            var w = TextRenderer.MeasureText(addButton.Text, addButton.Font).Width;
            addButton.Parent.Width = w + 30;
        }

        public void UpdateWhenCamerasChanged(List<Camera> cameras)
        {
            if (!Global.IsVMS)
            {
                return;
            }

            // A null or empty camera list greys the button and shows the disabled icon; any camera
            // restores the normal color, icon and hover feedback.
            addButton.ForeColor = cameras == null || cameras.Count == 0 ? Styles.StyleManager.CurrentStyle.ControlDisabledForeColor : Styles.StyleManager.CurrentStyle.ControlForeColor;
            addButton.Image = cameras == null || cameras.Count == 0 ? ObdeNix.ALPR.UserControls.Properties.Resources.disable_add_icon : ObdeNix.ALPR.UserControls.Properties.Resources.add_icon;
            addButton.FlatAppearance.MouseOverBackColor = cameras != null && cameras.Count > 0 ? Color.Empty : Color.Transparent;
            addButton.FlatAppearance.MouseDownBackColor = cameras != null && cameras.Count > 0 ? Color.Empty : Color.Transparent;

            // Losing all cameras leaves add mode (a no-op if not in it), while a new non-empty set
            // is passed to an open editor. The list is refreshed in every case.
            if (cameras == null || cameras.Count == 0)
            {
                ExitAddMode();
            }
            else if (_inAddMode)
            {
                _playbackBookmarkInfoUserControl.UpdateCameras(cameras);
            }
            _playbackBookmarkListUserControl.UpdateWhenCamerasChanged();
        }

        public void UpdateWhenDivisionChanged()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            _playbackBookmarkListUserControl.UpdateWhenCamerasChanged();
        }
        public void UpdateWhenPBDateChanged()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            _playbackBookmarkListUserControl.UpdateWhenCamerasChanged();
        }

        public void LoadBookmarksByApi()
        {
            // Only reloads in playback view mode, once the list exists, and when no playback
            // server is selected. The reload is run through `Global.Invoker` on this control.
            if (!Global.IsVMS || Global.ViewMode != VIEW_MODE_ENUM.PLAYBACK)
                return;

            if (_playbackBookmarkListUserControl == null || PlaybackServerViewModel.Instance.SelectedPBServer != null)
                return;

            Global.Invoker(this, () =>
            {
                _playbackBookmarkListUserControl.LoadBookmarks();
            });
        }
        public void LoadBookmarks()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            _playbackBookmarkListUserControl.LoadBookmarks();
        }

        /// <summary>
        /// A null bookmark only clears the timeline highlight. Otherwise, if none of the bookmark's
        /// camera IDs resolve to cameras, nothing changes. When some do, the view is cleared, the
        /// date and timeline are moved to the bookmark start, the from-to range is highlighted, and
        /// the division is rebuilt for those cameras and pushed to the main form. The add button
        /// state is then refreshed from the timeline's cameras.
        /// </summary>
        public void OnBookmarkSelectionChanged(PlaybackBookmarkModel bookmark)
        {
            if (_playbackUserControl.ViewUserControl == null || !Global.IsVMS)
            {
                return;
            }
            if (bookmark != null)
            {
                var cameras = CameraSettingViewModel.Instance.FindCamerasById(bookmark.CameraIds);
                if (cameras.Count == 0)
                {
                    return;
                }
                _playbackUserControl.ViewUserControl.ClearAllCamera();
                _playbackUserControl.PBSettingUserControl.SetPlaybackDateSelected(bookmark.FromTime);
                _playbackUserControl.PBTimeLineUserControl.SetPlaybackTime(bookmark.FromTime);
                _playbackUserControl.PBTimeLineUserControl.SetHightLightTimeLineDate(bookmark.FromTime, bookmark.ToTime, true);
                _playbackUserControl.ViewUserControl.UpdateDivision(cameras);
                Global.mainForm.SetDivision(_playbackUserControl.ViewUserControl.Division);
                UpdateWhenCamerasChanged(_playbackUserControl.PBTimeLineUserControl.PlaybackCameras);
            }
            else
            {
                _playbackUserControl.PBTimeLineUserControl.SetHightLightTimeLineDate(null, null, true);
            }
        }
        #endregion

        #region [UI Region]
        public void UpdatePlaybackDate(DateTime date)
        {
            if (!Global.IsVMS)
            {
                return;
            }

            // Outside add mode a date change does nothing here. In add mode the editor time and
            // highlight follow the new date.
            if (_inAddMode)
            {
                DateTime time = GetSelectedPbTime();
                _playbackBookmarkInfoUserControl.SetTimeValue(time);
                UpdateHightLightTimeLineDate();
            }
        }

        public void EnterAddMode()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            if (_inAddMode)
            {
                return;
            }

            // Add mode needs at least one timeline camera, matching the disabled look
            // `UpdateWhenCamerasChanged` gives the button otherwise.
            if (_playbackUserControl.PBTimeLineUserControl.PlaybackCameras == null || _playbackUserControl.PBTimeLineUserControl.PlaybackCameras.Count == 0)
            {
                return;
            }

            _inAddMode = true;
            // Hiding the footer also hides the add button and pagination while editing.
            foterContainerPanel.Visible = false;
            var cameras = _playbackUserControl.PBTimeLineUserControl.PlaybackCameras;
            var time = GetSelectedPbTime();

            var huc = GetPlaybackBookmarkInfoUserControl();
            huc.Dock = DockStyle.Fill;
            huc.SetInfoToControls(time, cameras);
            // The editor is added to the panel only once and then brought in front of the list,
            // which stays in the panel behind it.
            if (!contentContainerPanel.Controls.Contains(huc))
            {
                contentContainerPanel.Controls.Add(huc);
            }
            huc.BringToFront();
            _playbackBookmarkListUserControl.UpdateWhenCamerasChanged();
            UpdateHightLightTimeLineDate();            
            OnContentChanged();
        }

        /// <summary>
        /// Reverses `EnterAddMode`: it shows the footer, puts the list in front again, reloads it
        /// and clears the timeline highlight. The editor stays in the panel behind the list.
        /// </summary>
        private void ExitAddMode()
        {
            if (!Global.IsVMS)
            {
                return;
            }
            if (!_inAddMode)
            {
                return;
            }
            _inAddMode = false;
            foterContainerPanel.Visible = true;
            if (!contentContainerPanel.Controls.Contains(_playbackBookmarkListUserControl))
            {
                contentContainerPanel.Controls.Add(_playbackBookmarkListUserControl);
            }
            _playbackBookmarkListUserControl.BringToFront();
            _playbackBookmarkListUserControl.LoadBookmarks();
            _playbackUserControl.PBTimeLineUserControl.SetHightLightTimeLineDate(null, null, true);
            OnContentChanged();
        }

        /// <summary>
        /// Handlers are attached only when the editor is created, so the reused instance never gets
        /// duplicate subscriptions. Cancel leaves add mode without saving.
        /// </summary>
        private PlaybackBookmarkInfoUserControl GetPlaybackBookmarkInfoUserControl()
        {
            if (_playbackBookmarkInfoUserControl == null)
            {
                _playbackBookmarkInfoUserControl = new PlaybackBookmarkInfoUserControl();
                _playbackBookmarkInfoUserControl.SaveButtonClick += SaveButtonClick_Click;
                _playbackBookmarkInfoUserControl.CancelButtonClick += (s, e) =>
                {
                    ExitAddMode();
                };
                _playbackBookmarkInfoUserControl.PickButtonClick += PickButtonClick_Click;
            }
            return _playbackBookmarkInfoUserControl;
        }

        /// <summary>
        /// Year, month and day come from the selected playback date; hours, minutes and seconds
        /// come from the value converted from the timeline's current second. Any fraction of a
        /// second is dropped.
        /// </summary>
        private DateTime GetSelectedPbTime()
        {
            DateTime date = _playbackUserControl.PBSettingUserControl.PlaybackDateSelected;
            var playbackTimeSpan = PlaybackViewModel.Instance.ConvertSecondsToStringTime(_playbackUserControl.PBTimeLineUserControl.CurrentPlaybackSec);
            return new DateTime(date.Year, date.Month, date.Day, playbackTimeSpan.Hours, playbackTimeSpan.Minutes, playbackTimeSpan.Seconds);
        }

        private void SaveBookmark()
        {
            try
            {
                // A null result from the editor ends the save without a call to the view model and
                // keeps add mode open.
                PlaybackBookmarkModel bookmarkInfo = _playbackBookmarkInfoUserControl.GetInfoFromControls();
                if (bookmarkInfo == null)
                {
                    return;
                }

                // The save runs under the waiting spinner. A false result leaves the editor open
                // with its values. On success the search and page are reset before `ExitAddMode`
                // reloads the list. Exceptions are logged and shown as an error notification.
                bool result = Global.ShowWaittingSpinner2(() =>
                {
                    return PlaybackBookmarkViewModel.Instance.SaveBookmark(bookmarkInfo);
                });
                if (result)
                {
                    ResetPagination();
                    ExitAddMode();
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
            }
        }

        private void UpdateHightLightTimeLineDate()
        {
            // Reads the editor's current from and to times, so this needs
            // `_playbackBookmarkInfoUserControl` to have been created by `EnterAddMode`.
            _playbackUserControl.PBTimeLineUserControl.SetHightLightTimeLineDate(_playbackBookmarkInfoUserControl.FromBookmarkTime, _playbackBookmarkInfoUserControl.ToBookmarkTime, false);
        }      
        
        /// <summary>
        /// The handler is detached while the page goes back to 0, so this reset causes no reload of
        /// its own; callers load the list afterwards. The search box text is not cleared here.
        /// </summary>
        private void ResetPagination()
        {
            _pagination.PageChanged -= _pagination_PageChanged;
            SearchKey = String.Empty;
            _pagination.CurrentPage = 0;
            _pagination.PageChanged += _pagination_PageChanged;
        }
        #endregion

        #region [Events]  
        private void AddButton_Click(object sender, EventArgs e)
        {
            EnterAddMode();
        }
        private void PickButtonClick_Click(object sender, bool isFrom)
        {
            DateTime time = GetSelectedPbTime();
            // `isFrom` picks which end of the range takes the current playback time; the highlight
            // is then redrawn.
            if (isFrom)
            {
                _playbackBookmarkInfoUserControl.SetFromTime(time);
            }
            else
            {
                _playbackBookmarkInfoUserControl.SetToTime(time);
            }
            UpdateHightLightTimeLineDate();
        }
        private void SaveButtonClick_Click(object sender, EventArgs e)
        {
            SaveBookmark();
        }
        private void TitleBoxLabel_SearchIconClick(TitleBoxLabel titleBoxLabel, bool visible)
        {
            // Hiding the panel while it holds text clears the search and reloads from the first
            // page. Showing or hiding always reports the new height and focuses the box.
            searchPanel.Visible = visible;

            if (!searchPanel.Visible && searchTextBox.Text.Length > 0)
            {
                ResetPagination();
                searchTextBox.Text = String.Empty;
                _playbackBookmarkListUserControl.LoadBookmarks();
            }
            OnContentChanged();
            searchTextBox.Focus();
        }
        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a search. The page is reset first because `ResetPagination` also
            // empties `SearchKey` before the normalized text is stored.
            if (e.KeyCode == Keys.Return)
            {
                ResetPagination();
                SearchKey = StringHelper.ToSearchText(searchTextBox.Text, true);
                _playbackBookmarkListUserControl.LoadBookmarks();
            }
        }

        private void _pagination_PageChanged(object sender, EventArgs e)
        {
            // Guards page changes that arrive before the list control exists.
            if (_playbackBookmarkListUserControl != null)
            {
                _playbackBookmarkListUserControl.LoadBookmarks();
            }
        }

        #endregion

        #region [ISIdeBarUserControl]
        public bool IsCollapse { get; set; }

        /// <summary>
        /// The event argument is the height from `GetContentHeight`.
        /// </summary>
        public event EventHandler<int> ContentChanged;
        public void OnContentChanged()
        {
            if (ContentChanged != null)
                ContentChanged(this, GetContentHeight());
        }

        /// <summary>
        /// Returns the visible child's height plus the search panel height when that panel is
        /// shown; for example, a visible 27-pixel search panel adds 27. The value 50 is used when
        /// neither child exists.
        /// </summary>
        public int GetContentHeight()
        {
            if (_inAddMode)
                return _playbackBookmarkInfoUserControl.GetContentHeight() + (searchPanel.Visible ? searchPanel.Height : 0);
            else if (_playbackBookmarkListUserControl != null)
                return _playbackBookmarkListUserControl.GetContentHeight() + (searchPanel.Visible ? searchPanel.Height : 0);
            return 50 + (searchPanel.Visible ? searchPanel.Height : 0);
        }

        public Control GetThis()
        {
            return this;
        }

        #endregion
    }
}
