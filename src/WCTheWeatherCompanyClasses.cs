/*
 * Declares plain property bags that Json.NET fills from the JSON objects found in a weather.com
 * page: current observations, the daily forecast, alert headlines and the location. Each property
 * carries its JSON key's name, so renaming one leaves it at its default after reading. Numbers
 * that can come back as null are nullable, while the non-nullable DateTime and double properties
 * need a real value whenever their key appears.
 */
using System;

namespace WorldClock
{
    // Data classes of the weather.com page: Json.NET targets for the "data" objects embedded in
    // it (current observations, daily forecast, alert headlines, location).

    #region The Weather Company

    /// <summary>
    /// Current observations.
    /// </summary>
    public class WCTheWeatherCompanyCCJsonClass
    {
        public DateTime sunriseTimeLocal { get; set; }
        public DateTime sunsetTimeLocal { get; set; }
        public DateTime validTimeLocal { get; set; }
        /// <summary>
        /// Nullable like the other readings here, so a null temperature in the JSON leaves this
        /// null instead of failing the whole object.
        /// </summary>
        public int? temperature { get; set; }
        public int? temperatureFeelsLike { get; set; }
        public int? temperatureDewPoint { get; set; }
        public int? relativeHumidity { get; set; }
        public int? windSpeed { get; set; }
        public int? windDirection { get; set; }
        public string windDirectionCardinal { get; set; }
        public double? visibility { get; set; }
        public double? pressureAltimeter { get; set; }
        public string pressureTendencyTrend { get; set; }
        public int? uvIndex { get; set; }
        public string uvDescription { get; set; }
        public int? iconCode { get; set; }
        public string wxPhraseLong { get; set; }
    }

    /// <summary>
    /// Daily forecast: one entry a day; the daypart arrays hold a day and a night entry a day.
    /// </summary>
    public class WCTheWeatherCompanyFCJsonClass
    {
        /// <summary>
        /// Parallel arrays: index i of each daily array belongs to the same day, so a five-day
        /// forecast gives five entries in each.
        /// </summary>
        public string[] dayOfWeek { get; set; }
        public DateTime?[] validTimeLocal { get; set; }
        public DateTime?[] sunriseTimeLocal { get; set; }
        public DateTime?[] sunsetTimeLocal { get; set; }
        public int?[] temperatureMax { get; set; }
        public int?[] temperatureMin { get; set; }
        /// <summary>
        /// Each element's arrays hold two entries per day, so a five-day forecast gives ten entries
        /// in each, twice the length of the daily arrays above.
        /// </summary>
        public Daypart[] daypart { get; set; }

        public class Daypart
        {
            public int?[] iconCode { get; set; }
            public string[] wxPhraseLong { get; set; }
            public int?[] precipChance { get; set; }
            public int?[] relativeHumidity { get; set; }
            public int?[] windSpeed { get; set; }
            public int?[] windDirection { get; set; }
            public string[] windDirectionCardinal { get; set; }
        }
    }

    /// <summary>
    /// Alert headlines.
    /// </summary>
    public class WCTheWeatherCompanyALJsonClass
    {
        /// <summary>
        /// Null when the JSON has no alerts key at all, and an empty array when the key lists no
        /// alerts.
        /// </summary>
        public Alert[] alerts { get; set; }

        public class Alert
        {
            public string identifier { get; set; }
            public DateTime effectiveTimeLocal { get; set; }
            public DateTime expireTimeLocal { get; set; }
            public string eventDescription { get; set; }
            public string areaName { get; set; }
            public string headlineText { get; set; }
        }
    }

    /// <summary>
    /// The location of the page.
    /// </summary>
    public class WCTheWeatherCompanyLJsonClass
    {
        public Location location { get; set; }

        public class Location
        {
            public string displayName { get; set; }
            public string countryCode { get; set; }
            public string ianaTimeZone { get; set; }
            /// <summary>
            /// Non-nullable, so a missing latitude or longitude key leaves 0, which is itself a
            /// valid coordinate.
            /// </summary>
            public double latitude { get; set; }
            public double longitude { get; set; }
        }
    }

    #endregion
}
