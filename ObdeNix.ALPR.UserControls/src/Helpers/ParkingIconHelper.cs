using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    /// <summary>
    /// The parking icons: the image files in the parking_icons folder beside the program, loaded
    /// once and kept by file name.
    /// </summary>
    public class ParkingIconHelper
    {
        private const string iconFolderName = "parking_icons";

        private readonly object _lockCS = new object();
        private readonly Dictionary<string, Image> _icons = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

        private string IconFolder
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, iconFolderName);
            }
        }

        /// <summary>
        /// The icon with this file name, or null when there is no such file.
        /// </summary>
        public Image Get(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            lock (_lockCS)
            {
                if (_icons.TryGetValue(fileName, out Image icon))
                {
                    return icon;
                }

                var path = Path.Combine(IconFolder, Path.GetFileName(fileName));
                if (!File.Exists(path))
                {
                    return null;
                }

                try
                {
                    using (var image = Image.FromFile(path))
                    {
                        icon = new Bitmap(image);
                    }
                    _icons[fileName] = icon;
                    return icon;
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Every icon whose file name starts with the prefix, by file name.
        /// </summary>
        public IEnumerable<KeyValuePair<string, Image>> GetIcons(string prefix)
        {
            var icons = new List<KeyValuePair<string, Image>>();
            if (!Directory.Exists(IconFolder))
            {
                return icons;
            }

            foreach (var path in Directory.GetFiles(IconFolder, (prefix ?? string.Empty) + "*.png"))
            {
                var fileName = Path.GetFileName(path);
                var icon = Get(fileName);
                if (icon != null)
                {
                    icons.Add(new KeyValuePair<string, Image>(fileName, icon));
                }
            }
            return icons;
        }

        #region Singleton

        private static ParkingIconHelper _instance;

        public static ParkingIconHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ParkingIconHelper();
                }
                return _instance;
            }
        }

        #endregion
    }
}
