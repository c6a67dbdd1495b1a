/*
 * Shows one camera channel tile bound to a ParkingChannelInfoModel. InitializeAll builds the
 * bordered container with a name label, adds a rename and settings context menu, places the
 * message label, applies the camera id from the model's "CAMERA" value, then hooks clicks.
 * Clicking the tile or opening its menu makes it the active channel in the owning view. Settings
 * edits go through ParkingSettingViewModel on a clone, are copied back into the model, and the
 * camera is reapplied only when it changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    public class ParkingCameraChannel : Channel, IParkingChannel
    {
        #region private properties ------------------------------------
        private ParkingChannelInfoModel _parkingInfo;
        private ParkingChannelNameLabel _nameLabel;
        private ContextMenuStrip _contextMenu;

        #endregion private properties ------------------------------------


        #region Properties ------------------------------------
        /// <summary>
        /// Returns 0 when no model is bound.
        /// </summary>
        public ushort ParkingInfoId
        {
            get { return this._parkingInfo == null ? (ushort)0 : this._parkingInfo.Id; }
        }
        #endregion Properties ------------------------------------

        #region Constructors ------------------------------------

        /// <summary>
        /// Only stores the model; no controls are built until InitializeAll.
        /// </summary>
        public ParkingCameraChannel(ViewUserControl viewUserControl, ParkingChannelInfoModel parkingInfo)
          : base(viewUserControl, true)
        {
            this._parkingInfo = parkingInfo;
        }

        #endregion Constructors ----------------------------------

        #region Methods ------------------------------------

        /// <summary>
        /// The container must be created before the message label is added into it, and the toolbar
        /// before UpdateCamera hides it.
        /// </summary>
        public void InitializeAll()
        {
            this.InitializeCameraContainer();
            this.InitializeTopToolBar();
            this.InitializeContextMenu();
            this.InitializeMsgLabel();
            this.UpdateCamera();
            this.AssignEventHandler();
        }

        private void InitializeMsgLabel()
        {
            this._msgLabel.Dock = DockStyle.Right;
            this._cameraContainerPanel.Controls.Add(this._msgLabel);
        }

        private void InitializeContextMenu()
        {
            this._contextMenu = new ContextMenuStrip();
            this._contextMenu.Opening += _contextMenu_Opening;
            ToolStripMenuItem item;
            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("RENAME");
            item.Click += RenameMenuItem_Click;
            this._contextMenu.Items.Add(item);
            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("SETTING");
            item.Click += SettingMenuItem_Click;
            this._contextMenu.Items.Add(item);
            // Assigning the ContextMenuStrip property makes the menu open on a right-click
            // anywhere on the tile.
            this.ContextMenuStrip = this._contextMenu;
        }

        private void SettingMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog works on a clone, so a null result leaves the model untouched. The camera
            // change is checked before CopyFrom, because after copying the two would match.
            var newInfo = this._parkingInfo.Clone();
            var info = ParkingSettingViewModel.Instance.OpenChannelSetting(newInfo);
            if (info != null)
            {
                bool ischanged = this._parkingInfo.IsChangeCamera(newInfo);
                this._parkingInfo.CopyFrom(info);
                if (ischanged)
                {
                    this.UpdateCamera();
                }
                this._nameLabel.SetText(this._parkingInfo.GetValue<string>("NAME", ""));
            }
        }

        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            // Renaming edits the model directly, and the label is refreshed only when the call
            // reports success.
            if (ParkingSettingViewModel.Instance.OpenRenameChannel(this._parkingInfo))
            {
                this._nameLabel.SetText(this._parkingInfo.GetValue<string>("NAME", ""));
            }
        }

        private void _contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening the menu activates this channel first, so the menu acts on the selected
            // tile.
            this._viewUserControl.ActiveChannel(this);
        }

        private void AssignEventHandler()
        {
            this._cameraContainerPanel.MouseClick += _cameraContainerPanel_MouseClick;
        }

        private void _cameraContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            this._viewUserControl.ActiveChannel(this);
        }

        public void UpdateParkingInfo(ParkingChannelInfoModel info)
        {
            // Replaces only the model reference; the label and camera are not refreshed here.
            this._parkingInfo = info;
        }

        private void InitializeCameraContainer()
        {
            this.BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            this.Padding = new Padding(1);
            // A left margin of 5 is added when DrawLeftLine is set, and none otherwise.
            this.Margin = new Padding(this._parkingInfo.DrawLeftLine ? 5 : 0, 0, 0, 0);
            //>>Camera Container
            this._cameraContainerPanel = new Panel();
            this._cameraContainerPanel.Dock = DockStyle.Fill;
            this._cameraContainerPanel.BackColor = StyleManager.CurrentStyle.ChannelBgColor;
            this._cameraContainerPanel.Margin = new Padding(0);
            this._cameraContainerPanel.AllowDrop = true;
            this.Controls.Add(this._cameraContainerPanel);
            this._nameLabel = new ParkingChannelNameLabel();
            // Uses 80% of the style's font size; for example, a size of 10 gives 8.
            this._nameLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, StyleManager.CurrentStyle.FontSize * 0.8f);
            this._cameraContainerPanel.Controls.Add(this._nameLabel);
            this._nameLabel.SetText(this._parkingInfo.GetValue<string>("NAME",""));
            //>>No Camera Panel
            this._noCameraPanel = new Panel();
            this._noCameraPanel.Dock = DockStyle.Fill;
            this._noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// A "CAMERA" value that parses to the current id returns early. A new id, such as "7"
        /// while CameraId is -1, sets CameraId to 7. A missing, null or non-numeric value, such as
        /// "abc", leaves CameraId at -1. Each path hides the top toolbar.
        /// </summary>
        private void UpdateCamera()
        {
            if (this._parkingInfo.Value.ContainsKey("CAMERA") && this._parkingInfo.Value["CAMERA"] != null)
            {
                int camId;
                if (int.TryParse(this._parkingInfo.Value["CAMERA"].ToString(), out camId))
                {
                    if (this.CameraId == camId) return;//Camera Unchanged
                    // A previous camera is cleared to -1 before the new id is assigned.
                    if (this.CameraId != -1)
                    {
                        this.CameraId = -1;
                    }
                    this.CameraId = camId;
                    this._topToolbarContainerPanel.Visible = false;
                    return;
                }
            }
            if (this.CameraId != -1)
            {
                this.CameraId = -1;
            }
            this._topToolbarContainerPanel.Visible = false;
        }


        protected override bool GetAllowFullScreen()
        {
            return false;
        }

        protected override void DisposeChild()
        {
        }

        /// <summary>
        /// The new keyword hides the base Dispose rather than overriding it, so a call through a
        /// Channel or Control reference runs the base Dispose instead.
        /// </summary>
        public new void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Methods ---------------------------------

    }
}
