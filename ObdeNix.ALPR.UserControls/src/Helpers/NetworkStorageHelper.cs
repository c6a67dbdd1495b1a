using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    /// <summary>
    /// Maps a network share to a drive letter with the Windows network API (mpr.dll), and removes
    /// the mapping on Dispose.
    /// </summary>
    public class NetworkStorageHelper : IDisposable
    {
        private const int RESOURCETYPE_DISK = 1;
        private const int CONNECT_TEMPORARY = 4;
        private const int ERROR_ALREADY_ASSIGNED = 85;
        private const int ERROR_SESSION_CREDENTIAL_CONFLICT = 1219;

        private readonly string _address;
        private readonly string _username;
        private readonly string _password;
        private bool _isConnected;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NetResource
        {
            public int Scope;
            public int Type;
            public int DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);

        /// <summary>
        /// The drive the share is mapped to, such as "Z:".
        /// </summary>
        public string DriveName { get; }

        public NetworkStorageHelper(string address, string username, string password, string driveName)
        {
            _address = address;
            _username = username;
            _password = password;
            DriveName = (driveName ?? string.Empty).Trim().TrimEnd('\\', '/');
            if (DriveName.Length == 1)
            {
                DriveName += ":";
            }
        }

        /// <summary>
        /// Maps the share; a drive already mapped to it is kept. Throws with the system's message
        /// when the share cannot be reached.
        /// </summary>
        public void Connect()
        {
            var netResource = new NetResource
            {
                Type = RESOURCETYPE_DISK,
                LocalName = DriveName,
                RemoteName = _address
            };

            var result = WNetAddConnection2(netResource, _password, _username, CONNECT_TEMPORARY);
            if (result != 0 && result != ERROR_ALREADY_ASSIGNED && result != ERROR_SESSION_CREDENTIAL_CONFLICT)
            {
                throw new Win32Exception(result);
            }
            _isConnected = true;
        }

        /// <summary>
        /// Touches the drive so that a sleeping connection is restored; maps it again when it is
        /// gone.
        /// </summary>
        public void WakeUp()
        {
            if (!Directory.Exists(DriveName + Path.DirectorySeparatorChar))
            {
                Connect();
            }
        }

        public void Dispose()
        {
            if (!_isConnected)
            {
                return;
            }

            _isConnected = false;
            try
            {
                WNetCancelConnection2(DriveName, 0, true);
            }
            catch (DllNotFoundException)
            {
            }
        }
    }
}
