/*
 * Holds one set of API-send settings for a video-analytics shape: the target list, HTTP content
 * type and encoding, whether to embed a Base64 image, a minimum confidence, and whether to send on
 * object enter or leave and through a proxy. The settings are filled from a shape or from the
 * global check-in settings, Back writes them onto a shape, and IsChanged compares two instances.
 */
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public class VaShapeSendApi
    {
        public string SendApiList { get; set; } = "";
        public HTTP_CONTENT_TYPE HttpContentType { get; set; }
        public HTTP_CONTENT_ENCODING HttpContentEncoding { get; set; }
        public bool SendBase64 { get; set; } = false;
        public bool SendIfDetected { get; set; }
        public int MinConf { get; set; } = 80;
        public bool SendWhenObjEnter { get; set; } = true;
        public bool SendWhenObjLeave { get; set; } = true;
        public bool UseProxy { get; set; } = true;
        /// <summary>
        /// A null shape keeps the property defaults: an empty list, MinConf 80, Base64 off, and
        /// enter, leave and proxy on.
        /// </summary>
        public VaShapeSendApi(VAShape vaShape)
        {
            if (vaShape == null)
            {
                return;
            }

            SendApiList = vaShape.SendApiList;
            // The shape stores type and encoding as ints; these casts keep the number, and Back
            // casts it back to int.
            HttpContentType = (HTTP_CONTENT_TYPE)vaShape.SendApiContentType;
            HttpContentEncoding = (HTTP_CONTENT_ENCODING)vaShape.SendApiContentEncoding;
            SendBase64 = vaShape.SendApiBase64Img;
            MinConf = vaShape.SendApiMinConf;
            SendWhenObjEnter = vaShape.SendApiWhenObjEnter;
            SendWhenObjLeave = vaShape.SendApiWhenObjLeave;
            UseProxy = vaShape.UseProxy;
        }
        public VaShapeSendApi(APIAndServerSetting apiSetting) {
            SendApiList = apiSetting.CheckInAPIs;
            HttpContentType = apiSetting.HttpContentTypeCheckIn;
            HttpContentEncoding = apiSetting.HttpContentEncodingCheckIn;
            SendBase64 = apiSetting.SendCheckInImageBase64;
            MinConf = apiSetting.MinConfidenceCheckInAPI;
            // Enter takes the check-in flag and leave takes the check-out flag.
            SendWhenObjEnter = apiSetting.SendCheckInIfDeteteced;
            SendWhenObjLeave = apiSetting.SendCheckOutIfDeteteced;
            UseProxy = apiSetting.UseProxySendCheckInAPI;
        }
        public VaShapeSendApi() {
        }
        public void Back(VAShape vaShape)
        {
            vaShape.SendApiList = SendApiList;
            vaShape.SendApiContentType = (int)HttpContentType;
            vaShape.SendApiContentEncoding = (int)HttpContentEncoding;
            vaShape.SendApiBase64Img = SendBase64;
            vaShape.SendApiMinConf = MinConf;
            vaShape.SendApiWhenObjEnter = SendWhenObjEnter;
            vaShape.SendApiWhenObjLeave = SendWhenObjLeave;
            vaShape.UseProxy = UseProxy;
        }
        /// <summary>
        /// True if any of the eight fields Back writes differs; SendApiList uses ordinal string
        /// equality, so a case change or null against "" counts as changed.
        /// </summary>
        public bool IsChanged(VaShapeSendApi src){
            return src.HttpContentEncoding != HttpContentEncoding
                ||  src.HttpContentType     != HttpContentType
                ||  src.SendApiList         != SendApiList
                ||  src.SendBase64          != SendBase64
                ||  src.MinConf             != MinConf
                ||  src.SendWhenObjEnter    != SendWhenObjEnter
                ||  src.SendWhenObjLeave    != SendWhenObjLeave
                ||  src.UseProxy            != UseProxy;
        }
    }
}
