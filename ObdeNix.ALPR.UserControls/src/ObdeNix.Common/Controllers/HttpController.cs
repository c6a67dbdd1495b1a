/*
 * Sends blocking HTTP requests through HttpWebRequest and folds every outcome into an FQResult
 * instead of throwing. The public GET and POST methods only shape the payload: GET appends
 * form-encoded fields to the URL, while POST goes through SendBody, which picks JSON or form
 * encoding and the text encoding, then calls Send. Send applies the timeouts, proxy, bearer token,
 * credentials and certificate callback, writes the body, and reads the reply in the charset the
 * server declares. Failures are sorted by WebExceptionStatus into timeout, send failure or general
 * failure.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.Common.Base;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ObdeNix.Common.Controllers
{
    /// <summary>
    /// Plain HTTP(S) requests. A body object is sent as JSON, or as form fields when asked; a
    /// string body is sent as it is. A token goes in "Authorization: Bearer". Requests go direct
    /// unless a proxy is asked for, which is Proxy when set, else the system proxy.
    /// </summary>
    public static class HttpController
    {
        /// <summary>
        /// Milliseconds, used for both the connection timeout and the read/write timeout.
        /// </summary>
        private const int DefaultTimeOut = 30000;

        /// <summary>
        /// The proxy from the API and server settings.
        /// </summary>
        public static IWebProxy Proxy { get; set; }

        /// <summary>
        /// GET url; param, when given, is added as query fields.
        /// </summary>
        public static FQResult SendGetRequest(string url, object param = null, string token = null, int timeOut = DefaultTimeOut,
            string username = null, string password = null, bool ignoreCertificateError = false)
        {
            // Appends with & when the URL already has a query, otherwise starts one with ?.
            if (param != null)
                url += (url.Contains("?") ? "&" : "?") + ToFormFields(param);
            // GET never uses a proxy and never sends a body.
            return Send("GET", url, null, null, token, timeOut, false, username, password, ignoreCertificateError);
        }

        public static FQResult SendPostRequest(string url, object body, string token = null, int timeOut = DefaultTimeOut,
            bool useProxy = false, string username = null, string password = null, bool isFormUrlEncoded = false,
            HTTP_AUTH_TYPE authType = HTTP_AUTH_TYPE.NONE, bool ignoreCertificateError = false)
        {
            // Always UTF-8 here; only SendPostRequestWithContentType chooses another encoding.
            HTTP_CONTENT_TYPE contentType = isFormUrlEncoded ? HTTP_CONTENT_TYPE.ApplicationFormUrlencoded : HTTP_CONTENT_TYPE.ApplicationJson;
            return SendBody(url, contentType, HTTP_CONTENT_ENCODING.UTF8, body, token, timeOut, useProxy, username, password, ignoreCertificateError);
        }

        public static FQResult SendPostRequestWithContentType(string url, HTTP_CONTENT_TYPE contentType, HTTP_CONTENT_ENCODING contentEncoding,
            object body, int timeout = DefaultTimeOut, HTTP_AUTH_TYPE httpAuthType = HTTP_AUTH_TYPE.NONE, bool useSystemProxy = false)
        {
            // This overload sends no token or credentials; useSystemProxy drives the same switch
            // as useProxy, so Proxy still wins when it is set.
            return SendBody(url, contentType, contentEncoding, body, null, timeout, useSystemProxy, null, null, false);
        }

        private static FQResult SendBody(string url, HTTP_CONTENT_TYPE contentType, HTTP_CONTENT_ENCODING contentEncoding, object body,
            string token, int timeOut, bool useProxy, string username, string password, bool ignoreCertificateError)
        {
            Encoding encoding = GetEncoding(contentEncoding);
            string text;
            string mediaType;
            if (contentType == HTTP_CONTENT_TYPE.ApplicationFormUrlencoded)
            {
                // A string body is sent untouched in either mode; an object becomes form fields or
                // JSON, and null becomes an empty body in both.
                text = body as string ?? ToFormFields(body);
                mediaType = "application/x-www-form-urlencoded";
            }
            else
            {
                text = body as string ?? (body == null ? "" : JsonConvert.SerializeObject(body));
                mediaType = "application/json";
            }
            // The charset parameter is the encoding's WebName, for example utf-8 or shift_jis.
            return Send("POST", url, encoding.GetBytes(text), mediaType + "; charset=" + encoding.WebName, token, timeOut, useProxy,
                username, password, ignoreCertificateError);
        }

        private static FQResult Send(string method, string url, byte[] body, string contentType, string token, int timeOut, bool useProxy,
            string username, string password, bool ignoreCertificateError)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                // Timeout covers getting the request stream and the response; ReadWriteTimeout
                // covers the reads and writes on those streams.
                request.Timeout = timeOut;
                request.ReadWriteTimeout = timeOut;
                // A null proxy turns proxying off entirely, including any system default.
                request.Proxy = useProxy ? (Proxy ?? WebRequest.GetSystemWebProxy()) : null;
                if (!string.IsNullOrEmpty(token))
                    request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
                if (!string.IsNullOrEmpty(username))
                    request.Credentials = new NetworkCredential(username, password);
                if (ignoreCertificateError)
                    request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;

                // A POST always has a byte array, even an empty one, so it always gets a content
                // type and a ContentLength, possibly 0.
                if (body != null)
                {
                    request.ContentType = contentType;
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }

                // Error statuses make GetResponse throw a WebException with ProtocolError, which
                // is handled below.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return new FQResult(RESULT_ENUM.SUCCESS, ReadBody(response));
                }
            }
            catch (WebException ex)
            {
                switch (ex.Status)
                {
                    case WebExceptionStatus.Timeout:
                        return new FQResult(RESULT_ENUM.TIMEOUT, ex.Message);
                    case WebExceptionStatus.ProtocolError:
                        // For an HTTP error, the server's reply body, such as a JSON error,
                        // becomes the message; an empty body falls back to the exception text.
                        string detail = ex.Response == null ? null : ReadBody((HttpWebResponse)ex.Response);
                        return new FQResult(RESULT_ENUM.FAILURE, string.IsNullOrEmpty(detail) ? ex.Message : detail);
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                    case WebExceptionStatus.SendFailure:
                    case WebExceptionStatus.ConnectionClosed:
                    case WebExceptionStatus.SecureChannelFailure:
                    case WebExceptionStatus.TrustFailure:
                        // Failures to reach the server or complete the handshake share
                        // SEND_FAILURE, which tells them apart from an error the server answered.
                        return new FQResult(RESULT_ENUM.SEND_FAILURE, ex.Message);
                    default:
                        return new FQResult(RESULT_ENUM.FAILURE, ex.Message);
                }
            }
            catch (Exception ex)
            {
                // Anything else, such as a malformed URL rejected by WebRequest.Create, becomes
                // FAILURE with its message.
                return new FQResult(RESULT_ENUM.FAILURE, ex.Message);
            }
        }

        private static string ReadBody(HttpWebResponse response)
        {
            // Only a charset the server names counts: CharacterSet reports ISO-8859-1 when the
            // Content-Type has none, which would garble the UTF-8 of a plain JSON answer.
            Encoding encoding = Encoding.UTF8;
            try
            {
                string contentType = response.ContentType ?? "";
                int charsetIndex = contentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                // For the content type application/json; charset="utf-8"; x=1 this takes the text
                // after charset=, cuts it at the next semicolon and trims spaces and quotes,
                // giving utf-8. An unknown name throws ArgumentException, which leaves UTF-8 in
                // place.
                if (charsetIndex >= 0)
                    encoding = Encoding.GetEncoding(contentType.Substring(charsetIndex + 8).Split(';')[0].Trim().Trim('"'));
            }
            catch (ArgumentException) { }

            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, encoding))
            {
                return reader.ReadToEnd();
            }
        }

        private static string ToFormFields(object value)
        {
            if (value == null) return "";
            // Only top-level properties become fields: a nested object or array is sent as its
            // compact JSON text, and a null value as an empty field. Numbers use invariant
            // culture, so 1.5 stays 1.5 even on a system that writes decimal commas.
            return string.Join("&", JObject.FromObject(value).Properties().Select(p =>
                Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.Value is JValue v
                    ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) ?? "" : p.Value.ToString(Formatting.None))));
        }

        private static Encoding GetEncoding(HTTP_CONTENT_ENCODING contentEncoding)
        {
            switch (contentEncoding)
            {
                case HTTP_CONTENT_ENCODING.ASCII: return Encoding.ASCII;
                case HTTP_CONTENT_ENCODING.SHIFT_JIS: return Encoding.GetEncoding("shift_jis");
                // Any value other than ASCII and SHIFT_JIS falls back to UTF-8.
                default: return new UTF8Encoding(false);
            }
        }
    }
}
