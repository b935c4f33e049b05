/*
 * Launches the built WorldClock.exe under mono and polls once a second, up to 60 times, with
 * xdotool for a visible window of that process titled exactly WorldClock.Net. The test passes if a
 * window is found while the program is still running, and it kills the program afterward.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace WorldClock.Tests
{
    public class StartTests
    {
        private static string Run(string file, string args)
        {
            // Standard output is redirected so ReadToEnd can capture the window ids xdotool
            // prints. It is read before WaitForExit.
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        [Fact]
        public void ProgramStartsAndShowsItsMainWindow()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorldClock.exe");
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                string window = "";
                // The loop ends early once a window id comes back or the program exits.
                for (int i = 0; i < 60 && window.Length == 0 && !program.HasExited; i++)
                {
                    Thread.Sleep(1000);
                    window = Run("xdotool", "search --onlyvisible --pid " + program.Id + " --name \"^WorldClock.Net$\"");
                }

                try
                {
                    Assert.NotEqual("", window);
                    Assert.False(program.HasExited);
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }
    }
}
