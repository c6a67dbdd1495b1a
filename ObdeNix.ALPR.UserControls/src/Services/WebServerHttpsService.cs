/*
 * Checks an HTTPS certificate file and then installs it for a port by running ObdeNix.Command.exe
 * with elevation. ValidateCertificate loads the file with its password and rejects missing files,
 * certificates without a private key, expired certificates and unreadable ones, each with a
 * localized exception message. Install runs that check first, builds a quoted command line, starts
 * the helper with the runas verb and waits for it, treating a nonzero exit code as failure.
 */
using ObdeNix.Common.Internationalization;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace ObdeNix.ALPR.UserControls.Services
{
    public static class WebServerHttpsService
    {
        /// <summary>
        /// Command type number passed to the helper as --type.
        /// </summary>
        const int InstallHttpsCertCommandType = 4;

        public static void ValidateCertificate(string file, string password)
        {
            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file))
            {
                throw new Exception(StringResources.Find("HTTPS_CERT_FILE_NOT_FOUND"));
            }

            X509Certificate2 cert = null;
            try
            {
                // A null password is treated as empty.
                cert = new X509Certificate2(file, password ?? string.Empty);
                if (!cert.HasPrivateKey)
                {
                    throw new Exception(StringResources.Find("HTTPS_CERT_NO_PRIVATE_KEY"));
                }

                // The expiry time is compared against the local time.
                if (cert.NotAfter < DateTime.Now)
                {
                    throw new Exception(StringResources.Find("HTTPS_CERT_EXPIRED", cert.NotAfter.ToString("yyyy-MM-dd")));
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // Loading errors, such as a wrong password or a corrupt file, arrive as
                // CryptographicException and are rethrown with a localized prefix.
                throw new Exception(StringResources.Find("HTTPS_CERT_INVALID") + ": " + ex.Message);
            }
            finally
            {
                if (cert != null)
                {
                    // Releases the certificate's resources whether validation passed or threw.
                    cert.Reset();
                }
            }
        }

        public static void Install(int port, string file, string password)
        {
            ValidateCertificate(file, password);

            string exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObdeNix.Command.exe");
            if (!File.Exists(exePath))
            {
                throw new Exception("ObdeNix.Command.exe not found");
            }

            ProcessStartInfo start = new ProcessStartInfo();
            start.FileName = exePath;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // File and password are quoted so that spaces and quote characters survive argument
            // parsing; the port is numeric and is passed as is.
            start.Arguments = string.Format("--type {0} -p1 {1} -p2 {2} -p3 {3}", InstallHttpsCertCommandType, Quote(file), Quote(password ?? string.Empty), port);
            start.UseShellExecute = true;
            // The runas verb asks Windows for elevation, which requires UseShellExecute. A
            // declined prompt surfaces as a Win32Exception, which is caught below.
            start.Verb = "runas";

            try
            {
                using (Process proc = Process.Start(start))
                {
                    if (proc == null)
                    {
                        throw new Exception(StringResources.Find("HTTPS_INSTALL_FAILED"));
                    }

                    // Blocks the caller until the helper exits.
                    proc.WaitForExit();
                    if (proc.ExitCode != 0)
                    {
                        throw new Exception(StringResources.Find("HTTPS_INSTALL_FAILED") + " (" + proc.ExitCode + ")");
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                throw new Exception(StringResources.Find("HTTPS_INSTALL_FAILED") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Quotes a value by Windows command-line rules. Backslashes before a quote are doubled and
        /// the quote is escaped, and trailing backslashes are doubled so they do not escape the
        /// closing quote. For example, a"b becomes "a\"b" and C:\dir\ becomes "C:\dir\\".
        /// </summary>
        static string Quote(string value)
        {
            string result = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            result = Regex.Replace(result, @"(\\+)$", @"$1$1");
            return "\"" + result + "\"";
        }
    }
}
