/*
 * Drives the internet parts of the Preferences dialog: geocoding, the hidden weather-provider
 * switch, weather units, the proxy and the test email. Handler calls private WCPrefs event
 * handlers by name with the form as the sender. Tests that change the weather provider or units
 * run inside KeepingWeatherSettings, which snapshots the stored settings first and afterwards
 * restores the registry, the in-memory settings and a handler made for the saved provider, whether
 * or not the job threw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static WorldClock.Tests.FormHelpers;

namespace WorldClock.Tests
{
    // The Preferences' internet settings and services, through the HTTPS and SMTP stand-ins (stubs/standin/run).
    public class PrefsInternetTests
    {
        /// <summary>
        /// Looks the handler up as a non-public instance method taking (sender, e); a misspelt name
        /// makes GetMethod return null and the call fail, and any exception the handler throws
        /// arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static void Handler(Form form, string name, EventArgs e = null)
        {
            typeof(WCPrefs).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        // Runs a job that changes the stored weather settings and handler, then puts them back
        private static void KeepingWeatherSettings(Action job)
        {
            WCSettings saved = new WCSettings();
            try
            {
                job();
            }
            finally
            {
                saved.SaveRegistrySettingsAll();
                WCMain.wcSettings = saved;
                // The handler is rebuilt as well as the settings, since a test may have left a
                // handler for another provider in WCMain.wcWeatherHandler.
                WCMain.wcWeatherHandler = WCMain.CreateWeatherHandler(saved.WeatherAPI);
            }
        }

        /// <summary>
        /// The same flow runs once for each geocoding service, each of which returns the two
        /// Londons in the same order.
        /// </summary>
        [Theory]
        [InlineData(WCSettings.WCGeocodeAPI.Mapbox)]
        [InlineData(WCSettings.WCGeocodeAPI.Google)]
        public void GeocodingListsTheMatchesAndThePickFillsLatitudeAndLongitude(WCSettings.WCGeocodeAPI api)
        {
            using (WCPrefs prefs = OpenPrefs())
            {
                WCMain.wcSettings.GeocodeAPI = api;
                WCMain.wcSettings.GeocodeAPIKey = "test-key";
                Field<TextBox>(prefs, "tbGeoCodeAddress").Text = "London";
                // An empty list of closed message boxes means the search reported no error.
                Assert.Empty(ClosingMessageBoxes(() => Handler(prefs, "btnGeocode_Click")));

                // Two Londons: the first fills the boxes, picking the other one moves them
                ListBox results = Field<ListBox>(prefs, "lbGeocodeResults");
                Assert.Equal(new[] { "London, Ontario, Canada", "London, England, United Kingdom" },
                    results.Items.Cast<GeoCodeItem>().Select(g => g.FormattedAddress));
                // The first match, London in Ontario, fills the boxes right after the search.
                Assert.Equal("42.98339", Field<TextBox>(prefs, "tbLatitude").Text);

                results.SelectedIndex = 1;
                Assert.Equal("51.50853", Field<TextBox>(prefs, "tbLatitude").Text);
                Assert.Equal("-0.12574", Field<TextBox>(prefs, "tbLongitude").Text);
                Assert.Equal("London, England, United Kingdom", Field<TextBox>(prefs, "tbGeoCodeAddress").Text);

                // Without a key the geocoder refuses and the boxes keep the pick
                WCMain.wcSettings.GeocodeAPIKey = "";
                Assert.Single(ClosingMessageBoxes(() => Handler(prefs, "btnGeocode_Click")));
                Assert.Equal("51.50853", Field<TextBox>(prefs, "tbLatitude").Text);
            }
        }

        [Fact]
        public void HiddenProviderSwitchMakesTheChosenHandlerAndKeepsProviderKeyAndUnits()
        {
            KeepingWeatherSettings(() =>
            {
                // The Weather Channel with Imperial units before the switch
                new WCSettings { WeatherAPI = WCSettings.WCWeatherAPI.TheWeatherChannel, WeatherUnits = 0 }.SaveRegistrySettingsAll();
                WCMain.wcSettings = new WCSettings();
                using (WCPrefs prefs = OpenPrefs())
                {
                    // The double-click on the bottom panel is what makes the provider combo
                    // visible.
                    Handler(prefs, "panBottom_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
                    ComboBox provider = Field<ComboBox>(prefs, "cbWeatherProvider");
                    Assert.True(provider.Visible);

                    // The combo's index is taken as the enum value, so this relies on the items
                    // being listed in enum order.
                    provider.SelectedIndex = (int)WCSettings.WCWeatherAPI.TomorrowIo;
                    Field<TextBox>(prefs, "tbWKey").Text = "0123456789abcdef0123456789abcdef";
                    // The refresh handler builds the new weather handler and saves the provider
                    // and key, which the registry read below checks.
                    Handler(prefs, "btnRefreshWeatherProvider_Click");

                    Assert.IsType<WCWeatherHandlerTomorrowIo>(WCMain.wcWeatherHandler);
                    WCSettings stored = new WCSettings();
                    Assert.Equal(WCSettings.WCWeatherAPI.TomorrowIo, stored.WeatherAPI);
                    Assert.Equal("0123456789abcdef0123456789abcdef", stored.WeatherAPIKey);
                    // OK saves the Weather tab's key box: it holds the new key
                    Assert.Equal("0123456789abcdef0123456789abcdef", Field<TextBox>(prefs, "tbWeatherAPIKey").Text);

                    provider.SelectedIndex = (int)WCSettings.WCWeatherAPI.TheWeatherChannel;
                    // Switching back to The Weather Channel empties the key box.
                    Assert.Equal("", Field<TextBox>(prefs, "tbWKey").Text);
                    Field<Button>(prefs, "btnOk").PerformClick();
                }
                // OK keeps the units the weather was fetched with
                Assert.Equal(0, new WCSettings().WeatherUnits);
            });
        }

        [Fact]
        public void NewUnitsAtOkGiveTheNextDownloadInThoseUnitsEvenAfterAPaintWithTheOldOnes()
        {
            KeepingWeatherSettings(() =>
            {
                // Units 0 here is imperial: the paint below then passes false as its last argument
                // and the temperature ends in °F.
                WCMain.wcSettings = new WCSettings { WeatherAPI = WCSettings.WCWeatherAPI.TomorrowIo, WeatherAPIKey = "0123456789abcdef0123456789abcdef", WeatherUnits = 0 };
                WCWeatherHandler search = WCMain.CreateWeatherHandler(WCSettings.WCWeatherAPI.TomorrowIo);
                search.NameSearch("Auckland");
                // The first search result becomes the stored city, so every paint below downloads
                // weather for the same place.
                WCMain.wcSettings.WeatherCityName = search.SearchResults.SearchList[0].Name;
                WCMain.wcSettings.WeatherCityCode = search.SearchResults.SearchList[0].Code;
                WCMain.wcSettings.SaveRegistrySettingsAll();
                WCMain.wcWeatherHandler = search;
                // The weather as the main window's paint downloads it, in the stored units
                Action paint = () => WCMain.wcWeatherHandler.DownloadWeather(WCMain.wcSettings.WeatherCityCode, null, 10, WCMain.wcSettings.WeatherUnits != 0);
                string imperial;
                using (WCPrefs prefs = OpenPrefs())
                {
                    // Flushing the cache makes the first paint download instead of reusing earlier
                    // data.
                    WCMain.wcWeatherHandler.FlushWeatherCache = true;
                    paint();
                    imperial = WCMain.wcWeatherHandler.GetCCTemperature();
                    Assert.EndsWith("°F", imperial);
                    // The click handler is called by hand because setting Checked in code does not
                    // raise Click.
                    Field<RadioButton>(prefs, "rbWeatherUnitsM").Checked = true;
                    Handler(prefs, "rbWeatherUnits_Click");
                    // This paint still runs with the stored imperial units, because the dialog has
                    // not been confirmed yet.
                    paint();
                    Field<Button>(prefs, "btnOk").PerformClick();
                }
                paint();
                string metric = WCMain.wcWeatherHandler.GetCCTemperature();
                Assert.EndsWith("°C", metric);
                double f = double.Parse(imperial.Replace("°F", "")), c = double.Parse(metric.Replace("°C", ""));
                // Converts back with (f - 32) * 5 / 9 and allows 1 degree either side: 68 °F
                // expects 19 to 21 °C.
                Assert.InRange(c, (f - 32) * 5 / 9 - 1, (f - 32) * 5 / 9 + 1);
            });
        }

        [Fact]
        public void ProxySetAtOkCarriesTheRequestsOfHttpClientAndWebRequest()
        {
            WCSettings saved = new WCSettings();
            // The proxy port comes from the environment, with 8899 as the fallback.
            string port = Environment.GetEnvironmentVariable("WC_STANDIN_PORT") ?? "8899";
            try
            {
                using (WCPrefs prefs = OpenPrefs())
                {
                    Field<CheckBox>(prefs, "cbUseProxy").Checked = true;
                    Field<TextBox>(prefs, "tbProxyName").Text = "localhost";
                    Field<TextBox>(prefs, "tbProxyPort").Text = port;
                    Handler(prefs, "btnOk_Click");
                }

                // After OK, the default proxy for WebRequest must route an HTTPS request through
                // the local proxy.
                Assert.Equal(new Uri("http://localhost:" + port + "/"), System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri("https://api.mapbox.com/")));
                System.Net.Http.HttpResponseMessage hr;
                // The HttpClient path through WH.GetHTTP must also succeed through the proxy.
                WH.GetHTTP("https://api.geonames.org/timezoneJSON?lat=45.5&lng=-73.5&username=u", out hr);
                Assert.True(hr.IsSuccessStatusCode, hr.ReasonPhrase);
            }
            finally
            {
                saved.SaveRegistrySettingsAll();
                WCMain.wcSettings = saved;
                // Re-applying the restored settings takes the proxy off again for later tests.
                WH.ApplyProxySettings();
            }
        }

        [Fact]
        public void TestEmailReachesTheSmtpStandIn()
        {
            string folder = Environment.GetEnvironmentVariable("WC_SMTP_DIR");
            // The test needs the folder where the mail server writes each message, named by
            // WC_SMTP_DIR.
            Assert.False(String.IsNullOrEmpty(folder), "run inside stubs/standin/run");
            Directory.CreateDirectory(folder);
            // A unique address picks this run's message out of any files already in the folder.
            string address = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

            using (WCPrefs prefs = OpenPrefs())
            {
                Field<TextBox>(prefs, "tbSMTPServer").Text = "127.0.0.1";
                Field<TextBox>(prefs, "tbSMTPPort").Text = Environment.GetEnvironmentVariable("WC_SMTP_PORT");
                Field<TextBox>(prefs, "tbSMTPReplyAddress").Text = address;
                Field<CheckBox>(prefs, "cbSMTPSecure").Checked = true;
                // Ticking the secure option must enable the sign-in group before its user name and
                // password boxes can be filled.
                Assert.True(Field<GroupBox>(prefs, "gbSMTPSignIn").Enabled);
                Field<TextBox>(prefs, "tbSMTPUsername").Text = "user";
                Field<TextBox>(prefs, "tbSMTPPassword").Text = "secret";
                Field<CheckBox>(prefs, "cbSMTPEnableSSL").Checked = false;

                List<string> boxes = ClosingMessageBoxes(() => Handler(prefs, "btnEmail_Click"));
                Assert.Equal(new[] { "A test message was sent to " + address + "." }, boxes);
            }

            // Single requires exactly one stored message addressed to this run's address.
            string kept = Directory.GetFiles(folder, "*.eml").Select(File.ReadAllText).Single(m => m.Contains("X-Envelope-To: <" + address + ">"));
            // The reply address is also used as the envelope sender.
            Assert.Contains("X-Envelope-From: <" + address + ">", kept);
            Assert.Contains("test message", kept);
        }
    }
}
