/*
 * Chooses a concrete access-control controller from the device's producer and forwards each call
 * to it. SetDevice has to run first, because it builds the inner controller and hands it a clone
 * of the device. ExecuteAction and TestConnect then delegate to that instance.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Parking;
using System;
using System.Threading.Tasks;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class AccessControlFactory : IDeviceController
    {
        private IDeviceController _deviceController;

        /// <summary>
        /// Needs a prior successful SetDevice, since the inner controller is dereferenced directly.
        /// </summary>
        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            return this._deviceController.ExecuteAction(action);
        }

        public void SetDevice(IDevice device)
        {
            // The device must be an AccessControlModel, because its Producer is read without a
            // null check. Only the ObdeNix producer is mapped to a controller here.
            var ac = device as AccessControlModel;
            switch (ac.Producer)
            {
                case AccessControlProducer.ObdeNix:
                    _deviceController = new ObdeNixAccessControlController();
                    break;
            }

            if (_deviceController != null)
            {
                _deviceController.SetDevice(device.Clone());
            }
            else
            {
                throw new Exception("Access control producer not support");
            }
        }

        public Task<bool> TestConnect()
        {
            if (_deviceController == null)
            {
                // Before a controller exists there is nothing to test, so this returns an already
                // completed false task instead of throwing.
                return Task.FromResult(false);
            }
            return _deviceController.TestConnect();
        }
    }
}
