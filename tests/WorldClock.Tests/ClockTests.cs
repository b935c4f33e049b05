using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace WorldClock.Tests
{
    public class ClockTests
    {
        /// <summary>
        /// Runs the code with the computer's time zone set to the given one (Mono reads TZ).
        /// </summary>
        private static T InZone<T>(string zone, Func<T> f)
        {
            string saved = Environment.GetEnvironmentVariable("TZ");
            try
            {
                SetZone(zone);
                return f();
            }
            finally
            {
                SetZone(saved);
            }
        }

        private static void SetZone(string zone)
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
            // TimeZone.CurrentTimeZone keeps the zone it first read until it is cleared.
            typeof(TimeZone).GetField("currentTimeZone", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void ClockPanelShowsTheTimeItIsGiven()
        {
            WCMain.wcSettings = new WCSettings { ClockStyle = 1, ClockPosition = 4, ClockShowDate = false, ClockShowSeconds = true,
                ClockHourHandColor = Color.Red, ClockSecondHandColor = Color.Blue, ClockHourHandSize = 6, ClockSecondHandSize = 6 };
            WCDrawClock.CreateClockFaceBitmaps();

            using (Bitmap bmp = new Bitmap(800, 600))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    WCDrawClock.DrawClock(g, bmp.Width, bmp.Height, new DateTime(2024, 6, 21, 3, 0, 30));

                Rectangle r = WCDrawClock.ClockPanelRect;
                int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, radius = r.Width / 2;
                Func<int, int, int> at = (dx, dy) => bmp.GetPixel(cx + dx, cy + dy).ToArgb();

                Assert.Equal(new Point(336, 236), r.Location);
                Assert.Equal(Color.Red.ToArgb(), at(radius * 3 / 10, 0));      // hour hand at 3
                Assert.Equal(Color.Red.ToArgb(), at(0, -radius * 4 / 10));     // minute hand at 12
                Assert.Equal(Color.Blue.ToArgb(), at(0, radius * 6 / 10));     // second hand at 6
                Assert.Equal(Color.Silver.ToArgb(), at(-radius * 3 / 10, 0));  // nothing at 9
            }
        }

        [Fact]
        public void SunAndMoonTimesComeInOrderInThePlacesLocalTimeEastOfUtcToo()
        {
            const double lat = 35.6895, lon = 139.6917;   // Tokyo, UTC+9
            WCMain.wcSettings = new WCSettings { Latitude = lat, Longitude = lon, Use24HourTime = true };

            // The panel on a computer in Tokyo, and the moon from a computer on UTC given in
            // Tokyo's time, whose calendar day no zone offset can shift.
            InZone("Asia/Tokyo", () =>
            {
                using (Bitmap bmp = new Bitmap(800, 600))
                using (Graphics g = Graphics.FromImage(bmp))
                    WCDrawSunMoon.DrawSunMoon(g, bmp.Width, bmp.Height);
                return 0;
            });
            WCMoonInfo utc = InZone("Etc/UTC", () => new WCMoonInfo(lat, lon, 9, true));
            WCSunInfo sun = WCDrawSunMoon.SunInfo;
            WCMoonInfo moon = WCDrawSunMoon.MoonInfo;

            // Tokyo's sunrise is 04:25 to 06:51 and its sunset 16:28 to 19:01 through the year.
            Assert.True(sun.SunRiseD < sun.SunSetD);
            Assert.InRange(sun.SunRiseD.Hour, 4, 6);
            Assert.InRange(sun.SunSetD.Hour, 16, 19);
            Assert.Equal(sun.SunRiseD.ToString("HH:mm"), sun.SunRiseS);

            // A given date gives that day's times: Tokyo's sunrise on 21 June 2024 is 04:25.
            WCSunInfo june = InZone("Asia/Tokyo", () => new WCSunInfo(lat, lon, 9, true, new DateTime(2024, 6, 21)));
            Assert.InRange(june.SunRiseD, new DateTime(2024, 6, 21, 4, 22, 0), new DateTime(2024, 6, 21, 4, 28, 0));

            // Tokyo's scan runs from 21:00 the day before to 04:00 the day after, the UTC one from
            // 06:00 today to 13:00 tomorrow in Tokyo's time: the events both hold must agree.
            DateTime from = DateTime.UtcNow.Date.AddHours(6.5), to = DateTime.UtcNow.Date.AddHours(27.5);
            int agreed = 0;
            foreach (var pair in new[] { Tuple.Create(moon.MoonRiseD, utc.MoonRiseD), Tuple.Create(moon.MoonSetD, utc.MoonSetD) })
            {
                Assert.True(pair.Item1[1] == DateTime.MinValue || pair.Item1[0] < pair.Item1[1]);
                foreach (DateTime t in pair.Item1.Where(t => t > from && t < to))
                {
                    Assert.Contains(pair.Item2, u => Math.Abs((u - t).TotalMinutes) <= 3);
                    agreed++;
                }
            }
            Assert.True(agreed > 0);
        }

        [Fact]
        public void ChimesSoundOnTheHourAndQuartersButNotInQuietTime()
        {
            WCMain.wcSettings = new WCSettings { SoundHourMode = WCSettings.WCSoundHourMode.Both, SoundQuarterHour = true,
                QuietTimeEnabled = true, QuietTimeStart = new TimeSpan(22, 0, 0), QuietTimeEnd = new TimeSpan(7, 0, 0) };
            Func<int, int, string> at = (h, m) => String.Join(",", WCMain.ChimesAt(new DateTime(2024, 6, 21, h, m, 0)));

            Assert.Equal("BigBen,Toll,Toll,Toll", at(15, 0));
            Assert.Equal("BigBen" + String.Concat(Enumerable.Repeat(",Toll", 12)), at(12, 0));
            Assert.Equal("Quarter,Quarter,Quarter", at(10, 45));
            Assert.Equal("", at(10, 50));

            // Quiet from 22:00 across midnight up to 07:00
            Assert.Equal("", at(22, 0));
            Assert.Equal("", at(3, 15));
            Assert.Equal("BigBen" + String.Concat(Enumerable.Repeat(",Toll", 7)), at(7, 0));

            // A quiet time within the day
            WCMain.wcSettings.QuietTimeStart = new TimeSpan(13, 0, 0);
            WCMain.wcSettings.QuietTimeEnd = new TimeSpan(14, 0, 0);
            Assert.Equal("", at(13, 30));
            Assert.Equal("Quarter,Quarter", at(23, 30));
        }
    }
}
