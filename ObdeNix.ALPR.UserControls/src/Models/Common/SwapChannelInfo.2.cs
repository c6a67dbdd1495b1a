/*
 * Pairs a source channel with a view mode that stays NONE until set.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class SwapChannelInfo
    {
        public Channel SrcChannel { set; get; }

        public VIEW_MODE_ENUM ViewMode { set; get; } = VIEW_MODE_ENUM.NONE;
    }
}
