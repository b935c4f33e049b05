/*
 * Fetches weather from AccuWeather in one of three modes chosen by WCMain.wcSettings.WeatherAPI
 * (AccuWeather, AccuWeatherF, AccuWeatherS). It turns the XML or JSON replies into typed objects
 * and pushes their values into the base handler through its Set... methods. NameSearch fills
 * SearchResults, IPSearch returns one line of text, and DownloadWeather picks the mode's URLs,
 * runs the matching download helpers and maps their results field by field. Each weather helper
 * chooses between its cache file and a fresh request using FlushWeatherCache and
 * WH.IsCacheFileExpired, and writes a fresh reply to the cache file. The fields errorReported and
 * callingFromCityInfo carry state across calls: the first limits error balloons, and the second
 * silences update balloons and the alert flag.
 */
namespace WorldClock
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Net;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using System.Net.Http;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.Linq;
    using System.Linq.Expressions;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Serialization;


    /// <summary>
    /// Passes the WeatherAPI setting to the base constructor, but NameSearch and DownloadWeather
    /// read WCMain.wcSettings.WeatherAPI again on every call, so a setting changed after
    /// construction still selects their branch.
    /// </summary>
    public class WCWeatherHandlerAccuWeather : WCWeatherHandler
    {
        /// <summary>
        /// Set to true after the first gated error balloon and never set back to false in this
        /// class, so once a download or parse error has been shown, later errors that check this
        /// flag stay silent for the life of this instance. The MessageBox errors from the search
        /// and IP helpers, and the balloons in NameSearch and IPSearch, do not check it.
        /// </summary>
        private bool errorReported = false;
        /// <summary>
        /// Set by DownloadWeather to true whenever a worldclockId is given; while true, the
        /// current-conditions helpers skip their update balloon and the API-key mode leaves
        /// WeatherAlert false. Being a field, it keeps the last call's value until DownloadWeather
        /// sets it again.
        /// </summary>
        private bool callingFromCityInfo = false;
        /// <summary>
        /// Shared by every JSON deserialization in this class: unknown members in a reply are
        /// skipped instead of throwing, and JSON nulls leave the target property at its default
        /// value.
        /// </summary>
        private JsonSerializerSettings jsonSerializerSettings;
        public WCWeatherHandlerAccuWeather () : base(WCMain.wcSettings.WeatherAPI)
        {
            jsonSerializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
            };
        }

        #region XML Deserialization

        /// <summary>
        /// Reads the whole file into T with XmlSerializer. A null or empty name returns default(T),
        /// which is null for the reference types used here; a missing file or XML that does not fit
        /// T throws, and the download helpers in this class call it inside their try blocks.
        /// </summary>
        public T DeserializeXmlFile<T> (string xmlFilename)
        {
            T result = default(T);

            if (string.IsNullOrEmpty(xmlFilename))
            {
                return default(T);
            }
            using (StreamReader sr = new StreamReader(xmlFilename))
            {
                // A new serializer is built for T on every call; if the document's root element
                // does not match what T expects, Deserialize throws InvalidOperationException.
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                result = (T)xmlSerializer.Deserialize(sr);
            }

            return result;
        }

        /// <summary>
        /// Same as DeserializeXmlFile but reads from a string; the search helpers pass it text that
        /// RemoveAllNamespaces has already stripped.
        /// </summary>
        public T DeserializeXmlString<T> (string xml)
        {
            T result = default(T);

            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }
            using (StringReader sr = new StringReader(xml))
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                result = (T)xmlSerializer.Deserialize(sr);
            }

            return result;
        }
        #endregion


        #region HTTP Downloader
        /// <summary>
        /// Location search for the AccuWeatherF mode, with no cache. It succeeds only on a success
        /// status with a non-blank body. Any other outcome shows a blocking MessageBox and returns
        /// null, which NameSearch treats as "keep the previous results".
        /// </summary>
        private WCAccuWeatherFirefoxSXmlClass downloadSXmlF (string uri)
        {
            try
            {
                HttpResponseMessage response;
                // The third argument is empty here, while downloadXmlS and the AccuWeatherF
                // weather helpers pass a fixed user-agent string.
                string rawxml = WH.GetHTTP(uri, out response, "");

                if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawxml))
                {
                    // Namespaces are removed first because XmlSerializer matches elements by name
                    // and namespace; with plain local names the reply can be read no matter which
                    // namespaces it declares.
                    rawxml = RemoveAllNamespaces(rawxml);
                    WCAccuWeatherFirefoxSXmlClass ret = new WCAccuWeatherFirefoxSXmlClass();
                    ret.root = DeserializeXmlString<WCAccuWeatherFirefoxSXmlClass.adc_database>(rawxml);
                    return ret;
                }
                // Unlike the weather helpers, these search failures are not gated by
                // errorReported, so every failed search shows its own dialog.
                MessageBox.Show("Could not download location list: " + response.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            catch (Exception ex)
            {
                // Exceptions from the request, from parsing while namespaces are stripped, or from
                // deserialization all end here with a MessageBox and a null result.
                MessageBox.Show("Could not download location list: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Same flow as downloadSXmlF for the AccuWeatherS mode, deserializing into
        /// WCAccuWeatherSamsungSXmlClass.adc_database, whose location entries also carry latitude
        /// and longitude for NameSearch.
        /// </summary>
        private WCAccuWeatherSamsungSXmlClass downloadSXmlS (string uri)
        {
            try
            {
                HttpResponseMessage response;
                string rawxml = WH.GetHTTP(uri, out response, "");

                if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawxml))
                {
                    rawxml = RemoveAllNamespaces(rawxml);
                    WCAccuWeatherSamsungSXmlClass ret = new WCAccuWeatherSamsungSXmlClass();
                    ret.root = DeserializeXmlString<WCAccuWeatherSamsungSXmlClass.adc_database>(rawxml);
                    return ret;
                }
                MessageBox.Show("Could not download location list: " + response.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not download location list: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Location search for the API-key mode, with no cache. The reply is a bare JSON array, so
        /// it is wrapped in an object before being deserialized into WCAccuWeatherSJsonClass, whose
        /// Root NameSearch indexes as an array.
        /// </summary>
        private WCAccuWeatherSJsonClass downloadSJson (string uri)
        {
            try
            {
                HttpResponseMessage response;
                string rawjson = WH.GetHTTP(uri, out response, "");

                if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawjson))
                {
                    // Example: [{"Key":"1"}] becomes {"Root":[{"Key":"1"}]}, giving the array a
                    // property name to bind to.
                    rawjson = "{\"Root\":" + rawjson + "}";
                    return JsonConvert.DeserializeObject<WCAccuWeatherSJsonClass>(rawjson, jsonSerializerSettings);
                }
                MessageBox.Show("Could not download location list: " + response.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not download location list: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the tree recursively. Each element keeps only its local name, non-element nodes
        /// such as text and comments are carried over unchanged, and attributes are re-created
        /// under their local names while xmlns declarations are dropped. Example: &lt;a:x
        /// xmlns:a="u" a:id="1"/&gt; becomes &lt;x id="1" /&gt;.
        /// </summary>
        static XElement RemoveAllNamespaces (XElement e)
        {
            return new XElement(e.Name.LocalName,
                                (from n in e.Nodes() select ((n is XElement) ? RemoveAllNamespaces(n as XElement) : n)),
                (e.HasAttributes) ? (from a in e.Attributes() where (!a.IsNamespaceDeclaration) select new XAttribute(a.Name.LocalName, a.Value)) : null);
        }

        /// <summary>
        /// XElement.Parse throws on malformed XML, which the callers catch. XElement.ToString
        /// returns indented text without any XML declaration, and this is what later gets cached or
        /// deserialized.
        /// </summary>
        static string RemoveAllNamespaces (string xml)
        {
            return RemoveAllNamespaces(XElement.Parse(xml)).ToString();
        }

        /// <summary>
        /// Returns current conditions plus forecast days for the AccuWeatherS mode. The cache file
        /// is used when FlushWeatherCache is false, a name is given and WH.IsCacheFileExpired
        /// returns false for the WeatherUpdateIntervalFC setting. Otherwise the reply is fetched,
        /// stripped of namespaces, written to the cache file and read back from that file, so both
        /// paths go through the same DeserializeXmlFile call.
        /// </summary>
        private WCAccuWeatherSamsungXmlClass downloadXmlS (string uri, string cacheFileName)
        {
            try
            {
                bool useCache = false;

                // A blank cacheFileName keeps useCache false and forces a request.
                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    useCache = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                if (useCache)
                {
                    WCAccuWeatherSamsungXmlClass ret = new WCAccuWeatherSamsungXmlClass();
                    ret.root = DeserializeXmlFile<WCAccuWeatherSamsungXmlClass.adc_database>(cacheFileName);
                    return ret;
                }
                else
                {
                    HttpResponseMessage response;
                    string rawxml = WH.GetHTTP(uri, out response, "SAMSUNG-Android");

                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawxml))
                    {
                        rawxml = RemoveAllNamespaces(rawxml);
                        // The stripped text is what gets cached, so a later cache read needs no
                        // further namespace removal.
                        File.WriteAllText(cacheFileName, rawxml);
                        WCAccuWeatherSamsungXmlClass ret = new WCAccuWeatherSamsungXmlClass();
                        ret.root = DeserializeXmlFile<WCAccuWeatherSamsungXmlClass.adc_database>(cacheFileName);

                        // The update balloon runs only after a fresh download, never for a cache
                        // hit, and not during a city-info request. It reads temperature, unit and
                        // weather text from the just-deserialized root.
                        if (WCMain.wcSettings.WeatherPopupUpdateAlert && !callingFromCityInfo)
                        {
                            string message = "Weather for " + WCMain.wcSettings.WeatherCityName + " updated: Temperature is ";
                            message += ret.root.currentconditions.temperature.ToString() + "°" + ret.root.units.temp;
                            message += " and conditions are " + ret.root.currentconditions.weathertext + ".";
                            WH.ShowBalloonMessage("WorldClock.Net", message, ToolTipIcon.Info, 5000, false, true);
                        }
                        return ret;
                    }
                    else
                    {
                        // A failed response shows a balloon only if the
                        // WeatherPopupUpdateErrorAlert setting is on and no error was reported
                        // yet; the exception path below checks errorReported alone.
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + response.ReasonPhrase, ToolTipIcon.Warning, 5000, false, true);
                            errorReported = true;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                return null;
            }
        }

        /// <summary>
        /// Current conditions for the AccuWeatherF mode, with the same cache rules as downloadXmlS.
        /// The raw reply is cached without namespace stripping. ignoreErrors only suppresses the
        /// balloon for a failed response; exceptions are still reported once, through
        /// errorReported.
        /// </summary>
        private WCAccuWeatherFirefoxCCXmlClass downloadCCXmlF (string uri, string cacheFileName, bool ignoreErrors = false)
        {
            try
            {
                bool useCache = false;

                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    useCache = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                if (useCache)
                {
                    WCAccuWeatherFirefoxCCXmlClass ret = new WCAccuWeatherFirefoxCCXmlClass();
                    ret.root = DeserializeXmlFile<WCAccuWeatherFirefoxCCXmlClass.adc_database>(cacheFileName);
                    return ret;
                }
                else
                {
                    HttpResponseMessage response;
                    string rawxml = WH.GetHTTP(uri, out response, "Mozilla/5.0 (Windows NT 6.1; Win64; x64; rv:68.0) Gecko/20100101 Firefox/68.0");

                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawxml))
                    {
                        // Stored exactly as received, then read back from disk by
                        // DeserializeXmlFile, so a reply that fails to deserialize is still left
                        // in the cache file.
                        File.WriteAllText(cacheFileName, rawxml);
                        WCAccuWeatherFirefoxCCXmlClass ret = new WCAccuWeatherFirefoxCCXmlClass();
                        ret.root = DeserializeXmlFile<WCAccuWeatherFirefoxCCXmlClass.adc_database>(cacheFileName);

                        if (WCMain.wcSettings.WeatherPopupUpdateAlert && !callingFromCityInfo)
                        {
                            string message = "Weather for " + WCMain.wcSettings.WeatherCityName + " updated: Temperature is ";
                            message += ret.root.current.temperature.ToString() + "°" + ret.root.units.temp;
                            message += " and conditions are " + ret.root.current.weathertext + ".";
                            WH.ShowBalloonMessage("WorldClock.Net", message, ToolTipIcon.Info, 5000, false, true);
                        }
                        return ret;
                    }
                    else
                    {
                        if (!ignoreErrors && WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + response.ReasonPhrase, ToolTipIcon.Warning, 5000, false, true);
                            errorReported = true;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                return null;
            }
        }

        /// <summary>
        /// Forecast counterpart of downloadCCXmlF, with no update balloon. Here ignoreErrors only
        /// silences the exception balloon, while a failed response is still reported when the
        /// setting allows it.
        /// </summary>
        private WCAccuWeatherFirefoxFCXmlClass downloadFCXmlF (string uri, string cacheFileName, bool ignoreErrors = false)
        {
            try
            {
                bool useCache = false;

                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    useCache = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                if (useCache)
                {
                    WCAccuWeatherFirefoxFCXmlClass ret = new WCAccuWeatherFirefoxFCXmlClass();
                    ret.root = DeserializeXmlFile<WCAccuWeatherFirefoxFCXmlClass.adc_database>(cacheFileName);
                    return ret;
                }
                else
                {
                    HttpResponseMessage response;
                    string rawxml = WH.GetHTTP(uri, out response, "Mozilla/5.0 (Windows NT 6.1; Win64; x64; rv:68.0) Gecko/20100101 Firefox/68.0");

                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawxml))
                    {
                        File.WriteAllText(cacheFileName, rawxml);
                        WCAccuWeatherFirefoxFCXmlClass ret = new WCAccuWeatherFirefoxFCXmlClass();
                        ret.root = DeserializeXmlFile<WCAccuWeatherFirefoxFCXmlClass.adc_database>(cacheFileName);
                        return ret;
                    }
                    else
                    {
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather forecast: " + response.ReasonPhrase, ToolTipIcon.Warning, 5000, false, true);
                            errorReported = true;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ignoreErrors && WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather forecast: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                return null;
            }
        }

        /// <summary>
        /// Current conditions for the API-key mode. The reply is a one-element JSON array; its
        /// first and last characters are cut off and the object is wrapped so that Root is a single
        /// object. The cache holds this wrapped form, pretty-printed, which is why the cache path
        /// deserializes the file with no further reshaping.
        /// </summary>
        private WCAccuWeatherCCJsonClass downloadCCJson (string uri, string cacheFileName)
        {
            try
            {
                bool useCache = false;

                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    useCache = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                if (useCache)
                {
                    string rawjson = File.ReadAllText(cacheFileName);
                    return JsonConvert.DeserializeObject<WCAccuWeatherCCJsonClass>(rawjson, jsonSerializerSettings);
                }
                else
                {
                    HttpResponseMessage response;
                    string rawjson = WH.GetHTTP(uri, out response, "");

                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawjson))
                    {
                        // Example: [{"WeatherText":"Sunny"}] gives
                        // {"Root":{"WeatherText":"Sunny"}}. This needs the array brackets to be
                        // the very first and last characters of the body.
                        rawjson = "{\"Root\":" + rawjson.Substring(1, rawjson.Length - 2) + "}";

                        // Reformat to human readable before saving to the cache.

                        string readable = JToken.Parse(rawjson).ToString(Newtonsoft.Json.Formatting.Indented);
                        // Only the cached copy is indented; the deserialization below still parses
                        // the compact rawjson.
                        File.WriteAllText(cacheFileName, readable);

                        WCAccuWeatherCCJsonClass ret = JsonConvert.DeserializeObject<WCAccuWeatherCCJsonClass>(rawjson, jsonSerializerSettings);
                        if (WCMain.wcSettings.WeatherPopupUpdateAlert && !callingFromCityInfo)
                        {
                            string message = "Weather for " + WCMain.wcSettings.WeatherCityName + " updated: Temperature is ";
                            // UseMetric is set from the useMetric argument at the start of
                            // DownloadWeather, so the balloon uses the unit system of the current
                            // request. Math.Round with zero digits rounds halves to even: 21.5
                            // shows as 22, 22.5 also as 22.
                            if (UseMetric)
                                message += Math.Round(ret.Root.Temperature.Metric.Value, 0).ToString() + "°" + ret.Root.Temperature.Metric.Unit;
                            else
                                message += Math.Round(ret.Root.Temperature.Imperial.Value, 0).ToString() + "°" + ret.Root.Temperature.Imperial.Unit;
                            message += " and conditions are " + ret.Root.WeatherText + ".";
                            WH.ShowBalloonMessage("WorldClock.Net", message, ToolTipIcon.Info, 5000, false, true);
                        }
                        return ret;
                    }
                    else
                    {
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + response.ReasonPhrase, ToolTipIcon.Warning, 5000, false, true);
                            errorReported = true;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading current weather conditions: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                return null;
            }
        }
        /// <summary>
        /// Daily forecast for the API-key mode. The reply is already a JSON object, so the cached
        /// copy and a fresh reply are both deserialized without the Root wrapper. Unlike the
        /// current-conditions helper, the exception balloon here also requires
        /// WeatherPopupUpdateErrorAlert.
        /// </summary>
        private WCAccuWeatherFCJsonClass downloadFCJson (string uri, string cacheFileName)
        {
            try
            {
                bool useCache = false;

                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    useCache = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                if (useCache)
                {
                    string rawjson = File.ReadAllText(cacheFileName);
                    return JsonConvert.DeserializeObject<WCAccuWeatherFCJsonClass>(rawjson, jsonSerializerSettings);
                }
                else
                {
                    HttpResponseMessage response;
                    string rawjson = WH.GetHTTP(uri, out response, "");

                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawjson))
                    {
                        string readable = JToken.Parse(rawjson).ToString(Newtonsoft.Json.Formatting.Indented);
                        File.WriteAllText(cacheFileName, readable);
                        return JsonConvert.DeserializeObject<WCAccuWeatherFCJsonClass>(rawjson, jsonSerializerSettings);
                    }
                    else
                    {
                        if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                        {
                            WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather forecast: " + response.ReasonPhrase, ToolTipIcon.Error, 5000, false, true);
                            errorReported = true;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather forecast: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                return null;
            }
        }

        /// <summary>
        /// Weather alerts for the API-key mode. An empty array "[]" means no alerts: it is returned
        /// as null from both the cache and a fresh reply, and a fresh "[]" is still written to the
        /// cache, so later calls within the update interval also see no alerts. A non-empty reply
        /// is wrapped as {"Root": [...]}, cached indented and deserialized. A failed response
        /// returns null with no balloon.
        /// </summary>
        private WCAccuWeatherCAlertClass downloadALJson (string uri, string cacheFileName)
        {
            try
            {
                bool useCache = false;

                if (!FlushWeatherCache && !string.IsNullOrWhiteSpace(cacheFileName))
                {
                    useCache = !WH.IsCacheFileExpired(cacheFileName, WCMain.wcSettings.WeatherUpdateIntervalFC);
                }

                if (useCache)
                {
                    // Trim makes the emptiness checks ignore whitespace around the cached text.
                    string rawjson = File.ReadAllText(cacheFileName).Trim();
                    if (string.IsNullOrWhiteSpace(rawjson) || rawjson.Equals("[]")) return null;
                    return JsonConvert.DeserializeObject<WCAccuWeatherCAlertClass>(rawjson, jsonSerializerSettings);
                }
                else
                {
                    HttpResponseMessage response;
                    string rawjson = WH.GetHTTP(uri, out response, "");

                    if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawjson) && !rawjson.Equals("[]"))
                    {
                        rawjson = "{\"Root\":" + rawjson + "}";

                        string readable = JToken.Parse(rawjson).ToString(Newtonsoft.Json.Formatting.Indented);
                        File.WriteAllText(cacheFileName, readable);

                        WCAccuWeatherCAlertClass alerts = JsonConvert.DeserializeObject<WCAccuWeatherCAlertClass>(rawjson, jsonSerializerSettings);

                        if (alerts != null)
                        {
                            // Each alert ID gets its own saved copy next to the cache file, named
                            // by replacing the extension: a cache file al.json with AlertID 42
                            // gives al.42.json. DownloadWeather creates that copy when it shows
                            // the popup, so the byte comparison here tells whether a known alert
                            // has changed.
                            string fn = Path.ChangeExtension(cacheFileName, $"{alerts.Root[0].AlertID}.json");
                            if (File.Exists(fn))
                            {
                                var a = File.ReadAllBytes(cacheFileName);
                                var b = File.ReadAllBytes(fn);
                                // The cache file was just rewritten from the new reply, so any
                                // change in the alert makes the bytes differ. Deleting the copy
                                // makes DownloadWeather treat the alert as new and show the popup
                                // again.
                                if (!a.SequenceEqual(b))
                                {
                                    // Different than the one we already know about, so delete the old one.
                                    File.Delete(fn);
                                }
                            }
                        }

                        return alerts;
                    }
                    else
                    {
                        // A fresh "[]" lands here because the success condition above excludes it;
                        // writing it over the cache replaces any older alert list.
                        if (rawjson.Equals("[]"))
                        {
                            // Weather alerts are expired but someone else may be expecting this...
                            File.WriteAllText(cacheFileName, rawjson);
                            return null;
                        }
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                {
                    WH.ShowBalloonMessage("WorldClock.Net", "Error downloading weather alerts: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                    errorReported = true;
                }
                return null;
            }
        }

        /// <summary>
        /// City lookup by IP address, with no cache. The reply object is wrapped so that Root is a
        /// single location, which IPSearch reads as ipClass.Root. Failures show a MessageBox and
        /// return null.
        /// </summary>
        private WCAccuWeatherIPJsonClass downloadIPJson (string uri)
        {
            try
            {
                HttpResponseMessage response;
                string rawjson = WH.GetHTTP(uri, out response, "");

                if (response.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(rawjson))
                {
                    rawjson = "{\"Root\":" + rawjson + "}";
                    return JsonConvert.DeserializeObject<WCAccuWeatherIPJsonClass>(rawjson, jsonSerializerSettings);
                }
                else
                {
                    MessageBox.Show("Error downloading IP information: " + response.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error downloading IP information: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Joins the city with the non-empty state/area and country parts using ", ". Example:
        /// ("Paris", "", "France") gives "Paris, France", and ("Austin", "Texas", "") gives
        /// "Austin, Texas". Empty parts are skipped; a null part throws on .Length.
        /// </summary>
        string constructName (string c, string p, string n)
        {
            string name = c;
            if (p.Length > 0)
                name += ", " + p;
            if (n.Length > 0)
                name += ", " + n;
            return name;
        }

        /// <summary>
        /// Replaces SearchResults.SearchList with the matches for strSearch from the mode selected
        /// in settings; strSearch is URL-encoded for the query. The list is cleared only after a
        /// reply arrives, so a failed download keeps the previous results. Any exception, such as a
        /// missing nested object, ends in an error balloon that does not check errorReported.
        /// </summary>
        public override void NameSearch (string strSearch)
        {
            try
            {

                if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeather)
                {
                    // The API key from settings is added to the query. Only this branch sorts the
                    // results by Name; the other two keep the order of the reply.
                    WCAccuWeatherSJsonClass ret = downloadSJson("https://api.accuweather.com/locations/v1/cities/search.json?q=" + WebUtility.UrlEncode(strSearch) + "&apikey=" + WCMain.wcSettings.WeatherAPIKey);
                    if (ret != null)
                    {
                        // The list is cleared before the loop so that index i always points at the
                        // item the loop has just added.
                        SearchResults.SearchList.Clear();

                        for (int i = 0; i < ret.Root.Length; i++)
                        {
                            SearchResults.SearchList.Add(SearchResults.CreateSearchItem());
                            WCAccuWeatherSJsonClass.Location l = ret.Root[i];
                            SearchResults.SearchList[i].Code = l.Key;
                            // Name joins the localized city, area and country names through
                            // constructName; Timezone is left empty.
                            SearchResults.SearchList[i].Name = constructName(l.LocalizedName, l.AdministrativeArea.LocalizedName, l.Country.LocalizedName);
                            SearchResults.SearchList[i].Latitude = l.GeoPosition.Latitude;
                            SearchResults.SearchList[i].Longitude = l.GeoPosition.Longitude;
                            SearchResults.SearchList[i].Timezone = string.Empty;
                        }
                        // Sort!
                        SearchResults.SearchList = SearchResults.SearchList.OrderBy(o => o.Name).ToList();
                    }
                }
                else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherF)
                {
                    WCAccuWeatherFirefoxSXmlClass ret = downloadSXmlF("https://forecastfox3.accuweather.com/adcbin/forecastfox3/city-find.asp?location=" + WebUtility.UrlEncode(strSearch));
                    if (ret != null)
                    {
                        // Each level is checked for null before the list is cleared, so a reply
                        // without a citylist keeps the previous results.
                        if (ret.root != null && ret.root.citylist != null && ret.root.citylist.location != null)
                        {
                            SearchResults.SearchList.Clear();
                            for (int i = 0; i < ret.root.citylist.location.Length; i++)
                            {
                                SearchResults.SearchList.Add(SearchResults.CreateSearchItem());
                                WCAccuWeatherFirefoxSXmlClass.adc_databaseCitylistLocation l = ret.root.citylist.location[i];
                                // The location value carries a "cityId:" prefix that is removed to
                                // get the code. Replace is case-sensitive: "cityId:12345" gives
                                // "12345", but "CITYID:12345" stays as it is.
                                string code = l.location.Replace("cityId:", string.Empty);
                                SearchResults.SearchList[i].Code = code;
                                SearchResults.SearchList[i].Name = constructName(l.city, l.state, "");
                                // This mode's search request does not ask for a geo position,
                                // unlike the AccuWeatherS one, so the coordinates are set to 0.0.
                                SearchResults.SearchList[i].Latitude = 0.0;
                                SearchResults.SearchList[i].Longitude = 0.0;
                                SearchResults.SearchList[i].Timezone = string.Empty;
                            }
                        }
                    }
                }
                else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherS)
                {
                    // The query asks for a geo position, and each location's latitude and
                    // longitude are copied into the results below.
                    WCAccuWeatherSamsungSXmlClass ret = downloadSXmlS("https://samsungmobile.accu-weather.com/widget/samsungmobile/city-find.asp?returnGeoPosition=1&location=" + WebUtility.UrlEncode(strSearch));
                    if (ret != null)
                    {
                        SearchResults.SearchList.Clear();

                        for (int i = 0; i < ret.root.citylist.location.Length; i++)
                        {
                            SearchResults.SearchList.Add(SearchResults.CreateSearchItem());
                            WCAccuWeatherSamsungSXmlClass.adc_databaseCitylistLocation l = ret.root.citylist.location[i];
                            string code = l.location.Replace("cityId:", string.Empty);
                            SearchResults.SearchList[i].Code = code;
                            SearchResults.SearchList[i].Name = constructName(l.city, l.state, "");
                            SearchResults.SearchList[i].Latitude = l.latitude;
                            SearchResults.SearchList[i].Longitude = l.longitude;
                            SearchResults.SearchList[i].Timezone = string.Empty;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WH.ShowBalloonMessage("WorldClock.Net", "Error getting location search results: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
            }
        }

        /// <summary>
        /// Looks up the city for strIPAddress, or sends the query without a q parameter when
        /// strIPAddress is null or empty. It returns the localized city name, the English area and
        /// country names and the primary postal code, joined with ", ". It returns an empty string
        /// when the download fails or an exception is caught. The address goes into the query as
        /// given, without encoding.
        /// </summary>
        public override string IPSearch (string strIPAddress)
        {
            string ret = string.Empty;
            try
            {
                WCAccuWeatherIPJsonClass ipClass;
                if (string.IsNullOrEmpty(strIPAddress))
                {
                    ipClass = downloadIPJson("https://api.accuweather.com/locations/v1/cities/ipaddress?apikey=YOUR_ACCUWEATHER_API_KEY");
                }
                else
                {
                    ipClass = downloadIPJson("https://api.accuweather.com/locations/v1/cities/ipaddress?q=" + strIPAddress + "&apikey=YOUR_ACCUWEATHER_API_KEY");
                }
                if (ipClass != null)
                {
                    ret = ipClass.Root.LocalizedName + ", " + ipClass.Root.AdministrativeArea.EnglishName + ", " + ipClass.Root.Country.EnglishName + ", " + ipClass.Root.PrimaryPostalCode;
                }
            }
            catch (Exception ex)
            {
                WH.ShowBalloonMessage("WorldClock.Net", "Error getting geocode from IP address results: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
            }
            return ret;
        }

        /// <summary>
        /// Turns an AccuWeather icon number into the icon name for the selected icon set. With
        /// WeatherIconSet 7 the number is returned as text, whatever its value. Otherwise it is
        /// looked up in accu2msn, whose position equals the AccuWeather number, and any value
        /// outside 0 to 44 gives "na"; for example, -1 or 45 gives "na".
        /// </summary>
        string mapAccuWeatherIcons (int idx)
        {
            if (WCMain.wcSettings.WeatherIconSet == 7)
            {
                // Climacons.
                return idx.ToString();
            }
            // AccuWeather icons.
            //                          na 1   2   3   4   5   6   7   8   9  10  11  12  13  14  15  16  17  18  19  20  21  22  23  24  25  26  27  28  29  30  31  32  33  34  35  36  37  38  39  40  41  42  43  44
            string[] accu2msn = { "na", "32", "34", "30", "30", "19", "28", "26", "26", "na", "na", "20", "11", "39", "39", "38", "37", "37", "40", "13", "41", "41", "16", "41", "18", "18", "18", "na", "na", "5", "36", "18", "24", "31", "33", "29", "27", "21", "27", "45", "45", "47", "47", "46", "46" };
            // This is the fallback for out-of-range input; the table also holds "na" at some
            // positions, such as index 0.
            string cIcon = "na";
            if (idx >= 0 && idx <= 44)
            {
                cIcon = accu2msn[idx];
            }
            return cIcon;
        }

        /// <summary>
        /// Converts a 16-point compass abbreviation into degrees as text, using two parallel arrays
        /// in 22.5° steps. Array.IndexOf is exact and case-sensitive: "SW" is index 10 and gives
        /// "225", while "sw" is not found and gives "0.0". float.ToString uses the current culture,
        /// so 22.5 shows as "22,5" where the comma is the decimal separator.
        /// </summary>
        string cardinalToDegrees (string heading)
        {
            string[] cardinalDirections = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };
            float[] degrees = { 0.0f, 22.5f, 45.0f, 67.5f, 90.0f, 112.5f, 135.0f, 157.5f, 180.0f, 202.5f, 225.0f, 247.5f, 270.0f, 292.5f, 315.0f, 337.5f };
            int cardinalIndex = Array.IndexOf(cardinalDirections, heading);
            // IndexOf returns -1 for a heading that is not found; 15 is the last index of both
            // arrays.
            if (cardinalIndex >= 0 && cardinalIndex <= 15)
            {
                return degrees[cardinalIndex].ToString();
            }
            return "0.0";
        }

        /// <summary>
        /// Fills the base handler's fields for one location. In each mode the downloads run before
        /// the try block; the mapping runs inside it, and its finally block clears
        /// FlushWeatherCache, so a forced refresh lasts one call. DataParsed starts false and
        /// becomes true only when the mapping completes; in the API-key mode that also requires a
        /// parsed forecast.
        /// </summary>
        public override void DownloadWeather (string weatherId, string worldclockId, int numDays, bool useMetric)
        {

            this.UseMetric = useMetric;
            this.DataParsed = false;
            string cc_weatherId = null;
            string cc_worldclockId = null;

            // cc_weatherId goes into the request URLs, and cc_worldclockId goes to the
            // Get...CacheFilename methods. With no worldclockId, both take weatherId. With a
            // worldclockId but no weatherId, the URL id is null and the cache key is worldclockId.
            // With both, weatherId is used for both. callingFromCityInfo is true whenever
            // worldclockId is non-empty.
            if (string.IsNullOrEmpty(worldclockId))
            {
                cc_weatherId = weatherId;
                cc_worldclockId = weatherId;
                callingFromCityInfo = false;
            }
            else
            {
                if (string.IsNullOrEmpty(weatherId))
                {
                    cc_weatherId = null;
                    cc_worldclockId = worldclockId;
                }
                else
                {
                    cc_weatherId = weatherId;
                    cc_worldclockId = weatherId;
                }
                callingFromCityInfo = true;
            }

            if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherF)
            {
                // metric=1 or 0 follows useMetric, and both URLs use the same cityid.
                string URL_cc = "https://forecastfox3.accuweather.com/adcbin/forecastfox3/current-conditions.asp?location=cityid:" + cc_weatherId + "&metric=" + ((useMetric) ? "1" : "0");
                string URL_fc = "https://forecastfox3.accuweather.com/adcbin/forecastfox3/forecast-data.asp?location=cityid:" + cc_weatherId + "&metric=" + ((useMetric) ? "1" : "0");
                // Current conditions pass ignoreErrors false. The forecast passes true, which in
                // downloadFCXmlF silences only its exception balloon.
                var ccdetailsClass = downloadCCXmlF(URL_cc, GetCCCacheFilename(cc_worldclockId), false);
                var fcDataXml = downloadFCXmlF(URL_fc, GetFCCacheFilename(cc_worldclockId), true);

                try
                {
                    // The forecast last-update time is also taken from the current observation
                    // time.
                    if (ccdetailsClass != null && ccdetailsClass.root != null)
                    {
                        SetSource("AccuWeather");
                        SetSourceLink("https://www.accuweather.com");
                        SetCCLastUpdate(ccdetailsClass.root.current.observationtime);
                        SetFCLastUpdate(ccdetailsClass.root.current.observationtime);
                        SetCCObservationStation("N/A");
                        // Without a worldclockId the location info comes from the weather city
                        // configured in settings; otherwise it comes from the WCMain.wcDatabase
                        // location getters.
                        if (string.IsNullOrEmpty(worldclockId))
                        {
                            SetLICityName(WCMain.wcSettings.WeatherCityName);
                            SetLITimezone("");
                            // "0.######" prints up to six decimals and drops trailing zeros: 12.5
                            // gives "12.5", 2.0 gives "2", and 1.23456789 gives "1.234568".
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
                        // References
                        WCAccuWeatherFirefoxCCXmlClass.adc_database w = ccdetailsClass.root;
                        // The temperature unit gets a degree sign in front; the other unit texts
                        // are lowercased. A missing unit element makes ToLower throw, which ends
                        // in the catch below with DataParsed still false.
                        SetUT("°" + w.units.temp);
                        SetUS(w.units.speed.ToLower());
                        SetUD(w.units.dist.ToLower());
                        SetUP(w.units.pres.ToLower());
                        SetUR(w.units.prec.ToLower());

                        // Current Conditions
                        SetCCTemperature((w.current.temperature).ToString());
                        SetCCFeelsLike((w.current.realfeel).ToString());
                        SetCCWindSpeed((w.current.windspeed).ToString());
                        SetCCWindGust((w.current.windgusts).ToString());
                        SetCCVisibility((w.current.visibility).ToString());
                        SetCCPressure((w.current.pressure.Value).ToString());
                        SetCCPressureState(w.current.pressure.state); // Falling, Rising or Steady
                        SetCCUVIndex((w.current.uvindex.index).ToString());
                        SetCCUVIndexText(w.current.uvindex.Value); // Low, High, etc.
                        // The current precipitation value is also set as day 0's daytime POP; when
                        // a forecast is present, the loop below calls SetFCPOPDay for day 0 again
                        // afterwards.
                        SetCCPOP((w.current.precip));
                        SetFCPOPDay((w.current.precip), 0);
                        SetCCHumidity((w.current.humidity.ToString()));
                        SetCCConditions(w.current.weathertext);
                        SetCCIcon(mapAccuWeatherIcons(w.current.weathericon));
                        SetCCWindHeadingC(w.current.winddirection);
                        // Degrees are derived from the same compass text through
                        // cardinalToDegrees, so an unknown heading gives "0.0".
                        SetCCWindHeadingD(cardinalToDegrees(w.current.winddirection), false);
                    }

                    if (fcDataXml != null && fcDataXml.root != null)
                    {
                        int d = 0;
                        // At most ten days are mapped: the loop breaks when d reaches 10, and
                        // ForecastDayCount gets the number actually filled. A 12-day reply leaves
                        // d at 10, and a 5-day reply leaves it at 5.
                        for (d = 0; d < fcDataXml.root.forecast.day.Length; d++)
                        {
                            if (d > 9) break;
                            WCAccuWeatherFirefoxFCXmlClass.adc_databaseForecastDay day = fcDataXml.root.forecast.day[d];
                            if (d == 0)
                            {
                                // Day 0's sunrise and sunset also fill the location-info fields.
                                SetLISunrise(day.sunrise);
                                SetLISunset(day.sunset);
                            }

                            SetFCDOW(day.dayName, d);
                            SetFCDate(day.obsDate, d);
                            SetFCTempMax((day.daytime.hightemperature).ToString(), d);
                            SetFCTempMin((day.daytime.lowtemperature).ToString(), d);
                            SetFCFeelsLikeMax((day.daytime.realFeelHigh).ToString(), d);
                            SetFCFeelsLikeMin((day.daytime.realFeelLow).ToString(), d);
                            SetFCSunrise(day.sunrise, d);
                            SetFCSunset(day.sunset, d);
                            // Values for Day
                            SetFCIconDay(mapAccuWeatherIcons(day.daytime.weathericon), d);
                            SetFCConditionsDay(day.daytime.longText, d);
                            SetFCWindSpeedDay((day.daytime.windSpeed).ToString(), d);
                            SetFCWindGustDay((day.daytime.windGust).ToString(), d);
                            // This reply gives a numeric wind direction and its text separately,
                            // so forecast days need no cardinalToDegrees conversion.
                            SetFCWindHeadingDDay(day.daytime.windDirection.ToString(), false, d);
                            SetFCWindHeadingHDay(day.daytime.windDirectionText, d);
                            SetFCPOPDay((day.daytime.rain).ToString(), d);
                            // No humidity is read for forecast half-days, so the field is set to
                            // an empty string.
                            SetFCHumidityDay("", d);
                            // Values for Night
                            SetFCIconNight(mapAccuWeatherIcons(day.nighttime.weathericon), d);
                            SetFCConditionsNight(day.nighttime.longText, d);
                            SetFCWindSpeedNight((day.nighttime.windSpeed).ToString(), d);
                            SetFCWindGustNight((day.nighttime.windGust).ToString(), d);
                            SetFCWindHeadingDNight(day.nighttime.windDirection.ToString(), false, d);
                            SetFCWindHeadingHNight(day.nighttime.windDirectionText, d);
                            SetFCPOPNight((day.nighttime.rain).ToString(), d);
                            SetFCHumidityNight("", d);
                        }
                        ForecastDayCount = d;
                    }
                    else
                    {
                        // Without a forecast, seven placeholder days are written with dashes as
                        // the day name and empty values everywhere else, and ForecastDayCount
                        // becomes 7.
                        int d;
                        for (d = 0; d < 7; d++)
                        {
                            if (d > 9) break;
                            if (d == 0)
                            {
                                SetLISunrise(string.Empty);
                                SetLISunset(string.Empty);
                            }
                            SetFCDOW("----------", d);
                            SetFCDate(string.Empty, d);
                            SetFCTempMax(string.Empty, d);
                            SetFCTempMin(string.Empty, d);
                            SetFCFeelsLikeMax(string.Empty, d);
                            SetFCFeelsLikeMin(string.Empty, d);
                            SetFCSunrise(string.Empty, d);
                            SetFCSunset(string.Empty, d);
                            // Values for Day
                            SetFCIconDay(string.Empty, d);
                            SetFCConditionsDay(string.Empty, d);
                            SetFCWindSpeedDay(string.Empty, d);
                            SetFCWindGustDay(string.Empty, d);
                            SetFCWindHeadingDDay(string.Empty, false, d);
                            SetFCWindHeadingHDay(string.Empty, d);
                            SetFCPOPDay(string.Empty, d);
                            SetFCHumidityDay(string.Empty, d);
                            // Values for Night
                            SetFCIconNight(string.Empty, d);
                            SetFCConditionsNight(string.Empty, d);
                            SetFCWindSpeedNight(string.Empty, d);
                            SetFCWindGustNight(string.Empty, d);
                            SetFCWindHeadingDNight(string.Empty, false, d);
                            SetFCWindHeadingHNight(string.Empty, d);
                            SetFCPOPNight(string.Empty, d);
                            SetFCHumidityNight(string.Empty, d);
                        }
                        ForecastDayCount = d;
                    }
                    // Reached only if no mapping step threw; an exception leaves DataParsed false,
                    // as it was set at the start of this call.
                    DataParsed = true;
                }
                catch (Exception ex)
                {
                    // Mapping errors share errorReported with the download helpers, so this
                    // balloon is skipped if a download has already reported an error.
                    if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                    {
                        WH.ShowBalloonMessage("WorldClock.Net", "Error getting location weather results: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                        errorReported = true;
                    }
                }
                finally
                {
                    // Make sure we clear FlushWeatherCache if it was set
                    FlushWeatherCache = false;
                }
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherS)
            {
                // One request serves this mode: the weather-data reply holds both current
                // conditions and forecast days, so the single file from GetCCCacheFilename caches
                // both.
                string URL_cc = "https://samsungmobile.accu-weather.com/widget/samsungmobile/weather-data.asp?location=cityid:" + cc_weatherId + "&metric=" + ((useMetric) ? "1" : "0");
                var ccdetailsClass = downloadXmlS(URL_cc, GetCCCacheFilename(cc_worldclockId));

                try
                {
                    if (ccdetailsClass.root != null)
                    {
                        SetSource("AccuWeather");
                        SetSourceLink("https://www.accuweather.com");
                        // As in the AccuWeatherF mode, both last-update fields take the current
                        // observation time.
                        SetCCLastUpdate(ccdetailsClass.root.currentconditions.observationtime);
                        SetFCLastUpdate(ccdetailsClass.root.currentconditions.observationtime);
                        SetCCObservationStation("N/A");
                        if (string.IsNullOrEmpty(worldclockId))
                        {
                            SetLICityName(WCMain.wcSettings.WeatherCityName);
                            SetLITimezone("");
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
                        // References
                        WCAccuWeatherSamsungXmlClass.adc_database w = ccdetailsClass.root;
                        SetUT("°" + w.units.temp);
                        SetUS(w.units.speed.ToLower());
                        SetUD(w.units.dist.ToLower());
                        SetUP(w.units.pres.ToLower());
                        SetUR(w.units.prec.ToLower());

                        // Current Conditions
                        SetCCTemperature((w.currentconditions.temperature).ToString());
                        SetCCFeelsLike((w.currentconditions.realfeel).ToString());
                        SetCCWindSpeed((w.currentconditions.windspeed).ToString());
                        SetCCWindGust((w.currentconditions.windgusts).ToString());
                        SetCCVisibility((w.currentconditions.visibility).ToString());
                        SetCCPressure((w.currentconditions.pressure.Value).ToString());
                        SetCCPressureState(w.currentconditions.pressure.state);  // Falling, Rising or Steady
                        SetCCUVIndex((w.currentconditions.uvindex.index).ToString());
                        SetCCUVIndexText(w.currentconditions.uvindex.Value);  // Low, High, etc.
                        // Any percent sign is removed from the humidity text, so "65%" is stored
                        // as "65".
                        SetCCHumidity((w.currentconditions.humidity.ToString().Replace("%", "")));
                        SetCCConditions(w.currentconditions.weathertext);
                        SetCCIcon(mapAccuWeatherIcons(w.currentconditions.weathericon));
                        SetCCWindHeadingC(w.currentconditions.winddirection);
                        SetCCWindHeadingD(cardinalToDegrees(w.currentconditions.winddirection), false);
                    }

                    // Forecast data
                    {
                        // Forecast days come from the same reply as the current conditions, with
                        // the same ten-day cap and ForecastDayCount rule as the AccuWeatherF mode.
                        int d = 0;
                        for (d = 0; d < ccdetailsClass.root.forecast.day.Length; d++)
                        {
                            if (d > 9) break;
                            WCAccuWeatherSamsungXmlClass.adc_databaseForecastDay day = ccdetailsClass.root.forecast.day[d];
                            if (d == 0)
                            {
                                SetLISunrise(day.sunrise);
                                SetLISunset(day.sunset);
                            }

                            // daycode is stored as the day-of-week text exactly as received.
                            SetFCDOW(day.daycode, d);
                            SetFCDate(day.obsdate, d);
                            SetFCTempMax((day.daytime.hightemperature).ToString(), d);
                            SetFCTempMin((day.daytime.lowtemperature).ToString(), d);
                            SetFCFeelsLikeMax((day.daytime.realfeelhigh).ToString(), d);
                            SetFCFeelsLikeMin((day.daytime.realfeellow).ToString(), d);
                            SetFCSunrise(day.sunrise, d);
                            SetFCSunset(day.sunset, d);
                            // Values for Day
                            SetFCIconDay(mapAccuWeatherIcons(day.daytime.weathericon), d);
                            SetFCConditionsDay(day.daytime.txtlong, d);
                            SetFCWindSpeedDay((day.daytime.windspeed).ToString(), d);
                            SetFCWindGustDay((day.daytime.windgust).ToString(), d);
                            // This reply gives wind direction only as compass text, so the degrees
                            // come from cardinalToDegrees and the text itself is stored as the
                            // heading.
                            SetFCWindHeadingDDay(cardinalToDegrees(day.daytime.winddirection), false, d);
                            SetFCWindHeadingHDay(day.daytime.winddirection, d);
                            // precipamount, an amount rather than a probability, is passed to the
                            // POP setters for both halves of the day.
                            SetFCPOPDay((day.daytime.precipamount).ToString(), d);
                            SetFCHumidityDay("", d);
                            // Values for Night
                            SetFCIconNight(mapAccuWeatherIcons(day.nighttime.weathericon), d);
                            SetFCConditionsNight(day.nighttime.txtlong, d);
                            SetFCWindSpeedNight((day.nighttime.windspeed).ToString(), d);
                            SetFCWindGustNight((day.nighttime.windgust).ToString(), d);
                            SetFCWindHeadingDNight(cardinalToDegrees(day.nighttime.winddirection), false, d);
                            SetFCWindHeadingHNight(day.nighttime.winddirection, d);
                            SetFCPOPNight((day.nighttime.precipamount).ToString(), d);
                            SetFCHumidityNight("", d);
                        }
                        ForecastDayCount = d;
                    }
                    DataParsed = true;
                }
                catch (Exception ex)
                {
                    if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                    {
                        WH.ShowBalloonMessage("WorldClock.Net", "Error getting location weather results: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                        errorReported = true;
                    }
                }
                finally
                {
                    // Make sure we clear FlushWeatherCache if it was set
                    FlushWeatherCache = false;
                }
            }
            else
            {
                // This mode makes three requests: current conditions, a 10-day daily forecast and
                // alerts. Only the forecast URL carries the metric flag; current conditions hold
                // both Metric and Imperial values, and the choice is made during mapping.
                string URL_cc = "https://api.accuweather.com/currentconditions/v1/" + cc_weatherId + ".json?language=en&details=true&apikey=" + WCMain.wcSettings.WeatherAPIKey;
                string URL_fc = "https://api.accuweather.com/forecasts/v1/daily/10day/" + cc_weatherId + ".json?language=en&details=true&metric=" + ((useMetric) ? "true" : "false") + "&apikey=" + WCMain.wcSettings.WeatherAPIKey;
                string URL_al = "https://api.accuweather.com/alerts/v1/" + cc_weatherId + "?apikey=" + WCMain.wcSettings.WeatherAPIKey + "&details=true&language=en-us";
                var ccdetailsClass = downloadCCJson(URL_cc, GetCCCacheFilename(cc_worldclockId));
                var fcDataJson = downloadFCJson(URL_fc, GetFCCacheFilename(cc_worldclockId));
                // Kept in a local because the popup logic below also derives the per-alert copy
                // name from this path.
                string cacheFileName = GetALCacheFilename(cc_worldclockId);
                var alDataJson = downloadALJson(URL_al, cacheFileName);
                // Reset on every call, so WeatherAlert is true only when the current alert list
                // passes the time checks below.
                WeatherAlert = false;
                if (alDataJson != null && alDataJson.Root[0].Area?.Length > 0)
                {
                    // Only the first area of the first alert decides whether any alert is active;
                    // a first alert without areas counts as none.
                    if (alDataJson.Root[0].Area[0].StartTime < DateTime.Now)
                    {
                        // An EndTime equal to DateTime.MinValue, the default when the reply has no
                        // end time, is treated as open-ended. Otherwise the alert counts while the
                        // local time is on or before EndTime.
                        if (alDataJson.Root[0].Area[0].EndTime == DateTime.MinValue || alDataJson.Root[0].Area[0].EndTime >= DateTime.Now)
                        {
                            // City-info requests still get the popup below, but they leave
                            // WeatherAlert and WeatherAlertLink untouched.
                            if (!callingFromCityInfo)
                            {
                                WeatherAlert = true;
                                WeatherAlertLink = alDataJson.Root[0].Link;
                            }

                            // Only pop up the window if the cache version doesn't match the one we already have.
                            string fn = Path.ChangeExtension(cacheFileName, $"{alDataJson.Root[0].AlertID}.json");
                            // The copy marks an alert ID as already shown. It is created just
                            // before the popup, so each alert pops up once, until downloadALJson
                            // deletes the copy because the cached alert changed.
                            if (!File.Exists(fn))
                            {
                                // Save a copy.
                                File.Copy(cacheFileName, fn);
                                string msg = string.Empty;
                                // The message covers every alert and every area, not only the
                                // first area checked above.
                                for (int i = 0; i < alDataJson.Root.Count(); i++)
                                {
                                    msg += "WEATHER ALERT: " + alDataJson.Root[i].Description.English + Environment.NewLine + Environment.NewLine;
                                    for (int j = 0; j < alDataJson.Root[i].Area.Count(); j++)
                                    {
                                        var t = alDataJson.Root[i].Area[j].Text;
                                        // Area text marked fr-CA, compared ignoring case, goes
                                        // through WCTranslatorClass.GoogleTranslate; text in any
                                        // other language is shown as given.
                                        if (alDataJson.Root[i].Area[j].LanguageCode != null)
                                        {
                                            if (alDataJson.Root[i].Area[j].LanguageCode.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                t = WCTranslatorClass.GoogleTranslate(alDataJson.Root[i].Area[j].Text);
                                            }
                                        }
                                        // Each area block lists the name, the start and end as
                                        // "ddd, dd MMM yyy" plus "HH:mm" (24-hour whatever
                                        // Use24HourTime says), then the summary and the text.
                                        msg += "Alert Area: " + alDataJson.Root[i].Area[j].Name + Environment.NewLine +
                                        "Alert Start Time: " + alDataJson.Root[i].Area[j].StartTime.ToString("ddd, dd MMM yyy") + " at " + alDataJson.Root[i].Area[j].StartTime.ToString("HH:mm") + Environment.NewLine +
                                        "Alert End Time: " + alDataJson.Root[i].Area[j].EndTime.ToString("ddd, dd MMM yyy") + " at " + alDataJson.Root[i].Area[j].EndTime.ToString("HH:mm") + Environment.NewLine +
                                        Environment.NewLine +
                                        alDataJson.Root[i].Area[j].Summary + Environment.NewLine + Environment.NewLine + t;

                                        // A line of dashes goes only between areas, not after the
                                        // last one; alerts are separated the same way by a line of
                                        // equals signs.
                                        if (j + 1 < (alDataJson.Root[i].Area.Count()))
                                        {
                                            msg += Environment.NewLine + "----------------------------------------" + Environment.NewLine + Environment.NewLine;
                                        }
                                    }
                                    if (i + 1 < (alDataJson.Root.Count()))
                                    {
                                        msg += Environment.NewLine + "========================================" + Environment.NewLine + Environment.NewLine;
                                    }
                                }

                                // The popup is centered on screen and beeps, and WeatherAlertLink
                                // is attached through Uri when it is not empty.
                                WCMessageBox mb = new WCMessageBox(600);
                                mb.startPosition = FormStartPosition.CenterScreen;
                                mb.SoundBeep = true;
                                if (!string.IsNullOrEmpty(WeatherAlertLink))
                                    mb.Uri = WeatherAlertLink;
                                mb.Show(msg, "WorldClock.Net Weather Alert", WCMessageBox.Buttons.Close, WCMessageBox.Icons.Warning, false);
                            }
                        }
                    }
                }

                try
                {
                    // Follows Use24HourTime: 14:05 shows as "14:05" with "H:mm" and as "2:05 PM"
                    // with "h:mm tt" in an English culture.
                    string timeformat = (WCMain.wcSettings.Use24HourTime) ? "H:mm" : "h:mm tt";
                    if (ccdetailsClass != null)
                    {
                        SetSource("AccuWeather");
                        SetSourceLink("https://www.accuweather.com");
                        // Both last-update fields use the observation time: full month name,
                        // two-digit day, four-digit year, two spaces, then the time in timeformat.
                        SetCCLastUpdate(ccdetailsClass.Root.LocalObservationDateTime.ToString("MMMM dd, yyyy  " + timeformat));
                        SetFCLastUpdate(ccdetailsClass.Root.LocalObservationDateTime.ToString("MMMM dd, yyyy  " + timeformat));
                        SetCCObservationStation("N/A");
                        if (string.IsNullOrEmpty(worldclockId))
                        {
                            SetLICityName(WCMain.wcSettings.WeatherCityName);
                            SetLITimezone("");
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
                        // References
                        WCAccuWeatherCCJsonClass.CurrentConditionClass cc = ccdetailsClass.Root;

                        SetCCConditions(cc.WeatherText);
                        // Current conditions use WeatherIcon, headline and daily forecast uses Icon.
                        SetCCIcon(mapAccuWeatherIcons(cc.WeatherIcon));
                        SetCCHumidity(cc.RelativeHumidity.ToString());
                        SetCCUVIndex(cc.UVIndex.ToString());
                        SetCCUVIndexText(cc.UVIndexText);
                        SetCCPressureState(cc.PressureTendency.LocalizedText);
                        // This reply has both a localized compass text and numeric degrees, so no
                        // cardinalToDegrees conversion is used here.
                        SetCCWindHeadingC(cc.Wind.Direction.Localized.ToString());
                        SetCCWindHeadingD(cc.Wind.Direction.Degrees.ToString(), false);
                        SetCCPressureState(cc.PressureTendency.LocalizedText);
                        // useMetric picks the Metric or Imperial half of every measured value; the
                        // unit texts come from the reply, with a degree sign in front of the
                        // temperature unit.
                        if (useMetric)
                        {
                            SetUT("°" + cc.Temperature.Metric.Unit);
                            SetUS(cc.Wind.Speed.Metric.Unit);
                            SetUD(cc.Visibility.Metric.Unit);
                            SetUP(cc.Pressure.Metric.Unit);
                            SetUR(cc.Precip1hr.Metric.Unit);
                            // Temperatures, wind, gusts and pressure are rounded to whole numbers
                            // with Math.Round, which rounds halves to even: 12.5 gives 12, 13.5
                            // gives 14. Dewpoint and visibility are passed unrounded.
                            SetCCTemperature(Math.Round(cc.Temperature.Metric.Value, 0).ToString());
                            SetCCFeelsLike(Math.Round(cc.RealFeelTemperature.Metric.Value, 0).ToString());
                            SetCCFeelsLikeText(cc.RealFeelTemperature.Metric.Phrase);
                            SetCCDewpoint((cc.DewPoint.Metric.Value).ToString());
                            SetCCWindSpeed((Math.Round(cc.Wind.Speed.Metric.Value, 0).ToString()));
                            SetCCWindGust((Math.Round(cc.WindGust.Speed.Metric.Value, 0).ToString()));
                            SetCCVisibility((cc.Visibility.Metric.Value).ToString());
                            SetCCPressure((Math.Round(cc.Pressure.Metric.Value, 0).ToString()));
                            // SetUR is called a second time here, with the PrecipitationSummary
                            // unit, after the Precip1hr unit above.
                            SetUR(cc.PrecipitationSummary.Precipitation.Metric.Unit.ToString());
                            // The summary's precipitation amount feeds both the current POP and
                            // day 0's daytime POP; the forecast loop later calls SetFCPOPDay for
                            // day 0 with the probability.
                            SetCCPOP((Math.Round(cc.PrecipitationSummary.Precipitation.Metric.Value, 0).ToString()));
                            SetFCPOPDay((Math.Round(cc.PrecipitationSummary.Precipitation.Metric.Value, 0).ToString()), 0);
                        }
                        else
                        {
                            // Imperial counterpart of the block above, with the same rounding and
                            // the same second SetUR call.
                            SetUT("°" + cc.Temperature.Imperial.Unit);
                            SetUS(cc.Wind.Speed.Imperial.Unit);
                            SetUD(cc.Visibility.Imperial.Unit);
                            SetUP(cc.Pressure.Imperial.Unit);
                            SetUR(cc.Precip1hr.Imperial.Unit);
                            SetCCTemperature(Math.Round(cc.Temperature.Imperial.Value, 0).ToString());
                            SetCCFeelsLike(Math.Round(cc.RealFeelTemperature.Imperial.Value, 0).ToString());
                            SetCCFeelsLikeText(cc.RealFeelTemperature.Imperial.Phrase);
                            SetCCDewpoint((cc.DewPoint.Imperial.Value).ToString());
                            SetCCWindSpeed((Math.Round(cc.Wind.Speed.Imperial.Value, 0).ToString()));
                            SetCCWindGust((Math.Round(cc.WindGust.Speed.Imperial.Value, 0).ToString()));
                            SetCCVisibility((cc.Visibility.Imperial.Value).ToString());
                            SetCCPressure((Math.Round(cc.Pressure.Imperial.Value, 0).ToString()));
                            SetUR(cc.PrecipitationSummary.Precipitation.Imperial.Unit.ToString());
                            SetCCPOP((Math.Round(cc.PrecipitationSummary.Precipitation.Imperial.Value, 0).ToString()));
                            SetFCPOPDay((Math.Round(cc.PrecipitationSummary.Precipitation.Imperial.Value, 0).ToString()), 0);
                        }
                    }

                    // DataParsed is set only inside this block, so in this mode a missing forecast
                    // leaves it false even when current conditions were mapped.
                    if (fcDataJson != null)
                    {
                        // The forecast headline and its severity are stored before the daily loop.
                        SetFCHeadline(fcDataJson.Headline.Text);
                        SetFCHeadlineSeverity(fcDataJson.Headline.Severity);
                        int d = 0;
                        for (d = 0; d < fcDataJson.DailyForecasts.Length; d++)
                        {
                            if (d > 9) break;
                            WCAccuWeatherFCJsonClass.DailyforecastClass day = fcDataJson.DailyForecasts[d];
                            if (d == 0)
                            {
                                // Sunrise and sunset use the same timeformat as the update time.
                                SetLISunrise(day.Sun.Rise.ToString(timeformat));
                                SetLISunset(day.Sun.Set.ToString(timeformat));
                            }

                            // The day name is the English DayOfWeek enum name, such as "Monday";
                            // the date uses "MMM dd", a three-letter month and a two-digit day.
                            SetFCDOW(day.Date.DayOfWeek.ToString(), d);
                            SetFCDate(day.Date.Date.ToString("MMM dd"), d);
                            // Forecast values already come in the unit chosen by the metric query
                            // parameter, so only .Value is read and rounded.
                            SetFCTempMax((Math.Round(day.Temperature.Maximum.Value, 0)).ToString(), d);
                            SetFCTempMin((Math.Round(day.Temperature.Minimum.Value, 0)).ToString(), d);
                            SetFCFeelsLikeMax((Math.Round(day.RealFeelTemperature.Maximum.Value, 0)).ToString(), d);
                            SetFCFeelsLikeMaxText(day.RealFeelTemperature.Maximum.Phrase, d);
                            SetFCFeelsLikeMin((Math.Round(day.RealFeelTemperature.Minimum.Value, 0)).ToString(), d);
                            SetFCFeelsLikeMinText(day.RealFeelTemperature.Minimum.Phrase, d);
                            SetFCSunrise(day.Sun.Rise.ToString(timeformat), d);
                            SetFCSunset(day.Sun.Set.ToString(timeformat), d);
                            // Values for Day
                            // Forecast Data uses Icon, Current Conditions uses WeatherIcon.
                            SetFCIconDay(mapAccuWeatherIcons(day.Day.Icon), d);
                            // Forecast uses IconPhrase, current conditions uses WeatherText.
                            SetFCConditionsDay(day.Day.IconPhrase, d);
                            SetFCWindSpeedDay((Math.Round(day.Day.Wind.Speed.Value, 0)).ToString(), d);
                            SetFCWindGustDay((Math.Round(day.Day.WindGust.Speed.Value, 0)).ToString(), d);
                            // The wind heading is stored as numeric Degrees and as the English
                            // compass text.
                            SetFCWindHeadingDDay(day.Day.Wind.Direction.Degrees.ToString(), false, d);
                            SetFCWindHeadingHDay(day.Day.Wind.Direction.English, d);
                            // POP here is PrecipitationProbability, a different quantity from the
                            // precipitation amount set for day 0 earlier.
                            SetFCPOPDay((day.Day.PrecipitationProbability).ToString(), d);
                            SetFCHumidityDay("", d);
                            // Values for Night
                            SetFCIconNight(mapAccuWeatherIcons(day.Night.Icon), d);
                            SetFCConditionsNight(day.Night.IconPhrase, d);
                            SetFCWindSpeedNight((Math.Round(day.Night.Wind.Speed.Value, 0)).ToString(), d);
                            SetFCWindGustNight((Math.Round(day.Night.WindGust.Speed.Value, 0)).ToString(), d);
                            SetFCWindHeadingDNight(day.Night.Wind.Direction.Degrees.ToString(), false, d);
                            SetFCWindHeadingHNight(day.Night.Wind.Direction.English, d);
                            SetFCPOPNight((day.Night.PrecipitationProbability).ToString(), d);
                            SetFCHumidityNight("", d);
                        }
                        // Same ten-day cap as the other modes; ForecastDayCount records how many
                        // of the returned days were mapped.
                        ForecastDayCount = d;
                        DataParsed = true;
                    }
                }
                catch (Exception ex)
                {
                    // Mapping errors here share errorReported with the download helpers and
                    // require the WeatherPopupUpdateErrorAlert setting.
                    if (WCMain.wcSettings.WeatherPopupUpdateErrorAlert && !errorReported)
                    {
                        WH.ShowBalloonMessage("WorldClock.Net", "Error getting location weather results: " + ex.Message, ToolTipIcon.Error, 5000, false, true);
                        errorReported = true;
                    }
                }
                finally
                {
                    // Make sure we clear FlushWeatherCache if it was set
                    FlushWeatherCache = false;
                }
            }
        }
    }
}
