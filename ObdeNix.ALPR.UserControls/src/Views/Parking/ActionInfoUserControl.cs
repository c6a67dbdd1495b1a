/*
 * Builds and runs a dialog form for creating or editing one parking action, made of a name, an
 * action type and settings that depend on the type. The host sets Dialog and then calls
 * FormOpening, which builds a fixed top table holding the name and type fields and a fill table
 * whose rows are rebuilt each time the type combobox changes. Every input control carries its
 * setting key in Tag, and GetInfo gathers the values of the current fields by those keys into a
 * new ParkingActionModel and checks them. SaveClicked passes that model to ParkingActionViewModel
 * to insert or update it, and ApplyButtonClicked runs it once without saving. ActionModel holds
 * the action being edited and is set to null when the dialog is cancelled, closed or saved without
 * changes.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ObdeNix.ALPR.UserControls.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    public partial class ActionInfoUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction, IShownDialog
    {
        public string DialogTitle => ObdeNix.Common.Internationalization.StringResources.Find("ACTION");
        public int DialogWidth => 450;
        public int DialogHeight => 400;
        /// <summary>
        /// Null means a new action is being created, and a non-null value pre-fills the fields.
        /// After a save it holds the model as entered, and it is set back to null on cancel, close,
        /// an unchanged save or a declined in-use confirmation.
        /// </summary>
        public ParkingActionModel ActionModel { private set; get; }

        /// <summary>
        /// _tableContent holds the fixed name and type rows at the top. _infoContent holds the rows
        /// for the selected type and is cleared and refilled on every type change.
        /// </summary>
        private TableLayoutPanel _tableContent;
        private TableLayoutPanel _infoContent;
        /// <summary>
        /// Created lazily by the first help button and then shared by all help buttons.
        /// </summary>
        private ToolTip _toolTip;
        /// <summary>
        /// Layout sizes in pixels. PADDING_WIDTH is also used as the height of the top padding
        /// rows.
        /// </summary>
        private const int ROW_HEIGHT = 23;
        private const int PADDING_WIDTH = 10;
        private const int PADDING_HEIGHT = 5;
        private const int MIN_LABEL_WIDTH = 150;

        /// <summary>
        /// Host dialog. It must be set before FormOpening, because building the form calls
        /// SetVisibleOtherButton and UpdateSize on it.
        /// </summary>
        private IDialog _dialog;
        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        /// <summary>
        /// Only stores the model and runs the designer setup. The fields are built later in
        /// FormOpening, once the dialog has been set.
        /// </summary>
        public ActionInfoUserControl(ParkingActionModel actionModel = null)
        {
            this.ActionModel = actionModel;

            this.Dock = DockStyle.Fill;

            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the tables must exist before RenderGUI fills them, and the "type"
        /// combobox must exist before UpdateWhenActionTypeChanged looks it up. The explicit call is
        /// needed because the type handler is attached after the initial selection is set, so that
        /// selection never raises the event.
        /// </summary>
        private void InitializeAll()
        {
            InitializeTableLayout();
            RenderGUI();
            UpdateWhenActionTypeChanged();

            ShowRunTestButton();
        }

        private void ShowRunTestButton()
        {
            _dialog.SetVisibleOtherButton(true, ObdeNix.Common.Internationalization.StringResources.Find("RUN_TEST"));
        }

        /// <summary>
        /// The Fill panel is added before the Top panel, so the Top panel claims its strip first,
        /// since WinForms docks the last-added control first.
        /// </summary>
        private void InitializeTableLayout()
        {
            _infoContent = new TableLayoutPanel();
            _infoContent.Dock = DockStyle.Fill;
            this.Controls.Add(_infoContent);

            _tableContent = new TableLayoutPanel();
            // 61 = 10 top padding + 23 name row + 5 spacer + 23 type row.
            _tableContent.Height = 61;
            _tableContent.Dock = DockStyle.Top;
            this.Controls.Add(_tableContent);
        }

        /// <summary>
        /// Uses three columns with the fields in the middle column 1. Rows alternate: row 0 is
        /// padding, then each field takes a 23 px row followed by a 5 px spacer, so rowIndex
        /// advances by 2 per field (1 for name, 3 for type).
        /// </summary>
        private void RenderGUI()
        {
            _tableContent.ColumnCount = 3;
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));

            int rowIndex = 1;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // An empty value makes CreateTextBox fall back to the model's "name" entry. Required
            // adds " (*)" to the translated label.
            _tableContent.Controls.Add(CreateTextBox("NAME", "name", ActionModel?.Name ?? "", required: true), 1, rowIndex);

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex += 2;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            var ctrlActionType = CreateCombobox("ACTION_TYPE", "type", GetActionTypes(), GetActionTypeSelectedIndex());
            // CreateCombobox adds the combobox to its panel before the label, so it is
            // Controls[0].
            var cbActionType = (ctrlActionType.Controls[0] as CustomCombobox);
            // Attached after CreateCombobox has set SelectedIndex, so only later user changes
            // raise it.
            cbActionType.SelectedIndexChanged += ActionInfoUserControl_SelectedIndexChanged;
            _tableContent.Controls.Add(ctrlActionType, 1, rowIndex);
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex += 2;

            // RowCount is kept equal to the number of row styles added: five here.
            _tableContent.RowCount = _tableContent.RowStyles.Count;
        }

        private void ActionInfoUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateWhenActionTypeChanged();
        }

        /// <summary>
        /// Returns without change if the type combobox is not built yet or has no selection.
        /// Otherwise it clears the info table and lays down padding, a 1 px divider row and padding
        /// (rows 0–2), then the type's fields from row 3. UPDATE_LED has no case, so only the
        /// divider is shown and the dialog size is left as it was.
        /// </summary>
        private void UpdateWhenActionTypeChanged()
        {
            var type = FindControlByName("type");
            if (type == null)
            {
                return;
            }

            var cbType = (type as CustomCombobox).SelectedItem as ComboboxItem<PARKING_ACTION_TYPE_ENUM>;
            if (cbType == null)
            {
                return;
            }

            // Removing the old fields matters because GetInfo reads whatever tagged controls are
            // in _infoContent, so fields from the previous type would otherwise be saved too.
            _infoContent.Controls.Clear();
            _infoContent.RowStyles.Clear();
            _infoContent.ColumnStyles.Clear();

            _infoContent.ColumnCount = 3;
            _infoContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));
            _infoContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            _infoContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, PADDING_WIDTH));

            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 1));
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_WIDTH));

            var borderTop = new Panel();
            borderTop.BackColor = Color.FromArgb(70, 70, 60);
            borderTop.Dock = DockStyle.Fill;
            borderTop.Margin = new Padding(3, 0, 0, 0);
            // The divider sits in the middle column of the 1 px row.
            _infoContent.Controls.Add(borderTop, 1, 1);

            switch (cbType.Value)
            {
                case PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL:
                    RenderActiveIOControlSettings();
                    break;
                case PARKING_ACTION_TYPE_ENUM.DETECT_PLATE:
                    RenderDetectPlateSettings();
                    break;
            }
        }

        private void RenderActiveIOControlSettings()
        {
            // Height 275 fits the divider and the four rows below it.
            _dialog.UpdateSize(DialogWidth, 275);

            int rowIndex = 3;
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // Lists the smart-control devices. The index comes from the saved "ioctr" value, or is
            // -1 when there is none, and NoneText is set to "NONE".
            var iocontrollerPanel = CreateCombobox("SMART_CONTROL", "ioctr",
                        ParkingDeviceViewModel.Instance.GetDeviceComboboxItems(typeof(SmartControlModel)),
                        GetIOControlSelectedIndex(), "NONE", true);
            var cbIOController = (iocontrollerPanel.Controls[0] as CustomCombobox);
            // Attached after the initial selection, so the contact list below is filled here
            // directly from that selection.
            cbIOController.SelectedIndexChanged += IOControlCombobox_SelectedIndexChanged;
            _infoContent.Controls.Add(iocontrollerPanel, 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));
            rowIndex += 2;
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));

            // With no controller selected, a null Value is passed and the contact list is built
            // for null.
            var selectedIOController = (cbIOController.SelectedItem as ComboboxItem<string>);
            var iocontactPanel = CreateCombobox("SMART_CONTROL_CONTACT", "iocont",
            ParkingDeviceViewModel.Instance.GetIOControlContacts(selectedIOController?.Value),
             GetIOControlContactSelectedIndex(selectedIOController), "NONE", true);
            _infoContent.Controls.Add(iocontactPanel, 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));

            rowIndex += 2;
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // Status items are ON = 1 and OFF = 0, and the index comes from the saved "status"
            // value.
            var statusPanel = CreateCombobox("STATUS", "status", GetIOContactStatus(), GetIOContactStatusSelectedIndex());
            _infoContent.Controls.Add(statusPanel, 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));

            rowIndex += 2;
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // The value passed is never empty, so CreateTextBox does not fall back to the model.
            // It is the saved "kcont" integer, or "0" for a new action.
            _infoContent.Controls.Add(
                CreateTextBox("KEEP_CONTACT_TIME", "kcont", ActionModel != null ? ActionModel.GetValue<int>("kcont", 0).ToString() : "0", true, "KEEP_CONTACT_TIME_HELP"), 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));

            rowIndex += 2;
            _infoContent.RowCount = _infoContent.RowStyles.Count;
        }

        private void RenderDetectPlateSettings()
        {
            _dialog.UpdateSize(DialogWidth, 250);

            int rowIndex = 3;
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // An index of -1 leaves no camera selected when the form opens.
            _infoContent.Controls.Add(CreateCombobox("CAMERA", "cam", CameraSettingViewModel.Instance.GetCameraIdComboboxItems(), -1, "NONE"), 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));

            rowIndex += 2;

            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // The default "60" is not empty, so no saved value replaces it here.
            _infoContent.Controls.Add(CreateTextBox("SCAN_TIME", "scant", "60", true), 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));

            rowIndex += 2;

            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _infoContent.Controls.Add(CreateCheckBox("ENALE_DETECT_PLATE_BY_ANOTHER_SERVER", "kcont", false, null), 1, rowIndex);
            _infoContent.RowStyles.Add(new RowStyle(SizeType.Absolute, PADDING_HEIGHT));

            rowIndex += 2;

            _infoContent.RowCount = _infoContent.RowStyles.Count;
        }

        /// <summary>
        /// Refreshes the contact choices when the controller changes, searching only _infoContent
        /// by Tag. The saved contact is reselected if it is in the new list; otherwise the index is
        /// -1.
        /// </summary>
        private void IOControlCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = FindControlByName("iocont", _infoContent);
            var selectControl = FindControlByName("ioctr", _infoContent);
            if (control == null || selectControl == null)
            {
                return;
            }

            var selectedIOControl = (selectControl as CustomCombobox).SelectedItem as ComboboxItem<string>;
            var contacts = ParkingDeviceViewModel.Instance.GetIOControlContacts(selectedIOControl?.Value);

            (control as CustomCombobox).DataSource = contacts;
            (control as CustomCombobox).SelectedIndex = GetIOControlContactSelectedIndex(selectedIOControl);
        }

        /// <summary>
        /// The panel holds the textbox (Fill), an optional help button (Left) and the label (Left).
        /// Because later Left controls dock first, the label ends up leftmost, then the button, and
        /// the textbox fills the rest.
        /// </summary>
        private Panel CreateTextBox(string iKey, string name, string value = "", bool isNumeric = false, string helpiKey = null, bool required = false)
        {
            // Only an empty value is replaced, read from the model under the same key as the Tag,
            // so callers pass "" to mean "use the saved value".
            if (ActionModel != null && value.Length == 0)
            {
                value = ActionModel.GetValue<string>(name, "");
            }

            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Margin = new Padding(0);

            var textbox = new CustomTextBox();
            textbox.Dock = DockStyle.Fill;
            textbox.Text = value;
            textbox.IsNumeric = isNumeric;
            // The Tag is the setting key that FindControlByName and GetInfo look up.
            textbox.Tag = name;
            panel.Controls.Add(textbox);

            if (helpiKey != null)
            {
                var btn = CreateTooltip(helpiKey);
                panel.Controls.Add(btn);
            }

            var lbl = CreateLabel(iKey, required);
            if (helpiKey != null)
            {
                // 126 + the 24 px help button = 150 = MIN_LABEL_WIDTH, so textboxes with and
                // without help start at the same x.
                lbl.MinimumSize = new Size(126, 0);
            }

            panel.Controls.Add(lbl);

            return panel;
        }

        /// <summary>
        /// Uses the same layout as CreateTextBox. The checkbox shows iKey as its own text, and the
        /// label gets an empty key, so it only reserves the label column width.
        /// </summary>
        private Panel CreateCheckBox(string iKey, string name, bool ischecked = false, string helpiKey = null, bool required = false)
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Margin = new Padding(0);

            var checkbox = new SettingCheckBox();
            checkbox.Dock = DockStyle.Fill;
            checkbox.Checked = ischecked;
            checkbox.Tag = name;
            checkbox.Text = iKey;

            panel.Controls.Add(checkbox);

            if (helpiKey != null)
            {
                var btn = CreateTooltip(helpiKey);
                panel.Controls.Add(btn);
            }

            var lbl = CreateLabel("", required);
            if (helpiKey != null)
            {
                lbl.MinimumSize = new Size(126, 0);
            }

            panel.Controls.Add(lbl);

            return panel;
        }

        /// <summary>
        /// All help buttons share one ToolTip with a 300 ms initial delay. Each button is 24 px
        /// wide with a 20 px icon and shows the translated help text.
        /// </summary>
        private IconButton CreateTooltip(string iKey)
        {
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
                _toolTip.InitialDelay = 300;
            }

            IconButton btn = new IconButton();

            btn.Width = 24;
            btn.IconSize = 20;
            btn.Padding = new Padding(2, 5, 2, 5);

            btn.Dock = DockStyle.Left;
            btn.Icon = ParkingIconHelper.Instance.Get("help_icon.png");

            _toolTip.SetToolTip(btn, ObdeNix.Common.Internationalization.StringResources.Find(iKey));

            return btn;
        }

        private Panel CreateCombobox(string iKey, string name, object datasource, int selectedIndex = 0, string noneText = null, bool required = false)
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Margin = new Padding(0);

            var combobox = new CustomCombobox();
            combobox.Dock = DockStyle.Fill;
            combobox.Tag = name;
            // The DataSource is set before SelectedIndex so that the index refers to the new
            // items, and -1 leaves nothing selected.
            combobox.DataSource = datasource;
            combobox.SelectedIndex = selectedIndex;

            if (noneText != null)
            {
                combobox.NoneText = noneText;
            }

            panel.Controls.Add(combobox);

            var lbl = CreateLabel(iKey, required);
            panel.Controls.Add(lbl);

            return panel;
        }

        /// <summary>
        /// Only required labels are translated, with " (*)" appended. Otherwise iKey is shown
        /// exactly as passed. AutoSize with a 150 px minimum width keeps the input columns aligned,
        /// and the 3 px top padding lines the text up with the input.
        /// </summary>
        private SettingSubGroupTitleLabel CreateLabel(string iKey, bool required)
        {
            return new SettingSubGroupTitleLabel()
            {
                Dock = DockStyle.Left,
                Text = required ? ObdeNix.Common.Internationalization.StringResources.Find(iKey) + " (*)" : iKey,
                AutoSize = true,
                MinimumSize = new Size(MIN_LABEL_WIDTH, 0),
                Padding = new System.Windows.Forms.Padding(0, 3, 0, 0)
            };
        }

        /// <summary>
        /// Returns -1 when there is no model or no saved "iocont". Otherwise it returns the
        /// position of the saved contact in the contact list of the given controller, matched by
        /// Value, or -1 if it is absent. For example, if the saved contact equals the third item's
        /// Value, the result is 2.
        /// </summary>
        public int GetIOControlContactSelectedIndex(ComboboxItem<string> selectedIOControl)
        {
            if (ActionModel == null)
            {
                return -1;
            }

            var str = ActionModel.GetValue<string>("iocont", "");
            if (str.Length == 0)
            {
                return -1;
            }

            var contacts = ParkingDeviceViewModel.Instance.GetIOControlContacts(selectedIOControl?.Value);
            var i = 0;
            foreach (var q in contacts)
            {
                if (q.Value == str)
                {
                    return i;
                }
                i++;
            }

            return -1;
        }

        /// <summary>
        /// Same search as the contact index, over the smart-control device list, using the saved
        /// "ioctr" value.
        /// </summary>
        private int GetIOControlSelectedIndex()
        {
            if (ActionModel == null)
            {
                return -1;
            }

            var str = ActionModel.GetValue<string>("ioctr", "");
            if (str.Length == 0)
            {
                return -1;
            }

            var devices = ParkingDeviceViewModel.Instance.GetDeviceComboboxItems(typeof(SmartControlModel));
            var i = 0;
            foreach (var q in devices)
            {
                if (q.Value == str)
                {
                    return i;
                }
                i++;
            }

            return -1;
        }

        /// <summary>
        /// Returns 0 when there is no model or no match, so the first item, ACTIVE_IO_CONTROL, is
        /// the default type.
        /// </summary>
        private int GetActionTypeSelectedIndex()
        {
            if (ActionModel == null)
            {
                return 0;
            }

            var actionTypes = GetActionTypes();
            var i = 0;
            foreach (var q in actionTypes)
            {
                if (q.Value == ActionModel.Type)
                {
                    return i;
                }
                i++;
            }

            return 0;
        }

        /// <summary>
        /// A new list is built on each call, and its order sets the indices used by
        /// GetActionTypeSelectedIndex. DETECT_PLATE is shown with the "LPR_HISTORY" text.
        /// </summary>
        private List<ComboboxItem<PARKING_ACTION_TYPE_ENUM>> GetActionTypes()
        {
            return new List<ComboboxItem<PARKING_ACTION_TYPE_ENUM>>
            {
                new ComboboxItem<PARKING_ACTION_TYPE_ENUM>(PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL, ObdeNix.Common.Internationalization.StringResources.Find("ACTIVE_IO_CONTROL")),
                new ComboboxItem<PARKING_ACTION_TYPE_ENUM>(PARKING_ACTION_TYPE_ENUM.DETECT_PLATE, ObdeNix.Common.Internationalization.StringResources.Find("LPR_HISTORY")),
                new ComboboxItem<PARKING_ACTION_TYPE_ENUM>(PARKING_ACTION_TYPE_ENUM.UPDATE_LED, ObdeNix.Common.Internationalization.StringResources.Find("UPDATE_LED_TABLE"))
            };
        }

        /// <summary>
        /// With no model the result is 0 (ON). A model without a "status" value defaults to 1,
        /// which is also ON at index 0; a saved 0 gives index 1 (OFF).
        /// </summary>
        private int GetIOContactStatusSelectedIndex()
        {
            if (ActionModel == null)
            {
                return 0;
            }

            var str = ActionModel.GetValue<ushort>("status", 1);

            var actionTypes = GetIOContactStatus();
            var i = 0;
            foreach (var q in actionTypes)
            {
                if (q.Value == str)
                {
                    return i;
                }
                i++;
            }

            return 0;
        }

        private List<ComboboxItem<ushort>> GetIOContactStatus()
        {
            return new List<ComboboxItem<ushort>>
            {
                new ComboboxItem<ushort>(1, ObdeNix.Common.Internationalization.StringResources.Find("ON")),
                new ComboboxItem<ushort>(0, ObdeNix.Common.Internationalization.StringResources.Find("OFF"))
            };
        }

        /// <summary>
        /// Depth-first search by Tag string, starting at _tableContent when no root is given. A
        /// Panel whose own Tag matches is searched in place of returning the Panel, and that result
        /// is returned even if it is null. Unmatched Panels are searched, and other unmatched
        /// controls are not descended into.
        /// </summary>
        private Control FindControlByName(string name, Control rootControl = null)
        {
            foreach (Control i in rootControl == null ? _tableContent.Controls : rootControl.Controls)
            {
                if (i.Tag != null && i.Tag.ToString() == name)
                {
                    if (i is Panel)
                    {
                        return FindControlByName(name, i);
                    }
                    else
                    {
                        return i;
                    }
                }
                else if (i is Panel)
                {
                    var ctrl = FindControlByName(name, i);
                    if (ctrl != null)
                    {
                        return ctrl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Public static fields, including inherited ones, that are literal and not init-only are
        /// exactly the const fields.
        /// </summary>
        private FieldInfo[] GetConstants(System.Type type)
        {
            ArrayList constants = new ArrayList();

            foreach (FieldInfo fi in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                if (fi.IsLiteral && !fi.IsInitOnly)
                    constants.Add(fi);
            }

            return (FieldInfo[])constants.ToArray(typeof(FieldInfo));
        }

        /// <summary>
        /// The resulting strings are the keys that GetInfo accepts as setting Tags.
        /// </summary>
        private List<string> GetParkingConstNames()
        {
            var names = new List<string>();

            var fields = GetConstants(typeof(ParkingActionConst));
            foreach (var fi in fields)
            {
                // For a static field the argument to GetValue is ignored. The const's value, as a
                // string, is what is collected.
                string name = fi.GetValue(fi).ToString();
                names.Add(name);
            }

            return names;
        }

        /// <summary>
        /// Collects every control whose Tag is in names, searching through Panels. A matching Panel
        /// is searched only for its own Tag, while an unmatched Panel is searched for the full
        /// list. The result can hold several controls with the same key.
        /// </summary>
        private List<Control> FindSettingControlsByName(List<string> names, Control parentControl)
        {
            var controls = new List<Control>();
            foreach (Control i in parentControl.Controls)
            {
                if (i.Tag != null && names.Contains(i.Tag.ToString()))
                {
                    if (i is Panel)
                    {
                        var tmp = new List<string>();
                        tmp.Add(i.Tag.ToString());
                        var ctrls = FindSettingControlsByName(tmp, i);
                        controls.AddRange(ctrls);
                    }
                    else
                    {
                        controls.Add(i);
                    }
                }
                else if (i is Panel)
                {
                    var ctrls = FindSettingControlsByName(names, i);
                    if (ctrls != null)
                    {
                        controls.AddRange(ctrls);
                    }
                }
            }

            return controls;
        }

        /// <summary>
        /// A single-select combobox with a ushort, int or string item returns that item's Value.
        /// Any other combobox, including multi-select, unselected or enum-typed ones, returns null.
        /// A checkbox returns a bool. A numeric textbox returns the parsed int, or 0 if the text is
        /// not a number, so " 15 " gives 15 and "abc" gives 0. Other textboxes return trimmed text,
        /// and other controls return null.
        /// </summary>
        private object GetControlValue(Control control)
        {
            if (control is CustomCombobox)
            {
                var combobox = (CustomCombobox)control;
                if (!combobox.IsMultiple && combobox.SelectedItem != null && combobox.SelectedItem is ComboboxItem<UInt16>)
                {
                    return (combobox.SelectedItem as ComboboxItem<UInt16>).Value;
                }
                else if (!combobox.IsMultiple && combobox.SelectedItem != null && combobox.SelectedItem is ComboboxItem<Int32>)
                {
                    return (combobox.SelectedItem as ComboboxItem<Int32>).Value;
                }
                else if (!combobox.IsMultiple && combobox.SelectedItem != null && combobox.SelectedItem is ComboboxItem<string>)
                {
                    return (combobox.SelectedItem as ComboboxItem<string>).Value;
                }
            }
            else if (control is SettingCheckBox)
            {
                return ((SettingCheckBox)control).Checked;
            }
            else if (control is CustomTextBox)
            {
                if (((CustomTextBox)control).IsNumeric)
                {
                    int result;
                    if (Int32.TryParse(((CustomTextBox)control).GetText().Trim(), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                return ((CustomTextBox)control).GetText().Trim();
            }

            return null;
        }

        /// <summary>
        /// Errors are reported by throwing an Exception with a translated message, which callers
        /// show. The name and type come from the top table, and the settings come only from tagged
        /// controls in _infoContent whose keys are ParkingActionConst values.
        /// </summary>
        private ParkingActionModel GetInfo()
        {
            var name = FindControlByName("name").Text.Trim();
            if (name.Length == 0)
            {
                throw new Exception(ObdeNix.Common.Internationalization.StringResources.Find("NAME_REQUIRED"));
            }
            var cbType = (FindControlByName("type") as CustomCombobox).SelectedItem as ComboboxItem<PARKING_ACTION_TYPE_ENUM>;

            ParkingActionModel retval = new ParkingActionModel();
            retval.Name = name;
            retval.Type = cbType.Value;

            var cnames = GetParkingConstNames();
            var controls = FindSettingControlsByName(cnames, _infoContent);
            foreach (var ctrl in controls)
            {
                var key = ctrl.Tag.ToString();
                // Checking before Add avoids an exception on a repeated key. The later control's
                // value wins.
                if (!retval.Values.ContainsKey(key))
                {
                    retval.Values.Add(key, null);
                }

                retval.Values[key] = GetControlValue(ctrl);
            }

            // check validation
            if (retval.Type == PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL
                && retval.GetValue<string>("ioctr", "").Length == 0)
            {
                throw new Exception(ObdeNix.Common.Internationalization.StringResources.Find("IO_CONTROL_REQUIRED"));
            }

            if (retval.Type == PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL
                && retval.GetValue<string>("iocont", "").Length == 0)
            {
                throw new Exception(ObdeNix.Common.Internationalization.StringResources.Find("IO_CONTROL_CONTACT_REQUIRED"));
            }

            // Because unparsable text reads as 0, only an explicitly negative value such as "-5"
            // is rejected here.
            if (retval.Type == PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL
                && retval.GetValue<int>("kcont", 0) < 0)
            {
                throw new Exception(ObdeNix.Common.Internationalization.StringResources.Find("KEEP_CONTACT_TIME_INVALID"));
            }

            // An unselected camera combobox is collected as null by GetControlValue.
            if (retval.Type == PARKING_ACTION_TYPE_ENUM.DETECT_PLATE
                && retval.GetValue<string>("cam", "").Length == 0)
            {
                throw new Exception(ObdeNix.Common.Internationalization.StringResources.Find("CAMERA_REQUIRED"));
            }

            if (retval.Type == PARKING_ACTION_TYPE_ENUM.DETECT_PLATE
                && retval.GetValue<int>("scant", 0) < 0)
            {
                throw new Exception(ObdeNix.Common.Internationalization.StringResources.Find("SCAN_TIME_INVALID"));
            }

            return retval;
        }

        /// <summary>
        /// Returning true lets the dialog close, and false keeps it open after an error has been
        /// shown. An unchanged edit saves nothing. HasUse is given the edited action's Id, or
        /// Guid.Empty for a new one, and declining the in-use confirmation also closes without
        /// saving.
        /// </summary>
        private bool HandleSave()
        {
            try
            {
                var model = GetInfo();
                if (ActionModel != null && !ActionModel.IsChanged(model))
                {
                    // Note that: if record is not been changed we should forgot when edit cancel
                    // because we will using ActionModel value to update evice
                    ActionModel = null;
                    return true;
                }

                var hasused = ParkingActionViewModel.Instance.HasUse(model, ActionModel != null ? ActionModel.Id : Guid.Empty);
                if (hasused && !CustomMessageBox.ConfirmYesNo(ObdeNix.Common.Internationalization.StringResources.Find("IO_CONTROL_HAS_USED_CONFIRM")))
                {
                    ActionModel = null;
                    return true;
                }

                if (ActionModel == null)
                {
                    ParkingActionViewModel.Instance.InsertAction(model);
                }
                else
                {
                    // The update is keyed by the Id of the action being edited.
                    ParkingActionViewModel.Instance.UpdateAction(ActionModel.Id, model);
                }

                // Afterwards ActionModel is the model as entered, for whoever reads it once the
                // dialog closes.
                ActionModel = model;
            }
            catch (Exception ex)
            {
                ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomMessageBox.Error(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the model from the current fields and runs it through ExecuteAction without
        /// saving. On success a notification is shown for 5000 ms. A failure that carries a Value
        /// is shown as an error, and a failure with a null Value shows nothing.
        /// </summary>
        public void ApplyButtonClicked()
        {
            try
            {
                var model = GetInfo();
                var result = ParkingActionViewModel.Instance.ExecuteAction(model);
                if (result.Result == ObdeNix.Common.Base.RESULT_ENUM.Success)
                {
                    Notification.SuccessInvoke(ObdeNix.Common.Internationalization.StringResources.Find("SUCCESS"), 5000);
                }
                else if (result.Value != null)
                {
                    throw new Exception(result.Value.ToString());
                }
            }
            catch (Exception ex)
            {
                ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomMessageBox.Error(ex.Message);
            }
        }

        public void CancelClicked()
        {
            // Setting it to null tells readers of ActionModel that nothing was saved.
            ActionModel = null;
        }

        public void CloseClicked()
        {
            // Same reset as on cancel.
            ActionModel = null;
        }

        public void FormClosing()
        {
        }

        /// <summary>
        /// Builds the whole form here rather than in the constructor, because building needs the
        /// dialog.
        /// </summary>
        public void FormOpening()
        {
            InitializeAll();
        }

        public void FormShown()
        {
            // Assigns the dialog's Save and Cancel buttons as its accept and cancel buttons.
            _dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            _dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// The result is HandleSave's: false when an error kept the dialog open.
        /// </summary>
        public bool SaveClicked()
        {
            return HandleSave();
        }
    }
}
