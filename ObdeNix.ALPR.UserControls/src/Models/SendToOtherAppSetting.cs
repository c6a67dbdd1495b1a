/*
 * Holds the settings for an outbound HTTP or HTTPS endpoint: the address, credentials and the key
 * names sent with them, numeric authentication, method and content options, a proxy flag, and
 * lists of custom header and body parameters. CopyFrom is the one deep-copy routine, and Clone
 * builds on it. IsChanged compares two instances field by field to detect edits. IsEmpty and
 * IsValid check the entered values, and IsValid reports each problem as an exception with a
 * localized message.
 */
using System;
using System.Collections.Generic;
using ObdeNix.Common.Internationalization;
namespace ObdeNix.ALPR.UserControls.Models
{
    public class SendToOtherAppSetting
    {
        public bool IsActive { get; set; } = true;
        public string Address { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string KeyUserName { get; set; } = "username";
        public string KeyPassword { get; set; } = "password";
        public short AuthType { get; set; } = 0;
        public short Method { get; set; } = 1;
        public short ContentType { get; set; } = 0;
        public short ContentEncoding { get; set; } = 0;
        public bool SendText { get; set; }
        public string LoginApi { get; set; } = "";
        public bool UseProxy { get; set; } = true;
        public List<CustomParams> Headers { get; set; } = new List<CustomParams>();
        public List<CustomParams> Bodys { get; set; } = new List<CustomParams>();

        /// <summary>
        /// Overwrites every scalar property with src's value. Headers and Bodys are cleared and
        /// refilled with clones of src's items, so this instance keeps its own list objects and no
        /// CustomParams instance is shared between the two settings.
        /// </summary>
        public void CopyFrom(SendToOtherAppSetting src)
        {
            Address = src.Address;
            Username = src.Username;
            Password = src.Password;
            IsActive = src.IsActive;
            AuthType = src.AuthType;
            Method = src.Method;
            SendText = src.SendText;
            KeyUserName = src.KeyUserName;
            KeyPassword = src.KeyPassword;
            ContentType = src.ContentType;
            ContentEncoding = src.ContentEncoding;
            LoginApi = src.LoginApi;
            UseProxy = src.UseProxy;

            Headers.Clear();
            foreach (CustomParams param in src.Headers)
            {
                Headers.Add(param.Clone());
            }
            Bodys.Clear();
            foreach (CustomParams param in src.Bodys)
            {
                Bodys.Add(param.Clone());
            }
        }

        /// <summary>
        /// The new instance starts with the property defaults and CopyFrom then replaces all of
        /// them, so the result is a deep copy that can be edited without affecting this one.
        /// </summary>
        public SendToOtherAppSetting Clone()
        {
            SendToOtherAppSetting ret = new SendToOtherAppSetting();
            ret.CopyFrom(this);
            return ret;
        }

        /// <summary>
        /// Returns true at the first difference found. List counts are checked first, then items
        /// are compared by position, so the same parameters in a different order count as a change.
        /// Scalar properties are compared last.
        /// </summary>
        public bool IsChanged(SendToOtherAppSetting src)
        {
            if (Headers.Count != src.Headers.Count || Bodys.Count != src.Bodys.Count)
            {
                return true;
            }

            // The counts are known to be equal here, so indexing src by i stays in range.
            for (int i = 0; i < Headers.Count; i++)
            {
                if (Headers[i].IsChanged(src.Headers[i]))
                {
                    return true;
                }
            }
            for (int i = 0; i < Bodys.Count; i++)
            {
                if (Bodys[i].IsChanged(src.Bodys[i]))
                {
                    return true;
                }
            }

            return Address != src.Address
                || Username != src.Username
                || Password != src.Password
                || IsActive != src.IsActive
                || AuthType != src.AuthType
                || Method != src.Method
                || SendText != src.SendText
                || KeyUserName != src.KeyUserName
                || KeyPassword != src.KeyPassword
                || ContentType != src.ContentType
                || ContentEncoding != src.ContentEncoding
                || LoginApi != src.LoginApi
                || UseProxy != src.UseProxy;
        }

        /// <summary>
        /// True only when Address, Username and Password are all null or empty; headers, bodies,
        /// LoginApi and the numeric options are ignored.
        /// </summary>
        public bool IsEmpty()
        {
            return String.IsNullOrEmpty(Address) && String.IsNullOrEmpty(Username) && String.IsNullOrEmpty(Password);
        }

        /// <summary>
        /// Never returns false. It either returns true or throws an Exception whose localized
        /// message names the first problem found, so callers must catch the exception to learn why
        /// validation failed.
        /// </summary>
        public bool IsValid()
        {
            // An empty address means no endpoint is configured, so the remaining fields are not
            // checked.
            if (String.IsNullOrEmpty(Address))
            {
                return true;
            }

            if (!Uri.TryCreate(Address, UriKind.Absolute, out Uri uri1) || (uri1.Scheme != Uri.UriSchemeHttp && uri1.Scheme != Uri.UriSchemeHttps))
            {
                throw new Exception(StringResources.Find("INVALID_URL", Address));
            }

            // AuthType values 2 and 3 also need a login API address.
            if (this.AuthType == 2 || this.AuthType == 3)
            {
                if (string.IsNullOrWhiteSpace(LoginApi))
                {
                    throw new Exception(StringResources.Find("LOGIN_API_URL") + ": " + StringResources.Find("BOOKMARK_CONTENT_EMPTY"));
                }
            }

            if (this.AuthType != 0 && String.IsNullOrWhiteSpace(Username))
            {
                throw new Exception(StringResources.Find("USERNAME") + ": " + StringResources.Find("BOOKMARK_CONTENT_EMPTY"));
            }

            // A password is required for every nonzero AuthType except 3. For example, AuthType 3
            // with Username and LoginApi set but an empty Password passes, while AuthType 2 with
            // the same values throws here.
            if (this.AuthType != 0 && this.AuthType != 3 && String.IsNullOrWhiteSpace(Password))
            {
                throw new Exception(StringResources.Find("PASSWORD") + ": " + StringResources.Find("BOOKMARK_CONTENT_EMPTY"));
            }

            return true;
        }
    }
}
