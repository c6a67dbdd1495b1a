using System.Net;
using ObdeNix.ALPR.WebServer.Helpers;

namespace ObdeNix.ALPR.WebServer.Controlllers
{
    /// <summary>
    /// The routes Route builds: /images/&lt;short path&gt; and /videos/&lt;short path&gt; serve a
    /// stored image or video of the program's data folders.
    /// </summary>
    internal static class FileController
    {
        public const string ImagePrefix = "/images/";
        public const string VideoPrefix = "/videos/";

        public static void Handle(HttpListenerContext context, string prefix)
        {
            var path = WebServerHelper.GetAbsoluteFilePath(ResponseWriter.PathAfter(context.Request, prefix));
            var contentType = ResponseWriter.ContentTypeOf(path ?? string.Empty);
            bool wanted = prefix == ImagePrefix ? contentType.StartsWith("image/") : contentType.StartsWith("video/");
            if (!wanted || !WebServerHelper.IsServableDataFile(path))
            {
                ResponseWriter.Text(context, 404, "text/plain; charset=utf-8", "Not found");
                return;
            }

            ResponseWriter.File(context, path, contentType);
        }
    }
}
