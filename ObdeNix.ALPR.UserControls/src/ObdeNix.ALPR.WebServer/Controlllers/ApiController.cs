/*
 * Serves every /api/ request from other instances. It refuses anything but POST, parses the JSON
 * body, and checks the credentials it carries. It then maps the lowercased path to a
 * WRAPPER_MESSAGE_ENUM for the host callback, or to ExportPBVideoController, and writes the answer
 * through ResponseWriter. The callback receives its argument in one of several shapes: the query
 * as a JSON string, the body without credentials as a JSON string, a single query value, a dynamic
 * object, or null. start-stream-log is handled before the switch because, on success, its response
 * stays open. Every other path writes exactly one answer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.ALPR.WebServer.Models;
using ObdeNix.ALPR.WebServer.Playback.Contracts;
using ObdeNix.ALPR.WebServer.Playback.Plugins;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.WebServer.Controlllers
{
    /// <summary>
    /// The /api/ routes that other instances of the program call. Every call is a POST whose
    /// body carries the user name and password (encrypted with Crypt); parameters come in the
    /// query string, except for the routes that post their own body. The answer is the JSON of
    /// the APIResponse.
    /// </summary>
    internal static class ApiController
    {
        /// <summary>
        /// DateParseHandling.None keeps date-like strings as plain strings, so WithoutCredentials
        /// passes them on exactly as posted instead of reformatting them as dates.
        /// </summary>
        private static readonly JsonSerializerSettings RawBody = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static void Handle(HttpListenerContext context, Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback)
        {
            var request = context.Request;
            // Checked before the body is read.
            if (request.HttpMethod != "POST")
            {
                ResponseWriter.Json(context, 405, new APIResponse(false, "POST only"));
                return;
            }

            // ParseBody gives null for a missing, blank or malformed body, and that null is what
            // FromBody receives.
            var body = ParseBody(ResponseWriter.ReadBody(request));
            if (!IsKnownUser(ApiCredentials.FromBody(body)))
            {
                ResponseWriter.Json(context, 401, new APIResponse(false, "Invalid username or password"));
                return;
            }

            // Example: "/API/Cameras/" becomes "/api/cameras". AbsolutePath excludes the query
            // string.
            var route = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            // Handled outside the switch because a successful start hands the response to the
            // stream and must not be followed by the common 200 write.
            if (route == "/api/start-stream-log")
            {
                StartStreamLog(context, callback);
                return;
            }

            var query = request.QueryString;
            APIResponse response;
            switch (route)
            {
                case "/api/cameras":
                    response = callback(WRAPPER_MESSAGE_ENUM.GET_CONFIG_CAMERAS, null);
                    break;
                case "/api/record-datas":
                    response = callback(WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERAS, QueryAsJson(query));
                    break;
                case "/api/day-records":
                    response = callback(WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERA_BY_DAY, QueryAsJson(query));
                    break;
                case "/api/bookmarks":
                    response = callback(WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERA_BOOKMARKS, null);
                    break;
                case "/api/save-bookmark":
                    response = callback(WRAPPER_MESSAGE_ENUM.SAVE_RECORD_CAMERA_BOOKMARK, WithoutCredentials(body));
                    break;
                case "/api/delete-bookmark":
                    response = callback(WRAPPER_MESSAGE_ENUM.DELETE_RECORD_CAMERA_BOOKMARK, QueryAsJson(query));
                    break;
                case "/api/start-export-video":
                    // The export id is read from the posted body, and the same body, without the
                    // credentials, goes to the export.
                    response = ExportPBVideoController.Instance.StartExport(callback, body?.Value<string>("ExportId"), WithoutCredentials(body));
                    break;
                case "/api/export-video-process":
                    response = ExportPBVideoController.Instance.GetExportVideoProcess(query["exportId"]);
                    break;
                case "/api/cancel-export-video":
                    response = ExportPBVideoController.Instance.CancelExport(callback, query["exportId"]);
                    break;
                case "/api/recognition":
                    // The recognition body is turned into an ExpandoObject, so this callback gets
                    // a dynamic object instead of a JSON string.
                    response = callback(WRAPPER_MESSAGE_ENUM.RECOGNISOTION, JsonConvert.DeserializeObject<ExpandoObject>(WithoutCredentials(body), new ExpandoObjectConverter()));
                    break;
                case "/api/app-ready":
                    response = callback(WRAPPER_MESSAGE_ENUM.GET_APP_READY, null);
                    break;
                case "/api/master-setting":
                    response = callback(WRAPPER_MESSAGE_ENUM.GET_MASTER_SETTING, null);
                    break;
                case "/api/stop-stream-log":
                    response = callback(WRAPPER_MESSAGE_ENUM.STOP_STREAM_LOG, query["id"]);
                    break;
                // Reached only after authentication, so a caller without valid credentials gets
                // 401 for any path, known or not.
                default:
                    ResponseWriter.Json(context, 404, new APIResponse(false, "Not found"));
                    return;
            }

            // A null answer from the callback is sent as a default APIResponse with status 200.
            ResponseWriter.Json(context, 200, response ?? new APIResponse());
        }

        /// <summary>
        /// On success the response stays open as the log stream, owned by the StreamLogService
        /// from then on; otherwise the APIResponse is the answer.
        /// </summary>
        private static void StartStreamLog(HttpListenerContext context, Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback)
        {
            var streamLog = new StreamLogContext(context.Response);
            var response = callback(WRAPPER_MESSAGE_ENUM.START_STREAM_LOG, streamLog);
            // On failure the answer is written only while the stream context is not closed, so the
            // response is not written twice.
            if (response == null || !response.success)
            {
                if (!streamLog.IsClosed)
                {
                    ResponseWriter.Json(context, 200, response ?? new APIResponse(false, "Start stream log fail"));
                }
            }
        }

        /// <summary>the posted names are decrypted and checked against the program's users.</summary>
        private static bool IsKnownUser(ApiCredentials credentials)
        {
            var accounts = PluginLocator.Resolve<IPlaybackAccounts>();
            // Refuses when no accounts plugin is registered or no user name was posted.
            if (accounts == null || string.IsNullOrEmpty(credentials.username))
            {
                return false;
            }

            try
            {
                var username = Crypt.Decrypt(credentials.username);
                // A null or empty password is passed on without decrypting it.
                var password = string.IsNullOrEmpty(credentials.password) ? credentials.password : Crypt.Decrypt(credentials.password);
                // Any non-null result from Authenticate counts as a known user.
                return accounts.Authenticate(username, password) != null;
            }
            catch (Exception)
            {
                // text that does not decrypt is a refusal like a wrong password
                return false;
            }
        }

        private static JObject ParseBody(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<JObject>(text, RawBody);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>the posted body as the desktop handler reads it: without the credentials.</summary>
        private static string WithoutCredentials(JObject body)
        {
            if (body == null)
            {
                return "{}";
            }

            // Works on a deep copy, so removing the credentials leaves body unchanged for the
            // other reads of the same request.
            var copy = (JObject)body.DeepClone();
            copy.Remove("username");
            copy.Remove("password");
            return copy.ToString(Formatting.None);
        }

        /// <summary>the query parameters as a JSON object of strings, e.g. {"camId":"1","year":"2024"}.</summary>
        private static string QueryAsJson(NameValueCollection query)
        {
            var values = new Dictionary<string, string>();
            foreach (string key in query.AllKeys)
            {
                // A query item without a name, such as a bare ?x, has a null key and is dropped.
                if (key != null)
                {
                    // A repeated key yields its values joined by commas, e.g. ?id=1&id=2 gives
                    // "1,2".
                    values[key] = query[key];
                }
            }

            return JsonConvert.SerializeObject(values);
        }
    }
}
