/*
 * Runs the program and two of its helpers as separate mono processes and checks their effects from
 * outside: the files they write, their exit codes, and the supervisor's state. Each process test
 * works in a fresh copy of the build output made by CopyProgram, deleted again in finally, and
 * starts its processes through StartMono with the stubs/programs folder first on PATH. WaitFor
 * polls from the test thread, because these checks look at other processes and at files rather
 * than at the test program's own windows.
 */
using System;
using System.Diagnostics;
using System.IO;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Jobs.Misc
{
    /// <summary>
    /// The jobs that run in processes of their own: the start with its arguments up to the licence
    /// check, the restart helper and the supervisor, with the stand-ins of the
    /// Windows programs they start (stubs/programs).
    /// </summary>
    [Collection("Program")]
    public class MiscProcessTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Four folders above the output folder, then stubs/programs. Because StartMono puts it
        /// first on PATH, its programs are found before others of the same name.
        /// </summary>
        private static readonly string StandInPrograms = Path.GetFullPath(Path.Combine(BaseDir, "..", "..", "..", "..", "stubs", "programs"));

        /// <summary>
        /// A copy of the built program (the assemblies, native stand-ins, config and string table
        /// beside the tests) in a temporary folder, so that its configuration stays apart.
        /// </summary>
        private static string CopyProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alpr-misc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Only the top-level files are copied, plus the Internationalization folder. Other
            // subfolders of the output are left out.
            foreach (string file in Directory.GetFiles(BaseDir))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            string strings = Path.Combine(BaseDir, "Internationalization");
            Directory.CreateDirectory(Path.Combine(dir, "Internationalization"));
            foreach (string file in Directory.GetFiles(strings))
            {
                File.Copy(file, Path.Combine(dir, "Internationalization", Path.GetFileName(file)));
            }
            return dir;
        }

        private static Process StartMono(string dir, string arguments)
        {
            // Both output streams are redirected and read asynchronously by handlers that discard
            // the lines, so the child never blocks on a full pipe.
            var info = new ProcessStartInfo("mono", arguments)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["PATH"] = StandInPrograms + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            Process process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static bool WaitFor(Func<bool> condition, int timeoutMS)
        {
            // Polls every 100 ms. A condition that is already true returns at once without
            // sleeping; a timeout of 0 gives up after the first failed check.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMS);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                System.Threading.Thread.Sleep(100);
            }
            return true;
        }

        [Fact]
        public void StartedWithTheLicenceStandInTheProgramEndsAtTheLicenceCheckAfterTakingItsArguments()
        {
            string dir = CopyProgram();
            try
            {
                // The program gets a language of 1 and a download value of 7. The language is
                // checked below as ENGLISH.
                using (Process program = StartMono(dir, "ObdeNixALPRUserControls.exe --language 1 --download 7"))
                {
                    bool ended = program.WaitForExit(20000);
                    // A program still running after 20 s is killed so the test cannot hang, and
                    // the next assertion then fails.
                    if (!ended) program.Kill();
                    Assert.True(ended, "the program did not end at the licence check");
                    Assert.Equal(0, program.ExitCode);
                }

                // The arguments were applied and saved before the licence check ...
                string saved = File.ReadAllText(Path.Combine(dir, "Configurations", "app.cfg"));
                // app.cfg may be plain JSON or encrypted. Text that starts with "{" after leading
                // whitespace is parsed as it is; anything else goes through Crypt.Decrypt first.
                AppSetting setting = JsonConvert.DeserializeObject<AppSetting>(saved.TrimStart().StartsWith("{") ? saved : Crypt.Decrypt(saved));
                Assert.Equal(LANGUAGE_ENUM.ENGLISH, setting.Language);
                // A non-empty ClientId shows the settings were written with a client id before the
                // program ended.
                Assert.False(string.IsNullOrEmpty(setting.ClientId));
                // ... and nothing behind the check ran: no database, no window loop.
                Assert.Empty(Directory.GetFiles(dir, "record-data-*.db"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RestartStartsTheProgramAgainWithTheKeyThroughCmdAndEndsTheOldOne()
        {
            string dir = CopyProgram();
            try
            {
                // A program that calls the restart helper, and records the arguments when it is
                // started again.
                File.WriteAllText(Path.Combine(dir, "RestartHost.cs"),
                    "public static class RestartHost { public static void Main(string[] args) {\n" +
                    "  if (args.Length > 0) { System.IO.File.WriteAllText(\"restarted.txt\", string.Join(\"|\", args)); return; }\n" +
                    "  new ObdeNix.ALPR.UserControls.Helpers.AutoRestartApplicationHelper().Restart(\"KEY \\\"1\");\n" +
                    "  System.IO.File.WriteAllText(\"survived.txt\", \"\"); } }\n");
                // The host written above, started with no arguments, calls Restart with a key that
                // contains a double quote, and writes survived.txt only if Restart returns.
                // Started with arguments, it writes them joined by "|" to restarted.txt. mcs
                // builds the host against the program's exe in the copy folder.
                using (Process mcs = Process.Start(new ProcessStartInfo("mcs", "-out:RestartHost.exe -r:ObdeNixALPRUserControls.exe RestartHost.cs") { WorkingDirectory = dir, UseShellExecute = false }))
                {
                    Assert.True(mcs.WaitForExit(15000) && mcs.ExitCode == 0, "mcs");
                }

                using (Process host = StartMono(dir, "RestartHost.exe"))
                {
                    bool ended = host.WaitForExit(15000);
                    if (!ended) host.Kill();
                    Assert.True(ended);
                    // A non-zero exit together with no survived.txt shows that Restart ended the
                    // host instead of returning.
                    Assert.NotEqual(0, host.ExitCode);
                }
                Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "restarted.txt")), 10000), "not started again");
                // The relaunch receives two arguments, "--skey" and the key, and the key arrives
                // as KEY 1 without its quote.
                Assert.Equal("--skey|KEY 1", File.ReadAllText(Path.Combine(dir, "restarted.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "survived.txt")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SupervisorStartsThroughTheWakeUpAppAndStops()
        {
            // The wake-up app lies beside the program (start.sh puts it there); the supervisor
            // stand-in is built beside it.
            string wakeUp = Path.Combine(BaseDir, "ObdeNix.WakeUpApplication.exe");
            // Overwrites any earlier copy; the finally block deletes it.
            File.Copy(Path.Combine(StandInPrograms, "ObdeNix.WakeUpApplication.exe"), wakeUp, true);
            try
            {
                // No supervisor may be running before the start.
                Assert.False(Global.IsSupervisorRunning());
                Global.StartSupervisorApp("ALPR");
                Assert.True(WaitFor(Global.IsSupervisorRunning, 5000), "the supervisor did not start");
                // A start by the program leaves UserStopSuppervisorApp false, and
                // StopSupervisorApp sets it to true.
                Assert.False(Global.UserStopSuppervisorApp);

                Assert.True(Global.StopSupervisorApp());
                Assert.False(Global.IsSupervisorRunning());
                Assert.True(Global.UserStopSuppervisorApp);
            }
            finally
            {
                // Stops a supervisor left running after a failed assertion, so later tests begin
                // with none running.
                if (Global.IsSupervisorRunning()) Global.StopSupervisorApp();
                File.Delete(wakeUp);
            }
        }
    }
}
