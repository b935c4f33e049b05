// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;
using System.Collections.Generic;
using Nager.Date.Model;

namespace Nager.Date.PublicHolidays
{
    /// <summary>
    /// US federal holidays, on the days they are observed.
    /// </summary>
    internal class UnitedStatesProvider : HolidayProvider
    {
        protected override IEnumerable<PublicHoliday> Build(int year)
        {
            List<PublicHoliday> list = new List<PublicHoliday>();
            list.Add(Federal(new DateTime(year, 1, 1), "New Year's Day"));
            if (year >= 1986)
                list.Add(Federal(NthWeekday(year, 1, DayOfWeek.Monday, 3), "Martin Luther King, Jr. Day"));
            list.Add(Federal(NthWeekday(year, 2, DayOfWeek.Monday, 3), "Washington's Birthday"));
            list.Add(Federal(LastWeekday(year, 5, DayOfWeek.Monday), "Memorial Day"));
            if (year >= 2021)
                list.Add(Federal(new DateTime(year, 6, 19), "Juneteenth National Independence Day"));
            list.Add(Federal(new DateTime(year, 7, 4), "Independence Day"));
            list.Add(Federal(NthWeekday(year, 9, DayOfWeek.Monday, 1), "Labor Day"));
            list.Add(Federal(NthWeekday(year, 10, DayOfWeek.Monday, 2), "Columbus Day"));
            list.Add(Federal(new DateTime(year, 11, 11), "Veterans Day"));
            list.Add(Federal(NthWeekday(year, 11, DayOfWeek.Thursday, 4), "Thanksgiving Day"));
            list.Add(Federal(new DateTime(year, 12, 25), "Christmas Day"));
            return list;
        }

        // A holiday on a Saturday is observed on the Friday before, one on a Sunday on the Monday after
        private static PublicHoliday Federal(DateTime date, string name)
        {
            if (date.DayOfWeek == DayOfWeek.Saturday)
                date = date.AddDays(-1);
            else if (date.DayOfWeek == DayOfWeek.Sunday)
                date = date.AddDays(1);
            return Holiday(date, name, name);
        }
    }
}
