// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Nager.Date.Contract;
using Nager.Date.Model;

namespace Nager.Date.PublicHolidays
{
    /// <summary>
    /// UK bank holidays; the nations are the counties.
    /// </summary>
    internal class UnitedKingdomProvider : HolidayProvider, ICountyProvider
    {
        private static readonly Dictionary<string, string> counties = new Dictionary<string, string>
        {
            { "GB-ENG", "England" },
            { "GB-NIR", "Northern Ireland" },
            { "GB-SCT", "Scotland" },
            { "GB-WLS", "Wales" }
        };

        public IDictionary<string, string> GetCounties()
        {
            return counties;
        }

        protected override IEnumerable<PublicHoliday> Build(int year)
        {
            // Each nation gets its substitute days on its own (Scotland's 2 January moves its New
            // Year substitute); a day that comes out alike in every nation is nationwide.
            return counties.Keys
                .SelectMany(nation => Substitute(NationDays(year, nation)).Select(day => new { Nation = nation, Date = day.Item1, Name = day.Item2 }))
                .GroupBy(x => new { x.Date, x.Name })
                .Select(g => g.Count() == counties.Count
                    ? Holiday(g.Key.Date, g.Key.Name, g.Key.Name)
                    : Holiday(g.Key.Date, g.Key.Name, g.Key.Name, g.Select(x => x.Nation).ToArray()))
                .ToList();
        }

        private static List<Tuple<DateTime, string>> NationDays(int year, string nation)
        {
            bool scotland = nation == "GB-SCT";
            bool northernIreland = nation == "GB-NIR";
            DateTime easter = EasterSunday(year);
            List<Tuple<DateTime, string>> days = new List<Tuple<DateTime, string>>();

            days.Add(Tuple.Create(new DateTime(year, 1, 1), "New Year's Day"));
            if (scotland)
                days.Add(Tuple.Create(new DateTime(year, 1, 2), "2nd January"));
            if (northernIreland)
                days.Add(Tuple.Create(new DateTime(year, 3, 17), "Saint Patrick's Day"));
            days.Add(Tuple.Create(easter.AddDays(-2), "Good Friday"));
            if (!scotland)
                days.Add(Tuple.Create(easter.AddDays(1), "Easter Monday"));
            // Moved in 2020 to VE day; the spring holiday moved for the jubilees of 2012 and 2022
            days.Add(Tuple.Create(year == 2020 ? new DateTime(2020, 5, 8) : NthWeekday(year, 5, DayOfWeek.Monday, 1), "Early May Bank Holiday"));
            days.Add(Tuple.Create(year == 2012 ? new DateTime(2012, 6, 4) : year == 2022 ? new DateTime(2022, 6, 2) : LastWeekday(year, 5, DayOfWeek.Monday), "Spring Bank Holiday"));
            if (northernIreland)
                days.Add(Tuple.Create(new DateTime(year, 7, 12), "Battle of the Boyne"));
            days.Add(Tuple.Create(scotland ? NthWeekday(year, 8, DayOfWeek.Monday, 1) : LastWeekday(year, 8, DayOfWeek.Monday), "Summer Bank Holiday"));
            if (scotland)
                days.Add(Tuple.Create(new DateTime(year, 11, 30), "Saint Andrew's Day"));
            days.Add(Tuple.Create(new DateTime(year, 12, 25), "Christmas Day"));
            days.Add(Tuple.Create(new DateTime(year, 12, 26), "Boxing Day"));

            // One-off days
            if (year == 2012)
                days.Add(Tuple.Create(new DateTime(2012, 6, 5), "Diamond Jubilee of Elizabeth II"));
            if (year == 2022)
            {
                days.Add(Tuple.Create(new DateTime(2022, 6, 3), "Platinum Jubilee of Elizabeth II"));
                days.Add(Tuple.Create(new DateTime(2022, 9, 19), "State Funeral of Queen Elizabeth II"));
            }
            if (year == 2023)
                days.Add(Tuple.Create(new DateTime(2023, 5, 8), "Coronation of Charles III"));
            return days;
        }

        /// <summary>
        /// A holiday on a weekend is replaced by the next weekday that is not already a holiday,
        /// taking the weekend holidays in date order.
        /// </summary>
        private static IEnumerable<Tuple<DateTime, string>> Substitute(List<Tuple<DateTime, string>> days)
        {
            HashSet<DateTime> taken = new HashSet<DateTime>(days.Where(d => !IsWeekend(d.Item1)).Select(d => d.Item1));
            foreach (Tuple<DateTime, string> day in days.OrderBy(d => d.Item1))
            {
                if (!IsWeekend(day.Item1))
                {
                    yield return day;
                    continue;
                }
                DateTime date = day.Item1;
                while (IsWeekend(date) || taken.Contains(date))
                    date = date.AddDays(1);
                taken.Add(date);
                yield return Tuple.Create(date, day.Item2 + " (substitute day)");
            }
        }
    }
}
