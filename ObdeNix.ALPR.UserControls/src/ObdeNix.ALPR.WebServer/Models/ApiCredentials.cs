using Newtonsoft.Json.Linq;

namespace ObdeNix.ALPR.WebServer.Models
{
    /// <summary>
    /// The user name and password that another instance posts with every /api/ call, each
    /// encrypted with Crypt.Encrypt when it is not empty.
    /// </summary>
    public class ApiCredentials
    {
        public string username { get; set; }
        public string password { get; set; }

        /// <summary>reads the two fields from a posted body; a missing body gives empty fields.</summary>
        public static ApiCredentials FromBody(JObject body)
        {
            return new ApiCredentials
            {
                username = body?.Value<string>("username"),
                password = body?.Value<string>("password"),
            };
        }
    }
}
