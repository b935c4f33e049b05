/*
 * Declares Json.NET targets for Tomorrow.io timeline replies and for a GeoNames place search. Both
 * Tomorrow.io classes repeat the same chain, Root to data to timelines to intervals to values, and
 * differ only in what each interval's values carry: current readings or daily aggregates. Root
 * expects the reply wrapped in an object under a Root key, so an unwrapped reply leaves Root null.
 * The GeoNames classes hold the matching places with their names and coordinates.
 */
using System;

namespace WorldClock
{
    // Data classes of Tomorrow.io's timelines (Json.NET targets; the handler wraps each reply as
    // {"Root": ...}) and of the geonames place search it uses.

    #region Tomorrow.io

    /// <summary>
    /// timesteps=current: one interval with the current values.
    /// </summary>
    public class WCTomorrowIoCCJsonClass
    {
        /// <summary>
        /// The current values sit at Root.data.timelines[0].intervals[0].values; any link in that
        /// chain stays null if the reply lacks it.
        /// </summary>
        public Rootobject Root { get; set; }

        public class Rootobject
        {
            public Data data { get; set; }
        }

        public class Data
        {
            public Timeline[] timelines { get; set; }
        }

        public class Timeline
        {
            public Interval[] intervals { get; set; }
        }

        public class Interval
        {
            public DateTime startTime { get; set; }
            public Values values { get; set; }
        }

        public class Values
        {
            public double temperature { get; set; }
            public double temperatureApparent { get; set; }
            public double dewPoint { get; set; }
            public double humidity { get; set; }
            public int precipitationProbability { get; set; }
            public double pressureSurfaceLevel { get; set; }
            public double uvIndex { get; set; }
            public double visibility { get; set; }
            public int weatherCode { get; set; }
            public double windDirection { get; set; }
            public double windSpeed { get; set; }
            public double windGust { get; set; }
        }
    }

    /// <summary>
    /// timesteps=1d: one interval a day.
    /// </summary>
    public class WCTomorrowIoFCJsonClass
    {
        /// <summary>
        /// Same wrapping and chain as the current-values class; here each interval's startTime
        /// marks the day it covers.
        /// </summary>
        public Rootobject Root { get; set; }

        public class Rootobject
        {
            public Data data { get; set; }
        }

        public class Data
        {
            public Timeline[] timelines { get; set; }
        }

        public class Timeline
        {
            public Interval[] intervals { get; set; }
        }

        public class Interval
        {
            public DateTime startTime { get; set; }
            public Values values { get; set; }
        }

        public class Values
        {
            public int weatherCodeDay { get; set; }
            public int weatherCodeNight { get; set; }
            public double temperatureMax { get; set; }
            public double temperatureMin { get; set; }
            public double humidityAvg { get; set; }
            public int precipitationProbabilityAvg { get; set; }
            public double pressureSurfaceLevelAvg { get; set; }
            public double windDirectionAvg { get; set; }
            public double windSpeedAvg { get; set; }
            public double windGustAvg { get; set; }
            /// <summary>
            /// Non-nullable, so a missing sunrise or sunset key leaves DateTime.MinValue rather
            /// than null.
            /// </summary>
            public DateTime sunriseTime { get; set; }
            public DateTime sunsetTime { get; set; }
        }
    }

    #endregion

    #region GeoNames

    /// <summary>
    /// searchJSON: the matching places.
    /// </summary>
    public class GeoNames
    {
        /// <summary>
        /// Null when the reply has no geonames key; each element is one matching place.
        /// </summary>
        public GeoName[] geonames { get; set; }
    }

    public class GeoName
    {
        /// <summary>
        /// Held as a string, which Json.NET fills from a JSON number or a JSON string alike.
        /// </summary>
        public string geonameId { get; set; }
        public string name { get; set; }
        public string adminName1 { get; set; }
        public string countryName { get; set; }
        /// <summary>
        /// Json.NET reads a quoted number such as "47.5" as well as a bare one into these doubles.
        /// </summary>
        public double lat { get; set; }
        public double lng { get; set; }
    }

    #endregion
}
