using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.WebServer.Controlllers
{
    /// <summary>
    /// Keeps the progress of exports that other instances start through /api/start-export-video,
    /// answers their polls and hands out the finished file through /download-video/.
    /// </summary>
    public class ExportPBVideoController
    {
        public class ExportVideoProcess
        {
            public bool IsExporting { get; set; }
            public List<ExportVideoProcessLog> ExportVideoProcessLogs { get; set; } = new List<ExportVideoProcessLog>();
        }

        /// <summary>
        /// One minute of an export (Hour, Minute; ErrMsg empty on success) or its end (ErrMsg
        /// "EXPORT_SUCCESSFUL:&lt;short path&gt;", "USER_CANCEL" or the error).
        /// </summary>
        public class ExportVideoProcessLog
        {
            public bool IsError { get; set; }
            public string ErrMsg { get; set; }
            public int Hour { get; set; }
            public int Minute { get; set; }
        }

        private class ExportEntry
        {
            public readonly ExportVideoProcess Process = new ExportVideoProcess { IsExporting = true };
            public string OutputVideoPath;
            public bool CancelRequested;
        }

        private static readonly ExportPBVideoController _instance = new ExportPBVideoController();

        private readonly object _lock = new object();
        private readonly Dictionary<string, ExportEntry> _exports = new Dictionary<string, ExportEntry>();

        public static ExportPBVideoController Instance
        {
            get { return _instance; }
        }

        /// <summary>the number of exports still running, for the dashboard.</summary>
        internal int RunningCount
        {
            get
            {
                lock (_lock)
                {
                    int count = 0;
                    foreach (var entry in _exports.Values)
                    {
                        if (entry.Process.IsExporting)
                        {
                            count++;
                        }
                    }

                    return count;
                }
            }
        }

        /// <summary>one minute done: errMsg null on success.</summary>
        public void SetExportVideoProcess(string errMsg, string exportId, int hour, int minute)
        {
            lock (_lock)
            {
                ExportEntry entry;
                if (exportId == null || !_exports.TryGetValue(exportId, out entry))
                {
                    return;
                }

                entry.Process.ExportVideoProcessLogs.Add(new ExportVideoProcessLog
                {
                    IsError = errMsg != null,
                    // the polling side reads the text of every log, so a success has an empty one
                    ErrMsg = errMsg ?? string.Empty,
                    Hour = hour,
                    Minute = minute,
                });
            }
        }

        /// <summary>the export ended: outputVideoPath is the file on success, null on failure or cancel.</summary>
        public void EndExportVideoProcess(string msg, string exportId, string outputVideoPath)
        {
            string deletePath = null;
            lock (_lock)
            {
                ExportEntry entry;
                if (exportId == null || !_exports.TryGetValue(exportId, out entry))
                {
                    return;
                }

                entry.Process.IsExporting = false;
                entry.OutputVideoPath = outputVideoPath;
                entry.Process.ExportVideoProcessLogs.Add(new ExportVideoProcessLog
                {
                    IsError = outputVideoPath == null && msg != "USER_CANCEL",
                    ErrMsg = msg ?? string.Empty,
                });

                if (entry.CancelRequested)
                {
                    // nobody polls a cancelled export any more
                    _exports.Remove(exportId);
                    deletePath = outputVideoPath;
                }
            }

            DeleteFile(deletePath);
        }

        /// <summary>/api/start-export-video: body is the export info plus cameraId, fromTime and toTime.</summary>
        internal APIResponse StartExport(Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback, string exportId, string body)
        {
            if (string.IsNullOrEmpty(exportId))
            {
                return new APIResponse(false, "ExportId is required");
            }

            lock (_lock)
            {
                _exports[exportId] = new ExportEntry();
            }

            var response = callback(WRAPPER_MESSAGE_ENUM.EXPORT_RECORD_CAMERA_BOOKMARK, body);
            if (response == null || !response.success)
            {
                lock (_lock)
                {
                    _exports.Remove(exportId);
                }

                return response ?? new APIResponse(false, "Start export fail");
            }

            // the caller counts the export as started only when the message reads "true"
            return new APIResponse(true, true);
        }

        /// <summary>/api/export-video-process?exportId=</summary>
        internal APIResponse GetExportVideoProcess(string exportId)
        {
            lock (_lock)
            {
                ExportEntry entry;
                if (exportId == null || !_exports.TryGetValue(exportId, out entry))
                {
                    return new APIResponse(false, "Export not found");
                }

                return new APIResponse(true, new ExportVideoProcess
                {
                    IsExporting = entry.Process.IsExporting,
                    ExportVideoProcessLogs = new List<ExportVideoProcessLog>(entry.Process.ExportVideoProcessLogs),
                });
            }
        }

        /// <summary>
        /// /api/cancel-export-video?exportId=: stops a running export; for a finished one (the
        /// caller cancels after its download) the server's copy is deleted.
        /// </summary>
        internal APIResponse CancelExport(Func<WRAPPER_MESSAGE_ENUM, object, APIResponse> callback, string exportId)
        {
            var response = callback(WRAPPER_MESSAGE_ENUM.CANCEL_EXPORT_RECORD_CAMERA_BOOKMARK, exportId);
            string deletePath = null;
            lock (_lock)
            {
                ExportEntry entry;
                if (exportId != null && _exports.TryGetValue(exportId, out entry))
                {
                    if (entry.Process.IsExporting)
                    {
                        entry.CancelRequested = true;
                    }
                    else
                    {
                        _exports.Remove(exportId);
                        deletePath = entry.OutputVideoPath;
                    }
                }
            }

            DeleteFile(deletePath);
            return response;
        }

        /// <summary>/download-video/&lt;short path&gt;: only the file of a finished export is served.</summary>
        internal void Download(HttpListenerContext context)
        {
            var path = WebServerHelper.GetAbsoluteFilePath(ResponseWriter.PathAfter(context.Request, "/download-video/"));
            if (!IsExportOutput(path) || !File.Exists(path))
            {
                ResponseWriter.Text(context, 404, "text/plain; charset=utf-8", "Not found");
                return;
            }

            ResponseWriter.File(context, path, ResponseWriter.ContentTypeOf(path));
        }

        private bool IsExportOutput(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            var full = Path.GetFullPath(path);
            lock (_lock)
            {
                foreach (var entry in _exports.Values)
                {
                    if (entry.OutputVideoPath != null && Path.GetFullPath(entry.OutputVideoPath) == full)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static void DeleteFile(string path)
        {
            try
            {
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
                // a file still in use stays where it is
            }
        }
    }
}
