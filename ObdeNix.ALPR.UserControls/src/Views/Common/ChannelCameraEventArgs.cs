/*
 * Pairs one Channel with one Camera so both can be handed along together as a single event
 * argument.
 */
using ObdeNix.ALPR.UserControls.Models;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public class ChannelCameraEventArgs
    {
        public Channel channel { get; set; }
        public Camera camera { get; set; }
        /// <summary>
        /// Stores both arguments as given, so a null channel or camera stays null.
        /// </summary>
        public ChannelCameraEventArgs(Channel channel, Camera camera)
        {
            this.channel = channel;
            this.camera = camera;
        }
    }
}
