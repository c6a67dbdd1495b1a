/*
 * Describes a downloadable file and offers two checks against a local root folder: whether a
 * listed required file is absent, and whether the local file's size in whole megabytes differs
 * from Size.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class DownloadFileInfo
    {
        public string DownloadUrl { get; set; }
        public string Name { get; set; }
        public ADVANCED_IMG_TYPE_PROCESSING_ENUM Type { get; set; }
        public int Size { get; set; }
        public string RequiredFile { get; set; }
        public bool CheckFileSize { get; set; }
        public bool CudaLib { get; set; }

        public bool IsRequiredFile(string root)
        {
            if (string.IsNullOrWhiteSpace(RequiredFile))
            {
                return false;
            }

            string path = Path.Combine(root, RequiredFile.Trim());
            // Returns true when the required file is missing, false when present.
            return File.Exists(path) ? false : true;
        }

        public bool IsSameFileSize(string root)
        {
            if (!CheckFileSize)
            {
                return false;
            }

            var fileInfo = new FileInfo(Path.Combine(root, Name));
            // Bytes are divided by a million and truncated, then raised to at least 1: 2,500,000
            // bytes gives 2 and 400,000 gives 1.
            int size = (int)(fileInfo.Length / 1000f / 1000f);
            if (size < 1)
            {
                size = 1;
            }

            return size == Size ? false : true;
        }
    }
}
