/*
 * Shows a paged, filterable history of vehicle visits and image-processing events inside a dialog,
 * with a large preview, thumbnail slides and clip buttons for the selected row. Construction
 * builds the grid, date pickers, localized texts, filter lists and event handlers, but no search
 * can run until FormOpening creates the pagination control. Every search reads the filters of the
 * active tab into a parameter object and asks a view-model singleton for one page. It then gives
 * each returned item a numbered action value, binds the list to the grid and updates the total.
 * Selecting a row fills the slides and clip buttons from the bound item, and the action cell's
 * hover state decides whether a click opens the register or edit face dialog. That dialog can
 * reassign a subject and re-run the search. The state shared across these paths is the active tab,
 * the pagination control, the stored not-found percent and the last opening day.
 */
using ObdeNix.ALPR.Repository;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Models.VisitCustomer;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.ImageProcessing;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.WebServer.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.VisitCustomer
{
    /// <summary>
    /// History screen for vehicle visits and image-processing events. One grid, one preview area
    /// and one filter bar serve both tabs, and the active tab decides columns, visible filters and
    /// which search runs.
    /// </summary>
    public class VisitCustHistoryUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Built in code by InitializeDataGridView, not by the designer. Its DataSource is a List
        /// of VistCustomerHistory on the visit tab and a List of ImageProcessingHistory on the
        /// image tab, and several handlers tell the tabs apart by that type.
        /// </summary>
        private MultiLineDataGridView _historiesDataGridView;
        /// <summary>
        /// Null until the first FormOpening. SearchData uses this null as its guard, so every
        /// search made before the dialog opens does nothing.
        /// </summary>
        private CustomPagination _pagination;
        /// <summary>
        /// Created lazily by GetCustomHeader and then reused. It stays null when image processing
        /// is not supported.
        /// </summary>
        private CustomHistoryTabHeader _customHeader;
        /// <summary>
        /// A single menu is attached to the slides, the clip buttons and their panels. The click
        /// handler works out which of them was right-clicked.
        /// </summary>
        private ContextMenu _contextMenu;
        /// <summary>
        /// Chooses the columns, the visible filters, the search and whether face actions apply. It
        /// is set in the constructor and in the tab-change handler, and it must be set before
        /// anything that reads it runs.
        /// </summary>
        private CustomHistoryTabHeader.TabItemEnum _activateHistoryTab;
        /// <summary>
        /// -1 means the dialog has not been opened yet. Otherwise it holds the day of month of the
        /// last opening.
        /// </summary>
        private int _lastDayOpen = -1;
        /// <summary>
        /// Percent passed to the visit search as NotFoundPlateConfPercent. It is updated only
        /// through HandleNotFoundPlateConfValueChanged.
        /// </summary>
        private int _notFoundPlateConfPercent = 40;
        /// <summary>
        /// Assigned by the host through the Dialog property. FormOpening dereferences it, so it
        /// must be set before the dialog opens.
        /// </summary>
        private IDialog _dialog;

        /// <summary>
        /// Owns the BufferPanels that the designer creates with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The image-tab counterpart of customerNameTextBox. Both fill panel7, and only one is
        /// visible at a time.
        /// </summary>
        private CustomTextBox imCustomerNameTextBox;
        /// <summary>
        /// Holds the grid that InitializeDataGridView adds. It fills the space left by the preview
        /// column and the filter bar.
        /// </summary>
        private BufferPanel dataGridViewContainerPanel;
        private BufferPanel bufferPanel1;
        private BufferPanel bufferPanel2;
        private Panel panel1;
        /// <summary>
        /// Shares panel1 with customerCodeTextBox. Its trimmed text becomes the visit search's
        /// LicensePlate.
        /// </summary>
        private CustomTextBox licensePlateTextBox;
        private SettingSubGroupTitleLabel licensePlateLabel;
        private Panel panel2;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private Panel panel3;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private Panel directionContainerPanel;
        private SettingSubGroupTitleLabel directionLabel;
        private Panel panel5;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private Panel panel6;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private Panel panel7;
        private CustomTextBox customerNameTextBox;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        /// <summary>
        /// A single-choice list. The visit search casts its SelectedItem, so SetComboboxData always
        /// leaves an index of 0 or higher.
        /// </summary>
        private CustomCombobox directionCombobox;
        /// <summary>
        /// A single-choice list whose entries come with a callback that reports the not-found
        /// percent back to this control.
        /// </summary>
        private CustomCombobox resultCombobox;
        /// <summary>
        /// A multi-select list that both tabs' searches read, so its selection carries across tab
        /// switches.
        /// </summary>
        private CustomCombobox cameraCombobox;
        private Panel panel8;
        /// <summary>
        /// A multi-select list. It is reset to every customer type each time SetComboboxData runs.
        /// </summary>
        private CustomCombobox customerTypeCombobox;
        private SettingSubGroupTitleLabel customerTypeLabel;
        private SettingButton searchButton;
        private SettingButton statisticalButton;
        /// <summary>
        /// Its Value is read with .Value and no null check, so it must always hold a date.
        /// </summary>
        private CustomDateTimePicker fromTimeDateTimePicker;
        private CustomDateTimePicker toTimeDateTimePicker;
        private BufferPanel imageContainerPanel;
        /// <summary>
        /// The large preview. Slide selection sets its image, and a double-click opens it enlarged.
        /// </summary>
        private PictureBox imagePic;
        private BufferPanel slideContainerPanel;
        /// <summary>
        /// The first slot shows the in image, or the out image when a visit has no in. On the image
        /// tab it shows the full image.
        /// </summary>
        private SlideBox fullImg1Pic;
        /// <summary>
        /// On the image tab this slot shows the face image instead of a plate.
        /// </summary>
        private SlideBox plateImg1Pic;
        private SlideBox fullImg2Pic;
        private SlideBox plateImg2Pic;
        /// <summary>
        /// Spacer labels between the slides. AssignEventHandler skips them because they are not
        /// SlideBox controls.
        /// </summary>
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label4;
        private BufferPanel bufferPanel3;
        private BufferPanel bufferPanel4;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
        private BufferPanel bufferPanel5;
        private BufferPanel bufferPanel7;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel10;
        private BufferPanel bufferPanel6;
        /// <summary>
        /// This label and its play button sit in the same panel and are always made visible
        /// opposite to each other.
        /// </summary>
        private Label noVideoInDescLabel;
        private Label noVideoOutDescLabel;
        private Button playCheckOutVideoButton;
        private Button playCheckInVideoButton;
        /// <summary>
        /// The root container docked to fill. It holds the filter bar at the top, the preview
        /// column on the right and the grid in the remaining space.
        /// </summary>
        private Panel visitHistoryContainerPanel;
        /// <summary>
        /// The image-tab counterpart of licensePlateTextBox. Its trimmed text becomes the image
        /// search's CustomerCode.
        /// </summary>
        private CustomTextBox customerCodeTextBox;
        /// <summary>
        /// Image-tab filters. They share panels with the direction, customer type and result lists
        /// and start hidden in the designer.
        /// </summary>
        private CustomCombobox areaCombobox;
        private CustomCombobox behaviorCombobox;
        private CustomCombobox imResultCombobox;

        public VisitCustHistoryUserControl()
        {
            // The image-processing tab is the default when supported; otherwise the visit history
            // tab is.
            _activateHistoryTab = GlobalProvider.IsSupportImageProcessing ? CustomHistoryTabHeader.TabItemEnum.IMAGE_PROCESSING : CustomHistoryTabHeader.TabItemEnum.VISIT_HISTORY;
            Dock = DockStyle.Fill;
            // The designer controls must exist before InitializeAll. That method sets their data,
            // texts and handlers.
            InitializeComponent();
            // Runs after _activateHistoryTab is set, because the column and filter setup inside it
            // reads the tab.
            InitializeAll();
        }

        private void InitializeAll()
        {

            // The grid must exist before UpdateTextWhenLanguageChanged adds columns to it.
            // Handlers are attached last, so none of them fire while the filters and columns are
            // being set up.
            InitializeDataGridView();
            // The pickers get their values here, before any search, which reads them through
            // Value.Value.
            InitializeDateTimePicker();
            UpdateTextWhenLanguageChanged();
            // When the image tab is the default, this rebuilds the columns and labels for it and
            // fills the area, behavior and result lists.
            UpdateWhenTabItemChanged(isTheFirst: true);
            // Colors come from StyleManager.CurrentStyle as it is when the control is built.
            InitializeStyles();
            InitializeContextMenu();
            AssignEventHandler();
        }

        private void UpdateWhenTabItemChanged(bool isTheFirst = false)
        {
            // On the first call the visit tab needs nothing more, because
            // UpdateTextWhenLanguageChanged has already built its columns and labels. The image
            // tab still needs its area, behavior and result lists filled. The SearchData call
            // below does nothing during construction, because _pagination is created only in
            // FormOpening.
            if (isTheFirst && _activateHistoryTab == CustomHistoryTabHeader.TabItemEnum.VISIT_HISTORY)
            {
                return;
            }
            // Rebuilding the columns clears the old ones first, so switching back and forth never
            // duplicates them.
            AddDataGridViewColumns();
            UpdateLanguageForTabType();
            // Runs on every switch, in both directions. Each time, the area and behavior lists go
            // back to all selected and the image result list goes back to its first entry.
            UpdateImageProcessingCombobox();
            // A tab switch always starts the new tab's search from page one.
            SearchData(/*isResetPagination: */true);
        }

        private void InitializeStyles()
        {

            /// background color
            imageContainerPanel.BackColor = StyleManager.CurrentStyle.BgColor;

            /// button
            searchButton.BackColor = StyleManager.CurrentStyle.DialogButtonBgColor;
            statisticalButton.BackColor = StyleManager.CurrentStyle.DialogButtonBgColor;

            /// bold font
            noVideoInDescLabel.Font = new Font(Font, FontStyle.Bold);
            noVideoOutDescLabel.Font = new Font(Font, FontStyle.Bold);
        }

        private void InitializeDateTimePicker()
        {
            // The resource format replaces the "dd/MM/yyyy" set in the designer.
            fromTimeDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            // Initial range runs from the start of yesterday to the last second of today. For
            // example, opened on 10 March at 14:00, it runs from 9 March 00:00:00 to 10 March
            // 23:59:59.
            fromTimeDateTimePicker.Value = DateTime.Now.Date.AddDays(-1);
            fromTimeDateTimePicker.Empty = false;
            // The default times match the ends of the initial range: 00:00:00 for the start here
            // and 23:59:59 for the end below.
            fromTimeDateTimePicker.DefaultTime = new TimeSpan(0, 0, 0);

            // The end picker is set up in the same way as the start picker. The range's end is the
            // last second of today, so events from anywhere in today fall inside it.
            toTimeDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            toTimeDateTimePicker.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            toTimeDateTimePicker.Empty = false;
            toTimeDateTimePicker.DefaultTime = new TimeSpan(23, 59, 59);
        }

        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenu();
            // The single item calls openFileLocationMenuItem_Click. That handler uses
            // SourceControl to tell which of the controls below was right-clicked.
            _contextMenu.MenuItems.Add(StringResources.Find("OPEN_FILE_LOCATION"), openFileLocationMenuItem_Click);
            fullImg1Pic.ContextMenu = _contextMenu;
            fullImg2Pic.ContextMenu = _contextMenu;
            plateImg1Pic.ContextMenu = _contextMenu;
            plateImg2Pic.ContextMenu = _contextMenu;
            // The clip buttons share the menu, so a clip's file can be shown in its folder without
            // being played.
            playCheckInVideoButton.ContextMenu = _contextMenu;
            playCheckOutVideoButton.ContextMenu = _contextMenu;

            // The panels behind the clip buttons share the menu, so right-clicking the no-video
            // area works as well.
            bufferPanel6.ContextMenu = _contextMenu;
            bufferPanel7.ContextMenu = _contextMenu;
        }

        /// <summary>
        /// Called from UpdateTextWhenLanguageChanged. It rebuilds the visit filter lists with
        /// localized items. The direction and result choices keep their positions, but cameras and
        /// customer types go back to all selected.
        /// </summary>
        private void SetComboboxData()
        {

            // The previous selection is kept across language changes. The first time there is none
            // (-1), so the first entry is chosen.
            var directionIndex = directionCombobox.SelectedIndex;
            // Replacing the DataSource swaps in freshly localized items. The index was saved just
            // before, so the same position can be restored.
            directionCombobox.DataSource = VisitCustomerViewModel.Instance.GetDirections();
            directionCombobox.SelectedIndex = directionIndex == -1 ? 0 : directionIndex;

            // The camera list is shared by both tabs. Resetting it here therefore affects the
            // image search as well.
            List<ComboboxItem<string>> cameras = CameraSettingViewModel.Instance.GetCameraComboboxItems();
            cameraCombobox.AllText = StringResources.Find("ALL");
            cameraCombobox.DataSource = cameras;
            // All cameras start selected. Customer types below follow the same pattern, so the
            // first search is not narrowed by them.
            cameraCombobox.SelectedItems = cameras;
            
            // Saved before rebinding, for the same reason as the direction index.
            var resultIndex = resultCombobox.SelectedIndex;
            // The result list gets a callback and the current percent. When the percent value in
            // that list changes, the callback stores it for the next search.
            resultCombobox.DataSource = VisitCustomerViewModel.Instance.GetDirectedResults(HandleNotFoundPlateConfValueChanged, _notFoundPlateConfPercent);
            resultCombobox.SelectedIndex = resultIndex == -1 ? 0 : resultIndex;

            List<ComboboxItem<CUSTOMER_TYPE_ENUM>> customerTypes = VisitCustomerViewModel.Instance.GetCustomerTypes();
            customerTypeCombobox.AllText = StringResources.Find("ALL");
            customerTypeCombobox.DataSource= customerTypes;
            customerTypeCombobox.SelectedItems = customerTypes;
        }

        /// <summary>
        /// An example: a value of "55" sets the percent to 55, while "abc" or null leaves it at its
        /// previous value, such as 40.
        /// </summary>
        private void HandleNotFoundPlateConfValueChanged(object value)
        {
            // Null or non-numeric values are ignored and the previous percent is kept, which
            // starts at 40.
            if (value != null && int.TryParse(value.ToString(), out var confValue))
            {
                _notFoundPlateConfPercent = confValue;
            }
        }

        /// <summary>
        /// Fills the image-tab filters with fresh lists. It runs on every tab switch and at
        /// construction when the image tab is the default.
        /// </summary>
        private void UpdateImageProcessingCombobox()
        {

            var areas = CameraSettingViewModel.Instance.GetAllAreas();
            // The all-items caption is localized when the list is filled.
            areaCombobox.AllText = StringResources.Find("ALL");
            areaCombobox.DataSource = areas;
            areaCombobox.SelectedItems = areas;

            // Behaviors are read by the search as int values through GetValues<int>.
            var behaviors = ImageProcessingHistoryViewModel.Instance.GetBehaviorList();
            behaviorCombobox.AllText = StringResources.Find("ALL");
            behaviorCombobox.DataSource = behaviors;
            behaviorCombobox.SelectedItems = behaviors;

            imResultCombobox.DataSource = ImageProcessingHistoryViewModel.Instance.GetDetectedResults();
            // The single-choice result list starts on its first entry, and the search casts
            // SelectedItem without a null check.
            imResultCombobox.SelectedIndex = 0;
        }

        /// <summary>
        /// Called once from InitializeAll. It sets the localized button and label texts, then the
        /// visit filter lists, and then the columns and filter visibility for the current tab.
        /// </summary>
        private void UpdateTextWhenLanguageChanged()
        {
            noVideoInDescLabel.Text = StringResources.Find("NO_VIDEO");
            noVideoOutDescLabel.Text = StringResources.Find("NO_VIDEO");

            searchButton.Text = StringResources.Find("SEARCH");
            statisticalButton.Text = StringResources.Find("STATISTICAL");
            
            // The filter lists are filled before the columns and labels. That way the visible
            // lists already hold data when UpdateLanguageForTabType shows them.
            SetComboboxData();
            
            AddDataGridViewColumns();
            UpdateLanguageForTabType();
        }

        /// <summary>
        /// Each filter slot holds a visit control and an image-processing control, both filling the
        /// same panel. Exactly one of each pair is made visible, and the shared labels are retitled
        /// for the tab.
        /// </summary>
        private void UpdateLanguageForTabType()
        {
            if (_activateHistoryTab == CustomHistoryTabHeader.TabItemEnum.IMAGE_PROCESSING)
            {

                // On the image tab, three shared labels are retitled: the plate slot for customer
                // code, the direction slot for area and the customer type slot for behavior. The
                // result and customer name labels keep their text.
                licensePlateLabel.Text = StringResources.Find("CUSTOMER_CODE");
                directionLabel.Text = StringResources.Find("AREA_NAME");
                customerTypeLabel.Text = StringResources.Find("BEHAVIOR");

                customerCodeTextBox.Visible = true;
                licensePlateTextBox.Visible = false;

                areaCombobox.Visible = true;
                directionCombobox.Visible = false;

                behaviorCombobox.Visible = true;
                customerTypeCombobox.Visible = false;

                imResultCombobox.Visible = true;
                resultCombobox.Visible = false;

                imCustomerNameTextBox.Visible = true;
                customerNameTextBox.Visible = false;
            }
            else
            {
                // These visit titles match the designer defaults and restore them after a switch
                // back from the image tab.
                licensePlateLabel.Text = StringResources.Find("LICENSE_PLATE");
                directionLabel.Text = StringResources.Find("DIRECTION");
                customerTypeLabel.Text = StringResources.Find("CUSTOMER_TYPE");

                customerCodeTextBox.Visible = false;
                licensePlateTextBox.Visible = true;

                areaCombobox.Visible = false;
                directionCombobox.Visible = true;

                behaviorCombobox.Visible = false;
                customerTypeCombobox.Visible = true;

                imResultCombobox.Visible = false;
                resultCombobox.Visible = true;

                imCustomerNameTextBox.Visible = false;
                customerNameTextBox.Visible = true;
            }
        }

        private void InitializeDataGridView()
        {
            // Created here so it can be added to dataGridViewContainerPanel. It fills that panel
            // and leaves the preview column beside it untouched.
            _historiesDataGridView = new MultiLineDataGridView();
            _historiesDataGridView.Dock = DockStyle.Fill;
            // The grid font is 5% larger than the control font.
            _historiesDataGridView.Font = new Font(Font.FontFamily, Font.Size * 1.05F);

            // The grid is added once. Later tab switches only change its columns and DataSource.
            dataGridViewContainerPanel.Controls.Add(_historiesDataGridView);
        }

        private void AddDataGridViewColumns()
        {
            // Any tab other than visit history gets the image-processing columns.
            if (_activateHistoryTab == CustomHistoryTabHeader.TabItemEnum.VISIT_HISTORY)
            {
                AddVisitHistoryDataGridViewColumns();
            }
            else
            {
                AddImageProcessingDataGridViewColumns();
            }
        }

        private void AddVisitHistoryDataGridViewColumns()
        {

            // This runs on every language change and tab switch, so old columns are cleared first
            // to avoid duplicates.
            _historiesDataGridView.Columns.Clear();

            // The action column has to stay first. The mouse click, move and leave handlers act
            // only on column index 0.
            var actionCol = new DataGridViewColumn();
            actionCol.HeaderText = StringResources.Find("ACTION");
            // The fixed widths add up to 155 + 125 + 170 + 175 = 625 pixels. The Out column fills
            // whatever width is left.
            actionCol.Width = 155;
            // DataPropertyName values must match property names on the bound history model, or the
            // column stays empty.
            actionCol.DataPropertyName = "Action";
            // The multi-link cell draws the actions from the ActionColumnValue assigned to each
            // item's Action in SearchVisitHistoryData.
            actionCol.CellTemplate = new DataGridViewMultiLinkCell();
            _historiesDataGridView.Columns.Add(actionCol);

            var plateCol = new DataGridViewColumn();
            // Headers use "\n" to stack two titles in one header. Confidence for in and out is
            // appended in lower case after a space, joined by "/".
            plateCol.HeaderText = StringResources.Find("LICENSE_PLATE") + "\n" + StringResources.Find("CONFIDENCE") + " " + StringResources.Find("IN").ToLower() + "/" + StringResources.Find("OUT").ToLower();
            plateCol.Width = 125;
            plateCol.DataPropertyName = "LicensePlate";
            plateCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(plateCol);

            var nameCol = new DataGridViewColumn();
            nameCol.HeaderText = StringResources.Find("CUSTOMER_NAME") + "\n" + StringResources.Find("CUSTOMER_TYPE");
            nameCol.Width = 170;
            nameCol.DataPropertyName = "CustInfo";
            nameCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(nameCol);

            var inInfoCol = new DataGridViewColumn();
            inInfoCol.HeaderText = StringResources.Find("TIME_IN") + "\n" + StringResources.Find("CAMERA_IN");
            inInfoCol.Width = 175;
            inInfoCol.DataPropertyName = "InInfoText";
            inInfoCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(inInfoCol);

            var OutCol = new DataGridViewColumn();
            OutCol.HeaderText = StringResources.Find("TIME_OUT") + "\n" + StringResources.Find("CAMERA_OUT");
            // The last column takes the remaining width; the others have fixed widths.
            OutCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            OutCol.DataPropertyName = "OutInfoText";
            OutCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(OutCol);
        }

        private void AddImageProcessingDataGridViewColumns()
        {

            // Cleared first because the visit columns may be present when switching tabs.
            _historiesDataGridView.Columns.Clear();

            // The action column is first again, for the same reason as in the visit layout.
            var actionCol = new DataGridViewColumn();
            actionCol.HeaderText = StringResources.Find("ACTION");
            actionCol.Width = 155;
            actionCol.DataPropertyName = "Action";
            actionCol.CellTemplate = new DataGridViewMultiLinkCell();
            _historiesDataGridView.Columns.Add(actionCol);

            var nameCol = new DataGridViewColumn();
            nameCol.HeaderText = StringResources.Find("CUSTOMER_NAME") + "\n" + StringResources.Find("CONFIDENCE");
            // The fixed widths here add up to 155 + 150 + 130 + 150 + 120 = 705 pixels before the
            // time column takes the rest.
            nameCol.Width = 150;
            nameCol.DataPropertyName = "CustInfo";
            nameCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(nameCol);

            var plateCol = new DataGridViewColumn();
            plateCol.HeaderText = StringResources.Find("CUSTOMER_CODE") + "\n" + StringResources.Find("CUSTOMER_PHONE");
            plateCol.Width = 130;
            // Binds to CodeInfo on ImageProcessingHistory, even though the variable is named after
            // a plate.
            plateCol.DataPropertyName = "CodeInfo";
            plateCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(plateCol);

            var camareaCol = new DataGridViewColumn();
            camareaCol.HeaderText = StringResources.Find("CAMERA_NAME") + "\n" + StringResources.Find("AREA_NAME");
            camareaCol.Width = 150;
            camareaCol.DataPropertyName = "CameraInfo";
            camareaCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(camareaCol);

            var behaviourCol = new DataGridViewColumn();
            behaviourCol.HeaderText = StringResources.Find("BEHAVIOR");
            behaviourCol.Width = 120;
            behaviourCol.DataPropertyName = "Behavior";
            behaviourCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(behaviourCol);

            var timeCol = new DataGridViewColumn();
            timeCol.HeaderText = StringResources.Find("BOOKMARK_TIME");
            timeCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The last column binds to Time and fills the remaining width.
            timeCol.DataPropertyName = "Time";
            timeCol.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(timeCol);
        }

        private void AssignEventHandler()
        {
            // Fires on each new row selection and refreshes the slides, the preview and the clip
            // buttons from the bound item.
            _historiesDataGridView.SelectionChanged += _historiesDataGridView_SelectionChanged;

            searchButton.Click += SearchButton_Click;
            statisticalButton.Click += StatisticalButton_Click;

            // All four search text boxes share one handler. Enter in any of them starts a search
            // from page one.
            customerNameTextBox.KeyDown += SearchEnterTextBox_KeyDown;
            licensePlateTextBox.KeyDown += SearchEnterTextBox_KeyDown;
            customerCodeTextBox.KeyDown += SearchEnterTextBox_KeyDown;
            imCustomerNameTextBox.KeyDown += SearchEnterTextBox_KeyDown;

            // Both play buttons share the hover and click handlers, which use the sender to decide
            // what to do.
            playCheckInVideoButton.MouseEnter += PlayCheckInVideoButton_MouseEnter;
            playCheckInVideoButton.MouseLeave += PlayCheckInVideoButton_MouseLeave;
            playCheckInVideoButton.Click += PlayCheckInVideoButton_Click;
            playCheckOutVideoButton.MouseEnter += PlayCheckInVideoButton_MouseEnter;
            playCheckOutVideoButton.MouseLeave += PlayCheckInVideoButton_MouseLeave;
            playCheckOutVideoButton.Click += PlayCheckInVideoButton_Click;

            // Move and leave keep the action cell's hover state up to date, and the click reads
            // that state to pick the link.
            _historiesDataGridView.CellMouseMove += _historiesDataGridView_CellMouseMove;
            _historiesDataGridView.CellMouseLeave += _historiesDataGridView_CellMouseLeave;
            _historiesDataGridView.CellMouseClick += _historiesDataGridView_CellMouseClick;

            imagePic.MouseDoubleClick += ImagePic_MouseDoubleClick;

            // Only SlideBox children are hooked. The spacer labels in the same panel are skipped.
            // Selecting a slide shows its image in the large preview.
            foreach (Control c in slideContainerPanel.Controls)
            {
                if (c is SlideBox)
                {
                    ((SlideBox)c).SlideSelected += VisitCustHistoryUserControl_SlideSelected;
                }
            }
        }

        /// <summary>
        /// Reached from a REGISTER link click in the action column, with the RowId stored in the
        /// clicked cell.
        /// </summary>
        private void HandleRegisterFace(string rowId)
        {
            if (_activateHistoryTab != CustomHistoryTabHeader.TabItemEnum.IMAGE_PROCESSING)
            {
                return;
            }

            // The grid is bound to a List of ImageProcessingHistory only on the image tab. On the
            // visit tab the cast yields null and nothing happens.
            var imItems = _historiesDataGridView.DataSource as List<ImageProcessingHistory>;
            if (imItems == null || imItems.Count == 0) return;

            // RowId was set from ImageProcessingModel.Id.ToString() in SearchImageProcessingData,
            // so the two strings match for the same record.
            var imHistory = imItems.Find(x => x.ImageProcessingModel.Id.ToString() == rowId);
            if (imHistory == null) return;
            // Only records whose BehaviorType equals 5 open the register dialog.
            if (imHistory.ImageProcessingModel.BehaviorType != (int)BEHAVIOR_ENUM.FACE_DETECTOR)
            {
                return;
            }

            // Registration starts from the stored face image and its update time, with no existing
            // code or name.
            var registerNewFaceControl = new RegisterNewFaceUserControl(imHistory.ImageProcessingModel.FaceImg, imHistory.ImageProcessingModel.UpdatedTime);
            var dialogForm = new DialogForm(registerNewFaceControl, "REGISTER", true, false, null);
            // ShowDialog blocks until the dialog closes. That is why the saved subject can be read
            // right after it. Both the control and the form are disposed only after that read.
            dialogForm.ShowDialog();
            UpdateHistoryWhenChangeSubject(registerNewFaceControl.SavedSubjectId, registerNewFaceControl.SavedSubjectName, imHistory);

            // Both objects are disposed only after the saved subject has been read.
            registerNewFaceControl.Dispose();
            dialogForm.Dispose();
        }

        /// <summary>
        /// Reached from an EDIT link click. It uses the same lookup as HandleRegisterFace but opens
        /// the dialog prefilled.
        /// </summary>
        private void HandleEditFace(string rowId)
        {
            if (_activateHistoryTab != CustomHistoryTabHeader.TabItemEnum.IMAGE_PROCESSING)
            {
                return;
            }

            // As with registration, the cast yields null on the visit tab.
            var imItems = _historiesDataGridView.DataSource as List<ImageProcessingHistory>;
            if (imItems == null || imItems.Count == 0) return;

            var imHistory = imItems.Find(x => x.ImageProcessingModel.Id.ToString() == rowId);
            if (imHistory == null) return;

            // Same BehaviorType 5 rule as for registering. Here the dialog is prefilled with the
            // current code and name.
            if (imHistory.ImageProcessingModel.BehaviorType != (int)BEHAVIOR_ENUM.FACE_DETECTOR)
            {
                return;
            }

            // The dialog gets the current customer code and name as well as the face image and
            // update time.
            var registerNewFaceControl = new RegisterNewFaceUserControl(imHistory.ImageProcessingModel.CustomerCode, imHistory.ImageProcessingModel.CustomerName, imHistory.ImageProcessingModel.FaceImg, imHistory.ImageProcessingModel.UpdatedTime);
            var dialogForm = new DialogForm(registerNewFaceControl, "SAVE", true, false, null);
            dialogForm.ShowDialog();
            // If the user keeps the same code, the update and search below are skipped.
            UpdateHistoryWhenChangeSubject(registerNewFaceControl.SavedSubjectId, registerNewFaceControl.SavedSubjectName, imHistory);

            registerNewFaceControl.Dispose();
            dialogForm.Dispose();
        }

        /// <summary>
        /// Shared by register and edit after their dialogs close. It compares the saved subject id
        /// with the row's current customer code.
        /// </summary>
        private void UpdateHistoryWhenChangeSubject(string newSubjectId, string newSubjectName, ImageProcessingHistory history)
        {
            // A null subject id means there is nothing to apply. A subject equal to the current
            // customer code is also skipped, which avoids a needless update and search.
            if (newSubjectId == null) return;

            if (newSubjectId != history.ImageProcessingModel.CustomerCode)
            {
                // The update is keyed by TrackId, not by the row Id, so every record sharing that
                // track is re-assigned. The search that follows keeps the current page.
                ImageProcessingHistoryViewModel.Instance.UpdateByTrackId(history.ImageProcessingModel.TrackId, newSubjectId, newSubjectName);
                SearchData();
            }
        }

        private void _historiesDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on the action column of data rows count. RowIndex -1 is the header
            // row.
            if (e.ColumnIndex == 0 && e.RowIndex != -1 && e.Button == MouseButtons.Left)
            {
                // The as-cast gives null if column 0 holds some other cell type, which the check
                // below guards against.
                DataGridViewMultiLinkCell multiLinkCell = _historiesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                // The value must be an ActionColumnValue, which only the search methods assign.
                if (multiLinkCell != null && multiLinkCell.Value is DataGridViewMultiLinkCell.ActionColumnValue)
                {
                    var cellPoint = _historiesDataGridView.PointToClient(Cursor.Position);
                    // A click acts only when CellMouseMove has already marked the cell as entered.
                    // Which link was hit comes from that hover state, not from the click position.
                    if (multiLinkCell.IsMouseEnter)
                    {
                        // NONE means the pointer is over the cell but not over any link.
                        var action = multiLinkCell.GetMouseEnterControl();
                        if (action != DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.NONE)
                        {
                            switch (action)
                            {
                                // Only EDIT and REGISTER are handled here, and any other action is
                                // ignored. Both handlers then apply their own tab and BehaviorType
                                // checks.
                                case DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.EDIT:
                                    HandleEditFace((multiLinkCell.Value as DataGridViewMultiLinkCell.ActionColumnValue).RowId);
                                    break;
                                case DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.REGISTER:
                                    HandleRegisterFace((multiLinkCell.Value as DataGridViewMultiLinkCell.ActionColumnValue).RowId);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void _historiesDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving the action cell clears its hover state. Without this, the link would stay
            // highlighted and a later click could still act on it.
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                // Uses the same lookup as the click handler, and only the action column is
                // considered.
                DataGridViewMultiLinkCell multiLinkCell = _historiesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (multiLinkCell != null)
                {
                    if (multiLinkCell.IsMouseEnter)
                    {
                        multiLinkCell.ResetMouseOver();
                        // InvalidateCell repaints just this cell so the highlight disappears.
                        _historiesDataGridView.InvalidateCell(multiLinkCell);
                    }
                }
            }
        }

        /// <summary>
        /// Tracks whether the pointer is over a link in the action cell and repaints only when that
        /// changes.
        /// </summary>
        private void _historiesDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                DataGridViewMultiLinkCell multiLinkCell = _historiesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (multiLinkCell != null)
                {
                    // The screen cursor position is converted to grid client coordinates, and
                    // GetMouseOverType resolves it for this row.
                    var cellPoint = _historiesDataGridView.PointToClient(Cursor.Position);
                    var mouseOverType = multiLinkCell.GetMouseOverType(cellPoint, e.RowIndex);
                    if (mouseOverType != DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.NONE)
                    {
                        // Hover state and repaint change only on transitions, so moving the mouse
                        // inside a cell does not cause repeated invalidation.
                        if (mouseOverType == DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.CELL && multiLinkCell.IsMouseEnter == false)
                        {
                            multiLinkCell.IsMouseEnter = true;
                            _historiesDataGridView.InvalidateCell(multiLinkCell);
                        }
                    }
                    else
                    {
                        // When the pointer leaves the link areas within the cell, the hover state
                        // is cleared just as it is on CellMouseLeave.
                        if (multiLinkCell.IsMouseEnter)
                        {
                            multiLinkCell.ResetMouseOver();
                            _historiesDataGridView.InvalidateCell(multiLinkCell);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the tab header for the host to show. The same instance is handed back on every
        /// call once it exists.
        /// </summary>
        public Control GetCustomHeader()
        {
            // The header is created once and only when image processing is supported. Otherwise
            // this returns null and there is no tab switching.
            if (_customHeader == null && GlobalProvider.IsSupportImageProcessing)
            {
                // The header starts on the current tab, so its selection matches
                // _activateHistoryTab.
                _customHeader = new CustomHistoryTabHeader(_activateHistoryTab);
                _customHeader.TabItemChanged += _customHeader_TabItemChanged;
            }

            return _customHeader;
        }

        private void _customHeader_TabItemChanged(object sender, CustomHistoryTabHeader.TabItemEnum e)
        {
            // The tab must be stored before UpdateWhenTabItemChanged, which reads it to choose
            // columns, filters and the search.
            _activateHistoryTab = e;
            UpdateWhenTabItemChanged();
        }

        /// <summary>
        /// Opens the visit's in or out clip. inDirection selects the in clip and otherwise the out
        /// clip.
        /// </summary>
        private void ShowPlayerVideoForm(VistCustomerHistory visitCustInfo, bool inDirection)
        {
            string recordVideoFile = null;
            string videoName;
            if (!inDirection)
            {
                recordVideoFile = visitCustInfo.VisitCust.OutRecordFileName;
                videoName = $"{StringResources.Find("CHECKOUT_VIDEO")} - {visitCustInfo.VisitCust.OutTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"))}";
            }
            else
            {

                recordVideoFile = visitCustInfo.VisitCust.InRecordFileName;
                videoName = $"{StringResources.Find("CHECKIN_VIDEO")} - {visitCustInfo.VisitCust.InTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"))}";
            }

            // Stored clip names are turned into absolute paths first. Explorer then opens the file
            // with its associated program.
            var path = WebServerHelper.GetAbsoluteFilePath(recordVideoFile);
            // The path is wrapped in quotes so that a path with spaces reaches explorer as a
            // single argument.
            Process.Start("explorer.exe", "\"" + path + "\"");
        }

        /// <summary>
        /// Overload for image-processing rows, chosen by PlayCheckInVideoButton_Click from the
        /// bound item's type.
        /// </summary>
        private void ShowPlayerVideoForm(ImageProcessingHistory imageProcessingHistory, bool inDirection)
        {
            string recordVideoFile = null;
            string videoName;
            if (!inDirection)
            {
                recordVideoFile = imageProcessingHistory.ImageProcessingModel.RecordVideoPath;
                videoName = $"{StringResources.Find("CHECKOUT_VIDEO")} - {imageProcessingHistory.ImageProcessingModel.RecognitionTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"))}";
            }
            else
            {
                // Image-processing records carry one clip, so both directions open
                // RecordVideoPath.
                recordVideoFile = imageProcessingHistory.ImageProcessingModel.RecordVideoPath;
                videoName = $"{StringResources.Find("CHECKIN_VIDEO")} - {imageProcessingHistory.ImageProcessingModel.RecognitionTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"))}";
            }

            var path = WebServerHelper.GetAbsoluteFilePath(recordVideoFile);
            // Opened the same way as visit clips, through explorer with a quoted absolute path.
            Process.Start("explorer.exe", "\"" + path + "\"");
        }

        /// <summary>
        /// Handles both play buttons. It picks the overload from the selected row's bound type.
        /// </summary>
        private void PlayCheckInVideoButton_Click(object sender, EventArgs e)
        {
            if (_historiesDataGridView.SelectedRows.Count == 0)
            {
                return;
            }

            // The as-cast returns null on the image tab, which makes the code fall through to the
            // image-processing branch.
            VistCustomerHistory visitCustInfo = _historiesDataGridView.SelectedRows[0].DataBoundItem as VistCustomerHistory;
            if (visitCustInfo != null)
            {
                // Both play buttons share this handler. The sender decides whether the in or out
                // clip is opened.
                ShowPlayerVideoForm(visitCustInfo, sender == playCheckInVideoButton);
            }
            else
            {
                ImageProcessingHistory imageProcessingHistory = _historiesDataGridView.SelectedRows[0].DataBoundItem as ImageProcessingHistory;
                if (imageProcessingHistory != null)
                {
                    ShowPlayerVideoForm(imageProcessingHistory, sender == playCheckInVideoButton);
                }
            }
        }

        /// <summary>
        /// Restores the normal icon on whichever play button the pointer left.
        /// </summary>
        private void PlayCheckInVideoButton_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).Image = Resources.play_icon;
        }

        /// <summary>
        /// Shows the hover icon on whichever play button the pointer entered.
        /// </summary>
        private void PlayCheckInVideoButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).Image = Resources.play_icon_hover;
        }

        /// <summary>
        /// A left double-click opens the current preview enlarged. The title is the plate for
        /// visits and the customer name for image-processing records.
        /// </summary>
        private void ImagePic_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Needs both a preview image and a selected row. Without a row there is no title
                // to use.
                if (imagePic.Image != null && _historiesDataGridView.SelectedRows.Count > 0)
                {
                    if (_historiesDataGridView.SelectedRows.Count == 0)
                    {
                        return;
                    }
                    var selectedItem = _historiesDataGridView.SelectedRows[0].DataBoundItem;
                    if (selectedItem is VistCustomerHistory)
                    {
                        var visitCustomer = selectedItem as VistCustomerHistory;
                        if (visitCustomer == null) return;

                        var title = visitCustomer.LicensePlate;
                        // The enlarged preview is modal and shows the current image, whichever
                        // slide produced it.
                        PreviewImageForm preview = new PreviewImageForm(imagePic.Image, title);
                        preview.ShowDialog();
                    }
                    else if (selectedItem is ImageProcessingHistory)
                    {
                        var whiteListHistory = selectedItem as ImageProcessingHistory;
                        if (whiteListHistory == null) return;

                        // For image-processing rows the title is the customer name, not a plate.
                        var title = whiteListHistory.ImageProcessingModel.CustomerName;
                        PreviewImageForm preview = new PreviewImageForm(imagePic.Image, title);
                        preview.ShowDialog();
                    }
                }
            }
        }

        private void openFileLocationMenuItem_Click(object sender, EventArgs e)
        {
            // One menu is shared by eight controls, so SourceControl tells which image or clip was
            // right-clicked.
            if (_contextMenu.SourceControl == null)
            {
                return;
            }
            if (_historiesDataGridView.SelectedRows.Count == 0)
            {
                return;
            }

            // Exactly one of these is filled from the selected row's bound type. If neither is,
            // the method returns.
            VistCustomerHistory visitCustomer = null;
            ImageProcessingHistory imageProcessing = null;
            var selectedPictureModel = _historiesDataGridView.SelectedRows[0].DataBoundItem;
            if (selectedPictureModel is VistCustomerHistory)
            {
                visitCustomer = selectedPictureModel as VistCustomerHistory;
            }
            else if (selectedPictureModel is ImageProcessingHistory)
            {
                imageProcessing = selectedPictureModel as ImageProcessingHistory;
            }

            if (visitCustomer == null && imageProcessing == null) return;

            // Slides report their own absolute image path. Clips are stored names that
            // WebServerHelper turns into absolute paths.
            string path = null;
            if (_contextMenu.SourceControl == fullImg1Pic)
            {
                path = fullImg1Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == fullImg2Pic)
            {
                path = fullImg2Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == plateImg1Pic)
            {
                path = plateImg1Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == plateImg2Pic)
            {
                path = plateImg2Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == playCheckInVideoButton)
            {
                // Right-clicking the in button gives the visit's in clip on the visit tab, or
                // RecordVideoPath on the image tab.
                if (visitCustomer != null)
                {
                    path = WebServerHelper.GetAbsoluteFilePath(visitCustomer.VisitCust.InRecordFileName);
                }
                else
                {
                    path = WebServerHelper.GetAbsoluteFilePath(imageProcessing.ImageProcessingModel.RecordVideoPath);
                }
            }
            else if (_contextMenu.SourceControl == playCheckOutVideoButton)
            {
                // Image-processing rows have no check-out clip. The path stays null and the method
                // returns without opening anything.
                if (visitCustomer != null)
                {
                    path = WebServerHelper.GetAbsoluteFilePath(visitCustomer.VisitCust.OutRecordFileName);
                }
            }
            else if (_contextMenu.SourceControl == bufferPanel6)
            {
                if (visitCustomer != null)
                {
                    path = WebServerHelper.GetAbsoluteFilePath(visitCustomer.VisitCust.InRecordFileName);
                }
                else
                {
                    path = WebServerHelper.GetAbsoluteFilePath(imageProcessing.ImageProcessingModel.RecordVideoPath);
                }
            }
            else if (_contextMenu.SourceControl == bufferPanel7)
            {
                if (visitCustomer != null)
                {
                    path = WebServerHelper.GetAbsoluteFilePath(visitCustomer.VisitCust.OutRecordFileName);
                }
            }

            // A null path means nothing resolved for the clicked control, for example the out clip
            // of an image row, and nothing is opened.
            if (path == null)
            {
                return;
            }

            try
            {
                // "/select," makes explorer open the folder with the file highlighted. Forward
                // slashes become the platform separator first, for example "a/b/c.jpg" becomes
                // "a\b\c.jpg" on Windows.
                Process.Start("explorer.exe", "/select, " + path.Replace("/", Path.DirectorySeparatorChar.ToString()));
            }
            catch { }
        }

        private void InitializePagination()
        {
            // The pagination control is created and added to the dialog footer once. Reopening the
            // dialog reuses it rather than adding another.
            if (_pagination != null)
            {
                return;
            }

            // Docked to the left of the footer area it is added to below.
            _pagination = new CustomPagination();
            _pagination.Dock = DockStyle.Left;
            // Ten rows per page, and at most 2000 items can be paged through.
            _pagination.MaximumDisplayItem = 2000;
            _pagination.ItemOnPage = 10;
            // Page changes trigger a search of the current tab that keeps the current page.
            _pagination.PageChanged += Pagination_PageChanged;

            // The pagination control lives in the dialog footer obtained from the view model, not
            // inside this control.
            VisitCustomerViewModel.Instance.GetDialogForm().AddControlToLeftFooter(_pagination, 60);
        }

        /// <summary>
        /// On the first opening this only records the day. On a later opening on a different day,
        /// the end of the range moves to 23:59:59 of the new day. The start of the range is left as
        /// the user set it.
        /// </summary>
        private void ResetDateFilter()
        {
            if (_lastDayOpen == -1)
            {
                // The first opening only records the day. The range set by
                // InitializeDateTimePicker already ends today.
                _lastDayOpen = DateTime.Now.Day;
            }
            else if (_lastDayOpen != DateTime.Now.Day)
            {
                // For example, if the dialog was last opened on the 10th and is reopened on the
                // 11th, the end moves to the 11th at 23:59:59.
                toTimeDateTimePicker.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                _lastDayOpen = DateTime.Now.Day;
            }
        }

        /// <summary>
        /// Only Enter triggers a search, and the typed text is left as it is.
        /// </summary>
        private void SearchEnterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // A new search from the text boxes always returns to page one.
                SearchData(/*isResetPagination: */true);
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            SearchData(/*isResetPagination: */true);
        }

        private void StatisticalButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The address comes from the API and server settings. An empty or blank value
                // stops the method below.
                var webServerHomeUrl = APIAndServerSettingViewModel.Instance.GetWebServerHomeUrl();
                if (string.IsNullOrWhiteSpace(webServerHomeUrl))
                {
                    // Without a configured web server address, an error shows for 5 seconds and
                    // nothing is opened.
                    Notification.Error("Webserver is not active", 5000);
                    return;
                }

                // Trailing slashes are trimmed before appending, so both "base" and "base/" become
                // "base/dashboard". Explorer opens it in the default browser.
                Process.Start("explorer.exe", "\"" + webServerHomeUrl.TrimEnd(new char[] { '/' }) + "/dashboard\"");
            }
            catch (Exception exception)
            {
                // Any exception from reading the setting or starting explorer is shown for 5
                // seconds and not rethrown.
                Notification.Error(exception, 5000);
            }
        }

        /// <summary>
        /// Raised by any of the four slides. The image it passes replaces the large preview.
        /// </summary>
        private void VisitCustHistoryUserControl_SlideSelected(object sender, Image e)
        {
            imagePic.Image = e;
        }

        private void _historiesDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // A selection change can leave no selected row, and then the preview is left as it is.
            if (_historiesDataGridView.SelectedRows.Count == 0)
            {
                return;
            }

            // The bound item's type decides which preview routine runs, independent of
            // _activateHistoryTab.
            var selectedItem = _historiesDataGridView.SelectedRows[0].DataBoundItem;
            if (selectedItem is VistCustomerHistory)
            {
                UpdateVisitCustomerImageWhenSelectionChanged(selectedItem as VistCustomerHistory);
            }
            else if (selectedItem is ImageProcessingHistory)
            {
                UpdateImageProcessingImageWhenSelectionChanged(selectedItem as ImageProcessingHistory);
            }
        }

        private void UpdateVisitCustomerImageWhenSelectionChanged(VistCustomerHistory visitCustInfo)
        {
            // The second slot is cleared first. A visit with only an in or only an out shows it in
            // the first slot. A visit with both shows in first and out second.
            fullImg2Pic.ImagePath = null;
            plateImg2Pic.ImagePath = null;
            if (visitCustInfo.VisitCust.HasIn)
            {
                fullImg1Pic.ImagePath = visitCustInfo.VisitCust.InFullImgPath;
                plateImg1Pic.ImagePath = visitCustInfo.VisitCust.InPlateNumberImgPath;
            }
            if (visitCustInfo.VisitCust.HasOut && !visitCustInfo.VisitCust.HasIn)
            {
                fullImg1Pic.ImagePath = visitCustInfo.VisitCust.OutFullImgPath;
                plateImg1Pic.ImagePath = visitCustInfo.VisitCust.OutPlateNumberImgPath;
            }
            if (visitCustInfo.VisitCust.HasOut && visitCustInfo.VisitCust.HasIn)
            {
                fullImg2Pic.ImagePath = visitCustInfo.VisitCust.OutFullImgPath;
                plateImg2Pic.ImagePath = visitCustInfo.VisitCust.OutPlateNumberImgPath;
            }

            // The first full image becomes active when visible. Failing that, the plate image is
            // tried, and if neither is visible the large preview is cleared.
            fullImg1Pic.Actived = fullImg1Pic.Visible;
            if (!fullImg1Pic.Visible)
            {
                plateImg1Pic.Actived = plateImg1Pic.Visible;
            }

            if (!fullImg1Pic.Visible && !plateImg1Pic.Visible)
            {
                imagePic.Image = null;
            }

            // Label NO_VIDEO
            playCheckInVideoButton.Visible = !string.IsNullOrWhiteSpace(visitCustInfo.VisitCust.InRecordFileName);
            playCheckOutVideoButton.Visible = !string.IsNullOrWhiteSpace(visitCustInfo.VisitCust.OutRecordFileName);
            // Each clip panel shows exactly one of its play button and its no-video label.
            noVideoInDescLabel.Visible = !playCheckInVideoButton.Visible;
            noVideoOutDescLabel.Visible = !playCheckOutVideoButton.Visible;
        }

        private void UpdateImageProcessingImageWhenSelectionChanged(ImageProcessingHistory imageProcessing)
        {
            fullImg2Pic.ImagePath = null;
            plateImg2Pic.ImagePath = null;
            // All slots are cleared before the full and face images are loaded, so nothing from
            // the previously selected row remains.
            fullImg1Pic.ImagePath = null;
            plateImg1Pic.ImagePath = null;

            // The slots were just cleared, so a missing full or face image leaves that slot
            // without a path.
            if (imageProcessing.ImageProcessingModel.FullImg != null)
            {
                fullImg1Pic.ImagePath = imageProcessing.ImageProcessingModel.FullImg;
            }
            if (imageProcessing.ImageProcessingModel.FaceImg != null)
            {
                // On the image tab the plate slot shows the face image.
                plateImg1Pic.ImagePath = imageProcessing.ImageProcessingModel.FaceImg;
            }

            // Uses the same activation order as for visits: the full image first, then the face
            // slot, otherwise the preview is cleared.
            fullImg1Pic.Actived = fullImg1Pic.Visible;
            if (!fullImg1Pic.Visible)
            {
                plateImg1Pic.Actived = plateImg1Pic.Visible;
            }

            if (!fullImg1Pic.Visible && !plateImg1Pic.Visible)
            {
                imagePic.Image = null;
            }

            // Label NO_VIDEO
            playCheckInVideoButton.Visible = !string.IsNullOrWhiteSpace(imageProcessing.ImageProcessingModel.RecordVideoPath);
            // Image-processing records have no check-out clip, so that side always shows the
            // no-video label.
            playCheckOutVideoButton.Visible = false;
            noVideoInDescLabel.Visible = !playCheckInVideoButton.Visible;
            noVideoOutDescLabel.Visible = !playCheckOutVideoButton.Visible;
        }

        private void SearchData(bool isResetPagination = false)
        {
            // No search runs until the pagination control exists. That only happens in
            // FormOpening, which makes every call before the dialog opens a no-op.
            if (_pagination == null)
            {
                return;
            }

            // Every tab value other than visit history runs the image-processing search.
            if (_activateHistoryTab == CustomHistoryTabHeader.TabItemEnum.VISIT_HISTORY)
            {
                SearchVisitHistoryData(isResetPagination);
            }
            else
            {
                SearchImageProcessingData(isResetPagination);
            }
        }

        private void SearchVisitHistoryData(bool isResetPagination)
        {
            if (isResetPagination)
            {
                // New criteria always start from the first page. Page changes pass false and keep
                // the current page.
                _pagination.CurrentPage = 0;
            }

            // A fresh parameter object is built from the visit filters and the dates every time,
            // so no criteria carry over between calls.
            var searchVisitCustHistoryParams = new SearchVisitCustHistoryParams();
            // Value is read without a null check. Both pickers were given values and Empty = false
            // in InitializeDateTimePicker.
            searchVisitCustHistoryParams.FromTime = fromTimeDateTimePicker.Value.Value;
            searchVisitCustHistoryParams.ToTime = toTimeDateTimePicker.Value.Value;
            // Text filters are trimmed, so "  ABC " is sent as "ABC".
            searchVisitCustHistoryParams.LicensePlate = licensePlateTextBox.Text.Trim();
            // Both casts rely on SetComboboxData having chosen an index of 0 or higher in these
            // single-choice lists.
            searchVisitCustHistoryParams.Direction = ((ComboboxItem<DIRECTION_ENUM>)directionCombobox.SelectedItem).Value;
            searchVisitCustHistoryParams.DetectedResult = ((ComboboxItem<DETECTED_RESULT_ENUM>)resultCombobox.SelectedItem).Value;
            // The percent last reported by the result list's callback, 40 until one arrives.
            searchVisitCustHistoryParams.NotFoundPlateConfPercent = _notFoundPlateConfPercent;
            searchVisitCustHistoryParams.Cameras = cameraCombobox.GetValues<string>(false);
            searchVisitCustHistoryParams.CustomerTypes = customerTypeCombobox.GetValues<CUSTOMER_TYPE_ENUM>(false);
            searchVisitCustHistoryParams.CustomerName = customerNameTextBox.Text.Trim();

            PaginationData<VistCustomerHistory> pagination = null;
            // The page window comes from the pagination control: StartIndex is the offset of the
            // first item and ItemOnPage is 10.
            var startIndex = _pagination.StartIndex;
            var itemOnPage = _pagination.ItemOnPage;
            pagination = VisitCustomerViewModel.Instance.Search(searchVisitCustHistoryParams, startIndex, itemOnPage);
            // A null result leaves the grid rows and the total as they were.
            if (pagination == null)
            {
                return;
            }

            // An empty list still replaces the DataSource below, so the grid is cleared when
            // nothing matches.
            if (pagination.Items == null)
            {
                pagination.Items = new List<VistCustomerHistory>();
            }

            // Row numbers continue across pages. With StartIndex 20, the rows on the page are
            // numbered 21 to 30 when ten are shown.
            int index = _pagination.StartIndex + 1;
            foreach (var item in pagination.Items)
            {
                // index++ gives each item the next row number and advances the counter for the
                // following item.
                item.Action = new DataGridViewMultiLinkCell.ActionColumnValue(index++);
                // Visits with NotFoundPlate get EDIT and DELETE actions; every other visit gets
                // EDIT only.
                if (item.VisitCust.NotFoundPlate)
                {
                    item.Action.ActionButton = DataGridViewMultiLinkCell.ACTION_FLAG.EDIT | DataGridViewMultiLinkCell.ACTION_FLAG.DELETE;
                }
                else
                {
                    item.Action.ActionButton = DataGridViewMultiLinkCell.ACTION_FLAG.EDIT;
                }
                // RowId holds the record Id as a string. Click handlers use it to find the row
                // again in the bound list.
                item.Action.RowId = item.VisitCust.Id.ToString();
            }
            // Binding replaces the previous page, including rows that came from the other tab.
            _historiesDataGridView.DataSource = pagination.Items;

            // PageChanged is detached while TotalItem is set, so any page change this assignment
            // raises does not start a second, nested search. It is reattached right after.
            _pagination.PageChanged -= Pagination_PageChanged;
            // Setting TotalItem lets the pagination control work out the page count from the
            // server's total, not from this page's count.
            _pagination.TotalItem = pagination.TotalItems;
            _pagination.PageChanged += Pagination_PageChanged;
        }

        /// <summary>
        /// Mirrors the visit search, but with the image-tab filters and
        /// ImageProcessingHistoryViewModel.
        /// </summary>
        private void SearchImageProcessingData(bool isResetPagination)
        {
            if (isResetPagination)
            {
                _pagination.CurrentPage = 0;
            }

            var searchParams = new SearchImageProcessingHistoryParams();
            searchParams.FromTime = fromTimeDateTimePicker.Value.Value;
            searchParams.ToTime = toTimeDateTimePicker.Value.Value;
            // Reads the image-tab code, result, behavior, area and name filters, together with the
            // camera list and dates shared with the visit tab.
            searchParams.CustomerCode = customerCodeTextBox.Text.Trim();
            // imResultCombobox was set to index 0 in UpdateImageProcessingCombobox, so the cast
            // here has an item to work on.
            searchParams.DetectedResult = ((ComboboxItem<DETECTED_RESULT_ENUM>)imResultCombobox.SelectedItem).Value;
            searchParams.Cameras = cameraCombobox.GetValues<string>(false);
            searchParams.Behaviors = behaviorCombobox.GetValues<int>(false);
            searchParams.Areas = areaCombobox.GetValues<string>(false);
            searchParams.CustomerName= imCustomerNameTextBox.Text.Trim();

            PaginationData<ImageProcessingHistory> pagination = null;
            var startIndex = _pagination.StartIndex;
            var itemOnPage = _pagination.ItemOnPage;
            // Requests one page from the view model in the same way as the visit search.
            pagination = ImageProcessingHistoryViewModel.Instance.Search(searchParams, startIndex, itemOnPage);
            if (pagination == null)
            {
                return;
            }

            if (pagination.Items == null)
            {
                pagination.Items = new List<ImageProcessingHistory>();
            }

            // Row numbers continue across pages, as in the visit search.
            int index = _pagination.StartIndex + 1;
            foreach (var item in pagination.Items)
            {
                item.Action = new DataGridViewMultiLinkCell.ActionColumnValue(index++);
                // Records with zero confidence get DELETE and REGISTER; all others get EDIT. The
                // register and edit handlers further require BehaviorType 5.
                if ((item.ImageProcessingModel.Confidence == 0))
                {
                    item.Action.ActionButton = DataGridViewMultiLinkCell.ACTION_FLAG.DELETE | DataGridViewMultiLinkCell.ACTION_FLAG.REGISTER;
                }
                else
                {
                    item.Action.ActionButton = DataGridViewMultiLinkCell.ACTION_FLAG.EDIT;
                }
                // HandleRegisterFace and HandleEditFace match rows by comparing this string with
                // ImageProcessingModel.Id.ToString().
                item.Action.RowId = item.ImageProcessingModel.Id.ToString();
            }
            // The grid now holds ImageProcessingHistory items, which the face handlers and preview
            // routines recognize by type.
            _historiesDataGridView.DataSource = pagination.Items;

            // PageChanged is detached around the TotalItem update for the same reason as in the
            // visit search.
            _pagination.PageChanged -= Pagination_PageChanged;
            _pagination.TotalItem = pagination.TotalItems;
            _pagination.PageChanged += Pagination_PageChanged;
        }

        /// <summary>
        /// Called when the user changes page. It passes no reset flag, so the chosen page is kept.
        /// </summary>
        private void Pagination_PageChanged(object sender, EventArgs e)
        {
            // The search is queued through Global.BeginInvoker on this control instead of running
            // inside the page-change event.
            Global.BeginInvoker(this, () => SearchData());
        }

        #region IDialogContentUserControl's Members

        /// <summary>
        /// Runs each time the dialog opens. Filters and the current page stay as they were left,
        /// apart from the date correction.
        /// </summary>
        public void FormOpening()
        {
            // Order matters: the date range is corrected and the pagination created before
            // searching, because SearchData does nothing without _pagination.
            ResetDateFilter();
            InitializePagination();
            // The page is not reset, so a reopened dialog shows the page that was shown when it
            // closed.
            SearchData();
            // No dialog button is made the accept button.
            Dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.NONE);
        }

        /// <summary>
        /// The title is looked up on every read, so it follows the current language.
        /// </summary>
        public string DialogTitle
        {
            get
            {
                return StringResources.Find("VISIT_CUST_HISTORY");
            }
        }

        public int DialogWidth
        {
            get
            {
                // Fixed dialog size of 1180 by 630.
                return 1180;
            }
        }

        /// <summary>
        /// The height paired with the 1180 width.
        /// </summary>
        public int DialogHeight
        {
            get
            {
                return 630;
            }
        }

        /// <summary>
        /// Must be assigned by the host before FormOpening, which calls SetAcceptButton on it.
        /// </summary>
        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        /// <summary>
        /// Apply opens the auto-delete settings for history data in its own dialog.
        /// </summary>
        public void ApplyButtonClicked()
        {
            // The settings control is shown in its own modal DialogForm. ShowDialog blocks until
            // it closes, and its result is not read.
            SettingAutoDeleteHistoryDataUserControl userControl = new SettingAutoDeleteHistoryDataUserControl();
            DialogForm dialogForm = new DialogForm(userControl, "SAVE", true, false, null);
            dialogForm.ShowDialog();
        }

        /// <summary>
        /// Cancel, close and closing need no work here. The filters and pagination remain, and the
        /// next FormOpening reuses them.
        /// </summary>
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
        /// Cancel and save always report true; this screen holds no unsaved state.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        public bool SaveClicked()
        {
            return true;
        }

        /// <summary>
        /// The control itself is the dialog's content.
        /// </summary>
        public UserControl GetSelfControl()
        {
            return this;
        }
        #endregion

        /// <summary>
        /// Designer layout. The image-processing filters start hidden and sit in the same panels as
        /// their visit counterparts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.visitHistoryContainerPanel = new Panel();
            this.dataGridViewContainerPanel = new BufferPanel(this.components);
            this.bufferPanel1 = new BufferPanel(this.components);
            this.bufferPanel3 = new BufferPanel(this.components);
            this.bufferPanel5 = new BufferPanel(this.components);
            this.bufferPanel7 = new BufferPanel(this.components);
            this.playCheckOutVideoButton = new Button();
            this.noVideoOutDescLabel = new Label();
            this.settingSubGroupTitleLabel10 = new SettingSubGroupTitleLabel();
            this.bufferPanel4 = new BufferPanel(this.components);
            this.bufferPanel6 = new BufferPanel(this.components);
            this.playCheckInVideoButton = new Button();
            this.noVideoInDescLabel = new Label();
            this.settingSubGroupTitleLabel9 = new SettingSubGroupTitleLabel();
            this.slideContainerPanel = new BufferPanel(this.components);
            this.plateImg2Pic = new SlideBox();
            this.label2 = new Label();
            this.fullImg2Pic = new SlideBox();
            this.label1 = new Label();
            this.plateImg1Pic = new SlideBox();
            this.label3 = new Label();
            this.fullImg1Pic = new SlideBox();
            this.label4 = new Label();
            this.imageContainerPanel = new BufferPanel(this.components);
            this.imagePic = new PictureBox();
            this.bufferPanel2 = new BufferPanel(this.components);
            this.searchButton = new SettingButton();
            this.statisticalButton = new SettingButton();
            this.panel3 = new Panel();
            this.toTimeDateTimePicker = new CustomDateTimePicker();
            this.settingSubGroupTitleLabel2 = new SettingSubGroupTitleLabel();
            this.panel2 = new Panel();
            this.fromTimeDateTimePicker = new CustomDateTimePicker();
            this.settingSubGroupTitleLabel1 = new SettingSubGroupTitleLabel();
            this.panel8 = new Panel();
            this.behaviorCombobox = new CustomCombobox();
            this.customerTypeCombobox = new CustomCombobox();
            this.customerTypeLabel = new SettingSubGroupTitleLabel();
            this.panel6 = new Panel();
            this.imResultCombobox = new CustomCombobox();
            this.resultCombobox = new CustomCombobox();
            this.settingSubGroupTitleLabel6 = new SettingSubGroupTitleLabel();
            this.panel5 = new Panel();
            this.cameraCombobox = new CustomCombobox();
            this.settingSubGroupTitleLabel5 = new SettingSubGroupTitleLabel();
            this.directionContainerPanel = new Panel();
            this.areaCombobox = new CustomCombobox();
            this.directionCombobox = new CustomCombobox();
            this.directionLabel = new SettingSubGroupTitleLabel();
            this.panel7 = new Panel();
            this.imCustomerNameTextBox = new CustomTextBox();
            this.customerNameTextBox = new CustomTextBox();
            this.settingSubGroupTitleLabel7 = new SettingSubGroupTitleLabel();
            this.panel1 = new Panel();
            this.customerCodeTextBox = new CustomTextBox();
            this.licensePlateTextBox = new CustomTextBox();
            this.licensePlateLabel = new SettingSubGroupTitleLabel();
            this.visitHistoryContainerPanel.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.bufferPanel5.SuspendLayout();
            this.bufferPanel7.SuspendLayout();
            this.bufferPanel4.SuspendLayout();
            this.bufferPanel6.SuspendLayout();
            this.slideContainerPanel.SuspendLayout();
            this.imageContainerPanel.SuspendLayout();
            ((ISupportInitialize)(this.imagePic)).BeginInit();
            this.bufferPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.directionContainerPanel.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // visitHistoryContainerPanel
            // 
            this.visitHistoryContainerPanel.Controls.Add(this.dataGridViewContainerPanel);
            this.visitHistoryContainerPanel.Controls.Add(this.bufferPanel1);
            this.visitHistoryContainerPanel.Controls.Add(this.bufferPanel2);
            this.visitHistoryContainerPanel.Dock = DockStyle.Fill;
            this.visitHistoryContainerPanel.Location = new Point(0, 0);
            this.visitHistoryContainerPanel.Margin = new Padding(3, 2, 3, 2);
            this.visitHistoryContainerPanel.Name = "visitHistoryContainerPanel";
            this.visitHistoryContainerPanel.Size = new Size(1573, 677);
            this.visitHistoryContainerPanel.TabIndex = 0;
            // 
            // dataGridViewContainerPanel
            // 
            this.dataGridViewContainerPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dataGridViewContainerPanel.Dock = DockStyle.Fill;
            this.dataGridViewContainerPanel.Location = new Point(0, 101);
            this.dataGridViewContainerPanel.Margin = new Padding(4);
            this.dataGridViewContainerPanel.Name = "dataGridViewContainerPanel";
            this.dataGridViewContainerPanel.Size = new Size(1238, 576);
            this.dataGridViewContainerPanel.TabIndex = 0;
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.bufferPanel1.Controls.Add(this.bufferPanel3);
            this.bufferPanel1.Controls.Add(this.slideContainerPanel);
            this.bufferPanel1.Controls.Add(this.imageContainerPanel);
            this.bufferPanel1.Dock = DockStyle.Right;
            this.bufferPanel1.Location = new Point(1238, 101);
            this.bufferPanel1.Margin = new Padding(4);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new Size(335, 576);
            this.bufferPanel1.TabIndex = 0;
            // 
            // bufferPanel3
            // 
            this.bufferPanel3.Controls.Add(this.bufferPanel5);
            this.bufferPanel3.Controls.Add(this.bufferPanel4);
            this.bufferPanel3.Dock = DockStyle.Top;
            this.bufferPanel3.Location = new Point(0, 235);
            this.bufferPanel3.Margin = new Padding(4);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Padding = new Padding(0, 12, 0, 6);
            this.bufferPanel3.Size = new Size(333, 249);
            this.bufferPanel3.TabIndex = 2;
            // 
            // bufferPanel5
            // 
            this.bufferPanel5.Controls.Add(this.bufferPanel7);
            this.bufferPanel5.Controls.Add(this.settingSubGroupTitleLabel10);
            this.bufferPanel5.Location = new Point(177, 23);
            this.bufferPanel5.Margin = new Padding(4);
            this.bufferPanel5.Name = "bufferPanel5";
            this.bufferPanel5.Size = new Size(147, 108);
            this.bufferPanel5.TabIndex = 0;
            // 
            // bufferPanel7
            // 
            this.bufferPanel7.BackColor = SystemColors.ActiveCaptionText;
            this.bufferPanel7.Controls.Add(this.playCheckOutVideoButton);
            this.bufferPanel7.Controls.Add(this.noVideoOutDescLabel);
            this.bufferPanel7.Dock = DockStyle.Fill;
            this.bufferPanel7.Location = new Point(0, 0);
            this.bufferPanel7.Margin = new Padding(4);
            this.bufferPanel7.Name = "bufferPanel7";
            this.bufferPanel7.Size = new Size(147, 83);
            this.bufferPanel7.TabIndex = 1;
            // 
            // playCheckOutVideoButton
            // 
            this.playCheckOutVideoButton.FlatAppearance.BorderSize = 0;
            this.playCheckOutVideoButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.playCheckOutVideoButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.playCheckOutVideoButton.FlatStyle = FlatStyle.Flat;
            this.playCheckOutVideoButton.Image = Resources.play_icon;
            this.playCheckOutVideoButton.Location = new Point(51, 21);
            this.playCheckOutVideoButton.Margin = new Padding(4);
            this.playCheckOutVideoButton.Name = "playCheckOutVideoButton";
            this.playCheckOutVideoButton.Size = new Size(45, 42);
            this.playCheckOutVideoButton.TabIndex = 1;
            this.playCheckOutVideoButton.UseVisualStyleBackColor = true;
            // 
            // noVideoOutDescLabel
            // 
            this.noVideoOutDescLabel.ForeColor = SystemColors.GrayText;
            this.noVideoOutDescLabel.Location = new Point(13, 27);
            this.noVideoOutDescLabel.Margin = new Padding(4, 0, 4, 0);
            this.noVideoOutDescLabel.Name = "noVideoOutDescLabel";
            this.noVideoOutDescLabel.Size = new Size(120, 28);
            this.noVideoOutDescLabel.TabIndex = 0;
            this.noVideoOutDescLabel.Text = "NO VIDEO";
            this.noVideoOutDescLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // settingSubGroupTitleLabel10
            // 
            this.settingSubGroupTitleLabel10.Dock = DockStyle.Bottom;
            this.settingSubGroupTitleLabel10.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel10.Location = new Point(0, 83);
            this.settingSubGroupTitleLabel10.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
            this.settingSubGroupTitleLabel10.Size = new Size(147, 25);
            this.settingSubGroupTitleLabel10.TabIndex = 0;
            this.settingSubGroupTitleLabel10.Text = "CHECKOUT_VIDEO";
            this.settingSubGroupTitleLabel10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bufferPanel4
            // 
            this.bufferPanel4.Controls.Add(this.bufferPanel6);
            this.bufferPanel4.Controls.Add(this.settingSubGroupTitleLabel9);
            this.bufferPanel4.Location = new Point(7, 23);
            this.bufferPanel4.Margin = new Padding(4);
            this.bufferPanel4.Name = "bufferPanel4";
            this.bufferPanel4.Size = new Size(147, 108);
            this.bufferPanel4.TabIndex = 0;
            // 
            // bufferPanel6
            // 
            this.bufferPanel6.BackColor = SystemColors.ActiveCaptionText;
            this.bufferPanel6.Controls.Add(this.playCheckInVideoButton);
            this.bufferPanel6.Controls.Add(this.noVideoInDescLabel);
            this.bufferPanel6.Dock = DockStyle.Fill;
            this.bufferPanel6.Location = new Point(0, 0);
            this.bufferPanel6.Margin = new Padding(4);
            this.bufferPanel6.Name = "bufferPanel6";
            this.bufferPanel6.Size = new Size(147, 83);
            this.bufferPanel6.TabIndex = 1;
            // 
            // playCheckInVideoButton
            // 
            this.playCheckInVideoButton.FlatAppearance.BorderSize = 0;
            this.playCheckInVideoButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.playCheckInVideoButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.playCheckInVideoButton.FlatStyle = FlatStyle.Flat;
            this.playCheckInVideoButton.Image = Resources.play_icon;
            this.playCheckInVideoButton.Location = new Point(49, 20);
            this.playCheckInVideoButton.Margin = new Padding(4);
            this.playCheckInVideoButton.Name = "playCheckInVideoButton";
            this.playCheckInVideoButton.Size = new Size(45, 42);
            this.playCheckInVideoButton.TabIndex = 1;
            this.playCheckInVideoButton.UseVisualStyleBackColor = true;
            // 
            // noVideoInDescLabel
            // 
            this.noVideoInDescLabel.ForeColor = SystemColors.GrayText;
            this.noVideoInDescLabel.Location = new Point(13, 27);
            this.noVideoInDescLabel.Margin = new Padding(4, 0, 4, 0);
            this.noVideoInDescLabel.Name = "noVideoInDescLabel";
            this.noVideoInDescLabel.Size = new Size(120, 28);
            this.noVideoInDescLabel.TabIndex = 0;
            this.noVideoInDescLabel.Text = "NO VIDEO";
            this.noVideoInDescLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // settingSubGroupTitleLabel9
            // 
            this.settingSubGroupTitleLabel9.Dock = DockStyle.Bottom;
            this.settingSubGroupTitleLabel9.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel9.Location = new Point(0, 83);
            this.settingSubGroupTitleLabel9.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
            this.settingSubGroupTitleLabel9.Size = new Size(147, 25);
            this.settingSubGroupTitleLabel9.TabIndex = 0;
            this.settingSubGroupTitleLabel9.Text = "CHECKIN_VIDEO";
            this.settingSubGroupTitleLabel9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // slideContainerPanel
            // 
            this.slideContainerPanel.Controls.Add(this.plateImg2Pic);
            this.slideContainerPanel.Controls.Add(this.label2);
            this.slideContainerPanel.Controls.Add(this.fullImg2Pic);
            this.slideContainerPanel.Controls.Add(this.label1);
            this.slideContainerPanel.Controls.Add(this.plateImg1Pic);
            this.slideContainerPanel.Controls.Add(this.label3);
            this.slideContainerPanel.Controls.Add(this.fullImg1Pic);
            this.slideContainerPanel.Controls.Add(this.label4);
            this.slideContainerPanel.Dock = DockStyle.Top;
            this.slideContainerPanel.Location = new Point(0, 186);
            this.slideContainerPanel.Margin = new Padding(4);
            this.slideContainerPanel.Name = "slideContainerPanel";
            this.slideContainerPanel.Padding = new Padding(0, 6, 0, 0);
            this.slideContainerPanel.Size = new Size(333, 49);
            this.slideContainerPanel.TabIndex = 1;
            // 
            // plateImg2Pic
            // 
            this.plateImg2Pic.Actived = false;
            this.plateImg2Pic.BackColor = Color.FromArgb(80, 80, 80);
            this.plateImg2Pic.Dock = DockStyle.Left;
            this.plateImg2Pic.Image = null;
            this.plateImg2Pic.ImagePath = null;
            this.plateImg2Pic.Location = new Point(251, 6);
            this.plateImg2Pic.Margin = new Padding(0);
            this.plateImg2Pic.Name = "plateImg2Pic";
            this.plateImg2Pic.Padding = new Padding(1);
            this.plateImg2Pic.Size = new Size(73, 43);
            this.plateImg2Pic.TabIndex = 0;
            this.plateImg2Pic.TabStop = false;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Left;
            this.label2.Location = new Point(23, 6);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(8, 43);
            this.label2.TabIndex = 2;
            // 
            // fullImg2Pic
            // 
            this.fullImg2Pic.Actived = false;
            this.fullImg2Pic.BackColor = Color.FromArgb(80, 80, 80);
            this.fullImg2Pic.Dock = DockStyle.Left;
            this.fullImg2Pic.Image = null;
            this.fullImg2Pic.ImagePath = null;
            this.fullImg2Pic.Location = new Point(169, 6);
            this.fullImg2Pic.Margin = new Padding(0);
            this.fullImg2Pic.Name = "fullImg2Pic";
            this.fullImg2Pic.Padding = new Padding(1);
            this.fullImg2Pic.Size = new Size(73, 43);
            this.fullImg2Pic.TabIndex = 0;
            this.fullImg2Pic.TabStop = false;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Left;
            this.label1.Location = new Point(15, 6);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(8, 43);
            this.label1.TabIndex = 1;
            // 
            // plateImg1Pic
            // 
            this.plateImg1Pic.Actived = false;
            this.plateImg1Pic.BackColor = Color.FromArgb(80, 80, 80);
            this.plateImg1Pic.Dock = DockStyle.Left;
            this.plateImg1Pic.Image = null;
            this.plateImg1Pic.ImagePath = null;
            this.plateImg1Pic.Location = new Point(88, 6);
            this.plateImg1Pic.Margin = new Padding(0);
            this.plateImg1Pic.Name = "plateImg1Pic";
            this.plateImg1Pic.Padding = new Padding(1);
            this.plateImg1Pic.Size = new Size(73, 43);
            this.plateImg1Pic.TabIndex = 0;
            this.plateImg1Pic.TabStop = false;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Left;
            this.label3.Location = new Point(7, 6);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(8, 43);
            this.label3.TabIndex = 3;
            // 
            // fullImg1Pic
            // 
            this.fullImg1Pic.Actived = false;
            this.fullImg1Pic.BackColor = Color.FromArgb(80, 80, 80);
            this.fullImg1Pic.Dock = DockStyle.Left;
            this.fullImg1Pic.Image = null;
            this.fullImg1Pic.ImagePath = null;
            this.fullImg1Pic.Location = new Point(7, 6);
            this.fullImg1Pic.Margin = new Padding(5, 0, 0, 0);
            this.fullImg1Pic.Name = "fullImg1Pic";
            this.fullImg1Pic.Padding = new Padding(1);
            this.fullImg1Pic.Size = new Size(73, 43);
            this.fullImg1Pic.TabIndex = 0;
            this.fullImg1Pic.TabStop = false;
            // 
            // label4
            // 
            this.label4.Dock = DockStyle.Left;
            this.label4.Location = new Point(0, 6);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(7, 43);
            this.label4.TabIndex = 4;
            // 
            // imageContainerPanel
            // 
            this.imageContainerPanel.Controls.Add(this.imagePic);
            this.imageContainerPanel.Dock = DockStyle.Top;
            this.imageContainerPanel.Location = new Point(0, 0);
            this.imageContainerPanel.Margin = new Padding(4);
            this.imageContainerPanel.Name = "imageContainerPanel";
            this.imageContainerPanel.Padding = new Padding(7, 6, 7, 6);
            this.imageContainerPanel.Size = new Size(333, 186);
            this.imageContainerPanel.TabIndex = 0;
            // 
            // imagePic
            // 
            this.imagePic.Dock = DockStyle.Fill;
            this.imagePic.Location = new Point(7, 6);
            this.imagePic.Margin = new Padding(4);
            this.imagePic.Name = "imagePic";
            this.imagePic.Size = new Size(319, 174);
            this.imagePic.SizeMode = PictureBoxSizeMode.Zoom;
            this.imagePic.TabIndex = 0;
            this.imagePic.TabStop = false;
            // 
            // bufferPanel2
            // 
            this.bufferPanel2.Controls.Add(this.statisticalButton);
            this.bufferPanel2.Controls.Add(this.searchButton);
            this.bufferPanel2.Controls.Add(this.panel3);
            this.bufferPanel2.Controls.Add(this.panel2);
            this.bufferPanel2.Controls.Add(this.panel8);
            this.bufferPanel2.Controls.Add(this.panel6);
            this.bufferPanel2.Controls.Add(this.panel5);
            this.bufferPanel2.Controls.Add(this.directionContainerPanel);
            this.bufferPanel2.Controls.Add(this.panel7);
            this.bufferPanel2.Controls.Add(this.panel1);
            this.bufferPanel2.Dock = DockStyle.Top;
            this.bufferPanel2.Location = new Point(0, 0);
            this.bufferPanel2.Margin = new Padding(4);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new Size(1573, 101);
            this.bufferPanel2.TabIndex = 1;
            // 
            // searchButton
            // 
            this.searchButton.FlatStyle = FlatStyle.Flat;
            this.searchButton.ForeColor = Color.FromArgb(210, 210, 210);
            this.searchButton.Location = new Point(1041, 17);
            this.searchButton.Margin = new Padding(4);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(100, 28);
            this.searchButton.TabIndex = 0;
            this.searchButton.Text = "SEARCH";
            this.searchButton.UseVisualStyleBackColor = true;
            // 
            // statisticalButton
            // 
            this.statisticalButton.FlatStyle = FlatStyle.Flat;
            this.statisticalButton.ForeColor = Color.FromArgb(210, 210, 210);
            this.statisticalButton.Location = new Point(1041, 53);
            this.statisticalButton.Margin = new Padding(4);
            this.statisticalButton.Name = "statisticalButton";
            this.statisticalButton.Size = new Size(100, 28);
            this.statisticalButton.TabIndex = 0;
            this.statisticalButton.Text = "STATISTICAL";
            this.statisticalButton.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.toTimeDateTimePicker);
            this.panel3.Controls.Add(this.settingSubGroupTitleLabel2);
            this.panel3.Location = new Point(299, 17);
            this.panel3.Margin = new Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(205, 25);
            this.panel3.TabIndex = 3;
            // 
            // toTimeDateTimePicker
            // 
            this.toTimeDateTimePicker.DateTimeFormat = "dd/MM/yyyy";
            this.toTimeDateTimePicker.DefaultTime = null;
            this.toTimeDateTimePicker.Dock = DockStyle.Fill;
            this.toTimeDateTimePicker.Location = new Point(23, 0);
            this.toTimeDateTimePicker.Margin = new Padding(5);
            this.toTimeDateTimePicker.Name = "toTimeDateTimePicker";
            this.toTimeDateTimePicker.ReadOnly = false;
            this.toTimeDateTimePicker.Size = new Size(182, 25);
            this.toTimeDateTimePicker.TabIndex = 4;
            this.toTimeDateTimePicker.Value = null;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Dock = DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new Point(0, 0);
            this.settingSubGroupTitleLabel2.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new Padding(0, 6, 7, 0);
            this.settingSubGroupTitleLabel2.Size = new Size(23, 22);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "~";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.fromTimeDateTimePicker);
            this.panel2.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel2.Location = new Point(21, 17);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(269, 25);
            this.panel2.TabIndex = 1;
            // 
            // fromTimeDateTimePicker
            // 
            this.fromTimeDateTimePicker.DateTimeFormat = "dd/MM/yyyy";
            this.fromTimeDateTimePicker.DefaultTime = null;
            this.fromTimeDateTimePicker.Dock = DockStyle.Fill;
            this.fromTimeDateTimePicker.Location = new Point(92, 0);
            this.fromTimeDateTimePicker.Margin = new Padding(5);
            this.fromTimeDateTimePicker.Name = "fromTimeDateTimePicker";
            this.fromTimeDateTimePicker.ReadOnly = false;
            this.fromTimeDateTimePicker.Size = new Size(177, 25);
            this.fromTimeDateTimePicker.TabIndex = 2;
            this.fromTimeDateTimePicker.Value = null;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Dock = DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new Point(0, 0);
            this.settingSubGroupTitleLabel1.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel1.Size = new Size(92, 18);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "FROM_TIME";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.behaviorCombobox);
            this.panel8.Controls.Add(this.customerTypeCombobox);
            this.panel8.Controls.Add(this.customerTypeLabel);
            this.panel8.Location = new Point(784, 59);
            this.panel8.Margin = new Padding(4);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(236, 22);
            this.panel8.TabIndex = 15;
            // 
            // behaviorCombobox
            // 
            this.behaviorCombobox.AddNewItemText = null;
            this.behaviorCombobox.AllText = null;
            this.behaviorCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.behaviorCombobox.DataSource = null;
            this.behaviorCombobox.Dock = DockStyle.Fill;
            this.behaviorCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.behaviorCombobox.IsCenterText = false;
            this.behaviorCombobox.IsMultiple = true;
            this.behaviorCombobox.Location = new Point(134, 0);
            this.behaviorCombobox.Margin = new Padding(4);
            this.behaviorCombobox.Name = "behaviorCombobox";
            this.behaviorCombobox.NoneText = "";
            this.behaviorCombobox.Padding = new Padding(4, 0, 4, 0);
            this.behaviorCombobox.SelectedIndex = -1;
            this.behaviorCombobox.SelectedItems = null;
            this.behaviorCombobox.Size = new Size(102, 22);
            this.behaviorCombobox.TabIndex = 17;
            // 
            // customerTypeCombobox
            // 
            this.customerTypeCombobox.AddNewItemText = null;
            this.customerTypeCombobox.AllText = null;
            this.customerTypeCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.customerTypeCombobox.DataSource = null;
            this.customerTypeCombobox.Dock = DockStyle.Fill;
            this.customerTypeCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.customerTypeCombobox.IsCenterText = false;
            this.customerTypeCombobox.IsMultiple = true;
            this.customerTypeCombobox.Location = new Point(134, 0);
            this.customerTypeCombobox.Margin = new Padding(4);
            this.customerTypeCombobox.MaximumSize = new Size(0, 25);
            this.customerTypeCombobox.Name = "customerTypeCombobox";
            this.customerTypeCombobox.NoneText = "";
            this.customerTypeCombobox.Padding = new Padding(4, 0, 4, 0);
            this.customerTypeCombobox.SelectedIndex = -1;
            this.customerTypeCombobox.SelectedItems = null;
            this.customerTypeCombobox.Size = new Size(102, 22);
            this.customerTypeCombobox.TabIndex = 16;
            // 
            // customerTypeLabel
            // 
            this.customerTypeLabel.AutoSize = true;
            this.customerTypeLabel.Dock = DockStyle.Left;
            this.customerTypeLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.customerTypeLabel.Location = new Point(0, 0);
            this.customerTypeLabel.Margin = new Padding(4, 0, 4, 0);
            this.customerTypeLabel.Name = "customerTypeLabel";
            this.customerTypeLabel.Padding = new Padding(0, 2, 7, 0);
            this.customerTypeLabel.Size = new Size(134, 18);
            this.customerTypeLabel.TabIndex = 0;
            this.customerTypeLabel.Text = "CUSTOMER_TYPE";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.imResultCombobox);
            this.panel6.Controls.Add(this.resultCombobox);
            this.panel6.Controls.Add(this.settingSubGroupTitleLabel6);
            this.panel6.Location = new Point(299, 59);
            this.panel6.Margin = new Padding(4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(205, 22);
            this.panel6.TabIndex = 11;
            // 
            // imResultCombobox
            // 
            this.imResultCombobox.AddNewItemText = null;
            this.imResultCombobox.AllText = null;
            this.imResultCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.imResultCombobox.DataSource = null;
            this.imResultCombobox.Dock = DockStyle.Fill;
            this.imResultCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.imResultCombobox.IsCenterText = false;
            this.imResultCombobox.IsMultiple = false;
            this.imResultCombobox.Location = new Point(68, 0);
            this.imResultCombobox.Margin = new Padding(4);
            this.imResultCombobox.Name = "imResultCombobox";
            this.imResultCombobox.NoneText = "";
            this.imResultCombobox.Padding = new Padding(4, 0, 4, 0);
            this.imResultCombobox.SelectedIndex = -1;
            this.imResultCombobox.SelectedItems = null;
            this.imResultCombobox.Size = new Size(137, 22);
            this.imResultCombobox.TabIndex = 12;
            this.imResultCombobox.Visible = false;
            // 
            // resultCombobox
            // 
            this.resultCombobox.AddNewItemText = null;
            this.resultCombobox.AllText = null;
            this.resultCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.resultCombobox.DataSource = null;
            this.resultCombobox.Dock = DockStyle.Fill;
            this.resultCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.resultCombobox.IsCenterText = false;
            this.resultCombobox.IsMultiple = false;
            this.resultCombobox.Location = new Point(68, 0);
            this.resultCombobox.Margin = new Padding(4);
            this.resultCombobox.MaximumSize = new Size(0, 25);
            this.resultCombobox.Name = "resultCombobox";
            this.resultCombobox.NoneText = "";
            this.resultCombobox.Padding = new Padding(4, 0, 4, 0);
            this.resultCombobox.SelectedIndex = -1;
            this.resultCombobox.SelectedItems = null;
            this.resultCombobox.Size = new Size(137, 22);
            this.resultCombobox.TabIndex = 12;
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.Dock = DockStyle.Left;
            this.settingSubGroupTitleLabel6.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel6.Location = new Point(0, 0);
            this.settingSubGroupTitleLabel6.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Padding = new Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel6.Size = new Size(68, 18);
            this.settingSubGroupTitleLabel6.TabIndex = 0;
            this.settingSubGroupTitleLabel6.Text = "RESULT";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cameraCombobox);
            this.panel5.Controls.Add(this.settingSubGroupTitleLabel5);
            this.panel5.Location = new Point(21, 59);
            this.panel5.Margin = new Padding(4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(269, 22);
            this.panel5.TabIndex = 9;
            // 
            // cameraCombobox
            // 
            this.cameraCombobox.AddNewItemText = null;
            this.cameraCombobox.AllText = null;
            this.cameraCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.cameraCombobox.DataSource = null;
            this.cameraCombobox.Dock = DockStyle.Fill;
            this.cameraCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.cameraCombobox.IsCenterText = false;
            this.cameraCombobox.IsMultiple = true;
            this.cameraCombobox.Location = new Point(71, 0);
            this.cameraCombobox.Margin = new Padding(4);
            this.cameraCombobox.MaximumSize = new Size(0, 25);
            this.cameraCombobox.Name = "cameraCombobox";
            this.cameraCombobox.NoneText = "";
            this.cameraCombobox.Padding = new Padding(4, 0, 4, 0);
            this.cameraCombobox.SelectedIndex = -1;
            this.cameraCombobox.SelectedItems = null;
            this.cameraCombobox.Size = new Size(198, 22);
            this.cameraCombobox.TabIndex = 10;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.Dock = DockStyle.Left;
            this.settingSubGroupTitleLabel5.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel5.Location = new Point(0, 0);
            this.settingSubGroupTitleLabel5.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Padding = new Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel5.Size = new Size(71, 18);
            this.settingSubGroupTitleLabel5.TabIndex = 0;
            this.settingSubGroupTitleLabel5.Text = "CAMERA";
            // 
            // directionContainerPanel
            // 
            this.directionContainerPanel.Controls.Add(this.areaCombobox);
            this.directionContainerPanel.Controls.Add(this.directionCombobox);
            this.directionContainerPanel.Controls.Add(this.directionLabel);
            this.directionContainerPanel.Location = new Point(784, 17);
            this.directionContainerPanel.Margin = new Padding(4);
            this.directionContainerPanel.Name = "directionContainerPanel";
            this.directionContainerPanel.Size = new Size(236, 22);
            this.directionContainerPanel.TabIndex = 7;
            // 
            // areaCombobox
            // 
            this.areaCombobox.AddNewItemText = null;
            this.areaCombobox.AllText = null;
            this.areaCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.areaCombobox.DataSource = null;
            this.areaCombobox.Dock = DockStyle.Fill;
            this.areaCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.areaCombobox.IsCenterText = false;
            this.areaCombobox.IsMultiple = true;
            this.areaCombobox.Location = new Point(87, 0);
            this.areaCombobox.Margin = new Padding(4);
            this.areaCombobox.Name = "areaCombobox";
            this.areaCombobox.NoneText = "";
            this.areaCombobox.Padding = new Padding(4, 0, 4, 0);
            this.areaCombobox.SelectedIndex = -1;
            this.areaCombobox.SelectedItems = null;
            this.areaCombobox.Size = new Size(149, 22);
            this.areaCombobox.TabIndex = 8;
            this.areaCombobox.Visible = false;
            // 
            // directionCombobox
            // 
            this.directionCombobox.AddNewItemText = null;
            this.directionCombobox.AllText = null;
            this.directionCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.directionCombobox.DataSource = null;
            this.directionCombobox.Dock = DockStyle.Fill;
            this.directionCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.directionCombobox.IsCenterText = false;
            this.directionCombobox.IsMultiple = false;
            this.directionCombobox.Location = new Point(87, 0);
            this.directionCombobox.Margin = new Padding(4);
            this.directionCombobox.MaximumSize = new Size(0, 25);
            this.directionCombobox.Name = "directionCombobox";
            this.directionCombobox.NoneText = "";
            this.directionCombobox.Padding = new Padding(4, 0, 4, 0);
            this.directionCombobox.SelectedIndex = -1;
            this.directionCombobox.SelectedItems = null;
            this.directionCombobox.Size = new Size(149, 22);
            this.directionCombobox.TabIndex = 8;
            // 
            // directionLabel
            // 
            this.directionLabel.AutoSize = true;
            this.directionLabel.Dock = DockStyle.Left;
            this.directionLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.directionLabel.Location = new Point(0, 0);
            this.directionLabel.Margin = new Padding(4, 0, 4, 0);
            this.directionLabel.Name = "directionLabel";
            this.directionLabel.Padding = new Padding(0, 2, 7, 0);
            this.directionLabel.Size = new Size(87, 18);
            this.directionLabel.TabIndex = 0;
            this.directionLabel.Text = "DIRECTION";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.imCustomerNameTextBox);
            this.panel7.Controls.Add(this.customerNameTextBox);
            this.panel7.Controls.Add(this.settingSubGroupTitleLabel7);
            this.panel7.Location = new Point(520, 59);
            this.panel7.Margin = new Padding(4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(248, 25);
            this.panel7.TabIndex = 13;
            // 
            // imCustomerNameTextBox
            // 
            this.imCustomerNameTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.imCustomerNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.imCustomerNameTextBox.Dock = DockStyle.Fill;
            this.imCustomerNameTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.imCustomerNameTextBox.IsFloat = false;
            this.imCustomerNameTextBox.IsNumeric = false;
            this.imCustomerNameTextBox.Location = new Point(137, 0);
            this.imCustomerNameTextBox.Margin = new Padding(4);
            this.imCustomerNameTextBox.Name = "imCustomerNameTextBox";
            this.imCustomerNameTextBox.PlaceHolder = "";
            this.imCustomerNameTextBox.Size = new Size(111, 22);
            this.imCustomerNameTextBox.TabIndex = 14;
            this.imCustomerNameTextBox.Visible = false;
            // 
            // customerNameTextBox
            // 
            this.customerNameTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.customerNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.customerNameTextBox.Dock = DockStyle.Fill;
            this.customerNameTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.customerNameTextBox.IsFloat = false;
            this.customerNameTextBox.IsNumeric = false;
            this.customerNameTextBox.Location = new Point(137, 0);
            this.customerNameTextBox.Margin = new Padding(4);
            this.customerNameTextBox.Name = "customerNameTextBox";
            this.customerNameTextBox.PlaceHolder = "";
            this.customerNameTextBox.Size = new Size(111, 22);
            this.customerNameTextBox.TabIndex = 14;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.Dock = DockStyle.Left;
            this.settingSubGroupTitleLabel7.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel7.Location = new Point(0, 0);
            this.settingSubGroupTitleLabel7.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Padding = new Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel7.Size = new Size(137, 18);
            this.settingSubGroupTitleLabel7.TabIndex = 0;
            this.settingSubGroupTitleLabel7.Text = "CUSTOMER_NAME";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.customerCodeTextBox);
            this.panel1.Controls.Add(this.licensePlateTextBox);
            this.panel1.Controls.Add(this.licensePlateLabel);
            this.panel1.Location = new Point(520, 17);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(248, 25);
            this.panel1.TabIndex = 5;
            // 
            // customerCodeTextBox
            // 
            this.customerCodeTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.customerCodeTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.customerCodeTextBox.Dock = DockStyle.Fill;
            this.customerCodeTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.customerCodeTextBox.IsFloat = false;
            this.customerCodeTextBox.IsNumeric = false;
            this.customerCodeTextBox.Location = new Point(120, 0);
            this.customerCodeTextBox.Margin = new Padding(4);
            this.customerCodeTextBox.Name = "customerCodeTextBox";
            this.customerCodeTextBox.PlaceHolder = "";
            this.customerCodeTextBox.Size = new Size(128, 22);
            this.customerCodeTextBox.TabIndex = 6;
            this.customerCodeTextBox.Visible = false;
            // 
            // licensePlateTextBox
            // 
            this.licensePlateTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.licensePlateTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.licensePlateTextBox.Dock = DockStyle.Fill;
            this.licensePlateTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.licensePlateTextBox.IsFloat = false;
            this.licensePlateTextBox.IsNumeric = false;
            this.licensePlateTextBox.Location = new Point(120, 0);
            this.licensePlateTextBox.Margin = new Padding(4);
            this.licensePlateTextBox.Name = "licensePlateTextBox";
            this.licensePlateTextBox.PlaceHolder = "";
            this.licensePlateTextBox.Size = new Size(128, 22);
            this.licensePlateTextBox.TabIndex = 6;
            // 
            // licensePlateLabel
            // 
            this.licensePlateLabel.AutoSize = true;
            this.licensePlateLabel.Dock = DockStyle.Left;
            this.licensePlateLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.licensePlateLabel.Location = new Point(0, 0);
            this.licensePlateLabel.Margin = new Padding(4, 0, 4, 0);
            this.licensePlateLabel.Name = "licensePlateLabel";
            this.licensePlateLabel.Padding = new Padding(0, 2, 7, 0);
            this.licensePlateLabel.Size = new Size(120, 18);
            this.licensePlateLabel.TabIndex = 0;
            this.licensePlateLabel.Text = "LICENSE_PLATE";
            // 
            // VisitCustHistoryUserControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.visitHistoryContainerPanel);
            this.Margin = new Padding(4);
            this.Name = "VisitCustHistoryUserControl";
            this.Size = new Size(1573, 677);
            this.visitHistoryContainerPanel.ResumeLayout(false);
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel3.ResumeLayout(false);
            this.bufferPanel5.ResumeLayout(false);
            this.bufferPanel7.ResumeLayout(false);
            this.bufferPanel4.ResumeLayout(false);
            this.bufferPanel6.ResumeLayout(false);
            this.slideContainerPanel.ResumeLayout(false);
            this.imageContainerPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.imagePic)).EndInit();
            this.bufferPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.directionContainerPanel.ResumeLayout(false);
            this.directionContainerPanel.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
