/*
 * Builds the settings dialog body for one parking display channel: a name field, a display-content
 * selector, and a settings area whose rows are rebuilt each time the selected content type
 * changes. The host dialog assigns Dialog, then calls FormOpening to build the layout and
 * FormShown to focus the name. At the end it calls SaveClicked, or CancelClicked or CloseClicked.
 * Every editor carries its setting key in Tag. The builders prefill from the working model's Value
 * dictionary, and HandleSave reads back each control whose Tag equals a ParkingChannelConst value.
 * The nested InfoContentGridTableLayout edits a row or column size list and serializes it to JSON.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Implements the dialog-content contracts. The host reads DialogTitle and the sizes, assigns
    /// Dialog and drives the lifecycle methods in the region at the bottom. Callers read
    /// ParkingChannelInfo afterwards to get the edited model.
    /// </summary>
    public class ChannelSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction, IShownDialog
    {
        /// <summary>
        /// Working model taken from Clone in the constructor. Every builder reads prefill values
        /// from its Value dictionary, and HandleSave writes into it. CancelClicked and CloseClicked
        /// set it to null, so a null ParkingChannelInfo tells the caller the edit was abandoned.
        /// </summary>
        private ParkingChannelInfoModel _parkingChannelInfo;
        public ParkingChannelInfoModel ParkingChannelInfo {
            get {
                return _parkingChannelInfo;
            }
        }
        /// <summary>
        /// _tableLayout is the control's root grid, holding the name, the content selector and the
        /// settings area. _settingTableLayout is the inner grid that
        /// UpdateWhenDisplayContentChanged clears and refills for each content type.
        /// </summary>
        private TableLayoutPanel _tableLayout;
        private TableLayoutPanel _settingTableLayout;

        //global button
        private CustomButton _defaultInfoSettingButton;

        /// <summary>
        /// Layout sizes in pixels. PADDING_WIDTH is also the height of the first and last padding
        /// rows, and PADDING_HEIGHT separates field rows. LABEL_WIDTH is both the label column
        /// width and a term in the combobox width formulas of CreateCombobox.
        /// </summary>
        private const float PADDING_WIDTH = 10f;
        private const float PADDING_HEIGHT = 7f;
        private const float ROW_HEIGHT = 23f;
        private const float LABEL_WIDTH = 180f;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only sets docking, takes the clone and runs base setup. No child controls exist until
        /// FormOpening calls InitializeAll, because building them needs _dialog, which only the
        /// Dialog setter provides.
        /// </summary>
        public ChannelSettingUserControl(ParkingChannelInfoModel parkingChannelInfo)
        {
            Dock = DockStyle.Fill;
            // All edits go to the object returned by Clone; the parameter itself is never written.
            _parkingChannelInfo = parkingChannelInfo.Clone();
            InitializeComponent();
        }

        //////Initializes//////
        private void InitializeAll()
        {
            // Order matters. InitializeTableLayout creates both grids that RenderGUI fills, and
            // RenderGUI creates _defaultInfoSettingButton before UpdateWhenDisplayContentChanged
            // shows or hides it. RenderGUI and SetButtonActions both call into _dialog, so Dialog
            // must be set first.
            InitializeTableLayout();
            RenderGUI();
            SetButtonActions();
        }
        private void SetButtonActions()
        {
            _dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            _dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
        }
        private void InitializeTableLayout()
        {
            _tableLayout = new TableLayoutPanel();
            _tableLayout.Dock = DockStyle.Fill;
            // Only the root grid joins Controls here. _settingTableLayout stays detached until
            // RenderDisplayContentSetting places it inside a bordered holder panel.
            Controls.Add(_tableLayout);
            _settingTableLayout = new TableLayoutPanel();
            _settingTableLayout.Dock = DockStyle.Fill;
        }
        private void RenderGUI()
        {
            // Five columns: a 10px margin, a 180px label column (1), a 10px gap, the fill input
            // column (3) and a 10px margin. Rows end up as 0 padding 10, 1 name 23, 2 gap 7, 3
            // content selector 23, 4 spacer 14, 5 settings area at 100% and 6 padding 10. rowIndex
            // starts at 1 because row 0 is the top padding.
            _tableLayout.RowStyles.Clear();
            _tableLayout.ColumnStyles.Clear();
            _tableLayout.ColumnCount = 5;
            int rowIndex = 1;

            //columns
            _tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));
            _tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, LABEL_WIDTH));
            _tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));
            _tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));

            //rows
            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            //name
            _tableLayout.Controls.Add(CreateLabel(StringResources.Find("NAME") + " (*)"), 1, rowIndex);
            // The text box is tagged NAME, and FindControlByName, FormShown and HandleSave all
            // locate it by that tag. The GetValue text passed here is replaced inside
            // CreateTextBox when Value holds a non-null NAME entry.
            _tableLayout.Controls.Add(CreateTextBox("NAME", _parkingChannelInfo.GetValue<string>("NAME", "").ToString()), 3, rowIndex);
            rowIndex++;

            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            ////display content
            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableLayout.Controls.Add(CreateLabel("DISPLAY_CONTENT"), 1, rowIndex);
            // The panel and the combobox inside it share the tag display_content_cbb.
            // FindControlByName therefore matches the panel, descends into it and returns the
            // combobox. The default-design button and the combobox both dock left inside this
            // panel.
            var dspContentPanel = CreatePanel("display_content_cbb");
            dspContentPanel.Margin = new Padding(0);
            dspContentPanel.Padding = new Padding(3, 0, 0, 0);
            _defaultInfoSettingButton = CreateDefaultButton();
            dspContentPanel.Controls.Add(_defaultInfoSettingButton);
            // The initial index comes from the model's Type through
            // GetDisplayContentSelectedIndex. CreateCombobox overrides it only if Value has a
            // display_content_cbb entry matching an item.
            var displayContentCbb = CreateCombobox(GetDisplayContents(), "display_content_cbb", GetDisplayContentSelectedIndex());
            dspContentPanel.Controls.Add(displayContentCbb);
            _tableLayout.Controls.Add(dspContentPanel, 3, rowIndex);
            // The handler is attached after CreateCombobox has set SelectedIndex, so the initial
            // selection does not trigger a rebuild. RenderDisplayContentSetting below performs the
            // first build itself.
            displayContentCbb.SelectedIndexChanged += DisplayContentCbb_SelectedIndexChanged;

            rowIndex++;
            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 14));
            rowIndex++;

            //setting panel
            RenderDisplayContentSetting(rowIndex);

            //last padding
            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            // RowCount is derived from the number of styles added, 7 here, so adding a row only
            // needs one more RowStyle before this line.
            _tableLayout.RowCount = _tableLayout.RowStyles.Count;
        }
        private void RenderDisplayContentSetting(int rowIndex)
        {
            // The holder's 1px padding over a ControlForeColor2 background, with the inner grid in
            // DialogContentColor filling it, leaves a one-pixel colored frame around the settings
            // area. The holder spans columns 1 to 3 of the 100% row.
            var holder = new Panel();
            holder.Padding = new Padding(1);
            holder.BackColor = StyleManager.CurrentStyle.ControlForeColor2;
            holder.Dock = DockStyle.Fill;
            holder.Controls.Add(_settingTableLayout);
            _tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            _tableLayout.Controls.Add(holder, 1, rowIndex);
            _tableLayout.SetColumnSpan(holder, 3);
            _settingTableLayout.Margin = new Padding(0);
            _settingTableLayout.BackColor = StyleManager.CurrentStyle.DialogContentColor;
            // Inner grid columns are a 10px margin, label column 1, a 5px gap, the fill input
            // column 3 and a 10px margin. Label column 1 starts at 165px and is set to 165 or 80
            // per content type. Column styles are added once here; only rows are rebuilt later.
            _settingTableLayout.ColumnCount = 5;

            _settingTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 165));
            _settingTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5));
            _settingTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _settingTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));

            UpdateWhenDisplayContentChanged();
        }
        private void UpdateWhenDisplayContentChanged()
        {
            // Rebuilds the settings area from scratch for the current Type. Controls, row styles
            // and RowCount are reset before a renderer adds its rows, so switching types never
            // leaves the previous type's editors behind. The default-design button is hidden here,
            // and only the INFO renderer shows it again.
            _settingTableLayout.Controls.Clear();
            _settingTableLayout.RowStyles.Clear();
            _settingTableLayout.RowCount = 0;

            _defaultInfoSettingButton.Visible = false;
            var nameControl = FindControlByName("NAME");
            if(nameControl != null)
            {
                // The name box is disabled while the type is INFO and enabled for every other
                // type. HandleSave still reads and stores its text either way.
                nameControl.Enabled = _parkingChannelInfo.Type != (byte)PARKING_TYPE_ENUM.INFO;
            }
            // Each branch also resizes the dialog: NONE to 500x155, CAMERA to 500x290, IMAGE to
            // 500x220 and INFO to 800x620. A Type that matches no case leaves the settings area
            // empty and the dialog size unchanged.
            switch (_parkingChannelInfo.Type)
            {
                case (byte)PARKING_TYPE_ENUM.NONE:
                    //no setting
                    _dialog.UpdateSize(DialogWidth, 155);
                    break;
                case (byte)PARKING_TYPE_ENUM.CAMERA:
                    RenderDisplayContentCameraSetting();
                    break;
                case (byte)PARKING_TYPE_ENUM.IMAGE:
                    RenderDisplayContentImageSetting();
                    break;
                case (byte)PARKING_TYPE_ENUM.INFO:
                    RenderDisplayContentInfoSetting();
                    break;
            }
        }
        private void RenderDisplayContentCameraSetting()
        {
            // Rows built are 0 padding 10, 1 camera 23, 2 gap 7, 3 snapshot 26, 4 gap 7, 5
            // snapshot location 23, 6 gap 7 and 7 padding 10, giving RowCount 8.
            _dialog.UpdateSize(DialogWidth, 290);
            _settingTableLayout.ColumnStyles[1].Width = 165;
            int rowIndex = 1;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _settingTableLayout.Controls.Add(CreateLabel("CAMERA"), 1, rowIndex);
            // Default index -1 with NoneText NONE leaves nothing chosen when Value has no CAMERA
            // entry or its value matches no camera id item.
            _settingTableLayout.Controls.Add(CreateCombobox(CameraSettingViewModel.Instance.GetCameraIdComboboxItems(), "CAMERA", -1, "NONE"), 3, rowIndex);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26));
            _settingTableLayout.Controls.Add(CreateLabel("SNAPSHOT"), 1, rowIndex);
            // The checkbox is tagged SNAPHOST, and its handler enables the SNAPHOST_DSP combobox.
            // These tags are matched as exact strings by the lookups and by HandleSave, so they
            // must keep this spelling.
            _settingTableLayout.Controls.Add(CreateCheckBox(StringResources.Find("SNAPSHOT_DESC"), "SNAPHOST", false, HandleSnaphostCheckChanged), 3, rowIndex);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _settingTableLayout.Controls.Add(CreateLabel("SNAPSHOT_DISPLAY_LOC"), 1, rowIndex);
            // The items are the channels returned by GetChannels. A stored SNAPHOST_DSP id selects
            // the matching item; otherwise index 0 is selected.
            var snapshotCbb = CreateCombobox(GetChannels(), "SNAPHOST_DSP");
            // The checkbox must already be in _settingTableLayout for this lookup, because
            // FindSettingControlByName searches only that grid's direct children. The combobox
            // starts enabled only when the stored check state is on.
            snapshotCbb.Enabled = (FindSettingControlByName("SNAPHOST") as CheckBox).Checked;
            _settingTableLayout.Controls.Add(snapshotCbb, 3, rowIndex);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.RowCount = _settingTableLayout.RowStyles.Count;
        }
        private void RenderDisplayContentImageSetting()
        {
            // Rows are 0 padding 10, 1 display image time 23, 2 gap 7 and 3 padding 10, so
            // RowCount is 4.
            _dialog.UpdateSize(DialogWidth, 220);
            _settingTableLayout.ColumnStyles[1].Width = 165;
            int rowIndex = 1;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));

            // The holder panel and the text box inside it are both tagged DSP_IMG_TIME.
            // FindSettingControlsByName descends into the panel and collects the text box, while
            // the untagged label is ignored.
            var holder = CreatePanel("DSP_IMG_TIME");
            var dspImgTimeLbl = CreateLabel("DISPLAY_IMAGE_TIME");
            dspImgTimeLbl.Dock = DockStyle.Left;
            dspImgTimeLbl.AutoSize = true;
            dspImgTimeLbl.Padding = new Padding(0, 3, 5, 0);
            // The default 10 is used only when Value has no non-null DSP_IMG_TIME entry.
            // HandleSave rejects a negative number here for IMAGE channels.
            var dspImgTimeTextBox = CreateTextBox("DSP_IMG_TIME", "10", true);
            // The fill-docked text box is added before the left-docked label. WinForms docks
            // children starting from the last one added, so the label takes its width at the left
            // first and the text box fills the rest.
            holder.Controls.Add(dspImgTimeTextBox);
            holder.Controls.Add(dspImgTimeLbl);
            _settingTableLayout.Controls.Add(holder, 1, rowIndex);
            _settingTableLayout.SetColumnSpan(holder, 3);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.RowCount = _settingTableLayout.RowStyles.Count;
        }
        private void RenderDisplayContentInfoSetting()
        {
            // The dialog grows by 300px to 800 wide and to 620 high to fit the two grid editors,
            // and the label column shrinks to 80px. Rows are padding 10, display time 23, gap 7,
            // height 23, gap 7, ROW editor 184 (ROW_HEIGHT * 8), gap 7, COLUMN editor 184, gap 7
            // and padding 10. RowCount becomes 10.
            _dialog.UpdateSize(DialogWidth + 300, 620);           
            _defaultInfoSettingButton.Visible = true;
            _settingTableLayout.ColumnStyles[1].Width = 80;
            int rowIndex = 1;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));

            var holder = CreatePanel("DISP_TIME");
            var dispTimeLbl = CreateLabel("DISPLAY_TIME");
            dispTimeLbl.Dock = DockStyle.Left;
            dispTimeLbl.AutoSize = true;
            dispTimeLbl.Padding = new Padding(0, 3, 10, 0);
            // Same holder pattern as the IMAGE time row: the panel and the text box share the
            // DISP_TIME tag, and the text box is added first so the label docks left of it.
            var dispTimeTextBox = CreateTextBox("DISP_TIME", "10", true);
            holder.Controls.Add(dispTimeTextBox);
            holder.Controls.Add(dispTimeLbl);
            _settingTableLayout.Controls.Add(holder, 1, rowIndex);
            _settingTableLayout.SetColumnSpan(holder, 3);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _settingTableLayout.Controls.Add(CreateLabel("HEIGHT"), 1, rowIndex);
            // The tag HEI is the key this number is read from and stored under. It defaults to 0.
            _settingTableLayout.Controls.Add(CreateTextBox("HEI", "0", true), 3, rowIndex);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT * 8));
            _settingTableLayout.Controls.Add(CreateLabel("ROW"), 1, rowIndex);
            // The grid editors are tagged ROW and COL. Their Value yields the JSON list that
            // HandleSave stores under those keys when the keys are among the ParkingChannelConst
            // values.
            _settingTableLayout.Controls.Add(CreateTableLayout("ROW"), 3, rowIndex);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT * 8));
            _settingTableLayout.Controls.Add(CreateLabel("COLUMN"), 1, rowIndex);
            _settingTableLayout.Controls.Add(CreateTableLayout("COL"), 3, rowIndex);
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex++;

            _settingTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _settingTableLayout.RowCount = _settingTableLayout.RowStyles.Count;
        }

        //////Handles//////
        private Control FindSettingControlByName(string name)
        {
            // Searches only the direct children of _settingTableLayout by Tag text and returns the
            // first match or null. Controls nested in tagged panels, such as the DSP_IMG_TIME text
            // box, are not reached.
            foreach (Control c in _settingTableLayout.Controls)
            {
                if(c.Tag != null && c.Tag.ToString() == name)
                {
                    return c;
                }
            }
            return null;
        }
        /// <summary>
        /// Collects every control under parentControl whose Tag text is in names. A matching plain
        /// Panel is not returned; the search recurses into it with its own tag as the only name, so
        /// a holder tagged DSP_IMG_TIME yields its inner text box. InfoContentGridTableLayout
        /// derives from TableLayoutPanel, which is a Panel, so it is excluded from the descent and
        /// returned whole for its JSON Value.
        /// </summary>
        private List<Control> FindSettingControlsByName(List<string> names, Control parentControl)
        {
            List<Control> controls = new List<Control>();
            foreach (Control c in parentControl.Controls)
            {
                if (c.Tag != null && names.Contains(c.Tag.ToString()))
                {
                    if (c is Panel && !(c is InfoContentGridTableLayout)) //if eq, get content
                    {
                        var subNames = new List<string>();
                        subNames.Add(c.Tag.ToString());
                        var subMatchControls = FindSettingControlsByName(subNames, c);
                        controls.AddRange(subMatchControls);
                    }
                    else
                    {
                        controls.Add(c);
                    }
                }
            }
            return controls;
        }
        /// <summary>
        /// Looks up by Tag among the root grid's direct children, or among rootControl's when one
        /// is given. A matching Panel is searched again with the same name, so display_content_cbb
        /// resolves to the combobox in its panel. The first tag match decides the result: if that
        /// panel holds no matching child, the result is null even when later siblings match.
        /// </summary>
        private Control FindControlByName(string name, Control rootControl=null)
        {
            foreach (Control c in rootControl == null ? _tableLayout.Controls : rootControl.Controls)
            {
                if (c.Tag != null && c.Tag.ToString() == name)
                {
                    if(c is Panel)
                        return FindControlByName(name, c);
                    else
                        return c;
                }
            }
            return null;
        }

        private Panel CreatePanel(string name)
        {
            return new Panel()
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Tag = name
            };
        }
        /// <summary>
        /// Text receives iKey as given. Callers pass either a resource key or text already returned
        /// by StringResources.Find.
        /// </summary>
        private SettingSubGroupTitleLabel CreateLabel(string iKey)
        {
            return new SettingSubGroupTitleLabel()
            {
                Dock = DockStyle.Fill,
                Text = iKey,
                Padding = new Padding(0, 3, 0, 0)
            };
        }
        /// <summary>
        /// A non-null stored value under name replaces the text argument through ToString, so an
        /// int 20 shows as 20. The name becomes the Tag used by the lookups and by HandleSave.
        /// </summary>
        private CustomTextBox CreateTextBox(string name, string text="", bool isNumeric = false)
        {
            var textBox = new CustomTextBox() { Dock = DockStyle.Fill };
            if (_parkingChannelInfo.Value.ContainsKey(name) && _parkingChannelInfo.Value[name] != null)
            {
                text = _parkingChannelInfo.Value[name].ToString();
            }
            textBox.Text = text;
            textBox.IsNumeric = isNumeric;
            textBox.Tag = name;
            return textBox;
        }
        private CheckBox CreateCheckBox(string text, string name, bool isChecked = false, Action<bool> checkChanged=null)
        {
            var checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.Dock = DockStyle.Fill;
            if (_parkingChannelInfo.Value.ContainsKey(name) && _parkingChannelInfo.Value[name] != null)
            {
                // A stored value counts as checked only if its ToString, lowercased, is exactly
                // true. That covers a bool true (True) and the string true; anything else, such as
                // 1, unchecks the box.
                isChecked = _parkingChannelInfo.Value[name].ToString().ToLower() == "true";
            }
            checkBox.Checked = isChecked;
            checkBox.ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            checkBox.Tag = name;
            if(checkChanged != null)
            {
                // The callback receives the new Checked state after every change, whether made by
                // the user or by code.
                checkBox.CheckedChanged += (sender, e) => { checkChanged(checkBox.Checked); };
            }
            return checkBox;
        }
        /// <summary>
        /// The width is 500 - 10 - 180 - 40 = 270px. When Value holds a non-null entry under
        /// controlName, the first item whose Value.ToString equals the stored value's ToString is
        /// selected, so a stored int still matches a UInt16 item. Otherwise the caller's
        /// selectedIndex is used, where -1 means nothing is selected.
        /// </summary>
        private CustomCombobox CreateCombobox<T>(List<ComboboxItem<T>> items, string controlName, int selectedIndex=0, string noneText=null)
        {
            var combobox = new CustomCombobox();
            combobox.Dock = DockStyle.Left;
            combobox.Size = new Size((int)(DialogWidth - PADDING_WIDTH - LABEL_WIDTH - 40), 23);
            combobox.DataSource = items;
            if (noneText != null)
                combobox.NoneText = noneText;
            combobox.Margin = new Padding(3, 1, 3, 0);
            if (_parkingChannelInfo.Value.ContainsKey(controlName) && _parkingChannelInfo.Value[controlName] != null)
            {
                int i = 0;
                foreach (var item in items)
                {
                    if (item.Value.ToString() == _parkingChannelInfo.Value[controlName].ToString())
                    {
                        selectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
            combobox.SelectedIndex = selectedIndex;
            combobox.Tag = controlName;
            return combobox;
        }
        /// <summary>
        /// Same as the overload above, but 310px wide (500 - 10 - 180), and it forwards the newly
        /// selected item to selectedIndexChanged. The handler is attached after SelectedIndex is
        /// set, so the initial selection is not reported.
        /// </summary>
        private CustomCombobox CreateCombobox<T>(List<ComboboxItem<T>> items, string controlName, Action<object> selectedIndexChanged, int selectedIndex=0, string noneText = null)
        {
            var combobox = new CustomCombobox();
            combobox.Dock = DockStyle.Left;
            combobox.Size = new Size((int)(DialogWidth - PADDING_WIDTH - LABEL_WIDTH), 23);
            combobox.DataSource = items;
            if (noneText != null)
                combobox.NoneText = noneText;
            combobox.Margin = new Padding(3, 1, 3, 0);
            if (_parkingChannelInfo.Value.ContainsKey(controlName) && _parkingChannelInfo.Value[controlName] != null)
            {
                int i = 0;
                foreach (var item in items)
                {
                    if (item.Value.ToString() == _parkingChannelInfo.Value[controlName].ToString())
                    {
                        selectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
            combobox.SelectedIndex = selectedIndex;
            combobox.Tag = controlName;
            combobox.SelectedIndexChanged += (sender, e) => { selectedIndexChanged(combobox.SelectedItem); };
            return combobox;
        }
        /// <summary>
        /// A non-null stored string under name replaces the empty default. The editor parses it as
        /// a JSON list and falls back to an empty list on anything it cannot parse.
        /// </summary>
        private InfoContentGridTableLayout CreateTableLayout(string name, string value="")
        {
            if (_parkingChannelInfo.Value.ContainsKey(name) && _parkingChannelInfo.Value[name] != null)
            {                
                value = _parkingChannelInfo.Value[name].ToString();
            }

            return new InfoContentGridTableLayout(value, name)
            {
                Dock = DockStyle.Fill,                
                Tag = name
            };
        }
        private CustomButton CreateDefaultButton()
        {
            // The button is visible only while the INFO type is selected, because
            // UpdateWhenDisplayContentChanged hides it and only the INFO renderer shows it again.
            var button = new CustomButton() { Text = StringResources.Find("DEFAULT_DESIGN_SETTING"), Dock = DockStyle.Left, ButtonStyle = ButtonStyle.SUCCESS, AutoSize = true };
            button.Click += DefaultButton_Click;
            return button;
        }
        private void DefaultButton_Click(object sender, EventArgs e)
        {
            // On confirmation the whole Value dictionary is replaced, dropping every earlier
            // setting. It is refilled with a preset for the info layout: ROW and COL size lists,
            // DISP_TIME 20, NAME Info and INFO_CTRS. Type is not touched, and HandleSave is not
            // called on this path.
            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DEFAULT_DESIGN_SETTING_CONFIRM")))
            {
                _parkingChannelInfo.Value = new Dictionary<string, object>();
                // The entries use the Index, SType and Value format that
                // InfoContentGridTableLayout reads, where SType holds a SizeType number (1
                // Absolute, 2 Percent). Here Index 1 to 5 are 20% rows and Index 6 is a 30px row.
                _parkingChannelInfo.Value.Add("ROW", "[{\"Index\":1,\"SType\":2,\"Value\":20},{\"Index\":2,\"SType\":2,\"Value\":20},{\"Index\":3,\"SType\":2,\"Value\":20},{\"Index\":4,\"SType\":2,\"Value\":20},{\"Index\":5,\"SType\":2,\"Value\":20},{\"Index\":6,\"SType\":1,\"Value\":30}]");
                // The COL entries with Index 4 and 5 take this pixel width: 10 when the main form
                // is wider than 1700px, else 2. A 1920px-wide form gives Value 10. In the same
                // list, Index 1 and 2 are 50% columns and Index 3, 6, 7 and 8 are 56px columns.
                int customerImageSize = Base.Global.mainForm.FormControl.Width > 1700 ? 10 : 2;
                _parkingChannelInfo.Value.Add("COL", "[{\"Index\":4,\"SType\":1,\"Value\":"+customerImageSize+"},{\"Index\":1,\"SType\":2,\"Value\":50},{\"Index\":2,\"SType\":2,\"Value\":50},{\"Index\":3,\"SType\":1,\"Value\":56},{\"Index\":6,\"SType\":1,\"Value\":56},{\"Index\":7,\"SType\":1,\"Value\":56},{\"Index\":8,\"SType\":1,\"Value\":56},{\"Index\":5,\"SType\":1,\"Value\":"+ customerImageSize + "}]");
                _parkingChannelInfo.Value.Add("DISP_TIME", 20);
                _parkingChannelInfo.Value.Add("NAME", "Info");
                // INFO_CTRS is a JSON list of cell placements, each with Row, Col, RowSpan,
                // ColSpan and Type, plus a Value object of display options.
                _parkingChannelInfo.Value.Add("INFO_CTRS", "[{\"Row\":1,\"Col\":1,\"RowSpan\":1,\"ColSpan\":1,\"Type\":100,\"Value\":{\"CTN\":\"Tên khách hàng\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"customer_icon.png\"}},{\"Row\":1,\"Col\":2,\"RowSpan\":1,\"ColSpan\":1,\"Type\":104,\"Value\":{\"CTN\":\"Biển số xe\",\"TAL\":0,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"car_3_icon.png\",\"EDPL\":true,\"CAL\":64}},{\"Row\":2,\"Col\":1,\"RowSpan\":1,\"ColSpan\":1,\"Type\":101,\"Value\":{\"CTN\":\"Mã khách hàng\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"1\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"id_green_icon.png\",\"CAL\":16}},{\"Row\":2,\"Col\":2,\"RowSpan\":1,\"ColSpan\":1,\"Type\":106,\"Value\":{\"CTN\":\"Thời gian\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"clock_icon.png\"}},{\"Row\":3,\"Col\":1,\"RowSpan\":1,\"ColSpan\":1,\"Type\":102,\"Value\":{\"CTN\":\"Loại khách hàng\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"customer_type_icon.png\",\"CAL\":16}},{\"Row\":3,\"Col\":2,\"RowSpan\":1,\"ColSpan\":1,\"Type\":107,\"Value\":{\"CTN\":\"Giá vé\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"12\",\"FFST\":\"1,4\",\"TC\":\"\\\"227, 217, 23\\\"\",\"ICON\":\"money_icon.png\",\"UNIT\":\"đ\",\"CAL\":16}},{\"Row\":4,\"Col\":1,\"RowSpan\":1,\"ColSpan\":1,\"Type\":103,\"Value\":{\"CTN\":\"Phương thức xác thực\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"auth_icon.png\"}},{\"Row\":4,\"Col\":2,\"RowSpan\":1,\"ColSpan\":1,\"Type\":108,\"Value\":{\"CTN\":\"Mã thẻ\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"card_2_icon.png\",\"CAL\":16}},{\"Row\":1,\"Col\":3,\"RowSpan\":1,\"ColSpan\":4,\"Type\":1,\"Value\":{\"CTN\":\"Hình biển số\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"\",\"EDPL\":true,\"CAL\":32}},{\"Row\":2,\"Col\":3,\"RowSpan\":3,\"ColSpan\":4,\"Type\":105,\"Value\":{\"CTN\":\"Tên người dùng vào\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"customer_blue_icon.png\",\"CAL\":16,\"IMGS\":3}},{\"Row\":3,\"Col\":3,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"Giới tính\",\"TAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"\"}},{\"Row\":4,\"Col\":3,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"\",\"DOCK\":0,\"BGCL\":\"\\\"31, 118, 175\\\"\",\"ICON\":\"barrier_open_lane_icon.png\",\"BRCL\":\"\\\"31, 118, 175\\\"\",\"ICONW\":36,\"ICONH\":36,\"ICONALG\":16,\"CAL\":16}},{\"Row\":1,\"Col\":4,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":1,\"Col\":5,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":2,\"Col\":4,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":2,\"Col\":5,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":3,\"Col\":4,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":3,\"Col\":5,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":4,\"Col\":4,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":4,\"Col\":5,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":5,\"Col\":4,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":5,\"Col\":1,\"RowSpan\":1,\"ColSpan\":1,\"Type\":109,\"Value\":{\"CTN\":\"Phòng ban\",\"CAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"favorite_view.png\"}},{\"Row\":5,\"Col\":3,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":5,\"Col\":2,\"RowSpan\":1,\"ColSpan\":1,\"Type\":110,\"Value\":{\"CTN\":\"Chức vụ\",\"CAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"list_icon.png\"}},{\"Row\":5,\"Col\":5,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":6,\"Col\":4,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":6,\"Col\":1,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"Phòng ban\",\"CAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"favorite_view.png\"}},{\"Row\":6,\"Col\":3,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"\",\"CAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"barrier_open_lane_icon.png\",\"ICONW\":20,\"ICONH\":20,\"ICONALG\":32,\"DOCK\":0,\"BGCL\":\"\\\"31, 118, 175\\\"\"}},{\"Row\":6,\"Col\":2,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"Chức vụ\",\"CAL\":16,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"bookmark_sidebar_icon.png\"}},{\"Row\":6,\"Col\":5,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":5,\"Col\":6,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":1,\"Col\":6,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"Hình xe vào\",\"CAL\":32,\"FFA\":\"Microsoft Sans Serif\",\"FFS\":\"9,5\",\"FFST\":\"0\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"\"}},{\"Row\":2,\"Col\":6,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"IMGS\":3}},{\"Row\":3,\"Col\":6,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":4,\"Col\":6,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":6,\"Col\":6,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":1,\"Col\":7,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":1,\"Col\":8,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":2,\"Col\":7,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":2,\"Col\":8,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":3,\"Col\":7,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":3,\"Col\":8,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":4,\"Col\":7,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":4,\"Col\":8,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":6,\"Col\":7,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{}},{\"Row\":6,\"Col\":8,\"RowSpan\":1,\"ColSpan\":1,\"Type\":0,\"Value\":{\"CTN\":\"\",\"ICONW\":36,\"ICONH\":36,\"BRCL\":\"\\\"31, 118, 175\\\"\",\"ICON\":\"barrier_open_lane_icon.png\"}},{\"Row\":5,\"Col\":7,\"RowSpan\":2,\"ColSpan\":1,\"Type\":502,\"Value\":{\"CTN\":\"In hđ\",\"ICONW\":36,\"ICONH\":36,\"BRCL\":\"\\\"31, 118, 175\\\"\",\"BGCL\":\"\\\"29, 39, 46\\\"\",\"TC\":\"\\\"210, 210, 210\\\"\",\"ICON\":\"print_invoice_icon.png\"}},{\"Row\":5,\"Col\":8,\"RowSpan\":2,\"ColSpan\":1,\"Type\":501,\"Value\":{\"CTN\":\"Xả làn\",\"ICONW\":36,\"ICONH\":36,\"BRCL\":\"\\\"31, 118, 175\\\"\",\"ICON\":\"barrier_open_lane_icon.png\",\"BGCL\":\"\\\"29, 39, 46\\\"\",\"TC\":\"\\\"243, 243, 245\\\"\"}}]");
                // Closes the dialog directly once the preset is in the working model.
                _dialog.Close();
            }
        }

        /// <summary>
        /// Item values 0, 3, 4 and 5 are compared with the channel Type as bytes, both when picking
        /// the initial index and when a selection writes Type back.
        /// </summary>
        private List<ComboboxItem<int>> GetDisplayContents()
        {
            return new List<ComboboxItem<int>>
            {
                new ComboboxItem<int>(0, StringResources.Find("NONE")),
                new ComboboxItem<int>(3, StringResources.Find("CAMERA")),
                new ComboboxItem<int>(4, StringResources.Find("IMAGE")),
                new ComboboxItem<int>(5, StringResources.Find("INOUT_INFO"))
            };
        }
        /// <summary>
        /// Returns the position of the item whose value equals Type, so Type 4 gives index 2. Any
        /// other Type falls back to index 0, the NONE item.
        /// </summary>
        private int GetDisplayContentSelectedIndex()
        {
            var dcs = GetDisplayContents();
            for (int i = 0; i < dcs.Count; i++)
            {
                if ((byte)dcs[i].Value == _parkingChannelInfo.Type)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Lists each channel from the shared parking setting except header, empty and info ones,
        /// keyed by Id. The label is the channel NAME, followed by its lane header's NAME in
        /// parentheses when FindLaneHeader returns one, for example Gate 1 (Lane A). Without a
        /// header the label is the name alone.
        /// </summary>
        private List<ComboboxItem<UInt16>> GetChannels()
        {
            var items = new List<ComboboxItem<UInt16>>();
            foreach (var ch in ParkingSettingViewModel.Instance.Setting.ParkingChannelInfos)
            {
                if (ch.Type != (byte)PARKING_TYPE_ENUM.HEADER 
                    && ch.Type != (byte)PARKING_TYPE_ENUM.EMPTY
                    && ch.Type != (byte)PARKING_TYPE_ENUM.INFO)
                {
                    var laneHeader = ParkingSettingViewModel.Instance.FindLaneHeader(ch.LaneId);
                    items.Add(new ComboboxItem<UInt16>(ch.Id, ch.GetValue<string>("NAME", "").ToString() + (laneHeader == null? "" : " ("+ laneHeader.GetValue<string>("NAME", "") + ")")));
                }
            }
            return items;
        }

        /// <summary>
        /// Wired only to the SNAPHOST checkbox, which exists only together with the SNAPHOST_DSP
        /// combobox in the camera layout, so this lookup finds it.
        /// </summary>
        private void HandleSnaphostCheckChanged(bool isChecked)
        {
            FindSettingControlByName("SNAPHOST_DSP").Enabled = isChecked;
        }

        /// <summary>
        /// Writes the chosen item's value into Type at once and rebuilds the settings area, so the
        /// renderers and the name-box enablement follow the live selection. A null or non-int item
        /// is ignored.
        /// </summary>
        private void DisplayContentCbb_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as CustomCombobox;
            if (cb.SelectedItem == null)
                return;
            var item = cb.SelectedItem as ComboboxItem<int>;
            if (item == null)
                return;
            _parkingChannelInfo.Type = (byte)item.Value;
            UpdateWhenDisplayContentChanged();
        }
      
        /// <summary>
        /// Returns public static fields of type, including inherited ones through FlattenHierarchy,
        /// and keeps only const fields. IsLiteral is true for const fields and IsInitOnly for
        /// static readonly ones, so static readonly fields are left out.
        /// </summary>
        private FieldInfo[] GetConstants(Type type)
        {
            ArrayList consts = new ArrayList();
            FieldInfo[] fieldInfos = type.GetFields(BindingFlags.Public |
                 BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo fi in fieldInfos)
            {
                if (fi.IsLiteral && !fi.IsInitOnly)
                    consts.Add(fi);
            }
            return (FieldInfo[])consts.ToArray(typeof(FieldInfo));
        }
        /// <summary>
        /// Turns each ParkingChannelConst constant into the text of its value. These values form
        /// the set of Tag names HandleSave persists, so an editor whose tag is not among them is
        /// shown but never saved.
        /// </summary>
        private List<string> GetParkingConstNames()
        {
            var nameList = new List<string>();
            foreach (var field in GetConstants(typeof(ParkingChannelConst)))
            {
                var value = field.GetValue(field).ToString();
                nameList.Add(value);
            }
            return nameList;
        }

        /// <summary>
        /// Maps an editor to the value stored in the model. The grid editor gives its JSON string,
        /// a single-select combobox its selected UInt16, int or string value, and a checkbox its
        /// bool. A numeric text box gives its trimmed text as an int, or 0 when unparsable (blank,
        /// 12a); other text boxes give trimmed text. Anything else yields null, including a
        /// multi-select or empty combobox and other item types.
        /// </summary>
        private object GetControlValue(Control control)
        {
            if (control is InfoContentGridTableLayout)
            {
                return (control as InfoContentGridTableLayout).Value;
            }
            else if(control is CustomCombobox)
            {
                var customCbb = control as CustomCombobox;
                if (!customCbb.IsMultiple && customCbb.SelectedItem != null && customCbb.SelectedItem is ComboboxItem<UInt16>)
                {
                    return (customCbb.SelectedItem as ComboboxItem<UInt16>).Value;
                }
                else if (!customCbb.IsMultiple && customCbb.SelectedItem != null && customCbb.SelectedItem is ComboboxItem<int>)
                {
                    return (customCbb.SelectedItem as ComboboxItem<int>).Value;
                }
                else if (!customCbb.IsMultiple && customCbb.SelectedItem != null && customCbb.SelectedItem is ComboboxItem<string>)
                {
                    return (customCbb.SelectedItem as ComboboxItem<string>).Value;
                }
            }
            else if (control is CheckBox)
            {
                return (control as CheckBox).Checked;
            }
            else if (control is CustomTextBox)
            {
                if (((control as CustomTextBox)).IsNumeric)
                {
                    int tryParseIntResult;
                    if (Int32.TryParse(((control as CustomTextBox)).GetText().Trim(), out tryParseIntResult))
                    {
                        return tryParseIntResult;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return ((control as CustomTextBox)).GetText().Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// Validates the form and writes it back into _parkingChannelInfo; false keeps the dialog
        /// open after an error message. The order is: name required, then NAME and Type from the
        /// top-level controls, then each setting editor whose tag is a ParkingChannelConst value,
        /// then the IMAGE-only time check. Keys written for other content types stay in Value,
        /// since only editors now in the settings area are visited.
        /// </summary>
        private bool HandleSave()
        {
            var nameControl = FindControlByName("NAME");
            var name = nameControl.Text.Trim();
            // A name made only of spaces trims to empty and is rejected before anything is
            // written.
            if(name.Length == 0)
            {
                CustomMessageBox.Error(StringResources.Find("NAME_REQUIRED"));
                return false;
            }
            _parkingChannelInfo.SetValue("NAME", name);
            var control = FindControlByName("display_content_cbb");
            // Type is read from the selector again and matches what
            // DisplayContentCbb_SelectedIndexChanged already stored.
            _parkingChannelInfo.Type = (byte)((control as CustomCombobox).SelectedItem as ComboboxItem<int>).Value;

            var nameList = GetParkingConstNames();
            var matchedControls = FindSettingControlsByName(nameList, _settingTableLayout);
            try
            {
                // An exception while reading or storing any control aborts the save and shows its
                // message. Entries written before it stay in Value.
                foreach (var mc in matchedControls)
                {
                    string key = mc.Tag.ToString();
                    // A missing key is added before assignment, so every visited tag ends up in
                    // Value, possibly holding null from GetControlValue.
                    if (!_parkingChannelInfo.Value.ContainsKey(key))
                    {
                        _parkingChannelInfo.Value.Add(key, null);
                    }
                    _parkingChannelInfo.Value[key] = GetControlValue(mc);
                }
            }catch(Exception ex)
            {
                CustomMessageBox.Error(ex.Message);
                return false;
            }
            // This check runs after the values are written, so a rejected negative time such as -5
            // already sits in Value when false is returned.
            if(_parkingChannelInfo.Type == (byte)PARKING_TYPE_ENUM.IMAGE 
                && Int32.Parse(_parkingChannelInfo.Value["DSP_IMG_TIME"].ToString()) < 0)
            {
                CustomMessageBox.Error(StringResources.Find("INVALID_ACTIVITY_TIME"));
                return false;
            }

            return true;
        }

        #region DIALOG CONTENT
        #region PROPERTIES
        public string DialogTitle
        {
            get
            {
                return StringResources.Find("SETTING");
            }
        }
        /// <summary>
        /// The base width used by every UpdateSize call and by the combobox width formulas. The
        /// INFO layout adds 300 to it.
        /// </summary>
        public int DialogWidth
        {
            get
            {
                return 500;
            }
        }

        /// <summary>
        /// Matches the height that UpdateWhenDisplayContentChanged uses for the NONE type.
        /// </summary>
        public int DialogHeight
        {
            get
            {
                return 155;
            }
        }

        /// <summary>
        /// The host dialog. It must be assigned before FormOpening, because building the layout
        /// calls SetAcceptButton, SetCancelButton and UpdateSize on it. DefaultButton_Click also
        /// closes it.
        /// </summary>
        private IDialog _dialog;
        public IDialog Dialog
        {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;
            }
        }
        #endregion

        #region METHODS
        public void ApplyButtonClicked()
        {        
        }
        public void CancelClicked()
        {
            // Clearing the working model makes ParkingChannelInfo return null, which tells the
            // caller nothing should be applied.
            _parkingChannelInfo = null;
        }
        public void CloseClicked()
        {
            _parkingChannelInfo = null;
        }
        public void FormClosing()
        {
        }
        public void FormOpening()
        {
            // The whole layout is built here rather than in the constructor, because here Dialog
            // is available.
            InitializeAll();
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
            // Returns false after any validation or read error in HandleSave, true otherwise.
            return HandleSave();
        }

        public void FormShown()
        {
            // Moves the caret after the existing name and focuses the box. It returns quietly if
            // no NAME text box is found.
            var name = FindControlByName("NAME") as CustomTextBox;
            if (name == null)
                return;
            name.SelectionStart = name.GetText().Length;
            name.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The size set here stops mattering once the control is parented, because the constructor
        /// docks it to fill.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ChannelSettingUserControl";
            Size = new Size(195, 150);
            ResumeLayout(false);
        }

        /// <summary>
        /// Editor for an ordered list of row or column sizes. It combines a details ListView (name,
        /// size kind and value columns), up and down arrow buttons, a size panel with percent and
        /// pixel radios, and ADD, INSERT and DELETE buttons. The list item texts hold the data, and
        /// Value rebuilds the JSON from them.
        /// </summary>
        public class InfoContentGridTableLayout : TableLayoutPanel
        {
            /// <summary>
            /// Recomputed from the list on each read rather than cached, so it reflects the latest
            /// edits.
            /// </summary>
            public string Value
            {
                get
                {
                    return ConvertValue();
                }
            }
            CustomTextBox percentTextBox;
            SettingRadioButton percentRadio;
            CustomTextBox pixelTextBox;
            SettingRadioButton pixelRadio;
            ListView listView;
            TableLayoutPanel sizeTable;

            string _name = "";
            /// <summary>
            /// _name is ROW or COL. ROW picks the ROW resource text for item names, and any other
            /// value picks the COLUMN text.
            /// </summary>
            public InfoContentGridTableLayout(string value, string name)
            {
                _name = name;
                // The list occupies cell (0,0), the arrow buttons column 2, the size panel column
                // 4 of the first row, and the footer cell (0,2) under the list.
                InitStyles();
                RenderList(value);
                RenderUpDownControl();
                RenderSizeControl();
                RenderFooter();
            }
            private void InitStyles()
            {
                // The outer grid's rows are the list area at 100%, a 5px gap and a 32px footer.
                // Its columns are the list at 100%, a 10px gap, a 35px arrow column, a 15px gap
                // and the 210px size panel.
                Padding = new Padding(5);
                Margin = new Padding(0);
                RowCount = 3;
                ColumnCount = 5;

                RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                RowStyles.Add(new RowStyle(SizeType.Absolute, 5));
                RowStyles.Add(new RowStyle(SizeType.Absolute, 32));

                ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10));
                ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35));
                ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15));
                ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210));
            }
            private void RenderFooter()
            {
                // A footer of three equal columns holding ADD, INSERT and DELETE, in that order.
                var holder = new TableLayoutPanel();
                holder.Dock = DockStyle.Fill;
                holder.Margin = new Padding(0);
                holder.RowCount = 1;
                holder.ColumnCount = 3;
                holder.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                holder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                holder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                holder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));

                var addButton = new CustomButton();
                addButton.Text = StringResources.Find("ADD");
                addButton.ButtonStyle = ButtonStyle.DARK;
                holder.Controls.Add(addButton, 0, 0);
                addButton.Click += AddButton_Click;

                var insertButton = new CustomButton();
                insertButton.Text = StringResources.Find("INSERT");
                insertButton.ButtonStyle = ButtonStyle.DARK;
                holder.Controls.Add(insertButton, 1, 0);
                insertButton.Click += InsertButton_Click;

                var deleteButton = new CustomButton();
                deleteButton.Text = StringResources.Find("DELETE");
                deleteButton.ButtonStyle = ButtonStyle.DARK;
                holder.Controls.Add(deleteButton, 2, 0);
                deleteButton.Click += DeleteButton_Click;

                Controls.Add(holder, 0, 2);
            }
            private void DeleteButton_Click(object sender, EventArgs e)
            {
                // Removes the selected item and selects the one before it, or the new first item
                // when the first was removed. Deleting index 2 of 3 selects 1, and deleting index
                // 0 selects the new index 0. Nothing is selected once the list is empty.
                if (listView.SelectedIndices.Count == 0)
                    return;
                var index = listView.SelectedIndices[0];
                listView.Items.RemoveAt(index);
                listView.Focus();
                if (listView.Items.Count > 0)
                {
                    listView.SelectedIndices.Add(index - 1 < 0 ? 0 : index - 1);
                }
            }
            private void InsertButton_Click(object sender, EventArgs e)
            {
                // Inserts a new item at the selected position, pushing the selected one down, then
                // selects the new item. It does nothing without a selection. New items start as
                // PERCENT_SIZE with value 50 and are named with the number from FindMaxIndex.
                if (listView.SelectedIndices.Count == 0)
                    return;
                var index = listView.SelectedIndices[0];
                var name = _name == "ROW" ? StringResources.Find("ROW") : StringResources.Find("COLUMN");
                listView.Items.Insert(index, new ListViewItem(new string[] { name + " " + FindMaxIndex(name).ToString(), StringResources.Find("PERCENT_SIZE"), "50" }));
                listView.Focus();
                listView.SelectedIndices.Add(index);
            }
            private void AddButton_Click(object sender, EventArgs e)
            {
                // Appends the same kind of new item as InsertButton_Click at the end of the list
                // and selects it. This also works on an empty list.
                var name = _name == "ROW" ? StringResources.Find("ROW") : StringResources.Find("COLUMN");
                listView.Items.Add(new ListViewItem(new string[] { name + " " + FindMaxIndex(name).ToString(), StringResources.Find("PERCENT_SIZE"), "50" }));
                listView.Focus();
                listView.SelectedIndices.Add(listView.Items.Count-1);
            }
            /// <summary>
            /// Returns the lowest positive n for which no item's first column equals name, a space
            /// and n. With Row 1 and Row 3 present it returns 2, and with an empty list it returns
            /// 1. Each candidate rescans all items.
            /// </summary>
            private int FindMaxIndex(string name)
            {
                int maxIndex = 1;
                while (true)
                {
                    bool isAvailable = false;
                    foreach (ListViewItem item in listView.Items)
                    {
                        if (item.SubItems[0].Text == name + " " + maxIndex)
                        {
                            isAvailable = true;
                            break;
                        }
                    }
                    if (!isAvailable)
                        break;
                    maxIndex++;
                }
                return maxIndex;
            }

            private void RenderList(string value)
            {
                // The holder's 1px padding over DialogBorderColor draws a border around the list.
                // HideSelection false keeps the selected row highlighted while focus is in the
                // size panel.
                var listHolder = new Panel();
                listHolder.BackColor = StyleManager.CurrentStyle.DialogBorderColor;
                listHolder.Padding = new Padding(1);
                listHolder.Margin = new Padding(0);
                listHolder.Dock = DockStyle.Fill;

                listView = new ListView();
                listView.Padding = new Padding(0);
                listView.Margin = new Padding(0);
                listView.Dock = DockStyle.Fill;
                listView.View = View.Details;
                listView.Columns.Add(StringResources.Find("NAME"), 120);
                listView.Columns.Add(StringResources.Find("SIZE"), 100);
                listView.Columns.Add(StringResources.Find("VALUE"), 100);
                listView.FullRowSelect = true;
                listView.MultiSelect = false;
                listView.HideSelection = false;
                listView.ItemSelectionChanged += ListView_ItemSelectionChanged;

                listHolder.Controls.Add(listView);
                Controls.Add(listHolder, 0, 0);

                string name = _name == "ROW" ? StringResources.Find("ROW") : StringResources.Find("COLUMN");
                // Each parsed entry becomes three texts: the name plus Index (e.g. Row 3), the
                // PERCENT_SIZE or ABSOLUTE_SIZE resource text, and the Value. ConvertValue reads
                // back exactly this format.
                foreach (var item in ParseValue(value))
                {
                    listView.Items.Add(new ListViewItem(new string[] { name + " " + item.Index.ToString(), StringResources.Find(item.SType == SizeType.Percent?"PERCENT_SIZE":"ABSOLUTE_SIZE"), item.Value.ToString() }));
                }
            }
            /// <summary>
            /// Never throws. Blank input, a JSON null and any deserialization error all give an
            /// empty list, so an unparsable stored value shows as an empty editor.
            /// </summary>
            private List<ParkingInfoContentGridCellModel> ParseValue(string value)
            {
                if (string.IsNullOrWhiteSpace(value))
                    return new List<ParkingInfoContentGridCellModel>();
                try
                {
                    var obj = JsonConvert.DeserializeObject<List<ParkingInfoContentGridCellModel>>(value);
                    if (obj == null)
                        return new List<ParkingInfoContentGridCellModel>();
                    return obj;
                }
                catch
                {
                    return new List<ParkingInfoContentGridCellModel>();
                }
            }
            /// <summary>
            /// Reads each item in display order. The index is the number after the last space in
            /// the name; for Row 3 the substring is " 3", which int.Parse accepts. The kind is
            /// Absolute when the size column equals the ABSOLUTE_SIZE text, else Percent, and the
            /// value column is parsed as int. Items are serialized in list order, which can differ
            /// from Index order.
            /// </summary>
            private string ConvertValue()
            {
                var list = new List<ParkingInfoContentGridCellModel>();
                foreach (ListViewItem item in listView.Items)
                {
                    int index = int.Parse(item.SubItems[0].Text.Substring(item.SubItems[0].Text.LastIndexOf(" ")));
                    list.Add(new ParkingInfoContentGridCellModel { Index= index, SType = item.SubItems[1].Text == StringResources.Find("ABSOLUTE_SIZE")?SizeType.Absolute:SizeType.Percent, Value = int.Parse(item.SubItems[2].Text) });
                }
                return JsonConvert.SerializeObject(list);
            }

            private void ListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
            {
                // The size panel is enabled only while an item is selected. Switching items raises
                // a deselect for the old item before the select for the new one, so the panel ends
                // enabled.
                sizeTable.Enabled = e.IsSelected;
                if (!e.IsSelected)
                    return;
                // The four handlers are detached while the panel is loaded from the item, because
                // setting the radios and text boxes in code would fire them and write into the
                // selected item. For example, checking the pixel radio would copy the pixel box's
                // old number into the item before the item's own value is loaded.
                pixelTextBox.TextChanged -= PixelTextBox_TextChanged;
                percentTextBox.TextChanged -= PercentTextBox_TextChanged;
                pixelRadio.CheckedChanged -= PixelRadio_CheckedChanged;
                percentRadio.CheckedChanged -= PercentRadio_CheckedChanged;
                // Only the text box matching the item's size kind receives its value; the other
                // keeps whatever it showed before.
                if (e.Item.SubItems[1].Text == StringResources.Find("ABSOLUTE_SIZE"))
                {
                    pixelRadio.Checked = true;
                    percentRadio.Checked = false;
                    percentTextBox.Enabled = false;
                    pixelTextBox.Enabled = true;
                    pixelTextBox.Text = e.Item.SubItems[2].Text;
                }
                else
                {
                    pixelRadio.Checked = false;
                    percentRadio.Checked = true;
                    percentTextBox.Enabled = true;
                    pixelTextBox.Enabled = false;
                    percentTextBox.Text = e.Item.SubItems[2].Text;
                }
                pixelTextBox.TextChanged += PixelTextBox_TextChanged;
                percentTextBox.TextChanged += PercentTextBox_TextChanged;
                pixelRadio.CheckedChanged += PixelRadio_CheckedChanged;
                percentRadio.CheckedChanged += PercentRadio_CheckedChanged;
            }
            private void RenderUpDownControl()
            {
                // A column of two 40px rows separated by a 1px row, holding the up and down arrow
                // icon buttons.
                var holderTableLayout = new TableLayoutPanel();
                holderTableLayout.Dock = DockStyle.Fill;
                holderTableLayout.Margin = new Padding(0);
                holderTableLayout.RowCount = 3;
                holderTableLayout.ColumnCount = 1;
                holderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 1));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));

                //up button
                var upButton = new IconButton();
                upButton.Icon = Resources.active_up_arrow;
                upButton.ActivedIcon = Resources.normal_up_arrow;
                upButton.IconSize = 24;
                upButton.HoverEvent = false;
                holderTableLayout.Controls.Add(upButton, 0, 0);

                //down button
                var downButton = new IconButton();
                downButton.Icon = Resources.active_down_arrow;
                downButton.ActivedIcon = Resources.normal_down_arrow;
                downButton.IconSize = 24;
                downButton.HoverEvent = false;
                holderTableLayout.Controls.Add(downButton, 0, 2);

                Controls.Add(holderTableLayout, 2, 0);
            }
            private void RenderSizeControl()
            {
                // The size panel's rows are a 25px title, a 5px gap, the 25px percent line, a 10px
                // gap and the 25px pixel line. Its columns are a 100px radio column, the fill text
                // box and a 35px unit label. Percent starts checked with its box enabled and the
                // pixel box disabled, both at 50, matching newly added items.
                var holderTableLayout = new TableLayoutPanel();
                holderTableLayout.Dock = DockStyle.Fill;
                holderTableLayout.Margin = new Padding(0);
                holderTableLayout.RowCount = 5;
                holderTableLayout.ColumnCount = 3;
                holderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
                holderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                holderTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 5));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10));
                holderTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));

                //title label
                var sizeTitle = new SettingGroupTitleLabel();
                sizeTitle.Text = "SIZE";
                holderTableLayout.Controls.Add(sizeTitle, 0, 0);
                holderTableLayout.SetColumnSpan(sizeTitle, 2);

                //percent radio

                percentRadio = new SettingRadioButton();
                percentRadio.Text = "PERCENT_SIZE";
                percentRadio.Checked = true;
                holderTableLayout.Controls.Add(percentRadio, 0, 2);
                percentRadio.CheckedChanged += PercentRadio_CheckedChanged;

                percentTextBox = new CustomTextBox();
                percentTextBox.IsNumeric = true;
                percentTextBox.Dock = DockStyle.Fill;
                percentTextBox.Text = "50";
                percentTextBox.Enabled = true;
                holderTableLayout.Controls.Add(percentTextBox, 1, 2);
                percentTextBox.TextChanged += PercentTextBox_TextChanged;

                var precentLbl = new SettingSubGroupTitleLabel();
                precentLbl.Text = "%";
                precentLbl.Dock = DockStyle.Left;
                precentLbl.Padding = new Padding(0, 3, 0, 0);
                holderTableLayout.Controls.Add(precentLbl, 2, 2);

                //pixel radio

                pixelRadio = new SettingRadioButton();
                pixelRadio.Text = "ABSOLUTE_SIZE";
                holderTableLayout.Controls.Add(pixelRadio, 0, 4);
                pixelRadio.CheckedChanged += PixelRadio_CheckedChanged;

                pixelTextBox = new CustomTextBox();
                pixelTextBox.IsNumeric = true;
                pixelTextBox.Dock = DockStyle.Fill;
                pixelTextBox.Text = "50";
                pixelTextBox.Enabled = false;
                holderTableLayout.Controls.Add(pixelTextBox, 1, 4);
                pixelTextBox.TextChanged += PixelTextBox_TextChanged;

                var pxLbl = new SettingSubGroupTitleLabel();
                pxLbl.Text = "px";
                pxLbl.Dock = DockStyle.Left;
                pxLbl.Padding = new Padding(0, 3, 0, 0);
                holderTableLayout.Controls.Add(pxLbl, 2, 4);


                Controls.Add(holderTableLayout, 4, 0);
                sizeTable = holderTableLayout;
                // Stays disabled until ListView_ItemSelectionChanged reports a selection.
                sizeTable.Enabled = false;
            }
            /// <summary>
            /// Copies the typed text into the selected item's value column, writing 0 when the box
            /// is blank. No range limit is applied while typing.
            /// </summary>
            private void PixelTextBox_TextChanged(object sender, EventArgs e)
            {
                var val = pixelTextBox.GetText();
                if (string.IsNullOrWhiteSpace(val))
                {
                    val = "0";
                }
                if (listView.SelectedItems.Count > 0)
                    listView.SelectedItems[0].SubItems[2].Text = val;
            }
            /// <summary>
            /// Same as PixelTextBox_TextChanged, for the percent box. The 0 to 100 clamp happens
            /// only in PercentRadio_CheckedChanged.
            /// </summary>
            private void PercentTextBox_TextChanged(object sender, EventArgs e)
            {
                var val = percentTextBox.GetText();
                if (string.IsNullOrWhiteSpace(val))
                {
                    val = "0";
                }
                if (listView.SelectedItems.Count > 0)
                    listView.SelectedItems[0].SubItems[2].Text = val;
            }
            /// <summary>
            /// Fires on both check and uncheck but acts only when the pixel radio becomes checked.
            /// It swaps which box is enabled and marks the selected item ABSOLUTE_SIZE with the
            /// pixel box's value. Blank or negative input is stored as 0, so -8 becomes 0.
            /// </summary>
            private void PixelRadio_CheckedChanged(object sender, EventArgs e)
            {
                if ((sender as SettingRadioButton).Checked)
                {
                    percentTextBox.Enabled = false;
                    pixelTextBox.Enabled = true;
                    var val = pixelTextBox.GetText();
                    if (string.IsNullOrWhiteSpace(val) || int.Parse(val.Trim()) < 0)
                    {
                        val = "0";
                    }
                    if (listView.SelectedItems.Count > 0)
                    {
                        listView.SelectedItems[0].SubItems[1].Text = StringResources.Find("ABSOLUTE_SIZE");
                        listView.SelectedItems[0].SubItems[2].Text = val.Trim();
                    }
                }
            }
            /// <summary>
            /// Works like PixelRadio_CheckedChanged for percent but clamps the value to 0..100:
            /// blank gives 0, 150 gives 100 and -3 gives 0. Any exception, such as a parse failure,
            /// is swallowed after the boxes are swapped, leaving the item as it was.
            /// </summary>
            private void PercentRadio_CheckedChanged(object sender, EventArgs e)
            {
                try
                {
                    if ((sender as SettingRadioButton).Checked)
                    {
                        percentTextBox.Enabled = true;
                        pixelTextBox.Enabled = false;
                        var val = percentTextBox.GetText();
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            val = "0";
                        }
                        else if (int.Parse(val.Trim()) > 100)
                        {
                            val = "100";
                        }
                        else if (int.Parse(val.Trim()) < 0)
                        {
                            val = "0";
                        }
                        if (listView.SelectedItems.Count > 0)
                        {
                            listView.SelectedItems[0].SubItems[1].Text = StringResources.Find("PERCENT_SIZE");
                            listView.SelectedItems[0].SubItems[2].Text = val.Trim();
                        }
                    }
                }
                catch { }
            }
        }
        #endregion
        #endregion
    }
}
