using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Channel hiển thị các passing chưa có Camera
    /// </summary>
    public class ParkingUnknowChannel : Channel, IParkingChannel
    {
        /// <summary>
        /// Replaced wholesale by UpdateParkingInfo, so menu handlers always act on the most
        /// recently assigned model, not the one passed to the constructor.
        /// </summary>
        private ParkingChannelInfoModel _parkingInfo;

        private ParkingChannelNameLabel _nameLabel;
        private ContextMenuStrip _contextMenu;

        /// <summary>
        /// ID info
        /// </summary>
        public ushort ParkingInfoId
        {
            get
            {
                if (_parkingInfo == null)
                {
                    // A null model reports id 0, so a search by id in the view never matches this
                    // tile unless a lane really has id 0.
                    return 0;
                }

                return _parkingInfo.Id;
            }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="viewUserControl"></param>
        /// <param name="parkingInfo"></param>
        public ParkingUnknowChannel(ViewUserControl viewUserControl, ParkingChannelInfoModel parkingInfo) : base(viewUserControl, true)
        {
            // The model is read by InitializeCameraContainer, so it must be non-null before
            // InitializeAll runs.
            _parkingInfo = parkingInfo;
        }

        /// <summary>
        /// Initial và gắn event
        /// </summary>
        public void InitializeAll()
        {
            // The container must exist before AssignEventHandler hooks its MouseClick, and before
            // the name label is placed on it.
            InitializeCameraContainer();
            InitializeContextMenu();
            AssignEventHandler();
        }

        /// <summary>
        /// Tạo context menu
        /// </summary>
        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenuStrip();
            // Opening the menu also makes this tile the active channel, so a right-click selects
            // the tile just as a left-click does.
            _contextMenu.Opening += _contextMenu_Opening;
            
            //rename
            var menuItem = new ToolStripMenuItem();
            menuItem.Text = StringResources.Find("RENAME");
            menuItem.Click += RenameMenuItem_Click;
            _contextMenu.Items.Add(menuItem);

            //parking setting
            menuItem = new ToolStripMenuItem();
            menuItem.Text = StringResources.Find("SETTING");
            menuItem.Click += SettingMenuItem_Click;
            _contextMenu.Items.Add(menuItem);

            // Assigning the strip to the control lets Windows Forms show it on right-click without
            // a mouse handler.
            ContextMenuStrip = _contextMenu;
        }

        /// <summary>
        /// Xử lý khi lựa chọn Setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog edits a clone, so cancelling leaves the live model untouched;
            // the result is copied back only when the dialog returns a model.
            var cloneParkingInfo = _parkingInfo.Clone();
            var newParkingInfo = ViewModels.Parking.ParkingSettingViewModel.Instance.OpenChannelSetting(cloneParkingInfo);

            if (newParkingInfo != null)
            {
                // CopyFrom keeps the same instance, so other holders of this model see the change.
                _parkingInfo.CopyFrom(newParkingInfo);
                _nameLabel.SetText(_parkingInfo.GetValue<string>("NAME"));
            }
        }

        /// <summary>
        /// Xử lý khi lựa chọn Rename
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            // Rename edits the live model in place; the label is refreshed only when the dialog
            // reports a change.
            if (ViewModels.Parking.ParkingSettingViewModel.Instance.OpenRenameChannel(_parkingInfo))
            {
                _nameLabel.SetText(_parkingInfo.GetValue<string>("NAME"));
            }
        }

        /// <summary>
        /// Xử khi cho phép hiển thị hoặc không hiển thị menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _viewUserControl.ActiveChannel(this);
        }

        /// <summary>
        /// Gắn event
        /// </summary>
        private void AssignEventHandler()
        {
            _cameraContainerPanel.MouseClick += _cameraContainerPanel_MouseClick;
        }

        /// <summary>
        /// Xử lý khi click vào Channel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cameraContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // The panel fills the tile, so clicks land on it rather than on the tile itself.
            _viewUserControl.ActiveChannel(this);
        }

        /// <summary>
        /// Update info
        /// </summary>
        /// <param name="info"></param>
        public void UpdateParkingInfo(ParkingChannelInfoModel info)
        {
            // Only swaps the reference; the name label is not refreshed here.
            _parkingInfo = info;
        }

        /// <summary>
        /// Khởi tạo camera container
        /// </summary>
        private void InitializeCameraContainer()
        {
            // The tile's own back colour shows through the 1-pixel padding as a border around the
            // filled panel.
            BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            Padding = new Padding(1);
            // A 5-pixel left margin draws a gap before tiles flagged with DrawLeftLine.
            Margin = new Padding(_parkingInfo.DrawLeftLine ? 5 : 0, 0, 0, 0);

            // camera container panel
            _cameraContainerPanel = new Panel();
            _cameraContainerPanel.Dock = DockStyle.Fill;
            _cameraContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelBgColor;
            _cameraContainerPanel.Margin = new Padding(0);
            _cameraContainerPanel.AllowDrop = true;
            Controls.Add(_cameraContainerPanel);

            //name
            _nameLabel = new ParkingChannelNameLabel();
            // Name text is 80% of the style font size, for example 10 pt becomes 8 pt.
            _nameLabel.Font = new System.Drawing.Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize * 0.8f);
            _cameraContainerPanel.Controls.Add(_nameLabel);
            _nameLabel.SetText(_parkingInfo.GetValue<string>("NAME"));

            // no camera panel
            _noCameraPanel = new Panel();
            _noCameraPanel.Dock = DockStyle.Fill;
            // This panel is created and styled but not added to Controls here.
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
