namespace ObdeNix.Common.Base
{
    /// <summary>
    /// The reply of the web-server callbacks and of the playback server. success is false until
    /// set.
    /// </summary>
    public class APIResponse
    {
        public bool success { get; set; }
        public object message { get; set; }

        public APIResponse() { }

        public APIResponse(bool success, object message = null)
        {
            this.success = success;
            this.message = message;
        }
    }
}
