using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace ObdeNix.ALPR.WebServer.Helpers
{
    /// <summary>
    /// Converts between absolute file paths and the short paths that records store, the APIs send
    /// and URLs such as /download-video/&lt;short path&gt; carry. A file below the application
    /// folder gets a path relative to it; any other file keeps its absolute path. Short paths use
    /// '/' between their parts.
    /// </summary>
    public static class WebServerHelper
    {
        private const string DataRootDirName = "ObdeNix_ALPR_Data";

        private static readonly Regex DriveRoot = new Regex(@"^[A-Za-z]:[\\/]");

        public static string BaseDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>&lt;partition&gt;\ObdeNix_ALPR_Data, e.g. "D:" gives D:\ObdeNix_ALPR_Data.</summary>
        public static string GetStorageLocalDataRootDir(string partition)
        {
            return Path.Combine(partition.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, DataRootDirName);
        }

        public static string GetShortLocalImagePath(string absolutePath)
        {
            return ToShortPath(absolutePath);
        }

        public static string GetShortLocalVideoPath(string absolutePath)
        {
            return ToShortPath(absolutePath);
        }

        /// <summary>
        /// The path of an uploaded file on the FTP server: an ftp:// address loses its scheme and
        /// host, e.g. ftp://host:21/Snapshot/2024-01-02/1/a.jpg gives Snapshot/2024-01-02/1/a.jpg.
        /// </summary>
        public static string GetShortFTPImagePath(string ftpPath)
        {
            if (string.IsNullOrEmpty(ftpPath))
            {
                return ftpPath;
            }

            Uri uri;
            if (Uri.TryCreate(ftpPath, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeFtp)
            {
                return Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            }

            return ftpPath.Replace('\\', '/');
        }

        /// <summary>
        /// The inverse of the short-path conversions: a relative short path is taken from the
        /// application folder, an absolute one only gets this system's separators.
        /// </summary>
        public static string GetAbsoluteFilePath(string shortPath)
        {
            if (string.IsNullOrEmpty(shortPath))
            {
                return shortPath;
            }

            var path = shortPath.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
            if (IsAbsolute(shortPath))
            {
                return path;
            }

            return Path.Combine(BaseDirectory, path);
        }

        /// <summary>
        /// Loads the image into memory, so the file stays free for deletion; null when the path is
        /// empty or the file does not exist.
        /// </summary>
        public static Image LoadLocalImageFromRelativePath(string relativePath, out string absolutePath)
        {
            absolutePath = GetAbsoluteFilePath(relativePath);
            if (string.IsNullOrEmpty(absolutePath) || !File.Exists(absolutePath))
            {
                return null;
            }

            using (var stream = new MemoryStream(File.ReadAllBytes(absolutePath)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>whether a file may be served by path: it lies below the application folder or below a data root.</summary>
        internal static bool IsServableDataFile(string absolutePath)
        {
            if (string.IsNullOrEmpty(absolutePath) || !File.Exists(absolutePath))
            {
                return false;
            }

            var full = Path.GetFullPath(absolutePath);
            if (full.StartsWith(Path.GetFullPath(BaseDirectory), PathComparison))
            {
                return true;
            }

            var marker = Path.DirectorySeparatorChar + DataRootDirName + Path.DirectorySeparatorChar;
            return full.IndexOf(marker, PathComparison) >= 0;
        }

        private static string ToShortPath(string absolutePath)
        {
            if (string.IsNullOrEmpty(absolutePath) || !IsAbsolute(absolutePath))
            {
                return absolutePath?.Replace('\\', '/');
            }

            var baseDir = BaseDirectory;
            if (absolutePath.StartsWith(baseDir, PathComparison))
            {
                return absolutePath.Substring(baseDir.Length).TrimStart('\\', '/').Replace('\\', '/');
            }

            return absolutePath.Replace('\\', '/');
        }

        private static bool IsAbsolute(string path)
        {
            return DriveRoot.IsMatch(path) || path.StartsWith("/") || path.StartsWith("\\");
        }

        private static StringComparison PathComparison
        {
            get { return Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal; }
        }
    }
}
