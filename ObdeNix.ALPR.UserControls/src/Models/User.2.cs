/*
 * Holds a user account with a name, login credentials, an admin flag and a permission bitmask,
 * following the same SetDefault, CopyFrom and IsChanged pattern as the other setting models.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class User : IBaseSettingModel
    {
        public int Id { get; set; } = -1;
        public string Name { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsAdmin { get; set; }
        public int Permission { get; set; }

        public User() { SetDefault(); }

        public void SetDefault()
        {
            Name = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            IsAdmin = false;
            Permission = 0;
        }

        /// <summary>
        /// Id is not compared here, although CopyFrom copies it, so two users that differ only by
        /// Id are not reported as changed. A non-User argument becomes null and throws on the first
        /// read.
        /// </summary>
        public bool IsChanged(object obj)
        {
            var user = obj as User;
            return this.Name != user.Name || this.Username != user.Username || this.Password != user.Password || this.IsAdmin != user.IsAdmin || this.Permission != user.Permission;
        }

        public void CopyFrom(object obj)
        {
            var settingModel = obj as User;
            this.Id = settingModel.Id;
            this.Name = settingModel.Name;
            this.Username = settingModel.Username;
            this.Password = settingModel.Password;
            this.IsAdmin = settingModel.IsAdmin;
            this.Permission = settingModel.Permission;
        }

        public string GetIconText()
        {
            if (this.IsAdmin)
            {
                return "AD";
            }

            return "M";
        }
        /// <summary>
        /// Admins pass every check. Otherwise every bit of the requested flag must be set: with
        /// Permission 6, flag 4 passes (6 &amp; 4 = 4) but flag 5 fails (6 &amp; 5 = 4). A flag of
        /// 0 always passes.
        /// </summary>
        public bool HasPermission(USER_PERMISSION_ENUM permission)
        { 
            if (this.IsAdmin) return true;
            if ((this.Permission & (int)permission) == (int)permission)
                return true;
            return false;
        }
        /// <summary>
        /// Runs the same test as HasPermission, with the same admin bypass.
        /// </summary>
        public bool ContainsPermission(USER_PERMISSION_ENUM permission)
        {
            if (this.IsAdmin) return true;
            if ((this.Permission & (int)permission) == (int)permission)
                return true;
            return false;
        }
    }
}
