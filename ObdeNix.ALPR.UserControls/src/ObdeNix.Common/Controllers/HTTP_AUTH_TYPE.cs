namespace ObdeNix.Common.Controllers
{
    /// <summary>
    /// NONE sends no Authorization header of its own; a user name and password given to
    /// HttpController are still answered when the server asks for them. HTTP_AUTH_NONE is another
    /// spelling of NONE.
    /// </summary>
    public enum HTTP_AUTH_TYPE
    {
        NONE = 0,
        HTTP_AUTH_NONE = NONE
    }
}
