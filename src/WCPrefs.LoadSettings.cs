/*
 * Fills the preferences form's controls from the shared WCMain.wcSettings object. loadAllSettings
 * first loads the installed font family names into every font combo box. It then copies each
 * setting into its control: some numbers are converted for trackbars, integer or enum codes are
 * mapped onto one radio button in a group, and some stored tokens are rewritten for display. After
 * many assignments it calls the matching event handler directly with null arguments, so the form's
 * dependent controls follow the loaded values. It calls loadWeatherUnits partway through, and it
 * copies a few loaded values into fields kept apart from the controls.
 */
using Newtonsoft.Json;
using NodaTime;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WorldClock
{
    public partial class WCPrefs : Form
    {
        // The TWC and TWCo APIs use a combo box of unit choices indexed by WeatherUnits. All
        // other APIs use a two-way radio pair, where 0 means the E option and any other value
        // means M. Only the current API's controls are shown.
        private void loadWeatherUnits()
        {
            if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherChannel ||
                WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherCompany)
            {
                this.rbWeatherUnitsE.Visible = false;
                this.rbWeatherUnitsM.Visible = false;
                this.cbWeatherUnitsTWC.Visible = true;
                // WeatherUnits is used unchanged as the combo index, so it must lie between -1 and
                // the item count minus one. ComboBox.SelectedIndex throws
                // ArgumentOutOfRangeException for any other value, and -1 clears the selection.
                cbWeatherUnitsTWC.SelectedIndex = WCMain.wcSettings.WeatherUnits;
            }
            else
            {
                this.rbWeatherUnitsE.Visible = true;
                this.rbWeatherUnitsM.Visible = true;
                this.cbWeatherUnitsTWC.Visible = false;
                // Only an exact 0 selects E. For example, a stored 2, which is a valid combo index
                // under a TWC-family API, shows as M here.
                if (WCMain.wcSettings.WeatherUnits == 0)
                {
                    rbWeatherUnitsE.Checked = true;
                }
                else
                {
                    rbWeatherUnitsM.Checked = true;
                }
            }
        }

        /// <summary>
        /// Loads the form section by section from the settings object. This assumes the settings
        /// have already been loaded. The repeated pattern is to assign a value and then invoke the
        /// related handler directly. WinForms raises CheckedChanged and SelectedIndexChanged only
        /// when a value actually changes, so without that call a stored value equal to the designer
        /// default would leave the handler's effects unapplied.
        /// </summary>
        private void loadAllSettings()
        {
            // Reused below to hold each panel's position code before it is matched against the
            // radio buttons of that panel.
            int i;

            // The font lists must be filled before the font names are assigned below, so that each
            // assigned Text can match an existing entry. The same family name is added to all
            // eight combo boxes.
            foreach (var family in FontFamily.Families)
            {
                cbMasterFontName.Items.Add(family.Name);
                cbLocationPanelFontName.Items.Add(family.Name);
                cbWeatherPanelFontName.Items.Add(family.Name);
                cbCalendarPanelFontName.Items.Add(family.Name);
                cbClockPanelFontName.Items.Add(family.Name);
                cbSchedulePanelFontName.Items.Add(family.Name);
                cbMoonPanelFontName.Items.Add(family.Name);
                cbTaskbarFontName.Items.Add(family.Name);
            }

            // Assigning Text, rather than SelectedIndex, means a stored font name that is not
            // installed does not throw.
            cbMasterFontName.Text = WCMain.wcSettings.PanelFontName;
            panMasterFontColor.BackColor = WCMain.wcSettings.PanelFontColor;
            panMasterFontShadowColor.BackColor = WCMain.wcSettings.PanelFontShadowColor;
            panMasterPanelTintColor.BackColor = WCMain.wcSettings.PanelTintColor;
            panMasterPanelOutlineColor.BackColor = WCMain.wcSettings.PanelOutlineColor;
            panMasterPanelHeaderColor.BackColor = WCMain.wcSettings.PanelHeaderColor;

            // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
            // stored opacity and roundness therefore pass through the conversion helpers first,
            // and the helpers' results must fit the trackbar ranges.
            tbMasterOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.PanelOpacity);
            tbMasterCornerRound.Value = valueToPercentRound(WCMain.wcSettings.PanelRoundness);

            cbInvertMoon.Checked = WCMain.wcSettings.InvertMoon;
            cb24Hour.Checked = WCMain.wcSettings.Use24HourTime;
            cbInternetCheck.Checked = WCMain.wcSettings.InternetCheck;
            cbMinToTray.Checked = WCMain.wcSettings.MinimizeToTray;

            // Setting Checked on one auto-check radio button clears the others in the same
            // container, so only one startup mode ends up selected. A StartupMode outside these
            // four cases leaves the group as the designer set it.
            if (WCMain.wcSettings.StartupMode == WCSettings.WCStartupMode.Normal)
            {
                rbStartupNormal.Checked = true;
            }
            else if (WCMain.wcSettings.StartupMode == WCSettings.WCStartupMode.Maximized)
            {
                rbStartupMaximized.Checked = true;
            }
            else if (WCMain.wcSettings.StartupMode == WCSettings.WCStartupMode.FullScreen)
            {
                rbStartupFullScreen.Checked = true;
            }
            else if (WCMain.wcSettings.StartupMode == WCSettings.WCStartupMode.Custom)
            {
                rbStartupCustom.Checked = true;
            }

            // The saved monitor index is honoured only when more than one screen exists and the
            // index is below the combo's item count. For example, a saved 2 with two items falls
            // back to 0. On a single-screen system the index is always 0.
            if (Screen.AllScreens.Count() > 1)
            {
                if (WCMain.wcSettings.StartupMonitor < cbStartupMonitor.Items.Count)
                {
                    cbStartupMonitor.SelectedIndex = WCMain.wcSettings.StartupMonitor;
                }
                else
                {
                    cbStartupMonitor.SelectedIndex = 0;
                }
            }
            else
            {
                cbStartupMonitor.SelectedIndex = 0;
            }

            cbLaunchOnStartup.Checked = WCMain.wcSettings.GetLaunchOnStartup(false);
            // Holds the checkbox state as loaded. Later clicks on the checkbox do not change this
            // field.
            oldLaunchOnStartup = cbLaunchOnStartup.Checked;

            // Each of the four hourly sound modes maps to one radio button. Any other value leaves
            // the group unchanged.
            if (WCMain.wcSettings.SoundHourMode == WCSettings.WCSoundHourMode.None)
            {
                rbHourlyTollNone.Checked = true;
            }
            else if (WCMain.wcSettings.SoundHourMode == WCSettings.WCSoundHourMode.Toll)
            {
                rbHourlyTollToll.Checked = true;
            }
            else if (WCMain.wcSettings.SoundHourMode == WCSettings.WCSoundHourMode.BigBen)
            {
                rbHourlyTollBigBen.Checked = true;
            }
            else if (WCMain.wcSettings.SoundHourMode == WCSettings.WCSoundHourMode.Both)
            {
                rbHourlyTollTollAndBigBen.Checked = true;
            }

            cbQuarterHourChimes.Checked = WCMain.wcSettings.SoundQuarterHour;

            cbQuietTime.Checked = WCMain.wcSettings.QuietTimeEnabled;
            // A DateTimePicker needs a full DateTime, so the stored time of day is added to
            // today's date at midnight. For example, a QuietTimeStart of 22:30 becomes today at
            // 22:30. A span of 24 hours or more would roll into a later day.
            dtpQuietStart.Value = DateTime.Now.Date + WCMain.wcSettings.QuietTimeStart;
            dtpQuietEnd.Value = DateTime.Now.Date + WCMain.wcSettings.QuietTimeEnd;

            cbMClocksDrawSecondsHand.Checked = WCMain.wcSettings.MClocksDrawSecondsHand;
            cbMClocksDrawOuterRim.Checked = WCMain.wcSettings.MClocksDrawOuterRim;
            cbMClocksDrawBorder.Checked = WCMain.wcSettings.MClocksDrawBorder;
            cbMClocksTransparentTheme.Checked = WCMain.wcSettings.MClocksTransparentTheme;

            cbDrawEquator.Checked = WCMain.wcSettings.DrawEquator;
            cbDrawTropics.Checked = WCMain.wcSettings.DrawTropics;
            cbDrawEcliptic.Checked = WCMain.wcSettings.DrawEcliptic;
            panWorldLinesColor.BackColor = WCMain.wcSettings.WorldLinesColor;
            cbMapShowClouds.Checked = WCMain.wcSettings.DrawClouds;

            cbShowSunPos.Checked = WCMain.wcSettings.DrawSunPosition;
            // The radius control is enabled directly from the checkbox just set, not through a
            // handler. NumericUpDown.Value throws if SunRadius falls outside the control's
            // Minimum..Maximum.
            nudSunRadius.Enabled = cbShowSunPos.Checked;
            nudSunRadius.Value = WCMain.wcSettings.SunRadius;
            cbUseSunIconFromWeatherIconSet.Enabled = cbShowSunPos.Checked;
            cbUseSunIconFromWeatherIconSet.Checked = WCMain.wcSettings.UseSunIconFromWeatherIconSet;

            cbShowMoonPos.Checked = WCMain.wcSettings.DrawMoonPosition;
            nudMoonRadius.Enabled = cbShowMoonPos.Checked;
            nudMoonRadius.Value = WCMain.wcSettings.MoonRadius;

            cbMapSingleMonitor.Checked = WCMain.wcSettings.MapOneMonitor;
            // MapCenterIdx is used directly as a combo index and must be a valid item position.
            cbMapCenter.SelectedIndex = WCMain.wcSettings.MapCenterIdx;

            cbNightShadow.Checked = WCMain.wcSettings.DrawNightShadow;
            // The whole night-shadow group is enabled or disabled to match the checkbox loaded
            // just above.
            gbNightShadow.Enabled = cbNightShadow.Checked;

            // A NightShadowStyle of 0 selects the lights option. Every other value selects
            // shading.
            if (WCMain.wcSettings.NightShadowStyle == 0)
            {
                rbNightLights.Checked = true;
            }
            else
            {
                rbNightShading.Checked = true;
            }

            // This must run after the style radio is set, because it reads rbNightShading.Checked.
            // The tint panel is usable only when shading is the chosen style.
            panNightShadow.Enabled = rbNightShading.Checked;

            tbNightShadowOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.NightShadowOpacity);
            panNightShadowTint.BackColor = WCMain.wcSettings.NightShadowTint;

            // TerminatorZone true means a gradual night edge, and false means a sharp one.
            if (WCMain.wcSettings.TerminatorZone)
            {
                rbNightEdgeGradual.Checked = true;
            }
            else
            {
                rbNightEdgeSharp.Checked = true;
            }

            cbLocationPanelUseFlagAsBackground.Checked = WCMain.wcSettings.LocationUseFlagAsBackground;

            cbColorHighlightRelocatedPanels.Checked = WCMain.wcSettings.LocationColorHighlightRelocatedPanels;
            cbUseFastRedraw.Checked = WCMain.wcSettings.LocationUseFastRedrawRelocatedPanels;

            panLocationPanelTimeTextColor.BackColor = WCMain.wcSettings.LocationNameTimeColorT;
            panLocationPanelTimeShadowColor.BackColor = WCMain.wcSettings.LocationNameTimeColorS;

            panLocationPanelDateTextColor.BackColor = WCMain.wcSettings.LocationDateColorT;
            panLocationPanelDateShadowColor.BackColor = WCMain.wcSettings.LocationDateColorS;

            // scaleToPosition turns the stored scale factor into a trackbar position. Its result
            // must fall within the trackbar's range.
            tbLocationPanelScale.Value = scaleToPosition(WCMain.wcSettings.LocationScaleFactor);

            cbLPOverride.Checked = WCMain.wcSettings.LocationDisplayOverride;
            // The handler is invoked even when Checked did not change, so its effects always match
            // the loaded override flag.
            cbLPOverride_CheckedChanged(null, null);

            cbLocationPanelFontName.Text = WCMain.wcSettings.LocationFontName;
            panLocationPanelTintColor.BackColor = WCMain.wcSettings.LocationTintColor;
            panLocationPanelOutlineColor.BackColor = WCMain.wcSettings.LocationOutlineColor;
            tbLocationPanelOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.LocationOpacity);

            cbShowWeather.Checked = WCMain.wcSettings.DrawWeather;
            // This runs after the weather checkbox is set and before the weather fields are
            // filled.
            cbShowWeather_CheckedChanged(null, null);

            tbWeatherCitySearch.Text = WCMain.wcSettings.WeatherCityName;
            tbWeatherCityDisplayName.Text = WCMain.wcSettings.WeatherCityDisplayName;

            panWeatherKeyItemFontTextColor.BackColor = WCMain.wcSettings.WeatherCityFontColorT;
            panWeatherKeyItemFontShadowColor.BackColor = WCMain.wcSettings.WeatherCityFontColorS;
            cbWeatherKeyItemFontBold.Checked = WCMain.wcSettings.WeatherCityFontBold;
            cbWeatherKeyItemFontItalic.Checked = WCMain.wcSettings.WeatherCityFontItalic;
            cbWeatherKeyItemFontUnderline.Checked = WCMain.wcSettings.WeatherCityFontUnderline;

            // Shows either the radio pair or the TWC combo, depending on the current weather API,
            // and selects the stored unit.
            loadWeatherUnits();

            // In the next three settings only 0 selects the first radio button of each pair. Any
            // nonzero value selects the second.
            if (WCMain.wcSettings.WeatherWindIconColor == 0)
            {
                rbWeatherWindIconColorW.Checked = true;
            }
            else
            {
                rbWeatherWindIconColorB.Checked = true;
            }

            if (WCMain.wcSettings.WeatherDegreeSpaceStyle == 0)
            {
                rbWeatherDegreeStyleUS.Checked = true;
            }
            else
            {
                rbWeatherDegreeStyleUK.Checked = true;
            }

            if (WCMain.wcSettings.WeatherWindIconStyle == 0)
            {
                rbWindIconStyleFrom.Checked = true;
            }
            else
            {
                rbWindIconStyleTo.Checked = true;
            }

            tbWeatherAPIKey.Text = WCMain.wcSettings.WeatherAPIKey;

            // WeatherIconSet is used as the combo index as it stands.
            cbWeatherIconSet.SelectedIndex = WCMain.wcSettings.WeatherIconSet;
            cbWeatherNotifyOnUpdate.Checked = WCMain.wcSettings.WeatherPopupUpdateAlert;
            cbWeatherNotifyOnUpdateError.Checked = WCMain.wcSettings.WeatherPopupUpdateErrorAlert;

            // Only a stored 30 selects the 30 option. Any other interval, for example 45, shows as
            // the 60 option.
            if (WCMain.wcSettings.WeatherUpdateIntervalFC == 30)
            {
                rbWUpdFreq30.Checked = true;
            }
            else
            {
                rbWUpdFreq60.Checked = true;
            }

            // Weather panel positions run from 0 to 4. A code outside that range leaves every
            // position radio button as it was.
            i = WCMain.wcSettings.WeatherPosition;

            if (i == 0)
            {
                rbWeatherPanelPos0.Checked = true;
            }
            else if (i == 1)
            {
                rbWeatherPanelPos1.Checked = true;
            }
            else if (i == 2)
            {
                rbWeatherPanelPos2.Checked = true;
            }
            else if (i == 3)
            {
                rbWeatherPanelPos3.Checked = true;
            }
            else if (i == 4)
            {
                rbWeatherPanelPos4.Checked = true;
            }

            // These NumericUpDown assignments throw if the stored offset lies outside the
            // control's Minimum..Maximum.
            nudWeatherPanelXOffset.Value = WCMain.wcSettings.WeatherPanelXOffset;
            nudWeatherPanelYOffset.Value = WCMain.wcSettings.WeatherPanelYOffset;
            tbWeatherPanelScale.Value = scaleToPosition(WCMain.wcSettings.WeatherScaleFactor);

            nudWSpeedXOffset.Value = WCMain.wcSettings.WeatherWSXOffset;
            nudWSpeedYOffset.Value = WCMain.wcSettings.WeatherWSYOffset;

            cbWPOverride.Checked = WCMain.wcSettings.WeatherDisplayOverride;
            cbWPOverride_CheckedChanged(null, null);

            cbWeatherPanelFontName.Text = WCMain.wcSettings.WeatherFontName;
            panWeatherPanelFontColor.BackColor = WCMain.wcSettings.WeatherFontColor;
            panWeatherPanelFontShadowColor.BackColor = WCMain.wcSettings.WeatherFontShadowColor;
            panWeatherPanelTintColor.BackColor = WCMain.wcSettings.WeatherTintColor;
            panWeatherPanelOutlineColor.BackColor = WCMain.wcSettings.WeatherOutlineColor;
            tbWeatherPanelOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.WeatherOpacity);

            cbShowCalendar.Checked = WCMain.wcSettings.DrawCalendar;
            cbShowCalendar_CheckedChanged(null, null);

            // Calendar styles run from 0 to 2. Any other value selects no style radio button.
            if (WCMain.wcSettings.CalendarStyle == 0)
            {
                rbCalendarStyleColumn.Checked = true;
            }
            else if (WCMain.wcSettings.CalendarStyle == 1)
            {
                rbCalendarStyleRow.Checked = true;
            }
            else if (WCMain.wcSettings.CalendarStyle == 2)
            {
                rbCalendarStyleCorner.Checked = true;
            }

            // The month codes 0 to 4 each map to one layout radio button. Codes 1 and 2 both show
            // two months, and codes 3 and 4 both show three.
            if (WCMain.wcSettings.CalendarNumberOfMonths == 0)
            {
                rbCalendarMonths1.Checked = true;
            }
            else if (WCMain.wcSettings.CalendarNumberOfMonths == 1)
            {
                rbCalendarMonths2TN.Checked = true;
            }
            else if (WCMain.wcSettings.CalendarNumberOfMonths == 2)
            {
                rbCalendarMonths2LT.Checked = true;
            }
            else if (WCMain.wcSettings.CalendarNumberOfMonths == 3)
            {
                rbCalendarMonths3TNN.Checked = true;
            }
            else if (WCMain.wcSettings.CalendarNumberOfMonths == 4)
            {
                rbCalendarMonths3LTN.Checked = true;
            }

            cbCircleTodayEnabled.Checked = WCMain.wcSettings.CalendarTodayCircleEnabled;
            // The circle handler is called right after the enable flag is set, before the circle's
            // fill, offsets and color are loaded.
            cbCircleTodayEnabled_CheckedChanged(null, null);
            cbCircleFilled.Checked = WCMain.wcSettings.CalendarTodayCircleFilled;
            nudCircleXOffset.Value = WCMain.wcSettings.CalendarTodayCircleXOffset;
            nudCircleYOffset.Value = WCMain.wcSettings.CalendarTodayCircleYOffset;
            panCircleColor.BackColor = WCMain.wcSettings.CalendarTodayCircleColor;

            panCalendarPanelColorTW.BackColor = WCMain.wcSettings.CalendarWeekendFontTextColor;
            panCalendarPanelColorSW.BackColor = WCMain.wcSettings.CalendarWeekendFontShadowColor;

            cbUseEnglishHolidayName.Checked = WCMain.wcSettings.CalendarHolidaysUseEnglishName;
            cbHolidaysRectangleEnabled.Checked = WCMain.wcSettings.CalendarHolidaysRectangleEnabled;
            cbHighlightHolidays_CheckStateChanged(null, null);
            // A null country code becomes an empty string before being used as the selected value.
            // The country handler is then called before the province value is assigned, so the
            // province is applied after the handler has acted on the newly selected country.
            cbHolidayCountries.SelectedValue = WCMain.wcSettings.CalendarHolidaysCountryCode ?? string.Empty;
            cbHolidayCountries_SelectedIndexChanged(null, null);
            // The province code is null-coalesced the same way as the country code.
            cbHolidayCounties.SelectedValue = WCMain.wcSettings.CalendarHolidaysProvinceCode ?? string.Empty;
            panRectangleColor.BackColor = WCMain.wcSettings.CalendarHolidaysRectangleColor;
            cbRectangleFilled.Checked = WCMain.wcSettings.CalendarHolidaysRectangleFilled;
            nudRectangleXOffset.Value = WCMain.wcSettings.CalendarHolidaysRectangleXOffset;
            nudRectangleYOffset.Value = WCMain.wcSettings.CalendarHolidaysRectangleYOffset;

            cbCalendarPanelShowWeekNos.Checked = WCMain.wcSettings.CalendarShowWeekNumbers;
            cbCalendarPanelFirstDayOfWeekIsMonday.Checked = WCMain.wcSettings.CalendarFirstDayOfWeekIsMonday;

            // Calendar panel positions run from 0 to 3, one fewer than the weather panel has.
            i = WCMain.wcSettings.CalendarPosition;

            if (i == 0)
            {
                rbCalendarPanelPos0.Checked = true;
            }
            else if (i == 1)
            {
                rbCalendarPanelPos1.Checked = true;
            }
            else if (i == 2)
            {
                rbCalendarPanelPos2.Checked = true;
            }
            else if (i == 3)
            {
                rbCalendarPanelPos3.Checked = true;
            }

            nudCalendarPanelXOffset.Value = WCMain.wcSettings.CalendarXOffset;
            nudCalendarPanelYOffset.Value = WCMain.wcSettings.CalendarYOffset;
            tbCalendarPanelScale.Value = scaleToPosition(WCMain.wcSettings.CalendarScaleFactor);

            cbCPOverride.Checked = WCMain.wcSettings.CalendarDisplayOverride;
            cbCPOverride_CheckedChanged(null, null);

            cbCalendarPanelFontName.Text = WCMain.wcSettings.CalendarFontName;
            panCalendarPanelFontColor.BackColor = WCMain.wcSettings.CalendarFontColor;
            panCalendarPanelFontShadowColor.BackColor = WCMain.wcSettings.CalendarFontShadowColor;
            panCalendarPanelTintColor.BackColor = WCMain.wcSettings.CalendarTintColor;
            panCalendarPanelOutlineColor.BackColor = WCMain.wcSettings.CalendarOutlineColor;
            tbCalendarPanelOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.CalendarOpacity);

            cbShowClock.Checked = WCMain.wcSettings.DrawClock;
            cbShowClock_CheckedChanged(null, null);

            if (WCMain.wcSettings.ClockStyle == 0)
            {
                rbClockStylePanel.Checked = true;
            }
            else if (WCMain.wcSettings.ClockStyle == 1)
            {
                rbClockStyleSilver.Checked = true;
            }
            else if (WCMain.wcSettings.ClockStyle == 2)
            {
                rbClockStyleBlue.Checked = true;
            }
            else if (WCMain.wcSettings.ClockStyle == 3)
            {
                rbClockStyleWhite.Checked = true;
            }

            // Setting Checked does not raise Click, so the click handler is called directly to
            // apply the selected clock style.
            rbClockStyle_Click(null, null);

            cbShowDate.Checked = WCMain.wcSettings.ClockShowDate;
            cbShowDate_CheckedChanged(null, null);

            nudClockDateXOffset.Value = WCMain.wcSettings.ClockDateXOffset;
            nudClockDateYOffset.Value = WCMain.wcSettings.ClockDateYOffset;

            // Clock panel positions run from 0 to 6. An unmatched code leaves the radio buttons
            // untouched.
            i = WCMain.wcSettings.ClockPosition;

            if (i == 0)
            {
                rbClockPanelPos0.Checked = true;
            }
            else if (i == 1)
            {
                rbClockPanelPos1.Checked = true;
            }
            else if (i == 2)
            {
                rbClockPanelPos2.Checked = true;
            }
            else if (i == 3)
            {
                rbClockPanelPos3.Checked = true;
            }
            else if (i == 4)
            {
                rbClockPanelPos4.Checked = true;
            }
            else if (i == 5)
            {
                rbClockPanelPos5.Checked = true;
            }
            else if (i == 6)
            {
                rbClockPanelPos6.Checked = true;
            }

            nudClockPanelXOffset.Value = WCMain.wcSettings.ClockXOffset;
            nudClockPanelYOffset.Value = WCMain.wcSettings.ClockYOffset;
            tbClockPanelScale.Value = scaleToPosition(WCMain.wcSettings.ClockScaleFactor);

            cbKPOverride.Checked = WCMain.wcSettings.ClockDisplayOverride;
            cbKPOverride_CheckedChanged(null, null);

            cbClockPanelFontName.Text = WCMain.wcSettings.ClockFontName;

            panClockPanelFontColor.BackColor = WCMain.wcSettings.ClockFontColor;
            panClockPanelFontShadowColor.BackColor = WCMain.wcSettings.ClockFontShadowColor;
            panClockPanelTintColor.BackColor = WCMain.wcSettings.ClockTintColor;
            panClockPanelOutlineColor.BackColor = WCMain.wcSettings.ClockOutlineColor;
            tbClockPanelOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.ClockOpacity);

            panClockPanelHourHandColor.BackColor = WCMain.wcSettings.ClockHourHandColor;
            panClockPanelSecondHandColor.BackColor = WCMain.wcSettings.ClockSecondHandColor;
            nudClockPanelHourHandSize.Value = WCMain.wcSettings.ClockHourHandSize;
            nudClockPanelSecondHandSize.Value = WCMain.wcSettings.ClockSecondHandSize;

            tbClockPanelDateFormat.Text = WCMain.wcSettings.ClockDateFormat;

            cbShowSeconds.Checked = WCMain.wcSettings.ClockShowSeconds;
            cbShowAlarmIcon.Checked = WCMain.wcSettings.ClockShowAlarmIcon;

            cbShowSchedule.Checked = WCMain.wcSettings.DrawSchedule;
            cbShowSchedule_CheckedChanged(null, null);

            // Schedule panel positions use the same 0 to 6 range as the clock panel.
            i = WCMain.wcSettings.SchedulePosition;

            if (i == 0)
            {
                rbSchedulePanelPos0.Checked = true;
            }
            else if (i == 1)
            {
                rbSchedulePanelPos1.Checked = true;
            }
            else if (i == 2)
            {
                rbSchedulePanelPos2.Checked = true;
            }
            else if (i == 3)
            {
                rbSchedulePanelPos3.Checked = true;
            }
            else if (i == 4)
            {
                rbSchedulePanelPos4.Checked = true;
            }
            else if (i == 5)
            {
                rbSchedulePanelPos5.Checked = true;
            }
            else if (i == 6)
            {
                rbSchedulePanelPos6.Checked = true;
            }

            nudSchedulePanelXOffset.Value = WCMain.wcSettings.ScheduleXOffset;
            nudSchedulePanelYOffset.Value = WCMain.wcSettings.ScheduleYOffset;
            nudMaxSchedule.Value = WCMain.wcSettings.ScheduleMaxDisplayed;
            nudScheduleLookahead.Value = WCMain.wcSettings.ScheduleLookahead;
            nudEventsCacheExpiry.Value = WCMain.wcSettings.ScheduleCacheExpiry;

            // Set the link status
            pbGCalLinked.Visible = (WCGoogleEvents.GCalendar != null &&
                                    !string.IsNullOrEmpty(WCGoogleEvents.GCalendar.GoogleOAuthData.AccessToken));

            // The unlinked icon is always the inverse of the linked one, so exactly one Google
            // icon is visible.
            pbGCalUnlinked.Visible = !pbGCalLinked.Visible;

            // The null check short-circuits, so OutlookOAuth2Data is read only when a calendar
            // object exists. An empty or null token counts as unlinked.
            pbOCalLinked.Visible = (WCOutlookEvents.OCalendar != null &&
                                    !string.IsNullOrEmpty(WCOutlookEvents.OCalendar.OutlookOAuth2Data.AccessToken));

            pbOCalUnlinked.Visible = !pbOCalLinked.Visible;

            // Select the appropriate calendar provider
            rbGCalendar.Checked = WCMain.wcSettings.ScheduleCalendarType == WCSettings.WCCalendarType.Google;
            // Each provider radio button is assigned a comparison result, so a
            // ScheduleCalendarType that is neither Google nor Outlook365 leaves both unchecked.
            // The handler below then runs with that state.
            rbO365.Checked = WCMain.wcSettings.ScheduleCalendarType == WCSettings.WCCalendarType.Outlook365;
            rbCalendar_CheckedChanged(null, null);

            cbEPOverride.Checked = WCMain.wcSettings.ScheduleDisplayOverride;
            cbEPOverride_CheckedChanged(null, null);

            cbSchedulePanelFontName.Text = WCMain.wcSettings.ScheduleFontName;
            panSchedulePanelFontColor.BackColor = WCMain.wcSettings.ScheduleFontColor;
            panSchedulePanelFontShadowColor.BackColor = WCMain.wcSettings.ScheduleFontShadowColor;
            panSchedulePanelTintColor.BackColor = WCMain.wcSettings.ScheduleTintColor;
            panSchedulePanelOutlineColor.BackColor = WCMain.wcSettings.ScheduleOutlineColor;
            tbSchedulePanelScale.Value = scaleToPosition(WCMain.wcSettings.ScheduleScaleFactor);
            tbSchedulePanelOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.ScheduleOpacity);

            cbShowMoon.Checked = WCMain.wcSettings.DrawSunMoonInfo;
            cbShowMoon_CheckedChanged(null, null);

            i = WCMain.wcSettings.MoonPosition;

            if (i == 0)
            {
                rbMoonPanelPos0.Checked = true;
            }
            else if (i == 1)
            {
                rbMoonPanelPos1.Checked = true;
            }
            else if (i == 2)
            {
                rbMoonPanelPos2.Checked = true;
            }
            else if (i == 3)
            {
                rbMoonPanelPos3.Checked = true;
            }
            else if (i == 4)
            {
                rbMoonPanelPos4.Checked = true;
            }

            nudMoonPanelXOffset.Value = WCMain.wcSettings.MoonXOffset;
            nudMoonPanelYOffset.Value = WCMain.wcSettings.MoonYOffset;
            tbSunMoonPanelScale.Value = scaleToPosition(WCMain.wcSettings.MoonScaleFactor);

            panSunMoonPhaseTextColor.BackColor = WCMain.wcSettings.MoonPhaseTextColor;
            panSunMoonPhaseTextShadowColor.BackColor = WCMain.wcSettings.MoonPhaseTextShadowColor;

            cbMPOverride.Checked = WCMain.wcSettings.MoonDisplayOverride;
            cbMPOverride_CheckedChanged(null, null);

            cbMoonPanelFontName.Text = WCMain.wcSettings.MoonFontName;
            panMoonPanelFontColor.BackColor = WCMain.wcSettings.MoonFontColor;
            panMoonPanelFontShadowColor.BackColor = WCMain.wcSettings.MoonFontShadowColor;
            panMoonPanelTintColor.BackColor = WCMain.wcSettings.MoonTintColor;
            panMoonPanelOutlineColor.BackColor = WCMain.wcSettings.MoonOutlineColor;
            tbMoonPanelOpacity.Value = valueToPercentOpacity(WCMain.wcSettings.MoonOpacity);

            tbSMTPServer.Text = WCMain.wcSettings.SMTPServer;
            tbSMTPReplyAddress.Text = WCMain.wcSettings.SMTPReturnAddr;
            cbSMTPSecure.Checked = WCMain.wcSettings.SMTPSecure;
            cbSMTPEnableSSL.Checked = WCMain.wcSettings.SMTPEnableSSL;
            tbSMTPUsername.Text = WCMain.wcSettings.SMTPUsername;
            tbSMTPPassword.Text = WCMain.wcSettings.SMTPPassword;
            // The port is stored as a number and shown as text, for example 587 becomes "587".
            tbSMTPPort.Text = WCMain.wcSettings.SMTPPort.ToString();

            cbUseProxy.Checked = WCMain.wcSettings.UseProxy;
            // ProxyType is used directly as the combo index.
            cbProxyType.SelectedIndex = WCMain.wcSettings.ProxyType;
            tbProxyName.Text = WCMain.wcSettings.ProxyServer;
            tbProxyPort.Text = WCMain.wcSettings.ProxyPort.ToString();
            tbProxyID.Text = WCMain.wcSettings.ProxyUserName;
            tbProxyPW.Text = WCMain.wcSettings.ProxyPassword;

            // This is called only after every proxy field is filled, so the handler sees the
            // complete loaded proxy state.
            cbUseProxy_CheckedChanged(null, null);

            // A coordinate of exactly 0 is shown as an empty box. Other values get four decimals,
            // for example 51.5 becomes "51.5000" and -0.12775 becomes "-0.1278".
            tbLatitude.Text = WCMain.wcSettings.Latitude == 0 ? string.Empty : WCMain.wcSettings.Latitude.ToString("0.0000");
            tbLongitude.Text = WCMain.wcSettings.Longitude == 0 ? string.Empty : WCMain.wcSettings.Longitude.ToString("0.0000");
            tbGeoCodeAddress.Text = WCMain.wcSettings.GeocodeAddress;

            // Copies the loaded night-shadow settings into fields. Edits to the controls
            // afterwards do not change these copies.
            oldNightShadowStyle = WCMain.wcSettings.NightShadowStyle;
            oldTerminatorZone = WCMain.wcSettings.TerminatorZone;
            oldNightShadowOpacity = WCMain.wcSettings.NightShadowOpacity;
            oldNightShadowTint = WCMain.wcSettings.NightShadowTint;

            // The checkbox is the inverse of TaskbarNoClock: a stored 0 shows checked, and any
            // other value shows unchecked.
            cbTaskbar.Checked = WCMain.wcSettings.TaskbarNoClock == 0;

            cbTaskbarFontName.Text = WCMain.wcSettings.TaskbarFont;
            nudTaskbarFontSize.Value = WCMain.wcSettings.TaskbarFontSize;
            panTaskbarForeColor.BackColor = WCMain.wcSettings.TaskbarForeColor;
            panTaskbarBackColor.BackColor = WCMain.wcSettings.TaskbarBackColor;
            // Bold and italic are checked only for an exact 1. For example, a stored 2 shows
            // unchecked.
            cbTaskbarBold.Checked = WCMain.wcSettings.TaskbarBold == 1;
            cbTaskbarItalic.Checked = WCMain.wcSettings.TaskbarItalic == 1;

            nudTaskbarClockHeight.Value = WCMain.wcSettings.TaskbarClockHeight;
            nudTaskbarClockWidth.Value = WCMain.wcSettings.TaskbarClockWidth;
            nudTaskbarVertPos.Value = WCMain.wcSettings.TaskbarVertPos;
            nudTaskbarLineHeight.Value = WCMain.wcSettings.TaskbarLineHeight;

            // A text position of 1 is left and 2 is right. Every other value, including 0, shows
            // as centred.
            if (WCMain.wcSettings.TaskbarTextPos == 1)
            {
                rbTaskbarTextPosL.Checked = true;
            }
            else if (WCMain.wcSettings.TaskbarTextPos == 2)
            {
                rbTaskbarTextPosR.Checked = true;
            }
            else
            {
                rbTaskbarTextPosC.Checked = true;
            }

            // As with bold and italic, only 1 counts as set for these two flags.
            cbTaskbarHour12.Checked = WCMain.wcSettings.TaskbarHour12 == 1;
            cbTaskbarHourZero.Checked = WCMain.wcSettings.TaskbarHourZero == 1;

            // The stored tokens USTR0 to USTR3 are shown to the user as the words TEMP, COND, WIND
            // and CITY. For example, "HH:mm USTR0" appears as "HH:mm TEMP".
            var taskbarFormat = WCMain.wcSettings.TaskbarDateTimeFormat;
            taskbarFormat = taskbarFormat.Replace("USTR0", "TEMP");
            taskbarFormat = taskbarFormat.Replace("USTR1", "COND");
            taskbarFormat = taskbarFormat.Replace("USTR2", "WIND");
            taskbarFormat = taskbarFormat.Replace("USTR3", "CITY");
            tbTaskbarFormat.Text = taskbarFormat;

            // The tooltip format gets the same four token replacements as the main taskbar format.
            var taskbarTooltipFormat = WCMain.wcSettings.TaskbarTooltipDateTimeFormat;
            taskbarTooltipFormat = taskbarTooltipFormat.Replace("USTR0", "TEMP");
            taskbarTooltipFormat = taskbarTooltipFormat.Replace("USTR1", "COND");
            taskbarTooltipFormat = taskbarTooltipFormat.Replace("USTR2", "WIND");
            taskbarTooltipFormat = taskbarTooltipFormat.Replace("USTR3", "CITY");
            tbTaskbarTooltipFormat.Text = taskbarTooltipFormat;

            nudTaskbarTooltipDispTime.Value = WCMain.wcSettings.TaskbarTooltipDispTime;
            // Each radio button is assigned its own comparison, so a style other than 0 or 1
            // leaves both unchecked.
            rbTaskbarTooltipStyleN.Checked = WCMain.wcSettings.TaskbarTooltipStyle == 0;
            rbTaskbarTooltipStyleB.Checked = WCMain.wcSettings.TaskbarTooltipStyle == 1;

            cbTaskbarUseBGColor.Checked = WCMain.wcSettings.TaskbarUseBackColor == 1;
            // The back-color handler is called explicitly so its effect follows the loaded flag
            // even when Checked did not change.
            cbTBUseBGColor_CheckedChanged(null, null);

            // Two settings combine into one combo index. If TaskbarUseBackColor2 is 0, the index
            // is 0 whatever the direction. Otherwise a direction of 0 gives 1 and any other
            // direction gives 2. For example, a second color of 1 with a direction of 5 gives
            // index 2.
            if (WCMain.wcSettings.TaskbarUseBackColor2 == 0)
            {
                cbTaskbarGradDir.SelectedIndex = 0;
            }
            else if (WCMain.wcSettings.TaskbarGradDir == 0)
            {
                cbTaskbarGradDir.SelectedIndex = 1;
            }
            else
            {
                cbTaskbarGradDir.SelectedIndex = 2;
            }

            // The selection handler is called directly because assigning an unchanged
            // SelectedIndex raises no event.
            cbClockBGColor2_SelectedIndexChanged(null, null);

            // The second back color is assigned after the gradient handler has already run.
            panTaskbarBackColor2.BackColor = WCMain.wcSettings.TaskbarBackColor2;

            // Unlike the other handler calls, this one passes the checkbox itself as the sender.
            // It is the last step, after every taskbar field has been loaded.
            cbTaskbar_Click(cbTaskbar, null);
        }
    }
}
