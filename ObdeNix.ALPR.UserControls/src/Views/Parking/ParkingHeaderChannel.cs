/*
 * Header channel for one parking lane, showing the lane name, a Setting button that opens the lane
 * settings dialog, and a combobox for the lane's flow direction. The constructor only stores the
 * ParkingChannelInfoModel. InitializeAll must run next, and it reads DrawLeftLine, "NAME" and
 * "FLOW" from that model, so the model must not be null. Changing the flow writes the new index
 * back into the model's "FLOW" value and saves the settings at once through
 * ParkingSettingViewModel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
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
    public class ParkingHeaderChannel : Channel, IParkingChannel
    {
        #region Properties
        /// <summary>
        /// Returns 0 when no model is held, the same value the empty channel reports.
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
        #endregion

        #region Variables
        private ParkingChannelInfoModel _parkingInfo;
        /// <summary>
        /// Created in InitializeParkingHeader, so UpdateParkingInfo only works after InitializeAll.
        /// </summary>
        private Label laneNameLabel;        
        #endregion

        #region Constructors
        public ParkingHeaderChannel(ViewUserControl viewUserControl, ParkingChannelInfoModel parkingInfo) : base(viewUserControl, true)
        {
            _parkingInfo = parkingInfo;
        } 
        #endregion

        #region Events
        #endregion

        #region Public Methods
        /// <summary>
        /// InitializeParkingHeader adds its table to _cameraContainerPanel and hides
        /// _topToolbarContainerPanel, so it must run after both of the other steps.
        /// </summary>
        public void InitializeAll()
        {
            InitializeCameraContainer();
            InitializeTopToolBar();
            InitializeParkingHeader();
        }

        /// <summary>
        /// Only the label text is refreshed. The font size chosen at setup and the flow combobox
        /// keep their old state, but later flow changes write into the new model.
        /// </summary>
        public void UpdateParkingInfo(ParkingChannelInfoModel info)
        {
            _parkingInfo = info;

            laneNameLabel.Text = info.GetValue<string>("NAME", "");
        }
        #endregion

        #region Private Methods
        private void InitializeCameraContainer()
        {
            BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            Padding = new Padding(1);
            // Lanes flagged DrawLeftLine get a 5-pixel gap on their left edge.
            Margin = new Padding(_parkingInfo.DrawLeftLine ? 5 : 0, 0, 0, 0);

            _cameraContainerPanel = new Panel();
            _cameraContainerPanel.Dock = DockStyle.Fill;
            _cameraContainerPanel.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            _cameraContainerPanel.Margin = new Padding(0);
            _cameraContainerPanel.AllowDrop = true;
            this.Controls.Add(_cameraContainerPanel);

            _noCameraPanel = new Panel();
            _noCameraPanel.Dock = DockStyle.Fill;
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// A 3×3 grid with 5-pixel top and bottom rows around a filling middle row. The columns are
        /// the name/button area (fill), a 120-pixel flow combobox and a 5-pixel right gap, and only
        /// the middle row holds controls.
        /// </summary>
        private void InitializeParkingHeader()
        {
            _topToolbarContainerPanel.Visible = false;

            var table = new TableLayoutPanel();
            table.RowCount = 3;
            table.ColumnCount = 3;
            table.Dock = DockStyle.Fill;

            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 5));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 5));

            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5));

            var topPanel = new Panel();
            topPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            var settingButton = new IconTextButton();
            settingButton.Dock = DockStyle.Left;
            settingButton.Text = StringResources.Find("SETTING");
            settingButton.FlatAppearance.BorderSize = 1;
            settingButton.FlatAppearance.BorderColor = Color.Gray;
            settingButton.Padding = new Padding(5);
            settingButton.Click += SettingButton_Click;
            topPanel.Controls.Add(settingButton);

            var padding = new Panel() { Dock = DockStyle.Left };
            padding.Width = 10;
            topPanel.Controls.Add(padding);

            laneNameLabel = new Label();
            laneNameLabel.Text = _parkingInfo.GetValue<string>("NAME", "");
            laneNameLabel.Dock = DockStyle.Left;
            laneNameLabel.AutoSize = true;
            var fontSize = StyleManager.CurrentStyle.FontSize;
            // An empty name is measured as "A", so the font is sized against a real glyph.
            var measureText = string.IsNullOrEmpty(laneNameLabel.Text) ? "A" : laneNameLabel.Text;
            
            // Starts from the style's font size and grows it in 0.1-point steps until the rendered
            // height reaches 23 pixels. A size that already measures 23 or more is kept unchanged.
            while (TextRenderer.MeasureText(measureText, new Font(StyleManager.CurrentStyle.FontFamily, fontSize)).Height < 23)
            {
                fontSize += 0.1f;
            }

            laneNameLabel.Font = new Font(StyleManager.CurrentStyle.FontFamily, fontSize);
            laneNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            topPanel.Controls.Add(laneNameLabel);
            table.Controls.Add(topPanel, 0, 1);

            var LaneFlowCombobox = new CustomCombobox();
            var comboboxData = new List<string>();
            comboboxData.Add(StringResources.Find("PARKING_IN"));
            comboboxData.Add(StringResources.Find("PARKING_OUT"));
            comboboxData.Add(StringResources.Find("PARKING_IN_OUT"));

            LaneFlowCombobox.DataSource = comboboxData;
            LaneFlowCombobox.Dock = DockStyle.Fill;
            // The stored "FLOW" value is read through ToString, so an int or a numeric string both
            // work. It is used as an index into the list above: 0 in, 1 out, 2 in/out. The handler
            // is attached after this assignment, so setting the initial value does not trigger a
            // save.
            LaneFlowCombobox.SelectedIndex = int.Parse(_parkingInfo.Value["FLOW"].ToString());
            LaneFlowCombobox.SelectedIndexChanged += LaneFlowCombobox_SelectedIndexChanged;
            table.Controls.Add(LaneFlowCombobox, 1, 1);

            _cameraContainerPanel.Controls.Add(table);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Opens the lane settings modally and disposes it afterwards; this channel's label is not
        /// refreshed here.
        /// </summary>
        private void SettingButton_Click(object sender, EventArgs e)
        {
            var viewModel = new ParkingLaneSettingUserControl(_parkingInfo);
            var form = new DialogForm(viewModel);
            form.ShowDialog();
            viewModel.Dispose();
            form.Dispose();
        }
        private void LaneFlowCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as CustomCombobox;
            // Stores the index as an int. The save is forced right after, so each change is
            // persisted immediately.
            _parkingInfo.Value["FLOW"] = comboBox.SelectedIndex;
            ParkingSettingViewModel.Instance.SaveSettingForce(); 
        }
        #endregion
    }
}
