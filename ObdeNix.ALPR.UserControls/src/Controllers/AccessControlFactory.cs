/*
 * Chooses a device controller from the producer of an access-control device and forwards
 * ExecuteAction and TestConnect to it. SetDevice must succeed before ExecuteAction is called,
 * because the controller field starts null. TestConnect reports false until then.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Parking;
using System;
using System.Threading.Tasks;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class AccessControlFactory : IDeviceController
    {
        /// <summary>
        /// Null until SetDevice finds a producer with a controller. Every later call is routed
        /// through this field.
        /// </summary>
        private IDeviceController _deviceController;

        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            // Calls the controller directly. SetDevice must have assigned one first.
            return _deviceController.ExecuteAction(action);
        }

        /// <summary>
        /// Expects an AccessControlModel. Only ACCESS_CONTROL_PRODUCER_ENUM.OBDENIX has a controller, and the
        /// controller receives a clone of the device.
        /// </summary>
        public void SetDevice(IDevice device)
        {
            // The device must be an AccessControlModel, because the next line reads Producer from
            // the cast result.
            var acDevice = device as AccessControlModel;
            if (acDevice.Producer == ACCESS_CONTROL_PRODUCER_ENUM.OBDENIX)
            {
                _deviceController = new ObdeNixAccessControlController();
            }

            if (_deviceController != null)
                _deviceController.SetDevice(device.Clone());
            else
                throw new Exception("Access control producer not support");
        }

        /// <summary>
        /// Without a controller, this gives a completed false instead of failing.
        /// </summary>
        public Task<bool> TestConnect()
        {
            if (_deviceController == null)
                return Task.FromResult<bool>(false);
            return _deviceController.TestConnect();
        }
    }
}
