/*
 * Talks to an ObdeNix access-control unit over its HTTP API. TestConnect asks the unit for its
 * device information and copies the serial number and model into the device model. Authenticated
 * requests first obtain a bearer token through GetAccessToken, which logs in once and caches the
 * token on the device model. Raw HTTP results are normalised into ApiResponse objects by
 * GetAPIResponse, and ValidResponse turns an expired-token reply into a localized exception.
 * Executing parking actions is not supported by this controller.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.API;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class ObdeNixAccessControlController : IDeviceController
    {
        /// <summary>
        /// Shape of the login reply; only access_token is read.
        /// </summary>
        private class TokenResponse
        {
            public string access_token { get; set; }
            public string user_id { get; set; }
        }
        /// <summary>
        /// Shape of the device-information reply; only no and model are copied onto the device.
        /// </summary>
        private class DeviceInfo
        {
            public string version { get; set; }
            public string model { get; set; }
            public string no { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Holds the device set by SetDevice. TestConnect and GetAccessToken write serial number,
        /// model and token back into it.
        /// </summary>
        private AccessControlModel _device;

        public void SetDevice(IDevice device)
        {
            _device = device as AccessControlModel;
        }

        public Task<bool> TestConnect()
        {
            return Task.Run(async () =>
            {
                // Authenticated GET. Missing credentials or an expired token surface as exceptions
                // from the awaited call, and these fault the returned task.
                var response = await SendGetRequest("/scan/infor", true, 10000);
                if (response.status == WebExceptionStatus.Success)
                {
                    // On success the reply's detail field holds the device information JSON. Any
                    // non-success status, such as a timeout or a send failure, simply yields
                    // false.
                    return ParseDeviceInfo(response.detail);
                }
                else
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// Always returns true once deserialization works. A detail that is not valid JSON throws
        /// from here instead.
        /// </summary>
        private bool ParseDeviceInfo(object detail)
        {
            var di = JsonConvert.DeserializeObject<DeviceInfo>(detail.ToString());
            _device.SerialNumber = di.no;
            _device.Model = di.model;
            return true;
        }

        #region Get Token
        private string GetAddress(string url)
        {
            var scheme = _device.SSL ? "https" : "http";
            return string.Format("{0}://{1}:{2}{3}", scheme, _device.Address, _device.Port, url);
        }

        /// <summary>
        /// Posts the credentials to /login without an auth header and normalises the result through
        /// GetAPIResponse.
        /// </summary>
        private ApiResponse GetToken(object body)
        {
            var result = HttpController.SendPostRequest(GetAddress("/login"), body, null, 5000, false, 
                null, null, false, HTTP_AUTH_TYPE.HTTP_AUTH_NONE, true);
            return GetAPIResponse(result);
        }

        /// <summary>
        /// Returns either a token or, when login fails, the error text in its place. SendGetRequest
        /// tells the two apart.
        /// </summary>
        private Task<string> GetAccessToken()
        {
            return Task.Run<string>(() =>
            {
                // A cached token is reused, so login happens only once per device model until
                // Token is cleared.
                if (!string.IsNullOrWhiteSpace(_device.Token))
                    return _device.Token;

                // Credentials are checked before any network call, and a localized message is
                // thrown when one of them is missing.
                if (string.IsNullOrWhiteSpace(_device.UserName))
                    throw new Exception(StringResources.Find("PLEASE_ENTER_USERNAME"));

                if (string.IsNullOrWhiteSpace(_device.Password))
                    throw new Exception(StringResources.Find("PLEASE_ENTER_PASSWORD"));

                var body = new { username = _device.UserName, password = _device.Password };
                var response = GetToken(body);
                // A failed login returns the error detail as if it were the token, and the caller
                // rejects it by its prefix.
                if (response.status != WebExceptionStatus.Success)
                {
                    return response.detail.ToString();
                }

                var obj = JsonConvert.DeserializeObject<TokenResponse>(response.detail.ToString());
                // Caching the token on the device lets later requests skip the login.
                _device.Token = obj.access_token;
                return obj.access_token;
            });
        }
        #endregion

        #region Send requrest
        /// <summary>
        /// Leaves successful or detail-less responses untouched. Only an error whose detail
        /// mentions an expired token is turned into a localized login-required exception.
        /// </summary>
        private ApiResponse ValidResponse(ApiResponse response)
        {
            if (response.status != WebExceptionStatus.Success)
            {
                if (response.detail == null) return response;

                if (response.detail.ToString().Contains("Token has expired"))
                {
                    response.detail = StringResources.Find("LOGIN_REQUIRED");
                    throw new Exception(response.detail.ToString());
                }
            }

            return response;
        }

        /// <summary>
        /// Runs the request on a worker task. With auth on, a token is fetched first and sent with
        /// the GET. With auth off, the GET goes out without one.
        /// </summary>
        private Task<ApiResponse> SendGetRequest(string url, bool auth = true, int timeOut = 10000)
        {
            return Task.Run(async () =>
            {
                if (auth)
                {
                    string token = await GetAccessToken();
                    // An error message returned in place of a token does not start with this
                    // prefix. It is passed back as an UnknownError response instead of being sent
                    // as a credential.
                    if (!token.StartsWith("eyJ"))
                    {
                        return new ApiResponse()
                        {
                            status = WebExceptionStatus.UnknownError,
                            detail = token
                        };
                    }
                    var response = GetAPIResponse(HttpController.SendGetRequest(GetAddress(url), null, token, 
                        timeOut, null, null, true));
                    return this.ValidResponse(response);
                }
                else
                {
                    return GetAPIResponse(HttpController.SendGetRequest(GetAddress(url), null, null, timeOut, 
                        null, null, true));
                }
            });
        }

        /// <summary>
        /// Maps the HTTP helper's result onto an ApiResponse. Any non-REST_SUCCESS code becomes
        /// SendFailure, Timeout or UnknownError, with the raw data as detail. A success is parsed
        /// as ApiResponse JSON and marked Success.
        /// </summary>
        private ApiResponse GetAPIResponse(FQResult result)
        {
            try
            {
                if (result.Result != RESULT_ENUM.REST_SUCCESS)
                {
                    ApiResponse error = new ApiResponse();
                    switch (result.Result)
                    {
                        case RESULT_ENUM.SEND_FAILURE:
                            error.status = WebExceptionStatus.SendFailure;
                            break;
                        case RESULT_ENUM.TIMEOUT:
                            error.status = WebExceptionStatus.Timeout;
                            break;
                        default:
                            error.status = WebExceptionStatus.UnknownError;
                            break;
                    }

                    error.detail = result.Data; // detail is error
                    return error;
                }

                ApiResponse response = JsonConvert.DeserializeObject<ApiResponse>(result.Data.ToString());
                response.status = WebExceptionStatus.Success;
                return response;
            }
            catch (Exception ex)
            {
                return new ApiResponse()
                {
                    status = WebExceptionStatus.UnknownError,
                    detail = ex.Message
                };
            }
        }
        #endregion

        /// <summary>
        /// This controller accepts no parking actions and always answers with a "NO SUPPORT"
        /// status.
        /// </summary>
        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            return new ExecuteActionStatus("NO SUPPORT");
        }
    }
}
