namespace ObdeNix.Common.Base
{
    /// <summary>
    /// A customer type id. The ids are data (cast to and from int and saved as a comma list), so
    /// no value is named here.
    /// </summary>
    public enum CUSTOMER_TYPE_ENUM
    {
    }
}
