/*
 * Holds a login account and its permission bits, with the IBaseSettingModel copy and change
 * checks, plus helpers for the badge text and for permission tests.
 */
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class User: IBaseSettingModel
    {
        /// <summary>
        /// -1 is the starting Id, and SetDefault leaves it unchanged.
        /// </summary>
        public int Id { get; set; } = -1;

        public string Name { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool IsAdmin { get; set; }

        public int Permission { get; set; }

        public User()
        {
            SetDefault();
        }

        public void SetDefault()
        {
            Name = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            IsAdmin = false;
            Permission = 0;
        }

        /// <summary>
        /// Id is not compared, so two users that differ only by Id count as unchanged, even though
        /// CopyFrom does copy Id.
        /// </summary>
        public bool IsChanged(object obj)
        {
            User src =  obj as User;
            return Name != src.Name || Username != src.Username || Password != src.Password || IsAdmin != src.IsAdmin || Permission != src.Permission;
        }

        public void CopyFrom(object obj)
        {
            User src = obj as User;

            Id = src.Id;
            Name = src.Name;
            Username = src.Username;
            Password = src.Password;
            IsAdmin = src.IsAdmin;
            Permission = src.Permission;
        }

        public string GetIconText()
        {
            if (!IsAdmin)
            {
                return "M";
            }


            return "AD";
        }

        /// <summary>
        /// An admin passes every check. Otherwise every bit of the flag must be set in Permission.
        /// Example: Permission 5 with flag 4 gives 5 &amp; 4 = 4, so true; with flag 6 it gives 4,
        /// not 6, so false.
        /// </summary>
        public bool HasPermission(USER_PERMISSION_ENUM permission)
        {
            if (IsAdmin)
            {
                return true;
            }

            return (Permission & ((int)permission)) == (int)permission;
        }

        public bool ContainsPermission(USER_PERMISSION_ENUM permission)
        {
            if (IsAdmin)
            {
                return true;
            }

            return (Permission & ((int)permission)) == (int)permission;
        }
    }
}
