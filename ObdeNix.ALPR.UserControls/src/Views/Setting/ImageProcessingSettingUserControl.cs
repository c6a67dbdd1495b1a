/*
 * Edits one image-processing zone of a camera inside a dialog. SetInfo clones the given shape into
 * a working copy and fills the controls from it. The zone's sub-dialogs and the
 * copy-from-another-zone button change only that copy. SaveClicked writes the controls back onto
 * the copy and publishes it through VaShape. While the dialog is open, FormOpening puts the camera
 * chosen by SetInfo into the hosted view and FormClosing clears it. Deleting is only signalled:
 * the DELETE button sets IsNeedDelete and closes the dialog, and the caller does the removal.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.ImageProcessing;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    /// <summary>
    /// Dialog content for one image-processing zone of a camera: the camera in an
    /// IMAGE_PROCESSING view beside the zone's behaviour settings. The control is created once by
    /// CameraSettingViewModel and reused; SetInfo loads another zone. After the dialog closes,
    /// VaShape holds the edited copy (null when nothing was saved) and IsNeedDelete tells whether
    /// the zone is to be deleted.
    /// </summary>
    public partial class ImageProcessingSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Host dialog, assigned through the Dialog property. ApplyButtonClicked closes it, so the
        /// host must set it before the DELETE button can be used.
        /// </summary>
        private IDialog _dialog;
        /// <summary>
        /// Stays -1 until the two-argument SetInfo runs. FormOpening and CopyButton_Click both read
        /// it, and CopyButton_Click offers an empty zone list when no camera has this id.
        /// </summary>
        private int _cameraId = -1;
        /// <summary>
        /// Working copy of the zone; the caller's shape is never changed here.
        /// </summary>
        private VAShape _vaShape;

        /// <summary>
        /// Result for the caller. Only a successful save sets it to the working copy. SetInfo,
        /// cancel and delete set it back to null.
        /// </summary>
        public VAShape VaShape { get; private set; }
        /// <summary>
        /// True only after a confirmed delete. SetInfo resets it, so a reused control starts with
        /// no pending delete.
        /// </summary>
        public bool IsNeedDelete { get; private set; }
        /// <summary>
        /// Created once in InitializeAll with a single division in IMAGE_PROCESSING mode.
        /// </summary>
        public ViewUserControl ViewUserControl { get; private set; }

        public ImageProcessingSettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // InitializeAll uses the designer's controls, so it must run after
            // InitializeComponent.
            InitializeAll();
        }

        private void InitializeAll()
        {
            settingPanel.BackColor = StyleManager.CurrentStyle.ContentBgColor;
            // Only these seven behaviours are offered, in this order. SetInfoToControls and
            // GetInfoFromControls rely on every item being a ComboboxItem<BEHAVIOR_ENUM>.
            foreach (BEHAVIOR_ENUM behavior in new[] { BEHAVIOR_ENUM.ENTER_AREA, BEHAVIOR_ENUM.LEAVE_AREA, BEHAVIOR_ENUM.PASSING_AREA,
                BEHAVIOR_ENUM.STAND_IN_AREA, BEHAVIOR_ENUM.CROWD, BEHAVIOR_ENUM.FACE_DETECTOR, BEHAVIOR_ENUM.PARKING_LOT })
            {
                behaviorsCheckedListBox.Items.Add(new ComboboxItem<BEHAVIOR_ENUM>(behavior, StringResources.Find(behavior.ToString())));
            }

            ViewUserControl = new ViewUserControl(DIVISION_ENUM.DIVISION_1, VIEW_MODE_ENUM.IMAGE_PROCESSING);
            ViewUserControl.Dock = DockStyle.Fill;
            viewContainerPanel.Controls.Add(ViewUserControl);

            // The handlers are attached once here for the life of the reused control. Attaching
            // them again in SetInfo would open each sub-dialog twice per click.
            sendApiSettingButton.Click += SendApiSettingButton_Click;
            executeActionSettingButton.Click += ExecuteActionSettingButton_Click;
            smartControlListButton.Click += SmartControlListButton_Click;
            copyButton.Click += CopyButton_Click;
        }

        public void SetInfo(int cameraId, VAShape vaShape)
        {
            // The camera id is stored even when vaShape is null and the load below is skipped.
            _cameraId = cameraId;
            SetInfo(vaShape);
        }

        /// <summary>
        /// Loads another zone of the same camera; unsaved edits of the previous one are dropped.
        /// </summary>
        public void SetInfo(VAShape vaShape)
        {
            // A null shape leaves the previous working copy, VaShape and IsNeedDelete as they
            // were.
            if (vaShape == null)
            {
                return;
            }
            VaShape = null;
            IsNeedDelete = false;
            // Edits go to a clone, so the caller's shape changes only when the caller takes
            // VaShape after a save, and a cancelled dialog needs no undo.
            _vaShape = CloneVAShape(vaShape);
            SetInfoToControls();
        }

        /// <summary>
        /// Returns a new shape filled by CopyFrom that has its own Behaviors and
        /// ActiveSmartControls lists. A null list in the source becomes an empty list, so the
        /// Contains call in SetInfoToControls never meets null.
        /// </summary>
        private VAShape CloneVAShape(VAShape src)
        {
            VAShape vaShape = new VAShape();
            vaShape.CopyFrom(src);
            // CopyFrom shares these lists with the source; the copy gets its own.
            vaShape.Behaviors = new List<BEHAVIOR_ENUM>(src.Behaviors ?? new List<BEHAVIOR_ENUM>());
            vaShape.ActiveSmartControls = new List<ActiveSmartControl>(src.ActiveSmartControls ?? new List<ActiveSmartControl>());
            return vaShape;
        }

        private void SetInfoToControls()
        {
            nameTextBox.Text = _vaShape.Name;
            activeAreaCheckBox.Checked = _vaShape.ActiveArea;
            // Every item is set, checked or unchecked, so ticks left from a previously loaded zone
            // do not carry over.
            for (int i = 0; i < behaviorsCheckedListBox.Items.Count; i++)
            {
                var item = behaviorsCheckedListBox.Items[i] as ComboboxItem<BEHAVIOR_ENUM>;
                behaviorsCheckedListBox.SetItemChecked(i, _vaShape.Behaviors.Contains(item.Value));
            }
            // AccuracyPercent is written with ToString and read back with float.TryParse, both
            // under the current culture, so a value such as 87.5 survives the round trip.
            accuracyPercentTextBox.Text = _vaShape.AccuracyPercent.ToString();
            standInAreaSecondsTextBox.Text = _vaShape.StandInAreaSeconds.ToString();
            minObjectCrowdTextBox.Text = _vaShape.MinObjectCrowd.ToString();
            enablePlayAudioCheckBox.Checked = _vaShape.EnablePlayAudio;
            audioPathTextBox.Text = _vaShape.AudioPath;
            enableRecordCameraCheckBox.Checked = _vaShape.EnableRecordCamera;
            recordTimeSecondsTextBox.Text = _vaShape.RecordTimeSeconds.ToString();
            enableSendApiCheckBox.Checked = _vaShape.EnableSendApi;
            enableExecuteActionCheckBox.Checked = _vaShape.EnableExecuteAction;
            enableActiveSmartControlCheckBox.Checked = _vaShape.EnableActiveSmartControl;
        }

        /// <summary>
        /// Writes the controls onto the working copy; throws on the first invalid number.
        /// </summary>
        private void GetInfoFromControls()
        {
            // The name is checked before anything is written. A later failure still leaves the
            // earlier fields written to the working copy, but SaveClicked never reaches VaShape in
            // that case.
            if (string.IsNullOrWhiteSpace(nameTextBox.Text))
            {
                throw new Exception(StringResources.Find("NAME_REQUIRED"));
            }
            _vaShape.Name = nameTextBox.Text.Trim();
            _vaShape.ActiveArea = activeAreaCheckBox.Checked;
            // A fresh list is built from the ticks, so unticking removes a behaviour. The saved
            // order follows the list box, not the order the zone had before.
            var behaviors = new List<BEHAVIOR_ENUM>();
            foreach (var item in behaviorsCheckedListBox.CheckedItems)
            {
                behaviors.Add((item as ComboboxItem<BEHAVIOR_ENUM>).Value);
            }
            _vaShape.Behaviors = behaviors;

            float accuracy;
            // Both ends are allowed: 0 and 100 pass, while 100.5, -1 or text such as abc throw.
            if (!float.TryParse(accuracyPercentTextBox.Text.Trim(), out accuracy) || accuracy < 0 || accuracy > 100)
            {
                throw new Exception(StringResources.Find("ACCURACY_PERCENT") + " >= 0, <= 100");
            }
            _vaShape.AccuracyPercent = accuracy;
            _vaShape.StandInAreaSeconds = ParseNotNegative(standInAreaSecondsTextBox.Text, "STAND_IN_AREA_SECONDS");
            _vaShape.MinObjectCrowd = ParseNotNegative(minObjectCrowdTextBox.Text, "MIN_OBJECT_CROWD");
            _vaShape.EnablePlayAudio = enablePlayAudioCheckBox.Checked;
            _vaShape.AudioPath = audioPathTextBox.Text.Trim();
            _vaShape.EnableRecordCamera = enableRecordCameraCheckBox.Checked;
            _vaShape.RecordTimeSeconds = ParseNotNegative(recordTimeSecondsTextBox.Text, "RECORD_TIME_SECONDS");
            _vaShape.EnableSendApi = enableSendApiCheckBox.Checked;
            _vaShape.EnableExecuteAction = enableExecuteActionCheckBox.Checked;
            _vaShape.EnableActiveSmartControl = enableActiveSmartControlCheckBox.Checked;
        }

        private int ParseNotNegative(string text, string nameKey)
        {
            // With -1 as the fallback, text that ParseInt cannot read is rejected the same way as
            // a negative number. 0 is accepted.
            int value = Utils.ParseInt(text.Trim(), -1);
            if (value < 0)
            {
                throw new Exception(StringResources.Find(nameKey) + " >= 0");
            }
            return value;
        }

        #region Zone dialogs
        private void SendApiSettingButton_Click(object sender, EventArgs e)
        {
            // The sub-dialog gets the working copy, so it sees edits made earlier in this dialog.
            var content = new VaShapeApiListSettingUserControl(_vaShape);
            var form = new DialogForm(content, "SAVE");
            form.ShowDialog();
            // ApiSetting is set only when the dialog saved a change.
            if (content.ApiSetting != null)
            {
                // Back writes the saved API setting onto the working copy. It reaches the caller
                // only if this dialog is then saved.
                content.ApiSetting.Back(_vaShape);
            }
            // Content and form are disposed after every close, saved or not, because each click
            // builds new ones.
            content.Dispose();
            form.Dispose();
        }

        private void ExecuteActionSettingButton_Click(object sender, EventArgs e)
        {
            // The dialog saves into the working copy's ExtActionSetting itself.
            var content = new ImageProcessingExecuteActionSettingUserControl(_vaShape.ExtActionSetting);
            var form = new DialogForm(content, "SAVE");
            form.ShowDialog();
            content.Dispose();
            form.Dispose();
        }

        private void SmartControlListButton_Click(object sender, EventArgs e)
        {
            // The smart-control list is not tied to this zone, and nothing is read back from it
            // here.
            var content = new SmartControlListUserControl();
            var form = new DialogForm(content, "SAVE");
            form.ShowDialog();
            content.Dispose();
            form.Dispose();
        }

        /// <summary>
        /// Takes every setting of the chosen zone except its identity and geometry.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            // The lookup uses the id from SetInfo. An unknown id gives an empty list to choose
            // from instead of an error.
            Camera camera = CameraSettingViewModel.Instance.FindCameraById(_cameraId);
            List<VAShape> vaShapes = camera != null ? camera.VASetting.VaShapes : new List<VAShape>();
            var content = new CopyVAShapeSettingUserControl(_cameraId, vaShapes, _vaShape);
            var form = new DialogForm(content, "SAVE");
            form.ShowDialog();
            // The choice is read before disposal. Null means the copy dialog closed without
            // choosing a zone.
            VAShape source = content.CopyVAShape;
            content.Dispose();
            form.Dispose();
            if (source == null)
            {
                return;
            }

            // Cloning gives the working copy its own behaviour and smart-control lists instead of
            // sharing the chosen zone's lists.
            VAShape copy = CloneVAShape(source);
            // The copied settings are overlaid with this zone's id, name, shape type, display flag
            // and all of its position and size fields, so the zone stays where it was drawn.
            copy.Id = _vaShape.Id;
            copy.Name = _vaShape.Name;
            copy.ShapeType = _vaShape.ShapeType;
            copy.DisplayInCamera = _vaShape.DisplayInCamera;
            copy.XPercent = _vaShape.XPercent;
            copy.YPercent = _vaShape.YPercent;
            copy.WidthPercent = _vaShape.WidthPercent;
            copy.HeightPercent = _vaShape.HeightPercent;
            copy.X = _vaShape.X;
            copy.Y = _vaShape.Y;
            copy.Width = _vaShape.Width;
            copy.Height = _vaShape.Height;
            copy.Points = _vaShape.Points;
            copy.P1 = _vaShape.P1;
            copy.P2 = _vaShape.P2;
            copy.Arrow1 = _vaShape.Arrow1;
            copy.Arrow2 = _vaShape.Arrow2;
            // The controls are refilled from the new copy, which replaces anything typed into them
            // since the last load.
            _vaShape = copy;
            SetInfoToControls();
        }
        #endregion

        #region IDialogContentUserControl
        public string DialogTitle { get { return StringResources.Find("IMAGE_PROCESSING_SETTING"); } }

        public int DialogWidth { get { return 1000; } }

        public int DialogHeight { get { return 600; } }

        public IDialog Dialog { get { return _dialog; } set { _dialog = value; } }

        /// <summary>
        /// The camera plays in the dialog's view only while the dialog is open.
        /// </summary>
        public void FormOpening()
        {
            // Slot 0 is the view's only division. The camera id is the one passed to the
            // two-argument SetInfo.
            ViewUserControl.AddCamera(0, _cameraId);
        }

        public void FormClosing()
        {
            ViewUserControl.ClearAllCamera();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Returning false keeps the dialog open with the error shown. VaShape is set only after
        /// every field has passed validation.
        /// </summary>
        public bool SaveClicked()
        {
            try
            {
                GetInfoFromControls();
                VaShape = _vaShape;
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Cancel always lets the dialog close and drops any result, so the caller sees null.
        /// </summary>
        public bool IsCancel()
        {
            VaShape = null;
            return true;
        }

        /// <summary>
        /// The dialog's other button is DELETE.
        /// </summary>
        public void ApplyButtonClicked()
        {
            // When the confirmation is declined, the dialog stays open and nothing changes.
            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_CONFIRM")))
            {
                IsNeedDelete = true;
                VaShape = null;
                // Delete does not go through the save path, so this handler closes the dialog
                // itself, through the reference the host set in Dialog.
                _dialog.Close();
            }
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }
        #endregion
    }
}
