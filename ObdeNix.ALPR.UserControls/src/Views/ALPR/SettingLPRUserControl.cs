/*
 * Holds a set of licence-plate-recognition options for a settings dialog: values come in through
 * the constructor, fill the controls when the dialog opens, and go back out through read-only
 * properties. Controls are filled only in FormOpening, which runs InitializeAll: load the province
 * list, copy the stored values into the controls, then attach the checkbox handlers. SaveClicked
 * checks and copies the control values back into the same private fields and sets IsSaveClick, so
 * a caller should read the properties after the dialog closes and only trust them when IsSaveClick
 * is true. Cancel and Close clear IsSaveClick without touching the fields.
 */
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.Models;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class SettingLPRUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// The constructor overwrites every one of these initial values, and after that only
        /// SaveClicked changes them. Time strings use the 24-hour "HH:mm:ss" form.
        /// </summary>
        private bool _verifyBadPlate = false;
        private string _fromVerifyTime = "19:00:00";
        private string _toVerifyTime = "06:00:00";
        private string _provincePriority = null;
        private string _fromSaveDebugTime = "00:00:00";
        private string _toSaveDebugTime = "23:59:59";
        private bool _saveDebugImg = false;
        private bool _enableDetectPlateSize = false;
        private int _detectPlateWidth = 640;
        private int _detectPlateHeight = 480;
        /// <summary>
        /// Valid values are limited by SaveClicked: min in 1..COMMON_COST.maxAnalyzeResults, max in
        /// min..that constant, distance zero or more.
        /// </summary>
        private short _minNumResult = 6;
        private short _maxNumResult = 40;
        private short _minDistanceMovement = 0;
        private bool _enableVehicleAttributeRecognition = false;


        /// <summary>
        /// The properties are read-only snapshots of the fields, so before a successful save they
        /// return the constructor's values, not what is on screen.
        /// </summary>
        public bool VerifyBadPlate
        {
            get { return _verifyBadPlate; }
        }
        public string FromVerifyTime
        {
            get { return _fromVerifyTime; }
        }
        public string ToVerifyTime
        {
            get { return _toVerifyTime; }
        }
        public string ProvincePriority
        {
            get { return _provincePriority; }
        }
        public string FromSaveDebugTime
        {
            get { return _fromSaveDebugTime; }
        }
        public string ToSaveDebugTime
        {
            get { return _toSaveDebugTime; }
        }
        public bool SaveDebugImg
        {
            get { return _saveDebugImg; }
        }

        public bool EnableDetectPlateSize
        {
            get { return _enableDetectPlateSize; }
        }

        public int DetectPlateWidth
        {
            get { return _detectPlateWidth; }
        }
        public int DetectPlateHeight
        {
            get { return _detectPlateHeight; }
        }
        public short MinNumResult
        {
            get { return _minNumResult; }
        }
        public short MaxNumResult
        {
            get { return _maxNumResult; }
        }
        public short MinDistanceMovement
        {
            get { return _minDistanceMovement; }
        }

        public bool EnableVehicleAttributeRecognition
        {
            get { return _enableVehicleAttributeRecognition; }
        }

        /// <summary>
        /// Becomes true only when SaveClicked passes every check; CancelClicked and CloseClicked
        /// set it back to false.
        /// </summary>
        public bool IsSaveClick { get; private set; }

        public SettingLPRUserControl(bool verifyBadPlate, string fromVerifyTime, string toverifyTime, string provincePriority, bool saveDebugImg, string fromSaveDebugTime, string toSaveDebugTime, bool enableDetectPlateSize, int width, int height, short minNumResult, short maxNumResult, short minDistanceMovement, bool enableVehicleAttributeRecognition)
        {
            _verifyBadPlate = verifyBadPlate;
            _fromVerifyTime = fromVerifyTime;
            _toVerifyTime = toverifyTime;
            _provincePriority = provincePriority;
            _saveDebugImg = saveDebugImg;
            _fromSaveDebugTime = fromSaveDebugTime;
            _toSaveDebugTime = toSaveDebugTime;

            _enableDetectPlateSize = enableDetectPlateSize;
            _detectPlateWidth = width;
            _detectPlateHeight = height;
            _minNumResult = minNumResult;
            _maxNumResult = maxNumResult;
            _minDistanceMovement = minDistanceMovement;
            _enableVehicleAttributeRecognition = enableVehicleAttributeRecognition;
            // The controls stay at their designer defaults until FormOpening calls InitializeAll;
            // the constructor only stores the values.
            this.Dock = DockStyle.Fill;
            InitializeComponent();
        }

        /// <summary>
        /// SetComboboxData must come first because GetSelectedProvincePriority reads the combobox
        /// DataSource. Handlers are attached last, so setting Checked in SetControlInfos does not
        /// fire them; SetControlInfos calls each one directly instead.
        /// </summary>
        private void InitializeAll()
        {
            SetComboboxData();
            SetControlInfos();
            AssignEventHandler();
        }

        private void SetComboboxData()
        {
            provincePriorityCombobox.DataSource = LPRV2ViewModel.Instance.GetProvincePriotity();
            provincePriorityCombobox.NoneText = "NONE";
        }

        private void AssignEventHandler()
        {
            verifyBadPlateCheckbox.CheckedChanged += new EventHandler(VerifyBadPlateCheckbox_CheckedChanged);
            saveDebugImgCheckbox.CheckedChanged += new EventHandler(SaveDebugImgCheckbox_CheckedChanged);
            enableDetectSizeCheckbox.CheckedChanged += new EventHandler(EnableDetectSizeCheckbox_CheckedChanged);
        }

        /// <summary>
        /// Only the time of day matters in the pickers, so today's date is used as the date part;
        /// SaveClicked keeps just "HH:mm:ss".
        /// </summary>
        private void SetControlInfos()
        {
            var now = DateTime.Now;

            verifyBadPlateCheckbox.Checked = _verifyBadPlate;
            // Only hour and minute are kept here, so seconds in the verify window become 0. If
            // ParseTime yields hour 19 and minute 30, the picker shows 19:30:00 today.
            var fromTime = CameraSettingViewModel.Instance.ParseTime(_fromVerifyTime, true);
            fromVerifyTime.Value = new DateTime(now.Year, now.Month, now.Day, (int)fromTime.Hour, (int)fromTime.Minute, 0);
            var toTime = CameraSettingViewModel.Instance.ParseTime(_toVerifyTime, false);
            toVerifyTime.Value = new DateTime(now.Year, now.Month, now.Day, (int)toTime.Hour, (int)toTime.Minute, 0);
            // Called by hand to sync the enabled state and label colors with the stored flag,
            // since the handler is not attached yet.
            VerifyBadPlateCheckbox_CheckedChanged(null, EventArgs.Empty);

            saveDebugImgCheckbox.Checked = _saveDebugImg;
            // The debug-image window keeps hours, minutes and seconds, unlike the verify window
            // above.
            var fromSaveDebugTime = CameraSettingViewModel.Instance.ParseFullTime(_fromSaveDebugTime, true);
            fromSaveImgTime.Value = new DateTime(now.Year, now.Month, now.Day, fromSaveDebugTime.Hours, fromSaveDebugTime.Minutes, fromSaveDebugTime.Seconds);
            var toSaveDebugTime = CameraSettingViewModel.Instance.ParseFullTime(_toSaveDebugTime, false);
            toSaveImgTime.Value = new DateTime(now.Year, now.Month, now.Day, toSaveDebugTime.Hours, toSaveDebugTime.Minutes, toSaveDebugTime.Seconds);
            SaveDebugImgCheckbox_CheckedChanged(null, EventArgs.Empty);

            enableDetectSizeCheckbox.Checked = _enableDetectPlateSize;
            detectWidthSizeTextBox.Text = _detectPlateWidth.ToString();
            detectHeightSizeTextBox.Text = _detectPlateHeight.ToString();
            EnableDetectSizeCheckbox_CheckedChanged(null, EventArgs.Empty);

            minNumResultTextBox.Text = _minNumResult.ToString();
            maxNumResultTextBox.Text = _maxNumResult.ToString();
            minDistanceMovementTextBox.Text = _minDistanceMovement.ToString();

            enableVehicleAttributeRecognitionCheckbox.Checked = _enableVehicleAttributeRecognition;

            // A null or blank priority string leaves the combobox with nothing selected.
            if (!string.IsNullOrWhiteSpace(_provincePriority))
            {
                provincePriorityCombobox.SelectedItems = GetSelectedProvincePriority();
            }
        }

        /// <summary>
        /// Turns the comma-separated priority string into combobox items, matching each trimmed
        /// part against the item Value as text. With values 3 and 7 in the list, "3, 7,99" gives
        /// the items for 3 and 7; 99 has no match and is dropped. Items keep the order of the
        /// string. Returns null when DataSource is not a List&lt;ComboboxItem&lt;int&gt;&gt;.
        /// </summary>
        private List<ComboboxItem<int>> GetSelectedProvincePriority()
        {
            var dataSource = provincePriorityCombobox.DataSource as List<ComboboxItem<int>>;
            if (dataSource == null)
            {
                return null;
            }
            var selectedItems = new List<ComboboxItem<int>>();
            var parts = _provincePriority.Split(',');
            foreach (var part in parts)
            {
                var item = dataSource.Find(x => x.Value.ToString() == part.Trim());
                if (item != null)
                {
                    selectedItems.Add(item);
                }
            }
            return selectedItems;
        }

        /// <summary>
        /// Keeps both verify pickers and their FROM/TO labels in step with the checkbox; the TO
        /// label copies the FROM label's color so the pair always match.
        /// </summary>
        private void VerifyBadPlateCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            fromVerifyTime.Enabled = verifyBadPlateCheckbox.Checked;
            toVerifyTime.Enabled = verifyBadPlateCheckbox.Checked;
            settingSubGroupTitleLabel1.ForeColor = !verifyBadPlateCheckbox.Checked ? StyleManager.CurrentStyle.ControlDisabledForeColor : StyleManager.CurrentStyle.ControlForeColor2;
            settingSubGroupTitleLabel2.ForeColor = settingSubGroupTitleLabel1.ForeColor;
        }

        private void SaveDebugImgCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            fromSaveImgTime.Enabled = saveDebugImgCheckbox.Checked;
            toSaveImgTime.Enabled = saveDebugImgCheckbox.Checked;
            settingSubGroupTitleLabel5.ForeColor = !saveDebugImgCheckbox.Checked ? StyleManager.CurrentStyle.ControlDisabledForeColor : StyleManager.CurrentStyle.ControlForeColor2;
            settingSubGroupTitleLabel6.ForeColor = settingSubGroupTitleLabel5.ForeColor;
        }

        private void EnableDetectSizeCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            detectWidthSizeTextBox.Enabled = enableDetectSizeCheckbox.Checked;
            detectHeightSizeTextBox.Enabled = enableDetectSizeCheckbox.Checked;
            settingSubGroupTitleLabel7.ForeColor = !enableDetectSizeCheckbox.Checked ? StyleManager.CurrentStyle.ControlDisabledForeColor : StyleManager.CurrentStyle.ControlForeColor2;
            settingSubGroupTitleLabel8.ForeColor = settingSubGroupTitleLabel7.ForeColor;
        }

        #region "Implements IDialogContentUserControl"

        /// <summary>
        /// The dialog host reads these members for its caption and size.
        /// </summary>
        public string DialogTitle => StringResources.Find("SETTING");

        public int DialogWidth => 400;

        public int DialogHeight => 600;

        public IDialog Dialog { get; set; }
        public void ApplyButtonClicked()
        {

        }

        public void CancelClicked()
        {
            IsSaveClick = false;
        }

        public void CloseClicked()
        {
            IsSaveClick = false;
        }

        public void FormClosing()
        {

            return;
        }

        public void FormOpening()
        {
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

        /// <summary>
        /// Any failure throws and ends up in the catch, which shows the message and returns false
        /// so the dialog can stay open.
        /// </summary>
        public bool SaveClicked()
        {
            try
            {
                _enableDetectPlateSize = enableDetectSizeCheckbox.Checked;
                // int.Parse throws on empty or non-numeric text, which the catch reports like the
                // checks below.
                _detectPlateWidth = int.Parse(detectWidthSizeTextBox.Text);
                _detectPlateHeight = int.Parse(detectHeightSizeTextBox.Text);
                // The three short settings go through temporaries and reach the fields only after
                // all three checks pass. short.TryParse also fails for text outside the short
                // range, such as "40000".
                short tempMinNumResult = 0, tempMaxNumResult = 0, tempMinDistanceMovement = 0;
                // The upper bound is passed into the message text. With min 6 and max 40, both
                // pass when COMMON_COST.maxAnalyzeResults is at least 40.
                if (!short.TryParse(minNumResultTextBox.Text, out tempMinNumResult) || tempMinNumResult < 1 || tempMinNumResult > COMMON_COST.maxAnalyzeResults)
                {
                    throw new Exception(StringResources.Find("MIN_NUM_RESULT_INVALID", COMMON_COST.maxAnalyzeResults));
                }
                // Checked against the parsed minimum, so min 10 with max 5 is rejected here with
                // MAX_NUM_RESULT_INVALID.
                if (!short.TryParse(maxNumResultTextBox.Text, out tempMaxNumResult) || tempMaxNumResult < tempMinNumResult || tempMaxNumResult > COMMON_COST.maxAnalyzeResults)
                {
                    throw new Exception(StringResources.Find("MAX_NUM_RESULT_INVALID", COMMON_COST.maxAnalyzeResults));
                }
                // Zero is allowed; the label beside this box uses the ZERO_IS_AUTO text.
                if (!short.TryParse(minDistanceMovementTextBox.Text, out tempMinDistanceMovement) || tempMinDistanceMovement < 0)
                {
                    throw new Exception(StringResources.Find("MIN_DISTANCE_MOVEMENT_INVALID"));
                }
                _minNumResult = tempMinNumResult;
                _maxNumResult = tempMaxNumResult;
                _minDistanceMovement = tempMinDistanceMovement;
                _enableVehicleAttributeRecognition = enableVehicleAttributeRecognitionCheckbox.Checked;

                _verifyBadPlate = verifyBadPlateCheckbox.Checked;
                // A picker with no value falls back to the same strings as the field initializers.
                _fromVerifyTime = fromVerifyTime.Value.HasValue ? fromVerifyTime.Value.Value.ToString("HH:mm:ss") : "19:00:00";
                _toVerifyTime = toVerifyTime.Value.HasValue ? toVerifyTime.Value.Value.ToString("HH:mm:ss") : "06:00:00";

                // Selected values are joined with commas, the same form
                // GetSelectedProvincePriority splits, so a saved string loads back the same
                // selection. A null SelectedItems stores null.
                _provincePriority = provincePriorityCombobox.SelectedItems != null ? string.Join(",", provincePriorityCombobox.GetValues<int>(false)) : null;
                _saveDebugImg = saveDebugImgCheckbox.Checked;
                _fromSaveDebugTime = fromSaveImgTime.Value.HasValue ? fromSaveImgTime.Value.Value.ToString("HH:mm:ss") : "00:00:00";
                _toSaveDebugTime = toSaveImgTime.Value.HasValue ? toSaveImgTime.Value.Value.ToString("HH:mm:ss") : "23:59:59";
                // Set only here, after every value has been copied, so true means the fields hold
                // the user's entries.
                IsSaveClick = true;
                return true;
            }
            catch (Exception ex)
            {
                // Shows the exception text, which is the localized message for the range checks or
                // the parser's own message for int.Parse.
                Notification.Error(ex.Message, 5000);
                return false;
            }
        }
        #endregion
    }
}
