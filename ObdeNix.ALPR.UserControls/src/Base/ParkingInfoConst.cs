/*
 * Holds eighteen string key constants for the content, style and behavior settings of info
 * controls, mostly short upper-case codes; several share a prefix, such as ICON with ICONW, ICONH
 * and ICONALG.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public class ParkingInfoConst
    {
        public const string CONTENT_KEY = "CTN";
        public const string CONTENT_ALIGN_KEY = "CAL";
        public const string FONT_FAMILY_KEY = "FFA";
        public const string FONT_SIZE_KEY = "FFS";
        /// <summary>
        /// FONT_SIZE_KEY and FONT_STYLE_KEY differ only by a final T, FFS against FFST, so the two
        /// are easy to confuse.
        /// </summary>
        public const string FONT_STYLE_KEY = "FFST";
        public const string TEXT_COLOR_KEY = "TC";
        public const string ICON_SRC_KEY = "ICON";
        public const string ICON_WIDTH_KEY = "ICONW";
        public const string ICON_HEIGHT_KEY = "ICONH";
        public const string ICON_ALIGN_KEY = "ICONALG";
        public const string TEXT_ALIGN_KEY = "TAL";
        public const string ALLOW_EDIT_PLATE_KEY = "EDPL";
        public const string UNIT_KEY = "UNIT";
        public const string IMAGE_SIZE_KEY = "IMGS";
        public const string BORDER_COLOR_KEY = "BRCL";
        public const string BACKGROUND_COLOR_KEY = "BGCL";
        public const string DOCK_KEY = "DOCK";
        public const string ACTION_KEY = "SMCTR";
    }
}
