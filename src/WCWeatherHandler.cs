/*
 * Stores the weather for one location and hands it back formatted for display: location details,
 * current conditions, and up to ten forecast days with separate day and night values. The three
 * virtual methods do nothing here, so search and download behaviour has to come from an override,
 * and values enter only through the setters. Setters mostly store raw strings. Getters add units,
 * the "--" placeholder or "na.png", or derive values such as Fahrenheit/Celsius copies, compass
 * headings, icon names and a feels-like temperature. They all read shared state: the unit strings
 * set by SetUnits, the UseMetric flag, and the global degree-spacing setting on WCMain.wcSettings.
 * Call SetUnits and the forecast wind setters before reading formatted values. The cache helpers
 * turn the configured weather API into per-location cache file names and delete those files by
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WorldClock {
  /// <summary>
  /// The raw values are kept as strings, so provider text such as "CALM" or "na" survives until a
  /// getter interprets it.
  /// </summary>
  public class WCWeatherHandler {
    /// <summary>
    /// Holds the result list for a location search; SearchList starts empty and is public, so
    /// callers fill and clear it directly.
    /// </summary>
    public class LocationSearch {
      /// <summary>
      /// Returns a new, unattached Search. It is not added to SearchList, so a caller that wants to
      /// keep it must add it.
      /// </summary>
      public Search CreateSearchItem() {
        return new Search();
      }

      public List<Search> SearchList = new List<Search>();

      public LocationSearch() {
      }

      /// <summary>
      /// One search match. Its coordinates are doubles, unlike the string li* fields that describe
      /// the chosen location.
      /// </summary>
      public class Search
      {
        public string Code { get; set; }
        public string Name { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Timezone { get; set; }
      }
    }

    /// <summary>
    /// Public flags. Of these, only UseMetric is read inside this class: the conversion and
    /// feels-like methods use it to decide what scale ccTemperature and ccWindSpeed were stored in.
    /// </summary>
    public bool FlushWeatherCache = false;
    public bool DataParsed = false;
    /// <summary>
    /// Independent of SetUnits; if the two disagree, GetCCTemperatureF/C convert in the wrong
    /// direction while GetCCTemperature still shows the other unit.
    /// </summary>
    public bool UseMetric = false;
    public bool WeatherAlert = false;
    public string WeatherAlertLink;

    /// <summary>
    /// Sizes every fc* array and bounds every indexed setter and getter. ForecastDayCount below
    /// starts at this value but is not used as a bound here.
    /// </summary>
    public const int MAX_FORECAST_DAYS = 10;
    /// <summary>
    /// Fixed at construction. It selects the cache file prefixes and whether current precipitation
    /// is shown with the rain unit or as a percent.
    /// </summary>
    private WCSettings.WCWeatherAPI weatherAPI;

    public LocationSearch SearchResults = new LocationSearch();
    public int ForecastDayCount = MAX_FORECAST_DAYS;

    private string errorMsg = null;

    private string source;
    private string sourceLink;

    /// <summary>
    /// The unit strings stay null until SetUnits or the individual setters run. C# concatenation
    /// treats null as empty, so before that point "20" + unitT yields just "20".
    /// </summary>
    private string unitT = null;
    private string unitD = null;
    private string unitS = null;
    private string unitP = null;
    private string unitR = null;

    /// <summary>
    /// The li* and cc* fields start as "" rather than null. The wind methods call Equals on
    /// ccWindSpeed directly, so it must never be set to null.
    /// </summary>
    private string liCityName = "";
    private string liTimezone = "";
    private string liLatitude = "";
    private string liLongitude = "";
    private string liSunrise = "";
    private string liSunset = "";

    private string ccLastUpdate = "";
    private string ccObservationStation = "";
    private string ccConditions = "";
    private string ccTemperature = "";
    private string ccFeelsLike = "";
    private string ccFeelsLikeText = "";
    private string ccIcon = "";
    private string ccWindSpeed = "";
    private string ccWindGust = "";
    private string ccWindHeadingC = "";
    private string ccWindHeadingD = "";
    private string ccHumidity = "";
    private string ccVisibility = "";
    private string ccPressure = "";
    private string ccPressureState = "";
    private string ccUVIndex = "";
    private string ccUVIndexText = "";
    private string ccDewpoint = "";
    private string ccMoonIcon = "";
    private string ccMoonPhase = "";
    private string ccPOP = "";

    private string fcLastUpdate = "";
    private string fcHeadline = "";
    private int fcHeadlineSeverity;
    /// <summary>
    /// The forecast arrays start with null slots. Most getters fold null into "--" or "", but the
    /// wind-condition methods call Equals on the speed slot, so the matching speed setter must run
    /// first for that index.
    /// </summary>
    private string[] fcDOW = new string[MAX_FORECAST_DAYS];
    private string[] fcDate = new string[MAX_FORECAST_DAYS];
    private string[] fcTempMax = new string[MAX_FORECAST_DAYS];
    private string[] fcTempMin = new string[MAX_FORECAST_DAYS];
    private string[] fcFeelsLikeMax = new string[MAX_FORECAST_DAYS];
    private string[] fcFeelsLikeMaxText = new  string[MAX_FORECAST_DAYS];
    private string[] fcFeelsLikeMin = new string[MAX_FORECAST_DAYS];
    private string[] fcFeelsLikeMinText = new  string[MAX_FORECAST_DAYS];
    private string[] fcSunrise = new string[MAX_FORECAST_DAYS];
    private string[] fcSunset = new string[MAX_FORECAST_DAYS];
    private string[] fcIconDay = new string[MAX_FORECAST_DAYS];
    private string[] fcConditionsDay = new string[MAX_FORECAST_DAYS];
    private string[] fcWindSpeedDay = new string[MAX_FORECAST_DAYS];
    private string[] fcWindGustDay = new string[MAX_FORECAST_DAYS];
    private string[] fcWindHeadingDDay = new string[MAX_FORECAST_DAYS];
    private string[] fcWindHeadingCDay = new string[MAX_FORECAST_DAYS];
    private string[] fcPOPDay = new string[MAX_FORECAST_DAYS];
    private string[] fcHumidityDay = new string[MAX_FORECAST_DAYS];
    private string[] fcPressureDay = new string[MAX_FORECAST_DAYS];
    private string[] fcIconNight = new string[MAX_FORECAST_DAYS];
    private string[] fcConditionsNight = new string[MAX_FORECAST_DAYS];
    private string[] fcWindSpeedNight = new string[MAX_FORECAST_DAYS];
    private string[] fcWindGustNight = new string[MAX_FORECAST_DAYS];
    private string[] fcWindHeadingDNight = new string[MAX_FORECAST_DAYS];
    private string[] fcWindHeadingCNight = new string[MAX_FORECAST_DAYS];
    private string[] fcPOPNight = new string[MAX_FORECAST_DAYS];
    private string[] fcHumidityNight = new string[MAX_FORECAST_DAYS];
    private string[] fcPressureNight = new string[MAX_FORECAST_DAYS];

    /// <summary>
    /// Only records which API is in use; every data field keeps its initializer until a setter
    /// runs.
    /// </summary>
    public WCWeatherHandler(WCSettings.WCWeatherAPI weatherAPI) {
      this.weatherAPI = weatherAPI;
    }

    /// <summary>
    /// Base implementations are no-ops: NameSearch leaves SearchResults untouched, IPSearch returns
    /// "", and DownloadWeather stores nothing.
    /// </summary>
    public virtual void NameSearch(string strSearch) { }
    public virtual string IPSearch(string strSearch) { return string.Empty; }
    public virtual void DownloadWeather(string weatherId, string worldclockId, int numDays, bool useMetric) { }

    #region Private Helpers

    /// <summary>
    /// Returns 0 when parsing fails, so "abc", "" and "0" all look alike. Icon names and wind
    /// headings depend on this: an unreadable heading becomes 0 degrees, which is N.
    /// </summary>
    private int tryParseInt(string value) {
      if (int.TryParse(value, out int i)) {
        return i;
      } else {
        return 0;
      }
    }

    /// <summary>
    /// Same contract as tryParseInt, returning 0.0f on failure.
    /// </summary>
    private float tryParseFloat(string value) {
      if (float.TryParse(value, out float f)) {
        return f;
      } else {
        return 0.0f;
      }
    }

    /// <summary>
    /// Returns 0.0 on failure. Gust setters treat that 0.0 as "no gust", and the feels-like
    /// calculation treats a missing temperature, wind or humidity as 0.
    /// </summary>
    private double tryParseDouble(string value) {
      if (double.TryParse(value, out double d)) {
        return d;
      } else {
        return 0.0;
      }
    }

    /// <summary>
    /// True when any of the three parses succeeds. Null and "" fail all three, so the POP setters
    /// store "0" for them.
    /// </summary>
    private bool isIntOrReal(string value) {
      return int.TryParse(value, out int i) || float.TryParse(value, out float f) || double.TryParse(value, out double d);
    }

    #endregion

    #region Getters and Setters

    public void SetSource(string source) {
      this.source = source;
    }

    public string GetSource() {
      return source;
    }

    public void SetSourceLink(string sourceLink) {
      this.sourceLink = sourceLink;
    }

    public string GetSourceLink() {
      return sourceLink;
    }

    public void SetError(string err) {
      errorMsg = err;
    }

    /// <summary>
    /// Turns a never-set or null error into "", so callers can test with a length or empty check.
    /// </summary>
    public string GetError() {
      return errorMsg ?? "";
    }

    /// <summary>
    /// Sets all five unit strings together; it does not change UseMetric, which callers must set to
    /// match.
    /// </summary>
    public void SetUnits(bool useMetric) {
      if (useMetric) {
        unitT = "°C";
        unitD = "km";
        unitS = "kph";
        unitP = "mb";
        unitR = "mm";
      } else {
        unitT = "°F";
        unitD = "mi";
        unitS = "mph";
        unitP = "in";
        unitR = "in";
      }
    }

    /// <summary>
    /// Single-unit overrides that replace one value chosen by SetUnits, for example when a provider
    /// reports pressure in another unit.
    /// </summary>
    public void SetUT(string ut) {
      unitT = ut;
    }

    public string GetUT() {
      return unitT;
    }

    public void SetUS(string us) {
      unitS = us;
    }

    public string GetUS() {
      return unitS;
    }

    public void SetUP(string up) {
      unitP = up;
    }

    public string GetUP() {
      return unitP;
    }

    public void SetUR(string ur) {
      unitR = ur;
    }

    public string GetUR() {
      return unitR;
    }

    public void SetUD(string ud) {
      unitD = ud;
    }

    public string GetUD() {
      return unitD;
    }

    public void SetLICityName(string cityName) {
      liCityName = cityName;
    }

    public string GetLICityName() {
      return liCityName;
    }

    public void SetLITimezone(string timezone) {
      liTimezone = timezone;
    }

    public string GetLITimezone() {
      return liTimezone;
    }

    public void SetLILatitude(string lat) {
      liLatitude = lat;
    }

    public string GetLILatitude() {
      return liLatitude;
    }

    public void SetLILongitude(string lon) {
      liLongitude = lon;
    }

    public string GetLILongitude() {
      return liLongitude;
    }

    public void SetLISunrise(string sunrise) {
      liSunrise = sunrise;
    }

    public string GetLISunrise() {
      return liSunrise;
    }

    public void SetLISunset(string sunset) {
      liSunset = sunset;
    }

    public string GetLISunset() {
      return liSunset;
    }

    public void SetCCLastUpdate(string lastupdate) {
      ccLastUpdate = lastupdate;
    }

    public string GetCCLastUpdate() {
      return ccLastUpdate;
    }

    public void SetCCObservationStation(string obsstn) {
      ccObservationStation = obsstn;
    }

    public string getCCObservationStation() {
      return ccObservationStation;
    }

    public void SetCCConditions(string conditions) {
      ccConditions = conditions;
    }

    public string GetCCConditions() {
      return ccConditions;
    }

    public void SetCCTemperature(string temp) {
      ccTemperature = temp;
    }

    /// <summary>
    /// Shows "--" for a blank value. Otherwise it joins the value and unit, with a space only in
    /// APA style, e.g. "72 °F" vs "72°F".
    /// </summary>
    public string GetCCTemperature() {
      if (string.IsNullOrWhiteSpace(ccTemperature)) {
        return "--";
      } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
        return ccTemperature + " " + unitT;
      } else {
        return ccTemperature + unitT;
      }
    }

    /// <summary>
    /// Always returns Fahrenheit whatever unitT says. With UseMetric true and ccTemperature "20",
    /// CelsiusToFahrenheit gives 20*9/5+32 = 68, so the result is "68°F".
    /// </summary>
    public string GetCCTemperatureF() {
      if (string.IsNullOrWhiteSpace(ccTemperature)) {
        return "--";
      }

      // A non-numeric temperature makes the conversion return "", so the result is just "°F"
      // rather than "--".
      string degrees;

      if (UseMetric) {
        degrees = CelsiusToFahrenheit(ccTemperature);
      } else {
        degrees = ccTemperature;
      }

      if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
        return degrees + " °F";
      } else {
        return degrees + "°F";
      }
    }

    /// <summary>
    /// Mirror of GetCCTemperatureF. With UseMetric false and "50", FahrenheitToCelsius gives
    /// (50-32)*5/9 = 10, so the result is "10°C".
    /// </summary>
    public string GetCCTemperatureC() {
      if (string.IsNullOrWhiteSpace(ccTemperature)) {
        return "--";
      }

      string degrees;

      if (UseMetric) {
        degrees = ccTemperature;
      }
      else {
        degrees = this.FahrenheitToCelsius(ccTemperature);
      }

      if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
        return degrees + " °C";
      } else {
        return degrees + "°C";
      }
    }

    /// <summary>
    /// Rounds to whole degrees with Math.Round's default rounding, where a midpoint goes to the
    /// even neighbour. "0" gives -17.78, which rounds to "-18"; unparseable input returns "".
    /// </summary>
    private string FahrenheitToCelsius(string strTemp) {
      if (double.TryParse(strTemp, out double temp)) {
        return (Math.Round((temp - 32) * 5 / 9)).ToString();
      } else {
        return string.Empty;
      }
    }

    /// <summary>
    /// Unrounded overload used inside CalculateFeelsLikeTemperature, so rounding happens only once,
    /// at the end.
    /// </summary>
    private double FahrenheitToCelsius(double temp) {
      return (temp - 32) * 5 / 9;
    }

    /// <summary>
    /// "-40" gives -40*9/5+32 = -40. Rounding and failure behave as in the Fahrenheit-to-Celsius
    /// string overload.
    /// </summary>
    private string CelsiusToFahrenheit(string strTemp) {
      if (double.TryParse(strTemp, out double temp)) {
        return Math.Round(temp * 9 / 5 + 32).ToString();
      } else {
        return string.Empty;
      }
    }

    private double CelsiusToFahrenheit(double temp) {
      return temp * 9 / 5 + 32;
    }

    /// <summary>
    /// Derives a feels-like value from ccTemperature, ccWindSpeed and ccHumidity, returned as a
    /// rounded number with no unit in the display scale. At or below 50°F the wind-chill path
    /// decides; above it the heat-index path does. Either path falls back to the plain temperature
    /// when its own condition is not met. For example, 60°F returns "60", and 45°F (7.2°C) returns
    /// "45" because tempC &gt; 5 skips the wind-chill formula.
    /// </summary>
    public string CalculateFeelsLikeTemperature() {
      double tempF;
      double tempC;
      double windMph;
      double windKph;

      // Both scales are built because the formulas need °F and mph while the thresholds also test
      // °C and kph. 0.621371192 is miles per kilometre, so 10 kph becomes about 6.21 mph.
      if (UseMetric) {
        tempC = tryParseDouble(ccTemperature);
        tempF = CelsiusToFahrenheit(tempC);
        windMph = tryParseDouble(ccWindSpeed) * 0.621371192;
        windKph = tryParseDouble(ccWindSpeed);
      } else {
        tempF = tryParseDouble(ccTemperature);
        tempC = FahrenheitToCelsius(tempF);
        windMph = tryParseDouble(ccWindSpeed);
        windKph = tryParseDouble(ccWindSpeed) / 0.621371192;
      }

      // A blank humidity parses to 0, which still enters the heat-index formula whenever tempF >=
      // 80.
      double rh = tryParseDouble(ccHumidity);

      double heatIndexF;

      // Below 80°F, or with humidity above 100, the heat index is just the temperature.
      if (tempF < 80 || rh > 100) {
        heatIndexF = tempF;
      } else {
        // Polynomial heat index in °F. At 90°F and 50% humidity the terms sum to about 94.59,
        // which later rounds to "95".
        heatIndexF = -42.379 +
          2.04901523 * tempF +
          10.14333127 * rh -
          0.22475541 * tempF * rh -
          6.83783 * Math.Pow(10, -3) * tempF * tempF -
          5.481717 * Math.Pow(10, -2) * rh * rh +
          1.22874 * Math.Pow(10, -3) * tempF * tempF * rh +
          8.5282 * Math.Pow(10, -4) * tempF * rh * rh -
          1.99 * Math.Pow(10, -6) * tempF * tempF * rh * rh;
      }

      // Puts the heat index in the display scale, so in metric 94.59°F becomes about 34.77 and
      // rounds to "35".
      if (UseMetric) {
        heatIndexF = FahrenheitToCelsius(heatIndexF);
      }

      double windChillF;

      // Wind chill applies only at or below 5°C with at least 5 kph of wind; otherwise it is the
      // temperature in the display scale.
      if (tempC > 5 || windKph < 5) {
        windChillF = UseMetric ? tempC : tempF;
      } else {
        // Wind chill in °F. At 40°F and 10 mph, 10^0.16 ≈ 1.4454, so 35.74 + 24.86 − 51.67 + 24.72
        // ≈ 33.65, which later rounds to "34". It is converted to °C only in metric.
        windChillF = 35.74 + 0.6215 * tempF - 35.75 * Math.Pow(windMph, 0.16) + 0.4275 * tempF * Math.Pow(windMph, 0.16);

        if (UseMetric) {
          windChillF = FahrenheitToCelsius(windChillF);
        }
      }

      // The cut-off is tested in °F even in metric, so 10°C (50°F) still takes the wind-chill
      // result.
      if (tempF <= 50) {
        return Math.Round(windChillF).ToString();
      } else {
        return Math.Round(heatIndexF).ToString();
      }
    }

    public void SetCCFeelsLike(string temp) {
      ccFeelsLike = temp;
    }

    /// <summary>
    /// Same blank handling and APA spacing as GetCCTemperature.
    /// </summary>
    public string GetCCFeelsLike() {
      if (string.IsNullOrWhiteSpace(ccFeelsLike)) {
        return "--";
      } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
        return ccFeelsLike + " " + unitT;
      } else {
        return ccFeelsLike + unitT;
      }
    }

    public void SetCCFeelsLikeText(string text) {
      ccFeelsLikeText = text;
    }

    /// <summary>
    /// Maps whitespace-only text to "" so callers can test for an empty string.
    /// </summary>
    public string GetCCFeelsLikeText() {
      if (string.IsNullOrWhiteSpace(ccFeelsLikeText)) {
        return string.Empty;
      } else {
        return ccFeelsLikeText;
      }
    }

    public void SetCCIcon(string icon) {
      ccIcon = icon;
    }

    /// <summary>
    /// Blank values, values for which WH.IsNumeric returns false, and "na" in any case all give
    /// "na.png". Otherwise the value goes through tryParseInt, so "07" becomes "7.png".
    /// </summary>
    public string GetCCIcon() {
      if (string.IsNullOrWhiteSpace(ccIcon) || !WH.IsNumeric(ccIcon)) {
        return "na.png";
      } else if (ccIcon.ToLower().Equals("na")) {
        return "na.png";
      } else {
        return string.Format("{0}.png", tryParseInt(ccIcon));
      }
    }

    public void SetCCWindSpeed(string windSpeed) {
      ccWindSpeed = windSpeed;
    }

    /// <summary>
    /// A speed of "CALM" in any case comes back as upper-case "CALM" with no unit; anything else
    /// gets a space and the speed unit, e.g. "12 mph".
    /// </summary>
    public string GetCCWindSpeed() {
      if (ccWindSpeed.Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
        return "CALM";
      } else {
        return ccWindSpeed + " " + unitS;
      }
    }

    public string GetCCWindSpeedNoUnits() {
      return ccWindSpeed;
    }

    /// <summary>
    /// A gust that parses to 0, or does not parse at all, is stored as "". This makes GetCCWindGust
    /// return "" and keeps the gust clause out of GetCCWindConditions. "0" and "n/a" both end up
    /// empty.
    /// </summary>
    public void SetCCWindGust(string windGust) {
      if (this.tryParseDouble(windGust) == 0.0) {
        ccWindGust = "";
      } else {
        ccWindGust = windGust;
      }
    }

    public string GetCCWindGust() {
      if (string.IsNullOrEmpty(ccWindGust)) {
        return "";
      } else {
        return ccWindGust + " " + unitS;
      }
    }

    /// <summary>
    /// Null or empty becomes "N"; anything else is trimmed but otherwise kept as given.
    /// </summary>
    public void SetCCWindHeadingC(string windHeading) {
      ccWindHeadingC = string.IsNullOrEmpty(windHeading) ? "N" : windHeading.Trim();
    }

    public string GetCCWindHeadingC() {
      return ccWindHeadingC;
    }

    /// <summary>
    /// Stores the raw degree string. When cardinal is true it also overwrites ccWindHeadingC using
    /// 45-degree sectors centred on the eight compass points.
    /// </summary>
    public void SetCCWindHeadingD(string windHeading, bool cardinal) {
      ccWindHeadingD = windHeading;
      if (cardinal) {
        int degrees = tryParseInt(windHeading);
        // Sector examples: 200 gives S and 339 gives N. An unparseable value becomes 0, and
        // negative numbers fall under degrees <= 23, so both give N.
        if (degrees > 338 || degrees <= 23) {
          ccWindHeadingC = "N";
        } else if (degrees > 23 && degrees <= 68) {
          ccWindHeadingC = "NE";
        } else if (degrees > 68 && degrees <= 113) {
          ccWindHeadingC = "E";
        } else if (degrees > 113 && degrees <= 158) {
          ccWindHeadingC = "SE";
        } else if (degrees > 158 && degrees <= 203) {
          ccWindHeadingC = "S";
        } else if (degrees > 203 && degrees <= 248) {
          ccWindHeadingC = "SW";
        } else if (degrees > 248 && degrees <= 293) {
          ccWindHeadingC = "W";
        } else if (degrees > 293 && degrees <= 338) {
          ccWindHeadingC = "NW";
        } else {
          ccWindHeadingC = "N";
        }
      }
    }

    /// <summary>
    /// Appends the degree sign without checking, so an unset heading yields "°".
    /// </summary>
    public string GetCCWindHeadingD() {
      return ccWindHeadingD + "°";
    }

    /// <summary>
    /// Builds a sentence such as "12 mph from NW gusting to 20 mph". A calm reading returns only
    /// "CALM" and drops the heading and gust.
    /// </summary>
    public string GetCCWindConditions(bool nlAtGust = false) {
      string strtmp;

      if (ccWindSpeed.Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
        strtmp = "CALM";
      } else {
        // The cardinal heading wins over the degree heading. The degree branch adds no "°", and
        // with neither heading only the speed and unit remain.
        if (!string.IsNullOrEmpty(ccWindHeadingC)) {
          strtmp = ccWindSpeed + " " + unitS + " from " + ccWindHeadingC;
        } else if (!string.IsNullOrEmpty(ccWindHeadingD)) {
          strtmp = ccWindSpeed + " " + unitS + " from " + ccWindHeadingD;
        } else {
          strtmp = ccWindSpeed + " " + unitS;
        }

        // The gust clause goes on the same line after a space, or on a new line when nlAtGust is
        // true.
        if (!string.IsNullOrEmpty(ccWindGust)) {
          if (nlAtGust) {
            strtmp += Environment.NewLine;
          }
          else {
            strtmp += " ";
          }

          strtmp = strtmp + "gusting to " + ccWindGust + " " + unitS;
        }
      }

      return strtmp;
    }

    /// <summary>
    /// Returns a compass-point name for choosing an arrow image. A blank heading, or one made only
    /// of digits such as "270", gives "N".
    /// </summary>
    public string GetCCWindHeadingIcon(bool invert) {
      if (string.IsNullOrWhiteSpace(ccWindHeadingC) || ccWindHeadingC.All(char.IsNumber)) {
        return "N";
      } else {
        string direction = ccWindHeadingC.ToUpperInvariant();

        // Inverted mode points to the opposite direction on an eight-point compass. Sixteen-point
        // names collapse first, so "NNW" and "WNW" both give "SE".
        if (invert) {
          if (direction == "NW" || direction == "NNW" || direction == "WNW") {
            direction = "SE";
          } else if (direction == "NE" || direction == "NNE" || direction == "ENE") {
            direction = "SW";
          } else if (direction == "SW" || direction == "SSW" || direction == "WSW") {
            direction = "NE";
          } else if (direction == "SE" || direction == "SSE" || direction == "ESE") {
            direction = "NW";
          } else if (direction == "N") {
            direction = "S";
          } else if (direction == "S") {
            direction = "N";
          } else if (direction == "E") {
            direction = "W";
          } else if (direction == "W") {
            direction = "E";
          }
        } else {
          // Without inversion, sixteen-point names collapse to the neighbouring diagonal, e.g.
          // "NNE" becomes "NE". The four main points and any unrecognised text pass through
          // upper-cased.
          if (direction == "NNW" || direction == "WNW") {
            direction = "NW";
          } else if (direction == "NNE" || direction == "ENE") {
            direction = "NE";
          } else if (direction == "SSW" || direction == "WSW") {
            direction = "SW";
          } else if (direction == "SSE" || direction == "ESE") {
            direction = "SE";
          }
        }

        return direction;
      }
    }

    public void SetCCHumidity(string humidity) {
      ccHumidity = humidity;
    }

    /// <summary>
    /// Adds "%" directly, so "65" becomes "65%"; blank gives "--".
    /// </summary>
    public string GetCCHumidity() {
      if (string.IsNullOrWhiteSpace(ccHumidity)) {
        return "--";
      } else {
        return ccHumidity + "%";
      }
    }

    public void SetCCVisibility(string visibility) {
      ccVisibility = visibility;
    }

    public string GetCCVisibility() {
      return ccVisibility;
    }

    public void SetCCPressure(string pressure) {
      ccPressure = pressure;
    }

    /// <summary>
    /// There is no blank check, so an unset pressure shows as a space followed by the unit, e.g. "
    /// mb".
    /// </summary>
    public string GetCCPressure() {
      return ccPressure + " " + unitP;
    }

    public void SetCCPressureState(string pressureState) {
      ccPressureState = pressureState;
    }

    public string GetCCPressureState() {
      return ccPressureState;
    }

    public void SetCCUVIndex(string uvIndex) {
      ccUVIndex = uvIndex;
    }

    public string GetCCUVIndex() {
      return ccUVIndex;
    }

    public void SetCCUVIndexText(string uvIndexText) {
      ccUVIndexText = uvIndexText;
    }

    public string GetCCUVIndexText() {
      if (string.IsNullOrWhiteSpace(ccUVIndexText)) {
        return string.Empty;
      } else {
        return ccUVIndexText;
      }
    }

    /// <summary>
    /// Anything that is not a number, including null and "", is stored as "0", so GetCCPOP shows
    /// "0%" rather than "--" after any call.
    /// </summary>
    public void SetCCPOP(string pop) {
      if (isIntOrReal(pop)) {
        ccPOP = pop;
      } else {
        ccPOP = "0";
      }
    }

    /// <summary>
    /// For the three AccuWeather APIs the value is shown with the rain unit, e.g. "2 mm"; for every
    /// other API it gets "%".
    /// </summary>
    public string GetCCPOP() {
      if (string.IsNullOrWhiteSpace(ccPOP)) {
        return "--";
      } else if (weatherAPI == WCSettings.WCWeatherAPI.AccuWeather || 
        weatherAPI == WCSettings.WCWeatherAPI.AccuWeatherF || 
        weatherAPI == WCSettings.WCWeatherAPI.AccuWeatherS) {
        return ccPOP + " " + unitR;
      } else {
        return ccPOP + "%";
      }
    }

    public void SetCCDewpoint(string dewpoint) {
      ccDewpoint = dewpoint;
    }

    /// <summary>
    /// Same blank handling and APA spacing as the temperature getters.
    /// </summary>
    public string GetCCDewpoint() {
      if (string.IsNullOrWhiteSpace(ccDewpoint)) {
        return "--";
      } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
        return ccDewpoint + " " + unitT;
      } else {
        return ccDewpoint + unitT;
      }
    }

    public void SetCCMoonIcon(string icon) {
      ccMoonIcon = icon;
    }

    public string GetCCMoonIcon() {
      return ccMoonIcon;
    }

    public void SetCCMoonPhase(string phase) {
      ccMoonPhase = phase;
    }

    public string GetCCMoonPhase() {
      return ccMoonPhase;
    }

    public void SetFCLastUpdate(string lastupdate) {
      fcLastUpdate = lastupdate;
    }

    public string GetFCLastUpdate() {
      return fcLastUpdate;
    }

    public void SetFCHeadline(string headline) {
      fcHeadline = headline;
    }

    public string GetFCHeadline() {
      return fcHeadline;
    }

    public void SetFCHeadlineSeverity(int headlineSeverity) {
      fcHeadlineSeverity = headlineSeverity;
    }

    public int GetFCHeadlineSeverity() {
      return fcHeadlineSeverity;
    }

    /// <summary>
    /// Each indexed setter stores only when idx &lt; MAX_FORECAST_DAYS and silently ignores larger
    /// indexes. idx must not be negative, since only the upper bound is checked.
    /// </summary>
    public void SetFCDOW(string dow, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcDOW[idx] = dow;
      }
    }

    /// <summary>
    /// Each indexed text getter returns "--" for an out-of-range index or a null/blank slot, so a
    /// day that was never filled still displays.
    /// </summary>
    public string GetFCDOW(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcDOW[idx])) {
          return "--";
        } else {
          return fcDOW[idx];
        }
      } else {
        return "--";
      }
    }

    public void SetFCDate(string date, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcDate[idx] = date;
      }
    }

    public string GetFCDate(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcDate[idx])) {
          return "--";
        } else {
          return fcDate[idx];
        }
      } else {
        return "--";
      }
    }

    public void SetFCTempMax(string tempMax, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcTempMax[idx] = tempMax;
      }
    }

    /// <summary>
    /// Adds the unit with the same APA spacing rule as the current temperature. Out of range or
    /// blank gives "--".
    /// </summary>
    public string GetFCTempMax(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcTempMax[idx])) {
          return "--";
        } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
          return fcTempMax[idx] + " " + unitT;
        } else {
          return fcTempMax[idx] + unitT;
        }
      } else {
        return "--";
      }
    }

    public void SetFCTempMin(string tempMin, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcTempMin[idx] = tempMin;
      }
    }

    public string GetFCTempMin(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcTempMin[idx])) {
          return "--";
        } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
          return fcTempMin[idx] + " " + unitT;
        } else {
          return fcTempMin[idx] + unitT;
        }
      } else {
        return "--";
      }
    }

    public void SetFCFeelsLikeMax(string temp, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcFeelsLikeMax[idx] = temp;
      }
    }

    /// <summary>
    /// Unlike the temperature getters, a blank or out-of-range feels-like value returns "" rather
    /// than "--", so callers can hide the field.
    /// </summary>
    public string GetFCFeelsLikeMax(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcFeelsLikeMax[idx])) {
          return "";
        } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
          return fcFeelsLikeMax[idx] + " " + unitT;
        } else {
          return fcFeelsLikeMax[idx] + unitT;
        }
      } else {
        return "";
      }
    }

    public void SetFCFeelsLikeMaxText(string text, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcFeelsLikeMaxText[idx] = text;
      }
    }

    public string GetFCFeelsLikeMaxText(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcFeelsLikeMaxText[idx])) {
          return string.Empty;
        } else {
          return fcFeelsLikeMaxText[idx];
        }
      } else {
        return string.Empty;
      }
    }

    public void SetFCFeelsLikeMin(string temp, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcFeelsLikeMin[idx] = temp;
      }
    }

    public string GetFCFeelsLikeMin(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcFeelsLikeMin[idx])) {
          return string.Empty;
        } else if (WCMain.wcSettings.WeatherDegreeSpaceStyle == WCSettings.WCWeatherDegreeSpaceStyle.APA) {
          return fcFeelsLikeMin[idx] + " " + unitT;
        } else {
          return fcFeelsLikeMin[idx] + unitT;
        }
      } else {
        return string.Empty;
      }
    }

    public void SetFCFeelsLikeMinText(string text, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcFeelsLikeMinText[idx] = text;
      }
    }

    public string GetFCFeelsLikeMinText(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcFeelsLikeMinText[idx])) {
          return string.Empty;
        } else {
          return fcFeelsLikeMinText[idx];
        }
      } else {
        return string.Empty;
      }
    }

    public void SetFCSunrise(string sunrise, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcSunrise[idx] = sunrise;
      }
    }

    public string GetFCSunrise(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcSunrise[idx])) {
          return "--";
        } else {
          return fcSunrise[idx];
        }
      } else {
        return "--";
      }
    }

    public void SetFCSunset(string sunset, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcSunset[idx] = sunset;
      }
    }

    public string GetFCSunset(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcSunset[idx])) {
          return "--";
        } else {
          return fcSunset[idx];
        }
      } else {
        return "--";
      }
    }

    public void SetFCIconDay(string icon, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcIconDay[idx] = icon;
      }
    }

    /// <summary>
    /// "-" is treated like blank and "na" as in GetCCIcon. Otherwise the value goes through
    /// tryParseInt, so a non-numeric icon becomes "0.png".
    /// </summary>
    public string GetFCIconDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcIconDay[idx]) || fcIconDay[idx].Equals("-")) {
          return "na.png";
        } else if (fcIconDay[idx].ToLower().Equals("na")) {
          return "na.png";
        } else {
          return string.Format("{0}.png", this.tryParseInt(fcIconDay[idx]));
        }
      } else {
        return "na.png";
      }
    }

    public void SetFCConditionsDay(string conditions, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcConditionsDay[idx] = conditions;
      }
    }

    public string GetFCConditionsDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcConditionsDay[idx])) {
          return "--";
        } else {
          return fcConditionsDay[idx];
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// Null or empty is stored as "0", so after any call the getter shows "0 mph" instead of "--".
    /// This also gives GetFCWindConditionsDay a non-null slot.
    /// </summary>
    public void SetFCWindSpeedDay(string windSpeed, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrEmpty(windSpeed)) {
          fcWindSpeedDay[idx] = "0";
        } else {
          fcWindSpeedDay[idx] = windSpeed;
        }
      }
    }

    public string GetFCWindSpeedDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcWindSpeedDay[idx])) {
          return "--";
        } else if (fcWindSpeedDay[idx].Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
          return "CALM";
        } else {
          return fcWindSpeedDay[idx] + " " + unitS;
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// Same as GetFCWindSpeedDay without the unit; "CALM" is still upper-cased.
    /// </summary>
    public string GetFCWindSpeedDayNoUnits(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcWindSpeedDay[idx])) {
          return "--";
        } else if (fcWindSpeedDay[idx].Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
          return "CALM";
        } else {
          return fcWindSpeedDay[idx];
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// Same zero-means-no-gust rule as SetCCWindGust, applied to one forecast day.
    /// </summary>
    public void SetFCWindGustDay(string windGust, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (this.tryParseDouble(windGust) == 0.0) {
          fcWindGustDay[idx] = "";
        } else {
          fcWindGustDay[idx] = windGust;
        }
      }
    }

    public string GetFCWindGustDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrEmpty(fcWindGustDay[idx])) {
          return "";
        } else {
          return fcWindGustDay[idx] + " " + unitS;
        }
      } else {
        return "";
      }
    }

    /// <summary>
    /// Writes straight into the cardinal-heading array for the day, with no trimming or default.
    /// </summary>
    public void SetFCWindHeadingHDay(string windHeading, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcWindHeadingCDay[idx] = windHeading;
      }
    }

    /// <summary>
    /// Returns the slot as stored, which may still be null for a day that was never set. An
    /// out-of-range index gives "N".
    /// </summary>
    public string GetFCWindHeadingHDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        return fcWindHeadingCDay[idx];
      } else {
        return "N";
      }
    }

    /// <summary>
    /// Uses the same 45-degree sectors as the heading setters, but accepts a double. So 23.5 gives
    /// NE, 338.5 gives N, and NaN fails every comparison and falls to the final "N".
    /// </summary>
    public string DegreesToCardinal(double degrees) {
      if (degrees > 338 || degrees <= 23) {
        return "N";
      } else if (degrees > 23 && degrees <= 68) {
        return "NE";
      } else if (degrees > 68 && degrees <= 113) {
        return "E";
      } else if (degrees > 113 && degrees <= 158) {
        return "SE";
      } else if (degrees > 158 && degrees <= 203) {
        return "S";
      } else if (degrees > 203 && degrees <= 248) {
        return "SW";
      } else if (degrees > 248 && degrees <= 293) {
        return "W";
      } else if (degrees > 293 && degrees <= 338) {
        return "NW";
      } else {
        return "N";
      }
    }

    /// <summary>
    /// Stores "0" for an empty heading. When cardinal is true it fills the day's cardinal slot with
    /// the same sectors as DegreesToCardinal, so "90" gives E and an unparseable value gives N.
    /// </summary>
    public void SetFCWindHeadingDDay(string windHeading, bool cardinal, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrEmpty(windHeading)) {
          fcWindHeadingDDay[idx] = "0";
        } else {
          fcWindHeadingDDay[idx] = windHeading;
        }

        if (cardinal) {
          int degrees = this.tryParseInt(windHeading);
          if (degrees > 338 || degrees <= 23) {
            fcWindHeadingCDay[idx] = "N";
          } else if (degrees > 23 && degrees <= 68) {
            fcWindHeadingCDay[idx] = "NE";
          } else if (degrees > 68 && degrees <= 113) {
            fcWindHeadingCDay[idx] = "E";
          } else if (degrees > 113 && degrees <= 158) {
            fcWindHeadingCDay[idx] = "SE";
          } else if (degrees > 158 && degrees <= 203) {
            fcWindHeadingCDay[idx] = "S";
          } else if (degrees > 203 && degrees <= 248) {
            fcWindHeadingCDay[idx] = "SW";
          } else if (degrees > 248 && degrees <= 293) {
            fcWindHeadingCDay[idx] = "W";
          } else if (degrees > 293 && degrees <= 338) {
            fcWindHeadingCDay[idx] = "NW";
          } else {
            fcWindHeadingCDay[idx] = "N";
          }
        }
      }
    }

    /// <summary>
    /// Out of range returns "", while the night version returns "0°".
    /// </summary>
    public string GetFCWindHeadingDDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        return fcWindHeadingDDay[idx] + "°";
      } else {
        return "";
      }
    }

    /// <summary>
    /// Produces text in the same form as GetCCWindConditions, for example "8 kph from SW gusting to
    /// 15 kph" or "CALM". An out-of-range index returns "".
    /// </summary>
    public string GetFCWindConditionsDay(int idx, bool nlAtGust = false) {
      string strtmp = string.Empty;
      if (idx < MAX_FORECAST_DAYS) {
        if (fcWindSpeedDay[idx].Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
          strtmp = "CALM";
        } else {
          if (!string.IsNullOrEmpty(ccWindHeadingC)) {
            strtmp = fcWindSpeedDay[idx] + " " + unitS + " from " + fcWindHeadingCDay[idx];
          } else if (!string.IsNullOrEmpty(ccWindHeadingD)) {
            strtmp = fcWindSpeedDay[idx] + " " + unitS + " from " + fcWindHeadingDDay[idx] + "°";
          } else {
            strtmp = fcWindSpeedDay[idx] + " " + unitS;
          }

          if (!string.IsNullOrEmpty(fcWindGustDay[idx])) {
            if (nlAtGust) {
              strtmp += Environment.NewLine;
            } else {
              strtmp += " ";
            }

            strtmp = strtmp + "gusting to " + fcWindGustDay[idx] + " " + unitS;
          }
        }
      }

      return strtmp;
    }

    /// <summary>
    /// Same direction mapping as GetCCWindHeadingIcon. Only blank values give "N" here; an
    /// all-digit value passes through unchanged.
    /// </summary>
    public string GetFCWindHeadingIconDay(int idx, bool invert) {
      if (string.IsNullOrWhiteSpace(fcWindHeadingCDay[idx])) {
        return "N";
      } else {
        string direction = fcWindHeadingCDay[idx].ToUpperInvariant();

        if (invert) {
          if (direction == "NW" || direction == "NNW" || direction == "WNW") {
            direction = "SE";
          } else if (direction == "NE" || direction == "NNE" || direction == "ENE") {
            direction = "SW";
          } else if (direction == "SW" || direction == "SSW" || direction == "WSW") {
            direction = "NE";
          } else if (direction == "SE" || direction == "SSE" || direction == "ESE") {
            direction = "NW";
          } else if (direction == "N") {
            direction = "S";
          } else if (direction == "S") {
            direction = "N";
          } else if (direction == "E") {
            direction = "W";
          } else if (direction == "W") {
            direction = "E";
          }
        } else {
          if (direction == "NNW" || direction == "WNW") {
            direction = "NW";
          } else if (direction == "NNE" || direction == "ENE") {
            direction = "NE";
          } else if (direction == "SSW" || direction == "WSW") {
            direction = "SW";
          } else if (direction == "SSE" || direction == "ESE") {
            direction = "SE";
          }
        }

        return direction;
      }
    }

    /// <summary>
    /// Same numeric check as SetCCPOP: non-numeric input becomes "0" for that day.
    /// </summary>
    public void SetFCPOPDay(string pop, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (isIntOrReal(pop)) {
          fcPOPDay[idx] = pop;
        } else {
          fcPOPDay[idx] = "0";
        }
      }
    }

    /// <summary>
    /// Forecast precipitation always gets "%", whatever the API, unlike GetCCPOP.
    /// </summary>
    public string GetFCPOPDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcPOPDay[idx])) {
          return "--";
        } else {
          return fcPOPDay[idx] + "%";
        }
      } else {
        return "--";
      }
    }

    public void SetFCHumidityDay(string humidity, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcHumidityDay[idx] = humidity;
      }
    }

    public string GetFCHumidityDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcHumidityDay[idx])) {
          return "--";
        } else {
          return fcHumidityDay[idx] + "%";
        }
      } else {
        return "--";
      }
    }

    public void SetFCPressureDay(string pressure, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcPressureDay[idx] = pressure;
      }
    }

    /// <summary>
    /// Unlike GetCCPressure, a blank value returns "--" instead of a bare unit.
    /// </summary>
    public string GetFCPressureDay(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcPressureDay[idx])) {
          return "--";
        } else {
          return fcPressureDay[idx] + " " + unitP;
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// Night icons follow the same "-", "na" and integer rules as GetFCIconDay.
    /// </summary>
    public void SetFCIconNight(string icon, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcIconNight[idx] = icon;
      }
    }

    public string GetFCIconNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcIconNight[idx]) || fcIconNight[idx].Equals("-")) {
          return "na.png";
        } else if (fcIconNight[idx].ToLower().Equals("na")) {
          return "na.png";
        } else {
          return string.Format("{0}.png", this.tryParseInt(fcIconNight[idx]));
        }
      } else {
        return "na.png";
      }
    }

    public void SetFCPressureNight(string pressure, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcPressureNight[idx] = pressure;
      }
    }

    public string GetFCPressureNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcPressureNight[idx])) {
          return "--";
        } else {
          return fcPressureNight[idx] + " " + unitP;
        }
      } else {
        return "--";
      }
    }

    public void SetFCConditionsNight(string conditions, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcConditionsNight[idx] = conditions;
      }
    }

    public string GetFCConditionsNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcConditionsNight[idx])) {
          return "--";
        } else {
          return fcConditionsNight[idx];
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// Stores "0" for null or empty, as SetFCWindSpeedDay does.
    /// </summary>
    public void SetFCWindSpeedNight(string windSpeed, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrEmpty(windSpeed)) {
          fcWindSpeedNight[idx] = "0";
        } else {
          fcWindSpeedNight[idx] = windSpeed;
        }
      }
    }

    public string GetFCWindSpeedNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcWindSpeedNight[idx])) {
          return "--";
        } else if (fcWindSpeedNight[idx].Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
          return "CALM";
        } else {
          return fcWindSpeedNight[idx] + " " + unitS;
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// Unlike the day version there is no CALM branch, so a stored "calm" comes back in its
    /// original case.
    /// </summary>
    public string GetFCWindSpeedNightNoUnits(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcWindSpeedNight[idx])) {
          return "--";
        } else {
          return fcWindSpeedNight[idx];
        }
      } else {
        return "--";
      }
    }

    /// <summary>
    /// A gust that parses to zero or fails to parse is stored as "", which leaves the gust clause
    /// out of GetFCWindConditionsNight.
    /// </summary>
    public void SetFCWindGustNight(string windGust, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (this.tryParseDouble(windGust) == 0.0) {
          fcWindGustNight[idx] = "";
        } else {
          fcWindGustNight[idx] = windGust;
        }
      }
    }

    public string GetFCWindGustNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrEmpty(fcWindGustNight[idx])) {
          return "";
        } else {
          return fcWindGustNight[idx] + " " + unitS;
        }
      } else {
        return "";
      }
    }

    /// <summary>
    /// Writes the night cardinal slot directly, as SetFCWindHeadingHDay does for day.
    /// </summary>
    public void SetFCWindHeadingHNight(string windHeading, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcWindHeadingCNight[idx] = windHeading;
      }
    }

    public string GetFCWindHeadingHNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        return fcWindHeadingCNight[idx];
      } else {
        return "N";
      }
    }

    /// <summary>
    /// Mirror of SetFCWindHeadingDDay for night: "0" for empty, with the cardinal slot derived from
    /// the same sectors.
    /// </summary>
    public void SetFCWindHeadingDNight(string windHeading, bool cardinal, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrEmpty(windHeading)) {
          fcWindHeadingDNight[idx] = "0";
        } else {
          fcWindHeadingDNight[idx] = windHeading;
        }

        if (cardinal) {
          int degrees = this.tryParseInt(windHeading);
          if (degrees > 338 || degrees <= 23) {
            fcWindHeadingCNight[idx] = "N";
          } else if (degrees > 23 && degrees <= 68) {
            fcWindHeadingCNight[idx] = "NE";
          } else if (degrees > 68 && degrees <= 113) {
            fcWindHeadingCNight[idx] = "E";
          } else if (degrees > 113 && degrees <= 158) {
            fcWindHeadingCNight[idx] = "SE";
          } else if (degrees > 158 && degrees <= 203) {
            fcWindHeadingCNight[idx] = "S";
          } else if (degrees > 203 && degrees <= 248) {
            fcWindHeadingCNight[idx] = "SW";
          } else if (degrees > 248 && degrees <= 293) {
            fcWindHeadingCNight[idx] = "W";
          } else if (degrees > 293 && degrees <= 338) {
            fcWindHeadingCNight[idx] = "NW";
          } else {
            fcWindHeadingCNight[idx] = "N";
          }
        }
      }
    }

    /// <summary>
    /// Out of range returns "0°" here, while the day version returns "".
    /// </summary>
    public string GetFCWindHeadingDNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        return fcWindHeadingDNight[idx] + "°";
      } else {
        return "0°";
      }
    }

    /// <summary>
    /// Night version of GetFCWindConditionsDay, with the same text format and "" for an
    /// out-of-range index.
    /// </summary>
    public string GetFCWindConditionsNight(int idx, bool nlAtGust = false) {
      string strtmp = string.Empty;
      if (idx < MAX_FORECAST_DAYS) {
        if (fcWindSpeedNight[idx].Equals("CALM", StringComparison.InvariantCultureIgnoreCase)) {
          strtmp = "CALM";
        } else {
          if (!string.IsNullOrEmpty(ccWindHeadingC)) {
            strtmp = fcWindSpeedNight[idx] + " " + unitS + " from " + fcWindHeadingCNight[idx];
          } else if (!string.IsNullOrEmpty(ccWindHeadingD)) {
            strtmp = fcWindSpeedNight[idx] + " " + unitS + " from " + fcWindHeadingDNight[idx] + "°";
          } else {
            strtmp = fcWindSpeedNight[idx] + " " + unitS;
          }

          if (!string.IsNullOrEmpty(fcWindGustNight[idx])) {
            if (nlAtGust) {
              strtmp += Environment.NewLine;
            } else {
              strtmp += " ";
            }

            strtmp = strtmp + "gusting to " + fcWindGustNight[idx] + " " + unitS;
          }
        }
      }

      return strtmp;
    }

    /// <summary>
    /// Checks the index range first and returns "N" when it is too large; otherwise it maps
    /// directions the same way as the day version.
    /// </summary>
    public string GetFCWindHeadingIconNight(int idx, bool invert) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcWindHeadingCNight[idx])) {
          return "N";
        } else {
          string direction = fcWindHeadingCNight[idx].ToUpperInvariant();

          if (invert) {
            if (direction == "NW" || direction == "NNW" || direction == "WNW") {
              direction = "SE";
            } else if (direction == "NE" || direction == "NNE" || direction == "ENE") {
              direction = "SW";
            } else if (direction == "SW" || direction == "SSW" || direction == "WSW") {
              direction = "NE";
            } else if (direction == "SE" || direction == "SSE" || direction == "ESE") {
              direction = "NW";
            } else if (direction == "N") {
              direction = "S";
            } else if (direction == "S") {
              direction = "N";
            } else if (direction == "E") {
              direction = "W";
            } else if (direction == "W") {
              direction = "E";
            }
          } else {
            if (direction == "NNW" || direction == "WNW") {
              direction = "NW";
            } else if (direction == "NNE" || direction == "ENE") {
              direction = "NE";
            } else if (direction == "SSW" || direction == "WSW") {
              direction = "SW";
            } else if (direction == "SSE" || direction == "ESE") {
              direction = "SE";
            }
          }

          return direction;
        }
      } else {
        return "N";
      }
    }

    public void SetFCPOPNight(string pop, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (isIntOrReal(pop)) {
          fcPOPNight[idx] = pop;
        } else {
          fcPOPNight[idx] = "0";
        }
      }
    }

    /// <summary>
    /// Always adds "%", like the day value.
    /// </summary>
    public string GetFCPOPNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcPOPNight[idx])) {
          return "--";
        } else {
          return fcPOPNight[idx] + "%";
        }
      } else {
        return "--";
      }
    }

    public void SetFCHumidityNight(string humidity, int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        fcHumidityNight[idx] = humidity;
      }
    }

    public string GetFCHumidityNight(int idx) {
      if (idx < MAX_FORECAST_DAYS) {
        if (string.IsNullOrWhiteSpace(fcHumidityNight[idx])) {
          return "--";
        } else {
          return fcHumidityNight[idx] + "%";
        }
      } else {
        return "--";
      }
    }

    #endregion

    #region Cache Helpers

    /// <summary>
    /// Builds the current-conditions cache path as &lt;app
    /// data&gt;/Cache/WeatherCache.&lt;prefix&gt;.CC[.&lt;wcid&gt;].&lt;ext&gt;. AccuWeather with
    /// wcid "3" gives "WeatherCache.A.CC.3.json", and an empty wcid drops the ".3".
    /// </summary>
    public string GetCCCacheFilename(string wcid) {
      string cacheFilename = string.Empty;

      // An API with no case here leaves the result "", so callers get an empty path rather than a
      // file name.
      switch (weatherAPI) {
        case WCSettings.WCWeatherAPI.TomorrowIo:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.T.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherChannel:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.WDC.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherCompany:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.TWC.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeather:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.A.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherF:
          // The two AccuWeather variants AF and AS store XML; the other APIs store JSON.
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.AF.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".xml");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherS:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.AS.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".xml");
          break;
        case WCSettings.WCWeatherAPI.OpenWeatherMap:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.O.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.Weatherbit:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.B.CC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
      }

      return cacheFilename;
    }

    /// <summary>
    /// Same layout as GetCCCacheFilename with "FC" in place of "CC", so each API and location gets
    /// separate current and forecast files.
    /// </summary>
    public string GetFCCacheFilename(string wcid) {
      string cacheFilename = string.Empty;

      switch (weatherAPI) {
        case WCSettings.WCWeatherAPI.TomorrowIo:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.T.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherChannel:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.WDC.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherCompany:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.TWC.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeather:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.A.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherF:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.AF.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".xml");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherS:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.AS.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".xml");
          break;
        case WCSettings.WCWeatherAPI.OpenWeatherMap:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.O.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.Weatherbit:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.B.FC" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
      }

      return cacheFilename;
    }

    /// <summary>
    /// Alert cache path. For TomorrowIo the prefix is "D" rather than "T", which DeleteCacheFiles
    /// covers with a separate pattern.
    /// </summary>
    public string GetALCacheFilename(string wcid) {
      string cacheFilename = string.Empty;

      switch (weatherAPI) {
        case WCSettings.WCWeatherAPI.TomorrowIo:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.D.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherChannel:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.WDC.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherCompany:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.TWC.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeather:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.A.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherF:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.AF.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".xml");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherS:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.AS.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".xml");
          break;
        case WCSettings.WCWeatherAPI.OpenWeatherMap:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.O.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
        case WCSettings.WCWeatherAPI.Weatherbit:
          cacheFilename = System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache", "WeatherCache.B.AL" + (string.IsNullOrEmpty(wcid) ? "" : "." + wcid) + ".json");
          break;
      }

      return cacheFilename;
    }

    /// <summary>
    /// Removes the cache files for the configured API by passing the Cache folder and a wildcard
    /// pattern to WH.DeleteFiles. The patterns are built to match the names from the three filename
    /// helpers above. An API without a case deletes nothing.
    /// </summary>
    public void DeleteCacheFiles() {
      switch (weatherAPI) {
        case WCSettings.WCWeatherAPI.TomorrowIo:
          // TomorrowIo needs two patterns: "D*" for its alert file and "T.*" for its current and
          // forecast files.
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.D*.json");
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.T.*.json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherChannel:
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.WDC*.json");
          break;
        case WCSettings.WCWeatherAPI.TheWeatherCompany:
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.TWC*.json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeather:
          // "A*.json" only matches JSON names, so the AccuWeatherF and AccuWeatherS files, which
          // end in .xml, are left alone.
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.A*.json");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherF:
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.AF*.xml");
          break;
        case WCSettings.WCWeatherAPI.AccuWeatherS:
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.AS*.xml");
          break;
        case WCSettings.WCWeatherAPI.OpenWeatherMap:
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.O*.json");
          break;
        case WCSettings.WCWeatherAPI.Weatherbit:
          WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.B*.json");
          break;
      }
    }

    #endregion
  }
}
