/*
 * Chooses an I/O control controller from the smart-control model and passes each call through to
 * it. SetDevice must be called first: it creates the matching controller for the Sonoff Dual R2 or
 * the R8 model and gives that controller a clone of the device. TestConnect and ExecuteAction then
 * run against that instance.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Models.Parking;
using System;
using System.Threading.Tasks;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class IOControlFactory : IDeviceController
    {
        private IDeviceController _deviceController;

        /// <summary>
        /// Needs a prior successful SetDevice, because the inner controller is used without a null
        /// check.
        /// </summary>
        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            return this._deviceController.ExecuteAction(action);
        }

        public void SetDevice(IDevice device)
        {
            // The device must be a SmartControlModel, since its Model is read straight after the
            // cast.
            var io = device as SmartControlModel;
            switch (io.Model)
            {
                case Base.SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2:
                    _deviceController = new SonoffDualR2SmartControl();
                    break;
                case Base.SMART_CONTROL_MODEL_ENUM.SMART_CONTROL_R8:
                    _deviceController = new SmartControlDualR8Controller();
                    break;
            }

            // When neither model matched and no controller was created, SetDevice fails with an
            // exception instead of leaving a half-configured factory.
            if (_deviceController != null)
            {
                _deviceController.SetDevice(device.Clone());
            }
            else
            {
                throw new Exception("IO control model not support");
            }
        }

        public Task<bool> TestConnect()
        {
            if (_deviceController == null)
            {
                // Without a configured controller the connection test reports false and does not
                // throw.
                return Task.FromResult(false);
            }
            return _deviceController.TestConnect();
        }
    }
}
