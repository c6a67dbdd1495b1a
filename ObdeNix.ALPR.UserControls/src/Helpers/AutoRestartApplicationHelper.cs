/*
 * Restarts the running application in three ways, and each one follows the same order: it posts a
 * close to the main form, starts a new instance, then kills the current process. Kill ends this
 * process at once, so the new instance must be started before it. The plain overload logs any
 * error and carries on. The keyed overload passes the key as a quoted --skey argument and rethrows
 * errors. The third overload stops the supervisor app and writes a batch file that waits two
 * seconds before it relaunches the executable with the key and extra arguments. If anything fails,
 * it starts the supervisor again and rethrows.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    public class AutoRestartApplicationHelper
    {
        public void Restart()
        {
            try
            {
                this.CloseMainWindowCurrentProcess();
                this.StartProcess(System.Windows.Forms.Application.ExecutablePath, null, false, false);

                this.KillCurrentProcess();
            }
            catch (Exception e)
            {
                Global.WriteLog(e);
            }

        }

        public void Restart(string key)
        {
            try
            {
                Global.WriteLog("AutoRestartApplication " + AppSettingViewModel.Instance.GetClientId());
                // Double quotes are stripped so the key cannot end the quoted argument early, so
                // a"b becomes --skey "ab". A null key gives --skey "".
                var argStr = string.Format("--skey \"{0}\"", key?.Replace("\"", ""));
                this.CloseMainWindowCurrentProcess();
                this.StartProcess(System.Windows.Forms.Application.ExecutablePath, argStr, false, false);

                this.KillCurrentProcess();
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public void Restart(string key, string attr)
        {
            try
            {
                // Stopped first so it does not react while this process shuts down. The catch
                // block starts it again if the restart fails.
                Global.StopSupervisorApp();
                Global.WriteLog("AutoRestartApplication " + AppSettingViewModel.Instance.GetClientId());
                var exePath = System.Windows.Forms.Application.ExecutablePath;
                var argStr = $"--skey \"{key?.Replace("\"", "")}\" {attr}";
                // The batch runs timeout /t 2 /nobreak and then the quoted executable path with
                // its arguments. Because of the two-second wait, the new instance starts only
                // after this process has been closed and killed below.
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "restart_download.bat"), "timeout /t 2 /nobreak\n" + "\"" + exePath + "\" " + argStr);
                Process p = new Process();
                p.StartInfo.FileName = "restart_download.bat";
                // The batch file was written to the base directory, so the process starts from
                // that same folder.
                p.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                this.CloseMainWindowCurrentProcess();

                this.KillCurrentProcess();
            }
            catch (Exception e)
            {
                // Undoes the StopSupervisorApp call above before the exception propagates.
                Global.StartSupervisorApp(Global.GetAppTitle(false));
                throw e;
            }
        }

        /// <summary>
        /// Does nothing when Global.mainForm is null.
        /// </summary>
        private void CloseMainWindowCurrentProcess()
        {
            // Posts the close request to the main window, as CloseMainWindow does on Windows (on Mono
            // CloseMainWindow ends this process at once, before the new one is started).
            Global.mainForm?.BeginMainFormInvoke(() => Global.mainForm.FormControl.Close());
        }

        private void StartProcess(string processName, string argStr = null, bool runAsAdmin = false, bool useShellExecute = false)
        {
            // Appends .exe only when neither exact suffix matches, so App becomes App.exe and
            // App.Exe becomes App.Exe.exe.
            if (!processName.EndsWith(".exe") && !processName.EndsWith(".EXE")) processName += ".exe";

            // Hands cmd.exe the quoted path followed by argStr. A null argStr adds nothing after
            // the trailing space.
            Process.Start(new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                Arguments = "\"" + processName + "\" " + argStr
            });
        }

        private void KillCurrentProcess()
        {
            // Ends this process at once, so no code after this call runs.
            Process.GetCurrentProcess().Kill();
        }

    }
}
