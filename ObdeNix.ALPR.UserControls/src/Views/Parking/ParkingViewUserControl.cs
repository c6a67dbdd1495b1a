using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Views.Common;
using System;
using System.Windows.Forms;
using static ObdeNix.ALPR.UserControls.Views.Common.SidebarUserControl;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Custom view cho Parking
    /// </summary>
    public partial class ParkingViewUserControl : UserControl, IALPRViewUserControl, IView
    {
        private SidebarUserControl _sidebarUserControl;
        private IFavoriteUserControl _laneSidebarUserControl;
        private ParkingDeviceSideBarUserControl _deviceSideBarUserControl;
        private ParkingActionSideBarUserControl _actionSideBarUserControl;

        public IFavoriteUserControl FavoriteUserControl
        {
            get
            {
                return _laneSidebarUserControl;
            }
        }

        /// <summary>
        /// View user control
        /// </summary>
        public ViewUserControl ViewUserControl { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public ParkingViewUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // Setup waits for Load so child controls are created once the control is placed; the
            // handler removes itself so it runs only once.
            Load += ParkingViewUserControl_Load;
        }

        /// <summary>
        /// Khởi tạo
        /// </summary>
        private void InitializeAll()
        {
            // The lane, device and action sidebars must be built before InitializeSideBar adds
            // them, and the view must exist before AssignEventHandler and any lane update.
            InitializeMainContent();
            InitializeLaneSideBar();
            InitializeDeviceSideBar();
            InitializeActionSideBar();
            InitializeSideBar();
            InitializeView();
            AssignEventHandler();
        }

        /// <summary>
        /// Gắn event
        /// </summary>
        private void AssignEventHandler()
        {
            (_laneSidebarUserControl as LaneSidebarUserControl).OnLaneUpdated += ParkingViewUserControl_OnLaneUpdated;
            // The lane sidebar is cast to its concrete type to reach OnLaneUpdated; the cast fails
            // if the field holds any other IFavoriteUserControl.
            mainContentSplit.Panel1.SizeChanged += Panel1_SizeChanged;
        }

        /// <summary>
        /// Khởi tạo mainContentSplit
        /// </summary>
        private void InitializeMainContent()
        {
            // Panel1 keeps its 350-pixel width when the control resizes; only the view panel
            // grows.
            mainContentSplit.FixedPanel = FixedPanel.Panel1;
            mainContentSplit.SplitterDistance = 350;
        }

        /// <summary>
        /// Khởi tạo lane side bar
        /// </summary>
        private void InitializeLaneSideBar()
        {
            _laneSidebarUserControl = new LaneSidebarUserControl();
        }

        /// <summary>
        /// Khởi tạo device side bar
        /// </summary>
        private void InitializeDeviceSideBar()
        {
            _deviceSideBarUserControl = new ParkingDeviceSideBarUserControl();
        }

        /// <summary>
        /// Khởi tạo action side bar
        /// </summary>
        private void InitializeActionSideBar()
        {
            _actionSideBarUserControl = new ParkingActionSideBarUserControl();
        }

        /// <summary>
        /// Khởi tạo view
        /// </summary>
        private void InitializeView()
        {
            ViewUserControl = new ViewUserControl(Base.DIVISION_ENUM.DIVISION_1, Base.VIEW_MODE_ENUM.ALPR);
            ViewUserControl.Dock = DockStyle.Fill;
            viewContainerPanel.Controls.Add(ViewUserControl);
            // Passing null loads the full layout, the same path as after adding, deleting or
            // relayouting a lane.
            ParkingViewUserControl_OnLaneUpdated(this, null);
        }

        /// <summary>
        /// Khởi tạo side bar
        /// </summary>
        private void InitializeSideBar()
        {
            _sidebarUserControl = new SidebarUserControl();
            _sidebarUserControl.Dock = DockStyle.Fill;
            _sidebarUserControl.Margin = new System.Windows.Forms.Padding(0);
            _sidebarUserControl.BackColor = StyleManager.CurrentStyle.HierarchyBgColor;
            // Each sidebar item is added with the current setting-mode flag read at build time.
            _sidebarUserControl.AddSideBarItem(_laneSidebarUserControl, ViewModels.Parking.ParkingSettingViewModel.Instance.IsSettingMode);
            _sidebarUserControl.AddSideBarItem(_deviceSideBarUserControl, ViewModels.Parking.ParkingSettingViewModel.Instance.IsSettingMode);
            _sidebarUserControl.AddSideBarItem(_actionSideBarUserControl, ViewModels.Parking.ParkingSettingViewModel.Instance.IsSettingMode);
            mainContentSplit.Panel1.Controls.Add(_sidebarUserControl);
            
            // initial
            Global.AsyncThread(this, new System.Action(() =>
            {
                // The sidebars' InitializeAll runs on a later pass, after _sidebarUserControl
                // reports IsLoaded, with 500 as the interval argument.
                _laneSidebarUserControl.InitializeAll(_sidebarUserControl.GetSideBarItem(_laneSidebarUserControl));
                _deviceSideBarUserControl.InitializeAll(_sidebarUserControl.GetSideBarItem(_deviceSideBarUserControl));
                _actionSideBarUserControl.InitializeAll(_sidebarUserControl.GetSideBarItem(_actionSideBarUserControl));
            }), () => !_sidebarUserControl.IsLoaded, 500);
        }

        /// <summary>
        /// Khi load xong
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParkingViewUserControl_Load(object sender, EventArgs e)
        {
            InitializeAll();
            // Unsubscribing keeps a second Load from building every control again.
            Load -= ParkingViewUserControl_Load;
        }

        /// <summary>
        /// Not use
        /// </summary>
        public void ClearALPRHistory()
        {
            
        }

        /// <summary>
        /// Not use
        /// </summary>
        public void CloseView()
        {
            
        }

        /// <summary>
        /// Cho phép tắt App
        /// </summary>
        /// <returns></returns>
        public bool ExitApp()
        {
            return true;
        }

        /// <summary>
        /// Not use
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        public bool HandleProcessKeyDown(Keys keyData)
        {
            return false;
        }

        /// <summary>
        /// Not use
        /// </summary>
        public void OpenView()
        {
            
        }

        /// <summary>
        /// Not use
        /// </summary>
        public void SearchCameraMainButtonClick()
        {
            
        }

        /// <summary>
        /// Not use
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="isConnected"></param>
        public void UpdateCameraStatus(int cameraId, bool isConnected)
        {
            
        }

        /// <summary>
        /// Not use
        /// </summary>
        /// <param name="cameraId"></param>
        public void UpdateChannelWhenCameraDeleted(int cameraId)
        {
            
        }

        /// <summary>
        /// Not use
        /// </summary>
        /// <param name="fullScreenMode"></param>
        public void UpdateWhenFullScreenModeChanged(bool fullScreenMode)
        {
            
        }

        /// <summary>
        /// Not use
        /// </summary>
        public void UpdateWhenSettingChanged()
        {
            
        }
        
        private bool isTheFirstRaiseSizeChangedEvent = true;

        /// <summary>
        /// Khi thay đổi kích thước thì update lại các channel theo aspectratio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Panel1_SizeChanged(object sender, EventArgs e)
        {
            // 화면에 나타난후 실행
            if (isTheFirstRaiseSizeChangedEvent == true)
            {
                // The first size change happens while the control is being shown; it is skipped so
                // channels are only resized on later changes.
                isTheFirstRaiseSizeChangedEvent = false;
                return;
            }

            ViewUserControl.UpdateChannelsWhenSizeChanged();
        }

        /// <summary>
        /// Update layout khi chọn layout mới
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        private void ParkingViewUserControl_OnLaneUpdated(object sender, ParkingChannelInfoModel info)
        {
            //update new layout
            if (info == null)
            {
                // A null info means the lane list changed, so the whole view is rebuilt from the
                // general layout.
                ViewUserControl.UpdateFavoriteView(ViewModels.Parking.ParkingSettingViewModel.Instance.Setting.GeneralView());
            }
            else
            {
                // update info
                foreach (var channel in ViewUserControl.Channels)
                {
                    // A non-null info only refreshes the model of tiles with the same id; the
                    // layout is unchanged.
                    if (channel is IParkingChannel parkingChannel && parkingChannel.ParkingInfoId == info.Id)
                    {
                        parkingChannel.UpdateParkingInfo(info);
                    }
                }
            }
        }
    }
}
