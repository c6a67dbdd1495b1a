using System;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A parking device (access control or I/O control).
    /// </summary>
    public interface IDevice
    {
        Guid Id { get; set; }

        string Name { get; set; }

        /// <summary>
        /// What tells two devices apart (no two devices may share it).
        /// </summary>
        string UniqueInfo();

        IDevice Clone();

        void CopyFrom(IDevice device);

        bool IsChanged(IDevice device);

        bool IsValid();

        string GetDescription();
    }
}
