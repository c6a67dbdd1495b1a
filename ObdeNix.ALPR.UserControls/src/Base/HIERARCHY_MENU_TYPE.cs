namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// Item kinds of the camera list tree. They are ints, not an enum, because they are stored in
    /// HierarchyItem.Type, which is an Int32.
    /// </summary>
    public static class HIERARCHY_MENU_TYPE
    {
        public const int ROOT = 0;
        public const int CAMERA = 1;
        public const int CAMERA_GROUP = 2;
        public const int CAMERA_IN_GROUP = 3;
    }
}
