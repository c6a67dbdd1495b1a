/*
 * Builds a lane tile: a bordered panel that shows the lane name over the shared parking image.
 * InitializeAll must run once after construction; it builds the container and name label first,
 * because the image and click steps that follow use that panel. A left click on the panel and the
 * opening of the context menu both make this tile the active channel in the owning view. Rename
 * and settings go through the settings view model, and the label then rereads NAME from the model.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Lane image tile showing the lane name, with a context menu for rename and settings; clicking
    /// it makes it the active channel.
    /// </summary>
    public class ParkingImageChannel : Channel, IParkingChannel
    {
        #region Properties
        /// <summary>
        /// Returns 0 when no parking info is held, the same value the empty filler tile reports.
        /// </summary>
        public ushort ParkingInfoId
        {
            get
            {
                if (_parkingInfo == null)
                    return 0;

                return _parkingInfo.Id;
            }
        }
        /// <summary>
        /// Tracks whether the background is the shared resource image, which must not be disposed.
        /// </summary>
        private bool _isDefaultImage = true;
        #endregion

        #region Variables
        /// <summary>
        /// Every tile method reads this, so the constructor needs a non-null value;
        /// InitializeCameraContainer dereferences it for DrawLeftLine and NAME.
        /// </summary>
        private ParkingChannelInfoModel _parkingInfo;
        private ParkingChannelNameLabel _nameLabel;
        private ContextMenuStrip _contextMenu;
        #endregion

        #region Constructors
        public ParkingImageChannel(ViewUserControl viewUserControl, ParkingChannelInfoModel parkingInfo)
            : base(viewUserControl, true)
        {
            _parkingInfo = parkingInfo; 
        }
        #endregion

        #region Events
        #endregion

        #region Public Methods
        /// <summary>
        /// The order matters: the image and click steps use _cameraContainerPanel, which only
        /// InitializeCameraContainer creates.
        /// </summary>
        public void InitializeAll()
        {
            InitializeCameraContainer();
            InitializeContextMenu();
            UpdateDefaultImage();
            AssignEventHandler();
        }

        

        /// <summary>
        /// Only replaces the held model; the name label keeps its current text until a rename or a
        /// settings change sets it again.
        /// </summary>
        public void UpdateParkingInfo(ParkingChannelInfoModel info)
        {
            _parkingInfo = info;
        }
        #endregion

        #region Private Methods

        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenuStrip();
            _contextMenu.Opening += _contextMenu_Opening;

            var item = new ToolStripMenuItem();
            item.Text = StringResources.Find("RENAME");
            item.Click += RenameMenuItem_Click;
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("SETTING");
            item.Click += SettingMenuItem_Click;
            _contextMenu.Items.Add(item);

            // Assigning the strip to the control lets WinForms show it on right-click, and that
            // raises Opening before the menu appears.
            ContextMenuStrip = _contextMenu;
        }

        /// <summary>
        /// The settings dialog edits a clone, so cancelling leaves _parkingInfo untouched. Changes
        /// are copied back only when a result is returned.
        /// </summary>
        private void SettingMenuItem_Click(object sender, EventArgs e)
        {
            var cloneValue = _parkingInfo.Clone();
            // A null result means the dialog produced no change, so _parkingInfo and the label
            // stay as they were.
            var renameChannel = ParkingSettingViewModel.Instance.OpenChannelSetting(cloneValue);
            if (renameChannel != null)
            {
                // The fields are copied into the existing instance rather than the reference being
                // swapped, so other holders of _parkingInfo see the new values.
                _parkingInfo.CopyFrom(renameChannel);
                _nameLabel.SetText(_parkingInfo.GetValue<string>("NAME", ""));
            }
        }

        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            // Gets the live model rather than a clone; a true result is taken to mean NAME may
            // have changed, so the label is refreshed.
            if (ParkingSettingViewModel.Instance.OpenRenameChannel(_parkingInfo))
            {
                _nameLabel.SetText(_parkingInfo.GetValue<string>("NAME", ""));
            }
        }

        /// <summary>
        /// Right-clicking also activates this tile, so the menu acts on the channel the user sees
        /// as selected.
        /// </summary>
        private void _contextMenu_Opening(object sender, CancelEventArgs e)
        {
            _viewUserControl.ActiveChannel(this);
        }

        private void AssignEventHandler()
        {
            // The handler is attached to the docked panel because it fills the tile, apart from
            // the 1px border, and so receives the clicks.
            _cameraContainerPanel.MouseClick += _cameraContainerPanel_MouseClick;
        }

        private void _cameraContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            _viewUserControl.ActiveChannel(this);
        }

        private void InitializeCameraContainer()
        {
            BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            Padding = new Padding(1);
            // When DrawLeftLine is set, a 5px left margin separates this tile from the one before
            // it.
            Margin = new Padding(_parkingInfo.DrawLeftLine ? 5 : 0, 0, 0, 0);

            _cameraContainerPanel = new Panel();
            _cameraContainerPanel.Dock = DockStyle.Fill;
            _cameraContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelBgColor;
            _cameraContainerPanel.Margin = new Padding(0);
            _cameraContainerPanel.AllowDrop = true;
            this.Controls.Add(_cameraContainerPanel);

            _nameLabel = new ParkingChannelNameLabel();
            // The name label uses 80% of the style's font size.
            _nameLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize * 0.8f);
            _cameraContainerPanel.Controls.Add(_nameLabel);
            _nameLabel.SetText(_parkingInfo.GetValue<string>("NAME", ""));

            _noCameraPanel = new Panel();
            _noCameraPanel.Dock = DockStyle.Fill;
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Disposes only an image this tile owns; the shared resource image is never disposed.
        /// </summary>
        private void UpdateDefaultImage()
        {
            // When the current image is the shared resource, it is left undisposed, since other
            // tiles may still draw it.
            if (!_isDefaultImage && _cameraContainerPanel.BackgroundImage != null)
                _cameraContainerPanel.BackgroundImage.Dispose();

            _cameraContainerPanel.BackgroundImage = Resources.parking_channel_img;
            _cameraContainerPanel.BackgroundImageLayout = ImageLayout.Center;
            _isDefaultImage = true;
        } 
        #endregion
    }
}
