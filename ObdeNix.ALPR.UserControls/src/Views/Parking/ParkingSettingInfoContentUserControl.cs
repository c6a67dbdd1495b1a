/*
 * Builds and saves the settings form for one parking info element, whose model has a Type and a
 * keyed Value store. FormOpening sets the dialog title and calls RenderSettings, which picks a row
 * layout by the model Type and fills a two-column table of label/editor pairs. Each editor's Tag
 * carries the key its value is stored under, and the renderers seed each editor from the model
 * through GetValue with a fallback default. On save, HandleSave gathers the public constant values
 * of ParkingInfoConst, finds the editors tagged with those keys and writes each editor's value,
 * read through GetControlValue, back into the model's Value store. The host dialog must be
 * assigned to Dialog before FormOpening runs, because every renderer resizes it.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Settings content hosted inside a dialog: it supplies the title and size through the dialog
    /// interface members at the bottom, and gets save, cancel and shown callbacks from the host.
    /// </summary>
    public class ParkingSettingInfoContentUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction, IShownDialog
    {
        /// <summary>
        /// Model being edited; HandleSave writes into this reference even after ControlModel has
        /// been cleared by cancel or close.
        /// </summary>
        private ParkingInfoContentControlModel _controlModel;
        /// <summary>
        /// Height in pixels of a single-line settings row; the nested ColorPicker also uses it for
        /// its button height.
        /// </summary>
        private const int ROW_HEIGHT = 23;
        /// <summary>
        /// Host dialog, set through the Dialog property; the render methods and the check box
        /// handler call UpdateSize on it, so it must be non-null before FormOpening.
        /// </summary>
        private IDialog _dialog;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts as the same model as _controlModel; CancelClicked and CloseClicked set it to
        /// null, so a null here marks an edit that was not saved.
        /// </summary>
        public ParkingInfoContentControlModel ControlModel { get; private set; }

        /// <summary>
        /// Only stores the model and builds the empty shell; the settings rows are created later in
        /// FormOpening, once the host dialog is known.
        /// </summary>
        public ParkingSettingInfoContentUserControl(ParkingInfoContentControlModel controlModel)
        {
            this.Dock = DockStyle.Fill;
            _controlModel = controlModel;
            this.ControlModel = _controlModel;

            InitializeComponent();
        }

        /// <summary>
        /// Creates a new table with a fixed 150 px label column and a stretching editor column,
        /// then lets the type-specific renderer append rows. RowCount is set from RowStyles.Count
        /// afterwards, so each renderer only needs to add one RowStyle per row it fills.
        /// </summary>
        private void RenderSettings()
        {
            _tableContent = new TableLayoutPanel();
            _tableContent.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            _tableContent.ColumnCount = 2;
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
            _tableContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));


            // Types without a case here get an empty table; the dialog size is then left as the
            // host set it.
            switch (_controlModel.Type)
            {
                case PARKING_INFO_CONTROL_TYPE_ENUM.LABEL:
                    RenderLabelSettings();
                    break;
                case PARKING_INFO_CONTROL_TYPE_ENUM.ICON:
                    RenderIconSettings();
                    break;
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
                    // Plain data fields reuse the label layout, with the type name as the resource
                    // key for the default description; only FARE gets the extra unit row.
                    RenderLabelSettings(_controlModel.Type.ToString(), _controlModel.Type == PARKING_INFO_CONTROL_TYPE_ENUM.FARE);
                    break;
                case PARKING_INFO_CONTROL_TYPE_ENUM.PLATE_NUMBER:
                    RenderPlateNumberSettings();
                    break;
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
                    // Substring(3) removes the leading "IN_", so IN_FARE looks up "FARE" and
                    // IN_FARE is the only type here that gets the unit row.
                    RenderLabelSettings(_controlModel.Type.ToString().Substring(3), _controlModel.Type == PARKING_INFO_CONTROL_TYPE_ENUM.IN_FARE);
                    break;
                case PARKING_INFO_CONTROL_TYPE_ENUM.PLATE_IMAGE:
                case PARKING_INFO_CONTROL_TYPE_ENUM.IN_PLATE_IMAGE:
                    RenderPlateImageSettings();
                    break;
                case PARKING_INFO_CONTROL_TYPE_ENUM.OPEN_LANE:
                    // Both smart-control types share the layout and differ only in the default
                    // icon and the prefix passed to the icon list; EXECUTE_ACTION passes an empty
                    // prefix.
                    RenderSmartControlSettings("barrier_open_lane_icon.png", "barrier_");
                    break;
                case PARKING_INFO_CONTROL_TYPE_ENUM.PRINT_INVOICE:
                    RenderActionButtonSettings("print_invoice_icon.png", "print_");
                    break;
                case PARKING_INFO_CONTROL_TYPE_ENUM.EXECUTE_ACTION:
                    RenderSmartControlSettings("up_icon.png", "");
                    break;
            }

            // Sets RowCount to match the row styles added by the renderer, so the table has
            // exactly as many rows as were filled.
            _tableContent.RowCount = _tableContent.RowStyles.Count;
            _tableContent.Dock = DockStyle.Fill;
            this.Controls.Add(_tableContent);
        }

        /// <summary>
        /// Builds the rows for a text element, in order: description, optional unit, alignment,
        /// font family, font size, font style, text color and icon. The counter c tracks the table
        /// row, so every RowStyle must be added before the controls placed in that row. With
        /// DialogHeight 285 the dialog becomes 320 px tall when addUnit is true and 295 px
        /// otherwise.
        /// </summary>
        private void RenderLabelSettings(string contentIKey = "CONTENT", bool addUnit = false)
        {
            _dialog.UpdateSize(DialogWidth, DialogHeight + (addUnit ? 35 : 10));

            int c = 0;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            // The row caption is "CONTENT" only for the default key; for any type-specific key the
            // caption is "DESCRIPTION", while the key itself still supplies the default text on
            // the next line.
            _tableContent.Controls.Add(CreateLabel(contentIKey == "CONTENT" ? "CONTENT" : "DESCRIPTION"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("CTN", StringResources.Find(contentIKey)), "CTN"), 1, c);
            c++;

            if (addUnit)
            {
                _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
                _tableContent.Controls.Add(CreateLabel("UNIT"), 0, c);
                // Default currency symbol follows the current UI language, with "$" for any
                // language other than Vietnamese or Chinese; a stored "UNIT" value overrides it.
                string defaultCurrency = StringResources.CurLang == LANGUAGE_ENUM.VIETNAMESE ? "đ" : (StringResources.CurLang == LANGUAGE_ENUM.CHINESE ? "¥" : "$");
                _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("UNIT", defaultCurrency), "UNIT"), 1, c);
                c++;
            }

            // The 3x3 alignment grid needs a taller row (69 px) than the single-line editors.
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 69f));
            _tableContent.Controls.Add(CreateLabel("TEXT_ALIGN"), 0, c);
            _tableContent.Controls.Add(CreateContentAlignTableLayout(_controlModel.GetValue("CAL", (int)ContentAlignment.MiddleLeft), "CAL", ContentAlignment.MiddleLeft), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("FONT_FAMILY"), 0, c);
            var fontFamilyDialog = CreateDialogTextBox(_controlModel.GetValue("FFA", StyleManager.CurrentStyle.FontFamily), "FFA");
            // Clicking the font family field opens a modal list of installed fonts; the handler
            // writes the chosen name back into this field.
            fontFamilyDialog.ShowDialog += FontFamilyDialog_ShowDialog;
            _tableContent.Controls.Add(fontFamilyDialog, 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("FONT_SIZE"), 0, c);
            // Font size is kept as text in the dialog field; FontSizeDialog_ShowDialog parses it
            // back to a float when the picker opens.
            var fontSizeDialog = CreateDialogTextBox(_controlModel.GetValue("FFS", StyleManager.CurrentStyle.FontSize).ToString(), "FFS");
            fontSizeDialog.ShowDialog += FontSizeDialog_ShowDialog;
            _tableContent.Controls.Add(fontSizeDialog, 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("FONT_STYLE"), 0, c);
            // Font styles are multi-select; with no stored "FFST" value the selection starts as
            // Regular only.
            _tableContent.Controls.Add(CreateCombobox(GetFontStyles(), GetSelectedFontStyles(), "FFST"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("TEXT_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("TC", StyleManager.CurrentStyle.ControlForeColor), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("ICON"), 0, c);
            _tableContent.Controls.Add(CreateIconDialog("ICON"), 1, c);
            c++;
        }

        /// <summary>
        /// Icon element layout: a 207 px icon browser, numeric width and height (default 20 each)
        /// and a content alignment grid that defaults to MiddleCenter. The dialog height is fixed
        /// at 408 rather than derived from DialogHeight.
        /// </summary>
        private void RenderIconSettings()
        {
            _dialog.UpdateSize(DialogWidth, 408);

            int c = 0;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 207f));
            _tableContent.Controls.Add(CreateLabel("ICON"), 0, c);
            _tableContent.Controls.Add(CreateIconViewer(_controlModel.GetValue("ICON", "default_icon.png"), "ICON"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("WIDTH"), 0, c);
            // The third argument makes the box numeric, so on save GetControlValue returns an int,
            // or 0 when the text does not parse.
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("ICONW", 20).ToString(), "ICONW", true), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("HEIGHT"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("ICONH", 20).ToString(), "ICONH", true), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 69f));
            _tableContent.Controls.Add(CreateLabel("TEXT_ALIGN"), 0, c);
            _tableContent.Controls.Add(CreateContentAlignTableLayout(_controlModel.GetValue("ICONALG", (int)ContentAlignment.MiddleCenter), "ICONALG", ContentAlignment.MiddleCenter), 1, c);
            c++;
        }

        /// <summary>
        /// Plate number layout. It holds two alternative alignment rows: a horizontal one ("TAL")
        /// shown when editing is allowed and a 3x3 grid ("CAL") shown otherwise. The hidden row
        /// keeps its controls but gets a height of 0 and Visible false, so toggling the check box
        /// only has to swap heights and visibility.
        /// </summary>
        private void RenderPlateNumberSettings()
        {
            int c = 0;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("DESCRIPTION"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("CTN", StringResources.Find("PLATE_NUMBER")), "CTN"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            _tableContent.Controls.Add(CreateLabel("EDIT"), 0, c);
            // Editing defaults to allowed when no "EDPL" value is stored; the handler keeps the
            // two alignment rows in step with this box.
            var allowEditCk = CreateCheckBox("ALLOW_EDIT_PLATE", "EDPL", _controlModel.GetValue("EDPL", true));
            allowEditCk.CheckedChanged += AllowEditPlateCk_CheckedChanged;
            _tableContent.Controls.Add(allowEditCk, 1, c);
            c++;

            // With editing allowed this row is 23 px and the "CAL" row below is 0 px; with editing
            // off it is 0 px and the "CAL" row is 69 px.
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, allowEditCk.Checked ? ROW_HEIGHT : 0));
            _tableContent.Controls.Add(CreateLabel("TEXT_ALIGN"), 0, c);
            var textAlign = CreateTextAlignTableLayout(_controlModel.GetValue("TAL", (int)HorizontalAlignment.Left), "TAL", HorizontalAlignment.Left);
            textAlign.Visible = allowEditCk.Checked;
            _tableContent.Controls.Add(textAlign, 1, c);
            c++;

            // Both alignment rows use the "TEXT_ALIGN" caption; a zero row height hides the
            // caption along with the editor.
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, allowEditCk.Checked ? 0 : 69));
            _tableContent.Controls.Add(CreateLabel("TEXT_ALIGN"), 0, c);
            var contentAlign = CreateContentAlignTableLayout(_controlModel.GetValue("CAL", (int)ContentAlignment.MiddleLeft), "CAL", ContentAlignment.MiddleLeft);
            contentAlign.Visible = !allowEditCk.Checked;
            _tableContent.Controls.Add(contentAlign, 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("FONT_FAMILY"), 0, c);
            var fontFamilyDialog = CreateDialogTextBox(_controlModel.GetValue("FFA", StyleManager.CurrentStyle.FontFamily), "FFA");
            fontFamilyDialog.ShowDialog += FontFamilyDialog_ShowDialog;
            _tableContent.Controls.Add(fontFamilyDialog, 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("FONT_SIZE"), 0, c);
            var fontSizeDialog = CreateDialogTextBox(_controlModel.GetValue("FFS", StyleManager.CurrentStyle.FontSize).ToString(), "FFS");
            fontSizeDialog.ShowDialog += FontSizeDialog_ShowDialog;
            _tableContent.Controls.Add(fontSizeDialog, 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("FONT_STYLE"), 0, c);
            _tableContent.Controls.Add(CreateCombobox(GetFontStyles(), GetSelectedFontStyles(), "FFST"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("TEXT_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("TC", StyleManager.CurrentStyle.ControlForeColor), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("ICON"), 0, c);
            _tableContent.Controls.Add(CreateIconDialog("ICON"), 1, c);
            c++;

            // Sized after all rows exist so it can use the final check state: 285 - 10 = 275 px
            // with editing allowed, 285 + 100 = 385 px with it off.
            _dialog.UpdateSize(DialogWidth, DialogHeight + (allowEditCk.Checked ? -10 : 100));
        }

        /// <summary>
        /// Plate image layout has one row, the picture size mode combobox, and the dialog shrinks
        /// to 105 px to fit it.
        /// </summary>
        private void RenderPlateImageSettings()
        {
            int c = 0;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("IMAGE_SIZE"), 0, c);
            // Uses the single-select overload, so the selection is found by index from the stored
            // "IMGS" mode value.
            _tableContent.Controls.Add(CreateCombobox(GetImageSizes(), GetSelectedImageSizeIndex(), "IMGS"), 1, c);
            c++;

            _dialog.UpdateSize(DialogWidth, 105);
        }

        /// <summary>
        /// Button-style element layout: description, numeric icon width and height (default 36),
        /// border, background and text colors, and a 207 px icon browser seeded with defaultIcon.
        /// prefixIcon is handed to the icon list so the browser loads only the icons that list
        /// returns for it.
        /// </summary>
        private void RenderActionButtonSettings(string defaultIcon, string prefixIcon)
        {
            _dialog.UpdateSize(DialogWidth, 400);
            int c = 0;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("DESCRIPTION"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("CTN", ""), "CTN"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("WIDTH"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("ICONW", 36).ToString(), "ICONW", true), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("HEIGHT"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("ICONH", 36).ToString(), "ICONH", true), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("BORDER_COLOR"), 0, c);
            // Border default is a fixed RGB color, while the background and text defaults come
            // from the current style.
            _tableContent.Controls.Add(CreateColorPicker("BRCL", Color.FromArgb(31, 118, 175)), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("BACKGROUND_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("BGCL", StyleManager.CurrentStyle.SideBarTitleNormalBgColor), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("TEXT_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("TC", StyleManager.CurrentStyle.ControlForeColor), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 207f));
            _tableContent.Controls.Add(CreateLabel("ICON"), 0, c);
            _tableContent.Controls.Add(CreateIconViewer(_controlModel.GetValue("ICON", defaultIcon), "ICON", prefixIcon), 1, c);
            c++;
        }

        /// <summary>
        /// Same as the button layout, plus a multi-select action list, and with the icon chosen
        /// through a compact field that opens a dialog instead of an inline browser; the dialog is
        /// a fixed 275 px tall.
        /// </summary>
        private void RenderSmartControlSettings(string defaultIcon, string prefixIcon)
        {
            _dialog.UpdateSize(DialogWidth, 275);
            int c = 0;
            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("DESCRIPTION"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("CTN", ""), "CTN"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("ACTION"), 0, c);
            // Action choices come from the shared action view model; the stored "SMCTR" value is a
            // comma-separated list of ids, and GetSelectedActions keeps the entries that parse as
            // GUIDs.
            _tableContent.Controls.Add(CreateCombobox(ParkingActionViewModel.Instance.GetActionComboboxItems(), GetSelectedActions(), "SMCTR"), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("WIDTH"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("ICONW", 36).ToString(), "ICONW", true), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("HEIGHT"), 0, c);
            _tableContent.Controls.Add(CreateTextBox(_controlModel.GetValue("ICONH", 36).ToString(), "ICONH", true), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("BORDER_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("BRCL", Color.FromArgb(31, 118, 175)), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("BACKGROUND_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("BGCL", StyleManager.CurrentStyle.SideBarTitleNormalBgColor), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("TEXT_COLOR"), 0, c);
            _tableContent.Controls.Add(CreateColorPicker("TC", StyleManager.CurrentStyle.ControlForeColor), 1, c);
            c++;

            _tableContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            _tableContent.Controls.Add(CreateLabel("ICON"), 0, c);
            _tableContent.Controls.Add(CreateIconDialog("ICON", defaultIcon, prefixIcon), 1, c);
            c++;
        }

        /// <summary>
        /// Finds both alignment editors by tag and swaps their row heights and visibility; either
        /// may be missing, in which case only the other is adjusted. The resize here is 275 px when
        /// editing is allowed and 285 + 38 = 323 px when it is not.
        /// </summary>
        private void AllowEditPlateCk_CheckedChanged(object sender, EventArgs e)
        {
            var allowEditCk = sender as SettingCheckBox;
            var controlRightAlign = FindSettingControlByName("CAL");
            if (controlRightAlign != null)
            {
                int rowIdx = _tableContent.GetRow(controlRightAlign);
                // Row index is looked up from the control rather than hard-coded, so the swap
                // survives reordering rows in RenderPlateNumberSettings.
                _tableContent.RowStyles[rowIdx].Height = allowEditCk.Checked ? 0 : 69;
                controlRightAlign.Visible = !allowEditCk.Checked;
            }

            var controlLeftAlign = FindSettingControlByName("TAL");
            if (controlLeftAlign != null)
            {
                int rowIdx = _tableContent.GetRow(controlLeftAlign);
                _tableContent.RowStyles[rowIdx].Height = allowEditCk.Checked ? ROW_HEIGHT : 0;
                controlLeftAlign.Visible = allowEditCk.Checked;
            }

            _dialog.UpdateSize(DialogWidth, DialogHeight + (allowEditCk.Checked ? -10 : 38));
        }

        #region "Create UI Component"
        /// <summary>
        /// Captions are localized through the resource key; they carry no Tag, so the tag lookups
        /// used for saving skip them.
        /// </summary>
        private SettingSubGroupTitleLabel CreateLabel(string iKey) => new SettingSubGroupTitleLabel { Dock = DockStyle.Fill, Padding = new Padding(0, 3, 0, 0), Text = StringResources.Find(iKey) };
        /// <summary>
        /// The Tag holds the storage key; the isNumeric flag decides whether GetControlValue
        /// returns an int or trimmed text.
        /// </summary>
        private CustomTextBox CreateTextBox(string text, string name, bool isNumeric = false, bool isFloat = false)
        {
            var textBox = new CustomTextBox(true);
            textBox.Dock = DockStyle.Fill;
            textBox.Margin = new Padding(0);
            textBox.IsNumeric = isNumeric;
            textBox.IsFloat = isFloat;
            textBox.Margin = new Padding(5, 2, 2, 2);
            textBox.Tag = name;
            textBox.Text = text;
            return textBox;
        }
        /// <summary>
        /// Text is set as given, not looked up in the resources; the Tag holds the storage key read
        /// back on save.
        /// </summary>
        private SettingCheckBox CreateCheckBox(string text, string name, bool isChecked = false)
        {
            var checkBox = new SettingCheckBox();
            checkBox.Dock = DockStyle.Fill;
            checkBox.Margin = new Padding(0);
            checkBox.Margin = new Padding(5, 2, 2, 2);
            checkBox.Tag = name;
            checkBox.Checked = isChecked;
            checkBox.Text = text;
            return checkBox;
        }
        /// <summary>
        /// Multi-select overload. Width is DialogWidth - 172, 228 px for this dialog. For each
        /// stored value it adds every item whose Value equals it, so the selection follows the
        /// order of selectedItems, and a stored value with no matching item is dropped. For
        /// example, stored font styles [Bold] select only the "BOLD" item.
        /// </summary>
        private CustomCombobox CreateCombobox<T>(List<ComboboxItem<T>> items, List<T> selectedItems, string name, string noneText = "NONE")
        {
            var cbStyle = new CustomCombobox { IsTransparent = true, Dock = DockStyle.Left, Size = new Size(DialogWidth - 172, ROW_HEIGHT), DataSource = items };
            if (noneText != null)
                cbStyle.NoneText = noneText;
            cbStyle.Margin = new Padding(0);
            cbStyle.IsMultiple = true;
            cbStyle.Tag = name;

            // A null selection list leaves the combobox with no preset selection; an empty list
            // assigns an empty selection.
            if (selectedItems != null)
            {
                var selected = new List<ComboboxItem<T>>();
                foreach (var selectedItem in selectedItems)
                {
                    foreach (var item in items)
                    {
                        if (selectedItem.Equals(item.Value))
                            selected.Add(item);
                    }
                }
                cbStyle.SelectedItems = selected;
            }

            return cbStyle;
        }
        /// <summary>
        /// Single-select overload; -1 keeps the combobox's own initial selection instead of forcing
        /// an index.
        /// </summary>
        private CustomCombobox CreateCombobox<T>(List<ComboboxItem<T>> items, int selectedIndex, string name, string noneText = "NONE")
        {
            var cbStyle = new CustomCombobox { IsTransparent = true, Dock = DockStyle.Left, Size = new Size(DialogWidth - 172, ROW_HEIGHT), DataSource = items };
            if (noneText != null)
                cbStyle.NoneText = noneText;
            if (selectedIndex != -1)
                cbStyle.SelectedIndex = selectedIndex;
            cbStyle.Margin = new Padding(0);
            cbStyle.Tag = name;
            return cbStyle;
        }
        /// <summary>
        /// Stored colors are JSON strings, the same form GetControlValue writes on save; a missing
        /// key or any failure while deserializing falls back to defaultColor.
        /// </summary>
        private ColorPicker CreateColorPicker(string name, Color defaultColor)
        {
            Color color;
            try
            {
                if (_controlModel.HasValue(name))
                    color = JsonConvert.DeserializeObject<Color>(_controlModel.Value[name].ToString());
                else
                    color = defaultColor;
            }
            catch { color = defaultColor; }

            return new ColorPicker(color) { Tag = name };
        }
        /// <summary>
        /// Shows the icon stored under name, or defaultIcon when none is stored; prefix is passed
        /// on to the icon dialog it opens.
        /// </summary>
        private IconSetting CreateIconDialog(string name, string defaultIcon = "", string prefix = "") => new IconSetting(_controlModel.GetValue(name, defaultIcon), prefix) { Dock = DockStyle.Fill, Tag = name };
        /// <summary>
        /// Stored alignments are ints and are cast back to ContentAlignment here; isDock omits the
        /// four corner buttons. If building the layout throws, it is rebuilt with defaultValue.
        /// </summary>
        private ContentAlignTableLayout CreateContentAlignTableLayout(int align, string name, ContentAlignment defaultValue, bool isDock = false)
        {
            try
            {
                return new ContentAlignTableLayout((ContentAlignment)align, isDock) { Tag = name, Dock = DockStyle.Fill };
            }
            catch
            {
                return new ContentAlignTableLayout(defaultValue, isDock) { Tag = name, Dock = DockStyle.Fill };
            }
        }
        /// <summary>
        /// Same pattern as the content alignment grid, for a single row of left, center and right
        /// buttons; disableCenter leaves out the center one.
        /// </summary>
        private TextAlignTableLayout CreateTextAlignTableLayout(int align, string name, HorizontalAlignment defaultValue, bool disableCenter = false)
        {
            try
            {
                return new TextAlignTableLayout((HorizontalAlignment)align, disableCenter) { Tag = name, Dock = DockStyle.Fill };
            }
            catch
            {
                return new TextAlignTableLayout(defaultValue, disableCenter) { Tag = name, Dock = DockStyle.Fill };
            }
        }
        private TextBoxDialog CreateDialogTextBox(string value, string name) => new TextBoxDialog(value) { Dock = DockStyle.Fill, Tag = name };
        private IconView CreateIconViewer(string value, string name, string prefix = "") => new IconView(value, prefix) { Dock = DockStyle.Fill, Tag = name };
        #endregion
        #region "Get Form Value"
        /// <summary>
        /// Turns an editor back into the value stored under its tag. The checks run in order and
        /// the first matching type wins: alignments become ints, colors become JSON strings, icons
        /// and font names become strings, and comboboxes are read by item type and selection mode.
        /// A combobox that matches none of its branches falls through to the checks below and ends
        /// up returning null.
        /// </summary>
        private object GetControlValue(Control control)
        {
            if (control is ContentAlignTableLayout)
            {
                return (int)((ContentAlignTableLayout)control).Value;
            }
            else if (control is TextAlignTableLayout)
            {
                return (int)((TextAlignTableLayout)control).Value;
            }
            else if (control is TextBoxDialog)
            {
                return ((TextBoxDialog)control).Value;
            }
            else if (control is ColorPicker)
            {
                return JsonConvert.SerializeObject(((ColorPicker)control).Value);
            }
            else if (control is IconView)
            {
                return ((IconView)control).Value;
            }
            else if (control is IconSetting)
            {
                return ((IconSetting)control).Value;
            }
            else if (control is CustomCombobox)
            {
                var cb = (CustomCombobox)control;
                // Single-select comboboxes return the raw item value; this is how the image size
                // mode is stored as an int.
                if (!cb.IsMultiple && cb.SelectedItem != null && cb.SelectedItem is ComboboxItem<ushort>)
                {
                    return (cb.SelectedItem as ComboboxItem<ushort>).Value;
                }
                else if (!cb.IsMultiple && cb.SelectedItem != null && cb.SelectedItem is ComboboxItem<int>)
                {
                    return (cb.SelectedItem as ComboboxItem<int>).Value;
                }
                else if (!cb.IsMultiple && cb.SelectedItem != null && cb.SelectedItem is ComboboxItem<string>)
                {
                    return (cb.SelectedItem as ComboboxItem<string>).Value;
                }
                else if (cb.IsMultiple && cb.SelectedItems != null && cb.SelectedItems is List<ComboboxItem<FontStyle>>)
                {
                    // Multi-select font styles are stored as comma-separated enum ints, e.g. Bold
                    // and Italic give "1,2", which GetSelectedFontStyles parses back.
                    return string.Join(",", cb.GetValues<FontStyle>(false).Select(x => (int)x).ToList());
                }
                else if (cb.IsMultiple && cb.SelectedItems != null && cb.SelectedItems is List<ComboboxItem<string>>)
                {
                    // Multi-select string lists, such as the action ids, are stored comma-joined.
                    return string.Join(",", cb.GetValues<string>(false));
                }
            }
            if (control is CheckBox)
            {
                return ((CheckBox)control).Checked;
            }
            else if (control is CustomTextBox)
            {
                // Numeric boxes store an int: " 36 " gives 36, while an empty or non-integer text
                // such as "12.5" gives 0.
                if (((CustomTextBox)control).IsNumeric)
                {
                    int number;
                    if (int.TryParse(((CustomTextBox)control).GetText().Trim(), out number))
                    {
                        return number;
                    }
                    return 0;
                }

                return ((CustomTextBox)control).GetText().Trim();
            }

            // Controls of any other type yield null, which HandleSave still stores under the
            // control's key.
            return null;
        }
        #endregion
        #region "Get Selected & Data"
        /// <summary>
        /// Splits the stored "SMCTR" list on commas and keeps only entries that parse as GUIDs,
        /// returned as the original strings so they compare with the action item values. An empty
        /// or missing value gives an empty list.
        /// </summary>
        private List<string> GetSelectedActions()
        {
            var selecteditems = new List<string>();
            var selectedValues = _controlModel.GetValue("SMCTR", string.Empty);
            if (string.IsNullOrEmpty(selectedValues))
                return selecteditems;

            var actionIds = selectedValues.Split(',');
            foreach (var actionId in actionIds)
            {
                Guid id;
                if (Guid.TryParse(actionId, out id))
                {
                    try
                    {
                        selecteditems.Add(actionId);
                    }
                    catch { }
                }
            }

            return selecteditems;
        }
        /// <summary>
        /// Parses the stored "FFST" list back into font styles, e.g. "1,4" gives Bold and
        /// Underline. Entries that are not integers are skipped, and an empty or missing value
        /// yields Regular alone so the combobox never opens with nothing selected.
        /// </summary>
        private List<FontStyle> GetSelectedFontStyles()
        {
            var selecteditems = new List<FontStyle>();
            var selectedValues = _controlModel.GetValue("FFST", string.Empty);
            if (string.IsNullOrEmpty(selectedValues))
            {
                selecteditems.Add(FontStyle.Regular);
            }
            else
            {
                var fontStyles = selectedValues.Split(',');
                foreach (var fontStyle in fontStyles)
                {
                    int style;
                    if (int.TryParse(fontStyle, out style))
                    {
                        try
                        {
                            selecteditems.Add((FontStyle)style);
                        }
                        catch { }
                    }
                }
            }

            return selecteditems;
        }
        /// <summary>
        /// The four choices offered in the font style combobox; their enum values are what
        /// GetControlValue joins on save.
        /// </summary>
        private List<ComboboxItem<FontStyle>> GetFontStyles()
        {
            return new List<ComboboxItem<FontStyle>>
            {
                new ComboboxItem<FontStyle>(FontStyle.Regular, StringResources.Find("NORMAL")),
                new ComboboxItem<FontStyle>(FontStyle.Bold, StringResources.Find("BOLD")),
                new ComboboxItem<FontStyle>(FontStyle.Italic, StringResources.Find("ITALIC")),
                new ComboboxItem<FontStyle>(FontStyle.Underline, StringResources.Find("UNDERLINE"))
            };
        }
        /// <summary>
        /// Maps the stored picture size mode to its position in GetImageSizes. With no stored value
        /// the default 0 is PictureBoxSizeMode.Normal, which is third in the list, so index 2 is
        /// selected. A stored value that is not in the list falls back to index 0, Center Image.
        /// </summary>
        private int GetSelectedImageSizeIndex()
        {
            int imgs = _controlModel.GetValue("IMGS", 0);
            var list = GetImageSizes();
            int idx = 0;
            foreach (var item in list)
            {
                if (item.Value == imgs)
                {
                    return idx;
                }
                idx++;
            }

            return 0;
        }
        /// <summary>
        /// List order decides the indexes returned by GetSelectedImageSizeIndex, so reordering it
        /// changes which entry those indexes select.
        /// </summary>
        private List<ComboboxItem<int>> GetImageSizes()
        {
            return new List<ComboboxItem<int>>{
                new ComboboxItem<int>((int)PictureBoxSizeMode.CenterImage, "Center Image"),
                new ComboboxItem<int>((int)PictureBoxSizeMode.AutoSize, StringResources.Find("AUTO")),
                new ComboboxItem<int>((int)PictureBoxSizeMode.Normal, StringResources.Find("NORMAL")),
                new ComboboxItem<int>((int)PictureBoxSizeMode.StretchImage, "Stretch Image"),
                new ComboboxItem<int>((int)PictureBoxSizeMode.Zoom, "Zoom"),
            };
        }
        #endregion
        #region "Events"
        /// <summary>
        /// Opens the font family picker modally and, once it closes, copies the chosen name into
        /// the field. The picker sets its Value to null on cancel or close, so null leaves the
        /// field unchanged. Value is read after Dispose, because it is a plain property that keeps
        /// its value.
        /// </summary>
        private void FontFamilyDialog_ShowDialog(object sender, EventArgs e)
        {
            var textBoxDialog = sender as TextBoxDialog;
            var content = new FontFamilyDialogContent(textBoxDialog.Value);
            var dialog = new DialogForm(content, "SAVE", true, false, null);
            dialog.ShowDialog();
            content.Dispose();
            dialog.Dispose();

            if (content.Value != null)
                textBoxDialog.SetValue(content.Value);
        }
        private void FontSizeDialog_ShowDialog(object sender, EventArgs e)
        {
            var textBoxDialog = sender as TextBoxDialog;
            // The field text is parsed as a float to preselect the current size.
            var content = new FontSizeDialogContent(float.Parse(textBoxDialog.Value));
            var dialog = new DialogForm(content, "SAVE", true, false, null);
            dialog.ShowDialog();
            content.Dispose();
            dialog.Dispose();

            // The size picker reports cancel and close as 0, so only a non-zero size is written
            // back.
            if (content.Value != 0)
                textBoxDialog.SetValue(content.Value.ToString());
        }
        #endregion
        /// <summary>
        /// Collects const fields of the type: IsLiteral picks compile-time constants and
        /// !IsInitOnly excludes static readonly fields. FlattenHierarchy also brings in public
        /// constants declared on base types.
        /// </summary>
        private FieldInfo[] GetConstants(Type type)
        {
            ArrayList consts = new ArrayList();
            FieldInfo[] fieldInfos = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo fi in fieldInfos)
            {
                if (fi.IsLiteral && !fi.IsInitOnly)
                    consts.Add(fi);
            }
            return (FieldInfo[])consts.ToArray(typeof(FieldInfo));
        }
        /// <summary>
        /// Returns the values of the constants, not their field names; these values are the only
        /// keys HandleSave looks for, so an editor whose Tag is not one of them is never saved.
        /// </summary>
        private List<string> GetParkingConstNames()
        {
            var constants = GetConstants(typeof(ParkingInfoConst));
            var result = new List<string>();
            foreach (var constant in constants)
            {
                var name = constant.GetValue(constant).ToString();
                result.Add(name);
            }

            return result;
        }
        #region "Render Setting UI"
        /// <summary>
        /// Returns the first direct child of the table whose Tag text equals name, or null; it does
        /// not search inside nested panels.
        /// </summary>
        private Control FindSettingControlByName(string name)
        {
            foreach (Control control in _tableContent.Controls)
            {
                if (control.Tag != null && control.Tag.ToString() == name)
                    return control;
            }

            return null;
        }
        /// <summary>
        /// Keeps table order and returns every direct child whose Tag text is in names; untagged
        /// controls such as the captions are skipped.
        /// </summary>
        private List<Control> FindSettingControlsByName(List<string> names)
        {
            var controls = new List<Control>();
            foreach (Control control in _tableContent.Controls)
            {
                if (control.Tag != null && names.Contains(control.Tag.ToString()))
                    controls.Add(control);
            }

            return controls;
        }
        #endregion
        #region "Handle Save Button"
        /// <summary>
        /// Writes each tagged editor's value into the model, adding the key when it is missing. If
        /// any read throws, the message is shown and false is returned, which the host gets back
        /// from SaveClicked; keys already written before the failure keep their new values.
        /// </summary>
        private bool HandleSave()
        {
            var constNames = GetParkingConstNames();
            var controls = FindSettingControlsByName(constNames);
            try
            {
                foreach (var control in controls)
                {
                    var controlName = control.Tag.ToString();
                    if (!_controlModel.Value.ContainsKey(controlName))
                        _controlModel.Value.Add(controlName, null);

                    _controlModel.Value[controlName] = GetControlValue(control);
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex.Message);
                return false;
            }

            return true;
        }
        #endregion
        /// <summary>
        /// 5x5 grid in which the even rows and columns (30% each) hold the buttons and the odd ones
        /// (5%) act as spacers, giving a 3x3 pad of alignment buttons. Value starts as the given
        /// alignment and changes only when a button is clicked.
        /// </summary>
        private class ContentAlignTableLayout : TableLayoutPanel
        {
            public ContentAlignment Value { get; private set; }
            private CustomButton _selectedButton;

            public ContentAlignTableLayout(ContentAlignment value, bool isDock)
            {
                this.Value = value;
                this.RowCount = 5;
                this.ColumnCount = 5;
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 5f));
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 5f));
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));

                // With isDock set, the four corner buttons are created but not added, leaving a
                // cross of five positions.
                var topLeftBtn = CreateButton(ContentAlignment.TopLeft, value);
                if (!isDock)
                    this.Controls.Add(topLeftBtn, 0, 0);

                var topMiddleBtn = CreateButton(ContentAlignment.TopCenter, value);
                this.Controls.Add(topMiddleBtn, 2, 0);

                var topRightBtn = CreateButton(ContentAlignment.TopRight, value);
                if (!isDock)
                    this.Controls.Add(topRightBtn, 4, 0);

                var midLeftBtn = CreateButton(ContentAlignment.MiddleLeft, value);
                this.Controls.Add(midLeftBtn, 0, 2);

                var botLeftBtn = CreateButton(ContentAlignment.BottomLeft, value);
                if (!isDock)
                    this.Controls.Add(botLeftBtn, 0, 4);

                var botMiddleBtn = CreateButton(ContentAlignment.BottomCenter, value);
                this.Controls.Add(botMiddleBtn, 2, 4);

                var botRightBtn = CreateButton(ContentAlignment.BottomRight, value);
                if (!isDock)
                    this.Controls.Add(botRightBtn, 4, 4);

                var midRightBtn = CreateButton(ContentAlignment.MiddleRight, value);
                this.Controls.Add(midRightBtn, 4, 2);

                var midMiddleBtn = CreateButton(ContentAlignment.MiddleCenter, value);
                this.Controls.Add(midMiddleBtn, 2, 2);
            }

            /// <summary>
            /// Each button's Tag carries its alignment as an int for Btn_Click to read back; the
            /// one matching the initial value starts highlighted and becomes the tracked selection.
            /// </summary>
            private CustomButton CreateButton(ContentAlignment al, ContentAlignment value)
            {
                var btn = new CustomButton
                {
                    Dock = DockStyle.Fill,
                    Tag = (int)al
                };

                if (al == value)
                {
                    btn.ButtonStyle = ButtonStyle.SUCCESS;
                    _selectedButton = btn;
                }

                btn.Click += Btn_Click;
                return btn;
            }
            /// <summary>
            /// Radio-style selection: the previous button goes back to normal style, the clicked
            /// one is highlighted, and Value takes the alignment from its Tag.
            /// </summary>
            private void Btn_Click(object sender, EventArgs e)
            {
                if (_selectedButton != null)
                    _selectedButton.ButtonStyle = ButtonStyle.NORMAL;

                _selectedButton = sender as CustomButton;
                _selectedButton.ButtonStyle = ButtonStyle.SUCCESS;

                var value = (int)_selectedButton.Tag;
                this.Value = (ContentAlignment)value;
            }
        }
        /// <summary>
        /// One row of left, center and right buttons spaced by 5% spacer columns, with the same
        /// selection behavior as the content alignment grid.
        /// </summary>
        private class TextAlignTableLayout : TableLayoutPanel
        {
            public HorizontalAlignment Value { get; private set; }
            private CustomButton _selectedButton;

            public TextAlignTableLayout(HorizontalAlignment value, bool disableCenter)
            {
                this.Value = value;
                this.RowCount = 1;
                this.ColumnCount = 5;
                this.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5f));
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));

                var leftBtn = CreateButton(HorizontalAlignment.Left, value);
                this.Controls.Add(leftBtn, 0, 0);

                var centerBtn = CreateButton(HorizontalAlignment.Center, value);
                if (!disableCenter)
                    this.Controls.Add(centerBtn, 2, 0);

                var rightBtn = CreateButton(HorizontalAlignment.Right, value);
                this.Controls.Add(rightBtn, 4, 0);
            }

            /// <summary>
            /// Tags the button with its alignment as an int and highlights it when it matches the
            /// initial value.
            /// </summary>
            private CustomButton CreateButton(HorizontalAlignment al, HorizontalAlignment value)
            {
                var btn = new CustomButton
                {
                    Dock = DockStyle.Fill,
                    Tag = (int)al
                };

                if (al == value)
                {
                    btn.ButtonStyle = ButtonStyle.SUCCESS;
                    _selectedButton = btn;
                }

                btn.Click += Btn_Click;
                return btn;
            }
            /// <summary>
            /// Moves the highlight to the clicked button and updates Value from its Tag.
            /// </summary>
            private void Btn_Click(object sender, EventArgs e)
            {
                if (_selectedButton != null)
                    _selectedButton.ButtonStyle = ButtonStyle.NORMAL;

                _selectedButton = sender as CustomButton;
                _selectedButton.ButtonStyle = ButtonStyle.SUCCESS;

                var value = (int)_selectedButton.Tag;
                this.Value = (HorizontalAlignment)value;
            }
        }
        /// <summary>
        /// Read-only field made of a label and an arrow button; a click on either raises ShowDialog
        /// with this panel as sender, and the value changes only through SetValue.
        /// </summary>
        private class TextBoxDialog : Panel
        {
            public event EventHandler ShowDialog;
            public string Value { get; private set; }
            private System.Windows.Forms.Label txt;
            public TextBoxDialog(string value)
            {
                Value = value;
                txt = new System.Windows.Forms.Label();
                txt.Dock = DockStyle.Fill;
                txt.Text = value;
                txt.Margin = new Padding(0);
                txt.Padding = new Padding(0, 0, 2, 2);
                txt.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
                txt.Click += Txt_Click;
                this.Controls.Add(txt);

                var dotBtn = new IconButton();
                dotBtn.HoverEvent = false;
                dotBtn.Dock = DockStyle.Right;
                dotBtn.Width = 20;
                dotBtn.Icon = Resources.down_arrow_icon;
                dotBtn.Click += Txt_Click;
                this.Controls.Add(dotBtn);
                this.Padding = new Padding(0, 0, 3, 0);
            }

            private void Txt_Click(object sender, EventArgs e)
            {
                // Passes this panel rather than the clicked label or button, so handlers can cast
                // the sender to TextBoxDialog.
                if (ShowDialog != null)
                    ShowDialog(this, e);
            }

            /// <summary>
            /// Updates the stored value and the visible text together so they stay in step.
            /// </summary>
            public void SetValue(string value)
            {
                this.Value = value;
                txt.Text = value;
            }
        }
        /// <summary>
        /// Modal picker listing installed font families. Value holds the current choice and is set
        /// to null on cancel or close, which the caller treats as no change.
        /// </summary>
        private class FontFamilyDialogContent : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
        {
            public string Value { get; private set; }

            private IDialog _dialog;

            public FontFamilyDialogContent(string value)
            {
                this.Dock = DockStyle.Fill;
                Value = value;
            }

            #region "IDialogContentUserControl"
            public string DialogTitle => StringResources.Find("FONT_FAMILY");
            public int DialogWidth => 350;
            public int DialogHeight => 450;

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

            public void ApplyButtonClicked()
            {
            }

            public void CancelClicked()
            {
                Value = null;
            }

            public void CloseClicked()
            {
                Value = null;
            }

            public void FormClosing()
            {
            }

            /// <summary>
            /// Fills the list when the dialog opens. If the current name is not installed it is
            /// appended, so it can still be shown as selected. Errors while enumerating fonts are
            /// swallowed, which leaves the list holding only the appended current name.
            /// </summary>
            public void FormOpening()
            {
                var listBox = new ListBox();
                listBox.Dock = DockStyle.Fill;

                bool isContainCurrent = false;
                try
                {
                    using (var fonts = new System.Drawing.Text.InstalledFontCollection())
                    {
                        foreach (var fontFamily in fonts.Families)
                        {
                            var name = fontFamily.Name;
                            listBox.Items.Add(name);
                            if (name == Value)
                                isContainCurrent = true;
                        }
                    }
                }
                catch (Exception)
                {
                }

                if (!isContainCurrent)
                    listBox.Items.Add(Value);

                this.Controls.Add(listBox);
                // The handler is attached after the initial selection so presetting it does not
                // run the handler.
                listBox.SelectedItem = Value;

                listBox.SelectedIndexChanged += ListBox_SelectedIndexChanged;
            }

            /// <summary>
            /// An empty selection sets Value to null, the same result as cancelling.
            /// </summary>
            private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
            {
                var listBox = sender as ListBox;
                if (listBox.SelectedItem == null)
                {
                    Value = null;
                    return;
                }

                Value = listBox.SelectedItem.ToString();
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
            #endregion
        }
        /// <summary>
        /// Modal font size picker; Value is set to 0 on cancel or close, which the caller treats as
        /// no change.
        /// </summary>
        private class FontSizeDialogContent : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
        {
            public float Value { get; private set; }

            private IDialog _dialog;

            public FontSizeDialogContent(float value)
            {
                this.Dock = DockStyle.Fill;
                Value = value;
            }

            #region "IDialogContentUserControl"
            public string DialogTitle => StringResources.Find("FONT_SIZE");
            public int DialogWidth => 260;
            public int DialogHeight => 450;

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

            public void ApplyButtonClicked()
            {
            }

            public void CancelClicked()
            {
                Value = 0;
            }

            public void CloseClicked()
            {
                Value = 0;
            }

            public void FormClosing()
            {
            }

            /// <summary>
            /// Lists sizes from 5 to 40 in 0.5 steps, 71 entries; 0.5 is exact in binary, so the
            /// equality check against Value is reliable. A size not on that grid, such as 9.75, is
            /// appended so it can be selected.
            /// </summary>
            public void FormOpening()
            {
                var listBox = new ListBox();
                listBox.Dock = DockStyle.Fill;

                bool isContainCurrent = false;
                try
                {
                    for (float i = 5f; i <= 40f; i += 0.5f)
                    {
                        listBox.Items.Add(i);
                        if (i == Value)
                            isContainCurrent = true;
                    }
                }
                catch (Exception)
                {
                }

                if (!isContainCurrent)
                    listBox.Items.Add(Value);

                this.Controls.Add(listBox);
                // Items are boxed floats, so this selection and the unboxing cast in the handler
                // both depend on the stored value being a float.
                listBox.SelectedItem = Value;

                listBox.SelectedIndexChanged += ListBox_SelectedIndexChanged;
            }

            private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
            {
                var listBox = sender as ListBox;
                if (listBox.SelectedItem == null)
                {
                    Value = 0;
                    return;
                }

                Value = (float)listBox.SelectedItem;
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
            #endregion
        }
        /// <summary>
        /// Modal icon picker built on IconView with a "NONE" choice. The view's callback keeps
        /// Value current, with an empty string meaning no icon and null meaning cancelled.
        /// </summary>
        private class IconDialogContent : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
        {
            public string Value { get; private set; }

            private IDialog _dialog;
            private string _prefix = "";
            public IconDialogContent(string value, string prefix)
            {
                this.Dock = DockStyle.Fill;
                Value = value;
                _prefix = prefix;
            }

            #region "IDialogContentUserControl"
            public string DialogTitle => StringResources.Find("ICON");
            public int DialogWidth => 350;
            public int DialogHeight => 350;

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

            public void ApplyButtonClicked()
            {
            }

            public void CancelClicked()
            {
                Value = null;
            }

            public void CloseClicked()
            {
                Value = null;
            }

            public void FormClosing()
            {
            }

            public void FormOpening()
            {
                // showEmpty adds the "NONE" button, and the callback copies every click into
                // Value.
                var castomTable = new IconView(Value, _prefix, true, (v) => { Value = v; });
                castomTable.Dock = DockStyle.Fill;
                this.Controls.Add(castomTable);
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
            #endregion
        }
        /// <summary>
        /// Color editor shown as a 50 px swatch button; Value starts as the given color.
        /// </summary>
        private class ColorPicker : Panel
        {
            public Color Value { get; private set; }

            public ColorPicker(Color value)
            {
                Value = value;

                var btn = new Button();
                btn.FlatStyle = FlatStyle.Flat;
                btn.Width = 50;
                btn.Height = ROW_HEIGHT;
                btn.BackColor = value;
                btn.Location = new Point(2, 0);
                this.Controls.Add(btn);

                btn.Click += Button_Click;
            }

            /// <summary>
            /// Opens the full color dialog seeded with the current color, then copies the dialog's
            /// color to both the swatch and Value.
            /// </summary>
            private void Button_Click(object sender, EventArgs e)
            {
                var btn = sender as Button;
                var colorDialog = new ColorDialog();
                colorDialog.Color = Value;
                colorDialog.FullOpen = true;
                colorDialog.ShowDialog();
                btn.BackColor = colorDialog.Color;
                Value = colorDialog.Color;
            }
        }
        /// <summary>
        /// Flow of icon buttons from ParkingIconHelper, one per icon key returned for the prefix.
        /// Selection is tracked by _selectedIcon, and Value reads its Tag key, or "" when nothing
        /// is selected.
        /// </summary>
        private class IconView : FlowLayoutPanel
        {
            public string Value
            {
                get
                {
                    return _selectedIcon == null ? "" : _selectedIcon.Tag.ToString();
                }
            }
            private IconButton _selectedIcon;
            private Button _emptySelected;
            private Action<string> _onClick;

            /// <summary>
            /// The button whose key equals value starts selected; when showEmpty is set and value
            /// is empty, the "NONE" button starts highlighted instead.
            /// </summary>
            public IconView(string value, string prefix, bool showEmpty = false, Action<string> onClick = null)
            {
                _onClick = onClick;
                this.AutoScroll = true;
                foreach (var icon in ParkingIconHelper.Instance.GetIcons(prefix))
                {
                    var btn = new IconButton();
                    btn.Width = 24;
                    btn.Height = 24;
                    btn.IconSize = 22;
                    btn.Icon = icon.Value;
                    btn.Tag = icon.Key;
                    btn.Click += Btn_Click;
                    this.Controls.Add(btn);

                    if (icon.Key == value)
                    {
                        btn.Selected = true;
                        _selectedIcon = btn;
                    }
                }

                var customBtn = new Button();
                customBtn.FlatStyle = FlatStyle.Flat;
                customBtn.Width = 80;
                customBtn.Height = 24;
                customBtn.Text = StringResources.Find("ADD");
                customBtn.BackColor = Color.White;
                this.Controls.Add(customBtn);

                if (showEmpty)
                {
                    var emptyBtn = new Button();
                    emptyBtn.FlatStyle = FlatStyle.Flat;
                    emptyBtn.Width = 60;
                    emptyBtn.Height = 24;
                    emptyBtn.Text = "NONE";
                    emptyBtn.BackColor = string.IsNullOrEmpty(value) ? Color.LightCoral : Color.White;
                    this.Controls.Add(emptyBtn);
                    emptyBtn.Click += EmptyBtn_Click;

                    if (string.IsNullOrEmpty(value))
                        _emptySelected = emptyBtn;
                }
            }

            /// <summary>
            /// Clears any icon selection and highlights "NONE", so Value becomes "" and the
            /// callback receives "".
            /// </summary>
            private void EmptyBtn_Click(object sender, EventArgs e)
            {
                if (_selectedIcon != null)
                    _selectedIcon.Selected = false;
                _selectedIcon = null;
                _emptySelected = sender as Button;
                _emptySelected.BackColor = Color.LightCoral;
                if (_onClick != null)
                    _onClick("");
            }

            /// <summary>
            /// Moves the selection to the clicked icon, clears any "NONE" highlight and reports the
            /// icon's key through the callback.
            /// </summary>
            private void Btn_Click(object sender, EventArgs e)
            {
                if (_selectedIcon != null)
                {
                    _selectedIcon.Selected = false;
                }
                if (_emptySelected != null)
                {
                    _emptySelected.BackColor = Color.White;
                    _emptySelected = null;
                }

                _selectedIcon = sender as IconButton;
                _selectedIcon.Selected = true;

                if (_onClick != null)
                    _onClick(_selectedIcon.Tag.ToString());
            }
        }
        /// <summary>
        /// Compact icon field: a 20x20 preview of the current key plus a three-dot label that opens
        /// IconDialogContent; Value holds the key, and an empty key shows no icon.
        /// </summary>
        private class IconSetting : Panel
        {
            public string Value { get; private set; }
            private CustomControls.FormControls.IconView iconViewer;
            private string _prefix = "";

            public IconSetting(string value, string prefix)
            {
                Value = value;
                _prefix = prefix;

                this.Padding = new Padding(4, 2, 2, 2);
                this.Margin = new Padding(0);

                iconViewer = new CustomControls.FormControls.IconView();
                iconViewer.Dock = DockStyle.Left;
                iconViewer.IconWidth = 20;
                iconViewer.IconHeight = 20;
                iconViewer.Align = ContentAlignment.TopLeft;
                iconViewer.Icon = !string.IsNullOrEmpty(value) ? ParkingIconHelper.Instance.Get(value) : null;
                this.Controls.Add(iconViewer);

                var dotBtn = new ThreeDotLabel();
                dotBtn.Dock = DockStyle.Right;
                dotBtn.Click += ThreeDot_Click;
                this.Controls.Add(dotBtn);
            }

            /// <summary>
            /// Runs the icon dialog modally. A null result means cancelled and changes nothing; an
            /// empty string clears the icon, and any other key replaces both Value and the preview.
            /// </summary>
            private void ThreeDot_Click(object sender, EventArgs e)
            {
                var content = new IconDialogContent(Value, _prefix);
                var dialog = new DialogForm(content, "SAVE", true, false, null);
                dialog.ShowDialog();
                content.Dispose();
                dialog.Dispose();

                if (content.Value != null)
                {
                    Value = content.Value;
                    iconViewer.Icon = !string.IsNullOrEmpty(Value) ? ParkingIconHelper.Instance.Get(Value) : null;
                }
            }
        }
        /// <summary>
        /// 24 px label that draws three dots, with a darker overlay while the mouse is over it.
        /// </summary>
        private class ThreeDotLabel : System.Windows.Forms.Label
        {
            private bool _isEnter = false;

            public ThreeDotLabel()
            {
                this.Margin = new Padding(0);
                this.AutoSize = false;
                Text = string.Empty;
                this.Width = 24;
                this.MouseEnter += ThreeDotLabel_MouseEnter;
                this.MouseLeave += ThreeDotLabel_MouseLeave;
            }

            /// <summary>
            /// The _isEnter check repaints only when the hover state actually changes.
            /// </summary>
            private void ThreeDotLabel_MouseLeave(object sender, EventArgs e)
            {
                if (_isEnter)
                {
                    _isEnter = false;
                    this.Invalidate();
                }
            }

            private void ThreeDotLabel_MouseEnter(object sender, EventArgs e)
            {
                if (!_isEnter)
                {
                    _isEnter = true;
                    this.Invalidate();
                }
            }

            /// <summary>
            /// On hover, it fills the whole label with black at alpha 100 before drawing the dots;
            /// the three 3 px dots sit at x 5, 10 and 15, y 8.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                if (_isEnter)
                {
                    using (Brush rectBg = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                    {
                        e.Graphics.FillRectangle(rectBg, new Rectangle(0, 0, this.Width, this.Height));
                    }
                }

                e.Graphics.FillEllipse(StyleManager.CurrentStyle.ControlBrushColor, new Rectangle(5, 8, 3, 3));
                e.Graphics.FillEllipse(StyleManager.CurrentStyle.ControlBrushColor, new Rectangle(10, 8, 3, 3));
                e.Graphics.FillEllipse(StyleManager.CurrentStyle.ControlBrushColor, new Rectangle(15, 8, 3, 3));
            }
        }

        #region IDialogContentUserControl
        public string DialogTitle => ObdeNix.Common.Internationalization.StringResources.Find("SETTING");
        /// <summary>
        /// Base width; it also fixes the combobox width, 400 - 172 = 228 px.
        /// </summary>
        public int DialogWidth => 400;
        /// <summary>
        /// Base height that RenderLabelSettings, RenderPlateNumberSettings and the check box
        /// handler offset from; the other layouts set fixed heights.
        /// </summary>
        public int DialogHeight => 285;

        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        public void ApplyButtonClicked()
        {
        }

        /// <summary>
        /// Clearing ControlModel marks the edit as discarded; _controlModel still refers to the
        /// model.
        /// </summary>
        public void CancelClicked()
        {
            ControlModel = null;
        }

        public void CloseClicked()
        {
            ControlModel = null;
        }

        public void FormClosing()
        {
        }

        /// <summary>
        /// Sets the title from the type name with any "IN_" prefix removed, so IN_TIME and TIME
        /// share the "TIME" title, then builds the rows; the dialog must already be assigned.
        /// </summary>
        public void FormOpening()
        {
            _dialog.UpdateTitle(ObdeNix.Common.Internationalization.StringResources.Find((_controlModel.Type.ToString().StartsWith("IN_") ? _controlModel.Type.ToString().Substring(3) : _controlModel.Type.ToString())), true);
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

        /// <summary>
        /// Returns false when saving failed, and that result is passed to the host.
        /// </summary>
        public bool SaveClicked()
        {
            return HandleSave();
        }

        /// <summary>
        /// Runs once the dialog is visible: it maps Enter and Escape to save and cancel, then puts
        /// the caret at the end of the "CTN" text box and focuses it when that box exists.
        /// </summary>
        public void FormShown()
        {
            _dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            _dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);

            var cusTextBox = FindSettingControlByName("CTN");
            if (cusTextBox != null)
            {
                (cusTextBox as CustomTextBox).SelectionStart = (cusTextBox as CustomTextBox).GetText().Length;
                (cusTextBox as CustomTextBox).Focus();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ParkingSettingInfoContentUserControl";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Table holding the settings rows; RenderSettings creates it, and the lookups by tag
        /// search only its direct children.
        /// </summary>
        private TableLayoutPanel _tableContent;
    }
}
