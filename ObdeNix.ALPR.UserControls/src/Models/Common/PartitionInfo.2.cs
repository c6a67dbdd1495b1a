/*
 * Describes a disk partition for display: its name, label, root path, drive type, readiness and
 * sizes in gigabytes. The DriveInfo constructor fills these values and reads nothing from the
 * drive when it is not ready. A network drive that matches the network drive configured for
 * recording is given that storage address as its label. Clone makes a field-by-field copy.
 */
using System;
using System.IO;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class PartitionInfo
    {
        public string PartitionName { get; set; }
        public string PartitionLabel { get; set; }
        public string PartitionRootPath { get; set; }
        public float FreeSpaceGB { get; set; }
        public float TotalSpaceGB { get; set; }
        public DriveType DriveType { get; set; }
        public bool IsReady { get; set; }

        public PartitionInfo()
        {
        }

        public PartitionInfo(DriveInfo drive)
        {
            DriveType = drive.DriveType;
            IsReady = drive.IsReady;
            PartitionName = drive.Name;
            // Volume labels are read only from ready drives; otherwise GetPartitionLabel falls
            // back to a name based on the drive type.
            PartitionLabel = GetPartitionLabel(IsReady ? drive.VolumeLabel : string.Empty);
            // Strips every slash and backslash from the root, so C:\ becomes C:, the form compared
            // with StorageNetWorkDriveName below.
            var p = drive.RootDirectory.FullName.Replace("\\", "").Replace("/", "");
            PartitionRootPath = p.Replace(Path.DirectorySeparatorChar.ToString(), "");
            if (DriveType == DriveType.Network && !ViewModels.Setting.StorageRecordSettingViewModel.Instance.Setting.IsRecordLocalStorage
                && ViewModels.Setting.StorageRecordSettingViewModel.Instance.Setting.StorageNetWorkDriveName == PartitionRootPath)
            {
                PartitionLabel = ViewModels.Setting.StorageRecordSettingViewModel.Instance.Setting.GetStorageNetWorkAddress();
                PartitionName += PartitionLabel;
                // Removes the first two and the last character of the address, so a 10-character
                // address keeps indexes 2 to 8; addresses of 4 characters or fewer fall back to
                // the volume label.
                PartitionLabel = PartitionLabel.Length > 4 ? PartitionLabel.Substring(2, PartitionLabel.Length - 3) : GetPartitionLabel(IsReady ? drive.VolumeLabel : "");
            }
            // Converts bytes to gigabytes as float, so 1073741824 bytes gives 1.0; drives that are
            // not ready report 0.
            TotalSpaceGB = IsReady ? drive.TotalSize / 1024f / 1024 / 1024 : 0;
            FreeSpaceGB = IsReady ? drive.AvailableFreeSpace / 1024f / 1024 / 1024 : 0;
        }

        /// <summary>
        /// Must run after DriveType is set, because the fallback label depends on it.
        /// </summary>
        private string GetPartitionLabel(string volumeLabel)
        {
            if (!string.IsNullOrEmpty(volumeLabel))
            {
                return volumeLabel;
            }

            switch (DriveType)
            {
                case DriveType.Fixed:
                    return "Local Disk";
                case DriveType.CDRom:
                    return "CD/DVD";
                case DriveType.Network:
                    return "Network Drive";
                case DriveType.Removable:
                    return "USB";
                default:
                    return string.Empty;
            }
        }

        public PartitionInfo Clone()
        {
            return new PartitionInfo()
            {
                DriveType = DriveType,
                PartitionName = PartitionName,
                PartitionLabel = PartitionLabel,
                PartitionRootPath = PartitionRootPath,
                FreeSpaceGB = FreeSpaceGB,
                TotalSpaceGB = TotalSpaceGB,
                IsReady = IsReady
            };
        }
    }
}
