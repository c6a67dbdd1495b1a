/*
 * Holds a source channel and a view mode, which defaults to VIEW_MODE_ENUM.NONE.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class SwapChannelInfo
    {
        public Channel SrcChannel { get; set; }
        public VIEW_MODE_ENUM ViewMode { get; set; } = VIEW_MODE_ENUM.NONE;
    }
}
