/*
 * Round-trip tests for WCSettings persistence. Building a WCSettings loads the stored values. Each
 * test changes some of them on one instance, saves either everything or a single section, and then
 * builds a fresh instance to check what was persisted. A snapshot taken first is written back in
 * the finally block, so the stored settings end as they began.
 */
using System;
using System.Drawing;
using Xunit;

namespace WorldClock.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsSavedWithSaveRegistrySettingsAllComeBackInANewWCSettings()
        {
            // The snapshot is taken before anything is written, so restoring it undoes every
            // change the test makes.
            WCSettings saved = new WCSettings();
            WCSettings s = new WCSettings();
            try
            {
                // Negating the stored value makes sure the written value differs, so the read-back
                // proves a write happened.
                s.DrawEquator = !saved.DrawEquator;
                s.NightShadowOpacity = 77;
                s.Latitude = -33.8688;
                s.PanelTintColor = Color.FromArgb(12, 34, 56, 78);
                s.StartupMode = WCSettings.WCStartupMode.FullScreen;
                s.QuietTimeStart = new TimeSpan(21, 15, 0);
                s.WeatherCityName = "Montréal";
                s.WeatherAPI = WCSettings.WCWeatherAPI.TomorrowIo;
                s.ScheduleLookahead = 9;
                s.TaskbarDateTimeFormat = "ddd HH:mm";
                s.OutlookTokenCache = new byte[] { 1, 2, 3 };
                s.LocationPanelRecs[2].LocationWCID = 1003;
                s.LocationPanelRecs[2].OffsetLon = 12.5;
                s.SaveRegistrySettingsAll();

                // A new instance reads from the store, so these assertions check persisted values,
                // not the in-memory object s.
                WCSettings r = new WCSettings();
                Assert.Equal(s.DrawEquator, r.DrawEquator);
                Assert.Equal(77, r.NightShadowOpacity);
                Assert.Equal(-33.8688, r.Latitude);
                // The colors are compared by ToArgb because Color equality also compares name and
                // known-color state, which a color rebuilt from ARGB lacks.
                Assert.Equal(s.PanelTintColor.ToArgb(), r.PanelTintColor.ToArgb());
                Assert.Equal(WCSettings.WCStartupMode.FullScreen, r.StartupMode);
                Assert.Equal(new TimeSpan(21, 15, 0), r.QuietTimeStart);
                Assert.Equal("Montréal", r.WeatherCityName);
                Assert.Equal(WCSettings.WCWeatherAPI.TomorrowIo, r.WeatherAPI);
                Assert.Equal(9, r.ScheduleLookahead);
                Assert.Equal("ddd HH:mm", r.TaskbarDateTimeFormat);
                // Assert.Equal on two arrays compares them element by element.
                Assert.Equal(new byte[] { 1, 2, 3 }, r.OutlookTokenCache);
                Assert.Equal(1003, r.LocationPanelRecs[2].LocationWCID);
                Assert.Equal(12.5, r.LocationPanelRecs[2].OffsetLon);
            }
            finally
            {
                saved.SaveRegistrySettingsAll();
            }
        }

        [Fact]
        public void SaveRegistrySettingsSectionWritesOnlyItsOwnSection()
        {
            WCSettings saved = new WCSettings();
            WCSettings s = new WCSettings();
            try
            {
                s.LocationPanelRecs[0].LocationWCID = 1001;
                // The flip makes TaskbarNoClock differ from the stored value. Only the
                // cRegBaseKeyPM section is saved, so the fresh instance must still see the old
                // value, which shows this setting lives in another section.
                s.TaskbarNoClock = saved.TaskbarNoClock == 0 ? 1 : 0;
                s.SaveRegistrySettingsSection(s.cRegBaseKeyPM);

                WCSettings r = new WCSettings();
                Assert.Equal(1001, r.LocationPanelRecs[0].LocationWCID);
                Assert.Equal(saved.TaskbarNoClock, r.TaskbarNoClock);
            }
            finally
            {
                saved.SaveRegistrySettingsAll();
            }
        }
    }
}
