// Stand-in for the Nager.Date package (not served by the package registry): only the members
// WorldClock calls, written from its callers and general calendar rules. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using Nager.Date.Contract;
using Nager.Date.Model;
using Nager.Date.PublicHolidays;

namespace Nager.Date
{
    /// <summary>
    /// The countries whose holidays are known here. Undefined (0) is what a code that does not
    /// parse leaves, and it has no holidays.
    /// </summary>
    public enum CountryCode
    {
        Undefined = 0,
        AT,
        DE,
        FR,
        GB,
        US
    }

    public static class DateSystem
    {
        #region Countries

        /// <summary>
        /// Key: the CountryCode name; Value: the name shown in the country picker.
        /// </summary>
        public static Dictionary<string, string> CountryNames { get; } = new Dictionary<string, string>
        {
            { "AT", "Austria" },
            { "FR", "France" },
            { "DE", "Germany" },
            { "GB", "United Kingdom" },
            { "US", "United States" }
        };

        private static readonly Dictionary<CountryCode, IPublicHolidayProvider> providers = new Dictionary<CountryCode, IPublicHolidayProvider>
        {
            { CountryCode.AT, new AustriaProvider() },
            { CountryCode.DE, new GermanyProvider() },
            { CountryCode.FR, new FranceProvider() },
            { CountryCode.GB, new UnitedKingdomProvider() },
            { CountryCode.US, new UnitedStatesProvider() }
        };

        // The calendar asks for every day cell on every repaint: each year is computed once
        private static readonly Dictionary<(CountryCode, int), List<PublicHoliday>> cache = new Dictionary<(CountryCode, int), List<PublicHoliday>>();

        #endregion

        #region Lookups

        public static IPublicHolidayProvider GetPublicHolidayProvider(CountryCode countryCode)
        {
            IPublicHolidayProvider provider;
            return providers.TryGetValue(countryCode, out provider) ? provider : new NoHolidaysProvider();
        }

        /// <summary>
        /// True when a holiday of the country falls on the date, a regional one included.
        /// </summary>
        public static bool IsPublicHoliday(DateTime date, CountryCode countryCode, out PublicHoliday publicHoliday)
        {
            publicHoliday = GetHolidays(countryCode, date.Year).FirstOrDefault(h => h.Date == date.Date);
            return publicHoliday != null;
        }

        /// <summary>
        /// True when a nationwide holiday, or one of the county, falls on the date.
        /// </summary>
        public static bool IsPublicHoliday(DateTime date, CountryCode countryCode, string countyCode, out PublicHoliday publicHoliday)
        {
            publicHoliday = GetHolidays(countryCode, date.Year).FirstOrDefault(h => h.Date == date.Date && (h.Counties == null || h.Counties.Contains(countyCode)));
            return publicHoliday != null;
        }

        private static List<PublicHoliday> GetHolidays(CountryCode countryCode, int year)
        {
            List<PublicHoliday> holidays;
            if (!cache.TryGetValue((countryCode, year), out holidays))
            {
                holidays = GetPublicHolidayProvider(countryCode).Get(year).ToList();
                cache[(countryCode, year)] = holidays;
            }
            return holidays;
        }

        #endregion
    }
}
