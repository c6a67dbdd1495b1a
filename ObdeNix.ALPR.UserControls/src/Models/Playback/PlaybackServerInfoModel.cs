/*
 * Holds connection details for one playback server and compares two instances. IsChanged spots an
 * edit to any field except Id. IsConnectionChanged looks only at what affects the connection: the
 * id, web address, credentials and drive name.
 */
using System;

namespace ObdeNix.ALPR.UserControls.Models.Playback
{
    public class PlaybackServerInfoModel
    {
        public Guid Id { get; set; }
        public string ServerName { get; set; }
        public string ServerWebAddress { get; set; }

        public string Username { get; set; }
        public string Password { get; set; }
        public string LocalDriveName { get; set; }
        public bool UseProxy { get; set; }

        public PlaybackServerInfoModel Clone()
        {
            return new PlaybackServerInfoModel()
            {
                Id = this.Id,
                ServerName = this.ServerName,
                ServerWebAddress = this.ServerWebAddress,
                Username = this.Username,
                Password = this.Password,
                LocalDriveName = this.LocalDriveName,
                UseProxy = this.UseProxy
            };
        }

        /// <summary>
        /// Id is not copied, so the target keeps its own identity while taking every other field.
        /// </summary>
        public void CopyFrom(PlaybackServerInfoModel src)
        {
            ServerName = src.ServerName;
            ServerWebAddress = src.ServerWebAddress;
            Username = src.Username;
            Password = src.Password;
            LocalDriveName = src.LocalDriveName;
            UseProxy = src.UseProxy;
        }

        /// <summary>
        /// Id is not compared; any difference in name, address, credentials, drive name or UseProxy
        /// returns true.
        /// </summary>
        public bool IsChanged(PlaybackServerInfoModel src)
        {
            return src.ServerName != ServerName
                || src.ServerWebAddress != ServerWebAddress
                || src.Username != Username
                || src.Password != Password
                || src.LocalDriveName != LocalDriveName
                || src.UseProxy != UseProxy;
        }

        /// <summary>
        /// When the ids match, the source's name is written into this object as a side effect, so a
        /// rename alone returns false yet is still applied here. UseProxy is not compared, so
        /// toggling it alone also returns false. Different ids always return true.
        /// </summary>
        public bool IsConnectionChanged(PlaybackServerInfoModel src)
        {
            // serverName is difference => not change
            if(src.Id == Id)
            {
                ServerName = src.ServerName;
            }

            return src.Id != Id
                || src.ServerWebAddress != ServerWebAddress
                || src.Username != Username
                || src.Password != Password
                || src.LocalDriveName != LocalDriveName;
        }
    }
}
