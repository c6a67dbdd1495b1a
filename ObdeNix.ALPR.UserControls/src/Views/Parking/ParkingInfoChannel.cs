/*
 * Shows a channel's parking information as a configurable grid of cells and lets the user edit
 * that layout from a context menu. InitializeAll builds the container, the grid and the menu, then
 * calls UpdateInfoGrid. UpdateInfoGrid reads the cell models from the "INFO_CTRS" JSON and the row
 * and column definitions from "ROW" and "COL" in _parkingInfo.Value. RenderInfoGrid then places
 * one "root" panel per cell, tagged with its model. Clicks select cells, and menu commands change
 * a model's Type or spans and call SaveSetting, which writes _controls back as JSON. Stored
 * Row/Col values are row and column Index keys, which _rowIndexes and _columnIndexes translate to
 * grid positions; those maps are rebuilt on every render.
 */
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
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    public class ParkingInfoChannel : Channel, IParkingChannel
    {
        /// <summary>
        /// Key in _parkingInfo.Value under which ParseControls reads, and SaveSetting writes, the
        /// JSON-serialized list of cell models.
        /// </summary>
        const string INFO_CONTROLS_KEY = "INFO_CTRS";
        private ParkingChannelInfoModel _parkingInfo = null;
        /// <summary>
        /// The single control that was clicked last, either a root panel or the content control
        /// inside it; menu commands act on this control.
        /// </summary>
        private Control _selectedControl = null;

        /// <summary>
        /// Static, so a cell copied in one ParkingInfoChannel can be pasted into another;
        /// PasteMenuItem_Click sets it back to null, so each copy can be pasted once.
        /// </summary>
        private static ParkingInfoContentControlModel _copyControlModel = null;
        private ContextMenuStrip _contextMenu = null;
        private TableLayoutPanel _infoGrid = null;

        /// <summary>
        /// Multi-selection built by Ctrl-click; IsEnableMerge and HandleMerge read it, and
        /// RenderInfoGrid clears it because its controls are discarded.
        /// </summary>
        private List<Control> _selectedControls = new List<Control>();
        /// <summary>
        /// Maps a stored column Index (the value kept in a model's Col) to its zero-based position
        /// in _infoGrid; for example, columns with Index 5 and 9 give {5:0, 9:1}.
        /// </summary>
        private Dictionary<int, int> _columnIndexes = new Dictionary<int, int>();
        /// <summary>
        /// The same mapping for rows, from a stored row Index (a model's Row) to the grid row
        /// position.
        /// </summary>
        private Dictionary<int, int> _rowIndexes = new Dictionary<int, int>();
        /// <summary>
        /// Cell models of this channel; ParseControls replaces the list on each grid update and
        /// FindControlModel adds to it when a cell has no model yet.
        /// </summary>
        private List<ParkingInfoContentControlModel> _controls = new List<ParkingInfoContentControlModel>();

        public ushort ParkingInfoId
        {
            get
            {
                // Yields 0 while no info model is set.
                return _parkingInfo == null ? (ushort)0 : _parkingInfo.Id;
            }
        }

        public ParkingInfoChannel(ViewUserControl viewUserControl, ParkingChannelInfoModel parkingInfo)
            : base(viewUserControl, true)
        {
            _parkingInfo = parkingInfo;
        }

        /// <summary>
        /// Order matters: the grid must exist before UpdateInfoGrid fills it, and the context menu
        /// must exist before a right-click handler shows it. InitializeCameraContainer reads
        /// _parkingInfo.DrawLeftLine, so a null info model throws here.
        /// </summary>
        public void InitializeAll()
        {
            InitializeCameraContainer();
            InitializeInfoGrid();
            InitializeContextMenu();
            UpdateInfoGrid();

            AssignEventHandler();
        }

        private void AssignEventHandler()
        {

        }

        #region Control Render

        /// <summary>
        /// Translates a grid position to stored Row/Col keys and returns the matching model. If
        /// none matches, it creates a NONE model at those keys and adds it to _controls, so every
        /// rendered cell carries a model in its Tag; such placeholders are written out by the next
        /// SaveSetting.
        /// </summary>
        private ParkingInfoContentControlModel FindControlModel(int rowIdx, int colIdx)
        {
            // A position absent from the index maps comes back as key 0.
            FindLaneRowColIdx(rowIdx, colIdx, out int aRowIdx, out int aColIdx);

            ParkingInfoContentControlModel controlModel = _controls.Find(x => x.Col == aColIdx && x.Row == aRowIdx);
            if (controlModel == null)
            {
                controlModel = new ParkingInfoContentControlModel()
                {
                    Col = aColIdx,
                    Row = aRowIdx,
                    Type = PARKING_INFO_CONTROL_TYPE_ENUM.NONE,
                    Value = new Dictionary<string, object>()
                };
                _controls.Add(controlModel);
            }

            return controlModel;
        }

        /// <summary>
        /// Wraps the content in a root panel; a type with no content control (NONE or unknown)
        /// still gets an empty, clickable root panel.
        /// </summary>
        private Control CreateControl(ParkingInfoContentControlModel controlModel)
        {
            Panel rootPanel = CreatePanel(controlModel);
            Control contentControl = CreateContentControl(controlModel);
            if (contentControl != null)
            {
                rootPanel.Controls.Add(contentControl);
            }
            return rootPanel;
        }

        /// <summary>
        /// Chooses the content control by type. Data types show a label whose default text is the
        /// localized type name. Types prefixed IN_ drop their first three characters, so
        /// "IN_USER_NAME" looks up "USER_NAME" and shares resource keys with the plain data types.
        /// Plate image types get a picture box and the action types get a button with a default
        /// icon. Any other type returns null.
        /// </summary>
        private Control CreateContentControl(ParkingInfoContentControlModel controlModel)
        {
            switch (controlModel.Type)
            {
                case PARKING_INFO_CONTROL_TYPE_ENUM.LABEL:
                    return CreateLabel(controlModel, "CONTENT");
                case PARKING_INFO_CONTROL_TYPE_ENUM.ICON:
                    return CreateIcon(controlModel);
                case PARKING_INFO_CONTROL_TYPE_ENUM.USER_NAME:
                case PARKING_INFO_CONTROL_TYPE_ENUM.USER_CODE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.USER_TYPE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.AUTH_TYPE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.TIME:
                case PARKING_INFO_CONTROL_TYPE_ENUM.FARE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.CARD_NUMBER:
                case PARKING_INFO_CONTROL_TYPE_ENUM.DEPARTMENT:
                case PARKING_INFO_CONTROL_TYPE_ENUM.POSITION:
                case PARKING_INFO_CONTROL_TYPE_ENUM.GENDER:
                    {
                        return CreateLabel(controlModel, controlModel.Type.ToString());
                    }
                case PARKING_INFO_CONTROL_TYPE_ENUM.PLATE_NUMBER:
                    {
                        // "EDPL" defaults to true, which gives three outcomes. If it is false, the
                        // cell is a plain label. If it is true and the view is in setting mode,
                        // the cell is a label that mirrors the text box alignment. If it is true
                        // outside setting mode, the cell is an editable text box.
                        bool isEditable = controlModel.GetValue<bool>("EDPL", true);
                        if (ParkingSettingViewModel.Instance.IsSettingMode || !isEditable)
                        {
                            if (!isEditable)
                            {
                                return CreateLabel(controlModel, controlModel.Type.ToString());
                            }
                            else
                            {
                                return CreateTextBoxLabel(controlModel, controlModel.Type.ToString());
                            }
                        }
                        else
                        {
                            return CreateTextBox(controlModel, controlModel.Type.ToString());
                        }
                    }
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_USER_NAME:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_USER_CODE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_USER_TYPE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_AUTH_TYPE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_PLATE_NUMBER:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_TIME:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_FARE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_CARD_NUMBER:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_DEPARTMENT:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_POSITION:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_GENDER:
                    {
                        return CreateLabel(controlModel, controlModel.Type.ToString().Substring(3));
                    }
                case PARKING_INFO_CONTROL_TYPE_ENUM.PLATE_IMAGE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_PLATE_IMAGE:
                    return CreatePlateImage(controlModel);
                case PARKING_INFO_CONTROL_TYPE_ENUM.OPEN_LANE:
                    return CreateActionButtonIcon(controlModel, "barrier_open_lane_icon.png");
                case PARKING_INFO_CONTROL_TYPE_ENUM.PRINT_INVOICE:
                    return CreateActionButtonIcon(controlModel, "print_invoice_icon.png");
                case PARKING_INFO_CONTROL_TYPE_ENUM.EXECUTE_ACTION:
                    return CreateActionButtonIcon(controlModel, "up_icon.png");
            }
            return null;
        }

        /// <summary>
        /// The "root" name lets GetRootPanelControl, AddControlToSelectedControl and
        /// PasteMenuItem_Click recognize a cell panel. DialogFooterColor is the unselected
        /// background, which the selection code restores.
        /// </summary>
        private Panel CreatePanel(ParkingInfoContentControlModel controlModel)
        {
            var rootPanel = new Panel()
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(0),
                BackColor = StyleManager.CurrentStyle.DialogFooterColor,
                Tag = controlModel,
                Name = "root"
            };
            rootPanel.MouseClick += Panel_MouseClick;
            return rootPanel;
        }

        private LabelTextIcon CreateLabel(ParkingInfoContentControlModel controlModel, string defaultContent = "CONTENT")
        {
            var label = new LabelTextIcon();
            // "CTN" holds custom text; without it the label shows the localized default resource.
            label.Text = controlModel.GetValue<string>("CTN", StringResources.Find(defaultContent));
            // "CAL" is cast straight to ContentAlignment; the default 16 is MiddleLeft.
            label.TextAlign = (ContentAlignment)controlModel.GetValue<int>("CAL", 16);
            label.Dock = DockStyle.Fill;
            label.Tag = controlModel;
            label.MouseClick += Panel_MouseClick;
            label.MouseDoubleClick += Label_MouseDoubleClick;

            ApplyStyle(label, controlModel);

            // The icon is touched only when an "ICON" entry exists; an empty name clears it.
            if (controlModel.HasValue("ICON"))
            {
                string iconName = controlModel.GetValue<string>("ICON", "");
                label.Icon = string.IsNullOrEmpty(iconName) ? null : ParkingIconHelper.Instance.Get(iconName);
            }

            return label;
        }

        /// <summary>
        /// Same as CreateLabel except for alignment, which comes from the "TAL" HorizontalAlignment
        /// used by the editable text box. This keeps the setting-mode preview aligned like the live
        /// box.
        /// </summary>
        private LabelTextIcon CreateTextBoxLabel(ParkingInfoContentControlModel controlModel, string defaultContent = "CONTENT")
        {
            var label = new LabelTextIcon();
            label.Text = controlModel.GetValue<string>("CTN", StringResources.Find(defaultContent));

            // Each of the three horizontal values maps to the middle row of ContentAlignment; any
            // other value leaves the label's default TextAlign.
            HorizontalAlignment talign = (HorizontalAlignment)controlModel.GetValue<int>("TAL", 0); //0=Left
            if (HorizontalAlignment.Left == talign)
            {
                label.TextAlign = ContentAlignment.MiddleLeft;
            }
            else if (HorizontalAlignment.Right == talign)
            {
                label.TextAlign = ContentAlignment.MiddleRight;
            }
            else if (HorizontalAlignment.Center == talign)
            {
                label.TextAlign = ContentAlignment.MiddleCenter;
            }
            label.Dock = DockStyle.Fill;
            label.Tag = controlModel;
            label.MouseClick += Panel_MouseClick;
            label.MouseDoubleClick += Label_MouseDoubleClick;

            ApplyStyle(label, controlModel);

            if (controlModel.HasValue("ICON"))
            {
                string iconName = controlModel.GetValue<string>("ICON", "");
                label.Icon = string.IsNullOrEmpty(iconName) ? null : ParkingIconHelper.Instance.Get(iconName);
            }

            return label;
        }

        /// <summary>
        /// Hooks only single click, so double-clicking an editable plate box does not open the
        /// settings dialog; alignment and icon entries are not applied here.
        /// </summary>
        private TextBoxIcon CreateTextBox(ParkingInfoContentControlModel controlModel, string defaultContent = "CONTENT")
        {
            var textBox = new TextBoxIcon();
            textBox.Text = controlModel.GetValue<string>("CTN", StringResources.Find(defaultContent));
            textBox.Dock = DockStyle.Fill;
            textBox.Tag = controlModel;
            textBox.MouseClick += Panel_MouseClick;

            ApplyStyle(textBox, controlModel);

            return textBox;
        }

        /// <summary>
        /// Icon size defaults to 20 by 20, and "ICONALG" is cast to ContentAlignment.
        /// </summary>
        private IconView CreateIcon(ParkingInfoContentControlModel controlModel)
        {
            var iconPicture = new IconView();
            iconPicture.Tag = controlModel;
            iconPicture.MouseClick += Panel_MouseClick;
            iconPicture.MouseDoubleClick += Label_MouseDoubleClick;
            iconPicture.Dock = DockStyle.Fill;
            iconPicture.IconWidth = controlModel.GetValue<int>("ICONW", 20);
            iconPicture.IconHeight = controlModel.GetValue<int>("ICONH", 20);
            iconPicture.Align = (ContentAlignment)controlModel.GetValue<int>("ICONALG", 32); //32=MiddleCenter

            // Without an "ICON" entry the icon falls back to "default_icon.png".
            iconPicture.Icon = ParkingIconHelper.Instance.Get(controlModel.GetValue<string>("ICON", "default_icon.png"));
            return iconPicture;
        }

        /// <summary>
        /// Always shows the placeholder resource image at render time. "IMGS" is cast to
        /// PictureBoxSizeMode, and the default 3 is CenterImage.
        /// </summary>
        private PictureBox CreatePlateImage(ParkingInfoContentControlModel controlModel)
        {
            var thumbC = new PictureBox()
            {
                Tag = controlModel,
                Image = Resources.plate_image_icon,
                SizeMode = (PictureBoxSizeMode)controlModel.GetValue<int>("IMGS", 3),
                Dock = DockStyle.Fill,
            };

            thumbC.MouseClick += Panel_MouseClick;
            thumbC.MouseDoubleClick += Label_MouseDoubleClick;

            return thumbC;
        }

        /// <summary>
        /// The default icon comes from the action type and the content size defaults to 36 by 36.
        /// Colors are stored as JSON-serialized Color strings and read with Json.NET. A value that
        /// fails to parse is ignored and leaves the button's current color.
        /// </summary>
        private ButtonIcon CreateActionButtonIcon(ParkingInfoContentControlModel controlModel, string defaultIcon)
        {
            var actionButton = new ButtonIcon();
            actionButton.Tag = controlModel;
            actionButton.MouseClick += Panel_MouseClick;
            actionButton.MouseDoubleClick += Label_MouseDoubleClick;
            actionButton.Dock = DockStyle.Fill;
            //setting
            actionButton.ContentWidth = controlModel.GetValue<int>("ICONW", 36);
            actionButton.ContentHeight = controlModel.GetValue<int>("ICONH", 36);
            actionButton.Content = controlModel.GetValue<string>("CTN", "");
            actionButton.Icon = ParkingIconHelper.Instance.Get(controlModel.GetValue<string>("ICON", defaultIcon));
            // Border ("BRCL") and background ("BGCL") fall back to fixed defaults when the key is
            // missing; text color ("TC") has no fallback here.
            if (controlModel.HasValue("BRCL"))
            {
                try
                {
                    actionButton.BorderColor = JsonConvert.DeserializeObject<Color>(controlModel.Value["BRCL"].ToString());
                }
                catch { }
            }
            else
            {
                actionButton.BorderColor = Color.FromArgb(31, 118, 175);
            }

            if (controlModel.HasValue("BGCL"))
            {
                try
                {
                    actionButton.BgColor = JsonConvert.DeserializeObject<Color>(controlModel.Value["BGCL"].ToString());
                }
                catch { }
            }
            else
            {
                actionButton.BgColor = StyleManager.CurrentStyle.SideBarTitleNormalBgColor;
            }

            if (controlModel.HasValue("TC"))
            {
                try
                {
                    actionButton.ForeColor = JsonConvert.DeserializeObject<Color>(controlModel.Value["TC"].ToString());
                }
                catch { }
            }

            return actionButton;
        }

        /// <summary>
        /// Font family and size come from "FFA" and "FFS", with the current style as the fallback.
        /// The styles from GetFontStyles are OR-combined, so "FFST" = "1,2" gives Bold | Italic.
        /// </summary>
        private void ApplyStyle(Control ctr, ParkingInfoContentControlModel controlModel)
        {
            string ffammily = controlModel.GetValue<string>("FFA", StyleManager.CurrentStyle.FontFamily);
            float ffsize = controlModel.GetValue<float>("FFS", StyleManager.CurrentStyle.FontSize);
            List<FontStyle> ffstyles = GetFontStyles(controlModel);
            // Seeds with the first style and ORs in the rest; the list is never empty when the
            // entry is missing, but a value with no numeric parts gives an empty list and thus
            // Regular.
            FontStyle ffstyle = ffstyles.Count > 0 ? ffstyles[0] : FontStyle.Regular;
            for (int i = 1; i < ffstyles.Count; i++)
            {
                ffstyle |= ffstyles[i];
            }
            ctr.Font = new Font(ffammily, ffsize, ffstyle);

            // The text color is optional and a value that fails to parse leaves the control's
            // default ForeColor.
            if (controlModel.HasValue("TC"))
            {
                try
                {
                    ctr.ForeColor = JsonConvert.DeserializeObject<Color>(controlModel.Value["TC"].ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// "FFST" holds comma-separated FontStyle integers. A missing or empty entry gives
        /// [Regular] and non-numeric parts are skipped, so "1,x,4" gives [Bold, Underline].
        /// </summary>
        private List<FontStyle> GetFontStyles(ParkingInfoContentControlModel controlModel)
        {
            var ffStyles = new List<FontStyle>();
            string fstyle = controlModel.GetValue("FFST", string.Empty);
            if (string.IsNullOrEmpty(fstyle))
            {
                ffStyles.Add(FontStyle.Regular);
            }
            else
            {
                foreach (var item in fstyle.Split(','))
                {
                    int val;
                    if (int.TryParse(item, out val))
                    {
                        try
                        {
                            ffStyles.Add((FontStyle)val);
                        }
                        catch { }
                    }
                }
            }

            return ffStyles;
        }

        #endregion

        //Parking Info Setting
        #region Control Edit Events
        private void ShowSettingControl(ParkingInfoContentControlModel controlModel, PARKING_INFO_CONTROL_TYPE_ENUM type)
        {
            // Nothing to configure for an empty cell.
            if (type == PARKING_INFO_CONTROL_TYPE_ENUM.NONE)
            {
                return;
            }
            // A JSON round trip makes a detached deep copy, so the dialog never edits the live
            // model. Its Type is overwritten, so the dialog edits the newly requested type while
            // keeping the other attributes.
            ParkingInfoContentControlModel copyCtrModel = JsonConvert.DeserializeObject<ParkingInfoContentControlModel>(JsonConvert.SerializeObject(controlModel));
            copyCtrModel.Type = type;

            var settingControl = new ParkingSettingInfoContentUserControl(copyCtrModel);
            DialogForm dialog = new DialogForm(settingControl, "SAVE", true, false, null);
            dialog.ShowDialog();
            settingControl.Dispose();
            dialog.Dispose();

            // A non-null ControlModel is taken as the edited result. It is copied onto the live
            // model, the same object held in _controls, so SaveSetting persists it. The rebuilt
            // content then replaces what the selected cell shows.
            if (settingControl.ControlModel != null)
            {
                controlModel.CopyFrom(settingControl.ControlModel);
                Control newControl = CreateContentControl(controlModel);

                AddControlToSelectedControl(newControl);
                SaveSetting();
            }
        }

        /// <summary>
        /// Serializes the whole _controls list, including placeholder NONE models, into the info
        /// model and then forces the settings to be saved.
        /// </summary>
        private void SaveSetting()
        {
            if (!_parkingInfo.Value.ContainsKey(INFO_CONTROLS_KEY))
            {
                _parkingInfo.Value.Add(INFO_CONTROLS_KEY, JsonConvert.SerializeObject(_controls));
            }
            else
            {
                _parkingInfo.Value[INFO_CONTROLS_KEY] = JsonConvert.SerializeObject(_controls);
            }

            ParkingSettingViewModel.Instance.SaveSettingForce();
        }
        #endregion

        #region Selected Control

        /// <summary>
        /// Restores the unselected background on every group member and empties the group;
        /// _selectedControl is left to the caller.
        /// </summary>
        private void ResetSelectedControls()
        {
            if (_selectedControls.Count == 0) return;

            foreach (var ctrl in _selectedControls)
            {
                ctrl.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            }
            _selectedControls.Clear();
        }

        /// <summary>
        /// With Ctrl and a tagged control, a new control joins the group together with the previous
        /// single selection. For example, a click on A followed by a Ctrl-click on B gives [B, A].
        /// A left Ctrl-click on a control already in the group deselects it and returns, leaving
        /// _selectedControl unchanged. A right-click on a group member keeps the group intact.
        /// </summary>
        private void SetSelectedControl(Control control, bool isCtrlPressed = false, bool isRightClick = false)
        {
            if (isCtrlPressed && control.Tag != null && control.Tag is ParkingInfoContentControlModel)
            {
                var ctlFind = _selectedControls.Find(x => x == control);
                if (ctlFind == null)
                {
                    _selectedControls.Add(control);
                    var currentCtl = _selectedControls.Find(x => x == _selectedControl);
                    if (_selectedControl != null && currentCtl == null)
                    {
                        _selectedControls.Add(_selectedControl);
                    }
                }
                else //deactivate selected control
                {
                    if (!isRightClick)
                    {
                        ctlFind.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
                        _selectedControls.Remove(ctlFind);
                        return;
                    }
                }
            }
            else if (_selectedControl != null)
            {
                _selectedControl.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            }

            // A plain click drops the whole group before the new control is highlighted.
            if (!isCtrlPressed)
            {
                ResetSelectedControls();
            }

            _selectedControl = control;
            _selectedControl.BackColor = StyleManager.CurrentStyle.SideBarTitleNormalBgColor;
        }
        #endregion

        /// <summary>
        /// Swaps in a new info model and rebuilds the grid, which also clears the selection.
        /// </summary>
        public void UpdateParkingInfo(ParkingChannelInfoModel info)
        {
            _parkingInfo = info;
            UpdateInfoGrid();
        }

        #region Channel
        private void InitializeCameraContainer()
        {
            this.BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            this.Padding = new Padding(5);
            // A 5-pixel left margin separates this channel from its left neighbour when
            // DrawLeftLine is set.
            this.Margin = new Padding(_parkingInfo.DrawLeftLine ? 5 : 0, 0, 0, 0);

            // Both panels are created here but neither is added to this control's Controls.
            _cameraContainerPanel = new Panel();
            _noCameraPanel = new Panel();
            _noCameraPanel.Dock = DockStyle.Fill;
            _noCameraPanel.BackgroundImageLayout = ImageLayout.Stretch;
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// A right-click on a group member is passed through as a Ctrl-click with isRightClick set,
        /// so opening the menu keeps the multi-selection. The menu states are then recomputed for
        /// the clicked control before the menu appears at the mouse position.
        /// </summary>
        private void Panel_MouseClick(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            if (e.Button == MouseButtons.Right)
            {
                SetSelectedControl(control, _selectedControls.Count > 0 && _selectedControls.Find(x => x == control) != null, true);

                UpdateContextMenuItemStatus(control);
                _contextMenu.Show(control, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // The left button reads the live Ctrl key state through ModifierKeys.
                SetSelectedControl(control, ModifierKeys.HasFlag(Keys.Control));
            }
        }

        /// <summary>
        /// Content controls hook double-click but root panels do not, so only filled cells open
        /// their settings. Models of type NONE are ignored.
        /// </summary>
        private void Label_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            var controlModel = control.Tag as ParkingInfoContentControlModel;
            if (controlModel == null || controlModel.Type == PARKING_INFO_CONTROL_TYPE_ENUM.NONE)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                SetSelectedControl(control);
                ShowSettingControl(controlModel, controlModel.Type);
            }
        }

        #endregion

        #region ContextMenu

        /// <summary>
        /// Each item's Name is the key that UpdateContextMenuItemStatus matches. Copy, Paste, Merge
        /// and Unmerge start disabled and are enabled per right-click. The "-" entries become
        /// separators.
        /// </summary>
        private void InitializeContextMenu()
        {
            this._contextMenu = new ContextMenuStrip();
            //
            // Information
            //
            ToolStripMenuItem itemData = new ToolStripMenuItem();
            itemData.Text = StringResources.Find("DATA");
            itemData.Name = "data";
            AddDataContextMenuItems(itemData);
            _contextMenu.Items.Add(itemData);


            ToolStripMenuItem itemInData = new ToolStripMenuItem();
            itemInData.Text = StringResources.Find("IN_DATA");
            itemInData.Name = "in_data";
            AddInDataContextMenuItems(itemInData);
            _contextMenu.Items.Add(itemInData);

            //
            // Action
            //
            ToolStripMenuItem itemAction = new ToolStripMenuItem();
            itemAction.Text = StringResources.Find("ACTION");
            itemAction.Name = "action";
            AddActionContextMenuItems(itemAction);
            _contextMenu.Items.Add(itemAction);

            //
            // Label
            //
            ToolStripMenuItem itemLabel = new ToolStripMenuItem();
            itemLabel.Text = StringResources.Find("LABEL");
            itemLabel.Click += LabelMenuItem_Click;
            itemLabel.Name = "label";
            _contextMenu.Items.Add(itemLabel);

            //
            // Icon
            //
            ToolStripMenuItem itemIcon = new ToolStripMenuItem();
            itemIcon.Text = StringResources.Find("ICON");
            itemIcon.Name = "icon";
            itemIcon.Click += IconMenuItem_Click;
            _contextMenu.Items.Add(itemIcon);

            //
            // Empty
            //
            ToolStripMenuItem itemEmpty = new ToolStripMenuItem();
            itemEmpty.Text = StringResources.Find("DELETE");
            itemEmpty.Click += EmptyMenuItem_Click;
            itemEmpty.Name = "empty";
            _contextMenu.Items.Add(itemEmpty);

            _contextMenu.Items.Add("-");
            //
            // Copy
            //
            ToolStripMenuItem itemCopy = new ToolStripMenuItem();
            itemCopy.Text = StringResources.Find("COPY");
            itemCopy.Enabled = false;
            itemCopy.Name = "copy";
            itemCopy.Click += CopyMenuItem_Click;
            _contextMenu.Items.Add(itemCopy);

            //
            // Paste
            //
            ToolStripMenuItem itemPaste = new ToolStripMenuItem();
            itemPaste.Text = StringResources.Find("PASTE");
            itemPaste.Enabled = false;
            itemPaste.Name = "paste";
            itemPaste.Click += PasteMenuItem_Click;
            _contextMenu.Items.Add(itemPaste);

            _contextMenu.Items.Add("-");
            //
            // Merge
            //
            ToolStripMenuItem itemMerge = new ToolStripMenuItem();
            itemMerge.Text = StringResources.Find("MERGE_LAYOUT");
            itemMerge.Enabled = false;
            itemMerge.Name = "merge";
            itemMerge.Click += MergeMenuItem_Click;
            _contextMenu.Items.Add(itemMerge);

            //
            // Unmerge
            //
            ToolStripMenuItem itemUnMerge = new ToolStripMenuItem();
            itemUnMerge.Text = StringResources.Find("UNMERGE_LAYOUT");
            itemUnMerge.Enabled = false;
            itemUnMerge.Name = "unmerge";
            itemUnMerge.Click += UnMergeMenuItem_Click;
            _contextMenu.Items.Add(itemUnMerge);

            _contextMenu.Items.Add("-");
            //
            // Settings
            //
            ToolStripMenuItem itemSettings = new ToolStripMenuItem();
            itemSettings.Text = StringResources.Find("SETTING");
            itemSettings.Click += SettingMenuItem_Click;
            itemSettings.Name = "setting";
            _contextMenu.Items.Add(itemSettings);
        }

        /// <summary>
        /// Each entry's Tag holds the type as an int; DataMenuItem_Click casts it back, and the
        /// submenu checker compares it with the cell's type.
        /// </summary>
        private void AddDataContextMenuItems(ToolStripMenuItem rootMenuItem)
        {
            int[] controls = new int[]{
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.PLATE_NUMBER,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.USER_NAME,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.USER_CODE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.USER_TYPE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.AUTH_TYPE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.TIME,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.FARE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.CARD_NUMBER,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.DEPARTMENT,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.POSITION,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.GENDER,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.PLATE_IMAGE,
            };

            foreach (var item in controls)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Tag = item;
                menuItem.Text = StringResources.Find(((PARKING_INFO_CONTROL_TYPE_ENUM)item).ToString());
                menuItem.Click += DataMenuItem_Click;
                rootMenuItem.DropDownItems.Add(menuItem);
            }
        }

        private void AddInDataContextMenuItems(ToolStripMenuItem rootMenuItem)
        {
            int[] controls = new int[]{
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_PLATE_NUMBER,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_USER_NAME,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_USER_CODE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_USER_TYPE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_AUTH_TYPE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_TIME,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_FARE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_CARD_NUMBER,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_DEPARTMENT,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_POSITION,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_GENDER,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.IN_PLATE_IMAGE,
            };
            foreach (var item in controls)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Tag = item;
                // The first three characters of the type name are dropped so the in-data entries
                // reuse the data resource keys, as CreateContentControl does for their labels.
                menuItem.Text = StringResources.Find(((PARKING_INFO_CONTROL_TYPE_ENUM)item).ToString().Substring(3));
                menuItem.Click += DataMenuItem_Click;
                rootMenuItem.DropDownItems.Add(menuItem);
            }
        }

        private void AddActionContextMenuItems(ToolStripMenuItem rootMenuItem)
        {
            int[] controls = new int[]{
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.OPEN_LANE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.PRINT_INVOICE,
                (int)PARKING_INFO_CONTROL_TYPE_ENUM.EXECUTE_ACTION
            };
            foreach (var item in controls)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Tag = item;
                menuItem.Text = StringResources.Find(((PARKING_INFO_CONTROL_TYPE_ENUM)item).ToString());
                menuItem.Click += DataMenuItem_Click;
                rootMenuItem.DropDownItems.Add(menuItem);
            }
        }

        /// <summary>
        /// Runs on every right-click. The group whose numeric range holds the cell's type is
        /// checked: 100 to 299 for "data", 300 to 499 for "in_data", and 500 and above for
        /// "action". For example, type 305 checks "in_data" and its matching sub-entry. Groups left
        /// unchecked get -1 passed down to clear their sub-entry checks. Merge and Unmerge are
        /// re-evaluated against the current selection.
        /// </summary>
        private void UpdateContextMenuItemStatus(Control control)
        {
            //update all menu status base on current selected control
            if (control.Tag == null) return;
            var controlModel = control.Tag as ParkingInfoContentControlModel;

            foreach (var item in _contextMenu.Items)
            {
                var menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    int controlType = (int)controlModel.Type;
                    string menuName = menuItem.Name == null ? "" : menuItem.Name;

                    //Checked attribute
                    if (controlType >= 100 && controlType < 300 && menuName == "data")
                    {
                        menuItem.Checked = true;
                        UpdateContextMenuItemStatus(menuItem, controlType);
                    }
                    else if (controlType >= 300 && controlType < 500 && menuName == "in_data")
                    {
                        menuItem.Checked = true;
                        UpdateContextMenuItemStatus(menuItem, controlType);
                    }
                    else if (controlType >= 500 && menuName == "action")
                    {
                        menuItem.Checked = true;
                        UpdateContextMenuItemStatus(menuItem, controlType);
                    }
                    else if (controlModel.Type == PARKING_INFO_CONTROL_TYPE_ENUM.LABEL && menuName == "label")
                    {
                        menuItem.Checked = true;
                    }
                    else if (controlModel.Type == PARKING_INFO_CONTROL_TYPE_ENUM.ICON && menuName == "icon")
                    {
                        menuItem.Checked = true;
                    }
                    else if (menuItem.Checked)
                    {
                        menuItem.Checked = false;
                    }

                    if (menuName == "data" && !menuItem.Checked)
                    {
                        UpdateContextMenuItemStatus(menuItem, -1);
                    }
                    else if (menuName == "in_data" && !menuItem.Checked)
                    {
                        UpdateContextMenuItemStatus(menuItem, -1);
                    }
                    else if (menuName == "action" && !menuItem.Checked)
                    {
                        UpdateContextMenuItemStatus(menuItem, -1);
                    }
                    else if (menuName == "merge")
                    {
                        menuItem.Enabled = IsEnableMerge();
                    }
                    else if (menuName == "unmerge")
                    {
                        menuItem.Enabled = IsEnableUnMerge();
                    }

                    // Enabled attribute
                    if (menuItem.Name == "copy")
                    {
                        menuItem.Enabled = controlModel.Type != PARKING_INFO_CONTROL_TYPE_ENUM.NONE;
                    }
                    else if (menuItem.Name == "paste")
                    {
                        menuItem.Enabled = controlModel.Type == PARKING_INFO_CONTROL_TYPE_ENUM.NONE && _copyControlModel != null;
                    }
                    else if (menuName == "empty")
                    {
                        menuItem.Enabled = controlModel.Type != PARKING_INFO_CONTROL_TYPE_ENUM.NONE;
                    }
                }
            }
        }

        /// <summary>
        /// Unmerge needs exactly one selected cell, with no multi-selection beyond it, whose model
        /// spans more than one row or column.
        /// </summary>
        private bool IsEnableUnMerge()
        {
            if (_selectedControl == null || _selectedControls.Count > 1)
            {
                return false;
            }
            ParkingInfoContentControlModel ctrModel = _selectedControl.Tag as ParkingInfoContentControlModel;
            if (ctrModel == null || (ctrModel.ColSpan <= 1 && ctrModel.RowSpan <= 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Merge is offered only for two or more selected cells that are all empty, that touch one
        /// another and that form rows of equal width. Controls without a model Tag are skipped, and
        /// any filled cell disables the command.
        /// </summary>
        private bool IsEnableMerge()
        {
            //Data is not empty
            if (_selectedControls.Count < 2)
            {
                return false;
            }

            //Selected Control only (not yet: do not merge other control type)
            List<ParkingInfoContentControlModel> ctrModels = new List<ParkingInfoContentControlModel>();
            foreach (var ctrl in _selectedControls)
            {
                ParkingInfoContentControlModel ctrModel = ctrl.Tag as ParkingInfoContentControlModel;
                if (ctrModel == null)
                    continue;

                if (ctrModel.Type != PARKING_INFO_CONTROL_TYPE_ENUM.NONE)
                {
                    return false;
                }
                ctrModels.Add(ctrModel);
            }

            //if only 1 ctrlModel, do not merge
            if (ctrModels.Count < 2)
            {
                return false;
            }

            // Sorting by grid row, then by grid column, means each cell is checked only against
            // cells above it or to its left.
            ctrModels = ctrModels.OrderBy(x => GetNartualGridRow(x.Row)).ThenBy(x => GetNartualGridCol(x.Col)).ToList();
            List<ParkingInfoContentControlModel> cached = new List<ParkingInfoContentControlModel>();
            Dictionary<int, int> rows = new Dictionary<int, int>(); //key=row index, value=col index+span
            foreach (var ctrModel in ctrModels)
            {
                int rowIdx = GetNartualGridRow(ctrModel.Row);
                int colIdx = GetNartualGridCol(ctrModel.Col);
                //Validate adjacent controls
                bool areAdjacent = false;
                foreach (var cache in cached)
                {
                    // A cell counts as adjacent to an earlier one if it sits in the row just below
                    // that cell's last row and in its last column, or in the column just right of
                    // its last column and in its last row. For a 2x2 block, (1,0) touches (0,0)
                    // from below and (1,1) touches (0,1) from below.
                    if (rowIdx - 1 == GetNartualGridRow(cache.Row) + (cache.RowSpan - 1) && colIdx == GetNartualGridCol(cache.Col) + (cache.ColSpan - 1)
                        || (colIdx - 1) == GetNartualGridCol(cache.Col) + (cache.ColSpan - 1) && rowIdx == GetNartualGridRow(cache.Row) + cache.RowSpan - 1)
                    {
                        areAdjacent = true;
                        break;
                    }
                }
                cached.Add(ctrModel);
                if (!areAdjacent && cached.Count > 1)
                {
                    return false;
                }

                //Validate rectangle
                for (int tempSpanRow = rowIdx; tempSpanRow <= rowIdx + (ctrModel.RowSpan - 1); ++tempSpanRow)
                {
                    if (!rows.ContainsKey(tempSpanRow))
                    {
                        rows.Add(tempSpanRow, 0);
                    }
                    // Adds the cell's width to every grid row it covers. For an L shape made of
                    // (0,0), (0,1) and (1,0), this gives {0:2, 1:1}, which the loop below rejects.
                    rows[tempSpanRow] = rows[tempSpanRow] + 1 + (ctrModel.ColSpan - 1);
                }
            }

            // Every pair of distinct rows must have the same total width.
            foreach (var item in rows)
            {
                foreach (var itemSub in rows)
                {
                    if (item.Key != itemSub.Key && item.Value != itemSub.Value)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Relies on the Merge menu item having been enabled by IsEnableMerge. The top-left cell
        /// becomes the merged cell and gets spans reaching the bottom-right extent. Other models
        /// stay in _controls unchanged; RenderInfoGrid simply covers them, and they reappear after
        /// an unmerge.
        /// </summary>
        private void HandleMerge()
        {
            if (_selectedControls.Count < 2)
            {
                return;
            }

            List<ParkingInfoContentControlModel> ctrModels = new List<ParkingInfoContentControlModel>();
            foreach (var ctrl in _selectedControls)
            {
                ParkingInfoContentControlModel ctrModel = ctrl.Tag as ParkingInfoContentControlModel;
                if (ctrModel != null)
                {
                    ctrModels.Add(ctrModel);
                }
            }

            if (ctrModels.Count < 2)
            {
                return;
            }

            // The 100000 sentinels are larger than any grid position, so the first cell always
            // becomes the target.
            int targetRowIdx = 100000, targetColIdx = 100000, maxRowIdx = -1, maxColIdx = -1;
            ParkingInfoContentControlModel cloneModel = null;
            ctrModels = ctrModels.OrderBy(x => GetNartualGridRow(x.Row)).ThenBy(x => GetNartualGridCol(x.Col)).ToList();
            foreach (var ctrModel in ctrModels)
            {
                int rowIdx = GetNartualGridRow(ctrModel.Row);
                int colIdx = GetNartualGridCol(ctrModel.Col);

                //Find target controlmodel
                if (rowIdx < targetRowIdx)
                {
                    targetRowIdx = rowIdx;
                    targetColIdx = colIdx;

                    cloneModel = ctrModel;
                }
                else if (rowIdx == targetRowIdx && colIdx < targetColIdx)
                {
                    targetColIdx = colIdx;
                    cloneModel = ctrModel;
                }

                //Find max position
                int endRowIdx = rowIdx + ctrModel.RowSpan - 1;
                int endColIdx = colIdx + ctrModel.ColSpan - 1;
                // Keeps the lowest end row and, within that row, the rightmost end column; the
                // sorted order makes this the bottom-right corner of a valid rectangle.
                if (endRowIdx > maxRowIdx)
                {
                    maxRowIdx = endRowIdx;
                    maxColIdx = endColIdx;
                }
                else if (endRowIdx == maxRowIdx && endColIdx > maxColIdx)
                {
                    maxColIdx = endColIdx;
                }
            }

            if (cloneModel == null)
            {
                return;
            }

            // For a 2x2 block at rows 0 to 1 and columns 0 to 1, the target is (0,0) and the
            // maximum is (1,1), giving RowSpan 2 and ColSpan 2.
            cloneModel.RowSpan = maxRowIdx - targetRowIdx + 1;
            cloneModel.ColSpan = maxColIdx - targetColIdx + 1;

            SaveSetting();
            UpdateInfoGrid();
        }

        /// <summary>
        /// Uses the same checks as IsEnableUnMerge. Resetting both spans to 1 and re-rendering
        /// brings back the covered cells with their own stored models.
        /// </summary>
        private void HandleUnMerge()
        {
            if (_selectedControl == null || _selectedControls.Count > 1)
            {
                return;
            }
            ParkingInfoContentControlModel ctrModel = _selectedControl.Tag as ParkingInfoContentControlModel;
            if (ctrModel == null || (ctrModel.ColSpan <= 1 && ctrModel.RowSpan <= 1))
            {
                return;
            }

            ctrModel.RowSpan = 1;
            ctrModel.ColSpan = 1;
            SaveSetting();
            UpdateInfoGrid();
        }

        /// <summary>
        /// Walks up from the given control, itself included, to the first ancestor named "root"; it
        /// returns null if there is none.
        /// </summary>
        private Control GetRootPanelControl(Control ctr)
        {
            Control control = ctr;
            while (control.Name != "root")
            {
                if (control.Parent == null)
                {
                    return null;
                }

                control = control.Parent;
            }

            return control;
        }

        /// <summary>
        /// Checks the sub-entry whose Tag equals value and unchecks the rest; the foreach cast
        /// assumes every drop-down entry is a ToolStripMenuItem.
        /// </summary>
        private void UpdateContextMenuItemStatus(ToolStripMenuItem rootMenuItem, int value)
        {
            foreach (ToolStripMenuItem item in rootMenuItem.DropDownItems)
            {
                if (item.Tag != null)
                {
                    if ((int)item.Tag == value)
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Puts new content into the selected cell. If the root panel itself is selected its
        /// children are replaced; otherwise its root ancestor is found first. The selection then
        /// moves to the new content control.
        /// </summary>
        private void AddControlToSelectedControl(Control control)
        {
            if (control == null)
            {
                return;
            }

            if (_selectedControl is Panel && _selectedControl.Name == "root")
            {
                (_selectedControl as Panel).Controls.Clear();
                (_selectedControl as Panel).Controls.Add(control);
                _selectedControl = control;
            }
            else
            {
                Control rootControl = GetRootPanelControl(_selectedControl);
                if (rootControl.Name == "root")
                {
                    rootControl.Controls.Clear();
                    rootControl.Controls.Add(control);
                    _selectedControl = control;
                }
            }
        }

        /// <summary>
        /// Choosing the cell's current type reopens its settings. NONE empties the cell: the model
        /// keeps its other attributes but is saved as NONE. Any other type goes through the
        /// settings dialog, which changes the type only if a result comes back.
        /// </summary>
        private void AddControlToSelectedControl(PARKING_INFO_CONTROL_TYPE_ENUM controlType)
        {
            if (_selectedControl == null || _selectedControl.Tag == null)
            {
                return;
            }

            ParkingInfoContentControlModel controlModel = _selectedControl.Tag as ParkingInfoContentControlModel;
            if (controlModel.Type == controlType)
            {
                ShowSettingControl(controlModel, controlType);
                return;
            }

            if (controlType == PARKING_INFO_CONTROL_TYPE_ENUM.NONE)
            {
                controlModel.Type = controlType;
                SaveSetting();

                // When the root panel is already selected, the cell is already empty and only the
                // saved model changes. Otherwise the selection moves up to the root panel, whose
                // content is removed.
                if (_selectedControl.Name == "root" || (_selectedControl.Parent as Panel).Name != "root")
                {
                    return;
                }
                _selectedControl = _selectedControl.Parent as Panel;
                _selectedControl.Controls.Clear();
            }
            else
            {
                ShowSettingControl(controlModel, controlType);
            }
        }

        private void LabelMenuItem_Click(object sender, EventArgs e)
        {
            this.AddControlToSelectedControl(PARKING_INFO_CONTROL_TYPE_ENUM.LABEL);
        }

        /// <summary>
        /// Asks for confirmation only when the cell holds content; empty cells and untagged
        /// selections go straight through.
        /// </summary>
        private void EmptyMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedControl == null || _selectedControl.Tag == null || !(_selectedControl.Tag is ParkingInfoContentControlModel))
            {
                this.AddControlToSelectedControl(PARKING_INFO_CONTROL_TYPE_ENUM.NONE);
                return;
            }

            ParkingInfoContentControlModel controlModel = _selectedControl.Tag as ParkingInfoContentControlModel;
            if (controlModel.Type != PARKING_INFO_CONTROL_TYPE_ENUM.NONE)
            {
                if (CustomMessageBox.ConfirmYesNo(StringResources.Find("REMOVE_CONTROL_CONFIRM")))
                {
                    this.AddControlToSelectedControl(PARKING_INFO_CONTROL_TYPE_ENUM.NONE);
                }
            }
            else
            {
                this.AddControlToSelectedControl(PARKING_INFO_CONTROL_TYPE_ENUM.NONE);
            }
        }

        private void IconMenuItem_Click(object sender, EventArgs e)
        {
            this.AddControlToSelectedControl(PARKING_INFO_CONTROL_TYPE_ENUM.ICON);
        }

        private void DataMenuItem_Click(object sender, EventArgs e)
        {
            // The Tag set by the submenu builders is the type as an int.
            int itemTag = (int)(sender as ToolStripMenuItem).Tag;
            this.AddControlToSelectedControl((PARKING_INFO_CONTROL_TYPE_ENUM)itemTag);
        }

        //Open Setting Dialog from Parking Lane Panel
        private void SettingMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives a clone. The clone is compared with the current model before the
            // result is copied in, to decide whether the grid has to be rebuilt.
            ParkingChannelInfoModel cloneModel = _parkingInfo.Clone();
            ParkingChannelInfoModel newInfo = ParkingSettingViewModel.Instance.OpenChannelSetting(cloneModel);
            if (newInfo != null)
            {
                bool isReloadInfoGrid = _parkingInfo.IsChangeInfoGrid(cloneModel);
                _parkingInfo.CopyFrom(newInfo);

                if (isReloadInfoGrid)
                {
                    UpdateInfoGrid();
                }
            }
        }

        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedControl == null || _selectedControl.Tag == null || !(_selectedControl.Tag is ParkingInfoContentControlModel))
            {
                return;
            }

            // Stores a reference rather than a copy; the copy is made at paste time, so later
            // edits to this cell before a paste are carried over.
            _copyControlModel = _selectedControl.Tag as ParkingInfoContentControlModel;
        }

        private void PasteMenuItem_Click(object sender, EventArgs e)
        {
            // Pasting needs an empty cell, that is a selected root panel with no content.
            if (_copyControlModel == null || _selectedControl == null || _selectedControl.Name != "root")
            {
                return;
            }
            ParkingInfoContentControlModel controlModel = new ParkingInfoContentControlModel();
            controlModel.CopyFrom(_copyControlModel);

            // The panel's grid position is turned back into stored Row/Col keys, so the pasted
            // model lands on this cell rather than on the copied one.
            int row = _infoGrid.GetRow(_selectedControl);
            int col = _infoGrid.GetColumn(_selectedControl);
            FindLaneRowColIdx(row, col, out int aRowIdx, out int aColIdx);
            controlModel.Row = aRowIdx;
            controlModel.Col = aColIdx;

            Control control = CreateContentControl(controlModel);
            if (control == null)
            {
                return;
            }

            _selectedControl.Tag = controlModel;
            _selectedControl.Controls.Add(control);
            _selectedControl = control;

            _copyControlModel = null;
            // Any model already stored at these keys, such as the NONE placeholder, is replaced so
            // _controls holds one model per cell.
            _controls.RemoveAll(x => x.Row == aRowIdx && x.Col == aColIdx);
            _controls.Add(controlModel);
            this.SaveSetting();
        }

        private void MergeMenuItem_Click(object sender, EventArgs e)
        {
            HandleMerge();
        }

        private void UnMergeMenuItem_Click(object sender, EventArgs e)
        {
            HandleUnMerge();
        }
        #endregion

        #region Info Grid

        /// <summary>
        /// Single cell borders draw the grid lines between cells; the grid fills this control.
        /// </summary>
        private void InitializeInfoGrid()
        {
            _infoGrid = new TableLayoutPanel();
            _infoGrid.Dock = DockStyle.Fill;
            _infoGrid.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            _infoGrid.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            _infoGrid.Padding = new Padding(0);

            this.Controls.Add(_infoGrid);
        }

        /// <summary>
        /// Layout is suspended while every cell is rebuilt. ParseControls must run first because
        /// RenderInfoGrid looks up cells in _controls through FindControlModel.
        /// </summary>
        private void UpdateInfoGrid()
        {
            _infoGrid.SuspendLayout();

            //Load Controls from _parkingInfo
            ParseControls();

            var grids = ParseInfoGridData();
            RenderInfoGrid(grids.Item1, grids.Item2);

            _infoGrid.ResumeLayout(true);
        }

        /// <summary>
        /// Discards the old cell controls, so any selection is cleared as well. Each row's and
        /// column's SizeType and Value become its style. A duplicate Index in the stored rows or
        /// columns makes Dictionary.Add throw.
        /// </summary>
        private void RenderInfoGrid(List<ParkingInfoContentGridCellModel> rows, List<ParkingInfoContentGridCellModel> columns)
        {
            _rowIndexes.Clear();
            _columnIndexes.Clear();
            _selectedControl = null;
            _selectedControls.Clear();
            _infoGrid.Controls.Clear();
            _infoGrid.RowStyles.Clear();
            _infoGrid.ColumnStyles.Clear();

            _infoGrid.RowCount = rows.Count;
            _infoGrid.ColumnCount = columns.Count;

            //Rows
            int idx = 0;
            foreach (var row in rows)
            {
                _infoGrid.RowStyles.Add(new RowStyle(row.SType, (float)row.Value));
                _rowIndexes.Add(row.Index, idx);
                idx++;
            }
            //Columns
            idx = 0;
            foreach (var col in columns)
            {
                _infoGrid.ColumnStyles.Add(new ColumnStyle(col.SType, (float)col.Value));
                _columnIndexes.Add(col.Index, idx);
                idx++;
            }

            //Controls
            List<string> invalid = new List<string>();
            for (int i = 0; i < _infoGrid.RowCount; i++)
            {
                for (int j = 0; j < _infoGrid.ColumnCount; j++)
                {
                    if (!invalid.Contains($"{i}-{j}"))
                    {
                        var controlModel = FindControlModel(i, j);
                        Control control = CreateControl(controlModel);
                        _infoGrid.Controls.Add(control, j, i);

                        if (controlModel.ColSpan > 1)
                        {
                            _infoGrid.SetColumnSpan(control, controlModel.ColSpan);
                        }
                        if (controlModel.RowSpan > 1)
                        {
                            _infoGrid.SetRowSpan(control, controlModel.RowSpan);
                        }

                        for (int tempRow = i; tempRow <= i + (controlModel.RowSpan - 1); ++tempRow)
                        {
                            for (int tempCol = j; tempCol <= j + (controlModel.ColSpan - 1); ++tempCol)
                            {
                                invalid.Add($"{tempRow}-{tempCol}");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverse lookup from grid position to stored Index by a linear scan; a position with no
        /// entry yields 0.
        /// </summary>
        private void FindLaneRowColIdx(int rowIdx, int colIdx, out int aRowIdx, out int aColIdx)
        {
            aColIdx = 0;
            aRowIdx = 0;
            foreach (var item in _rowIndexes)
            {
                if (item.Value == rowIdx)
                {
                    aRowIdx = item.Key;
                    break;
                }
            }
            foreach (var item in _columnIndexes)
            {
                if (item.Value == colIdx)
                {
                    aColIdx = item.Key;
                    break;
                }
            }
        }

        /// <summary>
        /// Missing, null or empty "COL" and "ROW" entries each become one 100-percent track, so the
        /// grid always has at least one cell. The tuple returns rows first and columns second.
        /// </summary>
        private Tuple<List<ParkingInfoContentGridCellModel>, List<ParkingInfoContentGridCellModel>> ParseInfoGridData()
        {
            List<ParkingInfoContentGridCellModel> cols = new List<ParkingInfoContentGridCellModel>();
            List<ParkingInfoContentGridCellModel> rows = new List<ParkingInfoContentGridCellModel>();
            if (_parkingInfo.Value.ContainsKey("COL") && _parkingInfo.Value["COL"] != null)
            {
                cols = JsonConvert2.DeserializeObject2<List<ParkingInfoContentGridCellModel>>(_parkingInfo.Value["COL"].ToString());
            }

            if (_parkingInfo.Value.ContainsKey("ROW") && _parkingInfo.Value["ROW"] != null)
            {
                rows = JsonConvert2.DeserializeObject2<List<ParkingInfoContentGridCellModel>>(_parkingInfo.Value["ROW"].ToString());
            }

            if (cols == null) cols = new List<ParkingInfoContentGridCellModel>();
            if (cols.Count == 0)
            {
                cols.Add(new ParkingInfoContentGridCellModel() { Index = 0, SType = System.Windows.Forms.SizeType.Percent, Value = 100 });
            }

            if (rows == null) rows = new List<ParkingInfoContentGridCellModel>();
            if (rows.Count == 0)
            {
                rows.Add(new ParkingInfoContentGridCellModel() { Index = 0, SType = System.Windows.Forms.SizeType.Percent, Value = 100 });
            }

            return new Tuple<List<ParkingInfoContentGridCellModel>, List<ParkingInfoContentGridCellModel>>(rows, cols);
        }

        /// <summary>
        /// Missing or null stored data leaves the current _controls list as it is; only a null
        /// result is replaced with an empty list.
        /// </summary>
        private void ParseControls()
        {
            if (_parkingInfo.Value.ContainsKey(INFO_CONTROLS_KEY) && _parkingInfo.Value[INFO_CONTROLS_KEY] != null)
            {
                _controls = JsonConvert2.DeserializeObject2<List<ParkingInfoContentControlModel>>(_parkingInfo.Value[INFO_CONTROLS_KEY].ToString());
            }
            if (_controls == null)
            {
                _controls = new List<ParkingInfoContentControlModel>();
            }
        }

        /// <summary>
        /// Stored row Index to grid row position, or -1 when the Index is not in the current grid.
        /// </summary>
        private int GetNartualGridRow(int row)
        {
            if (_rowIndexes.ContainsKey(row))
            {
                return _rowIndexes[row];
            }
            return -1;
        }

        /// <summary>
        /// Stored column Index to grid column position, or -1 when the Index is not in the current
        /// grid.
        /// </summary>
        private int GetNartualGridCol(int col)
        {
            if (_columnIndexes.ContainsKey(col))
            {
                return _columnIndexes[col];
            }
            return -1;
        }
        #endregion
    }
}
