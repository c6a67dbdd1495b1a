/*
 * Builds a lane-settings form shown inside a dialog and seeded from a parking channel model. The
 * host reads the title and size properties, assigns Dialog and calls FormOpening, which runs
 * RenderSettings. RenderSettings fills a two-column table with one row per setting: a localized
 * label on the left and an editor on the right. The editor is a text box, a multi- or
 * single-select combobox, or a panel with a three-dot button. Each editor carries its setting key
 * in Tag, and combobox widths are derived from DialogWidth.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Serves both as the content of a dialog, through title, size and Dialog, and as the receiver
    /// of the settings footer toolbar's button events.
    /// </summary>
    public class ParkingLaneSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Source of initial values; only the NAME entry is read, with "" used when it has none.
        /// </summary>
        private ParkingChannelInfoModel _parkingInfo = null;
        /// <summary>
        /// Created anew by each RenderSettings call and added to this control, so the field holds
        /// only the latest table.
        /// </summary>
        private TableLayoutPanel _tableContent = null;
        /// <summary>
        /// Height in pixels of every table row, also used as the height of each combobox.
        /// </summary>
        private const int ROW_HEIGHT = 23;
        private IDialog _dialog;
        private IContainer components = null;
        /// <summary>
        /// Only stores the model and sets up components; the editors are not created until
        /// FormOpening.
        /// </summary>
        public ParkingLaneSettingUserControl(ParkingChannelInfoModel parkingInfo)
        {
            this.Dock = DockStyle.Fill;
            _parkingInfo = parkingInfo;

            InitializeComponent();
        }

        /// <summary>
        /// Each section adds one absolute RowStyle, then a label in column 0 and an editor in
        /// column 1 at rowIndex, then increments rowIndex. Row styles and rowIndex must advance
        /// together or controls land in rows without a matching style.
        /// </summary>
        private void RenderSettings()
        {
            _tableContent = new TableLayoutPanel();
            _tableContent.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            _tableContent.ColumnCount = 2;
            // The first column is fixed at 250 pixels and the second takes all remaining width.
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250));
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            int rowIndex = 0;

            #region Tên làn vào/ làn ra
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("LANE_NAME"), 0, rowIndex);
            _tableContent.Controls.Add(CreateTextBox(_parkingInfo.GetValue("NAME", ""), "NAME"), 1, rowIndex);

            rowIndex++;
            #endregion

            #region Đối tượng được vào
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("ALLOWED_USER_TYPE"), 0, rowIndex);
            // Every user type key is passed as selected, so all entries start checked, and the
            // localized ALL text is given as the combobox's all-selected text.
            _tableContent.Controls.Add(CreateCombobox(GetUserTypes(), GetSelectedUserTypes(), "USERTYPE", "NONE", StringResources.Find("ALL")), 1, rowIndex);

            rowIndex++;
            #endregion

            #region Loại phương tiện được vào
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("ALLOWED_VEHICLE_TYPE"), 0, rowIndex);
            _tableContent.Controls.Add(CreateCombobox(GetVehicleTypes(), GetSelectedVehicleTypes(), "VEHITYPE", "NONE", StringResources.Find("ALL")), 1, rowIndex);

            rowIndex++;
            #endregion

            #region Tính tiền tại
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("CHARGE_MONEY_AT"), 0, rowIndex);
            // Uses the single-select overload with index 0, which is the NO_CHARGE_MONEY entry
            // from GetChargeMoneyAts, and supplies no all-selected text.
            _tableContent.Controls.Add(CreateCombobox(GetChargeMoneyAts(), 0, "MONEY", "NONE"), 1, rowIndex);

            rowIndex++;
            #endregion

            #region Bắt đầu tính thời gian (bắt đầu thanh toán)
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("START_TRANSACTION_AT"), 0, rowIndex);
            _tableContent.Controls.Add(CreateStartTransactionSetting("STRANS"), 1, rowIndex);

            rowIndex++;
            #endregion

            #region Hành động trước khi thanh toán
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("ACTION_BEFORE_TRANSACTION"), 0, rowIndex);
            _tableContent.Controls.Add(CreateStartTransactionSetting("STRANS"), 1, rowIndex);

            rowIndex++;
            #endregion


            #region Hiển thị hình ảnh vào lúc checkin
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("DISPLAY_CHECKIN_SNAPSHOT_IMAGE"), 0, rowIndex);
            _tableContent.Controls.Add(CreateStartTransactionSetting("STRANS"), 1, rowIndex);

            rowIndex++;
            #endregion

            // RowCount is taken from the styles added above, seven here, so it matches the rows
            // actually filled.
            _tableContent.RowCount = _tableContent.RowStyles.Count;
            _tableContent.Dock = DockStyle.Fill;

            Controls.Add(_tableContent);
        }

        /// <summary>
        /// An empty key yields empty text without a resource lookup.
        /// </summary>
        private SettingSubGroupTitleLabel CreateLabel(string iKey)
        {
            return new SettingSubGroupTitleLabel()
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(0, 3, 0, 0),
                Text = iKey.Length > 0 ? StringResources.Find(iKey) : ""
            };
        }

        /// <summary>
        /// The key name goes into Tag so the editor can be identified later. Of the two Margin
        /// assignments, the later one (5, 2, 2, 2) is the one that remains.
        /// </summary>
        private CustomTextBox CreateTextBox(string text, string name, bool isNumeric = false, bool isFloat = false)
        {
            var control = new CustomTextBox(true);
            control.Dock = DockStyle.Fill;
            control.Margin = new Padding(0);
            control.IsNumeric = isNumeric;
            control.IsFloat = isFloat;
            control.Margin = new Padding(5, 2, 2, 2);
            control.Tag = name;
            control.Text = text;

            return control;
        }

        /// <summary>
        /// Multi-select overload. Each selected value is matched against every item's Value with
        /// Equals, so the selection follows the order of selectedItems. A value matching several
        /// items adds each of them, and a repeated value adds its item again. A null selectedItems
        /// leaves the control's selection as it was.
        /// </summary>
        private CustomCombobox CreateCombobox<T>(List<ComboboxItem<T>> items, List<T> selectedItems, string name, string noneText = "NONE", string allText = null)
        {
            var control = new CustomCombobox();
            control.IsTransparent = true;
            control.Dock = DockStyle.Left;
            // Docked left with a fixed width: with DialogWidth 550 the combobox is 378 by 23
            // pixels.
            control.Size = new Size(DialogWidth - 172, ROW_HEIGHT);
            control.DataSource = items;

            // A null text keeps whatever default CustomCombobox has.
            if (noneText != null)
            {
                control.NoneText = noneText;
            }

            if (allText != null)
            {
                control.AllText = allText;
            }

            control.Margin = new Padding(0);
            control.IsMultiple = true;
            control.Tag = name;
            if (selectedItems != null)
            {
                var combobboxSelected = new List<ComboboxItem<T>>();
                foreach (var item1 in selectedItems)
                {
                    foreach (var item2 in items)
                    {
                        if (item1.Equals(item2.Value))
                        {
                            combobboxSelected.Add(item2);
                        }
                    }
                }

                control.SelectedItems = combobboxSelected;
            }

            return control;
        }

        /// <summary>
        /// Single-select overload: IsMultiple is not set here. An index of -1 skips setting
        /// SelectedIndex, leaving the control's own default.
        /// </summary>
        private CustomCombobox CreateCombobox<T>(List<ComboboxItem<T>> items, int selectedIndex, string name, string noneText = "NONE")
        {
            var control = new CustomCombobox();
            control.IsTransparent = true;
            control.Dock = DockStyle.Left;
            control.Size = new Size(DialogWidth - 172, ROW_HEIGHT);
            control.DataSource = items;
            if (noneText != null)
            {
                control.NoneText = noneText;
            }

            if (selectedIndex != -1) control.SelectedIndex = selectedIndex;

            control.Margin = new Padding(0);
            control.Tag = name;

            return control;
        }

        /// <summary>
        /// Creates the panel with an empty Value; the key is kept in Tag and the panel fills its
        /// cell.
        /// </summary>
        private StartTransactionSetting CreateStartTransactionSetting(string name)
        {
            return new StartTransactionSetting("")
            {
                Tag = name,
                Dock = DockStyle.Fill
            };
        }

        /// <summary>
        /// Keys are the strings "0" to "2", and they must match the strings returned by
        /// GetSelectedUserTypes to be preselected.
        /// </summary>
        private List<ComboboxItem<string>> GetUserTypes()
        {
            return new List<ComboboxItem<string>>()
            {
                new ComboboxItem<string>("0", "Khách vãng lai"),
                new ComboboxItem<string>("1", "Khách thân thiết"),
                new ComboboxItem<string>("2", "Nhân viên"),
            };
        }

        /// <summary>
        /// Returns every key from GetUserTypes, so all user types start selected.
        /// </summary>
        private List<string> GetSelectedUserTypes()
        {
            return new List<string>()
            {
                "0", "1", "2"
            };
        }

        private List<ComboboxItem<string>> GetVehicleTypes()
        {
            return new List<ComboboxItem<string>>()
            {
                new ComboboxItem<string>("0", "Ô tô"),
                new ComboboxItem<string>("1", "Đi bộ"),
                new ComboboxItem<string>("2", "Xe máy"),
            };
        }

        /// <summary>
        /// Returns every key from GetVehicleTypes, so all vehicle types start selected.
        /// </summary>
        private List<string> GetSelectedVehicleTypes()
        {
            return new List<string>()
            {
                "0", "1", "2"
            };
        }

        /// <summary>
        /// Values are the enum members cast to int. The last entry's text joins the IN and OUT
        /// resources with " + ".
        /// </summary>
        private List<ComboboxItem<int>> GetChargeMoneyAts()
        {
            return new List<ComboboxItem<int>>()
            {
                new ComboboxItem<int>((int)CHARGE_MONEY_AT_ENUM.NO_CHARGE_MONEY, StringResources.Find("NO_CHARGE_MONEY")),
                new ComboboxItem<int>((int)CHARGE_MONEY_AT_ENUM.IN, StringResources.Find("AT_IN")),
                new ComboboxItem<int>((int)CHARGE_MONEY_AT_ENUM.OUT, StringResources.Find("AT_OUT")),
                new ComboboxItem<int>((int)CHARGE_MONEY_AT_ENUM.IN_OUT, StringResources.Find("IN") + " + " + StringResources.Find("OUT")),
            };
        }

        public string DialogTitle
        {
            get { return StringResources.Find("LANE_SETTING"); }
        }

        /// <summary>
        /// Besides sizing the dialog, this width sets every combobox width through DialogWidth -
        /// 172.
        /// </summary>
        public int DialogWidth
        {
            get { return 550; }
        }

        public int DialogHeight
        {
            get { return 250; }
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
        /// Builds the form on opening; each call adds another table to this control.
        /// </summary>
        public void FormOpening()
        {
            RenderSettings();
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
        /// Disposes the container created in InitializeComponent before the base control releases
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Font-based auto scaling resizes the control with the system font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Cell editor: a padded panel with a three-dot button docked on its right edge. Value can
        /// be set only through the constructor.
        /// </summary>
        private class StartTransactionSetting : Panel
        {
            public string Value
            {
                get;
                private set;
            }

            public StartTransactionSetting(string value)
            {
                Value = value;
                Padding = new Padding(4, 2, 2, 2);
                Margin = new Padding(0);

                var threeDotLabel = new ThreeDotLabel();
                threeDotLabel.Dock = DockStyle.Right;

                threeDotLabel.Click += ThreeDot_Click;

                Controls.Add(threeDotLabel);
            }

            private void ThreeDot_Click(object sender, EventArgs e)
            {
            }
        }

        /// <summary>
        /// A 24-pixel-wide label that draws three dots and is darkened while the pointer is over
        /// it.
        /// </summary>
        private class ThreeDotLabel : Label
        {
            /// <summary>
            /// Hover state read by OnPaint. The enter and leave handlers change it and repaint only
            /// when it actually flips, avoiding redundant invalidations.
            /// </summary>
            private bool _isEnter = false;
            public ThreeDotLabel()
            {
                Margin = new Padding(0);
                AutoSize = false;
                Text = string.Empty;
                Width = 24;

                MouseEnter += ThreeDotLabel_MouseEnter;
                MouseLeave += ThreeDotLabel_MouseLeave;
            }

            private void ThreeDotLabel_MouseLeave(object sender, EventArgs e)
            {
                if (_isEnter)
                {
                    _isEnter = false;
                    Invalidate();
                }
            }

            private void ThreeDotLabel_MouseEnter(object sender, EventArgs e)
            {
                if (!_isEnter)
                {
                    _isEnter = true;
                    Invalidate();
                }
            }

            /// <summary>
            /// Paint order matters: the base background first, then the hover overlay, then the
            /// dots, so the dots stay visible over the darkened area.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (_isEnter)
                {
                    // Black at alpha 100 out of 255 covers the whole label, giving a partial
                    // darkening rather than an opaque fill.
                    using (Brush br = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                        e.Graphics.FillRectangle(br, new Rectangle(0, 0, Width, Height));
                }

                // Three 3-by-3 dots at x 5, 10 and 15 and y 8, drawn with the current style's
                // brush so they follow style changes.
                e.Graphics.FillEllipse(StyleManager.CurrentStyle.ControlBrushColor, new Rectangle(5, 8, 3, 3));
                e.Graphics.FillEllipse(StyleManager.CurrentStyle.ControlBrushColor, new Rectangle(10, 8, 3, 3));
                e.Graphics.FillEllipse(StyleManager.CurrentStyle.ControlBrushColor, new Rectangle(15, 8, 3, 3));
            }
        }
    }
}
