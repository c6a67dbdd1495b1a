/*
 * Pairs a WebExceptionStatus with an untyped detail object.
 */
using System.Net;

namespace ObdeNix.ALPR.UserControls.Models.API
{
    public class ApiResponse
    {
        public WebExceptionStatus status { get; set; }
        public object detail { get; set; }
    }
}
