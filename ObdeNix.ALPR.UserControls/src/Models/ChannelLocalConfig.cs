/*
 * Holds a channel's camera and view mode choice, each defaulting to -1.
 */
namespace ObdeNix.ALPR.UserControls.Models
{
    public class ChannelLocalConfig
    {
        public int ChannelIndex { get; set; } = -1;

        public int CameraId { get; set; } = -1;

        public int ViewMode { get; set; } = -1;
    }
}
