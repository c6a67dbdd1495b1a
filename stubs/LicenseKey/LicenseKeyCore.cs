// Stand-in for the licence service ObdeNix.LicenseKey.Core (the vendor's licence-key reader and
// its activation program). It always refuses: GetLicenseKeyInfo finds no licence and
// OpenLicenseKeyActivationApp opens nothing. See README "Stand-ins".
using System;

namespace ObdeNix.LicenseKey.Core
{
    /// <summary>
    /// Which program asks for its licence.
    /// </summary>
    public enum LICENSE_APP_TYPE_ENUM
    {
        ALPR
    }

    public class LicenseKeyCore
    {
        /// <summary>
        /// No licence can be read on this machine, so this is always null.
        /// </summary>
        public RegeditLicenseKeyInfo GetLicenseKeyInfo(LICENSE_APP_TYPE_ENUM appType)
        {
            return null;
        }

        /// <summary>
        /// The activation program does not exist here; nothing is opened.
        /// </summary>
        public void OpenLicenseKeyActivationApp(LICENSE_APP_TYPE_ENUM appType, string title, Enum language)
        {
        }
    }
}
