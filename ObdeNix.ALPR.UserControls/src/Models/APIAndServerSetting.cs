/*
 * Holds the server, proxy, master/slave and API settings, with initialisers that set the starting
 * values of a new instance. CreateProxy builds a WebProxy from the proxy fields on first use and
 * caches it until ResetProxy is called. The change checks form two levels: IsHttpsChanged,
 * IsChangeProxy and IsAPIChanged each cover one group, and IsChanged combines them with the
 * remaining fields. CopyFrom mirrors that structure, delegating the API fields to CopyAPISetting
 * so a camera can copy only that part. The URL-list getters hand the raw API strings to the
 * settings view-model singleton for parsing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.UserControls.Models
{
    /// <summary>
    /// Web server, HTTPS, virtual FTP, proxy, master/slave and check-in/check-out API settings,
    /// saved in api_webserver.cfg. A camera keeps its own copy of the API part (Camera.ApiSetting).
    /// </summary>
    public class APIAndServerSetting : IBaseSettingModel
    {
        #region Web server
        /// <summary>
        /// A new instance starts with the web server on at port 8080 and HTTPS off with port 8443
        /// filled in, so turning HTTPS on needs no port change.
        /// </summary>
        public bool ActiveWebServer { get; set; } = true;
        public int WebServerPort { get; set; } = 8080;
        public bool ActiveHttps { get; set; }
        public int HttpsPort { get; set; } = 8443;
        public string HttpsCertificateFile { get; set; }
        public string HttpsCertificatePassword { get; set; }
        #endregion

        #region Virtual FTP server
        public bool ActiveVirtualFTPServer { get; set; }
        public int VirtualFTPServerPort { get; set; } = 21;
        #endregion

        #region Proxy
        public string ProxyAddress { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        #endregion

        #region Master / slave
        public bool IsMaster { get; set; }
        public string MasterWebAddress { get; set; }
        public string SlaveWebAddress { get; set; }
        #endregion

        #region Check-in API
        /// <summary>
        /// The URL lists are empty by default. They are stored as raw text and parsed only when
        /// GetCheckInAPIUrlFormat or GetCheckOutAPIUrlFormat is called.
        /// </summary>
        public string CheckInAPIs { get; set; } = string.Empty;
        public int NumOfImgSendToCheckInAPI { get; set; } = 1;
        public int MinConfidenceCheckInAPI { get; set; } = 70;
        public string MinConfidencePartsCheckInAPI { get; set; } = string.Empty;
        public bool SendCheckInIfDeteteced { get; set; } = true;
        public bool TrySendCheckInIfFail { get; set; }
        public bool SendCheckInImageBase64 { get; set; }
        public HTTP_CONTENT_TYPE HttpContentTypeCheckIn { get; set; } = HTTP_CONTENT_TYPE.ApplicationJson;
        public HTTP_CONTENT_ENCODING HttpContentEncodingCheckIn { get; set; } = HTTP_CONTENT_ENCODING.UTF8;
        public bool UseProxySendCheckInAPI { get; set; }
        #endregion

        #region Check-out API
        public string CheckOutAPIs { get; set; } = string.Empty;
        public int NumOfImgSendToCheckOutAPI { get; set; } = 1;
        public int MinConfidenceCheckOutAPI { get; set; } = 70;
        public string MinConfidencePartsCheckOutAPI { get; set; } = string.Empty;
        public bool SendCheckOutIfDeteteced { get; set; } = true;
        public bool TrySendCheckOutIfFail { get; set; }
        public bool SendCheckOutImageBase64 { get; set; }
        public HTTP_CONTENT_TYPE HttpContentTypeCheckOut { get; set; } = HTTP_CONTENT_TYPE.ApplicationJson;
        public HTTP_CONTENT_ENCODING HttpContentEncodingCheckOut { get; set; } = HTTP_CONTENT_ENCODING.UTF8;
        public bool UseProxySendCheckOutAPI { get; set; }
        #endregion

        #region Customer info API
        public string GetCustInfoAPIs { get; set; } = string.Empty;
        public HTTP_CONTENT_TYPE HttpContentTypeGetCustomerInfo { get; set; } = HTTP_CONTENT_TYPE.ApplicationJson;
        public HTTP_CONTENT_ENCODING HttpContentEncodingGetCustomerInfo { get; set; } = HTTP_CONTENT_ENCODING.UTF8;
        public bool UseProxyGetCustomerInfoAPI { get; set; }
        #endregion

        /// <summary>
        /// Built on first use from the proxy fields; ResetProxy drops it so the next call builds a
        /// new one. A private field, so it is not written to the config file.
        /// </summary>
        private WebProxy _proxy;

        /// <summary>
        /// Null when no proxy address is set.
        /// </summary>
        public WebProxy CreateProxy()
        {
            // A null, empty or whitespace-only address returns null before the cache is read. A
            // proxy cached earlier is therefore kept but not handed out while the address is
            // blank.
            if (string.IsNullOrWhiteSpace(ProxyAddress))
            {
                return null;
            }
            // Once built, the same instance is returned even if ProxyAddress, ProxyUsername or
            // ProxyPassword change later. After IsChangeProxy reports a change, ResetProxy must be
            // called for the new values to be used.
            if (_proxy == null)
            {
                // Trimming means an address with leading or trailing spaces still reaches WebProxy
                // in its bare form.
                _proxy = new WebProxy(ProxyAddress.Trim());
                // Credentials are attached only when a username is set. The password is passed as
                // it is, even if it is null or empty.
                if (!string.IsNullOrEmpty(ProxyUsername))
                {
                    _proxy.Credentials = new NetworkCredential(ProxyUsername, ProxyPassword);
                }
            }
            return _proxy;
        }

        /// <summary>
        /// Drops the cache. The next CreateProxy reads the current fields again, or returns null if
        /// the address is blank.
        /// </summary>
        public void ResetProxy()
        {
            _proxy = null;
        }

        /// <summary>
        /// Uses plain string inequality, so null and empty count as different: a username going
        /// from null to empty reports a change.
        /// </summary>
        public bool IsChangeProxy(APIAndServerSetting src)
        {
            return ProxyAddress != src.ProxyAddress
                || ProxyUsername != src.ProxyUsername
                || ProxyPassword != src.ProxyPassword;
        }

        /// <summary>
        /// Any difference counts, even a new certificate file or password while ActiveHttps stays
        /// false.
        /// </summary>
        public bool IsHttpsChanged(APIAndServerSetting src)
        {
            return ActiveHttps != src.ActiveHttps
                || HttpsPort != src.HttpsPort
                || HttpsCertificateFile != src.HttpsCertificateFile
                || HttpsCertificatePassword != src.HttpsCertificatePassword;
        }

        /// <summary>
        /// Check-in URLs grouped by camera key ("-id-" or "all").
        /// </summary>
        public Dictionary<string, List<string>> GetCheckInAPIUrlFormat()
        {
            // Parses on every call and caches nothing, so each call reflects the current
            // CheckInAPIs text.
            return APIAndServerSettingViewModel.Instance.ParseUrlAndCameraListFormat(CheckInAPIs);
        }

        /// <summary>
        /// Same as GetCheckInAPIUrlFormat, but applied to CheckOutAPIs.
        /// </summary>
        public Dictionary<string, List<string>> GetCheckOutAPIUrlFormat()
        {
            return APIAndServerSettingViewModel.Instance.ParseUrlAndCameraListFormat(CheckOutAPIs);
        }

        /// <summary>
        /// Compares only the API part: the check-in, check-out and customer-info fields.
        /// </summary>
        public bool IsAPIChanged(APIAndServerSetting src)
        {
            // Compares the check-in, check-out and customer-info groups in that order. Any field
            // added to one of these groups must be added both here and in CopyAPISetting.
            // Otherwise a freshly copied setting could still compare as changed, or a real change
            // could go unnoticed.
            return CheckInAPIs != src.CheckInAPIs
                || NumOfImgSendToCheckInAPI != src.NumOfImgSendToCheckInAPI
                || MinConfidenceCheckInAPI != src.MinConfidenceCheckInAPI
                || MinConfidencePartsCheckInAPI != src.MinConfidencePartsCheckInAPI
                || SendCheckInIfDeteteced != src.SendCheckInIfDeteteced
                || TrySendCheckInIfFail != src.TrySendCheckInIfFail
                || SendCheckInImageBase64 != src.SendCheckInImageBase64
                || HttpContentTypeCheckIn != src.HttpContentTypeCheckIn
                || HttpContentEncodingCheckIn != src.HttpContentEncodingCheckIn
                || UseProxySendCheckInAPI != src.UseProxySendCheckInAPI
                || CheckOutAPIs != src.CheckOutAPIs
                || NumOfImgSendToCheckOutAPI != src.NumOfImgSendToCheckOutAPI
                || MinConfidenceCheckOutAPI != src.MinConfidenceCheckOutAPI
                || MinConfidencePartsCheckOutAPI != src.MinConfidencePartsCheckOutAPI
                || SendCheckOutIfDeteteced != src.SendCheckOutIfDeteteced
                || TrySendCheckOutIfFail != src.TrySendCheckOutIfFail
                || SendCheckOutImageBase64 != src.SendCheckOutImageBase64
                || HttpContentTypeCheckOut != src.HttpContentTypeCheckOut
                || HttpContentEncodingCheckOut != src.HttpContentEncodingCheckOut
                || UseProxySendCheckOutAPI != src.UseProxySendCheckOutAPI
                || GetCustInfoAPIs != src.GetCustInfoAPIs
                || HttpContentTypeGetCustomerInfo != src.HttpContentTypeGetCustomerInfo
                || HttpContentEncodingGetCustomerInfo != src.HttpContentEncodingGetCustomerInfo
                || UseProxyGetCustomerInfoAPI != src.UseProxyGetCustomerInfoAPI;
        }

        /// <summary>
        /// Copies only the API part, the same fields IsAPIChanged compares.
        /// </summary>
        public void CopyAPISetting(APIAndServerSetting src)
        {
            // The web server, HTTPS, FTP, proxy and master/slave fields of the target are left
            // untouched.
            CheckInAPIs = src.CheckInAPIs;
            NumOfImgSendToCheckInAPI = src.NumOfImgSendToCheckInAPI;
            MinConfidenceCheckInAPI = src.MinConfidenceCheckInAPI;
            MinConfidencePartsCheckInAPI = src.MinConfidencePartsCheckInAPI;
            SendCheckInIfDeteteced = src.SendCheckInIfDeteteced;
            TrySendCheckInIfFail = src.TrySendCheckInIfFail;
            SendCheckInImageBase64 = src.SendCheckInImageBase64;
            HttpContentTypeCheckIn = src.HttpContentTypeCheckIn;
            HttpContentEncodingCheckIn = src.HttpContentEncodingCheckIn;
            UseProxySendCheckInAPI = src.UseProxySendCheckInAPI;
            CheckOutAPIs = src.CheckOutAPIs;
            NumOfImgSendToCheckOutAPI = src.NumOfImgSendToCheckOutAPI;
            MinConfidenceCheckOutAPI = src.MinConfidenceCheckOutAPI;
            MinConfidencePartsCheckOutAPI = src.MinConfidencePartsCheckOutAPI;
            SendCheckOutIfDeteteced = src.SendCheckOutIfDeteteced;
            TrySendCheckOutIfFail = src.TrySendCheckOutIfFail;
            SendCheckOutImageBase64 = src.SendCheckOutImageBase64;
            HttpContentTypeCheckOut = src.HttpContentTypeCheckOut;
            HttpContentEncodingCheckOut = src.HttpContentEncodingCheckOut;
            UseProxySendCheckOutAPI = src.UseProxySendCheckOutAPI;
            GetCustInfoAPIs = src.GetCustInfoAPIs;
            HttpContentTypeGetCustomerInfo = src.HttpContentTypeGetCustomerInfo;
            HttpContentEncodingGetCustomerInfo = src.HttpContentEncodingGetCustomerInfo;
            UseProxyGetCustomerInfoAPI = src.UseProxyGetCustomerInfoAPI;
        }

        /// <summary>
        /// obj must be an APIAndServerSetting: the as-cast gives null for anything else, and the
        /// first property read then throws NullReferenceException. The proxy fields are copied but
        /// _proxy is not cleared, so a cached proxy survives until ResetProxy.
        /// </summary>
        public void CopyFrom(object obj)
        {
            var src = obj as APIAndServerSetting;

            ActiveWebServer = src.ActiveWebServer;
            WebServerPort = src.WebServerPort;
            ActiveHttps = src.ActiveHttps;
            HttpsPort = src.HttpsPort;
            HttpsCertificateFile = src.HttpsCertificateFile;
            HttpsCertificatePassword = src.HttpsCertificatePassword;

            ActiveVirtualFTPServer = src.ActiveVirtualFTPServer;
            VirtualFTPServerPort = src.VirtualFTPServerPort;

            ProxyAddress = src.ProxyAddress;
            ProxyUsername = src.ProxyUsername;
            ProxyPassword = src.ProxyPassword;

            IsMaster = src.IsMaster;
            MasterWebAddress = src.MasterWebAddress;
            SlaveWebAddress = src.SlaveWebAddress;

            // The API fields come through CopyAPISetting, so a field added there is copied here as
            // well.
            CopyAPISetting(src);
        }

        /// <summary>
        /// Has the same cast precondition as CopyFrom and compares exactly the fields CopyFrom
        /// copies, so a.IsChanged(b) is false right after a.CopyFrom(b). A single difference, such
        /// as WebServerPort 8080 against 8081, makes it true. The cheap field checks run before the
        /// long IsAPIChanged list.
        /// </summary>
        public bool IsChanged(object obj)
        {
            var src = obj as APIAndServerSetting;

            return ActiveWebServer != src.ActiveWebServer
                || WebServerPort != src.WebServerPort
                || IsHttpsChanged(src)
                || ActiveVirtualFTPServer != src.ActiveVirtualFTPServer
                || VirtualFTPServerPort != src.VirtualFTPServerPort
                || IsChangeProxy(src)
                || IsMaster != src.IsMaster
                || MasterWebAddress != src.MasterWebAddress
                || SlaveWebAddress != src.SlaveWebAddress
                || IsAPIChanged(src);
        }
    }
}
