/*
 * Checks how the Preferences dialog saves: OK and Apply write the changed settings, Cancel writes
 * none, and sliders, resets, enabling and the county list behave as the user sees them.
 * OneOfEachTab pairs a control name with the setting that control saves, Change gives each kind of
 * control a different value, and Click raises Click through reflection for buttons whose tab may
 * not be showing. The tests that save restore the settings they read first in a finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static WorldClock.Tests.FormHelpers;

namespace WorldClock.Tests
{
    public class PrefsTests
    {
        // One setting of each tab that OK saves: the control, and the setting read back
        private static readonly Tuple<string, Func<WCSettings, object>>[] OneOfEachTab =
        {
            Tuple.Create<string, Func<WCSettings, object>>("cb24Hour", s => s.Use24HourTime),
            Tuple.Create<string, Func<WCSettings, object>>("cbDrawEquator", s => s.DrawEquator),
            Tuple.Create<string, Func<WCSettings, object>>("cbLocationPanelUseFlagAsBackground", s => s.LocationUseFlagAsBackground),
            Tuple.Create<string, Func<WCSettings, object>>("cbShowSeconds", s => s.ClockShowSeconds),
            Tuple.Create<string, Func<WCSettings, object>>("cbWeatherNotifyOnUpdate", s => s.WeatherPopupUpdateAlert),
            Tuple.Create<string, Func<WCSettings, object>>("cbWPOverride", s => s.WeatherDisplayOverride),
            Tuple.Create<string, Func<WCSettings, object>>("cbCalendarPanelShowWeekNos", s => s.CalendarShowWeekNumbers),
            Tuple.Create<string, Func<WCSettings, object>>("cbCPOverride", s => s.CalendarDisplayOverride),
            Tuple.Create<string, Func<WCSettings, object>>("nudMaxSchedule", s => s.ScheduleMaxDisplayed),
            Tuple.Create<string, Func<WCSettings, object>>("cbInvertMoon", s => s.InvertMoon),
            Tuple.Create<string, Func<WCSettings, object>>("tbSMTPServer", s => s.SMTPServer),
            Tuple.Create<string, Func<WCSettings, object>>("cbTaskbarBold", s => s.TaskbarBold),
        };

        /// <summary>
        /// Raises a control's Click, which the designer wired, whether or not its tab shows.
        /// </summary>
        private static void Click(Control c)
        {
            // OnClick is protected on Control, so it is reached by reflection with non-public
            // instance binding.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A checkbox flips, an up-down goes up by 1, which throws if the stored value is already
        /// at its maximum, and any other control gets text appended, so an empty SMTP server box
        /// becomes a host name.
        /// </summary>
        private static void Change(Control c)
        {
            if (c is CheckBox)
                ((CheckBox)c).Checked = !((CheckBox)c).Checked;
            else if (c is NumericUpDown)
                ((NumericUpDown)c).Value = ((NumericUpDown)c).Value + 1;
            else
                c.Text = c.Text + "smtp.example.org";
        }

        [Fact]
        public void OkSavesAChangedSettingOfEachTabAndCancelSavesNone()
        {
            using (WCMain main = new WCMain())
            {
                WCSettings saved = new WCSettings();
                object[] before = OneOfEachTab.Select(x => x.Item2(saved)).ToArray();
                try
                {
                    // Cancel runs first: its pass proves nothing was stored, so the OK pass starts
                    // from the same values and must change them all; in the other order the Cancel
                    // check would compare against values OK had already changed.
                    foreach (string button in new[] { "btnCancel", "btnOk" })
                    {
                        using (WCPrefs prefs = OpenPrefs())
                        {
                            foreach (var x in OneOfEachTab)
                                Change(Field<Control>(prefs, x.Item1));
                            Assert.True(Field<Button>(prefs, "btnApply").Enabled);
                            Field<Button>(prefs, button).PerformClick();
                            // Lets the close that the button started finish before the dialog's
                            // visibility is checked.
                            Application.DoEvents();
                            Assert.False(prefs.Visible);
                        }

                        WCSettings read = new WCSettings();
                        for (int i = 0; i < OneOfEachTab.Length; i++)
                        {
                            if (button == "btnCancel")
                                Assert.Equal(before[i], OneOfEachTab[i].Item2(read));
                            else
                                Assert.NotEqual(before[i], OneOfEachTab[i].Item2(read));
                        }
                    }
                }
                finally
                {
                    saved.SaveRegistrySettingsAll();
                }
            }
        }

        [Fact]
        public void ApplySavesAndGreysOutUntilTheNextChange()
        {
            using (WCMain main = new WCMain())
            using (WCPrefs prefs = OpenPrefs())
            {
                WCSettings saved = new WCSettings();
                try
                {
                    Button apply = Field<Button>(prefs, "btnApply");
                    Assert.False(apply.Enabled);

                    // Any change, here the tropics line, enables Apply.
                    Field<CheckBox>(prefs, "cbDrawTropics").Checked = !saved.DrawTropics;
                    Assert.True(apply.Enabled);
                    apply.PerformClick();

                    Assert.False(apply.Enabled);
                    Assert.True(prefs.Visible);
                    Assert.Equal(!saved.DrawTropics, new WCSettings().DrawTropics);

                    // A second Apply in the same dialog undoes what the first one registered.
                    CheckBox launch = Field<CheckBox>(prefs, "cbLaunchOnStartup");
                    // Sets launch-on-startup to the opposite value, applies it, then sets it back
                    // and applies again, so the machine ends as it started.
                    foreach (bool on in new[] { !launch.Checked, launch.Checked })
                    {
                        launch.Checked = on;
                        apply.PerformClick();
                        Assert.Equal(on, saved.GetLaunchOnStartup(false));
                    }
                }
                finally
                {
                    saved.SaveRegistrySettingsAll();
                }
            }
        }

        [Fact]
        public void SliderMovesItsValueLabelAndItsResetButtonPutsBothBack()
        {
            using (WCMain main = new WCMain())
            using (WCPrefs prefs = OpenPrefs())
            {
                TrackBar scale = Field<TrackBar>(prefs, "tbWeatherPanelScale");
                Label scaleLabel = Field<Label>(prefs, "labWeatherPanelScaling");
                TrackBar opacity = Field<TrackBar>(prefs, "tbMasterOpacity");

                // The expected labels are not symmetric: +50 reads +100% while -50 reads -50%.
                scale.Value = 50;
                Assert.Equal("+100%", scaleLabel.Text);
                scale.Value = -50;
                Assert.Equal("-50%", scaleLabel.Text);

                // Click is used rather than PerformClick because the reset button's tab is not the
                // one showing.
                Click(Field<Button>(prefs, "btnWeatherPanelSizeReset"));
                Assert.Equal(0, scale.Value);
                Assert.Equal("0%", scaleLabel.Text);

                opacity.Value = 73;
                Assert.Equal("73%", Field<Label>(prefs, "labMasterOpacityValue").Text);
            }
        }

        [Fact]
        public void UntickingShowWeatherGreysItsSettings()
        {
            using (WCMain main = new WCMain())
            using (WCPrefs prefs = new WCPrefs())
            {
                CheckBox show = Field<CheckBox>(prefs, "cbShowWeather");
                show.Checked = true;
                // The weather group and its override box follow the Show Weather tick.
                Assert.True(Field<GroupBox>(prefs, "gbWPSettings").Enabled);

                show.Checked = false;
                Assert.False(Field<GroupBox>(prefs, "gbWPSettings").Enabled);
                Assert.False(Field<CheckBox>(prefs, "cbWPOverride").Enabled);
            }
        }

        [Fact]
        public void GeocodeWithoutInternetStopsAndLeavesTheWeatherBoxAlone()
        {
            using (WCMain main = new WCMain())
            using (WCPrefs prefs = new WCPrefs())
            {
                // With the internet marked unavailable, geocoding must stop with a message and
                // change neither the Show Weather tick nor the latitude box.
                WCMain.wcSettings.InternetAvailable = false;
                CheckBox show = Field<CheckBox>(prefs, "cbShowWeather");
                show.Checked = true;

                Assert.NotEmpty(ClosingMessageBoxes(() => Click(Field<Button>(prefs, "btnGeocode"))));
                Assert.True(show.Checked);
                Assert.Equal("", Field<TextBox>(prefs, "tbLatitude").Text);
            }
        }

        [Fact]
        public void CountyListStartsWithAllStoredAsTheEmptyCode()
        {
            using (WCMain main = new WCMain())
            using (WCPrefs prefs = OpenPrefs())
            {
                // Choosing a country refills the county combo, whose first item is "All" with the
                // empty code as its value.
                Field<ComboBox>(prefs, "cbHolidayCountries").SelectedValue = "DE";
                ComboBox counties = Field<ComboBox>(prefs, "cbHolidayCounties");

                Assert.Equal(0, counties.SelectedIndex);
                Assert.Equal("All", counties.Text);
                Assert.Equal("", counties.SelectedValue);
            }
        }
    }
}
