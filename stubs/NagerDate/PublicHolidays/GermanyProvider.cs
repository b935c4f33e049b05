// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;
using System.Collections.Generic;
using Nager.Date.Contract;
using Nager.Date.Model;

namespace Nager.Date.PublicHolidays
{
    /// <summary>
    /// German holidays; the states are the counties.
    /// </summary>
    internal class GermanyProvider : HolidayProvider, ICountyProvider
    {
        private static readonly Dictionary<string, string> counties = new Dictionary<string, string>
        {
            { "DE-BB", "Brandenburg" },
            { "DE-BE", "Berlin" },
            { "DE-BW", "Baden-Württemberg" },
            { "DE-BY", "Bavaria" },
            { "DE-HB", "Bremen" },
            { "DE-HE", "Hesse" },
            { "DE-HH", "Hamburg" },
            { "DE-MV", "Mecklenburg-Vorpommern" },
            { "DE-NI", "Lower Saxony" },
            { "DE-NW", "North Rhine-Westphalia" },
            { "DE-RP", "Rhineland-Palatinate" },
            { "DE-SH", "Schleswig-Holstein" },
            { "DE-SL", "Saarland" },
            { "DE-SN", "Saxony" },
            { "DE-ST", "Saxony-Anhalt" },
            { "DE-TH", "Thuringia" }
        };

        public IDictionary<string, string> GetCounties()
        {
            return counties;
        }

        protected override IEnumerable<PublicHoliday> Build(int year)
        {
            DateTime easter = EasterSunday(year);
            List<PublicHoliday> list = new List<PublicHoliday>();

            list.Add(Holiday(new DateTime(year, 1, 1), "Neujahr", "New Year's Day"));
            list.Add(Holiday(new DateTime(year, 1, 6), "Heilige Drei Könige", "Epiphany", "DE-BW", "DE-BY", "DE-ST"));
            if (year >= 2023)
                list.Add(Holiday(new DateTime(year, 3, 8), "Internationaler Frauentag", "International Women's Day", "DE-BE", "DE-MV"));
            else if (year >= 2019)
                list.Add(Holiday(new DateTime(year, 3, 8), "Internationaler Frauentag", "International Women's Day", "DE-BE"));
            list.Add(Holiday(easter.AddDays(-2), "Karfreitag", "Good Friday"));
            list.Add(Holiday(easter, "Ostersonntag", "Easter Sunday", "DE-BB"));
            list.Add(Holiday(easter.AddDays(1), "Ostermontag", "Easter Monday"));
            list.Add(Holiday(new DateTime(year, 5, 1), "Tag der Arbeit", "Labour Day"));
            if (year == 2020 || year == 2025)
                list.Add(Holiday(new DateTime(year, 5, 8), "Tag der Befreiung", "Liberation Day", "DE-BE"));
            list.Add(Holiday(easter.AddDays(39), "Christi Himmelfahrt", "Ascension Day"));
            list.Add(Holiday(easter.AddDays(49), "Pfingstsonntag", "Whit Sunday", "DE-BB"));
            list.Add(Holiday(easter.AddDays(50), "Pfingstmontag", "Whit Monday"));
            list.Add(Holiday(easter.AddDays(60), "Fronleichnam", "Corpus Christi", "DE-BW", "DE-BY", "DE-HE", "DE-NW", "DE-RP", "DE-SL"));
            list.Add(Holiday(new DateTime(year, 8, 15), "Mariä Himmelfahrt", "Assumption Day", "DE-SL"));
            if (year >= 2019)
                list.Add(Holiday(new DateTime(year, 9, 20), "Weltkindertag", "World Children's Day", "DE-TH"));
            if (year >= 1990)
                list.Add(Holiday(new DateTime(year, 10, 3), "Tag der Deutschen Einheit", "German Unity Day"));
            // Nationwide for the 500th year of the Reformation; four northern states since 2018
            if (year == 2017)
                list.Add(Holiday(new DateTime(year, 10, 31), "Reformationstag", "Reformation Day"));
            else if (year >= 2018)
                list.Add(Holiday(new DateTime(year, 10, 31), "Reformationstag", "Reformation Day", "DE-BB", "DE-HB", "DE-HH", "DE-MV", "DE-NI", "DE-SH", "DE-SN", "DE-ST", "DE-TH"));
            else
                list.Add(Holiday(new DateTime(year, 10, 31), "Reformationstag", "Reformation Day", "DE-BB", "DE-MV", "DE-SN", "DE-ST", "DE-TH"));
            list.Add(Holiday(new DateTime(year, 11, 1), "Allerheiligen", "All Saints' Day", "DE-BW", "DE-BY", "DE-NW", "DE-RP", "DE-SL"));
            // The Wednesday before 23 November
            DateTime repentance = new DateTime(year, 11, 22);
            list.Add(Holiday(repentance.AddDays(-(((int)repentance.DayOfWeek - (int)DayOfWeek.Wednesday + 7) % 7)), "Buß- und Bettag", "Repentance and Prayer Day", "DE-SN"));
            list.Add(Holiday(new DateTime(year, 12, 25), "Erster Weihnachtstag", "Christmas Day"));
            list.Add(Holiday(new DateTime(year, 12, 26), "Zweiter Weihnachtstag", "St. Stephen's Day"));
            return list;
        }
    }
}
