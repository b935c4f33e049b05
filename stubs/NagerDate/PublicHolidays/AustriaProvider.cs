// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;
using System.Collections.Generic;
using Nager.Date.Model;

namespace Nager.Date.PublicHolidays
{
    /// <summary>
    /// Austrian public holidays (gesetzliche Feiertage).
    /// </summary>
    internal class AustriaProvider : HolidayProvider
    {
        protected override IEnumerable<PublicHoliday> Build(int year)
        {
            DateTime easter = EasterSunday(year);
            return new List<PublicHoliday>
            {
                Holiday(new DateTime(year, 1, 1), "Neujahr", "New Year's Day"),
                Holiday(new DateTime(year, 1, 6), "Heilige Drei Könige", "Epiphany"),
                Holiday(easter.AddDays(1), "Ostermontag", "Easter Monday"),
                Holiday(new DateTime(year, 5, 1), "Staatsfeiertag", "National Holiday"),
                Holiday(easter.AddDays(39), "Christi Himmelfahrt", "Ascension Day"),
                Holiday(easter.AddDays(50), "Pfingstmontag", "Whit Monday"),
                Holiday(easter.AddDays(60), "Fronleichnam", "Corpus Christi"),
                Holiday(new DateTime(year, 8, 15), "Mariä Himmelfahrt", "Assumption Day"),
                Holiday(new DateTime(year, 10, 26), "Nationalfeiertag", "National Day"),
                Holiday(new DateTime(year, 11, 1), "Allerheiligen", "All Saints' Day"),
                Holiday(new DateTime(year, 12, 8), "Mariä Empfängnis", "Immaculate Conception"),
                Holiday(new DateTime(year, 12, 25), "Christtag", "Christmas Day"),
                Holiday(new DateTime(year, 12, 26), "Stefanitag", "St. Stephen's Day")
            };
        }
    }
}
