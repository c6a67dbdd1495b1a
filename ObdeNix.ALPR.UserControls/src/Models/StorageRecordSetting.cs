/*
 * Holds the storage settings for images and recordings as properties with defaults, and lets
 * settings code copy one object into another (CopyFrom) and test whether two differ (IsChanged).
 * CopyFrom assigns and IsChanged compares the same 17 properties. So after a.CopyFrom(b),
 * a.IsChanged(b) is false, provided b's partition lists are non-null and its capacities are not
 * NaN. The two helper methods only read state: one builds a one-drive default partition list, the
 * other a display suffix naming the network host.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models
{
    /// <summary>
    /// Where captured images and recordings are stored: local drives, FTP, an upload API and a
    /// network share with a drive name.
    /// </summary>
    public class StorageRecordSetting : IBaseSettingModel
    {
        /// <summary>
        /// The three image targets are independent flags, so any mix of them, including none, can
        /// be stored.
        /// </summary>
        public bool StorageImageOnLocal { get; set; } = true;

        public bool StorageImageOnFTP { get; set; } = false;

        public bool StorageImageOnOtherAPI { get; set; } = false;

        /// <summary>
        /// The setter keeps the given list itself, null included, and the getter returns that live
        /// list, so callers that edit it change this setting directly.
        /// </summary>
        public List<string> StorageLocalImageDataPartitions
        {
            get
            {
                return _storageLocalImageDataPartitions;
            }
            set
            {
                _storageLocalImageDataPartitions = value;
            }
        }

        private List<string> _storageLocalImageDataPartitions = new List<string>();

        public float StorageLocalImageDataMinCapacity { get; set; } = 5;

        public string FTPAddress { get; set; } = "localhost";

        public int FTPPort { get; set; } = 21;

        public string FTPUsername { get; set; } = "administrator";

        public string FTPPassword { get; set; } = string.Empty;

        public string APIUrl { get; set; } = "http://localhost:2912/upload-image";

        public bool IsRecordLocalStorage { get; set; } = true;

        public List<string> StorageLocalRecordDataPartitions
        {
            get
            {
                return _storageLocalRecordDataPartitions;
            }
            set
            {
                _storageLocalRecordDataPartitions = value;
            }
        }

        private List<string> _storageLocalRecordDataPartitions = new List<string>();

        public string StorageNetWorkAddress { get; set; } = string.Empty;

        public string StorageNetWorkUsername { get; set; } = string.Empty;

        public string StorageNetWorkPassword { get; set; } = string.Empty;

        /// <summary>
        /// A drive letter and colon, the same two-character form that GetDefaultStorageParitition
        /// produces.
        /// </summary>
        public string StorageNetWorkDriveName { get; set; } = "X:";

        public float StorageLocalRecordDataMinCapacity { get; set; } = 30;

        /// <summary>
        /// All defaults come from the property and field initializers, so a new object already has
        /// empty partition lists rather than null.
        /// </summary>
        public StorageRecordSetting()
        {

        }

        /// <summary>
        /// Strings are assigned by reference, which is enough because strings are immutable; only
        /// the mutable lists need the copies made below.
        /// </summary>
        public void CopyFrom(object obj)
        {
            // An argument that is null or not a StorageRecordSetting throws NullReferenceException
            // on the next line.
            StorageRecordSetting storageSetting = obj as StorageRecordSetting;
            StorageImageOnLocal = storageSetting.StorageImageOnLocal;
            StorageImageOnFTP = storageSetting.StorageImageOnFTP;
            StorageImageOnOtherAPI = storageSetting.StorageImageOnOtherAPI;
            StorageLocalImageDataMinCapacity = storageSetting.StorageLocalImageDataMinCapacity;

            FTPAddress = storageSetting.FTPAddress;
            FTPPort = storageSetting.FTPPort;
            FTPUsername = storageSetting.FTPUsername;
            FTPPassword = storageSetting.FTPPassword;

            APIUrl = storageSetting.APIUrl;
            StorageLocalRecordDataMinCapacity = storageSetting.StorageLocalRecordDataMinCapacity;
            IsRecordLocalStorage = storageSetting.IsRecordLocalStorage;
            // The partition lists are copied, so each object keeps its own lists.
            StorageLocalImageDataPartitions = storageSetting.StorageLocalImageDataPartitions == null ? null : new List<string>(storageSetting.StorageLocalImageDataPartitions);
            // A null source list stays null here, so a later IsChanged on either object will throw
            // on its Count.
            StorageLocalRecordDataPartitions = storageSetting.StorageLocalRecordDataPartitions == null ? null : new List<string>(storageSetting.StorageLocalRecordDataPartitions);
            StorageNetWorkAddress = storageSetting.StorageNetWorkAddress;
            StorageNetWorkUsername = storageSetting.StorageNetWorkUsername;
            StorageNetWorkPassword = storageSetting.StorageNetWorkPassword;
            StorageNetWorkDriveName = storageSetting.StorageNetWorkDriveName;
        }

        /// <summary>
        /// Checks stop at the first difference, so the order only affects speed. As in CopyFrom, a
        /// null argument or one of another type throws at the first comparison.
        /// </summary>
        public bool IsChanged(object obj)
        {
            StorageRecordSetting storageSetting = obj as StorageRecordSetting;

            if (StorageImageOnLocal != storageSetting.StorageImageOnLocal)
            {
                return true;
            }

            if (StorageImageOnFTP != storageSetting.StorageImageOnFTP)
            {
                return true;
            }

            if (StorageImageOnOtherAPI != storageSetting.StorageImageOnOtherAPI)
            {
                return true;
            }

            // Floats are compared exactly with !=.
            if (StorageLocalImageDataMinCapacity != storageSetting.StorageLocalImageDataMinCapacity)
            {
                return true;
            }

            // String != is ordinal and case-sensitive, so "LocalHost" against "localhost" counts
            // as a change, and null against "" does too.
            if (FTPAddress != storageSetting.FTPAddress)
            {
                return true;
            }

            if (FTPPort != storageSetting.FTPPort)
            {
                return true;
            }

            if (FTPUsername != storageSetting.FTPUsername)
            {
                return true;
            }

            if (FTPPassword != storageSetting.FTPPassword)
            {
                return true;
            }

            if (APIUrl != storageSetting.APIUrl)
            {
                return true;
            }

            if (StorageLocalRecordDataMinCapacity != storageSetting.StorageLocalRecordDataMinCapacity)
            {
                return true;
            }

            if (IsRecordLocalStorage != storageSetting.IsRecordLocalStorage)
            {
                return true;
            }

            // Partitions are compared in order, so the same drives listed in a different order
            // count as a change. A null list throws.
            if (this.StorageLocalImageDataPartitions.Count != storageSetting.StorageLocalImageDataPartitions.Count)
            {
                return true;
            }

            // Counts are already equal here, so indexing the other list cannot go out of range.
            for (var i = 0; i < this.StorageLocalImageDataPartitions.Count; i++)
            {
                if (this.StorageLocalImageDataPartitions[i] != storageSetting.StorageLocalImageDataPartitions[i])
                {
                    return true;
                }
            }

            if (this.StorageLocalRecordDataPartitions.Count != storageSetting.StorageLocalRecordDataPartitions.Count)
            {
                return true;
            }

            for (var i = 0; i < this.StorageLocalRecordDataPartitions.Count; i++)
            {
                if (this.StorageLocalRecordDataPartitions[i] != storageSetting.StorageLocalRecordDataPartitions[i])
                {
                    return true;
                }
            }

            if (StorageNetWorkAddress != storageSetting.StorageNetWorkAddress)
            {
                return true;
            }


            if (StorageNetWorkUsername != storageSetting.StorageNetWorkUsername)
            {
                return true;
            }


            if (StorageNetWorkPassword != storageSetting.StorageNetWorkPassword)
            {
                return true;
            }

            if (StorageNetWorkDriveName != storageSetting.StorageNetWorkDriveName)
            {
                return true;
            }

            // Reached only when all 17 properties match.
            return false;
        }

        /// <summary>
        /// Takes the first two characters of the application folder, so "C:\App\" gives "C:". A UNC
        /// base directory gives "\\".
        /// </summary>
        public List<string> GetDefaultStorageParitition()
        {
            // Substring(0, 2) throws if BaseDirectory is shorter than two characters.
            var currentDrive = AppDomain.CurrentDomain.BaseDirectory.Substring(0, 2);
            // A new list is built on each call, so the caller may change it without touching any
            // stored setting.
            return new List<string>() { currentDrive };
        }

        public string GetStorageNetWorkAddress()
        {
            // An empty address returns "" without parentheses, so callers can append the result
            // unconditionally.
            if (string.IsNullOrEmpty(StorageNetWorkAddress))
            {
                return "";
            }

            var address = StorageNetWorkAddress;

            // "//" is searched anywhere in the address, not only at the start, and it takes
            // precedence over a leading "\\".
            if (StorageNetWorkAddress.Contains("//"))
            {
                int index = address.IndexOf("//");
                address = address.Substring(index + 2);
            }
            else if (StorageNetWorkAddress.StartsWith("\\\\"))
            {
                // For example, "\\\\server\\share" becomes "server\\share".
                address = address.Substring(2);
            }

            // '/' is checked before '\', so an address with both separators is cut at the first
            // '/'.
            if (address.Contains("/"))
            {
                // Keeps only the text before the first '/'. For example, "host/share" gives
                // "host". An address with no separator is kept whole.
                int index = address.IndexOf("/");
                address = address.Substring(0, index);
            }
            else if (address.Contains("\\"))
            {
                int index = address.IndexOf("\\");
                // For example, "server\\share" gives "server".
                address = address.Substring(0, index);
            }

            // The leading space lets the result be appended straight after a label, for example
            // "Network" + " (server)".
            return " (" + address + ")";
        }
    }
}
