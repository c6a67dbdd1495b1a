using System;
using System.Security.Cryptography;
using System.Text;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using Global = ObdeNix.ALPR.UserControls.Base.Global;
using ObdeNix.ALPR.WebServer.Playback.Contracts;

namespace ObdeNix.ALPR.UserControls.PlaybackWeb
{
    /// <summary>credential and policy bridge over the desktop user store. stateless per call: every decision reads the live store, so the next login or access check observes changes.</summary>
    public sealed class PlaybackAccountsAdapter : IPlaybackAccounts
    {
        /// <summary>the desktop's built-in shared password for the administrator account; an administrator still holding it must not get a remote playback session until it is replaced.</summary>
        private const string DefaultAdminPassword = "admin";

        /// <summary>the desktop's built-in shared password for the guest account.</summary>
        private const string DefaultGuestPassword = "guest";

        /// <summary>
        /// Returns null for unknown users, wrong passwords and any exception from the desktop
        /// login, so the caller sees one refusal path; the exception text goes only to the desktop
        /// log.
        /// </summary>
        public PlaybackAccount Authenticate(string username, string password)
        {
            User user;
            try
            {
                user = LoginViewModel.Instance.LoginProc(username, password);
            }
            catch (Exception ex)
            {
                Global.WriteLog("web playback: credentials refused (" + ex.Message + ")");
                return null;
            }

            if (user == null)
            {
                return null;
            }

            // The default-password flag and stamp are captured at login so later checks can
            // compare them against the live store.
            var accounts = UserAndSecuritySettingViewModel.Instance;
            return new PlaybackAccount
            {
                Id = user.Id,
                Name = user.Name,
                Username = user.Username,
                IsAdmin = user.IsAdmin,
                Permission = user.Permission,
                UsesDefaultPassword = UsesDefaultPassword(accounts, user),
                CredentialStamp = StampOf(user),
            };
        }

        /// <summary>
        /// Re-reads the user on every call, so a deleted user, a changed login name or password, or
        /// a reverted default password ends an existing session.
        /// </summary>
        public bool StillAllowed(PlaybackAccount account)
        {
            if (account == null)
            {
                return false;
            }

            var accounts = UserAndSecuritySettingViewModel.Instance;
            // A null result means the user was removed after login.
            var current = accounts.FindUserById(account.Id);
            if (current == null)
            {
                return false;
            }

            // a changed credential retires the session
            if (StampOf(current) != account.CredentialStamp)
            {
                return false;
            }

            // Checked again here because the password can be set back to the built-in one after
            // the session began.
            if (UsesDefaultPassword(accounts, current))
            {
                return false;
            }

            // administrators always pass; everyone else needs the playback permission
            return current.IsAdmin || (current.Permission & APPLICATION_PERMISSIONS.PLAYBACK) == APPLICATION_PERMISSIONS.PLAYBACK;
        }

        /// <summary>
        /// Only the built-in administrator and guest ids are compared; another user whose password
        /// happens to match is not flagged.
        /// </summary>
        private static bool UsesDefaultPassword(UserAndSecuritySettingViewModel accounts, User user)
        {
            return (accounts.IsAdminId(user.Id) && user.Password == DefaultAdminPassword)
                || (accounts.IsGuestId(user.Id) && user.Password == DefaultGuestPassword);
        }

        /// <summary>a one-way fingerprint of the login name and password.</summary>
        private static string StampOf(User user)
        {
            using (var sha = new SHA256CryptoServiceProvider())
            {
                // The newline separates the two parts, so a name ending in text that is moved into
                // the password start gives a different stamp.
                var joined = user.Username + "\n" + user.Password;
                var builder = new StringBuilder(64);
                foreach (var value in sha.ComputeHash(Encoding.UTF8.GetBytes(joined)))
                {
                    // Lowercase hex, two chars per byte: 32 bytes become a 64-char string,
                    // matching the builder capacity.
                    builder.Append(value.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
