/*
 * Tests the taskbar clock in two parts: the text ClockText builds from a format string and
 * settings, and how the taskbar clock passes between a separately started Python taskbar script
 * and either the program or a WCTaskbar hook. The script reports each change of holder on its
 * output, and ReadLine waits for those lines. Tests that write the taskbar settings section
 * restore a snapshot in finally and kill the script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace WorldClock.Tests
{
    // The stand-in taskbar (stubs/taskbar/taskbar.py) prints "clock: program" or "clock: own"
    // whenever its clock changes hands.
    public class TaskbarTests
    {
        private static Process StartTaskbar()
        {
            // Walks up from the test output directory one parent at a time until it finds
            // stubs/taskbar/taskbar.py. Trimming the trailing separator makes GetDirectoryName
            // return the parent rather than the same directory.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "taskbar", "taskbar.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));

            Process taskbar = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "taskbar", "taskbar.py") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading this first line waits until the script is up and holding its own clock
            // before the test goes on.
            Assert.Equal("clock: own", ReadLine(taskbar));
            return taskbar;
        }

        private static string ReadLine(Process taskbar)
        {
            Task<string> line = taskbar.StandardOutput.ReadLineAsync();
            // Waits up to 60 seconds for a line. On timeout it returns "(nothing)", so an equality
            // assertion fails with a readable value instead of hanging.
            return line.Wait(60000) ? line.Result : "(nothing)";
        }

        [Fact]
        public void ClockTextFollowsTheFormatTheHourSettingsAndTheWeather()
        {
            // The USTR tokens checked at the end read the city name and conditions from this
            // static handler.
            WCMain.wcWeatherHandler = new WCWeatherHandler(WCSettings.WCWeatherAPI.AccuWeather);
            WCMain.wcWeatherHandler.SetLICityName("Oslo");
            WCMain.wcWeatherHandler.SetCCConditions("Light snow");
            WCSettings s = new WCSettings { TaskbarHour12 = 0, TaskbarHourZero = 1, WeatherCityDisplayName = "" };
            DateTime midnight = new DateTime(2026, 3, 7, 0, 5, 9);
            DateTime afternoon = new DateTime(2026, 3, 7, 13, 30, 0);

            // Traced: with TaskbarHour12 at 0, hh, nn and ss give 00, 05 and 09, the literal \n
            // becomes a newline, and yyyy-mm-dd gives 2026-03-07. On the next line h, d and m give
            // unpadded 13, 7 and 3.
            Assert.Equal("00:05:09\n2026-03-07", WCTaskbarClock.ClockText(s, "hh:nn:ss\\nyyyy-mm-dd", midnight));
            Assert.Equal("13:30 7.3.", WCTaskbarClock.ClockText(s, "h:nn d.m.", afternoon));

            s.TaskbarHour12 = 1;
            // In 12-hour mode 13:30 shows as 1, and the _h token pads it with a space to " 1".
            Assert.Equal(" 1:30", WCTaskbarClock.ClockText(s, "_h:nn", afternoon));
            // Hour 0 in 12-hour mode shows as 0 while TaskbarHourZero is 1, and as 12 once it is
            // 0.
            Assert.Equal("0:05", WCTaskbarClock.ClockText(s, "h:nn", midnight));
            s.TaskbarHourZero = 0;
            Assert.Equal("12:05", WCTaskbarClock.ClockText(s, "h:nn", midnight));

            // Quoted text is copied literally; USTR3 gives the handler's city name and USTR1 its
            // conditions.
            Assert.Equal("today in Oslo: Light snow", WCTaskbarClock.ClockText(s, "\"today in\" USTR3: USTR1", midnight));
        }

        [Fact]
        public void ProgramStartedWithTheTaskbarClockOnPutsItsClockInTheTaskbar()
        {
            WCSettings saved = new WCSettings();
            Process taskbar = StartTaskbar();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorldClock.exe");
            try
            {
                // Only the taskbar section is written, with TaskbarNoClock 0, so the program
                // starts with its taskbar clock on.
                new WCSettings { TaskbarNoClock = 0 }.SaveRegistrySettingsSection(saved.cRegBaseKeyT);
                using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
                {
                    Assert.Equal("clock: program", ReadLine(taskbar));
                    // Mono's Kill of a program just started can fail as if it had exited: it gets a second first
                    Assert.False(program.WaitForExit(1000));
                    // Killing the program must hand the clock back to the taskbar, which the
                    // "clock: own" line after the using block confirms.
                    program.Kill();
                }
                Assert.Equal("clock: own", ReadLine(taskbar));
            }
            finally
            {
                saved.SaveRegistrySettingsSection(saved.cRegBaseKeyT);
                taskbar.Kill();
            }
        }

        [Fact]
        public void HookLoadsRefreshesFromTheRegistryAndUnloads()
        {
            WCSettings saved = new WCSettings();
            Process taskbar = StartTaskbar();
            WCTaskbar wcTaskbar = new WCTaskbar();
            try
            {
                // The format is stored before the hook loads, and Clock.Lines reflect it, so the
                // hook takes its format from the stored taskbar section.
                WCSettings s = new WCSettings { TaskbarDateTimeFormat = "\"first\"" };
                s.SaveRegistrySettingsSection(s.cRegBaseKeyT);
                wcTaskbar.LoadTaskbarHook();
                Assert.True(wcTaskbar.HookEnabled);
                Assert.Equal("clock: program", ReadLine(taskbar));
                Assert.Equal(new[] { "first" }, wcTaskbar.Clock.Lines);

                s.TaskbarDateTimeFormat = "\"second\"\\n\"line\"";
                s.SaveRegistrySettingsSection(s.cRegBaseKeyT);
                // SendRefresh picks up the newly stored format, and its \n splits the clock into
                // two lines.
                wcTaskbar.SendRefresh();
                Assert.Equal(new[] { "second", "line" }, wcTaskbar.Clock.Lines);

                // The taskbar holds one clock: a second hook is refused
                WCTaskbar other = new WCTaskbar();
                other.LoadTaskbarHook();
                Assert.False(other.HookEnabled);

                wcTaskbar.UnloadTaskbarHook();
                Assert.False(wcTaskbar.HookEnabled);
                Assert.Equal("clock: own", ReadLine(taskbar));
            }
            finally
            {
                // The hook is unloaded again in finally so it is released even when an earlier
                // assertion fails.
                wcTaskbar.UnloadTaskbarHook();
                saved.SaveRegistrySettingsSection(saved.cRegBaseKeyT);
                taskbar.Kill();
            }
        }
    }
}
