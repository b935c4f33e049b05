using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WorldClock.Tests
{
    // The Preferences' internet jobs, through the HTTPS and SMTP stand-ins (stubs/standin/run).
    public class PrefsInternetTests
    {
        private static WCPrefs OpenPrefs()
        {
            if (WCMain.wcMain == null)
                new WCMain();
            WCPrefs prefs = new WCPrefs();
            prefs.Show();
            Application.DoEvents();
            return prefs;
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Handler(Form form, string name, EventArgs e = null)
        {
            typeof(WCPrefs).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        /// <summary>
        /// Runs a job and closes each message box it shows; returns their texts.
        /// </summary>
        private static List<string> ClosingMessageBoxes(Action job)
        {
            List<string> texts = new List<string>();
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        f.Close();
                    }
                };
                t.Start();
                job();
            }
            return texts;
        }

        [Theory]
        [InlineData(WCSettings.WCGeocodeAPI.Mapbox)]
        [InlineData(WCSettings.WCGeocodeAPI.Google)]
        public void GeocodingListsTheMatchesAndThePickFillsLatitudeAndLongitude(WCSettings.WCGeocodeAPI api)
        {
            using (WCPrefs prefs = OpenPrefs())
            {
                WCMain.wcSettings.GeocodeAPI = api;
                WCMain.wcSettings.GeocodeAPIKey = "test-key";
                Control<TextBox>(prefs, "tbGeoCodeAddress").Text = "London";
                Assert.Empty(ClosingMessageBoxes(() => Handler(prefs, "btnGeocode_Click")));

                // Two Londons: the first fills the boxes, picking the other one moves them
                ListBox results = Control<ListBox>(prefs, "lbGeocodeResults");
                Assert.Equal(new[] { "London, Ontario, Canada", "London, England, United Kingdom" },
                    results.Items.Cast<GeoCodeItem>().Select(g => g.FormattedAddress));
                Assert.Equal("42.98339", Control<TextBox>(prefs, "tbLatitude").Text);

                results.SelectedIndex = 1;
                Assert.Equal("51.50853", Control<TextBox>(prefs, "tbLatitude").Text);
                Assert.Equal("-0.12574", Control<TextBox>(prefs, "tbLongitude").Text);
                Assert.Equal("London, England, United Kingdom", Control<TextBox>(prefs, "tbGeoCodeAddress").Text);

                // Without a key the geocoder refuses and the boxes keep the pick
                WCMain.wcSettings.GeocodeAPIKey = "";
                Assert.Single(ClosingMessageBoxes(() => Handler(prefs, "btnGeocode_Click")));
                Assert.Equal("51.50853", Control<TextBox>(prefs, "tbLatitude").Text);
            }
        }

        [Fact]
        public void HiddenProviderSwitchMakesTheChosenHandlerAndStoresProviderAndKey()
        {
            WCSettings saved = new WCSettings();
            try
            {
                using (WCPrefs prefs = OpenPrefs())
                {
                    Handler(prefs, "panBottom_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
                    ComboBox provider = Control<ComboBox>(prefs, "cbWeatherProvider");
                    Assert.True(provider.Visible);

                    provider.SelectedIndex = (int)WCSettings.WCWeatherAPI.TomorrowIo;
                    Control<TextBox>(prefs, "tbWKey").Text = "0123456789abcdef0123456789abcdef";
                    Handler(prefs, "btnRefreshWeatherProvider_Click");

                    Assert.IsType<WCWeatherHandlerTomorrowIo>(WCMain.wcWeatherHandler);
                    WCSettings stored = new WCSettings();
                    Assert.Equal(WCSettings.WCWeatherAPI.TomorrowIo, stored.WeatherAPI);
                    Assert.Equal("0123456789abcdef0123456789abcdef", stored.WeatherAPIKey);
                    // OK saves the Weather tab's key box: it holds the new key
                    Assert.Equal("0123456789abcdef0123456789abcdef", Control<TextBox>(prefs, "tbWeatherAPIKey").Text);

                    provider.SelectedIndex = (int)WCSettings.WCWeatherAPI.TheWeatherChannel;
                    Assert.Equal("", Control<TextBox>(prefs, "tbWKey").Text);
                    Handler(prefs, "btnRefreshWeatherProvider_Click");
                    Assert.IsType<WCWeatherHandlerTheWeatherChannel>(WCMain.wcWeatherHandler);
                }
            }
            finally
            {
                saved.SaveRegistrySettingsAll();
                WCMain.wcSettings = saved;
                WCMain.wcWeatherHandler = WCMain.CreateWeatherHandler(saved.WeatherAPI);
            }
        }

        [Fact]
        public void ProxySetAtOkCarriesTheRequestsOfHttpClientAndWebRequest()
        {
            WCSettings saved = new WCSettings();
            string port = Environment.GetEnvironmentVariable("WC_STANDIN_PORT") ?? "8899";
            try
            {
                using (WCPrefs prefs = OpenPrefs())
                {
                    Control<CheckBox>(prefs, "cbUseProxy").Checked = true;
                    Control<TextBox>(prefs, "tbProxyName").Text = "localhost";
                    Control<TextBox>(prefs, "tbProxyPort").Text = port;
                    Handler(prefs, "btnOk_Click");
                }

                Assert.Equal(new Uri("http://localhost:" + port + "/"), System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri("https://api.mapbox.com/")));
                System.Net.Http.HttpResponseMessage hr;
                WH.GetHTTP("https://api.geonames.org/timezoneJSON?lat=45.5&lng=-73.5&username=u", out hr);
                Assert.True(hr.IsSuccessStatusCode, hr.ReasonPhrase);
            }
            finally
            {
                saved.SaveRegistrySettingsAll();
                WCMain.wcSettings = saved;
                WH.ApplyProxySettings();
            }
        }

        [Fact]
        public void TestEmailReachesTheSmtpStandIn()
        {
            string folder = Environment.GetEnvironmentVariable("WC_SMTP_DIR");
            Assert.False(String.IsNullOrEmpty(folder), "run inside stubs/standin/run");
            Directory.CreateDirectory(folder);
            string address = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

            using (WCPrefs prefs = OpenPrefs())
            {
                Control<TextBox>(prefs, "tbSMTPServer").Text = "127.0.0.1";
                Control<TextBox>(prefs, "tbSMTPPort").Text = Environment.GetEnvironmentVariable("WC_SMTP_PORT");
                Control<TextBox>(prefs, "tbSMTPReplyAddress").Text = address;
                Control<CheckBox>(prefs, "cbSMTPSecure").Checked = true;
                Assert.True(Control<GroupBox>(prefs, "gbSMTPSignIn").Enabled);
                Control<TextBox>(prefs, "tbSMTPUsername").Text = "user";
                Control<TextBox>(prefs, "tbSMTPPassword").Text = "secret";
                Control<CheckBox>(prefs, "cbSMTPEnableSSL").Checked = false;

                List<string> boxes = ClosingMessageBoxes(() => Handler(prefs, "btnEmail_Click"));
                Assert.Equal(new[] { "A test message was sent to " + address + "." }, boxes);
            }

            string kept = Directory.GetFiles(folder, "*.eml").Select(File.ReadAllText).Single(m => m.Contains("X-Envelope-To: <" + address + ">"));
            Assert.Contains("X-Envelope-From: <" + address + ">", kept);
            Assert.Contains("test message", kept);
        }
    }
}
