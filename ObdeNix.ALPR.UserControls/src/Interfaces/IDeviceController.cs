/*
 * Declares the device contract: SetDevice takes the device, TestConnect checks the connection
 * asynchronously, and ExecuteAction runs a parking action and returns its ExecuteActionStatus.
 */
using ObdeNix.ALPR.UserControls.Models.Parking;
using System.Threading.Tasks;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// Drives one parking device.
    /// </summary>
    public interface IDeviceController
    {
        void SetDevice(IDevice device);

        Task<bool> TestConnect();

        ExecuteActionStatus ExecuteAction(ParkingActionModel action);
    }
}
