/*
 * Runs each weather provider end to end: place search, download and parsing of current conditions
 * and forecast, drawing of the weather panel, cache files and alerts. UseProvider puts fresh
 * settings and a handler into WCMain's static fields, and the parsing and drawing code reads them
 * from there, so each test replaces them for the tests after it. The drawing checks rely on the
 * two font colors being distinct from each other and from the black background.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WorldClock.Tests
{
    // These tests reach the weather services through the HTTPS stand-in (stubs/standin/run).
    public class WeatherTests
    {
        private static WCWeatherHandler UseProvider(WCSettings.WCWeatherAPI api)
        {
            // Units are set to 1, which goes with the "°C" the test expects. The city name and
            // panel font colors are set so drawn pixels can be matched exactly.
            WCMain.wcSettings = new WCSettings
            {
                WeatherAPI = api, WeatherAPIKey = "0123456789abcdef0123456789abcdef", WeatherUnits = 1, WeatherIconSet = 0,
                WeatherCityDisplayName = "", WeatherPosition = 0, WeatherPanelXOffset = 0, WeatherPanelYOffset = 0, WeatherScaleFactor = 1.0,
                WeatherDisplayOverride = false, PanelFontColor = Color.Lime, WeatherCityFontColorT = Color.Red,
                WeatherPopupUpdateAlert = false, WeatherPopupUpdateErrorAlert = false
            };
            WCMain.CopyShippedDataFiles();
            // The assignment stores the handler in WCMain.wcWeatherHandler and also returns it, so
            // the test and the drawing code use the same object.
            return WCMain.wcWeatherHandler = WCMain.CreateWeatherHandler(api);
        }

        private static int CountPixels(Bitmap bmp, Rectangle rect, Color color)
        {
            int n = 0;
            // Intersect clips the rectangle to the bitmap so GetPixel never gets an outside
            // coordinate. For example, a panel at x 700 with width 200 on the 800-wide bitmap
            // counts only columns 700 to 799.
            rect.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
            for (int y = rect.Top; y < rect.Bottom; y++)
                for (int x = rect.Left; x < rect.Right; x++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                        n++;
            return n;
        }

        [Theory]
        [InlineData(WCSettings.WCWeatherAPI.AccuWeather)]
        [InlineData(WCSettings.WCWeatherAPI.AccuWeatherF)]
        [InlineData(WCSettings.WCWeatherAPI.AccuWeatherS)]
        [InlineData(WCSettings.WCWeatherAPI.TheWeatherChannel)]
        [InlineData(WCSettings.WCWeatherAPI.TomorrowIo)]
        public void ProviderFindsAPlaceDownloadsItsWeatherAndThePanelShowsIt(WCSettings.WCWeatherAPI api)
        {
            WCWeatherHandler h = UseProvider(api);
            WCSettings s = WCMain.wcSettings;

            // The search, and the city stored as the Preferences store the first hit
            h.NameSearch("Montreal");
            Assert.NotEmpty(h.SearchResults.SearchList);
            // Every hit must contain the search term, not just the first.
            Assert.All(h.SearchResults.SearchList, c => Assert.Contains("Montreal", c.Name));
            WCWeatherHandler.LocationSearch.Search city = h.SearchResults.SearchList[0];
            s.WeatherCityName = city.Name.Trim();
            s.WeatherCityCode = city.Code.Trim();
            s.WeatherCityLatitude = city.Latitude;
            s.WeatherCityLongitude = city.Longitude;
            // The timezone is looked up from the hit's coordinates, as for a city chosen by a
            // user.
            s.WeatherCityTimezone = WH.GetGeoNamesTimezone(city.Latitude, city.Longitude);

            // Set before the first download so the data is fetched fresh rather than taken from an
            // earlier test's cache file.
            h.FlushWeatherCache = true;
            h.DownloadWeather(s.WeatherCityCode, null, 10, true);
            Assert.True(h.DataParsed);
            Assert.Equal("°C", h.GetUT());
            Assert.NotEqual("--", h.GetCCTemperature());
            Assert.False(String.IsNullOrEmpty(h.GetCCConditions()));
            Assert.True(h.ForecastDayCount >= 3);
            // The first three forecast days each need a weekday name of at least three characters
            // and both temperatures.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(h.GetFCDOW(i).Length >= 3);
                Assert.NotEqual("--", h.GetFCTempMax(i));
                Assert.NotEqual("--", h.GetFCTempMin(i));
            }

            // The panel: the temperature, wind and conditions in WeatherCityFontColorT, the other
            // lines in PanelFontColor
            using (Bitmap bmp = new Bitmap(800, 600))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Black);
                    WCDrawWeather.DrawWeather(g, bmp.Width, bmp.Height);
                }

                Rectangle panel = WCDrawWeather.WeatherPanelRect;
                // The panel must exceed 100 pixels in both directions before its colors are
                // counted.
                Assert.True(panel.Width > 100 && panel.Height > 100);
                Assert.True(CountPixels(bmp, panel, Color.Red) > 20);
                Assert.True(CountPixels(bmp, panel, Color.Lime) > 20);
            }

            // Flushing the cache removes the provider's weather files
            h.DeleteCacheFiles();
            Assert.False(File.Exists(h.GetCCCacheFilename(s.WeatherCityCode)));
            Assert.False(File.Exists(h.GetFCCacheFilename(s.WeatherCityCode)));
        }

        [Fact]
        public void TheWeatherChannelPageWithAnEmptyAlertListGivesTheWeather()
        {
            WCWeatherHandler h = UseProvider(WCSettings.WCWeatherAPI.TheWeatherChannel);
            h.FlushWeatherCache = true;
            h.DownloadWeather("ICXX0002", null, 10, true);
            Assert.True(h.DataParsed);

            // The same page, read from the cache, with an alert section whose list is empty
            string cache = h.GetCCCacheFilename("ICXX0002");
            // The cached page holds JSON escaped inside a string, hence the backslash-quoted keys.
            // Replacing a null data field with an object holding an empty alerts list checks that
            // an empty list still parses and raises no alert.
            File.WriteAllText(cache, File.ReadAllText(cache).Replace("\\\"data\\\":null", "\\\"data\\\":{\\\"alerts\\\":[]}"));
            h.DownloadWeather("ICXX0002", null, 10, true);
            Assert.True(h.DataParsed);
            Assert.False(h.WeatherAlert);
        }

        [Fact]
        public void ProviderWithoutHandlerGetsTheBaseHandlerAndNoPanel()
        {
            WCWeatherHandler h = UseProvider(WCSettings.WCWeatherAPI.OpenWeatherMap);
            // This provider has no handler class of its own, so CreateWeatherHandler returns the
            // base type. Drawing with it parses nothing and leaves the panel rectangle empty.
            Assert.Equal(typeof(WCWeatherHandler), h.GetType());

            using (Bitmap bmp = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bmp))
                WCDrawWeather.DrawWeather(g, bmp.Width, bmp.Height);

            Assert.False(h.DataParsed);
            Assert.True(WCDrawWeather.WeatherPanelRect.IsEmpty);
        }

        [Fact]
        public void AccuWeatherAlertIsFlaggedLinkedAndShownOnceWithItsFrenchAreaInEnglish()
        {
            WCWeatherHandler h = UseProvider(WCSettings.WCWeatherAPI.AccuWeather);
            // Deleting the alert files matching WeatherCache.A.AL.* makes the alert unseen, so
            // this run must show its popup.
            WH.DeleteFiles(Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache.A.AL.*");

            // Québec always has an alert at the stand-in, with a French area
            h.FlushWeatherCache = true;
            h.DownloadWeather("46395", null, 10, true);
            Assert.True(h.WeatherAlert);
            Assert.StartsWith("https://www.accuweather.com/", h.WeatherAlertLink);

            // Single fails unless exactly one message box is open, so exactly one popup was shown.
            WCMessageBox box = Application.OpenForms.OfType<WCMessageBox>().Single();
            string text = box.Controls.OfType<TextBox>().Single().Text;
            box.Close();
            // The area appears in the English alert text, and the French phrasing must not.
            Assert.Contains("in effect for Québec.", text);
            Assert.DoesNotContain("en vigueur pour", text);

            // Shown once: the next download finds the alert's marker file
            h.DownloadWeather("46395", null, 10, true);
            Assert.True(h.WeatherAlert);
            // The earlier box was closed, and this download opens none, so the alert is still
            // flagged but not shown again.
            Assert.Empty(Application.OpenForms.OfType<WCMessageBox>());
        }
    }
}
