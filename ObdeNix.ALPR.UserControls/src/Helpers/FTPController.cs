using System;
using System.IO;
using System.Net;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    /// <summary>
    /// Uploads files to the FTP server of the storage setting, with FtpWebRequest.
    /// </summary>
    public class FTPController
    {
        private const int requestTimeOut = 15000;

        private readonly object _lockCS = new object();
        private string _username;
        private string _password;
        private string _baseUrl;

        /// <summary>
        /// Sets the server; an address without a scheme gets "ftp://".
        /// </summary>
        public void Init(string username, string password, string address, int port)
        {
            var host = (address ?? string.Empty).Trim().TrimEnd('/');
            if (host.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
            {
                host = host.Substring("ftp://".Length);
            }

            lock (_lockCS)
            {
                _username = username;
                _password = password;
                _baseUrl = "ftp://" + host + ":" + port;
            }
        }

        /// <summary>
        /// Uploads the file into directory (made when missing, level by level) as fileName and
        /// returns its ftp url. A relative local path is taken from the program's folder. Throws
        /// when the upload fails or Init was not called.
        /// </summary>
        public string UploadFile(string localPath, string directory, string fileName)
        {
            string baseUrl;
            NetworkCredential credential;
            lock (_lockCS)
            {
                if (_baseUrl == null)
                {
                    throw new InvalidOperationException("FTP is not initialized");
                }
                baseUrl = _baseUrl;
                credential = new NetworkCredential(_username, _password);
            }

            var dirUrl = baseUrl;
            foreach (var part in (directory ?? string.Empty).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                dirUrl += "/" + Uri.EscapeDataString(part);
                MakeDirectory(dirUrl, credential);
            }

            var fileUrl = dirUrl + "/" + Uri.EscapeDataString(fileName);
            var sourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, localPath);

            var request = (FtpWebRequest)WebRequest.Create(fileUrl);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = credential;
            request.UseBinary = true;
            request.Timeout = requestTimeOut;
            using (var source = File.OpenRead(sourcePath))
            using (var target = request.GetRequestStream())
            {
                source.CopyTo(target);
            }
            using (request.GetResponse())
            {
            }

            return fileUrl;
        }

        /// <summary>
        /// A directory that already exists makes the server refuse; that is not an error here.
        /// </summary>
        private void MakeDirectory(string dirUrl, NetworkCredential credential)
        {
            try
            {
                var request = (FtpWebRequest)WebRequest.Create(dirUrl);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.Credentials = credential;
                request.Timeout = requestTimeOut;
                using (request.GetResponse())
                {
                }
            }
            catch (WebException ex) when (ex.Response is FtpWebResponse response && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
            }
        }

        #region Singleton

        private static FTPController _instance;

        public static FTPController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FTPController();
                }
                return _instance;
            }
        }

        #endregion
    }
}
