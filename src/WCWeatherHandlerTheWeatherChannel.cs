/*
 * Fetches weather for a location by downloading a weather web page, cutting JSON fragments out of
 * its HTML at fixed text markers, and deserializing them into current-conditions, forecast and
 * alert objects. DownloadWeather is the entry point. It picks the page and cache ids, then calls
 * downloadWJson, which fills the shared ccJson, fcJson and alJson fields and a page cache. It then
 * handles alerts and copies the parsed fields into the base handler through its setter calls.
 * NameSearch separately scrapes an HTML list of location codes into SearchResults. Once
 * errorReported is set, this instance shows no further error balloons.
 */
namespace WorldClock
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;

    using HtmlAgilityPack;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;


    // Handler to get weather data from The Weather Channel API
    // https://www.weather.com/
    public class WCWeatherHandlerTheWeatherChannel : WCWeatherHandler
    {
        // The Weather Channel weather parsing variables
        private WCTheWeatherCompanyCCJsonClass ccJson;
        private WCTheWeatherCompanyFCJsonClass fcJson;
        private WCTheWeatherCompanyALJsonClass alJson;
        private WCTheWeatherCompanyLJsonClass loJson;

        /// <summary>
        /// Ignoring nulls and unknown members lets fields missing from the page's JSON keep their
        /// class defaults instead of making deserialization throw.
        /// </summary>
        private JsonSerializerSettings jsonSerializerSettings;

        /// <summary>
        /// Set by the first reported download or parse error and never cleared here, so later
        /// failures from this instance stay silent.
        /// </summary>
        private bool errorReported = false;
        /// <summary>
        /// Set by DownloadWeather before downloadWJson runs; both methods read it to suppress the
        /// update balloon and the WeatherAlert flag for City Info requests.
        /// </summary>
        private bool callingFromCityInfo = false;

        /// <summary>
        /// Raw page text from the last download or cache read; cleared at the start of each
        /// downloadWJson call.
        /// </summary>
        private string wxData = string.Empty;

        /// <summary>
        /// Filled from the parameter key of the current-conditions fragment; reset to 0.0 before
        /// each parse, so 0.0 means the key was not in the expected form.
        /// </summary>
        private double Latitude = 0.0, Longitude = 0.0;
        private string Language = string.Empty, Units = string.Empty;

        /// <summary>
        /// Passes the API identifier to the base handler; the serializer settings are built once
        /// and reused for every deserialization.
        /// </summary>
        public WCWeatherHandlerTheWeatherChannel()
            : base(WCSettings.WCWeatherAPI.TheWeatherChannel)
        {
            this.jsonSerializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
        }

        // Downloads the HTML with location information for a given uri
        private HtmlAgilityPack.HtmlDocument downloadLocHTML(string uri)
        {
            // Returns null after showing a modal message box when the status is not a success,
            // when the body is blank, or when any exception occurs, so callers must check for
            // null.
            try
            {
                System.Net.Http.HttpResponseMessage response;
                string downloadData = WH.GetHTTP(uri, out response);
                if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(downloadData))
                {
                    // Successful, return the parsed HTML
                    HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(downloadData);
                    return doc;
                }
                else
                {   // Error downloading HTML
                    // A success status with a blank body also lands here, and the message then
                    // carries that success status's reason phrase.
                    MessageBox.Show("Could not download location list: " + response.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            catch (Exception e)
            {   // Error downloading message
                MessageBox.Show("Could not download location list: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        // Override for the name search handler for this weather API
        public override void NameSearch(string strSearch)
        {
            try
            {
                // Clearing first means a failed or empty search leaves an empty result list
                // instead of stale entries.
                SearchResults.SearchList.Clear();

                // Download the location search list HTML
                using (new WH.CursorWait())
                {
                    // The search text is URL-encoded so spaces and symbols survive in the query
                    // string.
                    var doc = downloadLocHTML("https://weather.codes/search/?q=" + WebUtility.UrlEncode(strSearch));
                    if (doc != null)
                    {
                        // Parsed HTML list of Find Location
                        HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//ul/li");
                        if (nodes != null)
                        {
                            // Each list item is expected to hold a place name followed by a code,
                            // grouped under a heading for its state or region.
                            for (int i = 0; i < nodes.Count; i++)
                            {
                                // The heading is the h2 child of the list item's grandparent, the
                                // element that encloses the ul. If that h2 is absent, the
                                // exception jumps to the catch below and skips the sort.
                                string strState = nodes[i].ParentNode.ParentNode.SelectSingleNode("h2").InnerText.Trim();
                                string strName = nodes[i].InnerText.Trim();
                                // Splitting at the last space keeps multi-word names whole. For
                                // example, "Port Louis ABC123" gives city "Port Louis" and code
                                // "ABC123". Items with no space are skipped.
                                int index = strName.LastIndexOf(' ');
                                if (index != -1)
                                {
                                    string strCity = strName.Substring(0, index).Trim();
                                    string strCode = strName.Substring(index + 1).Trim();

                                    // Each item is added first and then filled through its index,
                                    // since the factory returns a blank item.
                                    SearchResults.SearchList.Add(SearchResults.CreateSearchItem());
                                    int last = SearchResults.SearchList.Count - 1;
                                    SearchResults.SearchList[last].Name = strCity + " (" + strState + ")";
                                    SearchResults.SearchList[last].Code = strCode;
                                    // The search page supplies no coordinates or time zone, so
                                    // these are left as zero and empty.
                                    SearchResults.SearchList[last].Latitude = 0.0;
                                    SearchResults.SearchList[last].Longitude = 0.0;
                                    SearchResults.SearchList[last].Timezone = string.Empty;
                                }
                            }
                            // Order the list case insensitive
                            SearchResults.SearchList = SearchResults.SearchList.OrderBy(o => o.Name).ToList();
                        }
                    }
                }
            }
            catch (Exception e)
            {   // Error downloading message
                // Search failures go to a balloon rather than a message box, unlike download
                // failures in downloadLocHTML.
                WH.ShowBalloonMessage("WorldClock.Net", "Error getting location search results: " + e.Message, ToolTipIcon.Error, 5000, false, true);
            }
        }

        // Downloads the JSON data for a given uri, using the cache
        private void downloadWJson(string uri, string cacheWeatherFileName, string cacheAlertFileName)
        {
            // Clearing every result field first means any early return or exception leaves them
            // null, which DownloadWeather treats as no data for that section.
            wxData = string.Empty;

            ccJson = null;
            fcJson = null;
            alJson = null;
            loJson = null;

            try
            {
                // see if it's already in the cache and use it if =< 5 minutes
                bool useCache = false;
                // Forcing a flush, or passing no cache file name, skips the cache and always
                // downloads.
                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheWeatherFileName))
                    useCache = !WH.IsCacheFileExpired(cacheWeatherFileName, 5);

                if (useCache)
                    wxData = File.ReadAllText(cacheWeatherFileName);
                else
                {
                    System.Net.Http.HttpResponseMessage response;
                    // The response is assigned even when the call fails, because the status check
                    // below reads it.
                    wxData = WH.GetHTTP(uri, out response);

                    // Only a successful, non-empty download is written to the cache, so a failed
                    // fetch never replaces a good cached page.
                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(wxData))
                        // Cache the results
                        File.WriteAllText(cacheWeatherFileName, wxData);
                    else
                    {   // Error downloading JSON
                        // The error balloon also depends on the user's setting. Returning here
                        // leaves every parse field null.
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + response.ReasonPhrase, ToolTipIcon.Error, 5000, false, true);
                            errorReported = true;
                        }
                        return;
                    }
                }
                
                // These are reset before parsing so values from a previous location never survive
                // a failed parse.
                Latitude = 0.0;
                Longitude = 0.0;
                Language = string.Empty;
                Units = string.Empty;
                // The fragment starts 3 characters past the end of the marker and ends before the
                // next "}},". Escaped quotes are restored and "}}" is appended to close the braces
                // the cut removed. Any exception in this parsing jumps to the catch, so a bad
                // current-conditions fragment also leaves the forecast and alerts null.
                int index = wxData.IndexOf("getSunV3CurrentObservationsUrlConfig") + "getSunV3CurrentObservationsUrlConfig".Length + 3;
                int indexEnd = wxData.IndexOf("}},", index);
                var ccData = wxData.Substring(index, indexEnd - index).Replace("\\\"", "\"") + "}}";

                if (!string.IsNullOrEmpty(ccData))
                {
                    // Get the dynamic JSON data in to String
                    var pList = JObject.Parse(ccData);
                    // The first property's name is a parameter key split on ';' into three parts.
                    // For example, "geocode:58.3,-134.4;language:en-US;units:m" gives Latitude
                    // 58.3, Longitude -134.4, Language "en-US" and Units "m".
                    var subJson = (JProperty)pList.First;
                    var paramStr = subJson.Name;
                    if (paramStr != null)
                    {
                        var paramsSplit = paramStr.Split(';');
                        if (paramsSplit.Length == 3)
                        {
                            // Coordinates are set only when the geocode part has exactly two
                            // comma-separated values; language and units are still read when it
                            // does not.
                            var coordStr = paramsSplit[0].Substring("geocode:".Length).Split(',');
                            if (coordStr.Length == 2)
                            {
                                Latitude = Convert.ToDouble(coordStr[0]);
                                Longitude = Convert.ToDouble(coordStr[1]);
                            }
                            Language = paramsSplit[1].Substring("language:".Length);
                            Units = paramsSplit[2].Substring("units:".Length);
                        }
                    }
                    // The fragment is parsed again and searched through all levels for the first
                    // property named "data", whose value holds the current observation.
                    var jsonToken = JObject.Parse(ccData).Descendants().Where(t => t.Type == JTokenType.Property && ((JProperty)t).Name == "data").Select(p => ((JProperty)p).Value).FirstOrDefault();

                    if (jsonToken != null)
                        // Parse the JSON object into the class variable
                        ccJson = JsonConvert.DeserializeObject<WCTheWeatherCompanyCCJsonClass>(jsonToken.ToString(), this.jsonSerializerSettings);
                }

                // The same marker-and-cut scheme is used for the daily forecast, but four closing
                // braces are appended instead of two to rebalance this fragment.
                index = wxData.IndexOf("getSunV3DailyForecastWithHeadersUrlConfig") + "getSunV3DailyForecastWithHeadersUrlConfig".Length + 3;
                indexEnd = wxData.IndexOf("}},", index);
                var fcData = wxData.Substring(index, indexEnd - index).Replace("\\\"", "\"") + "}}}}";

                if (!string.IsNullOrEmpty(fcData))
                {
                    var jsonToken = JObject.Parse(fcData).Descendants().Where(t => t.Type == JTokenType.Property && ((JProperty)t).Name == "data").Select(p => ((JProperty)p).Value).FirstOrDefault();
                    if (jsonToken != null)
                        // Parse the JSON object into the class variable
                        fcJson = JsonConvert.DeserializeObject<WCTheWeatherCompanyFCJsonClass>(jsonToken.ToString(), this.jsonSerializerSettings);
                }

                // The alert headlines use the same marker scheme, closed with two braces.
                index = wxData.IndexOf("getSunWeatherAlertHeadlinesUrlConfig") + "getSunWeatherAlertHeadlinesUrlConfig".Length+ 3;
                indexEnd = wxData.IndexOf("}},", index);
                var alData = wxData.Substring(index, indexEnd - index).Replace("\\\"", "\"") + "}}";

                if (!string.IsNullOrEmpty(alData))
                {
                    var jsonToken = JObject.Parse(alData).Descendants().Where(t => t.Type == JTokenType.Property && ((JProperty)t).Name == "data").Select(p => ((JProperty)p).Value).FirstOrDefault();
                    if (jsonToken != null)
                        // Parse the JSON object into the class variable
                        alJson = JsonConvert.DeserializeObject<WCTheWeatherCompanyALJsonClass>(jsonToken.ToString(), this.jsonSerializerSettings);
                }

                // Alerts are kept only when the list is non-empty; otherwise alJson is nulled so
                // DownloadWeather skips alert handling.
                if (alJson != null && alJson.alerts != null && alJson.alerts.Length > 0)
                {   // We have at least one alert
                    // The current alert list overwrites the base alert cache file on every refresh
                    // that has alerts.
                    File.WriteAllText(cacheAlertFileName, JsonConvert.SerializeObject(alJson.alerts));
                    // Check to see if we have an ID for the current alert
                    string newCacheAlertFileName = System.IO.Path.ChangeExtension(cacheAlertFileName, alJson.alerts[0].identifier + ".json");
                    // If that alert's saved copy differs from the list just written, deleting it
                    // makes DownloadWeather treat the alert as new and show it again.
                    if (File.Exists(newCacheAlertFileName) && !System.Linq.Enumerable.SequenceEqual(File.ReadAllBytes(cacheAlertFileName), File.ReadAllBytes(newCacheAlertFileName)))
                    {   // ID has changed, remove the old alert
                        File.Delete(newCacheAlertFileName);
                    }
                }
                else
                    alJson = null;

                // The update balloon appears only for a fresh download for the main weather
                // location, not for cached data, City Info calls or a page without current conditions.
                if (WCMain.wcSettings.WeatherPopupUpdateAlert && !useCache && !callingFromCityInfo && ccJson != null)
                {
                    // The balloon names the configured weather city, because City Info calls never
                    // reach here.
                    var alertMessage = "Weather for " + WCMain.wcSettings.WeatherCityName + " updated: Temperature is ";
                    // The unit suffix follows UseMetric, which DownloadWeather sets before calling
                    // this method.
                    if (UseMetric)
                        alertMessage = alertMessage + ccJson.temperature.ToString() + "°C";
                    else
                        alertMessage = alertMessage + ccJson.temperature.ToString() + "°F";
                    alertMessage = alertMessage + " and conditions are " + ccJson.wxPhraseLong + ".";
                    WH.ShowBalloonMessage("WorldClock.Net", alertMessage, ToolTipIcon.Info, 5000, false, true);
                }
            }
            catch (Exception e)
            {   // Error downloading JSON
                // Parse and file errors are reported once without checking the popup setting,
                // unlike HTTP failures above.
                if (!errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + e.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
            }
        }

        // Override for the Download Weather handler for this weather API
        public override void DownloadWeather(string weatherId, string worldclockId, int numDays, bool useMetric)
        {
            // WeatherUnits must be 0, 1 or 2, since it also indexes the locale array below. 0 is
            // imperial, and both 1 and 2 count as metric.
            UseMetric = WCMain.wcSettings.WeatherUnits != 0;

            // DataParsed stays false unless the forecast section is parsed below, so failed or
            // forecast-less downloads report no data.
            DataParsed = false;

            // Build the weather URL

            // https://weather.com/en-US/weather/today/l/99801

            string cityID, cacheID;
            // An empty worldclockId means the main weather location from settings; otherwise the
            // call comes from City Info.
            if (string.IsNullOrEmpty(worldclockId))
            {   
                // We are using the Weather location settings
                cityID = weatherId;
                cacheID = weatherId;
                callingFromCityInfo = false;
            }
            else
            {   
                // We are calling from the City Info dialog             
                if (string.IsNullOrEmpty(weatherId))
                {
                    // With no weather id, the page URL ends with an empty location and the cache
                    // is keyed by the world clock id instead.
                    cityID = null;
                    cacheID = worldclockId;
                }
                else
                {
                    cityID = weatherId;
                    cacheID = weatherId;
                }
                callingFromCityInfo = true;
            }

            var locales = new[] { "en-US", "en-CA", "en-GB"};
            // The locale follows the units setting: 0 gives en-US, 1 gives en-CA and 2 gives
            // en-GB.
            string jsonCurrentUrl = @"https://weather.com/" + locales[WCMain.wcSettings.WeatherUnits] + "/weather/today/l/" + cityID;

            // Read the JSON into the parse lists
            string cacheALFileName = GetALCacheFilename(cacheID);
            // After this call the parse fields are either filled or null, so every section below
            // checks them before use.
            downloadWJson(jsonCurrentUrl, GetCCCacheFilename(cacheID), cacheALFileName);

            // Weather alert handling
            WeatherAlert = false;
            // When alJson is not null it holds at least one alert, so index 0 is always present.
            if (alJson != null)
            {
                // Only the first alert's times decide whether alerts are active: it must already
                // have started.
                if (alJson.alerts[0].effectiveTimeLocal < DateTime.Now)
                {   // OK, we have a valid alert
                    // An expiry of DateTime.MinValue is treated as no expiry; otherwise the alert
                    // must not have expired yet.
                    if (alJson.alerts[0].expireTimeLocal == DateTime.MinValue || alJson.alerts[0].expireTimeLocal >= DateTime.Now)
                    {
                        // City Info calls still show the alert box below but do not set the main
                        // WeatherAlert flag.
                        if (!callingFromCityInfo)
                        {
                            WeatherAlert = true;
                            WeatherAlertLink = string.Empty;
                        }

                        // Potential alert, check identifier
                        string cacheALFileNameId = System.IO.Path.ChangeExtension(cacheALFileName, alJson.alerts[0].identifier + ".json");

                        // A missing identifier file means the alert is new, or changed and was
                        // deleted by downloadWJson. Copying the list to it marks the alert as
                        // seen, so the next refresh does not show it again.
                        if (!File.Exists(cacheALFileNameId))
                        {   // It's new, copy it to the ID
                            File.Copy(cacheALFileName, cacheALFileNameId);
                            // New or updated ID, try to build the local warning
                            string warningMsg = string.Empty;

                            // Every alert in the list is added, with a separator line between
                            // alerts but none after the last.
                            for (int i = 0; i < alJson.alerts.Count(); i++)
                            {
                                // Alert times always use a 24-hour clock, regardless of the
                                // Use24HourTime setting applied elsewhere.
                                warningMsg = warningMsg + "WEATHER ALERT: " + alJson.alerts[i].eventDescription + Environment.NewLine + Environment.NewLine + "Alert Area: " + alJson.alerts[i].areaName + Environment.NewLine + "Alert Start Time: " + alJson.alerts[i].effectiveTimeLocal.ToString("ddd, dd MMM yyy 'at' HH:mm") + Environment.NewLine + "Alert End Time: " + alJson.alerts[i].expireTimeLocal.ToString("ddd, dd MMM yyy 'at' HH:mm") + Environment.NewLine + Environment.NewLine + alJson.alerts[i].headlineText + Environment.NewLine;
                                if (i + 1 < alJson.alerts.Count())
                                    warningMsg = warningMsg + Environment.NewLine + "========================================" + Environment.NewLine + Environment.NewLine;
                            }

                            var msgBoxHandler = new WCMessageBox(600)
                            {
                                startPosition = FormStartPosition.CenterScreen,
                                SoundBeep = true
                            };
                            msgBoxHandler.Show(warningMsg, "WorldClock.Net Weather Alert", WCMessageBox.Buttons.Close, WCMessageBox.Icons.Warning);
                        }
                    }
                }
            }

            try
            {
                // Clock format for sunrise, sunset and update times. For example, 14:05 shows as
                // "14:05" in 24-hour mode and "2:05 PM" otherwise.
                string f24 = WCMain.wcSettings.Use24HourTime ? "H:mm" : "h:mm tt";

                // Now set the data fields
                SetSource("The Weather Channel");
                SetSourceLink("https://www.weather.com");

                // Set the location information
                if (loJson == null)
                {
                    // The main location takes its name and coordinates from the weather settings
                    // with an empty time zone; City Info takes them from the database's current
                    // location.
                    if (string.IsNullOrEmpty(worldclockId))
                    {
                        SetLICityName(WCMain.wcSettings.WeatherCityName);
                        SetLITimezone(string.Empty);
                        // "0.######" keeps up to six decimals and drops trailing zeros. For
                        // example, 58.3019441 becomes "58.301944".
                        SetLILatitude(WCMain.wcSettings.WeatherCityLatitude.ToString("0.######"));
                        SetLILongitude(WCMain.wcSettings.WeatherCityLongitude.ToString("0.######"));
                    }
                    else
                    {
                        SetLICityName(WCMain.wcDatabase.GetLocationName());
                        SetLITimezone(WCMain.wcDatabase.GetLocationTimezoneId());
                        SetLILatitude(WCMain.wcDatabase.GetLocationLatitude().ToString("0.######"));
                        SetLILongitude(WCMain.wcDatabase.GetLocationLongitude().ToString("0.######"));
                    }
                }
                else
                {
                    SetLICityName(loJson.location.displayName + (string.IsNullOrEmpty(loJson.location.countryCode) ? string.Empty : ", " + loJson.location.countryCode));
                    SetLITimezone(loJson.location.ianaTimeZone);
                    SetLILatitude(loJson.location.latitude.ToString("0.######"));
                    SetLILongitude(loJson.location.longitude.ToString("0.######"));
                }

                // Handle the current conditions
                if (ccJson != null)
                {
                    // Sunrise, sunset and the update time are set only when current conditions
                    // parsed, so a missing fragment leaves them unchanged.
                    SetLISunrise(ccJson.sunriseTimeLocal.ToString(f24));
                    SetLISunset(ccJson.sunsetTimeLocal.ToString(f24));
                    // One timestamp is used as the last-update time for both current conditions
                    // and forecast. The format puts two spaces between the date and the time.
                    var lastUpdated = ccJson.validTimeLocal.ToString("MMMM dd, yyyy  " + f24);
                    SetCCLastUpdate(lastUpdated);
                    SetFCLastUpdate(lastUpdated);
                    SetCCObservationStation("N/A");
                    if (UseMetric)
                    {
                        SetUT("°C");
                        SetUD("km");
                        SetUP("mb");
                        SetUR("mm");
                    }
                    else
                    {
                        SetUT("°F");
                        SetUD("mi");
                        SetUP("inHg");
                        SetUR("in");
                    }
                    // Setting 2 uses mph even though its other units are metric; setting 1 uses
                    // kph and setting 0 uses mph.
                    if (WCMain.wcSettings.WeatherUnits == 2)
                        SetUS("mph");
                    else if (UseMetric)
                        SetUS("kph");
                    else
                        SetUS("mph");

                    // The numeric values are passed through as the page supplies them, already in
                    // the units chosen by the page locale.
                    SetCCTemperature(ccJson.temperature.ToString());
                    SetCCFeelsLike(ccJson.temperatureFeelsLike.ToString());
                    SetCCWindSpeed(ccJson.windSpeed.ToString());
                    SetCCVisibility(ccJson.visibility.ToString());
                    SetCCHumidity(ccJson.relativeHumidity.ToString());
                    SetCCConditions(ccJson.wxPhraseLong);
                    SetCCIcon(ccJson.iconCode.ToString());
                    SetCCWindHeadingC(ccJson.windDirectionCardinal);
                    SetCCWindHeadingD(ccJson.windDirection.ToString(), false);
                    SetCCPressure(ccJson.pressureAltimeter.ToString());
                    SetCCPressureState(ccJson.pressureTendencyTrend);
                    SetCCDewpoint(ccJson.temperatureDewPoint.ToString());
                    SetCCUVIndex(ccJson.uvIndex.ToString());
                    SetCCUVIndexText(ccJson.uvDescription);
                }

                // Handle the forecasts
                if (fcJson != null)
                {
                    int i;
                    // The day-part arrays hold a day entry and a night entry for each date, so
                    // half their length is the day count. For example, 30 entries give 15 days,
                    // but the break stops at 10.
                    for (i = 0; i < fcJson.daypart[0].iconCode.Length / 2; i++)
                    {
                        if (i > 9)
                            break; // We're only handling 10 days right now

                        // The per-day arrays are indexed by the day number i; missing dates and
                        // times show "N/A".
                        SetFCDOW(fcJson.dayOfWeek[i], i);
                        SetFCDate((fcJson.validTimeLocal[i].HasValue ? fcJson.validTimeLocal[i].Value.ToString("MMM dd") : "N/A"), i);
                        SetFCTempMin(fcJson.temperatureMin[i].ToString(), i);
                        SetFCTempMax(fcJson.temperatureMax[i].ToString(), i);
                        SetFCSunrise((fcJson.sunriseTimeLocal[i].HasValue ? fcJson.sunriseTimeLocal[i].Value.ToString(f24) : "N/A"), i);
                        SetFCSunset((fcJson.sunsetTimeLocal[i].HasValue ? fcJson.sunsetTimeLocal[i].Value.ToString(f24) : "N/A"), i);

                        var dayPart = fcJson.daypart[0];
                        // The day half of date i is at index 2i and the night half at 2i+1. For
                        // example, date 3 uses entries 6 and 7.
                        int iDay = i * 2;

                            // Today's daytime precipitation chance also serves as the current
                            // chance of precipitation.
                            if (i == 0)
                                SetCCPOP(dayPart.precipChance[iDay].ToString());

                            SetFCIconDay(dayPart.iconCode[iDay].ToString(), i);
                            SetFCConditionsDay(dayPart.wxPhraseLong[iDay], i);
                            SetFCWindSpeedDay(dayPart.windSpeed[iDay].ToString(), i);
                            SetFCWindHeadingDDay(dayPart.windDirection[iDay].ToString(), false, i);
                            SetFCWindHeadingHDay(dayPart.windDirectionCardinal[iDay], i);
                            SetFCPOPDay(dayPart.precipChance[iDay].ToString(), i);
                            SetFCHumidityDay(dayPart.relativeHumidity[iDay].ToString(), i);
                            SetFCPOPDay(dayPart.precipChance[iDay].ToString(), i);

                            int iNight = iDay + 1;

                            SetFCIconNight(dayPart.iconCode[iNight].ToString(), i);
                            SetFCConditionsNight(dayPart.wxPhraseLong[iNight], i);
                            SetFCWindSpeedNight(dayPart.windSpeed[iNight].ToString(), i);
                            SetFCWindHeadingDNight(dayPart.windDirection[iNight].ToString(), false, i);
                            SetFCWindHeadingHNight(dayPart.windDirectionCardinal[iNight], i);
                            SetFCPOPNight(dayPart.precipChance[iNight].ToString(), i);
                            SetFCHumidityNight(dayPart.relativeHumidity[iNight].ToString(), i);
                            SetFCPOPNight(dayPart.precipChance[iNight].ToString(), i);
                        }
                    // After the loop, i is the number of days filled: 10 if the break was hit,
                    // otherwise half the day-part length.
                    ForecastDayCount = i;
                    DataParsed = true;
                }
                // The flush request is cleared in the finally block too, so one forced refresh is
                // used up even when parsing throws.
                FlushWeatherCache = false;
            }
            catch (Exception e)
            {
                // Errors from the setters or forecast arrays are reported once through the same
                // errorReported flag as download errors.
                if (!errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error getting location weather results: " + e.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }    
            }
            finally
            {
                FlushWeatherCache = false;
            }
        }
    }
}
