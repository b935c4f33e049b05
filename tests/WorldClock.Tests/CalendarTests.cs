/*
 * Draws the calendar into a 1600 by 900 bitmap under settings built for each case, then checks
 * what WCDrawCalendar holds after that draw: the month rectangles, the holiday boxes and their
 * names. UseSettings replaces the global WCMain.wcSettings and Draw renders. BoxedName then maps a
 * date to its grid cell, finds the box there, checks for red pixels and returns the box's name.
 * Shown keeps only the known holidays that fall in the three months around today, so the holiday
 * tests check different days as the date moves. The last two tests call the ISO week method by
 * reflection and DateSystem's observed-day rules directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Nager.Date;
using Nager.Date.Model;
using Xunit;

namespace WorldClock.Tests
{
    public class CalendarTests
    {
        /// <summary>
        /// Easter Sunday for 2025 to 2035, keyed by year; for any other year the tests use
        /// DateTime.MinValue, which Shown drops because it falls before every window.
        /// </summary>
        private static readonly Dictionary<int, DateTime> Easter = new[]
        {
            new DateTime(2025, 4, 20), new DateTime(2026, 4, 5), new DateTime(2027, 3, 28), new DateTime(2028, 4, 16),
            new DateTime(2029, 4, 1), new DateTime(2030, 4, 21), new DateTime(2031, 4, 13), new DateTime(2032, 3, 28),
            new DateTime(2033, 4, 17), new DateTime(2034, 4, 9), new DateTime(2035, 3, 25)
        }.ToDictionary(d => d.Year);

        internal static void UseSettings(string country, string county, int months, int position, int style, bool monday)
        {
            // A whole new settings object on each call, so no value from an earlier case carries
            // over; holiday boxes are outlined in red, not filled.
            WCMain.wcSettings = new WCSettings
            {
                DrawSchedule = false, CalendarNumberOfMonths = months, CalendarPosition = position, CalendarStyle = style,
                CalendarFirstDayOfWeekIsMonday = monday, CalendarShowWeekNumbers = false, CalendarXOffset = 0, CalendarYOffset = 0,
                CalendarScaleFactor = 1.0, CalendarDisplayOverride = true, CalendarTintColor = Color.Black,
                CalendarFontColor = Color.White, CalendarWeekendFontTextColor = Color.Orange, CalendarTodayCircleEnabled = false,
                CalendarHolidaysRectangleEnabled = true, CalendarHolidaysRectangleFilled = false, CalendarHolidaysRectangleColor = Color.Red,
                CalendarHolidaysRectangleXOffset = 0, CalendarHolidaysRectangleYOffset = 0, CalendarHolidaysUseEnglishName = true,
                CalendarHolidaysCountryCode = country, CalendarHolidaysProvinceCode = county
            };
        }

        internal static Bitmap Draw()
        {
            // This size is repeated as w and h in the layout test.
            Bitmap bmp = new Bitmap(1600, 900);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                WCDrawCalendar.DrawCalendar(g, bmp.Width, bmp.Height);
            }
            return bmp;
        }

        /// <summary>
        /// The tooltip name of the box in the day's cell (Sunday-first grid of the "Last, This,
        /// Next" layout), after checking that a red box is drawn there; null when none.
        /// </summary>
        internal static string BoxedName(Bitmap bmp, DateTime day)
        {
            DateTime now = DateTime.Now;
            // Index 0 is last month, 1 this month and 2 next month: with now in December 2025, a
            // day in January 2026 gives 12 + 1 - 12 + 1 = 2.
            RectangleF month = WCDrawCalendar.CalendarMonthRects[(day.Year - now.Year) * 12 + day.Month - now.Month + 1];
            // Cells are counted from the first slot of a Sunday-first grid: in a month that starts
            // on a Wednesday (3), day 15 is cell 17, which gives column 17 % 7 = 3 and week row 17
            // / 7 = 2.
            int cell = (int)new DateTime(day.Year, day.Month, 1).DayOfWeek + day.Day - 1;
            // A box matches when its top-left corner lies just inside that month's rectangle and
            // its offset from the month's corner, counted in box widths and box heights after a
            // 4-pixel drop, rounds to the cell's column and to its week row plus one; FindIndex
            // takes the first match.
            int i = WCDrawCalendar.HolidayRectangles.FindIndex(r => month.Contains(r.X + 1, r.Y + 1)
                && Math.Round((r.X - month.X) / r.Width) == cell % 7 && Math.Round((r.Y - month.Y - 4) / r.Height) == cell / 7 + 1);
            // When no box is in the cell, the method returns null before any pixel check, which
            // the county test relies on.
            if (i < 0)
                return null;

            // Rounded so the pixel loop runs over whole coordinates; because the loop stops before
            // Right and Bottom, those two edges are not scanned.
            Rectangle box = Rectangle.Round(WCDrawCalendar.HolidayRectangles[i]);
            bool red = false;
            for (int x = box.Left; x < box.Right; x++)
                for (int y = box.Top; y < box.Bottom; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    // A pixel counts as red when red is over 100 and more than twice both green
                    // and blue; this rules out the black background, the white text and the orange
                    // weekend text (255, 165, 0). One red pixel of the outline is enough.
                    red |= c.R > 100 && c.R > 2 * c.G && c.R > 2 * c.B;
                }
            Assert.True(red, "no box drawn on " + day.ToShortDateString());
            // The name is read at the same index as the box, so HolidayNames is taken to run
            // parallel to HolidayRectangles.
            return WCDrawCalendar.HolidayNames[i];
        }

        /// <summary>
        /// The given days of the last, this and the next year that the three months shown hold.
        /// </summary>
        private static List<T> Shown<T>(Func<int, IEnumerable<T>> daysOfYear, Func<T, DateTime> date)
        {
            // first becomes the first day of last month: on 15 January 2026 it is 1 December 2025,
            // and the window runs up to, but not including, 1 March 2026.
            DateTime first = DateTime.Today.AddMonths(-1);
            first = new DateTime(first.Year, first.Month, 1);
            // Three years starting the year before first's year cover every date the window can
            // reach; daysOfYear builds each year's candidates and date gives each candidate's day
            // for the filter.
            return Enumerable.Range(first.Year - 1, 3).SelectMany(daysOfYear)
                .Where(d => date(d) >= first && date(d) < first.AddMonths(3)).ToList();
        }

        /// <summary>
        /// Each shown fixed holiday is drawn with its own country and no county, in the
        /// Sunday-first layout that BoxedName's cell arithmetic assumes.
        /// </summary>
        [Fact]
        public void NationwideHolidayInTheShownMonthsIsBoxedAndNamed()
        {
            // Known days that never move; every three months hold one of them
            List<Tuple<string, DateTime, string>> days = Shown(y => new[]
            {
                Tuple.Create("DE", new DateTime(y, 1, 1), "New Year's Day"),
                Tuple.Create("DE", Easter.ContainsKey(y) ? Easter[y].AddDays(-2) : DateTime.MinValue, "Good Friday"),
                Tuple.Create("DE", new DateTime(y, 5, 1), "Labour Day"),
                Tuple.Create("FR", new DateTime(y, 7, 14), "Bastille Day"),
                Tuple.Create("FR", new DateTime(y, 8, 15), "Assumption Day"),
                Tuple.Create("DE", new DateTime(y, 10, 3), "German Unity Day"),
                Tuple.Create("FR", new DateTime(y, 11, 11), "Armistice Day"),
                Tuple.Create("DE", new DateTime(y, 12, 25), "Christmas Day")
            }, d => d.Item2);
            // This stops the test from passing with no day checked.
            Assert.NotEmpty(days);

            foreach (var day in days)
            {
                // Layout 4 shows last, this and next month (slots 0, 1 and 2 in the layout test);
                // position 0, style 1 and a Sunday week start.
                UseSettings(day.Item1, "", 4, 0, 1, false);
                using (Bitmap bmp = Draw())
                    Assert.Equal(day.Item3, BoxedName(bmp, day.Item2));
            }
        }

        /// <summary>
        /// Each case is drawn twice, once with a state that keeps the day and once with one that
        /// doesn't; Corpus Christi is Easter plus 60 days.
        /// </summary>
        [Fact]
        public void CountyHolidayIsBoxedOnlyWithItsCounty()
        {
            // Known German state holidays, with a state that does not keep each
            List<Tuple<string, string, DateTime, string>> days = Shown(y => new[]
            {
                Tuple.Create("DE-BY", "DE-BE", new DateTime(y, 1, 6), "Epiphany"),
                Tuple.Create("DE-BE", "DE-BY", new DateTime(y, 3, 8), "International Women's Day"),
                Tuple.Create("DE-BY", "DE-BE", Easter.ContainsKey(y) ? Easter[y].AddDays(60) : DateTime.MinValue, "Corpus Christi"),
                Tuple.Create("DE-SL", "DE-BE", new DateTime(y, 8, 15), "Assumption Day"),
                Tuple.Create("DE-TH", "DE-BE", new DateTime(y, 9, 20), "World Children's Day"),
                Tuple.Create("DE-BB", "DE-BE", new DateTime(y, 10, 31), "Reformation Day"),
                Tuple.Create("DE-BY", "DE-BE", new DateTime(y, 11, 1), "All Saints' Day")
            }, d => d.Item3);
            Assert.NotEmpty(days);

            foreach (var day in days)
            {
                UseSettings("DE", day.Item1, 4, 0, 1, false);
                using (Bitmap bmp = Draw())
                    Assert.Equal(day.Item4, BoxedName(bmp, day.Item3));

                UseSettings("DE", day.Item2, 4, 0, 1, false);
                using (Bitmap bmp = Draw())
                    Assert.Null(BoxedName(bmp, day.Item3));
            }
        }

        [Fact]
        public void OneTwoAndThreeMonthLayoutsPlaceMonthsApartInTheirCorner()
        {
            // For each layout value, the CalendarMonthRects indices it fills: 0 shows this month
            // only, 2 shows last and this month, and 4 shows last, this and next month.
            int[][] slots = { new[] { 1 }, new[] { 1, 2 }, new[] { 0, 1 }, new[] { 1, 2, 3 }, new[] { 0, 1, 2 } };
            int w = 1600, h = 900, m = WH.SPACING;

            // 5 layouts, 4 corners, 3 styles and both week starts make 120 draws.
            for (int months = 0; months < slots.Length; months++)
                for (int position = 0; position < 4; position++)
                    for (int style = 0; style < 3; style++)
                        foreach (bool monday in new[] { false, true })
                        {
                            UseSettings("US", "", months, position, style, monday);
                            // Cleared so that a slot the layout doesn't fill keeps width 0 and
                            // fails the check below, instead of passing with a rectangle left over
                            // from an earlier draw.
                            Array.Clear(WCDrawCalendar.CalendarMonthRects, 0, WCDrawCalendar.CalendarMonthRects.Length);
                            // Each month's rectangle starts below its header, so the header height
                            // is taken as the height of "Ay" in the calendar font at design size,
                            // plus 8.
                            float header;
                            using (Bitmap bmp = Draw())
                            using (Graphics g = Graphics.FromImage(bmp))
                            using (Font font = new Font(WCMain.wcSettings.CalendarFontName, WCMain.DesignFontSize))
                                header = g.MeasureString("Ay", font).Height + 8;

                            string where = string.Format("months {0}, position {1}, style {2}, monday {3}", months, position, style, monday);
                            // A month's box runs from its header to the bottom of its grid
                            List<RectangleF> boxes = slots[months].Select(i => WCDrawCalendar.CalendarMonthRects[i])
                                .Select(r => new RectangleF(r.X, r.Y - header, r.Width, r.Height + header)).ToList();

                            for (int i = 0; i < boxes.Count; i++)
                            {
                                // Each box must have a width and lie wholly inside the bitmap, and
                                // no two boxes may overlap.
                                Assert.True(boxes[i].Width > 0 && new RectangleF(0, 0, w, h).Contains(boxes[i]), where);
                                for (int j = i + 1; j < boxes.Count; j++)
                                    Assert.False(boxes[i].IntersectsWith(boxes[j]), where);
                            }

                            // The months keep the spacing from the edges of their corner
                            if (position == 0 || position == 2)
                                Assert.InRange(boxes.Min(b => b.Left), m - 1, m + 1);
                            else
                                Assert.InRange(boxes.Max(b => b.Right), w - m - 1, w - m + 1);
                            // Positions 0 and 1 are the top corners and 2 and 3 the bottom ones,
                            // with 0 and 2 on the left; a bottom edge may fall anywhere from the
                            // spacing down to the bitmap's edge.
                            if (position < 2)
                                Assert.InRange(boxes.Min(b => b.Top), m - 1, m + 1);
                            else
                                Assert.InRange(boxes.Max(b => b.Bottom), h - m - 1, h);
                        }
        }

        [Fact]
        public void WeekNumbersFollowIso8601()
        {
            // The method is private and static, so it is found by reflection and invoked with a
            // null target.
            MethodInfo week = typeof(WCDrawCalendar).GetMethod("GetIso8601WeekOfYear", BindingFlags.NonPublic | BindingFlags.Static);
            // These dates sit at the turn of the year: 29 December 2008 is in week 1 of 2009, and
            // 3 January 2021 is still in week 53 of 2020.
            var known = new[]
            {
                Tuple.Create(new DateTime(2008, 12, 29), 1), Tuple.Create(new DateTime(2019, 12, 30), 1),
                Tuple.Create(new DateTime(2021, 1, 3), 53), Tuple.Create(new DateTime(2021, 1, 4), 1),
                Tuple.Create(new DateTime(2025, 12, 28), 52), Tuple.Create(new DateTime(2026, 12, 31), 53),
                Tuple.Create(new DateTime(2027, 1, 3), 53)
            };

            foreach (var k in known)
                Assert.Equal(k.Item2, (int)week.Invoke(null, new object[] { k.Item1 }));
        }

        [Fact]
        public void ObservedAndSubstituteDaysFollowTheirCountry()
        {
            // Each call below overwrites ph.
            PublicHoliday ph;
            // US: Saturday 4 July 2026 is observed on the Friday, Saturday 1 January 2022 on the
            // Friday of the year before
            Assert.True(DateSystem.IsPublicHoliday(new DateTime(2026, 7, 3), CountryCode.US, out ph));
            Assert.Equal("Independence Day", ph.Name);
            Assert.True(DateSystem.IsPublicHoliday(new DateTime(2021, 12, 31), CountryCode.US, out ph));
            Assert.Equal("New Year's Day", ph.Name);
            // Once the holiday moves to the Friday, the Saturday itself is no longer a holiday.
            Assert.False(DateSystem.IsPublicHoliday(new DateTime(2026, 7, 4), CountryCode.US, out ph));

            // GB 2022: 1 and 2 January on a weekend; Scotland keeps 2 January as well
            Assert.True(DateSystem.IsPublicHoliday(new DateTime(2022, 1, 3), CountryCode.GB, "GB-ENG", out ph));
            Assert.True(DateSystem.IsPublicHoliday(new DateTime(2022, 1, 4), CountryCode.GB, "GB-SCT", out ph));
            // For England, the substitute days end on 3 January.
            Assert.False(DateSystem.IsPublicHoliday(new DateTime(2022, 1, 4), CountryCode.GB, "GB-ENG", out ph));
            // Christmas on a Sunday: Boxing Day stays on the Monday, Christmas moves to the Tuesday
            Assert.True(DateSystem.IsPublicHoliday(new DateTime(2022, 12, 26), CountryCode.GB, out ph));
            Assert.Equal("Boxing Day", ph.Name);
            Assert.True(DateSystem.IsPublicHoliday(new DateTime(2022, 12, 27), CountryCode.GB, out ph));

            // A country code that does not parse has no holidays
            CountryCode none;
            // TryParse's result is ignored; when the parse fails, none holds the enum's default
            // value.
            Enum.TryParse("", out none);
            Assert.False(DateSystem.IsPublicHoliday(new DateTime(2026, 1, 1), none, out ph));
        }
    }
}
