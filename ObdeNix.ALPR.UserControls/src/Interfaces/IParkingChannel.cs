using ObdeNix.ALPR.UserControls.Models.Parking;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A channel of the parking view.
    /// </summary>
    public interface IParkingChannel
    {
        ushort ParkingInfoId { get; }

        void InitializeAll();

        void UpdateParkingInfo(ParkingChannelInfoModel parkingInfo);
    }
}
