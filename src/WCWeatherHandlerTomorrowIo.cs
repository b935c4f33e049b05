/*
 * Fetches weather for one location from the Tomorrow.io timelines API and fills the base handler's
 * current-conditions and forecast values, and separately runs a GeoNames place search that fills
 * SearchResults.SearchList. DownloadWeather picks the location, builds one URI for current
 * conditions and one for the daily forecast, and fetches each through downloadCCJson or
 * downloadFCJson. Each of those reads a cache file while it is fresh, or else downloads the reply,
 * wraps it in a Root object, writes it to the cache and deserializes it. Numeric weather codes
 * become text and icon names through four lookup tables: four-digit codes for current conditions
 * and five-digit day or night codes for the forecast. The fields errorReported and
 * callingFromCityInfo, and the inherited FlushWeatherCache flag, carry state between these calls.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace WorldClock
{
    public class WCWeatherHandlerTomorrowIo : WCWeatherHandler
    {
        /// <summary>
        /// errorReported is set on the first failure balloon and is never cleared within this
        /// class, so at most one error balloon per handler instance is shown.
        /// </summary>
        bool errorReported = false;
        /// <summary>
        /// Set by DownloadWeather on every call: true when a worldclockId is passed, false
        /// otherwise. downloadCCJson reads it and skips the "weather updated" balloon while it is
        /// true, so only the main weather city produces that popup.
        /// </summary>
        bool callingFromCityInfo = false;
        /// <summary>
        /// Maps the current-conditions weatherCode, compared as a string, to a description and icon
        /// name, for daytime and for the update popup. Lookups use FirstOrDefault on Code, so a
        /// code missing from the table yields the default tuple with null Description and Icon, not
        /// the "0" row. Example: weatherCode 4200 becomes "4200", which matches "Light Rain".
        /// </summary>
        private (string Code, string Description, string Icon)[] weatherCodesDay =
        {
            ("0", "Unknown", "na"),
            ("1000", "Clear, Sunny", "32"),
            ("1100", "Mostly Clear", "34"),
            ("1101", "Partly Cloudy", "30"),
            ("1102", "Mostly Cloudy", "28"),
            ("1001", "Cloudy", "26"),
            ("2000", "Fog", "20"),
            ("2100", "Light Fog", "20"),
            ("4000", "Drizzle", "11"),
            ("4001", "Rain", "12"),
            ("4200", "Light Rain", "11"),
            ("4201", "Heavy Rain", "12"),
            ("5000", "Snow", "16"),
            ("5001", "Flurries", "16"),
            ("5100", "Light Snow", "16"),
            ("5101", "Heavy Snow", "16"),
            ("6000", "Freezing Drizzle", "35"),
            ("6001", "Freezing Rain", "35"),
            ("6200", "Light Freezing Rain", "35"),
            ("6201", "Heavy Freezing Rain", "35"),
            ("7000", "Ice Pellets", "17"),
            ("7101", "Heavy Ice Pellets", "17"),
            ("7102", "Light Ice Pellets", "17"),
            ("8000", "Thunderstorm", "3")
            };
        /// <summary>
        /// Holds the same codes as the day table and is chosen only when the current time falls
        /// between today's sunset and the next sunrise. Rows differ from the day table only in the
        /// description for 1000 and in several icon names.
        /// </summary>
        private (string Code, string Description, string Icon)[] weatherCodesNight =
        {
            ("0", "Unknown", "na"),
            ("1000", "Clear", "31"),
            ("1100", "Mostly Clear", "33"),
            ("1101", "Partly Cloudy", "29"),
            ("1102", "Mostly Cloudy", "27"),
            ("1001", "Cloudy", "26"),
            ("2000", "Fog", "20"),
            ("2100", "Light Fog", "20"),
            ("4000", "Drizzle", "45"),
            ("4001", "Rain", "45"),
            ("4200", "Light Rain", "45"),
            ("4201", "Heavy Rain", "45"),
            ("5000", "Snow", "46"),
            ("5001", "Flurries", "46"),
            ("5100", "Light Snow", "46"),
            ("5101", "Heavy Snow", "46"),
            ("6000", "Freezing Drizzle", "35"),
            ("6001", "Freezing Rain", "35"),
            ("6200", "Light Freezing Rain", "35"),
            ("6201", "Heavy Freezing Rain", "35"),
            ("7000", "Ice Pellets", "17"),
            ("7101", "Heavy Ice Pellets", "17"),
            ("7102", "Light Ice Pellets", "17"),
            ("8000", "Thunderstorm", "47")
            };

        /// <summary>
        /// Maps the forecast's five-digit weatherCodeDay values, all ending in 0 here, to text and
        /// icon. Each combined row that starts with "Mostly Clear", "Partly Cloudy" or "Mostly
        /// Cloudy" reuses that cloud cover's icon (34, 30 or 28), so "Mostly Cloudy and Rain"
        /// (42100) shows the same icon as "Mostly Cloudy" (11020).
        /// </summary>
        private (string Code, string Description, string Icon)[] weatherCodeDay =
        {
            ("0", "Unknown", "na"),
            ("10000", "Clear, Sunny", "32"),
            ("11000", "Mostly Clear", "34"),
            ("11010", "Partly Cloudy", "30"),
            ("11020", "Mostly Cloudy", "28"),
            ("10010", "Cloudy", "26"),
            ("11030", "Partly Cloudy and Mostly Clear", "30"),
            ("21000", "Light Fog", "20"),
            ("21010", "Mostly Clear and Light Fog", "34"),
            ("21020", "Partly Cloudy and Light Fog", "30"),
            ("21030", "Mostly Cloudy and Light Fog", "28"),
            ("21060", "Mostly Clear and Fog", "34"),
            ("21070", "Partly Cloudy and Fog", "30"),
            ("21080", "Mostly Cloudy and Fog", "28"),
            ("20000", "Fog", "20"),
            ("42040", "Partly Cloudy and Drizzle", "30"),
            ("42030", "Mostly Clear and Drizzle", "34"),
            ("42050", "Mostly Cloudy and Drizzle", "28"),
            ("40000", "Drizzle", "11"),
            ("42000", "Light Rain", "11"),
            ("42130", "Mostly Clear and Light Rain", "34"),
            ("42140", "Partly Cloudy and Light Rain", "30"),
            ("42150", "Mostly Cloudy and Light Rain", "28"),
            ("42090", "Mostly Clear and Rain", "34"),
            ("42080", "Partly Cloudy and Rain", "30"),
            ("42100", "Mostly Cloudy and Rain", "28"),
            ("40010", "Rain", "12"),
            ("42110", "Mostly Clear and Heavy Rain", "34"),
            ("42020", "Partly Cloudy and Heavy Rain", "30"),
            ("42120", "Mostly Cloudy and Heavy Rain", "28"),
            ("42010", "Heavy Rain", "12"),
            ("51150", "Mostly Clear and Flurries", "34"),
            ("51160", "Partly Cloudy and Flurries", "30"),
            ("51170", "Mostly Cloudy and Flurries", "28"),
            ("50010", "Flurries", "13"),
            ("51000", "Light Snow", "13"),
            ("51020", "Mostly Clear and Light Snow", "34"),
            ("51030", "Partly Cloudy and Light Snow", "30"),
            ("51040", "Mostly Cloudy and Light Snow", "28"),
            ("51220", "Drizzle and Light Snow", "13"),
            ("51050", "Mostly Clear and Snow", "34"),
            ("51060", "Partly Cloudy and Snow", "30"),
            ("51070", "Mostly Cloudy and Snow", "28"),
            ("50000", "Snow", "14"),
            ("51010", "Heavy Snow", "14"),
            ("51190", "Mostly Clear and Heavy Snow", "34"),
            ("51200", "Partly Cloudy and Heavy Snow", "30"),
            ("51210", "Mostly Cloudy and Heavy Snow", "28"),
            ("51100", "Drizzle and Snow", "18"),
            ("51080", "Rain and Snow", "18"),
            ("51140", "Snow and Freezing Rain", "16"),
            ("51120", "Snow and Ice Pellets", "16"),
            ("60000", "Freezing Drizzle" , "17"),
            ("60030", "Mostly Clear and Freezing drizzle", "34"),
            ("60020", "Partly Cloudy and Freezing drizzle", "30"),
            ("60040", "Mostly Cloudy and Freezing drizzle", "28"),
            ("62040", "Drizzle and Freezing Drizzle", "17"),
            ("62060", "Light Rain and Freezing Drizzle", "17"),
            ("62050", "Mostly Clear and Light Freezing Rain", "34"),
            ("62030", "Partly Cloudy and Light Freezing Rain", "30"),
            ("62090", "Mostly Cloudy and Light Freezing Rain", "28"),
            ("62000", "Light Freezing Rain", "35"),
            ("62130", "Mostly Clear and Freezing Rain", "34"),
            ("62140", "Partly Cloudy and Freezing Rain", "30"),
            ("62150", "Mostly Cloudy and Freezing Rain", "28"),
            ("60010", "Freezing Rain", "35"),
            ("62120", "Drizzle and Freezing Rain", "35"),
            ("62200", "Light Rain and Freezing Rain", "35"),
            ("62220", "Rain and Freezing Rain", "35"),
            ("62070", "Mostly Clear and Heavy Freezing Rain", "34"),
            ("62020", "Partly Cloudy and Heavy Freezing Rain", "30"),
            ("62080", "Mostly Cloudy and Heavy Freezing Rain", "28"),
            ("62010", "Heavy Freezing Rain", "35"),
            ("71100", "Mostly Clear and Light Ice Pellets", "34"),
            ("71110", "Partly Cloudy and Light Ice Pellets", "30"),
            ("71120", "Mostly Cloudy and Light Ice Pellets", "28"),
            ("71020", "Light Ice Pellets", "17"),
            ("71080", "Mostly Clear and Ice Pellets", "34"),
            ("71070", "Partly Cloudy and Ice Pellets", "30"),
            ("71090", "Mostly Cloudy and Ice Pellets", "28"),
            ("70000", "Ice Pellets", "17"),
            ("71050", "Drizzle and Ice Pellets", "17"),
            ("71060", "Freezing Rain and Ice Pellets", "17"),
            ("71150", "Light Rain and Ice Pellets", "17"),
            ("71170", "Rain and Ice Pellets", "17"),
            ("71030", "Freezing Rain and Heavy Ice Pellets", "17"),
            ("71130", "Mostly Clear and Heavy Ice Pellets", "34"),
            ("71140", "Partly Cloudy and Heavy Ice Pellets", "30"),
            ("71160", "Mostly Cloudy and Heavy Ice Pellets", "28"),
            ("71010", "Heavy Ice Pellets", "17"),
            ("80010", "Mostly Clear and Thunderstorm", "34"),
            ("80030", "Partly Cloudy and Thunderstorm", "30"),
            ("80020", "Mostly Cloudy and Thunderstorm", "28"),
            ("80000", "Thunderstorm", "3")
            };
        /// <summary>
        /// Counterpart for weatherCodeNight values, the same codes ending in 1 instead of 0.
        /// Example: 42131 gives "Mostly Clear and Light Rain". Combined rows take the night cloud
        /// icons 33, 29 or 27 of their leading cloud cover, as the day table does with its own
        /// icons.
        /// </summary>
        private (string Code, string Description, string Icon)[] weatherCodeNight =
        {
            ("0", "Unknown", "na"),
            ("10001", "Clear", "31"),
            ("11001", "Mostly Clear", "33"),
            ("11011", "Partly Cloudy", "29"),
            ("11021", "Mostly Cloudy", "27"),
            ("10011", "Cloudy", "26"),
            ("11031", "Partly Cloudy and Mostly Clear", "33"),
            ("21001", "Light Fog", "20"),
            ("21011", "Mostly Clear and Light Fog", "33"),
            ("21021", "Partly Cloudy and Light Fog", "29"),
            ("21031", "Mostly Cloudy and Light Fog", "27"),
            ("21061", "Mostly Clear and Fog", "33"),
            ("21071", "Partly Cloudy and Fog", "29"),
            ("21081", "Mostly Cloudy and Fog", "27"),
            ("20001", "Fog", "20"),
            ("42041", "Partly Cloudy and Drizzle", "29"),
            ("42031", "Mostly Clear and Drizzle", "33"),
            ("42051", "Mostly Cloudy and Drizzle", "27"),
            ("40001", "Drizzle", "45"),            
            ("42001", "Light Rain", "45"),
            ("42131", "Mostly Clear and Light Rain", "33"),
            ("42141", "Partly Cloudy and Light Rain", "29"),
            ("42151", "Mostly Cloudy and Light Rain", "27"),
            ("42091", "Mostly Clear and Rain", "33"),
            ("42081", "Partly Cloudy and Rain", "29"),
            ("42101", "Mostly Cloudy and Rain", "27"),
            ("40011", "Rain", "45"),
            ("42111", "Mostly Clear and Heavy Rain", "33"),
            ("42021", "Partly Cloudy and Heavy Rain", "29"),
            ("42121", "Mostly Cloudy and Heavy Rain", "27"),
            ("42011", "Heavy Rain", "45"),
            ("51151", "Mostly Clear and Flurries", "33"),
            ("51161", "Partly Cloudy and Flurries", "29"),
            ("51171", "Mostly Cloudy and Flurries", "27"),
            ("50011", "Flurries", "46"),            
            ("51001", "Light Snow", "46"),
            ("51021", "Mostly Clear and Light Snow", "33"),
            ("51031", "Partly Cloudy and Light Snow", "29"),
            ("51041", "Mostly Cloudy and Light Snow", "27"),
            ("51221", "Drizzle and Light Snow", "46"),
            ("51051", "Mostly Clear and Snow", "33"),
            ("51061", "Partly Cloudy and Snow", "29"),
            ("51071", "Mostly Cloudy and Snow", "27"),
            ("50001", "Snow", "46"),
            ("51011", "Heavy Snow", "46"),
            ("51191", "Mostly Clear and Heavy Snow", "33"),
            ("51201", "Partly Cloudy and Heavy Snow", "29"),
            ("51211", "Mostly Cloudy and Heavy Snow", "27"),
            ("51101", "Drizzle and Snow", "18"),
            ("51081", "Rain and Snow", "18"),
            ("51141", "Snow and Freezing Rain", "18"),
            ("51121", "Snow and Ice Pellets", "18"),
            ("60001", "Freezing Drizzle", "17"),
            ("60031", "Mostly Clear and Freezing drizzle", "33"),
            ("60021", "Partly Cloudy and Freezing drizzle", "29"),
            ("60041", "Mostly Cloudy and Freezing drizzle", "27"),
            ("62041", "Drizzle and Freezing Drizzle", "17"),
            ("62061", "Light Rain and Freezing Drizzle", "17"),
            ("62051", "Mostly Clear and Light Freezing Rain", "33"),
            ("62031", "Partly cloudy and Light Freezing Rain", "29"),
            ("62091", "Mostly Cloudy and Light Freezing Rain", "27"),
            ("62001", "Light Freezing Rain", "35"),
            ("62131", "Mostly Clear and Freezing Rain", "33"),
            ("62141", "Partly Cloudy and Freezing Rain", "29"),
            ("62151", "Mostly Cloudy and Freezing Rain", "27"),
            ("60011", "Freezing Rain", "35"),
            ("62121", "Drizzle and Freezing Rain", "35"),
            ("62201", "Light Rain and Freezing Rain", "35"),
            ("62221", "Rain and Freezing Rain", "35"),
            ("62071", "Mostly Clear and Heavy Freezing Rain", "33"),
            ("62021", "Partly Cloudy and Heavy Freezing Rain", "29"),
            ("62081", "Mostly Cloudy and Heavy Freezing Rain", "27"),
            ("62011", "Heavy Freezing Rain", "35"),
            ("71101", "Mostly Clear and Light Ice Pellets", "33"),
            ("71111", "Partly Cloudy and Light Ice Pellets", "29"),
            ("71121", "Mostly Cloudy and Light Ice Pellets", "27"),
            ("71021", "Light Ice Pellets", "17"),
            ("71081", "Mostly Clear and Ice Pellets", "33"),
            ("71071", "Partly Cloudy and Ice Pellets", "29"),
            ("71091", "Mostly Cloudy and Ice Pellets", "27"),
            ("70001", "Ice Pellets", "17"),
            ("71051", "Drizzle and Ice Pellets", "17"),
            ("71061", "Freezing Rain and Ice Pellets", "17"),
            ("71151", "Light Rain and Ice Pellets", "17"),
            ("71171", "Rain and Ice Pellets", "17"),
            ("71031", "Freezing Rain and Heavy Ice Pellets", "17"),
            ("71131", "Mostly Clear and Heavy Ice Pellets", "33"),
            ("71141", "Partly Cloudy and Heavy Ice Pellets", "29"),
            ("71161", "Mostly Cloudy and Heavy Ice Pellets", "27"),
            ("71011", "Heavy Ice Pellets", "17"),
            ("80011", "Mostly Clear and Thunderstorm", "33"),
            ("80031", "Partly Cloudy and Thunderstorm", "29"),
            ("80021", "Mostly Cloudy and Thunderstorm", "27"),
            ("80001", "Thunderstorm", "3"),
            };

        /// <summary>
        /// Shared by every DeserializeObject call in this class, so each reply and cache file is
        /// read with the same rules.
        /// </summary>
        JsonSerializerSettings jsonSerializerSettings;

        /// <summary>
        /// Hands the TomorrowIo setting to the base handler and builds the serializer settings
        /// before any download can run.
        /// </summary>
        public WCWeatherHandlerTomorrowIo() : base(WCSettings.WCWeatherAPI.TomorrowIo)
        {
            // Ignoring missing members lets replies carry fields that the JSON classes do not
            // declare without throwing; ignoring nulls leaves properties at their defaults when
            // the reply sends null.
            jsonSerializerSettings = new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
        }

        /// <summary>
        /// Asks GeoNames for up to 20 places matching strName and turns each into a search item
        /// carrying a display name, coordinates and an empty timezone. Results replace the previous
        /// list only when at least one match arrives. Otherwise the old list stays as it was and a
        /// message box explains whether nothing matched or the request failed.
        /// </summary>
        public override void NameSearch(string strName)
        {
            System.Net.Http.HttpResponseMessage responseMessage;
            // EscapeDataString encodes spaces, commas and other reserved characters, so a name
            // like "New York, NY" stays a single query parameter.
            string json = WH.GetHTTP("http://api.geonames.org/searchJSON?q=" + Uri.EscapeDataString(strName) + "&maxRows=20&username=exampleuser", out responseMessage);
            // Parsing needs both a success status and a non-blank body; anything else goes to the
            // error box, which shows the response's ReasonPhrase.
            if (responseMessage.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(json))
            {
                // A reply that does not deserialize into GeoNames throws here; NameSearch has no
                // catch, so the exception goes to the caller.
                GeoNames geonames = JsonConvert.DeserializeObject<GeoNames>(json, jsonSerializerSettings);
                // A reply without a geonames array counts as no matches.
                if (geonames.geonames != null && geonames.geonames.Count() > 0)
                {
                    // Clearing happens only after matches are known to exist, so a failed or empty
                    // search never wipes the user's earlier results.
                    SearchResults.SearchList.Clear();
                    foreach (GeoName geoname in geonames.geonames)
                    {
                        LocationSearch.Search searchItem = SearchResults.CreateSearchItem();
                        searchItem.Code = geoname.geonameId;
                        // Blank parts are dropped together with their comma: name "Springfield",
                        // adminName1 "Illinois" and countryName "United States" give "Springfield,
                        // Illinois, United States", and a blank adminName1 gives "Springfield,
                        // United States".
                        searchItem.Name = geoname.name + (!string.IsNullOrWhiteSpace(geoname.adminName1) ? ", " + geoname.adminName1 : string.Empty) + (!string.IsNullOrWhiteSpace(geoname.countryName) ? ", " + geoname.countryName : string.Empty);
                        searchItem.Latitude = geoname.lat;
                        searchItem.Longitude = geoname.lng;
                        searchItem.Timezone = string.Empty;
                        SearchResults.SearchList.Add(searchItem);
                    }
                    // OrderBy returns a new sorted sequence and ToList replaces the list object
                    // itself; because OrderBy is stable, places with identical display names keep
                    // GeoNames' order.
                    SearchResults.SearchList = SearchResults.SearchList.OrderBy(o => o.Name).ToList<LocationSearch.Search>();
                }
                else
                    MessageBox.Show("Sorry, but there were no matches for the address entered.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                MessageBox.Show("Could not download location list: " + responseMessage.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns the parsed current conditions or null, never throwing. A cache file younger than
        /// ten minutes is used unless FlushWeatherCache is set or no file name was given. Otherwise
        /// the reply is downloaded, cached and, when popups are enabled and this is not a city-info
        /// call, announced in a balloon. Failed requests and any exception, from file access, JSON
        /// parsing or building the popup text, end in null, with one error balloon per handler
        /// instance at most.
        /// </summary>
        private WCTomorrowIoCCJsonClass downloadCCJson(string uri, string cacheFileName)
        {
            bool cacheFileIsValid;
            WCTomorrowIoCCJsonClass wCTomorrowIoCCJson;

            try
            {
                cacheFileIsValid = false;
                // Check for a cached version and see if it's still current (10 minute cache)
                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    cacheFileIsValid = !WH.IsCacheFileExpired(cacheFileName, 10);
                }

                //Now, if there is a valid cached file use it, if not then download it
                if (cacheFileIsValid == true)
                {
                    // The cache file holds the Root-wrapped, indented JSON written by the download
                    // branch, so it deserializes into the same class as a fresh reply.
                    wCTomorrowIoCCJson = JsonConvert.DeserializeObject<WCTomorrowIoCCJsonClass>(File.ReadAllText(cacheFileName), jsonSerializerSettings);
                }
                else
                {
                    HttpResponseMessage responseMessage;
                    string json = WH.GetHTTP(uri, out responseMessage);
                    if (responseMessage.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(json))
                    {
                        //Wrap the JSON in a Root object and cache it indented
                        json = "{\"Root\":" + json + "}";
                        // JToken.Parse checks the body before anything is written: a reply such as
                        // {"data":{...}} becomes {"Root":{"data":{...}}}, while a malformed body
                        // throws here, skips the write and reaches the catch, which returns null.
                        string jsonToCache = JToken.Parse(json).ToString(Newtonsoft.Json.Formatting.Indented);
                        // Every successful download overwrites the cache file, so the ten-minute
                        // freshness check on the next call is measured against this file.
                        File.WriteAllText(cacheFileName, jsonToCache);
                        WCTomorrowIoCCJsonClass root = JsonConvert.DeserializeObject<WCTomorrowIoCCJsonClass>(json, jsonSerializerSettings);
                        // Both the popup setting and a non-city-info call are needed; forecast
                        // downloads never raise this balloon.
                        if (WCMain.wcSettings.WeatherPopupUpdateAlert && !callingFromCityInfo)
                        {
                            string strMsg = "Weather for " + WCMain.wcSettings.WeatherCityName + " updated: Temperature is ";
                            // The number was already requested in metric or imperial units by
                            // DownloadWeather, so only the suffix changes here. Math.Round with no
                            // mode rounds halves to even: 21.6 gives "22°C" and 22.5 gives "22".
                            if (UseMetric)
                                strMsg += Math.Round(root.Root.data.timelines[0].intervals[0].values.temperature, 0).ToString() + "°C";
                            else
                                strMsg += Math.Round(root.Root.data.timelines[0].intervals[0].values.temperature, 0).ToString() + "°F";
                            // The current code is always looked up in the day table here, whatever
                            // the time; a code missing from the table has a null Description,
                            // which adds nothing to the string.
                            strMsg += " and conditions are " + weatherCodesDay.FirstOrDefault(t => t.Code == root.Root.data.timelines[0].intervals[0].values.weatherCode.ToString()).Description + ".";
                            WH.ShowBalloonMessage("WorldClock.Net", strMsg, ToolTipIcon.Info, 5000, false, true);
                        }
                        wCTomorrowIoCCJson = root;
                    }
                    else
                    {
                        // errorReported is shared by both download methods and the parse step, so
                        // the first error of any kind silences the rest.
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + responseMessage.ReasonPhrase, ToolTipIcon.Error, 5000, false, true);
                            errorReported = true;
                        }
                        wCTomorrowIoCCJson = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the try block lands here, so a problem while reading or
                // writing the cache file reports the same way as a download error.
                if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + e.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                wCTomorrowIoCCJson = null;
            }
            return wCTomorrowIoCCJson;
        }

        /// <summary>
        /// Mirrors downloadCCJson for the daily forecast, with two differences: freshness uses
        /// WeatherUpdateIntervalFC from the settings instead of the fixed 10, and a successful
        /// download raises no popup. Because errorReported is shared, a current-conditions failure
        /// earlier in the same DownloadWeather call suppresses this method's error balloon.
        /// </summary>
        private WCTomorrowIoFCJsonClass downloadFCJson(string uri, string cacheFileName)
        {
            bool cacheFileIsValid;
            WCTomorrowIoFCJsonClass wCTomorrowIoFCJson;

            try
            {
                cacheFileIsValid = false;
                // Check for a cached version and see if it's still current
                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    // The interval is passed to the same WH.IsCacheFileExpired helper that gets 10
                    // for current conditions, so it must be in that helper's unit.
                    cacheFileIsValid = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                //Now, if there is a valid cached file use it, if not then download it
                if (cacheFileIsValid == true)
                {
                    wCTomorrowIoFCJson = JsonConvert.DeserializeObject<WCTomorrowIoFCJsonClass>(File.ReadAllText(cacheFileName), jsonSerializerSettings);
                }
                else
                {
                    HttpResponseMessage responseMessage;
                    string json = WH.GetHTTP(uri, out responseMessage);
                    if (responseMessage.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(json))
                    {
                        // Wrap the JSON in a Root object and cache it indented
                        json = "{\"Root\":" + json + "}";
                        string jsonToCache = JToken.Parse(json).ToString(Newtonsoft.Json.Formatting.Indented);
                        File.WriteAllText(cacheFileName, jsonToCache);
                        // Deserializes the same Root-wrapped string that was just cached, so fresh
                        // and cached reads give identical objects.
                        wCTomorrowIoFCJson = JsonConvert.DeserializeObject<WCTomorrowIoFCJsonClass>(json, jsonSerializerSettings);
                    }
                    else
                    {
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather forecast: " + responseMessage.ReasonPhrase, ToolTipIcon.Error, 5000, false, true);
                            errorReported = true;
                        }
                        wCTomorrowIoFCJson = null;
                    }
                }
            }
            catch (Exception e)
            {
                if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather forecast: " + e.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                wCTomorrowIoFCJson = null;
            }
            return wCTomorrowIoFCJson;
        }


        /// <summary>
        /// Main entry point: selects the location, downloads current conditions and forecast, then
        /// copies every value into the base handler's setters. DataParsed is cleared first and set
        /// only after the last forecast day is stored, so callers can trust it as a success flag.
        /// Any exception during parsing is caught and reported, and the finally block always clears
        /// FlushWeatherCache, even when a download returns null.
        /// </summary>
        public override void DownloadWeather(string weatherId, string worldclockId, int numDays, bool useMetric)
        {
            string locationCode;
            string ccCacheFilename, fcCacheFilename;

            UseMetric = useMetric;
            DataParsed = false;

            // With no worldclockId this is the settings weather city; with one, weatherId still
            // wins when present and worldclockId is the fallback. Example: weatherId "" and
            // worldclockId "X" give locationCode "X". locationCode only names the cache files,
            // because coordinates are read separately below.
            if (string.IsNullOrEmpty(worldclockId))
            {
                locationCode = weatherId;
                callingFromCityInfo = false;
            }
            else
            {
                if (string.IsNullOrEmpty(weatherId))
                    locationCode = worldclockId;
                else
                    locationCode = weatherId;
                callingFromCityInfo = true;
            }

            string ccUri = "https://api.tomorrow.io/v4/timelines?location=";
            string fcUri = "https://api.tomorrow.io/v4/timelines?location=";
            // Coordinates and timezone come from the settings for the weather city and from the
            // WCMain.wcDatabase getters for a city-info call; the same choice is repeated when the
            // location info is set later.
            if (string.IsNullOrEmpty(worldclockId))
            {
                ccUri += string.Format("{0},{1}&timezone={2}", WCMain.wcSettings.WeatherCityLatitude, WCMain.wcSettings.WeatherCityLongitude, WCMain.wcSettings.WeatherCityTimezone);
                fcUri += string.Format("{0},{1}&timezone={2}", WCMain.wcSettings.WeatherCityLatitude, WCMain.wcSettings.WeatherCityLongitude, WCMain.wcSettings.WeatherCityTimezone);
            }
            else
            {
                ccUri += string.Format("{0},{1}&timezone={2}", WCMain.wcDatabase.GetLocationLatitude(),
                    WCMain.wcDatabase.GetLocationLongitude(),
                    WCMain.wcDatabase.GetLocationTimezoneId());
                fcUri += string.Format("{0},{1}&timezone={2}", WCMain.wcDatabase.GetLocationLatitude(),
                    WCMain.wcDatabase.GetLocationLongitude(),
                    WCMain.wcDatabase.GetLocationTimezoneId());

            }

            // timesteps=current asks for a single interval with the present values, and every name
            // in the fields list is read from intervals[0].values in the parse below.
            ccUri += "&fields=dewPoint,humidity,precipitationProbability,pressureSurfaceLevel,temperature,temperatureApparent,uvIndex,visibility,weatherCode,windDirection,windGust,windSpeed&timesteps=current&units=" +
                (useMetric ? "metric" : "imperial") + "&apikey=" +
                WCMain.wcSettings.WeatherAPIKey;
            // timesteps=1d returns one interval per day; the daily Max, Min and Avg fields, plus
            // sunrise and sunset, feed both the location info and the forecast loop.
            fcUri += "&fields=weatherCodeDay,weatherCodeNight,temperatureMax,temperatureMin,temperatureApparentMax,temperatureApparentMin,humidityAvg,precipitationProbabilityAvg,pressureSurfaceLevelAvg,visibilityAvg,windDirectionAvg,windGustAvg,windSpeedAvg,uvIndex,sunriseTime,sunsetTime&timesteps=1d&units=" +
                (useMetric ? "metric" : "imperial") + "&apikey=" +
                WCMain.wcSettings.WeatherAPIKey;
            // Cache files are keyed only by locationCode, so any two calls that resolve to the
            // same code read and write the same files.
            ccCacheFilename = GetCCCacheFilename(locationCode);
            fcCacheFilename = GetFCCacheFilename(locationCode);
            // Current conditions are fetched before the forecast, so when both fail only the
            // current-conditions error balloon appears.
            WCTomorrowIoCCJsonClass ccJson = downloadCCJson(ccUri, ccCacheFilename);
            WCTomorrowIoFCJsonClass fcJson = downloadFCJson(fcUri, fcCacheFilename);

            try
            {
                // If either download returned null, no setter runs and DataParsed stays false,
                // leaving the earlier displayed values untouched.
                if (ccJson != null && fcJson != null)
                {
                    SetSource("Tomorrow.io");
                    SetSourceLink("https://www.tomorrow.io");
                    WCTomorrowIoCCJsonClass.Rootobject ccRoot = ccJson.Root;
                    WCTomorrowIoFCJsonClass.Rootobject fcRoot = fcJson.Root;

                    // Metric wind speeds are multiplied by 3.6 below, so the "kph" label fits
                    // values converted from metres per second; imperial speeds are shown as
                    // received in mph.
                    if (useMetric)
                    {
                        SetUT("°C");
                        SetUD("km");
                        SetUS("kph");
                        SetUP("hPa");
                        SetUR("cm");
                    }
                    else
                    {
                        SetUT("°F");
                        SetUD("mi");
                        SetUS("mph");
                        SetUP("inHg");
                        SetUR("in");
                    }
                    // A sunrise at 19:05 shows as "19:05" in 24-hour mode and "7:05 PM" otherwise;
                    // the same format is used for every time shown.
                    string timeFormat = WCMain.wcSettings.Use24HourTime == true ? "H:mm" : "h:mm tt";

                    if (string.IsNullOrEmpty(worldclockId))
                    {
                        SetLICityName(WCMain.wcSettings.WeatherCityName);
                        // "0.######" keeps at most six decimals and drops trailing zeros, so
                        // 48.8566 prints as "48.8566" and 10.0 as "10".
                        SetLILatitude(WCMain.wcSettings.WeatherCityLatitude.ToString("0.######"));
                        SetLILongitude(WCMain.wcSettings.WeatherCityLongitude.ToString("0.######"));
                    }
                    else
                    {
                        SetLICityName(WCMain.wcDatabase.GetLocationName());
                        SetLILatitude(WCMain.wcDatabase.GetLocationLatitude().ToString("0.######"));
                        SetLILongitude(WCMain.wcDatabase.GetLocationLongitude().ToString("0.######"));
                    }
                    // The timezone comes from the same place as the city name and coordinates.
                    SetLITimezone(string.IsNullOrEmpty(worldclockId) ? WCMain.wcSettings.WeatherCityTimezone : WCMain.wcDatabase.GetLocationTimezoneId());
                    // Sunrise and sunset come from the first daily interval; ToLocalTime converts
                    // them to the time zone of the machine running the program.
                    SetLISunrise(fcRoot.data.timelines[0].intervals[0].values.sunriseTime.ToLocalTime().ToString(timeFormat));
                    SetLISunset(fcRoot.data.timelines[0].intervals[0].values.sunsetTime.ToLocalTime().ToString(timeFormat));
                    // The start time of the single current interval serves as the last-update
                    // stamp, printed as full month name, day, year, two spaces, then the time.
                    SetCCLastUpdate(ccRoot.data.timelines[0].intervals[0].startTime.ToLocalTime().ToString("MMMM dd, yyyy  " + timeFormat));
                    // Copies the string just set, so it must run after SetCCLastUpdate.
                    SetFCLastUpdate(GetCCLastUpdate());
                    SetCCObservationStation("N/A");
                    DateTime dtTomorrowIoSunset;

                    dtTomorrowIoSunset = fcRoot.data.timelines[0].intervals[0].values.sunsetTime;
                    // Night means now lies between the first day's sunset and the second day's
                    // sunrise: with sunset 19:00 and next sunrise 06:30, 22:00 picks the night
                    // table and 15:00 the day table. This needs at least two forecast intervals;
                    // with fewer, the index throws and the catch below reports the error.
                    if (DateTime.Now >= dtTomorrowIoSunset.ToLocalTime() && DateTime.Now <= fcRoot.data.timelines[0].intervals[1].values.sunriseTime.ToLocalTime())
                    {
                        SetCCConditions(weatherCodesNight.FirstOrDefault(t => t.Code == ccRoot.data.timelines[0].intervals[0].values.weatherCode.ToString()).Description);
                        SetCCIcon(weatherCodesNight.FirstOrDefault(t => t.Code == ccRoot.data.timelines[0].intervals[0].values.weatherCode.ToString()).Icon);
                    }
                    else
                    {
                        SetCCConditions(weatherCodesDay.FirstOrDefault(t => t.Code == ccRoot.data.timelines[0].intervals[0].values.weatherCode.ToString()).Description);
                        SetCCIcon(weatherCodesDay.FirstOrDefault(t => t.Code == ccRoot.data.timelines[0].intervals[0].values.weatherCode.ToString()).Icon);
                    }
                    // Every value is rounded to a whole number with halves to even, so 2.5 becomes
                    // "2" and 3.5 becomes "4".
                    SetCCDewpoint(Math.Round(ccRoot.data.timelines[0].intervals[0].values.dewPoint, 0).ToString());
                    SetCCFeelsLike(Math.Round(ccRoot.data.timelines[0].intervals[0].values.temperatureApparent, 0).ToString());
                    SetCCHumidity(Math.Round(ccRoot.data.timelines[0].intervals[0].values.humidity, 0).ToString());
                    // The cast makes the call resolve to the double overload of Math.Round.
                    SetCCPOP(Math.Round((double)ccRoot.data.timelines[0].intervals[0].values.precipitationProbability, 0).ToString());
                    SetCCPressure(Math.Round(ccRoot.data.timelines[0].intervals[0].values.pressureSurfaceLevel, 0).ToString());
                    SetCCTemperature(Math.Round(ccRoot.data.timelines[0].intervals[0].values.temperature, 0).ToString());
                    SetCCUVIndex(Math.Round(ccRoot.data.timelines[0].intervals[0].values.uvIndex, 0).ToString());
                    SetCCVisibility(Math.Round(ccRoot.data.timelines[0].intervals[0].values.visibility, 0).ToString());
                    // The same wind direction is stored twice: as cardinal text through
                    // DegreesToCardinal and as rounded degrees.
                    SetCCWindHeadingC(DegreesToCardinal(ccRoot.data.timelines[0].intervals[0].values.windDirection));
                    SetCCWindHeadingD(Math.Round(ccRoot.data.timelines[0].intervals[0].values.windDirection, 0).ToString(), false);
                    if (useMetric)
                    {
                        // Example: a metric wind speed of 5 becomes 5 × 3.6 = 18, shown in kph.
                        SetCCWindSpeed(Math.Round(ccRoot.data.timelines[0].intervals[0].values.windSpeed * 3.6, 0).ToString());
                        SetCCWindGust(Math.Round(ccRoot.data.timelines[0].intervals[0].values.windGust * 3.6, 0).ToString());
                    }
                    else
                    {
                        SetCCWindSpeed(Math.Round(ccRoot.data.timelines[0].intervals[0].values.windSpeed, 0).ToString());
                        SetCCWindGust(Math.Round(ccRoot.data.timelines[0].intervals[0].values.windGust, 0).ToString());
                    }

                    // fc_index counts only the days that are kept, so forecast slot 0 is the first
                    // interval dated today or later. Example: intervals for yesterday, today and
                    // tomorrow skip yesterday and fill slots 0 and 1.
                    int fc_index = 0;
                    for (int i=0;i< fcRoot.data.timelines[0].intervals.Length;i++)
                    {
                        WCTomorrowIoFCJsonClass.Values values;
                        DateTime dtWhen;

                        dtWhen = fcRoot.data.timelines[0].intervals[i].startTime.ToLocalTime();
                        // Comparing only the local dates keeps today's interval even though its
                        // start time is earlier than the current time of day.
                        if (dtWhen.Date >= DateTime.Now.Date)
                        {
                            SetFCDOW(dtWhen.DayOfWeek.ToString(), fc_index);
                            SetFCDate((dtWhen).ToString("MMM dd"), fc_index);
                            values = fcRoot.data.timelines[0].intervals[i].values;
                            SetFCSunrise(values.sunriseTime.ToLocalTime().ToString(timeFormat), fc_index);
                            SetFCSunset(values.sunsetTime.ToLocalTime().ToString(timeFormat), fc_index);
                            // Temperatures round with the same halves-to-even rule as the current
                            // values.
                            SetFCTempMax(Math.Round(values.temperatureMax).ToString(), fc_index);
                            SetFCTempMin(Math.Round(values.temperatureMin).ToString(), fc_index);
                            // Forecast conditions use the five-digit day and night tables, not the
                            // four-digit ones used for current conditions; an unmatched code
                            // stores a null description and icon.
                            SetFCConditionsDay(weatherCodeDay.FirstOrDefault(t =>
                                t.Code == values.weatherCodeDay.ToString()).Description, fc_index);
                            SetFCIconDay(weatherCodeDay.FirstOrDefault(t =>
                                t.Code == values.weatherCodeDay.ToString()).Icon, fc_index);
                            // A 1d timestep carries one set of averages per day, so the day and
                            // night slots receive identical wind, precipitation, humidity and
                            // pressure values; only the conditions and icons differ.
                            SetFCWindHeadingDDay(Math.Round(values.windDirectionAvg, 0).ToString(), false, fc_index);
                            SetFCWindHeadingHDay(DegreesToCardinal(values.windDirectionAvg), fc_index);
                            SetFCPOPDay(Math.Round((double)values.precipitationProbabilityAvg, 0).ToString(), fc_index);
                            SetFCHumidityDay(Math.Round(values.humidityAvg, 0).ToString(), fc_index);
                            SetFCPressureDay(Math.Round(values.pressureSurfaceLevelAvg, 0).ToString(), fc_index);
                            SetFCConditionsNight(weatherCodeNight.FirstOrDefault(t =>
                                t.Code == values.weatherCodeNight.ToString()).Description, fc_index);
                            SetFCIconNight(weatherCodeNight.FirstOrDefault(t =>
                                t.Code == values.weatherCodeNight.ToString()).Icon, fc_index);
                            SetFCWindHeadingDNight(Math.Round(values.windDirectionAvg, 0).ToString(), false, fc_index);
                            SetFCWindHeadingHNight(DegreesToCardinal(values.windDirectionAvg), fc_index);
                            SetFCPOPNight(Math.Round((double)values.precipitationProbabilityAvg, 0).ToString(), fc_index);
                            SetFCHumidityNight(Math.Round(values.humidityAvg, 0).ToString(), fc_index);
                            SetFCPressureNight(Math.Round(values.pressureSurfaceLevelAvg, 0).ToString(), fc_index);
                            if (useMetric)
                            {
                                // The same 3.6 conversion as for current conditions, applied to
                                // both speed and gust in both slots.
                                SetFCWindSpeedDay(Math.Round(values.windSpeedAvg * 3.6, 0).ToString(), fc_index);
                                SetFCWindGustDay(Math.Round(values.windGustAvg * 3.6, 0).ToString(), fc_index);
                                SetFCWindSpeedNight(Math.Round(values.windSpeedAvg * 3.6, 0).ToString(), fc_index);
                                SetFCWindGustNight(Math.Round(values.windGustAvg * 3.6, 0).ToString(), fc_index);
                            }
                            else
                            {
                                SetFCWindSpeedDay(Math.Round(values.windSpeedAvg, 0).ToString(), fc_index);
                                SetFCWindGustDay(Math.Round(values.windGustAvg, 0).ToString(), fc_index);
                                SetFCWindSpeedNight(Math.Round(values.windSpeedAvg, 0).ToString(), fc_index);
                                SetFCWindGustNight(Math.Round(values.windGustAvg, 0).ToString(), fc_index);
                            }
                            fc_index++;
                        }
                    }
                    // Tells the display how many slots were filled, which can be fewer than the
                    // number of intervals when past days were skipped.
                    ForecastDayCount = fc_index;
                    // Reached only when every setter above has run without throwing.
                    DataParsed = true;
                }
            }
            catch (Exception e)
            {
                // An error here still respects errorReported, so it stays silent if a download
                // error was already shown during this handler's lifetime.
                if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error getting location weather results: " + e.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
            }
            finally
            {
                //Reset FlushWeatherCache so later downloads use the cache again
                FlushWeatherCache = false;
            }
        }
    }
}
