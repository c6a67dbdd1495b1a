/*
 * Manages the parking devices, access controls and smart IO controls, which the base class loads
 * into an encrypted settings model. It mirrors them in one flat _devices list and caches one
 * controller per device that has executed an action. Instance builds the shared object from
 * "p_device.cfg" and calls LoadDevices, which must run before any lookup because _devices is null
 * until then. Inserts and deletes change both the typed setting list and the flat list, then save.
 * ExecuteDeviceAction, called by the action view model, gets or creates the cached controller
 * under a lock and lets it run the action.
 */
namespace ObdeNix.ALPR.UserControls.ViewModels.Parking
{
    using ObdeNix.ALPR.UserControls.Base;
    using ObdeNix.ALPR.UserControls.Controllers;
    using ObdeNix.ALPR.UserControls.Interfaces;
    using ObdeNix.ALPR.UserControls.Models;
    using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
    using ObdeNix.ALPR.UserControls.Models.Parking;
    using ObdeNix.ALPR.UserControls.ViewModels.Setting;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class ParkingDeviceViewModel : BaseSettingViewModel<ParkingDeviceModel>
    {
        /// <summary>
        /// This is a flat view over Setting.AccessControls and Setting.IOControls. InsertDevice and
        /// DeleteDevice keep it in step with them.
        /// </summary>
        private List<IDevice> _devices;
        private const bool isEncrypt = true;

        private static ParkingDeviceViewModel _instance;

        public List<IDevice> Devices
        {
            get
            {
                return _devices;
            }
        }


        #region Private class
        /// <summary>
        /// Guards _runningDevices, which concurrent ExecuteDeviceAction calls may read and add to.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Controllers keyed by device id. Entries are only added in this class, so a deleted
        /// device's controller stays in the dictionary.
        /// </summary>
        private Dictionary<Guid, IDeviceController> _runningDevices = new Dictionary<Guid, IDeviceController>();
        #endregion

        #region Public regions


        public ParkingDeviceViewModel(string configName) 
            : base(configName, isEncrypt)
        {
        }

        /// <summary>
        /// Load devices from setting configuration
        /// </summary>
        public void LoadDevices()
        {
            _devices = new List<IDevice>();
            // Access controls are added first and IO controls after them, and lookups and combobox
            // lists follow that order.
            foreach(AccessControlModel accessControl in this.Setting.AccessControls)
            {
                _devices.Add(accessControl);
            }

            foreach (SmartControlModel ioControl in this.Setting.IOControls)
            {
                _devices.Add(ioControl);
            }
        }

        /// <summary>
        /// Find device by Id
        /// </summary>
        /// <param name="id">Device id</param>
        /// <returns>Return device or null if not found</returns>
        public IDevice FindDevice(Guid id)
        {
            return _devices.Find(x => x.Id == id);
        }

        /// <summary>
        /// Check device info is unique
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>Return true if unique</returns>
        public bool IsUnique(IDevice device)
        {
            string inUniqueInfo = device.UniqueInfo();
            // Compares the UniqueInfo strings against every known device. The device being checked
            // must not already be in the list, or it would match itself.
            return _devices.Find(x => x.UniqueInfo() == inUniqueInfo) == null;
        }

        /// <summary>
        /// Check device info is unique
        /// </summary>
        /// <param name="device">Device</param>
        /// <param name="id">Device is edit + id</param>
        /// <returns>Return true if unique</returns>
        public bool IsUnique(IDevice device, Guid id)
        {
            string inUniqueInfo = device.UniqueInfo();
            // The device with the given id is skipped, so an edited device does not clash with its
            // own stored entry.
            return _devices.Find(x => x.UniqueInfo() == inUniqueInfo && x.Id != id) == null;
        }

        /// <summary>
        /// Return devices of the given type as combobox items
        /// </summary>
        public List<ComboboxItem<string>> GetDeviceComboboxItems(Type t)
        {
            List<ComboboxItem<string>> results = new List<ComboboxItem<string>>();

            foreach (IDevice item in _devices)
            {
                // This is an exact runtime type comparison, so subclasses of t are not included.
                if(item.GetType() == t)
                {
                    results.Add(new ComboboxItem<string>(item.Id.ToString(), item.Name));
                }
            }

            return results;
        }

        /// <summary>
        /// Create device controller
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>Return controller or Null if unknown type</returns>
        private IDeviceController CreateDeviceController(IDevice device)
        {
            IDeviceController deviceController = null;

            // The model type chooses the factory. Any other type yields null, and SetDevice is not
            // called.
            if(device is AccessControlModel)
            {
                deviceController = new AccessControlFactory();
            }
            else if(device is SmartControlModel)
            {
                deviceController = new IOControlFactory();
            }

            if(deviceController == null)
            {
                return null;
            }

            deviceController.SetDevice(device);
            return deviceController;
        }

        /// <summary>
        /// Check connect
        /// </summary>
        /// <param name="device">Device</param>
        public Task<bool> TestConnect(IDevice device)
        {
            // A new controller is built for each test and is not taken from the running-device
            // cache.
            IDeviceController deviceController = CreateDeviceController(device);

            if (deviceController == null)
            { 
                // An unsupported device type is reported as a failed connection, and no connection
                // is attempted.
                return Task.FromResult(false);
            }

            return deviceController.TestConnect();
        }

        /// <summary>
        /// Insert device
        /// </summary>
        /// <param name="device">Device</param>
        public void InsertDevice(IDevice device)
        {
            // Create new id
            device.Id = Guid.NewGuid();

            // A device of any other type is added only to _devices and not to the setting, so it
            // is not part of what gets saved.
            if (device is AccessControlModel)
            {
                this.Setting.AccessControls.Add(device as AccessControlModel);
            }
            else if (device is SmartControlModel)
            {
                this.Setting.IOControls.Add(device as SmartControlModel);
            }

            _devices.Add(device);

            SaveSettingForce();
        }

        /// <summary>
        /// Update device
        /// </summary>
        /// <param name="id">Device id</param>
        /// <param name="device">New device</param>
        public void UpdateDevice(Guid id, IDevice device)
        {
            IDevice oldDevice = FindDevice(id);
            if (oldDevice == null)
            {
                return;
            }
        
            // Use old id
            device.Id = id;
            // The fields are copied into the existing object, so both the setting list and
            // _devices, which hold the same reference, see the change.
            oldDevice.CopyFrom(device);

            SaveSettingForce();
        }

        /// <summary>
        /// Delete device
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        public void DeleteDevice(Guid deviceId)
        {
            IDevice oldDevice = FindDevice(deviceId);
            if(oldDevice == null)
            {
                return;
            }

            // Remove from setting
            if(oldDevice is AccessControlModel)
            {
                this.Setting.AccessControls.Remove(oldDevice as AccessControlModel);
            }
            else if(oldDevice is SmartControlModel)
            {
                this.Setting.IOControls.Remove(oldDevice as SmartControlModel);
            }

            // Romve from active device
            _devices.Remove(oldDevice);

            SaveSettingForce();
        }


        /// <summary>
        /// Return list access control producer
        /// </summary>
        public List<ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>> GetAccessControlProducers()
        {
            return new List<ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>>()
            {
                new ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>(ACCESS_CONTROL_PRODUCER_ENUM.OBDENIX, "ObdeNix"),
                new ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>(ACCESS_CONTROL_PRODUCER_ENUM.HKVISION, "Hikvision"),
                new ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>(ACCESS_CONTROL_PRODUCER_ENUM.RONALD_JACK, "Ronald Jack"),
                new ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>(ACCESS_CONTROL_PRODUCER_ENUM.GIGATA, "Gigata"),
                new ComboboxItem<ACCESS_CONTROL_PRODUCER_ENUM>(ACCESS_CONTROL_PRODUCER_ENUM.SUPREMA, "Suprema")
            };
        }

        /// <summary>
        /// Return list IO control contact
        /// </summary>
        public List<ComboboxItem<string>> GetIOControlContacts(string ioControlId)
        {
            List<ComboboxItem<string>> results = new List<ComboboxItem<string>>();

            Guid id;
            // A null or non-Guid id returns an empty list instead of throwing.
            if(ioControlId == null || !Guid.TryParse(ioControlId, out id))
            {
                return results;
            }

            IDevice device = FindDevice(Guid.Parse(ioControlId));
            // Only smart controls have contacts, so any other device type also gets an empty list.
            if(device == null || !(device is SmartControlModel))
            {
                return results;
            }

            foreach(string contact in (device as SmartControlModel).GetContacts())
            {
                // The item value is the raw contact key and its text is the display name the
                // device gives for it.
                results.Add(new ComboboxItem<string>(contact, (device as SmartControlModel).GetContactName(contact)));
            }

            return results;
        }

        /// <summary>
        /// Execute device action by action model
        /// </summary>
        public ExecuteActionStatus ExecuteDeviceAction(Guid deviceId, ParkingActionModel action)
        {
            IDevice device = FindDevice(deviceId);

            if(device == null)
            {
                // The message includes the action name, so the user can tell which action failed.
                return new ExecuteActionStatus("Not found device for execute action " + action.Name);
            }

            IDeviceController deviceController = null;

            lock (_lock)
            {
                // Checking and adding under one lock keeps two concurrent calls for the same
                // device from both creating a controller, because Dictionary.Add would throw on
                // the second.
                if (_runningDevices.ContainsKey(deviceId))
                {
                    deviceController = _runningDevices[deviceId];
                }
                else
                {
                    deviceController = CreateDeviceController(device);
                    _runningDevices.Add(deviceId, deviceController);
                }
            }

            // Runs outside the lock, so actions on different devices, or repeated ones, do not
            // wait on each other here.
            return deviceController.ExecuteAction(action);
        }

        public static ParkingDeviceViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ParkingDeviceViewModel("p_device.cfg");
                    // Devices are loaded before the instance is handed out, so FindDevice and the
                    // other list methods have a list to work on.
                    _instance.LoadDevices();
                }

                return _instance;
            }
        }

        #endregion
    }
}
