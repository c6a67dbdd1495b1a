/*
 * Pairs a network status with an untyped detail payload.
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
