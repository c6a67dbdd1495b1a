/*
 * A placeholder channel for a parking view slot with no lane behind it. ParkingInfoId is always 0
 * and UpdateParkingInfo ignores its input. InitializeAll builds only the bordered camera
 * container, with no toolbar or header, and must be called after construction.
 */
using System.Windows.Forms;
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
    public class ParkingEmplyChannel : Channel, IParkingChannel
    {
        #region Properties
        public ushort ParkingInfoId
        {
            get
            {
                return 0;
            }
        }
        #endregion

        #region Variables
        #endregion

        #region Constructors
        public ParkingEmplyChannel(ViewUserControl viewUserControl)
            : base(viewUserControl, true)
        {

        }
        #endregion

        #region Events
        #endregion

        #region Public Methods
        public void InitializeAll()
        {
            InitializeCameraContainer();
        }

        public void UpdateParkingInfo(ParkingChannelInfoModel info)
        {

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The channel's own BackColor is the border color and its 1-pixel padding leaves it
        /// visible around the filled inner panel, which draws a 1-pixel frame. The inner panel uses
        /// ChannelBgColor, unlike the header channel's DialogFooterColor.
        /// </summary>
        private void InitializeCameraContainer()
        {
            BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            Padding = new Padding(1);

            _cameraContainerPanel = new Panel();
            _cameraContainerPanel.Dock = DockStyle.Fill;
            _cameraContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelBgColor;
            _cameraContainerPanel.Margin = new Padding(0);
            _cameraContainerPanel.AllowDrop = true;
            this.Controls.Add(_cameraContainerPanel);


            _noCameraPanel = new Panel();
            _noCameraPanel.Dock = DockStyle.Fill;
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
        }
        #endregion
    }
}
