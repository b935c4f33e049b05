// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Nager.Date.Contract;
using Nager.Date.Model;

namespace Nager.Date.PublicHolidays
{
    /// <summary>
    /// Base of the country providers: the holidays of a year and the date rules they share.
    /// </summary>
    internal abstract class HolidayProvider : IPublicHolidayProvider
    {
        /// <summary>
        /// The holidays that belong to the year; an observed-day rule may move one into the year
        /// before or after.
        /// </summary>
        protected abstract IEnumerable<PublicHoliday> Build(int year);

        public IEnumerable<PublicHoliday> Get(int year)
        {
            // A holiday can be moved across the new year (1 January on a Saturday is observed on
            // 31 December in the US), so the years on each side are built too.
            return Build(year - 1).Concat(Build(year)).Concat(Build(year + 1))
                .Where(h => h.Date.Year == year)
                .OrderBy(h => h.Date)
                .ToList();
        }

        protected static PublicHoliday Holiday(DateTime date, string localName, string name, params string[] counties)
        {
            return new PublicHoliday { Date = date, LocalName = localName, Name = name, Counties = counties.Length == 0 ? null : counties };
        }

        /// <summary>
        /// Western Easter Sunday (the anonymous Gregorian algorithm).
        /// </summary>
        protected static DateTime EasterSunday(int year)
        {
            int a = year % 19;
            int b = year / 100;
            int c = year % 100;
            int d = b / 4;
            int e = b % 4;
            int f = (b + 8) / 25;
            int g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4;
            int k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            int n = h + l - 7 * m + 114;
            return new DateTime(year, n / 31, n % 31 + 1);
        }

        /// <summary>
        /// The nth (from 1) given weekday of the month.
        /// </summary>
        protected static DateTime NthWeekday(int year, int month, DayOfWeek dayOfWeek, int nth)
        {
            DateTime first = new DateTime(year, month, 1);
            return first.AddDays(((int)dayOfWeek - (int)first.DayOfWeek + 7) % 7 + 7 * (nth - 1));
        }

        protected static DateTime LastWeekday(int year, int month, DayOfWeek dayOfWeek)
        {
            DateTime last = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            return last.AddDays(-(((int)last.DayOfWeek - (int)dayOfWeek + 7) % 7));
        }

        protected static bool IsWeekend(DateTime date)
        {
            return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
        }
    }

    /// <summary>
    /// What a country without rules here gets.
    /// </summary>
    internal class NoHolidaysProvider : HolidayProvider
    {
        protected override IEnumerable<PublicHoliday> Build(int year)
        {
            return Enumerable.Empty<PublicHoliday>();
        }
    }
}
