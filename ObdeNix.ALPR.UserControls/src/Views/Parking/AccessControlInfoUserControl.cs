/*
 * Edits an access-control device inside a dialog. InitializeAll fills the controls from the given
 * device, or from a new default model when none is given. SaveChanged reads the controls back into
 * a copy, validates it, checks that it is unique and then inserts or updates it through
 * ParkingDeviceViewModel. Because the copy leaves _device untouched, IsChanged can compare the
 * original with the edited values. A failed save shows an error and makes SaveClicked return
 * false, and a cancel clears AccessControlDevice.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Dialog content to add (null device) or edit an access-control device. After the dialog,
    /// AccessControlDevice is the saved device, or null when nothing was saved.
    /// </summary>
    public partial class AccessControlInfoUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private readonly AccessControlModel _device;

        public AccessControlModel AccessControlDevice { get; private set; }

        public AccessControlInfoUserControl(AccessControlModel device)
        {
            _device = device;
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            List<ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>> producers = ParkingDeviceViewModel.Instance.GetAccessControlProducers();
            // The data source is set before the selection below, because SelectedIndex indexes
            // into this bound list.
            producerCombobox.DataSource = producers;

            AccessControlModel device = _device ?? new AccessControlModel();
            nameTextBox.Text = device.Name;
            // FindIndex gives -1 when the device's producer is not in the list, and Math.Max turns
            // that into 0, the first producer.
            producerCombobox.SelectedIndex = Math.Max(0, producers.FindIndex(x => x.Value == device.Producer));
            addressTextBox.Text = device.Address;
            portTextBox.Text = device.Port.ToString();
            userNameTextBox.Text = device.UserName;
            passwordTextBox.Text = device.Password;
            sslCheckBox.Checked = device.SSL;
        }

        private AccessControlModel GetInfoFromControls()
        {
            // A clone is edited, never _device itself, so a failed validation or save leaves the
            // caller's object as it was.
            AccessControlModel device = _device != null ? _device.Clone() as AccessControlModel : new AccessControlModel();
            device.Name = nameTextBox.Text.Trim();
            var producer = producerCombobox.SelectedItem as ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>;
            // When no item is selected, Producer keeps the value the clone or the new model
            // already had.
            if (producer != null)
            {
                device.Producer = producer.Value;
            }
            device.Address = addressTextBox.Text.Trim();
            // Text that Utils.ParseInt cannot read becomes the fallback port 0.
            device.Port = Utils.ParseInt(portTextBox.Text.Trim(), 0);
            device.UserName = userNameTextBox.Text.Trim();
            // The password is kept exactly as typed, with no Trim, unlike the other text fields.
            device.Password = passwordTextBox.Text;
            device.SSL = sslCheckBox.Checked;
            return device;
        }

        /// <summary>
        /// IsValid throws resource keys or texts; both are shown through StringResources.Find.
        /// </summary>
        private bool SaveChanged()
        {
            try
            {
                AccessControlModel device = GetInfoFromControls();
                device.IsValid();
                // When an existing device is edited, its Id is passed to the check along with the
                // new values.
                bool isUnique = _device == null ? ParkingDeviceViewModel.Instance.IsUnique(device) : ParkingDeviceViewModel.Instance.IsUnique(device, _device.Id);
                if (!isUnique)
                {
                    throw new Exception(StringResources.Find("DEVICE_ALREADY_EXIST", device.UniqueInfo()));
                }

                if (_device == null)
                {
                    ParkingDeviceViewModel.Instance.InsertDevice(device);
                }
                else if (_device.IsChanged(device))
                {
                    // An edit with no changes skips UpdateDevice, but it still counts as saved and
                    // sets AccessControlDevice.
                    ParkingDeviceViewModel.Instance.UpdateDevice(_device.Id, device);
                }
                AccessControlDevice = device;
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(StringResources.Find(ex.Message));
                return false;
            }
        }

        #region IDialogContentUserControl
        public string DialogTitle { get { return StringResources.Find("ACCESS_CONTROL"); } }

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
            AccessControlDevice = null;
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
