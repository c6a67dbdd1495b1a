/*
 * Takes a snapshot of one drive for display: name, label, root path, sizes in GB, and ready and
 * error flags. The constructor reads a DriveInfo and uses the volume label or, failing that, a
 * name based on the drive type. For the network drive set up as recording storage, it uses the
 * configured network address instead. Sizes come from
 * StorageRecordSettingViewModel.GetSafeDiskSpace and are converted from bytes, and a total of zero
 * marks the partition as errored. Clone copies every property into a new instance.
 */
using System;
using System.IO;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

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
        public bool IsError { get; set; }

        public PartitionInfo() { }

        public PartitionInfo(DriveInfo drive)
        {
            this.DriveType = drive.DriveType;
            this.IsReady = drive.IsReady;
            this.PartitionName = drive.Name;
            try
            {
                // The volume label is read only on a ready drive. If reading it throws, the
                // type-based name is used.
                this.PartitionLabel = this.GetPartitionLabel(this.IsReady ? drive.VolumeLabel : string.Empty);
            }
            catch
            {
                this.PartitionLabel = this.GetPartitionLabel(string.Empty);
            }
            // Removes every slash, so C:\ becomes C: and a root of / becomes an empty string.
            this.PartitionRootPath = drive.RootDirectory.FullName.Replace("\\", "").Replace("/", "").Replace(Path.DirectorySeparatorChar.ToString(), "");

            // Applies only when recording is not set to local storage and this network drive's
            // stripped root, such as Z:, equals the configured drive name.
            if (this.DriveType == DriveType.Network
                && StorageRecordSettingViewModel.Instance.Setting.IsRecordLocalStorage == false
                && StorageRecordSettingViewModel.Instance.Setting.StorageNetWorkDriveName == this.PartitionRootPath
            )
            {
                this.PartitionLabel = StorageRecordSettingViewModel.Instance.Setting.GetStorageNetWorkAddress();
                // PartitionName gets the full address appended before the label is trimmed below.
                this.PartitionName += this.PartitionLabel;
                // An address longer than 4 characters drops its first two characters and its last
                // one, so abcdefg becomes cdef. Shorter addresses fall back to the volume or type
                // label.
                this.PartitionLabel = this.PartitionLabel.Length > 4 ? this.PartitionLabel.Substring(2, this.PartitionLabel.Length - 3) : this.GetPartitionLabel(this.IsReady ? drive.VolumeLabel : "");
            }

            if (this.IsReady)
            {

                var diskSpace = StorageRecordSettingViewModel.GetSafeDiskSpace(drive.Name);
                // Item1 is total bytes and Item2 is free bytes, divided by 1024^3, so 536870912000
                // bytes gives 500 GB.
                this.TotalSpaceGB = ((float)diskSpace.Item1) / (1024 * 1024 * 1024);
                this.FreeSpaceGB = ((float)diskSpace.Item2) / (1024 * 1024 * 1024);
                // IsError is set only for a ready drive whose reported total is zero, after the
                // zero sizes have already been stored.
                if (diskSpace.Item1 == 0)
                {
                    this.IsError = true;
                    return;

                }
            }
            else
            {
                // A drive that is not ready reports zero sizes, and IsError stays false.
                this.TotalSpaceGB = 0;
                this.FreeSpaceGB = 0;
            }

        }

        /// <summary>
        /// A non-empty label wins. Otherwise Fixed, CDRom, Network and Removable drives get fixed
        /// names, and any other type gets an empty string.
        /// </summary>
        private string GetPartitionLabel(string volumeLabel)
        {
            if (!string.IsNullOrEmpty(volumeLabel))
                return volumeLabel;


            switch (this.DriveType)
            {
                case DriveType.Fixed: return $"Local Disk";
                case DriveType.CDRom: return $"CD/DVD";
                case DriveType.Network: return $"Network Drive";
                case DriveType.Removable: return $"USB";
                default: return string.Empty;
            }
        }

        public PartitionInfo Clone()
        {
            return new PartitionInfo()
            {
                DriveType = this.DriveType,
                PartitionName = this.PartitionName,
                PartitionLabel = this.PartitionLabel,
                PartitionRootPath = this.PartitionRootPath,
                FreeSpaceGB = this.FreeSpaceGB,
                TotalSpaceGB = this.TotalSpaceGB,
                IsReady = this.IsReady,
                IsError = this.IsError
            };
        }

    }


}
