/*
 * Builds an HTML status page. The camera list comes from the host callback, and each camera's live
 * state comes from GlobalProvider.cameraProvider. Table rows go into their own builder so the
 * connected count can be summed during the loop and printed in the summary line, which comes
 * before the table.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.WebServer.Controlllers
{
    /// <summary>/dashboard: a plain page with the cameras and their live state.</summary>
    internal static class DashboardController
    {
        public static void Handle(HttpListenerContext context, Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback, DateTime startedAt)
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Dashboard</title>")
                .Append("<style>body{font-family:sans-serif}td,th{border:1px solid #999;padding:4px 8px}table{border-collapse:collapse}</style>")
                .Append("</head><body><h1>Dashboard</h1>");
            // Formatted as the DateTime is passed in, with no conversion of time zone.
            html.Append("<p>Server running since ").Append(Encode(startedAt.ToString("yyyy-MM-dd HH:mm:ss"))).Append("</p>");

            var provider = GlobalProvider.cameraProvider;
            int connected = 0;
            var rows = new StringBuilder();
            var cameras = CameraList(callback);
            foreach (var camera in cameras)
            {
                // A camera without an Id is shown and queried as Id 0.
                int id = camera.Value<int?>("Id") ?? 0;
                bool isConnected = provider.GetIsConnected(id);
                connected += isConnected ? 1 : 0;
                var resolution = provider.GetResolution(id);
                // Only the camera name is HTML-encoded. The other cells are numbers or fixed
                // words.
                rows.Append("<tr><td>").Append(id)
                    .Append("</td><td>").Append(Encode(camera.Value<string>("CameraName")))
                    .Append("</td><td>").Append(isConnected ? "connected" : "not connected")
                    .Append("</td><td>").Append(provider.GetIsPlaying(id) ? "yes" : "no")
                    .Append("</td><td>").Append(resolution == null ? "" : resolution.Width + "x" + resolution.Height)
                    .Append("</td></tr>");
            }

            // Written after the loop, because the connected total is known only then.
            html.Append("<p>Cameras: ").Append(cameras.Count)
                .Append(", connected: ").Append(connected)
                .Append(", reading plates: ").Append(provider.GetTotalCameraEnableDetectPlate())
                .Append(", exports running: ").Append(ExportPBVideoController.Instance.RunningCount)
                .Append("</p>");
            html.Append("<table><tr><th>Id</th><th>Camera</th><th>Connection</th><th>Playing</th><th>Resolution</th></tr>")
                .Append(rows).Append("</table></body></html>");
            ResponseWriter.Text(context, 200, "text/html; charset=utf-8", html.ToString());
        }

        /// <summary>the cameras as the desktop lists them for other instances (the Key of its answer).</summary>
        private static JArray CameraList(Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback)
        {
            // A failed, null or empty answer gives an empty table instead of an error page.
            var response = callback(WRAPPER_MESSAGE_ENUM.GET_CONFIG_CAMERAS, null);
            if (response == null || !response.success || response.message == null)
            {
                return new JArray();
            }

            // The message is serialized and parsed again to reach its "Key" property, whatever its
            // runtime type. A Key that is missing or not an array gives an empty list.
            var cameras = JToken.Parse(JsonConvert2.SerializeObject(response.message))["Key"] as JArray;
            return cameras ?? new JArray();
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text ?? string.Empty);
        }
    }
}
