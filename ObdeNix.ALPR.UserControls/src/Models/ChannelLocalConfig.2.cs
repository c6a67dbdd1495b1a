/*
 * Maps a channel index to a camera id and a view mode; each field starts at -1, so an unset value
 * differs from 0.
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
