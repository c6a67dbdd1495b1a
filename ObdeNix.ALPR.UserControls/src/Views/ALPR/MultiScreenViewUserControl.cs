/*
 * Shows a live camera view on one screen inside a dialog, filled either from a saved favorite view
 * or from an ad hoc camera list. The two sources exclude each other, and each update clears the
 * other. The static ShowAtScreen overloads either create a control, register it with ALPRViewModel
 * and show it in a DialogForm at the screen's top-left corner, or reuse the control already
 * registered for that screen. The inner ViewUserControl is built only in FormOpening, so
 * UpdateFavoriteView and UpdateCameras need the dialog to have opened first. When a camera is
 * added to or removed from a favorite view, the change is saved. Closing the dialog unregisters
 * the control, clears the favorite's screen binding and releases the view.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class MultiScreenViewUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        #region Fields
        FavoriteViewModel _favoriteView;
        ViewUserControl _viewUserControl;
        Screen _screen;
        IDialog _dialog;
        #endregion

        #region Properties
        public FavoriteViewModel FavoriteView
        {
            get { return _favoriteView; }
        }
        public ViewUserControl ViewUserControl
        {
            get { return _viewUserControl; }
        }
        public Screen Screen
        {
            get { return _screen; }
        }

        /// <summary>
        /// Null while a favorite view is shown, because UpdateFavoriteView clears it.
        /// </summary>
        public List<Camera> Cameras { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Both constructors only store their inputs; the view is built when the dialog opens.
        /// </summary>
        public MultiScreenViewUserControl(FavoriteViewModel favoriteView, Screen screen)
        {
            Dock = DockStyle.Fill;
            _favoriteView = favoriteView;
            _screen = screen;
            InitializeComponent();
            InitializeAll();
        }

        public MultiScreenViewUserControl(List<Camera> cameras, Screen screen)
        {
            Dock = DockStyle.Fill;
            Cameras = cameras;
            _screen = screen;
            InitializeComponent();
            InitializeAll();
        }
        #endregion

        #region Private Methods
        void InitializeAll()
        {
        }

        /// <summary>
        /// Returns early if the view already exists, so FormOpening can run again without adding a
        /// second view or subscribing to ViewEvent twice.
        /// </summary>
        void InitializeViewUserControl()
        {
            if(_viewUserControl != null)
            {
                return;
            }

            _viewUserControl = new ViewUserControl(Base.DIVISION_ENUM.DIVISION_1, Base.VIEW_MODE_ENUM.ALPR)
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(_viewUserControl);

            // The favorite view takes precedence; otherwise the camera list is loaded, and a null
            // list leaves the view empty.
            if(_favoriteView != null)
            {
                _viewUserControl.UpdateFavoriteView(_favoriteView);
            }
            else
            {
                UpdateViewCameras();
            }
            _viewUserControl.ViewEvent += _viewUserControl_ViewEvent;
        }

        public void UpdateFavoriteView(FavoriteViewModel favoriteView)
        {
            // Reopening the same favorite, matched by Id, is skipped. favoriteView must not be
            // null, and _viewUserControl and _dialog must already exist, so FormOpening must have
            // run.
            if (_favoriteView != null && _favoriteView.Id == favoriteView.Id)
                return;

            _favoriteView = favoriteView;
            Cameras = null;
            _viewUserControl.UpdateFavoriteView(_favoriteView);
            _dialog.UpdateTitle(_favoriteView.Name, true);
        }

        public void UpdateCameras(List<Camera> cameras)
        {
            // Skips the reload when the new list holds the same camera ids in any order.
            if (IsContainsCamera(cameras))
                return;

            _favoriteView = null;
            Cameras = cameras;

            UpdateViewCameras();
        }

        void UpdateViewCameras()
        {
            if (Cameras == null)
                return;

            // The grid is cleared, resized to fit the camera count and then filled, in that order.
            _viewUserControl.ClearAllCamera();
            _viewUserControl.UpdateDivision(GetDivisionByCameras(Cameras));
            _viewUserControl.AddCameras(Cameras);
        }

        /// <summary>
        /// Walks the enum values in ascending numeric order and picks the first one whose value is
        /// at least the camera count. For example, with 5 cameras it picks the first member whose
        /// value is 5 or more. Reaching any value of 1000 or more, or running out of values, gives
        /// DIVISION_144. An empty list picks the first member whose value is at least 0.
        /// </summary>
        public static DIVISION_ENUM GetDivisionByCameras(List<Camera> cameras)
        {
            var values = (DIVISION_ENUM[])Enum.GetValues(typeof(DIVISION_ENUM));

            foreach (var display in values)
            {
                if ((int)display >= 1000)
                    return DIVISION_ENUM.DIVISION_144;
                if ((int)display >= cameras.Count)
                    return display;
            }
            return DIVISION_ENUM.DIVISION_144;
        }

        bool IsContainsCamera(List<Camera> cameras)
        {
            // Returns false when no list is stored yet or the counts differ. Otherwise every
            // stored id must also appear in the new list.
            if(Cameras != null && Cameras.Count == cameras.Count)
            {
                foreach(var cam in Cameras)
                {
                    if(cameras.Find(x => x.Id == cam.Id) == null)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Public Events
        public static void ShowAtScreen(FavoriteViewModel favoriteView, Screen screen)
        {
            // The same favorite cannot be open on two screens; the user gets a five-second error
            // notification instead.
            if (ALPRViewModel.Instance.FavoriteViewAlreadyOpened(favoriteView))
            {
                Forms.Notification.Error(StringResources.Find("FAVORITE_VIEW_ALREADY_OPENED"), 5000);
                return;
            }

            // Each screen, keyed by device name, has at most one registered view, which is reused
            // if present.
            var addableView = ALPRViewModel.Instance.FindMultiScreenViewByScreenName(screen.DeviceName);
            if (addableView == null)
            {
                var multiScreenView = new MultiScreenViewUserControl(favoriteView, screen);
                ALPRViewModel.Instance.AddMultiScreenView(multiScreenView);
                // Records which screen now shows this favorite, so the binding can be cleared when
                // the view moves or closes.
                FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(favoriteView.Id, screen.DeviceName);

                var multiScreenViewDialog = new DialogForm(multiScreenView, "SAVE", false, true);
                multiScreenViewDialog.Location = new Point(screen.Bounds.X, screen.Bounds.Y);
                multiScreenViewDialog.Show();
                // The close handler reads FavoriteView when it runs, so it clears the binding of
                // whichever favorite the view shows at closing time, even if that favorite changed
                // after the dialog opened.
                multiScreenViewDialog.FormClosing += delegate
                {
                    ALPRViewModel.Instance.RemoveMultiScreenView(multiScreenView);
                    if (multiScreenView.FavoriteView != null)
                        FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(multiScreenView.FavoriteView.Id, null);
                    multiScreenView.Release();
                    multiScreenViewDialog.Dispose();
                };
            }
            else
            {
                // Unbinds the favorite being replaced before binding the new one to this screen.
                if (addableView.FavoriteView != null)
                    FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(addableView.FavoriteView.Id, null);
                addableView.UpdateFavoriteView(favoriteView);
                FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(favoriteView.Id, screen.DeviceName);
            }
        }

        public static void ShowAtScreen(List<Camera> cameras, string screenName)
        {
            // An unknown screen name is ignored silently.
            var screen = FavoriteViewViewModel.Instance.FindScreenByName(screenName);
            if (screen == null)
                return;

            var addableView = ALPRViewModel.Instance.FindMultiScreenViewByScreenName(screenName);
            if (addableView == null)
            {
                var multiScreenView = new MultiScreenViewUserControl(cameras, screen);
                ALPRViewModel.Instance.AddMultiScreenView(multiScreenView);

                var multiScreenViewDialog = new DialogForm(multiScreenView, "SAVE", false, true);
                multiScreenViewDialog.Location = new Point(screen.Bounds.X, screen.Bounds.Y);
                multiScreenViewDialog.Show();
                multiScreenViewDialog.FormClosing += delegate
                {
                    ALPRViewModel.Instance.RemoveMultiScreenView(multiScreenView);
                    if (multiScreenView.FavoriteView != null)
                        FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(multiScreenView.FavoriteView.Id, null);
                    multiScreenView.Release();
                    multiScreenViewDialog.Dispose();
                };
            }
            else
            {
                // No new binding is recorded here: UpdateCameras clears the favorite, and a plain
                // camera list has none.
                if (addableView.FavoriteView != null)
                    FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(addableView.FavoriteView.Id, null);
                addableView.UpdateCameras(cameras);
            }
        }

        /// <summary>
        /// The channel and camera arrive in sender rather than the event argument. Changes are
        /// saved only for a favorite view, and only when UpdateCamera reports a change; removal
        /// stores -1 for the channel. Ad hoc camera lists are never saved.
        /// </summary>
        void _viewUserControl_ViewEvent(object sender, Base.VIEW_EVENT_TYPE_ENUM e)
        {
            if (e == Base.VIEW_EVENT_TYPE_ENUM.ADD_CAMERA)
            {
                var ev = sender as ChannelCameraEventArgs;
                if (_favoriteView != null && _favoriteView.UpdateCamera(ev.channel.ChannelIndex, ev.camera.Id))
                {
                    FavoriteViewViewModel.Instance.SaveFavoriteViewsConfig();
                }
            }
            else if (e == Base.VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA)
            {
                var ev = sender as ChannelCameraEventArgs;
                if (_favoriteView != null && _favoriteView.UpdateCamera(ev.channel.ChannelIndex, -1))
                {
                    FavoriteViewViewModel.Instance.SaveFavoriteViewsConfig();
                }
            }
        }
        #endregion

        public string DialogTitle
        {
            // Placeholder title; FormOpening replaces it with the favorite's name or the search
            // title.
            get { return StringResources.Find("LIVE_MODE"); }
        }

        public int DialogWidth
        {
            get { return 1000; }
        }

        public int DialogHeight
        {
            get { return 500; }
        }

        public IDialog Dialog 
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }

        public void FormClosing()
        {
        }

        /// <summary>
        /// Sets the title first and then builds the view, which loads either the favorite view or
        /// the camera list.
        /// </summary>
        public void FormOpening()
        {
            if(_favoriteView != null)
            {
                _dialog.UpdateTitle(_favoriteView.Name, true);
            }
            else
            {
                _dialog.UpdateTitle(StringResources.Find("SEARCH_CAMERA_TITLE"), true);
            }
            InitializeViewUserControl();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            return true;
        }

        public bool SaveClicked()
        {
            return true;
        }

        /// <summary>
        /// Clears the cameras before disposing the view. Does nothing if the dialog never opened.
        /// </summary>
        public void Release()
        {
            if (_viewUserControl != null)
            {
                _viewUserControl.ClearAllCamera();
                _viewUserControl.Dispose();
            }
        }
    }
}
