/*
 * Writes a complete answer with its Content-Length and closes the response in a finally block, so
 * every write ends the request even when it throws. Because of that, a handler calls at most one
 * writer per request. ReadBody, PathAfter and ContentTypeOf are small helpers the handlers use
 * around these writers.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.WebServer.Controlllers
{
    /// <summary>writes whole answers and closes them.</summary>
    internal static class ResponseWriter
    {
        public static void Json(HttpListenerContext context, int status, APIResponse response)
        {
            Text(context, status, "application/json; charset=utf-8", JsonConvert2.SerializeObject(response));
        }

        public static void Text(HttpListenerContext context, int status, string contentType, string text)
        {
            Bytes(context, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        public static void Bytes(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            var response = context.Response;
            try
            {
                response.StatusCode = status;
                response.ContentType = contentType;
                // Set before the first write, because HttpListener fixes the headers once output
                // starts.
                response.ContentLength64 = data.Length;
                response.OutputStream.Write(data, 0, data.Length);
            }
            finally
            {
                response.Close();
            }
        }

        public static void File(HttpListenerContext context, string path, string contentType)
        {
            var response = context.Response;
            try
            {
                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    response.StatusCode = 200;
                    response.ContentType = contentType;
                    response.ContentLength64 = file.Length;
                    // Marks the file as an attachment, so clients download it under its own file
                    // name.
                    response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(path) + "\"");
                    file.CopyTo(response.OutputStream);
                }
            }
            finally
            {
                response.Close();
            }
        }

        public static string ReadBody(HttpListenerRequest request)
        {
            if (!request.HasEntityBody)
            {
                return string.Empty;
            }

            // Falls back to UTF-8 when the request states no encoding.
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>the rest of the URL path after a route prefix, unescaped.</summary>
        public static string PathAfter(HttpListenerRequest request, string prefix)
        {
            var path = request.Url.AbsolutePath;
            // Math.Min makes a path shorter than the prefix give an empty string instead of
            // throwing. Example: prefix "/img/" with path "/img/a%20b.jpg" gives "a b.jpg".
            return Uri.UnescapeDataString(path.Substring(Math.Min(prefix.Length, path.Length)));
        }

        public static string ContentTypeOf(string path)
        {
            // The extension is compared in lowercase, and a missing or unknown extension gives
            // application/octet-stream.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".png":
                    return "image/png";
                case ".bmp":
                    return "image/bmp";
                case ".mp4":
                    return "video/mp4";
                case ".avi":
                    return "video/x-msvideo";
                default:
                    return "application/octet-stream";
            }
        }
    }
}
