using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ObdeNix.Common.Helpers
{
    /// <summary>
    /// Finds, starts and stops the helper programs that run beside the application. A process is
    /// found by its executable name (with or without ".exe"); with checkDirectory only one whose
    /// executable lies in the given folder counts.
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// May throw when a process's path cannot be read.
        /// </summary>
        public static bool IsProcessRunning(string exeName, string directory, bool checkDirectory = true)
        {
            List<Process> processes = FindProcesses(exeName, directory, checkDirectory);
            processes.ForEach(p => p.Dispose());
            return processes.Count > 0;
        }

        /// <summary>
        /// As IsProcessRunning, but false instead of an exception.
        /// </summary>
        public static bool IsProcessRunningSafe(string exeName, string directory, bool checkDirectory = true)
        {
            try
            {
                return IsProcessRunning(exeName, directory, checkDirectory);
            }
            catch
            {
                return false;
            }
        }

        public static void KillProcess(string exeName, string directory, bool checkDirectory = true)
        {
            foreach (Process process in FindProcesses(exeName, directory, checkDirectory))
            {
                using (process)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
        }

        /// <summary>
        /// Starts exeName from workingDirectory without waiting for it.
        /// </summary>
        public static void RunApplication(string exeName, string workingDirectory, string arguments, bool createNoWindow = true, bool useShellExecute = false)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(workingDirectory, exeName), arguments)
            {
                WorkingDirectory = workingDirectory,
                CreateNoWindow = createNoWindow,
                UseShellExecute = useShellExecute
            };
            Process.Start(info)?.Dispose();
        }

        /// <summary>
        /// Starts appName (".exe" is added when missing) from workingDirectory, elevated when
        /// asked, and waits for it to end when asked.
        /// </summary>
        public static void StartProcess(string appName, string workingDirectory, string arguments, bool createNoWindow, bool runAsAdministrator, bool waitForExit)
        {
            string exeName = appName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? appName : appName + ".exe";
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(workingDirectory, exeName), arguments)
            {
                WorkingDirectory = workingDirectory,
                CreateNoWindow = createNoWindow,
                UseShellExecute = runAsAdministrator,
                WindowStyle = createNoWindow ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal
            };
            if (runAsAdministrator) info.Verb = "runas";
            using (Process process = Process.Start(info))
            {
                if (waitForExit && process != null) process.WaitForExit();
            }
        }

        /// <summary>
        /// The name of this program's executable without ".exe".
        /// </summary>
        public static string GetCurrentProcessName()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null) return Path.GetFileNameWithoutExtension(entry.Location);
            using (Process process = Process.GetCurrentProcess())
            {
                return process.ProcessName;
            }
        }

        private static List<Process> FindProcesses(string exeName, string directory, bool checkDirectory)
        {
            string name = exeName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? exeName.Substring(0, exeName.Length - 4) : exeName;
            string folder = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            List<Process> found = new List<Process>();
            foreach (Process process in Process.GetProcessesByName(name))
            {
                if (!checkDirectory || string.Equals(Path.GetDirectoryName(process.MainModule.FileName), folder, StringComparison.OrdinalIgnoreCase))
                    found.Add(process);
                else
                    process.Dispose();
            }
            return found;
        }
    }
}
