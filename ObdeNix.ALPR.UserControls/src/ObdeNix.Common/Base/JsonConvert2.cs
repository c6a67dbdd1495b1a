using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ObdeNix.Common.Base
{
    /// <summary>
    /// JSON for config files and copies. The plain methods are strict: a value that does not fit
    /// fails the whole call. The "2" methods are lenient, for data written by another version or
    /// another program: reference loops are skipped, and a member that fails is left at its
    /// default while the rest is read.
    /// </summary>
    public static class JsonConvert2
    {
        private static readonly JsonSerializerSettings LenientSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Error = SkipError
        };

        private static void SkipError(object sender, ErrorEventArgs e)
        {
            e.ErrorContext.Handled = true;
        }

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static string SerializeObject2(object value)
        {
            return JsonConvert.SerializeObject(value, LenientSettings);
        }

        public static T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        public static T DeserializeObject2<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value, LenientSettings);
        }
    }
}
