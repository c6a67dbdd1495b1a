/*
 * Favorite-view tree item kinds; NONE is 0, the default value.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM
    {
        NONE,
        PRIVATE,
        SHARE,
        GROUP,
        VIEW
    }
}
