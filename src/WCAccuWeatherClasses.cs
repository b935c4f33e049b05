/*
 * Plain property classes with no behaviour: each top-level class matches one reply shape, and its
 * nested classes follow the reply's nesting member by member, so deserialization fills the tree
 * and callers only read it. The JSON classes keep their data under Root, as an array or a single
 * object depending on the reply; the forecast class is the exception, with its members at the top.
 * Each XML class declares its own adc_database and child classes, so the same element names map to
 * a different shape for each feed. XmlElement, XmlAttribute and XmlText steer XmlSerializer, and
 * each daytime class derives from its nighttime class to add the temperature fields.
 */
using System;
using System.Xml.Serialization;

namespace WorldClock
{
    // Data classes of the AccuWeather feeds: the JSON API (Json.NET targets, the handler wraps
    // bare replies as {"Root": ...}) and the forecastfox and samsung XML feeds (XmlSerializer
    // targets; the class adc_database names the root element).

    #region AccuWeather JSON API

    /// <summary>
    /// locations/v1/cities/search: the matching places.
    /// </summary>
    public class WCAccuWeatherSJsonClass
    {
        /// <summary>
        /// An array, because a search can match several places; a reply with no matches gives an
        /// empty array, and Json.NET leaves Root null when the member is absent.
        /// </summary>
        public Location[] Root { get; set; }

        public class Location
        {
            public string Key { get; set; }
            public string LocalizedName { get; set; }
            /// <summary>
            /// AdministrativeArea and Country share LocalizedNameClass because only LocalizedName
            /// is read from either; Json.NET ignores the other JSON members these classes don't
            /// declare.
            /// </summary>
            public LocalizedNameClass AdministrativeArea { get; set; }
            public LocalizedNameClass Country { get; set; }
            public GeoPositionClass GeoPosition { get; set; }
        }

        public class LocalizedNameClass
        {
            public string LocalizedName { get; set; }
        }

        public class GeoPositionClass
        {
            /// <summary>
            /// Doubles, so fractional degrees parse directly; a string or null in the reply fails
            /// deserialization.
            /// </summary>
            public double Latitude { get; set; }
            public double Longitude { get; set; }
        }
    }

    /// <summary>
    /// locations/v1/cities/ipaddress: the place of an IP address.
    /// </summary>
    public class WCAccuWeatherIPJsonClass
    {
        /// <summary>
        /// A single object, unlike the search's array, so this class fits only a reply that is one
        /// JSON object.
        /// </summary>
        public RootClass Root { get; set; }

        public class RootClass
        {
            public string LocalizedName { get; set; }
            public string PrimaryPostalCode { get; set; }
            public EnglishNameClass AdministrativeArea { get; set; }
            public EnglishNameClass Country { get; set; }
        }

        /// <summary>
        /// Reads EnglishName where the search class reads LocalizedName, so the area classes of the
        /// two replies can't be swapped.
        /// </summary>
        public class EnglishNameClass
        {
            public string EnglishName { get; set; }
        }
    }

    /// <summary>
    /// currentconditions/v1 with details: one observation in both unit systems.
    /// </summary>
    public class WCAccuWeatherCCJsonClass
    {
        public CurrentConditionClass Root { get; set; }

        public class CurrentConditionClass
        {
            public DateTime LocalObservationDateTime { get; set; }
            public string WeatherText { get; set; }
            /// <summary>
            /// Non-nullable ints such as this one make deserialization fail if the reply carries
            /// null for them.
            /// </summary>
            public int WeatherIcon { get; set; }
            public int RelativeHumidity { get; set; }
            public int UVIndex { get; set; }
            public string UVIndexText { get; set; }
            public PressureTendencyClass PressureTendency { get; set; }
            public WindClass Wind { get; set; }
            public WindGustClass WindGust { get; set; }
            /// <summary>
            /// Each measured quantity carries both systems at once; a reader picks Metric or
            /// Imperial, and each side has its own Unit text.
            /// </summary>
            public MetricImperial Temperature { get; set; }
            public MetricImperial RealFeelTemperature { get; set; }
            public MetricImperial DewPoint { get; set; }
            public MetricImperial Visibility { get; set; }
            public MetricImperial Pressure { get; set; }
            public MetricImperial Precip1hr { get; set; }
            public PrecipitationSummaryClass PrecipitationSummary { get; set; }
        }

        /// <summary>
        /// Shared by every two-system quantity here: temperatures, dew point, visibility, pressure,
        /// precipitation and both wind speeds.
        /// </summary>
        public class MetricImperial
        {
            public UnitValue Metric { get; set; }
            public UnitValue Imperial { get; set; }
        }

        public class UnitValue
        {
            public double Value { get; set; }
            public string Unit { get; set; }
            public string Phrase { get; set; }
        }

        public class WindClass
        {
            public WindDirection Direction { get; set; }
            /// <summary>
            /// The speed is a MetricImperial pair like the other quantities, while the direction is
            /// one value in degrees plus its text.
            /// </summary>
            public MetricImperial Speed { get; set; }
        }

        /// <summary>
        /// Nested in this class, so it is a different type from the forecast class's WindDirection,
        /// which holds English instead of Localized.
        /// </summary>
        public class WindDirection
        {
            public int Degrees { get; set; }
            public string Localized { get; set; }
        }

        public class WindGustClass
        {
            public MetricImperial Speed { get; set; }
        }

        public class PressureTendencyClass
        {
            public string LocalizedText { get; set; }
        }

        public class PrecipitationSummaryClass
        {
            public MetricImperial Precipitation { get; set; }
        }
    }

    /// <summary>
    /// forecasts/v1/daily/10day with details, in the units asked for.
    /// </summary>
    public class WCAccuWeatherFCJsonClass
    {
        /// <summary>
        /// Headline and DailyForecasts sit at the top of the reply, so this class has no Root
        /// member.
        /// </summary>
        public HeadlineClass Headline { get; set; }
        public DailyforecastClass[] DailyForecasts { get; set; }

        public class HeadlineClass
        {
            public string Text { get; set; }
            public int Severity { get; set; }
        }

        public class DailyforecastClass
        {
            public DateTime Date { get; set; }
            public SunClass Sun { get; set; }
            /// <summary>
            /// MinMax holds ValuePhrase pairs with no Unit member, so the unit of each Value
            /// depends on the request, not on the reply.
            /// </summary>
            public MinMax Temperature { get; set; }
            public MinMax RealFeelTemperature { get; set; }
            public DayNight Day { get; set; }
            public DayNight Night { get; set; }
        }

        public class SunClass
        {
            public DateTime Rise { get; set; }
            public DateTime Set { get; set; }
        }

        public class MinMax
        {
            public ValuePhrase Maximum { get; set; }
            public ValuePhrase Minimum { get; set; }
        }

        public class ValuePhrase
        {
            public double Value { get; set; }
            public string Phrase { get; set; }
        }

        /// <summary>
        /// Only Value is declared; any unit text in the reply is dropped during deserialization.
        /// </summary>
        public class ValueUnit
        {
            public double Value { get; set; }
        }

        public class DayNight
        {
            public int Icon { get; set; }
            public string IconPhrase { get; set; }
            public int PrecipitationProbability { get; set; }
            public Wind Wind { get; set; }
            /// <summary>
            /// The gust reuses ValueUnit through WindSpeedHolder because only its speed is read,
            /// while Wind also carries a direction.
            /// </summary>
            public WindSpeedHolder WindGust { get; set; }
        }

        public class Wind
        {
            public ValueUnit Speed { get; set; }
            public WindDirection Direction { get; set; }
        }

        public class WindDirection
        {
            public int Degrees { get; set; }
            public string English { get; set; }
        }

        public class WindSpeedHolder
        {
            public ValueUnit Speed { get; set; }
        }
    }

    /// <summary>
    /// alerts/v1: the alerts of a place, each with its areas.
    /// </summary>
    public class WCAccuWeatherCAlertClass
    {
        /// <summary>
        /// An array with one entry per alert; a place with no alerts gives an empty array.
        /// </summary>
        public Alert[] Root { get; set; }

        public class Alert
        {
            public int AlertID { get; set; }
            public string Link { get; set; }
            public AlertDescription Description { get; set; }
            /// <summary>
            /// Each area carries its own name, time span, summary and text, so one alert can hold
            /// different wording or times for each area.
            /// </summary>
            public AlertArea[] Area { get; set; }
        }

        public class AlertDescription
        {
            public string English { get; set; }
        }

        public class AlertArea
        {
            public string Name { get; set; }
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
            public string Summary { get; set; }
            public string Text { get; set; }
            public string LanguageCode { get; set; }
        }
    }

    #endregion

    #region AccuWeather forecastfox XML

    /// <summary>
    /// forecastfox city-find: the city list, one location element per place.
    /// </summary>
    public class WCAccuWeatherFirefoxSXmlClass
    {
        /// <summary>
        /// Holds the deserialized adc_database; every XML class below declares its own adc_database
        /// type under the same name.
        /// </summary>
        public adc_database root { get; set; }

        public class adc_database
        {
            public adc_databaseCitylist citylist { get; set; }
        }

        public class adc_databaseCitylist
        {
            /// <summary>
            /// XmlElement("location") reads the repeated location elements directly inside
            /// citylist; without it, XmlSerializer would expect one location wrapper element around
            /// items named after the type.
            /// </summary>
            [XmlElement("location")]
            public adc_databaseCitylistLocation[] location { get; set; }
        }

        public class adc_databaseCitylistLocation
        {
            /// <summary>
            /// The three values are attributes of each location element; the attribute named
            /// location is distinct from the element of the same name.
            /// </summary>
            [XmlAttribute] public string location { get; set; }
            [XmlAttribute] public string city { get; set; }
            [XmlAttribute] public string state { get; set; }
        }
    }

    /// <summary>
    /// forecastfox current-conditions: the units and the current observation.
    /// </summary>
    public class WCAccuWeatherFirefoxCCXmlClass
    {
        public adc_database root { get; set; }

        public class adc_database
        {
            public adc_databaseUnits units { get; set; }
            public adc_databaseCurrent current { get; set; }
        }

        public class adc_databaseUnits
        {
            public string temp { get; set; }
            public string speed { get; set; }
            public string dist { get; set; }
            public string pres { get; set; }
            public string prec { get; set; }
        }

        public class adc_databaseCurrent
        {
            /// <summary>
            /// All current values are strings, so empty or non-numeric text deserializes without
            /// error, and any parsing is left to the reader.
            /// </summary>
            public string observationtime { get; set; }
            public string temperature { get; set; }
            public string realfeel { get; set; }
            public string windspeed { get; set; }
            public string windgusts { get; set; }
            public string winddirection { get; set; }
            public string visibility { get; set; }
            public adc_databaseCurrentPressure pressure { get; set; }
            public adc_databaseCurrentUvindex uvindex { get; set; }
            public string precip { get; set; }
            public string humidity { get; set; }
            public string weathertext { get; set; }
            /// <summary>
            /// An int, unlike its neighbours, so empty or non-integer text here makes XmlSerializer
            /// throw.
            /// </summary>
            public int weathericon { get; set; }
        }

        public class adc_databaseCurrentPressure
        {
            /// <summary>
            /// The state attribute and the element's text content are read separately; XmlText puts
            /// the element's text in Value.
            /// </summary>
            [XmlAttribute] public string state { get; set; }
            [XmlText] public string Value { get; set; }
        }

        public class adc_databaseCurrentUvindex
        {
            /// <summary>
            /// Same pattern as pressure: the index attribute and the element's text kept apart.
            /// </summary>
            [XmlAttribute] public string index { get; set; }
            [XmlText] public string Value { get; set; }
        }
    }

    /// <summary>
    /// forecastfox forecast-data: one day element per forecast day.
    /// </summary>
    public class WCAccuWeatherFirefoxFCXmlClass
    {
        public adc_database root { get; set; }

        public class adc_database
        {
            public adc_databaseForecast forecast { get; set; }
        }

        public class adc_databaseForecast
        {
            /// <summary>
            /// Same XmlElement mapping as the city list: the day elements repeat directly inside
            /// forecast.
            /// </summary>
            [XmlElement("day")]
            public adc_databaseForecastDay[] day { get; set; }
        }

        public class adc_databaseForecastDay
        {
            public string dayName { get; set; }
            public string obsDate { get; set; }
            public string sunrise { get; set; }
            public string sunset { get; set; }
            public adc_databaseForecastDayDaytime daytime { get; set; }
            public adc_databaseForecastDayNighttime nighttime { get; set; }
        }

        /// <summary>
        /// Base class holding the members both halves of the day share; XmlSerializer also maps the
        /// inherited members of the derived daytime class.
        /// </summary>
        public class adc_databaseForecastDayNighttime
        {
            public int weathericon { get; set; }
            public string longText { get; set; }
            public string windSpeed { get; set; }
            public string windGust { get; set; }
            public string windDirection { get; set; }
            public string windDirectionText { get; set; }
            public string rain { get; set; }
        }

        /// <summary>
        /// Adds the high, low and real-feel temperatures, which only the daytime element carries.
        /// </summary>
        public class adc_databaseForecastDayDaytime : adc_databaseForecastDayNighttime
        {
            public string hightemperature { get; set; }
            public string lowtemperature { get; set; }
            public string realFeelHigh { get; set; }
            public string realFeelLow { get; set; }
        }
    }

    #endregion

    #region AccuWeather samsung XML

    /// <summary>
    /// samsung city-find: as forecastfox's, with the place's position.
    /// </summary>
    public class WCAccuWeatherSamsungSXmlClass
    {
        public adc_database root { get; set; }

        public class adc_database
        {
            public adc_databaseCitylist citylist { get; set; }
        }

        public class adc_databaseCitylist
        {
            [XmlElement("location")]
            public adc_databaseCitylistLocation[] location { get; set; }
        }

        public class adc_databaseCitylistLocation
        {
            [XmlAttribute] public string location { get; set; }
            [XmlAttribute] public string city { get; set; }
            [XmlAttribute] public string state { get; set; }
            /// <summary>
            /// Doubles: a missing attribute leaves 0, and text that isn't a number makes
            /// XmlSerializer throw.
            /// </summary>
            [XmlAttribute] public double latitude { get; set; }
            [XmlAttribute] public double longitude { get; set; }
        }
    }

    /// <summary>
    /// samsung weather-data: units, current conditions and forecast in one document.
    /// </summary>
    public class WCAccuWeatherSamsungXmlClass
    {
        public adc_database root { get; set; }

        public class adc_database
        {
            /// <summary>
            /// Units, current conditions and forecast are read from one reply here, where
            /// forecastfox uses separate current-conditions and forecast classes.
            /// </summary>
            public adc_databaseUnits units { get; set; }
            public adc_databaseCurrentconditions currentconditions { get; set; }
            public adc_databaseForecast forecast { get; set; }
        }

        public class adc_databaseUnits
        {
            public string temp { get; set; }
            public string speed { get; set; }
            public string dist { get; set; }
            public string pres { get; set; }
            public string prec { get; set; }
        }

        public class adc_databaseCurrentconditions
        {
            public string observationtime { get; set; }
            public string temperature { get; set; }
            public string realfeel { get; set; }
            public string windspeed { get; set; }
            public string windgusts { get; set; }
            public string winddirection { get; set; }
            public string visibility { get; set; }
            public adc_databaseCurrentconditionsPressure pressure { get; set; }
            public adc_databaseCurrentconditionsUvindex uvindex { get; set; }
            /// <summary>
            /// Unlike forecastfox's current element, this one declares no precip member.
            /// </summary>
            public string humidity { get; set; }
            public string weathertext { get; set; }
            public int weathericon { get; set; }
        }

        public class adc_databaseCurrentconditionsPressure
        {
            [XmlAttribute] public string state { get; set; }
            [XmlText] public string Value { get; set; }
        }

        public class adc_databaseCurrentconditionsUvindex
        {
            [XmlAttribute] public string index { get; set; }
            [XmlText] public string Value { get; set; }
        }

        public class adc_databaseForecast
        {
            [XmlElement("day")]
            public adc_databaseForecastDay[] day { get; set; }
        }

        public class adc_databaseForecastDay
        {
            /// <summary>
            /// Names differ in case from forecastfox's dayName and obsDate; XML names are
            /// case-sensitive, so each must match its own feed exactly.
            /// </summary>
            public string daycode { get; set; }
            public string obsdate { get; set; }
            public string sunrise { get; set; }
            public string sunset { get; set; }
            public adc_databaseForecastDayDaytime daytime { get; set; }
            public adc_databaseForecastDayNighttime nighttime { get; set; }
        }

        public class adc_databaseForecastDayNighttime
        {
            public int weathericon { get; set; }
            public string txtlong { get; set; }
            public string windspeed { get; set; }
            public string windgust { get; set; }
            public string winddirection { get; set; }
            /// <summary>
            /// Precipitation is read as precipamount here, where forecastfox reads rain.
            /// </summary>
            public string precipamount { get; set; }
        }

        /// <summary>
        /// Derives from the nighttime class, like forecastfox's, adding temperatures spelled
        /// realfeelhigh and realfeellow in lower case.
        /// </summary>
        public class adc_databaseForecastDayDaytime : adc_databaseForecastDayNighttime
        {
            public string hightemperature { get; set; }
            public string lowtemperature { get; set; }
            public string realfeelhigh { get; set; }
            public string realfeellow { get; set; }
        }
    }

    #endregion
}
