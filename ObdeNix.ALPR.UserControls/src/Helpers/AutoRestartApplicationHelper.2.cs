/*
 * Restarts the running application by closing its main window, launching its own executable again
 * and then killing the current process. Both Restart overloads follow that same three-step order.
 * The keyed overload also passes the key to the new instance on its command line. StartProcess
 * builds the launch settings, and the two process helpers act on the current process only.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    public class AutoRestartApplicationHelper
    {
        /// <summary>
        /// Starts the new instance before killing this one, so the restart happens only if the
        /// launch succeeds; any failure is logged and swallowed, leaving the current process
        /// running.
        /// </summary>
        public void Restart()
        {
            try
            {
                // Asks the main window to close first so it can react to a normal close before the
                // process is killed.
                CloseMainWindowCurrentProcess();
                StartProcess(Application.ExecutablePath);
                KillCurrentProcess();
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, failures here propagate to the caller instead of
        /// being logged.
        /// </summary>
        public void Restart(string key)
        {
            try
            {
                Global.WriteLog("AutoRestartApplication " + AppSettingViewModel.Instance.GetClientId());
                // For a key of abc this produces the argument text --skey "abc".
                var argStr = $"--skey \"{key}\"";

                CloseMainWindowCurrentProcess();
                StartProcess(Application.ExecutablePath, argStr);
                KillCurrentProcess();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void CloseMainWindowCurrentProcess()
        {
            var currentProcess = Process.GetCurrentProcess();
            currentProcess.CloseMainWindow();
        }

        private void StartProcess(string processName, string argStr = null, bool runAsAdmin = false, bool useShellExecute = false)
        {
            // Appends .exe only when the name lacks a lowercase or uppercase .exe suffix, so app
            // becomes app.exe while app.exe is left as is.
            if (!processName.EndsWith(".exe") && !processName.EndsWith(".EXE"))
            {
                processName = processName + ".exe";
            }

            var process = new Process();
            process.StartInfo.FileName = processName;
            if (argStr != null)
            {
                process.StartInfo.Arguments = argStr;
            }
            process.StartInfo.RedirectStandardOutput = false;
            if (useShellExecute)
            {
                process.StartInfo.UseShellExecute = runAsAdmin;
            }
            // The new process gets no window unless it is run as administrator.
            process.StartInfo.CreateNoWindow = (!runAsAdmin);
            if (runAsAdmin)
            {
                process.StartInfo.Verb = "runas";
            }
            process.Start();
        }

        private void KillCurrentProcess()
        {
            var currentProcess = Process.GetCurrentProcess();
            currentProcess.Kill();
        }
    }
}
