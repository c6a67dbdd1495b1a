/*
 * Ensures a library folder next to the program holds a server program and a version file,
 * downloading and unpacking a zip from a configured address when either is missing. It also maps
 * behaviour codes to their labels. The check, download and extraction all run inside one lock per
 * instance, so two callers cannot download or extract at once. If the first caller succeeded, the
 * second finds the files present and returns true without downloading.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing
{
    /// <summary>
    /// The advanced image-processing library: the img_processing_cpu folder beside the program,
    /// complete when it holds the server program and the version file. A missing library is
    /// downloaded as a zip from App.config "AdvancedImageProcessingLibUrl".
    /// </summary>
    public class ImageProcessingViewModel
    {
        private const string libFolderName = "img_processing_cpu";
        private const string serverFileName = "ObdeNix.LPR.Server.exe";
        private const string versionFileName = "v6.txt";

        private readonly object _lockCS = new object();

        public bool DownloadAdvanceImageProcessingLib(int cameraId)
        {
            // The int overload only converts the id to text for the log and delegates to the
            // string overload.
            return DownloadAdvanceImageProcessingLib(cameraId.ToString());
        }

        /// <summary>
        /// True when the library is there, already or after the download. cameraId only names the
        /// camera in the log.
        /// </summary>
        public bool DownloadAdvanceImageProcessingLib(string cameraId)
        {
            // BaseDirectory is the program's own folder, not the working directory, so the path
            // does not depend on where the program was started from.
            var libPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, libFolderName);
            lock (_lockCS)
            {
                if (File.Exists(Path.Combine(libPath, serverFileName)) && File.Exists(Path.Combine(libPath, versionFileName)))
                {
                    return true;
                }

                var url = ConfigurationManager.AppSettings["AdvancedImageProcessingLibUrl"];
                if (string.IsNullOrWhiteSpace(url))
                {
                    Global.WriteLog("Advanced image processing library missing, no download url set (camera " + cameraId + ")");
                    return false;
                }

                // A fresh GUID in N format gives each call its own temp file name, so an existing
                // file is not reused.
                var zipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
                try
                {
                    Global.WriteLog("Download advanced image processing library for camera " + cameraId);
                    using (var client = new WebClient())
                    {
                        client.DownloadFile(url, zipPath);
                    }

                    Directory.CreateDirectory(libPath);
                    using (var archive = ZipFile.OpenRead(zipPath))
                    {
                        foreach (var entry in archive.Entries)
                        {
                            // GetFullPath resolves any ".." segments in the entry name. An entry
                            // whose resolved path does not begin with the folder's full path is
                            // skipped and not written.
                            var target = Path.GetFullPath(Path.Combine(libPath, entry.FullName));
                            if (!target.StartsWith(Path.GetFullPath(libPath), StringComparison.Ordinal))
                            {
                                continue;
                            }
                            // Zip folder entries have an empty Name and a FullName ending in a
                            // separator, so they become directories instead of files.
                            if (string.IsNullOrEmpty(entry.Name))
                            {
                                Directory.CreateDirectory(target);
                                continue;
                            }
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            // Existing files are overwritten, so files left from an earlier
                            // incomplete install are replaced by the archive's copies.
                            entry.ExtractToFile(target, true);
                        }
                    }

                    // The files are checked again after extraction, so an archive lacking either
                    // file returns false even though the download worked.
                    return File.Exists(Path.Combine(libPath, serverFileName)) && File.Exists(Path.Combine(libPath, versionFileName));
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                    return false;
                }
                finally
                {
                    // This runs on success, on failure and on the return inside try alike. If the
                    // download failed before the file was created, the existence check skips the
                    // delete.
                    if (File.Exists(zipPath))
                    {
                        File.Delete(zipPath);
                    }
                }
            }
        }

        /// <summary>
        /// The label of a behaviour code, as the history screen lists them.
        /// </summary>
        public string GetBehaviorText(int behavior)
        {
            // When no item matches, the code itself is returned as text; for example, 7 gives "7".
            var item = ImageProcessingHistoryViewModel.Instance.GetBehaviorList().Find(x => x.Value == behavior);
            return item != null ? item.Text : behavior.ToString();
        }

        #region Singleton

        private static ImageProcessingViewModel _instance;

        public static ImageProcessingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ImageProcessingViewModel();
                }
                return _instance;
            }
        }

        #endregion
    }
}
