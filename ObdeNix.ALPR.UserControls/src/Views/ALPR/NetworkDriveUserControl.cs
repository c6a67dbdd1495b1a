/*
 * Lists network drives in a sidebar section as DriveControl items docked to the top. The first
 * call to LoadNetworkDrives starts a background thread that waits two seconds and asks the storage
 * setting view model whether any network drive exists; only then is the listing sent to the UI
 * side. Later calls do nothing. The refresh icon installed by InitializeRefreshButton reloads the
 * list with partitions re-read, at most once every 30 seconds. After each listing, the owner's
 * visibility callback runs and ContentChanged reports the summed item height.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using static ObdeNix.ALPR.UserControls.Views.Common.SidebarUserControl;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class NetworkDriveUserControl : UserControl, ISideBarUserControl
    {
        #region Fields
        const int ITEM_HEIGHT = 70;
        const int ITEM_PADDING = 10;
        /// <summary>
        /// 30 seconds in 100-nanosecond ticks, which is 300,000,000.
        /// </summary>
        const long DURATION_REFRESH_NETWORK_DRIVE_TIME = (TimeSpan.TicksPerSecond * 30);

        Action _updateNetworkDriveBoxVisible;
        bool _isLoaded = false;
        SideBarControlItem _sideBar;
        /// <summary>
        /// Starts at zero, so the first refresh click always passes the throttle.
        /// </summary>
        long _lastRefreshDriveTime;
        #endregion

        #region Constructor
        public NetworkDriveUserControl(Action updateNetworkDriveBoxVisible)
        {
            _updateNetworkDriveBoxVisible = updateNetworkDriveBoxVisible;
            InitializeComponent();
        }
        #endregion

        #region Component Resources
        public void InitializeRefreshButton(SideBarControlItem sideBar)
        {
            _sideBar = sideBar;
            sideBar.TitleBox.SearchIcon = Resources.refresh_icon;
            sideBar.TitleBox.SearchIconClick = TitleBoxLabel_SearchIconClick;
        }
        #endregion

        #region Public Methods
        public void LoadNetworkDrives()
        {
            if (_isLoaded)
            {
                return;
            }
            // Set before the thread starts, so the automatic load is tried only once even when no
            // network drive is found. After that, only the refresh icon reloads the list.
            _isLoaded = true;

            BackgroundThread thread = new BackgroundThread(() =>
            {
                Thread.Sleep(2000);
                
                if (StorageRecordSettingViewModel.Instance.HasNetworkDrive())
                {
                    // The listing changes Controls, so it is passed with this control to
                    // Global.BeginInvoker instead of running on the background thread.
                    Global.BeginInvoker(this, () =>
                    {
                        LoadNetworkDrivesAync(false);
                    });
                }
            });
            thread.Start();
        }
        #endregion

        #region Private Methods
        async void LoadNetworkDrivesAync(bool isReUpdatePartitions)
        {
            // Items are cleared before the partitions are fetched, so the section stays empty
            // until the await completes. Only partitions of type Network become items.
            this.Controls.Clear();

            var partitions = await StorageRecordSettingViewModel.Instance.GetPartitionsAsync(isReUpdatePartitions);
            foreach (PartitionInfo partition in partitions)
            {
                if (partition.DriveType == DriveType.Network)
                {
                    DriveControl dc = new DriveControl(partition);
                    dc.Height = ITEM_HEIGHT;
                    dc.Dock = DockStyle.Top;
                    dc.Margin = new Padding(0, ITEM_PADDING, 0, ITEM_PADDING);
                    this.Controls.Add(dc);
                }
            }

            // Runs even when no network partition was found, so the owner can update the section's
            // visibility.
            _updateNetworkDriveBoxVisible();
            OnContentChanged();
        }
        #endregion

        #region Implemented Events
        void TitleBoxLabel_SearchIconClick(TitleBoxLabel titleBoxLabel, bool visible)
        {
            //Disable search box click
            _sideBar.TitleBox.UnActiveSearchButton();
            
            //Do refresh Drive Event
            long tick = DateTime.Now.Ticks;
            // Example: a click at 0 s reloads, a click at 10 s is ignored and does not reset the
            // timer, and a click at 31 s reloads again.
            if ((tick - _lastRefreshDriveTime) > DURATION_REFRESH_NETWORK_DRIVE_TIME)
            {
                _lastRefreshDriveTime = tick;
                LoadNetworkDrivesAync(true);
            }
        }
        #endregion

        #region Interfaces implement
        public virtual string Title { get; set; } = StringResources.Find("NETWORK_DRIVE_LIST");
        public virtual Image Icon { get; set; } = Resources.storage_sidebar_icon;
        /// <summary>
        /// This section starts expanded.
        /// </summary>
        public virtual bool IsCollapse { get; set; } = false;
        public event EventHandler<int> ContentChanged;

        void OnContentChanged()
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, GetContentHeight());
            }
        }
        /// <summary>
        /// Adds up the child heights and ignores their margins. With no items it returns 0.
        /// </summary>
        public int GetContentHeight()
        {
            int height = 0;
            foreach (Control c in Controls)
                height += c.Height;
            return height;
        }
        public Control GetThis()
        {
            return this;
        }
        #endregion

    }
}
