/*
 * Holds where images and recordings are stored: local partitions with minimum capacities, FTP, an
 * upload API and a network drive. It implements the shared copy and change check over these
 * fields. CopyFrom and IsChanged list the same fields, so a new field must be added to both to be
 * copied and detected. Two helpers derive a default partition list from the application folder and
 * a short host label from the network address.
 */
using System;
using System.Collections.Generic;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class StorageRecordSetting : IBaseSettingModel
    {
        /// <summary>
        /// By default images go only to local storage; FTP and the other API start off.
        /// </summary>
        public bool StorageImageOnLocal { get; set; } = true;

        public bool StorageImageOnFTP { get; set; }

        public bool StorageImageOnOtherAPI { get; set; }

        /// <summary>
        /// The list starts empty, but the setter and CopyFrom can leave it null.
        /// </summary>
        private List<string> _storageLocalImageDataPartitions = new List<string>();
        public List<string> StorageLocalImageDataPartitions
        {
            get => _storageLocalImageDataPartitions;
            set => _storageLocalImageDataPartitions = value;
        }

        /// <summary>
        /// The image minimum defaults to 5, while the record minimum further down defaults to 30.
        /// </summary>
        public float StorageLocalImageDataMinCapacity { get; set; } = 5;

        public string FTPAddress { get; set; } = "localhost";

        public int FTPPort { get; set; } = 21;

        public string FTPUsername { get; set; } = "administrator";

        public string FTPPassword { get; set; } = string.Empty;

        public string APIUrl { get; set; } = "http://localhost:2912/upload-image";

        public bool IsRecordLocalStorage { get; set; } = true;

        private List<string> _storageLocalRecordDataPartitions = new List<string>();
        public List<string> StorageLocalRecordDataPartitions
        {
            get => _storageLocalRecordDataPartitions;
            set => _storageLocalRecordDataPartitions = value;
        }

        public string StorageNetWorkAddress { get; set; } = string.Empty;

        public string StorageNetWorkUsername { get; set; } = string.Empty;

        public string StorageNetWorkPassword { get; set; } = string.Empty;

        /// <summary>
        /// A network drive letter is preset even though the network address starts empty.
        /// </summary>
        public string StorageNetWorkDriveName { get; set; } = "X:";

        public float StorageLocalRecordDataMinCapacity { get; set; } = 30;

        public StorageRecordSetting()
        {
        }

        /// <summary>
        /// Scalar fields are assigned directly. Both partition lists are copied into new lists,
        /// with null kept as null, so this object and the source never share a list.
        /// </summary>
        public void CopyFrom(object obj)
        {
            var src = obj as StorageRecordSetting;
            StorageImageOnLocal = src.StorageImageOnLocal;
            StorageImageOnFTP = src.StorageImageOnFTP;
            StorageImageOnOtherAPI = src.StorageImageOnOtherAPI;
            StorageLocalImageDataMinCapacity = src.StorageLocalImageDataMinCapacity;
            FTPAddress = src.FTPAddress;
            FTPPort = src.FTPPort;
            FTPUsername = src.FTPUsername;
            FTPPassword = src.FTPPassword;
            APIUrl = src.APIUrl;
            StorageLocalRecordDataMinCapacity = src.StorageLocalRecordDataMinCapacity;
            IsRecordLocalStorage = src.IsRecordLocalStorage;

            StorageLocalImageDataPartitions = src.StorageLocalImageDataPartitions == null ? null : new List<string>(src.StorageLocalImageDataPartitions);
            StorageLocalRecordDataPartitions = src.StorageLocalRecordDataPartitions == null ? null : new List<string>(src.StorageLocalRecordDataPartitions);
            
            StorageNetWorkAddress = src.StorageNetWorkAddress;
            StorageNetWorkUsername = src.StorageNetWorkUsername;
            StorageNetWorkPassword = src.StorageNetWorkPassword;
            StorageNetWorkDriveName = src.StorageNetWorkDriveName;
        }

        public bool IsChanged(object obj)
        {
            StorageRecordSetting src = obj as StorageRecordSetting;
            // All scalar fields are checked first, with the floats compared exactly. Any
            // difference returns true before the partition lists are looked at.
            if (StorageImageOnLocal != src.StorageImageOnLocal ||
                StorageImageOnFTP != src.StorageImageOnFTP ||
                StorageImageOnOtherAPI != src.StorageImageOnOtherAPI ||
                StorageLocalImageDataMinCapacity != src.StorageLocalImageDataMinCapacity ||
                FTPAddress != src.FTPAddress ||
                FTPPort != src.FTPPort ||
                FTPUsername != src.FTPUsername ||
                FTPPassword != src.FTPPassword ||
                APIUrl != src.APIUrl ||
                StorageLocalRecordDataMinCapacity != src.StorageLocalRecordDataMinCapacity ||
                IsRecordLocalStorage != src.IsRecordLocalStorage ||
                StorageNetWorkAddress != src.StorageNetWorkAddress ||
                StorageNetWorkUsername != src.StorageNetWorkUsername ||
                StorageNetWorkPassword != src.StorageNetWorkPassword ||
                StorageNetWorkDriveName != src.StorageNetWorkDriveName
                )
            {
                return true;
            }
            
            //check partition
            if (StorageLocalImageDataPartitions.Count != src.StorageLocalImageDataPartitions.Count)
            {
                return true;
            }

            // After the counts match, partitions are compared by position, so {"C:","D:"} against
            // {"D:","C:"} counts as a change.
            for (var i = 0; i < StorageLocalImageDataPartitions.Count; i++)
            {
                if (StorageLocalImageDataPartitions[i] != src.StorageLocalImageDataPartitions[i])
                {
                    return true;
                }
            }

            if (StorageLocalRecordDataPartitions.Count != src.StorageLocalRecordDataPartitions.Count)
            {
                return true;
            }

            // The record partitions follow the same count-then-position rule as the image
            // partitions.
            for (var i = 0; i < StorageLocalRecordDataPartitions.Count; i++)
            {
                if (StorageLocalRecordDataPartitions[i] != src.StorageLocalRecordDataPartitions[i])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the first two characters of the application's base directory, so an application in
        /// "D:\Apps\" gives a one-item list {"D:"}.
        /// </summary>
        public List<string> GetDefaultStorageParitition()
        {
            string str = AppDomain.CurrentDomain.BaseDirectory.Substring(0, 2);
            return new List<string>() { str };
        }

        /// <summary>
        /// Returns the host part of the network address in parentheses with a leading space, ready
        /// to append to a label. An empty or null address gives "".
        /// </summary>
        public string GetStorageNetWorkAddress()
        {
            if (string.IsNullOrEmpty(StorageNetWorkAddress))
            {
                return "";
            }
            string address = StorageNetWorkAddress;
            if (StorageNetWorkAddress.Contains("//"))
            {
                var index = address.IndexOf("//");
                address = address.Substring(index + 2);
            } else if (StorageNetWorkAddress.StartsWith("\\\\"))
            {
                address = address.Substring(2);
            }
            // The rest is cut at the first "/", or else at the first "\". "host/share" becomes
            // "host" and the result is " (host)"; an address with neither separator is kept whole.
            if (address.Contains("/"))
            {
                var index = address.IndexOf("/");
                address = address.Substring(0, index);
            } else if (address.Contains("\\"))
            {
                var index = address.IndexOf("\\");
                address = address.Substring(0, index);
            }

            return " ("+ address + ")";
        }
    }
}
