using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// The face-recognition server (App.config "FaceRecognitionServerUrl") that keeps the faces of
    /// each subject and crops faces out of pictures, and the customer server
    /// ("CustomerInfoApiUrl") that the customer codes come from.
    /// </summary>
    public class FaceRecognitionService
    {
        private const int requestTimeOut = 15000;

        private readonly string _serverUrl;

        public BranozaApi BranozaServerApi { get; }

        public FaceRecognitionService()
        {
            _serverUrl = (ConfigurationManager.AppSettings["FaceRecognitionServerUrl"] ?? string.Empty).TrimEnd('/');
            BranozaServerApi = new BranozaApi((ConfigurationManager.AppSettings["CustomerInfoApiUrl"] ?? string.Empty).TrimEnd('/'));
        }

        /// <summary>
        /// The ids of the faces the server keeps for the subject; empty when there are none or the
        /// server cannot be reached.
        /// </summary>
        public Task<List<string>> GetSubjectFacesAsync(string subjectId)
        {
            return Task.Run(() =>
            {
                var faces = new List<string>();
                if (string.IsNullOrEmpty(_serverUrl) || string.IsNullOrEmpty(subjectId))
                {
                    return faces;
                }

                var result = HttpController.SendGetRequest(_serverUrl + "/subjects/" + HttpUtility.UrlEncode(subjectId) + "/faces", null, null, requestTimeOut);
                if (result.Result != RESULT_ENUM.SUCCESS)
                {
                    Global.WriteLog("Get subject faces fail: " + result.Data);
                    return faces;
                }

                foreach (var face in JArray.Parse(result.Data.ToString()))
                {
                    faces.Add(face.ToString());
                }
                return faces;
            });
        }

        /// <summary>
        /// Downloads a face image kept by the server; null when it cannot be had.
        /// </summary>
        public Image LoadFaceImage(string faceId)
        {
            if (string.IsNullOrEmpty(_serverUrl))
            {
                return null;
            }

            try
            {
                var request = WebRequest.Create(_serverUrl + "/faces/" + HttpUtility.UrlEncode(faceId));
                request.Timeout = requestTimeOut;
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    memory.Position = 0;
                    using (var image = Image.FromStream(memory))
                    {
                        return new Bitmap(image);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes a face the server keeps; false when it could not.
        /// </summary>
        public bool DeleteFace(string faceId)
        {
            if (string.IsNullOrEmpty(_serverUrl))
            {
                return false;
            }
            var result = HttpController.SendPostRequest(_serverUrl + "/faces/" + HttpUtility.UrlEncode(faceId) + "/delete", new { }, null, requestTimeOut);
            if (result.Result != RESULT_ENUM.SUCCESS)
            {
                Global.WriteLog("Delete face fail: " + result.Data);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Registers one more face image for the subject; false when it could not.
        /// </summary>
        public bool AddSubjectFace(string subjectId, string subjectName, byte[] imageData)
        {
            if (string.IsNullOrEmpty(_serverUrl) || imageData == null)
            {
                return false;
            }
            var result = HttpController.SendPostRequest(_serverUrl + "/subjects/" + HttpUtility.UrlEncode(subjectId) + "/faces", new { name = subjectName, imgData = Convert.ToBase64String(imageData) }, null, requestTimeOut);
            if (result.Result != RESULT_ENUM.SUCCESS)
            {
                Global.WriteLog("Add subject face fail: " + result.Data);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The faces found in the picture, as the server's JSON list of base64 images; null when
        /// none was found or the server cannot be reached.
        /// </summary>
        public string CropFace(byte[] imageData)
        {
            if (string.IsNullOrEmpty(_serverUrl) || imageData == null)
            {
                return null;
            }

            var result = HttpController.SendPostRequest(_serverUrl + "/crop-face", new { imgData = Convert.ToBase64String(imageData) }, null, requestTimeOut);
            if (result.Result != RESULT_ENUM.SUCCESS)
            {
                Global.WriteLog("Crop face fail: " + result.Data);
                return null;
            }

            var faces = JArray.Parse(result.Data.ToString());
            return faces.Count == 0 ? null : faces.ToString();
        }

        /// <summary>
        /// The customer server.
        /// </summary>
        public class BranozaApi
        {
            private readonly string _apiUrl;

            public BranozaApi(string apiUrl)
            {
                _apiUrl = apiUrl;
            }

            public bool HasAPIUrl
            {
                get
                {
                    return !string.IsNullOrEmpty(_apiUrl);
                }
            }

            /// <summary>
            /// Customers whose code or name holds the key; empty when there is no server or it
            /// fails.
            /// </summary>
            public List<BranozaCustomerInfoModel> SearchCustomer(string key)
            {
                var customers = new List<BranozaCustomerInfoModel>();
                if (!HasAPIUrl)
                {
                    return customers;
                }

                var result = HttpController.SendGetRequest(_apiUrl + "/customers", new { key = key ?? string.Empty }, null, requestTimeOut);
                if (result.Result != RESULT_ENUM.SUCCESS)
                {
                    Global.WriteLog("Search customer fail: " + result.Data);
                    return customers;
                }

                return JArray.Parse(result.Data.ToString()).ToObject<List<BranozaCustomerInfoModel>>();
            }
        }

        #region Singleton

        private static FaceRecognitionService _instance;

        public static FaceRecognitionService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FaceRecognitionService();
                }
                return _instance;
            }
        }

        #endregion
    }
}
