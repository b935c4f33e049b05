using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading;

namespace WorldClock
{
    /// <summary>
    /// The main window's clock and sun/moon panels, the timer that moves the clock on, and the
    /// hourly and quarter-hour chimes.
    /// </summary>
    public partial class WCMain
    {
        #region Clock Member Variables

        private System.Windows.Forms.Timer tmrClock;
        private DateTime lastClockTick = DateTime.Now;

        #endregion

        #region Clock

        private void StartClockTimer()
        {
            this.tmrClock = new System.Windows.Forms.Timer();
            this.tmrClock.Interval = 1000;
            this.tmrClock.Tick += tmrClock_Tick;
            this.tmrClock.Start();
        }

        /// <summary>
        /// Once a second: a new minute chimes and repaints the window, and with ClockShowSeconds
        /// the clock panel is repainted every second.
        /// </summary>
        private void tmrClock_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            bool newMinute = now.ToString("yyyyMMddHHmm") != lastClockTick.ToString("yyyyMMddHHmm");
            lastClockTick = now;

            if (newMinute)
            {
                PlayChimes(ChimesAt(now));
                Invalidate();
            }
            else if (wcSettings.DrawClock && wcSettings.ClockShowSeconds)
            {
                // A margin, as the panel's width follows the width of the time's digits.
                Rectangle r = WCDrawClock.ClockPanelRect;
                r.Inflate(r.Height, r.Height / 2);
                Invalidate(r);
            }
        }

        private void PaintClockPanels(System.Windows.Forms.PaintEventArgs e)
        {
            if (wcSettings.DrawSunMoonInfo && PaintTouches(e, WCDrawSunMoon.SunMoonPanelRect))
                WCDrawSunMoon.DrawSunMoon(e.Graphics, this.ClientSize.Width, this.ClientSize.Height);

            if (wcSettings.DrawClock)
                WCDrawClock.DrawClock(e.Graphics, this.ClientSize.Width, this.ClientSize.Height, DateTime.Now);
        }

        #endregion

        #region Chimes

        /// <summary>
        /// The sounds that chime at this time, in order. On the hour SoundHourMode gives "Big Ben",
        /// the toll struck once for each hour (1 to 12), or both; at a quarter, half or three
        /// quarters past, SoundQuarterHour gives one quarter chime for each quarter. Nothing sounds
        /// from QuietTimeStart up to QuietTimeEnd when QuietTimeEnabled is set.
        /// </summary>
        internal static List<string> ChimesAt(DateTime time)
        {
            WCSettings s = wcSettings;
            List<string> sounds = new List<string>();
            TimeSpan t = time.TimeOfDay;

            if (!PlayHourlySounds)
                return sounds;

            if (s.QuietTimeEnabled)
            {
                // A start after the end is a quiet time across midnight.
                bool quiet = s.QuietTimeStart <= s.QuietTimeEnd ? (t >= s.QuietTimeStart && t < s.QuietTimeEnd) : (t >= s.QuietTimeStart || t < s.QuietTimeEnd);
                if (quiet)
                    return sounds;
            }

            if (time.Minute == 0)
            {
                if (s.SoundHourMode == WCSettings.WCSoundHourMode.BigBen || s.SoundHourMode == WCSettings.WCSoundHourMode.Both)
                    sounds.Add("BigBen");

                if (s.SoundHourMode == WCSettings.WCSoundHourMode.Toll || s.SoundHourMode == WCSettings.WCSoundHourMode.Both)
                    for (int i = 0; i < (time.Hour + 11) % 12 + 1; i++)
                        sounds.Add("Toll");
            }
            else if (time.Minute % 15 == 0 && s.SoundQuarterHour)
            {
                for (int i = 0; i < time.Minute / 15; i++)
                    sounds.Add("Quarter");
            }

            return sounds;
        }

        /// <summary>
        /// Plays the sounds one after the other with the framework's sound player, away from the
        /// window's thread. Each is stopped after its length (from its header's bytes a second):
        /// Mono's player, without a sound device, stays silent but never ends a sound itself.
        /// </summary>
        private static void PlayChimes(List<string> sounds)
        {
            if (sounds.Count == 0)
                return;

            Thread player = new Thread(() =>
            {
                foreach (string sound in sounds)
                {
                    try
                    {
                        using (Stream wav = typeof(WCMain).Assembly.GetManifestResourceStream("WorldClock.Sounds." + sound + ".wav"))
                        using (SoundPlayer sp = new SoundPlayer(wav))
                        {
                            byte[] header = new byte[44];
                            wav.Read(header, 0, header.Length);
                            wav.Position = 0;

                            sp.Play();
                            Thread.Sleep((int)((wav.Length - header.Length) * 1000 / BitConverter.ToInt32(header, 28)));
                            sp.Stop();
                        }
                    }
                    catch (Exception) { }
                }
            });
            player.IsBackground = true;
            player.Start();
        }

        #endregion
    }
}
