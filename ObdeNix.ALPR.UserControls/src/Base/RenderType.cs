namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// Item kinds of a plain list tree, stored in HierarchyItem.Type (an Int32).
    /// </summary>
    public static class RenderType
    {
        public const int NODE = 0;
    }
}
