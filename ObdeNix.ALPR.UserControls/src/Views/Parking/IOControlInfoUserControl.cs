/*
 * Edits an I/O control device (SmartControlModel) inside a dialog. InitializeAll fills the
 * controls from the given device, or from a new default model when none is given. SaveChanged
 * builds an edited clone from the controls, validates it, checks that it is unique and then
 * inserts or updates it through ParkingDeviceViewModel. Working on the clone leaves _device
 * untouched, so IsChanged can compare the original with the edited values. After a successful
 * save, IOControlDevice holds the edited copy, and a cancel resets it to null.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Dialog content to add (null device) or edit an I/O control device. After the dialog,
    /// IOControlDevice is the saved device, or null when nothing was saved.
    /// </summary>
    public partial class IOControlInfoUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private readonly SmartControlModel _device;

        public SmartControlModel IOControlDevice { get; private set; }

        public IOControlInfoUserControl(SmartControlModel device)
        {
            _device = device;
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            // The model choices are fixed here with NONE first, so index 0 is the fallback both
            // for an unknown model and for a new device.
            List<ComboboxItem<SMART_CONTROL_MODEL_ENUM>> models = new List<ComboboxItem<SMART_CONTROL_MODEL_ENUM>>()
            {
                new ComboboxItem<SMART_CONTROL_MODEL_ENUM>(SMART_CONTROL_MODEL_ENUM.NONE, StringResources.Find("NONE")),
                new ComboboxItem<SMART_CONTROL_MODEL_ENUM>(SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2, "Sonoff DualR2"),
                new ComboboxItem<SMART_CONTROL_MODEL_ENUM>(SMART_CONTROL_MODEL_ENUM.SMART_CONTROL_R8, "Smart Control R8"),
            };
            // The data source is set before the selection below, because SelectedIndex refers to
            // positions in this list.
            modelCombobox.DataSource = models;

            SmartControlModel device = _device ?? new SmartControlModel();
            nameTextBox.Text = device.Name;
            // A model missing from the list gives FindIndex -1, which Math.Max raises to 0, which
            // is NONE.
            modelCombobox.SelectedIndex = Math.Max(0, models.FindIndex(x => x.Value == device.Model));
            ipAddressTextBox.Text = device.IpAddress;
            portTextBox.Text = device.Port.ToString();
            userNameTextBox.Text = device.Username;
            passwordTextBox.Text = device.Password;
            sslCheckBox.Checked = device.SSL;
        }

        private SmartControlModel GetInfoFromControls()
        {
            // The clone is edited instead of _device, so an error anywhere in SaveChanged leaves
            // the caller's object unchanged.
            SmartControlModel device = _device != null ? _device.Clone() as SmartControlModel : new SmartControlModel();
            device.Name = nameTextBox.Text.Trim();
            var model = modelCombobox.SelectedItem as ComboboxItem<SMART_CONTROL_MODEL_ENUM>;
            // Unlike the producer in the access-control editor, Model is reset to NONE when
            // nothing is selected.
            device.Model = model != null ? model.Value : SMART_CONTROL_MODEL_ENUM.NONE;
            device.IpAddress = ipAddressTextBox.Text.Trim();
            // Text that Utils.ParseInt cannot read becomes the fallback port 0.
            device.Port = Utils.ParseInt(portTextBox.Text.Trim(), 0);
            device.Username = userNameTextBox.Text.Trim();
            // The password is kept exactly as typed, with no Trim, unlike the other text fields.
            device.Password = passwordTextBox.Text;
            device.SSL = sslCheckBox.Checked;
            return device;
        }

        private bool SaveChanged()
        {
            try
            {
                SmartControlModel device = GetInfoFromControls();
                device.IsValid();
                // When an existing device is edited, its Id is passed to the check along with the
                // new values.
                bool isUnique = _device == null ? ParkingDeviceViewModel.Instance.IsUnique(device) : ParkingDeviceViewModel.Instance.IsUnique(device, _device.Id);
                if (!isUnique)
                {
                    // The message is looked up here with the device's UniqueInfo filled in, and
                    // the catch below shows it.
                    throw new Exception(StringResources.Find("SMART_CONTROL_ALREADY_EXIST", device.UniqueInfo()));
                }

                if (_device == null)
                {
                    ParkingDeviceViewModel.Instance.InsertDevice(device);
                }
                else if (_device.IsChanged(device))
                {
                    // An edit with no changes skips UpdateDevice, but it still counts as saved and
                    // sets IOControlDevice.
                    ParkingDeviceViewModel.Instance.UpdateDevice(_device.Id, device);
                }
                IOControlDevice = device;
                return true;
            }
            catch (Exception ex)
            {
                // The exception object itself goes to CustomMessageBox.Error, not a
                // StringResources lookup of its message as in the access-control editor.
                CustomMessageBox.Error(ex);
                return false;
            }
        }

        #region IDialogContentUserControl
        public string DialogTitle { get { return StringResources.Find("IO_CONTROL"); } }

        public int DialogWidth { get { return 440; } }

        public int DialogHeight { get { return 360; } }

        public IDialog Dialog { get; set; }

        public void FormOpening()
        {
        }

        public void FormClosing()
        {
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool SaveClicked()
        {
            // Returns false whenever validation, the uniqueness check or storing the device
            // throws.
            return SaveChanged();
        }

        public bool IsCancel()
        {
            // Cancelling always succeeds and drops any device set by an earlier save, so callers
            // see null.
            IOControlDevice = null;
            return true;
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
        #endregion
    }
}
