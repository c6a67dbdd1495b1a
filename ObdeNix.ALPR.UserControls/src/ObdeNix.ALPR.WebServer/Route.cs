using System;
using System.Linq;
using ObdeNix.ALPR.WebServer.Controlllers;
using ObdeNix.ALPR.WebServer.Helpers;

namespace ObdeNix.ALPR.WebServer
{
    /// <summary>the addresses under which the running server serves a stored image or video.</summary>
    public static class Route
    {
        public static string GetImageRouteUrl(string img)
        {
            return BuildUrl(FileController.ImagePrefix, WebServerHelper.GetShortLocalImagePath(img));
        }

        public static string GetVideoRouteUrl(string videoUrl)
        {
            return BuildUrl(FileController.VideoPrefix, WebServerHelper.GetShortLocalVideoPath(videoUrl));
        }

        /// <summary>empty when the path is empty or the server is not running.</summary>
        private static string BuildUrl(string prefix, string shortPath)
        {
            var address = MyHttpServer.Instance.GetWebServerAddress();
            if (string.IsNullOrEmpty(shortPath) || string.IsNullOrEmpty(address))
            {
                return string.Empty;
            }

            var escaped = string.Join("/", shortPath.Split('/').Select(Uri.EscapeDataString));
            return address + prefix + escaped;
        }
    }
}
