// Stand-in for the ONVIF client of the device library ObdeNix.ALPR.Onvif: asks one camera for its
// media profiles and their stream URIs, with ONVIF's SOAP 1.2 over HTTP at
// http://IpDomain:OnvifPort/onvif/device_service and the media service the device names there.
// The user name and password go in a WS-Security UsernameToken (password digest) and, should the
// device ask for it, in HTTP authentication. See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using ONVIF.Model;

namespace ObdeNix.ALPR.Onvif
{
    /// <summary>
    /// The device to ask (in) and what it answered (out).
    /// </summary>
    public class OnvifParam
    {
        public string IpDomain { get; set; }

        public int OnvifPort { get; set; } = 80;

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The device's video profiles, in the device's order. Null until a connect succeeds.
        /// </summary>
        public List<Profile> ProfileList { get; set; }

        /// <summary>
        /// Why the last connect failed; null when it succeeded.
        /// </summary>
        public string Error { get; set; }
    }

    public class OnvifUtils
    {
        private const string DeviceServicePath = "/onvif/device_service";
        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(10);

        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Tds = "http://www.onvif.org/ver10/device/wsdl";
        private static readonly XNamespace Trt = "http://www.onvif.org/ver10/media/wsdl";
        private static readonly XNamespace Tt = "http://www.onvif.org/ver10/schema";
        private static readonly XNamespace Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private static readonly XNamespace Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string PasswordDigestType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";
        private const string Base64BinaryType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";

        /// <summary>
        /// Fills param.ProfileList and returns true, or fills param.Error and returns false when the
        /// device does not answer, refuses the credentials or answers with a fault.
        /// </summary>
        public async Task<bool> ProcessConnect(OnvifParam param)
        {
            param.ProfileList = null;
            param.Error = null;
            try
            {
                using (HttpClient client = CreateClient(param))
                {
                    Uri deviceService = new UriBuilder(Uri.UriSchemeHttp, param.IpDomain, param.OnvifPort, DeviceServicePath).Uri;
                    Uri mediaService = await GetMediaService(client, param, deviceService).ConfigureAwait(false);

                    XElement profiles = await Call(client, param, mediaService, Trt, new XElement(Trt + "GetProfiles")).ConfigureAwait(false);
                    List<Profile> profileList = new List<Profile>();
                    foreach (XElement element in profiles.Elements(Trt + "Profiles"))
                    {
                        Profile profile = ReadProfile(element);
                        if (profile == null)
                            continue;
                        profile.Url = await GetStreamUri(client, param, mediaService, profile.Token).ConfigureAwait(false);
                        profileList.Add(profile);
                    }
                    param.ProfileList = profileList;
                    return true;
                }
            }
            catch (TaskCanceledException)
            {
                param.Error = string.Format("ONVIF device {0}:{1} did not answer", param.IpDomain, param.OnvifPort);
            }
            catch (Exception ex)
            {
                param.Error = ex.InnerException != null && ex is HttpRequestException ? ex.InnerException.Message : ex.Message;
            }
            return false;
        }

        private static HttpClient CreateClient(OnvifParam param)
        {
            HttpClientHandler handler = new HttpClientHandler();
            if (!string.IsNullOrEmpty(param.UserName))
                handler.Credentials = new NetworkCredential(param.UserName, param.Password ?? "");
            HttpClient client = new HttpClient(handler);
            client.Timeout = RequestTimeout;
            return client;
        }

        /// <summary>
        /// The media service address from the device's capabilities, kept on the host and port the
        /// device was reached at (a device behind an address translation names its inner address).
        /// A device that does not tell serves the media calls at its device service.
        /// </summary>
        private static async Task<Uri> GetMediaService(HttpClient client, OnvifParam param, Uri deviceService)
        {
            XElement capabilities;
            try
            {
                capabilities = await Call(client, param, deviceService, Tds,
                    new XElement(Tds + "GetCapabilities", new XElement(Tds + "Category", "Media"))).ConfigureAwait(false);
            }
            catch (OnvifFaultException)
            {
                return deviceService;
            }
            string xAddr = capabilities.Descendants(Tt + "Media").Elements(Tt + "XAddr").Select(x => x.Value.Trim()).FirstOrDefault();
            Uri named;
            if (string.IsNullOrEmpty(xAddr) || !Uri.TryCreate(xAddr, UriKind.Absolute, out named))
                return deviceService;
            UriBuilder builder = new UriBuilder(deviceService);
            builder.Path = named.AbsolutePath;
            builder.Query = named.Query.TrimStart('?');
            return builder.Uri;
        }

        private static Profile ReadProfile(XElement element)
        {
            // A profile without a video encoder (audio or metadata only) has no video stream.
            XElement encoder = element.Element(Tt + "VideoEncoderConfiguration");
            if (encoder == null)
                return null;
            Profile profile = new Profile();
            profile.Token = (string)element.Attribute("token");
            profile.Name = (string)element.Element(Tt + "Name");
            profile.VideoEncoderConfig = new VideoEncoderConfig();
            profile.VideoEncoderConfig.Encoding = (string)encoder.Element(Tt + "Encoding");
            XElement resolution = encoder.Element(Tt + "Resolution");
            profile.VideoEncoderConfig.Resolution = resolution == null ? "" :
                string.Format("{0}x{1}", ((string)resolution.Element(Tt + "Width") ?? "").Trim(), ((string)resolution.Element(Tt + "Height") ?? "").Trim());
            XElement ptz = element.Element(Tt + "PTZConfiguration");
            if (ptz != null)
            {
                profile.PtzConfig = new PtzConfig();
                profile.PtzConfig.Name = (string)ptz.Element(Tt + "Name");
                profile.PtzConfig.Token = (string)ptz.Attribute("token");
            }
            return profile;
        }

        private static async Task<string> GetStreamUri(HttpClient client, OnvifParam param, Uri mediaService, string profileToken)
        {
            XElement request = new XElement(Trt + "GetStreamUri",
                new XElement(Trt + "StreamSetup",
                    new XElement(Tt + "Stream", "RTP-Unicast"),
                    new XElement(Tt + "Transport", new XElement(Tt + "Protocol", "RTSP"))),
                new XElement(Trt + "ProfileToken", profileToken));
            XElement response = await Call(client, param, mediaService, Trt, request).ConfigureAwait(false);
            return response.Descendants(Tt + "Uri").Select(x => x.Value.Trim()).FirstOrDefault();
        }

        /// <summary>
        /// Sends one SOAP request and returns the response element inside the answer's Body.
        /// </summary>
        private static async Task<XElement> Call(HttpClient client, OnvifParam param, Uri service, XNamespace wsdl, XElement request)
        {
            string action = wsdl.NamespaceName + "/" + request.Name.LocalName;
            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName),
                new XElement(Soap + "Header", CreateSecurityHeader(param)),
                new XElement(Soap + "Body", request));

            StringContent content = new StringContent(envelope.ToString(SaveOptions.DisableFormatting), Encoding.UTF8, "application/soap+xml");
            content.Headers.ContentType.Parameters.Add(new NameValueHeaderValue("action", "\"" + action + "\""));
            using (HttpResponseMessage response = await client.PostAsync(service, content).ConfigureAwait(false))
            {
                string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                XElement body = null;
                try
                {
                    body = XDocument.Parse(text).Root.Element(Soap + "Body");
                }
                catch (Exception)
                {
                }
                XElement fault = body == null ? null : body.Element(Soap + "Fault");
                if (fault != null)
                {
                    string reason = fault.Descendants(Soap + "Text").Select(x => x.Value.Trim()).FirstOrDefault();
                    throw new OnvifFaultException(string.Format("{0}: {1}", request.Name.LocalName, string.IsNullOrEmpty(reason) ? (int)response.StatusCode + " " + response.ReasonPhrase : reason));
                }
                if (!response.IsSuccessStatusCode || body == null || body.Elements().FirstOrDefault() == null)
                    throw new OnvifFaultException(string.Format("{0}: {1} {2}", request.Name.LocalName, (int)response.StatusCode, response.ReasonPhrase));
                return body.Elements().First();
            }
        }

        /// <summary>
        /// The WS-Security UsernameToken: PasswordDigest = Base64(SHA-1(nonce + created + password)).
        /// No token without a user name.
        /// </summary>
        private static XElement CreateSecurityHeader(OnvifParam param)
        {
            if (string.IsNullOrEmpty(param.UserName))
                return null;
            byte[] nonce = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(nonce);
            string created = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
            byte[] createdBytes = Encoding.UTF8.GetBytes(created);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(param.Password ?? "");
            byte[] digest;
            using (SHA1 sha1 = SHA1.Create())
                digest = sha1.ComputeHash(nonce.Concat(createdBytes).Concat(passwordBytes).ToArray());

            return new XElement(Wsse + "Security",
                new XAttribute(XNamespace.Xmlns + "wsse", Wsse.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "wsu", Wsu.NamespaceName),
                new XAttribute(Soap + "mustUnderstand", "1"),
                new XElement(Wsse + "UsernameToken",
                    new XElement(Wsse + "Username", param.UserName),
                    new XElement(Wsse + "Password", new XAttribute("Type", PasswordDigestType), Convert.ToBase64String(digest)),
                    new XElement(Wsse + "Nonce", new XAttribute("EncodingType", Base64BinaryType), Convert.ToBase64String(nonce)),
                    new XElement(Wsu + "Created", created)));
        }

        private class OnvifFaultException : Exception
        {
            public OnvifFaultException(string message)
                : base(message)
            {
            }
        }
    }
}
