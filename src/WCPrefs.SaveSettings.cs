/*
 * Copies the preferences form's control values, tab by tab, into the shared WCMain.wcSettings
 * object, persists them with SaveRegistrySettingsAll, and then applies the visible side effects.
 * Most values are direct assignments. Radio-button groups become enum or integer codes through
 * if/else chains, and text fields are parsed with a fallback of 0. Two features are switched off
 * with a warning when their prerequisites are missing: weather without an API key, and the
 * schedule without calendar authorization. After the save, the new values are compared with old*
 * fields held on the form to decide whether to rebuild the night bitmap, delete the day/night mask
 * file or recreate clock faces. The main window and the taskbar clock are then asked to redraw.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WorldClock
{
    public partial class WCPrefs : Form
    {
        /// <summary>
        /// Each step writes straight into the shared WCMain.wcSettings instance. An exception
        /// partway through leaves earlier tabs updated in memory but not persisted, because
        /// SaveRegistrySettingsAll only runs near the end.
        /// </summary>
        private void saveAllSettings()
        {
            // ** Master Tab
            WCMain.wcSettings.PanelFontName = cbMasterFontName.Text;
            // Colour choices are read from the BackColor of the swatch panels, so the panel's
            // background is the single place where a picked colour is kept.
            WCMain.wcSettings.PanelFontColor = panMasterFontColor.BackColor;
            WCMain.wcSettings.PanelFontShadowColor = panMasterFontShadowColor.BackColor;
            WCMain.wcSettings.PanelTintColor = panMasterPanelTintColor.BackColor;
            WCMain.wcSettings.PanelOutlineColor = panMasterPanelOutlineColor.BackColor;
            WCMain.wcSettings.PanelHeaderColor = panMasterPanelHeaderColor.BackColor;
            // Track bar positions go through percentToValueOpacity, and the same conversion is
            // reused for every panel opacity below (night shadow, location, weather, calendar,
            // clock, schedule, moon).
            WCMain.wcSettings.PanelOpacity = percentToValueOpacity(tbMasterOpacity.Value);
            WCMain.wcSettings.PanelRoundness = percentToValueRound(tbMasterCornerRound.Value);

            WCMain.wcSettings.InvertMoon = cbInvertMoon.Checked;

            // ** General Tab
            WCMain.wcSettings.Use24HourTime = cb24Hour.Checked;
            WCMain.wcSettings.InternetCheck = cbInternetCheck.Checked;
            WCMain.wcSettings.MinimizeToTray = cbMinToTray.Checked;

            // If no radio button in the group is checked, no branch runs and StartupMode keeps
            // whatever value it had before the save. The same holds for every similar chain below
            // that has no final else.
            if (rbStartupNormal.Checked)
                WCMain.wcSettings.StartupMode = WCSettings.WCStartupMode.Normal;
            else if (rbStartupMaximized.Checked)
                WCMain.wcSettings.StartupMode = WCSettings.WCStartupMode.Maximized;
            else if (rbStartupFullScreen.Checked)
                WCMain.wcSettings.StartupMode = WCSettings.WCStartupMode.FullScreen;
            else if (rbStartupCustom.Checked)
                WCMain.wcSettings.StartupMode = WCSettings.WCStartupMode.Custom;

            // SelectedIndex is stored as is, so an empty selection is saved as -1.
            WCMain.wcSettings.StartupMonitor = cbStartupMonitor.SelectedIndex;

            // Startup registration is touched only when the checkbox differs from its state when
            // the dialog opened or was last saved, so saving without changing it never rewrites the
            // registration.
            if (cbLaunchOnStartup.Checked != oldLaunchOnStartup)
            {
                // The first argument is passed as false and the second is the new checkbox state.
                // The program path comes from WCMain.ProgramFileLocation.
                WCMain.wcSettings.SetLaunchOnStartup(false, cbLaunchOnStartup.Checked, WCMain.ProgramFileLocation);
                oldLaunchOnStartup = cbLaunchOnStartup.Checked;
            }

            // ** Sounds Tab
            if (rbHourlyTollNone.Checked)
                WCMain.wcSettings.SoundHourMode = WCSettings.WCSoundHourMode.None;
            else if (rbHourlyTollToll.Checked)
                WCMain.wcSettings.SoundHourMode = WCSettings.WCSoundHourMode.Toll;
            else if (rbHourlyTollBigBen.Checked)
                WCMain.wcSettings.SoundHourMode = WCSettings.WCSoundHourMode.BigBen;
            else if (rbHourlyTollTollAndBigBen.Checked)
                WCMain.wcSettings.SoundHourMode = WCSettings.WCSoundHourMode.Both;

            WCMain.wcSettings.SoundQuarterHour = cbQuarterHourChimes.Checked;

            WCMain.wcSettings.QuietTimeEnabled = cbQuietTime.Checked;
            // Only TimeOfDay is kept from each picker and the date part is dropped. For example, a
            // 22:00 start and a 07:00 end are stored as two TimeSpans, 22:00:00 and 07:00:00.
            WCMain.wcSettings.QuietTimeStart = dtpQuietStart.Value.TimeOfDay;
            WCMain.wcSettings.QuietTimeEnd = dtpQuietEnd.Value.TimeOfDay;

            // ** Analog Clock Tab
            WCMain.wcSettings.MClocksDrawSecondsHand = cbMClocksDrawSecondsHand.Checked;
            WCMain.wcSettings.MClocksDrawOuterRim = cbMClocksDrawOuterRim.Checked;
            WCMain.wcSettings.MClocksDrawBorder = cbMClocksDrawBorder.Checked;
            WCMain.wcSettings.MClocksTransparentTheme = cbMClocksTransparentTheme.Checked;

            // ** Map Tab
            WCMain.wcSettings.SunRadius = Convert.ToInt32(nudSunRadius.Value);
            WCMain.wcSettings.MoonRadius = Convert.ToInt32(nudMoonRadius.Value);
            WCMain.wcSettings.DrawEquator = cbDrawEquator.Checked;
            WCMain.wcSettings.DrawTropics = cbDrawTropics.Checked;
            WCMain.wcSettings.DrawEcliptic = cbDrawEcliptic.Checked;

            WCMain.wcSettings.WorldLinesColor = panWorldLinesColor.BackColor;

            WCMain.wcSettings.DrawClouds = cbMapShowClouds.Checked;
            WCMain.wcSettings.DrawSunPosition = cbShowSunPos.Checked;
            WCMain.wcSettings.UseSunIconFromWeatherIconSet = cbUseSunIconFromWeatherIconSet.Checked;
            WCMain.wcSettings.DrawMoonPosition = cbShowMoonPos.Checked;
            WCMain.wcSettings.MapOneMonitor = cbMapSingleMonitor.Checked;
            // The map centre is stored as the combo box index, so -1 is stored when nothing is
            // selected.
            WCMain.wcSettings.MapCenterIdx = cbMapCenter.SelectedIndex;

            // ** Day / Night Tab
            if (WCMain.wcSettings.DrawNightShadow != cbNightShadow.Checked)
                WCMain.ForceGenerateDayNightBitmap = true;

            // This must stay after the comparison just above, which reads the previous
            // DrawNightShadow still held in wcSettings. If the assignment came first, the values
            // would always be equal and ForceGenerateDayNightBitmap would never be set.
            WCMain.wcSettings.DrawNightShadow = cbNightShadow.Checked;
            // Style 0 means the night-lights option is selected; any other state of the group
            // stores 1.
            WCMain.wcSettings.NightShadowStyle = (rbNightLights.Checked) ? 0 : 1;

            WCMain.wcSettings.NightShadowOpacity = percentToValueOpacity(tbNightShadowOpacity.Value);
            WCMain.wcSettings.NightShadowTint = panNightShadowTint.BackColor;

            // This is true only for the gradual edge option. It is compared with oldTerminatorZone
            // after the registry save to decide whether the mask file is deleted.
            WCMain.wcSettings.TerminatorZone = rbNightEdgeGradual.Checked;

            // ** Locations Tab
            WCMain.wcSettings.LocationUseFlagAsBackground = cbLocationPanelUseFlagAsBackground.Checked;
            WCMain.wcSettings.LocationColorHighlightRelocatedPanels = cbColorHighlightRelocatedPanels.Checked;
            WCMain.wcSettings.LocationUseFastRedrawRelocatedPanels = cbUseFastRedraw.Checked;

            WCMain.wcSettings.LocationNameTimeColorT = panLocationPanelTimeTextColor.BackColor;
            WCMain.wcSettings.LocationNameTimeColorS = panLocationPanelTimeShadowColor.BackColor;
            WCMain.wcSettings.LocationDateColorT = panLocationPanelDateTextColor.BackColor;
            WCMain.wcSettings.LocationDateColorS = panLocationPanelDateShadowColor.BackColor;

            // Panel scale comes from the track bar through positionToScale, and the same helper is
            // used for the weather, calendar, clock, schedule and moon panels.
            WCMain.wcSettings.LocationScaleFactor = positionToScale(tbLocationPanelScale.Value);

            WCMain.wcSettings.LocationDisplayOverride = cbLPOverride.Checked;
            WCMain.wcSettings.LocationFontName = cbLocationPanelFontName.Text;
            WCMain.wcSettings.LocationTintColor = panLocationPanelTintColor.BackColor;
            WCMain.wcSettings.LocationOutlineColor = panLocationPanelOutlineColor.BackColor;
            WCMain.wcSettings.LocationOpacity = percentToValueOpacity(tbLocationPanelOpacity.Value);

            // ** Weather Tab
            // check that the APIKey is not empty
            if (cbShowWeather.Checked && WCMain.wcSettings.WeatherAPI != WCSettings.WCWeatherAPI.AccuWeatherF && 
                WCMain.wcSettings.WeatherAPI != WCSettings.WCWeatherAPI.AccuWeatherS && WCMain.wcSettings.WeatherAPI != WCSettings.WCWeatherAPI.TheWeatherChannel && 
                WCMain.wcSettings.WeatherAPI != WCSettings.WCWeatherAPI.TheWeatherCompany && string.IsNullOrEmpty(tbWeatherAPIKey.Text.Trim()))
            {
                // An API key is only required when WeatherAPI, read from the current settings
                // rather than from a control, is not one of the four services listed in the
                // condition. Trim makes a key of only spaces count as empty. In that case the
                // weather display is forced off and the user is warned.
                WCMain.wcSettings.DrawWeather = false;
                MessageBox.Show("You have selected the weather feature but you have not yet entered an API Key for the weather service. Turning weather feature off.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                WCMain.wcSettings.DrawWeather = cbShowWeather.Checked;

            WCMain.wcSettings.WeatherCityDisplayName = tbWeatherCityDisplayName.Text;
            WCMain.wcSettings.WeatherCityFontColorT = panWeatherKeyItemFontTextColor.BackColor;
            WCMain.wcSettings.WeatherCityFontColorS = panWeatherKeyItemFontShadowColor.BackColor;
            WCMain.wcSettings.WeatherCityFontBold = cbWeatherKeyItemFontBold.Checked;
            WCMain.wcSettings.WeatherCityFontItalic = cbWeatherKeyItemFontItalic.Checked;
            WCMain.wcSettings.WeatherCityFontUnderline = cbWeatherKeyItemFontUnderline.Checked;

            // For the two weather-company services, units come from the combo box index, with no
            // selection (-1) mapped to 0. For every other service, units come from the radio pair,
            // where E gives 0 and the other button gives 1.
            if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherChannel || WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherCompany)
                WCMain.wcSettings.WeatherUnits = (cbWeatherUnitsTWC.SelectedIndex == -1) ? 0 : cbWeatherUnitsTWC.SelectedIndex;
            else
                WCMain.wcSettings.WeatherUnits = (rbWeatherUnitsE.Checked) ? 0 : 1;

            WCMain.wcSettings.WeatherWindIconStyle = (rbWindIconStyleFrom.Checked) ? 0 : 1;
            WCMain.wcSettings.WeatherWindIconColor = (rbWeatherWindIconColorW.Checked) ? 0 : 1;
            // The radio choice is turned into 0 or 1 and cast directly to
            // WCWeatherDegreeSpaceStyle.
            WCMain.wcSettings.WeatherDegreeSpaceStyle = (WCSettings.WCWeatherDegreeSpaceStyle)((rbWeatherDegreeStyleUS.Checked) ? 0 : 1);
            WCMain.wcSettings.WeatherIconSet = cbWeatherIconSet.SelectedIndex;
            // The key is stored exactly as typed, including any surrounding spaces, even though
            // the emptiness check above used the trimmed text.
            WCMain.wcSettings.WeatherAPIKey = tbWeatherAPIKey.Text; 
            WCMain.wcSettings.WeatherPopupUpdateAlert = cbWeatherNotifyOnUpdate.Checked;
            WCMain.wcSettings.WeatherPopupUpdateErrorAlert = cbWeatherNotifyOnUpdateError.Checked;

            // Any state other than the 30-minute button being checked stores 60, so this setting
            // never stays unchanged the way the chains without an else do.
            if (rbWUpdFreq30.Checked)
                WCMain.wcSettings.WeatherUpdateIntervalFC = 30;
            else
                WCMain.wcSettings.WeatherUpdateIntervalFC = 60;

            // Weather position codes 0 to 4 follow the radio button suffixes. If none is checked,
            // the previous position is kept.
            if (rbWeatherPanelPos0.Checked)
                WCMain.wcSettings.WeatherPosition = 0;
            else if (rbWeatherPanelPos1.Checked)
                WCMain.wcSettings.WeatherPosition = 1;
            else if (rbWeatherPanelPos2.Checked)
                WCMain.wcSettings.WeatherPosition = 2;
            else if (rbWeatherPanelPos3.Checked)
                WCMain.wcSettings.WeatherPosition = 3;
            else if (rbWeatherPanelPos4.Checked)
                WCMain.wcSettings.WeatherPosition = 4;

            // The (int) cast drops any fractional part of the numeric box value.
            WCMain.wcSettings.WeatherPanelXOffset = (int)nudWeatherPanelXOffset.Value;
            WCMain.wcSettings.WeatherPanelYOffset = (int)nudWeatherPanelYOffset.Value;
            WCMain.wcSettings.WeatherScaleFactor = positionToScale(tbWeatherPanelScale.Value);
            WCMain.wcSettings.WeatherWSXOffset = (int)nudWSpeedXOffset.Value;
            WCMain.wcSettings.WeatherWSYOffset = (int)nudWSpeedYOffset.Value;

            WCMain.wcSettings.WeatherDisplayOverride = cbWPOverride.Checked;
            WCMain.wcSettings.WeatherFontName = cbWeatherPanelFontName.Text;
            WCMain.wcSettings.WeatherFontColor = panWeatherPanelFontColor.BackColor;
            WCMain.wcSettings.WeatherFontShadowColor = panWeatherPanelFontShadowColor.BackColor;
            WCMain.wcSettings.WeatherTintColor = panWeatherPanelTintColor.BackColor;
            WCMain.wcSettings.WeatherOutlineColor = panWeatherPanelOutlineColor.BackColor;
            WCMain.wcSettings.WeatherOpacity = percentToValueOpacity(tbWeatherPanelOpacity.Value);

            // ** Calendar Tab
            WCMain.wcSettings.DrawCalendar = cbShowCalendar.Checked;

            // Calendar style codes are 0 for column, 1 for row and 2 for corner.
            if (rbCalendarStyleColumn.Checked)
                WCMain.wcSettings.CalendarStyle = 0;
            else if (rbCalendarStyleRow.Checked)
                WCMain.wcSettings.CalendarStyle = 1;
            else if (rbCalendarStyleCorner.Checked)
                WCMain.wcSettings.CalendarStyle = 2;

            // The stored value is a layout code, not a month count. For example, the three-month
            // TNN layout stores 3 and the two-month LT layout stores 2.
            if (rbCalendarMonths1.Checked)
                WCMain.wcSettings.CalendarNumberOfMonths = 0;
            else if (rbCalendarMonths2TN.Checked)
                WCMain.wcSettings.CalendarNumberOfMonths = 1;
            else if (rbCalendarMonths2LT.Checked)
                WCMain.wcSettings.CalendarNumberOfMonths = 2;
            else if (rbCalendarMonths3TNN.Checked)
                WCMain.wcSettings.CalendarNumberOfMonths = 3;
            else if (rbCalendarMonths3LTN.Checked)
                WCMain.wcSettings.CalendarNumberOfMonths = 4;

            WCMain.wcSettings.CalendarWeekendFontTextColor = panCalendarPanelColorTW.BackColor;
            WCMain.wcSettings.CalendarWeekendFontShadowColor = panCalendarPanelColorSW.BackColor;

            WCMain.wcSettings.CalendarTodayCircleEnabled = cbCircleTodayEnabled.Checked;
            WCMain.wcSettings.CalendarTodayCircleFilled = cbCircleFilled.Checked;
            WCMain.wcSettings.CalendarTodayCircleXOffset = (int)nudCircleXOffset.Value;
            WCMain.wcSettings.CalendarTodayCircleYOffset = (int)nudCircleYOffset.Value;
            WCMain.wcSettings.CalendarTodayCircleColor = panCircleColor.BackColor;

            WCMain.wcSettings.CalendarHolidaysUseEnglishName = cbUseEnglishHolidayName.Checked;
            WCMain.wcSettings.CalendarHolidaysRectangleEnabled = cbHolidaysRectangleEnabled.Checked;
            // A null SelectedValue is saved as an empty string. A selected value that is not a
            // string would throw InvalidCastException at the cast. The province code on the next
            // line follows the same rule.
            WCMain.wcSettings.CalendarHolidaysCountryCode = (string)cbHolidayCountries.SelectedValue == null ? string.Empty : (string)cbHolidayCountries.SelectedValue;
            WCMain.wcSettings.CalendarHolidaysProvinceCode = (string)cbHolidayCounties.SelectedValue == null ? string.Empty : (string)cbHolidayCounties.SelectedValue;
            WCMain.wcSettings.CalendarHolidaysRectangleColor = panRectangleColor.BackColor;
            WCMain.wcSettings.CalendarHolidaysRectangleFilled = cbRectangleFilled.Checked;
            WCMain.wcSettings.CalendarHolidaysRectangleXOffset = (int)nudRectangleXOffset.Value;
            WCMain.wcSettings.CalendarHolidaysRectangleYOffset = (int)nudRectangleYOffset.Value;

            WCMain.wcSettings.CalendarShowWeekNumbers = cbCalendarPanelShowWeekNos.Checked;
            WCMain.wcSettings.CalendarFirstDayOfWeekIsMonday = cbCalendarPanelFirstDayOfWeekIsMonday.Checked;

            if (rbCalendarPanelPos0.Checked)
                WCMain.wcSettings.CalendarPosition = 0;
            else if (rbCalendarPanelPos1.Checked)
                WCMain.wcSettings.CalendarPosition = 1;
            else if (rbCalendarPanelPos2.Checked)
                WCMain.wcSettings.CalendarPosition = 2;
            else if (rbCalendarPanelPos3.Checked)
                WCMain.wcSettings.CalendarPosition = 3;

            WCMain.wcSettings.CalendarXOffset = (int)nudCalendarPanelXOffset.Value;
            WCMain.wcSettings.CalendarYOffset = (int)nudCalendarPanelYOffset.Value;
            WCMain.wcSettings.CalendarScaleFactor = positionToScale(tbCalendarPanelScale.Value);

            WCMain.wcSettings.CalendarDisplayOverride = cbCPOverride.Checked;
            WCMain.wcSettings.CalendarFontName = cbCalendarPanelFontName.Text;
            WCMain.wcSettings.CalendarFontColor = panCalendarPanelFontColor.BackColor;
            WCMain.wcSettings.CalendarFontShadowColor = panCalendarPanelFontShadowColor.BackColor;
            WCMain.wcSettings.CalendarTintColor = panCalendarPanelTintColor.BackColor;
            WCMain.wcSettings.CalendarOutlineColor = panCalendarPanelOutlineColor.BackColor;
            WCMain.wcSettings.CalendarOpacity = percentToValueOpacity(tbCalendarPanelOpacity.Value);

            // ** Clock Tab
            WCMain.wcSettings.DrawClock = cbShowClock.Checked;

            // Code 0 is the panel style and codes 1 to 3 are the face styles. The clock-face
            // rebuild near the end only happens for codes above 0.
            if (rbClockStylePanel.Checked)
                WCMain.wcSettings.ClockStyle = 0;
            else if (rbClockStyleSilver.Checked)
                WCMain.wcSettings.ClockStyle = 1;
            else if (rbClockStyleBlue.Checked)
                WCMain.wcSettings.ClockStyle = 2;
            else if (rbClockStyleWhite.Checked)
                WCMain.wcSettings.ClockStyle = 3;

            WCMain.wcSettings.ClockShowDate = cbShowDate.Checked;
            WCMain.wcSettings.ClockDateXOffset = (int)nudClockDateXOffset.Value;
            WCMain.wcSettings.ClockDateYOffset = (int)nudClockDateYOffset.Value;

            // Clock position codes 0 to 6 follow the radio button suffixes. If none is checked,
            // the previous position is kept.
            if (rbClockPanelPos0.Checked)
                WCMain.wcSettings.ClockPosition = 0;
            else if (rbClockPanelPos1.Checked)
                WCMain.wcSettings.ClockPosition = 1;
            else if (rbClockPanelPos2.Checked)
                WCMain.wcSettings.ClockPosition = 2;
            else if (rbClockPanelPos3.Checked)
                WCMain.wcSettings.ClockPosition = 3;
            else if (rbClockPanelPos4.Checked)
                WCMain.wcSettings.ClockPosition = 4;
            else if (rbClockPanelPos5.Checked)
                WCMain.wcSettings.ClockPosition = 5;
            else if (rbClockPanelPos6.Checked)
                WCMain.wcSettings.ClockPosition = 6;

            WCMain.wcSettings.ClockXOffset = (int)nudClockPanelXOffset.Value;
            WCMain.wcSettings.ClockYOffset = (int)nudClockPanelYOffset.Value;
            WCMain.wcSettings.ClockScaleFactor = positionToScale(tbClockPanelScale.Value);

            WCMain.wcSettings.ClockDisplayOverride = cbKPOverride.Checked;
            WCMain.wcSettings.ClockFontName = cbClockPanelFontName.Text;
            WCMain.wcSettings.ClockFontColor = panClockPanelFontColor.BackColor;
            WCMain.wcSettings.ClockFontShadowColor = panClockPanelFontShadowColor.BackColor;
            WCMain.wcSettings.ClockTintColor = panClockPanelTintColor.BackColor;
            WCMain.wcSettings.ClockOutlineColor = panClockPanelOutlineColor.BackColor;
            WCMain.wcSettings.ClockOpacity = percentToValueOpacity(tbClockPanelOpacity.Value);

            WCMain.wcSettings.ClockHourHandColor = panClockPanelHourHandColor.BackColor;
            WCMain.wcSettings.ClockSecondHandColor = panClockPanelSecondHandColor.BackColor;
            WCMain.wcSettings.ClockHourHandSize = (int)nudClockPanelHourHandSize.Value;
            WCMain.wcSettings.ClockSecondHandSize = (int)nudClockPanelSecondHandSize.Value;

            // The date format text is stored as typed and is not checked here.
            WCMain.wcSettings.ClockDateFormat = tbClockPanelDateFormat.Text;
            WCMain.wcSettings.ClockShowSeconds = cbShowSeconds.Checked;
            WCMain.wcSettings.ClockShowAlarmIcon = cbShowAlarmIcon.Checked;

            // ** Event Schedule Tab
            if (cbShowSchedule.Checked)
            {
                // A calendar counts as authorized only when its static object exists and its OAuth
                // access token is non-empty. The && order keeps the token from being read when the
                // object is null.
                bool GCalendarAuthorized = ((WCGoogleEvents.GCalendar != null) && (!string.IsNullOrEmpty(WCGoogleEvents.GCalendar.GoogleOAuthData.AccessToken)));
                bool O365CalendarAuthorized = ((WCOutlookEvents.OCalendar != null) && (!string.IsNullOrEmpty(WCOutlookEvents.OCalendar.OutlookOAuth2Data.AccessToken)));

                // The check only applies to the provider whose radio button is selected. If
                // neither provider is selected, the schedule stays enabled.
                if ((rbGCalendar.Checked && !GCalendarAuthorized) || (rbO365.Checked && !O365CalendarAuthorized))
                {
                    // Unchecking the box on the form means the dialog shows the feature as off,
                    // and the DrawSchedule assignment below reads false.
                    cbShowSchedule.Checked = false;
                    MessageBox.Show("You have enabled the schedule feature but you have not authorized WorldClock to access your calendar. Please go through the calendar authorization process on the Schedule tab in order to enable this feature.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // This reads the checkbox after the authorization check above, so a reset made there
            // is what gets saved.
            WCMain.wcSettings.DrawSchedule = cbShowSchedule.Checked;

            if (rbSchedulePanelPos0.Checked)
                WCMain.wcSettings.SchedulePosition = 0;
            else if (rbSchedulePanelPos1.Checked)
                WCMain.wcSettings.SchedulePosition = 1;
            else if (rbSchedulePanelPos2.Checked)
                WCMain.wcSettings.SchedulePosition = 2;
            else if (rbSchedulePanelPos3.Checked)
                WCMain.wcSettings.SchedulePosition = 3;
            else if (rbSchedulePanelPos4.Checked)
                WCMain.wcSettings.SchedulePosition = 4;
            else if (rbSchedulePanelPos5.Checked)
                WCMain.wcSettings.SchedulePosition = 5;
            else if (rbSchedulePanelPos6.Checked)
                WCMain.wcSettings.SchedulePosition = 6;

            WCMain.wcSettings.ScheduleXOffset = (int)nudSchedulePanelXOffset.Value;
            WCMain.wcSettings.ScheduleYOffset = (int)nudSchedulePanelYOffset.Value;
            // The maximum count, lookahead and cache expiry are truncated to whole numbers by the
            // (int) casts. Their units are whatever the numeric boxes present.
            WCMain.wcSettings.ScheduleMaxDisplayed = (int)nudMaxSchedule.Value;
            WCMain.wcSettings.ScheduleLookahead = (int)nudScheduleLookahead.Value;
            WCMain.wcSettings.ScheduleCacheExpiry = (int)nudEventsCacheExpiry.Value;
            WCMain.wcSettings.ScheduleScaleFactor = positionToScale(tbSchedulePanelScale.Value);

            // If neither calendar radio button is checked, ScheduleCalendarType keeps its previous
            // value.
            if (rbGCalendar.Checked)
                WCMain.wcSettings.ScheduleCalendarType = WCSettings.WCCalendarType.Google;
            else if (rbO365.Checked)
                WCMain.wcSettings.ScheduleCalendarType = WCSettings.WCCalendarType.Outlook365;

            WCMain.wcSettings.ScheduleDisplayOverride = cbEPOverride.Checked;
            WCMain.wcSettings.ScheduleFontName = cbSchedulePanelFontName.Text;
            WCMain.wcSettings.ScheduleFontColor = panSchedulePanelFontColor.BackColor;
            WCMain.wcSettings.ScheduleFontShadowColor = panSchedulePanelFontShadowColor.BackColor;
            WCMain.wcSettings.ScheduleTintColor = panSchedulePanelTintColor.BackColor;
            WCMain.wcSettings.ScheduleOutlineColor = panSchedulePanelOutlineColor.BackColor;
            WCMain.wcSettings.ScheduleOpacity = percentToValueOpacity(tbSchedulePanelOpacity.Value);

            // ** Sun and Moon Info Tab
            WCMain.wcSettings.DrawSunMoonInfo = cbShowMoon.Checked;

            // Moon panel position codes 0 to 4 follow the radio button suffixes. If none is
            // checked, the previous position is kept.
            if (rbMoonPanelPos0.Checked)
                WCMain.wcSettings.MoonPosition = 0;
            else if (rbMoonPanelPos1.Checked)
                WCMain.wcSettings.MoonPosition = 1;
            else if (rbMoonPanelPos2.Checked)
                WCMain.wcSettings.MoonPosition = 2;
            else if (rbMoonPanelPos3.Checked)
                WCMain.wcSettings.MoonPosition = 3;
            else if (rbMoonPanelPos4.Checked)
                WCMain.wcSettings.MoonPosition = 4;

            WCMain.wcSettings.MoonXOffset = (int)nudMoonPanelXOffset.Value;
            WCMain.wcSettings.MoonYOffset = (int)nudMoonPanelYOffset.Value;
            WCMain.wcSettings.MoonScaleFactor = positionToScale(tbSunMoonPanelScale.Value);

            WCMain.wcSettings.MoonPhaseTextColor = panSunMoonPhaseTextColor.BackColor;
            WCMain.wcSettings.MoonPhaseTextShadowColor = panSunMoonPhaseTextShadowColor.BackColor;

            WCMain.wcSettings.MoonDisplayOverride = cbMPOverride.Checked;
            WCMain.wcSettings.MoonFontName = cbMoonPanelFontName.Text;
            WCMain.wcSettings.MoonFontColor = panMoonPanelFontColor.BackColor;
            WCMain.wcSettings.MoonFontShadowColor = panMoonPanelFontShadowColor.BackColor;
            WCMain.wcSettings.MoonTintColor = panMoonPanelTintColor.BackColor;
            WCMain.wcSettings.MoonOutlineColor = panMoonPanelOutlineColor.BackColor;
            WCMain.wcSettings.MoonOpacity = percentToValueOpacity(tbMoonPanelOpacity.Value);

            // ** SMTP  Tab
            WCMain.wcSettings.SMTPServer = tbSMTPServer.Text;
            WCMain.wcSettings.SMTPReturnAddr = tbSMTPReplyAddress.Text;
            WCMain.wcSettings.SMTPSecure = cbSMTPSecure.Checked;
            WCMain.wcSettings.SMTPEnableSSL = cbSMTPEnableSSL.Checked;
            WCMain.wcSettings.SMTPUsername = tbSMTPUsername.Text;
            WCMain.wcSettings.SMTPPassword = tbSMTPPassword.Text;
            // Port text that does not parse as an int, such as "25a" or an empty box, is stored as
            // 0.
            if (!int.TryParse(tbSMTPPort.Text, out int Port))
                Port = 0;
            WCMain.wcSettings.SMTPPort = Port;

            // ** Proxy Tab
            WCMain.wcSettings.UseProxy = cbUseProxy.Checked;
            // The proxy type is stored as the combo box index.
            WCMain.wcSettings.ProxyType = cbProxyType.SelectedIndex;
            WCMain.wcSettings.ProxyServer = tbProxyName.Text;
            if (!int.TryParse(tbProxyPort.Text, out int ProxyPort))
                ProxyPort = 0;
            WCMain.wcSettings.ProxyPort = ProxyPort;
            WCMain.wcSettings.ProxyUserName = tbProxyID.Text;
            WCMain.wcSettings.ProxyPassword = tbProxyPW.Text;

            // ** Geo Code Tab
            if (!double.TryParse(tbLatitude.Text, out double NewLatitude))
                NewLatitude = 0;
            // double.TryParse uses the current culture's number format. Unparsable text is stored
            // as 0, which cannot be told apart from a real latitude of 0. Longitude below follows
            // the same rule.
            WCMain.wcSettings.Latitude = NewLatitude;

            if (!double.TryParse(tbLongitude.Text, out double NewLongitude))
                NewLongitude = 0;
            WCMain.wcSettings.Longitude = NewLongitude;

            WCMain.wcSettings.GeocodeAddress = tbGeoCodeAddress.Text;

            // ** Taskbar Tab
            WCMain.wcSettings.TaskbarNoClock = (cbTaskbar.Checked) ? 0 : 1;
            WCMain.wcSettings.TaskbarFont = cbTaskbarFontName.Text;
            WCMain.wcSettings.TaskbarFontSize = (int)nudTaskbarFontSize.Value;
            WCMain.wcSettings.TaskbarForeColor = panTaskbarForeColor.BackColor;
            WCMain.wcSettings.TaskbarUseBackColor = (cbTaskbarUseBGColor.Checked) ? 1 : 0;
            WCMain.wcSettings.TaskbarBackColor = panTaskbarBackColor.BackColor;
            // One combo box drives two settings. Index 0 gives no second colour and direction 0.
            // Index 1 gives a second colour and direction 0. Index 2 or higher gives a second
            // colour and direction 1. No selection (-1) is treated like index 0.
            WCMain.wcSettings.TaskbarUseBackColor2 = (cbTaskbarGradDir.SelectedIndex > 0) ? 1 : 0;
            WCMain.wcSettings.TaskbarGradDir = (cbTaskbarGradDir.SelectedIndex > 1) ? 1 : 0;
            WCMain.wcSettings.TaskbarBackColor2 = panTaskbarBackColor2.BackColor;
            // Flags for the taskbar are stored as 1 or 0 rather than as bools, matching the other
            // Taskbar* integer settings.
            WCMain.wcSettings.TaskbarBold = (cbTaskbarBold.Checked) ? 1 : 0;
            WCMain.wcSettings.TaskbarItalic = (cbTaskbarItalic.Checked) ? 1 : 0;
            WCMain.wcSettings.TaskbarClockHeight = (int)nudTaskbarClockHeight.Value;
            WCMain.wcSettings.TaskbarClockWidth = (int)nudTaskbarClockWidth.Value;
            WCMain.wcSettings.TaskbarVertPos = (int)nudTaskbarVertPos.Value;
            WCMain.wcSettings.TaskbarLineHeight = (int)nudTaskbarLineHeight.Value;

            // Left stores 1 and right stores 2. Because of the final else, any other state stores
            // 0, so this value is always rewritten.
            if (rbTaskbarTextPosL.Checked)
                WCMain.wcSettings.TaskbarTextPos = 1;
            else if (rbTaskbarTextPosR.Checked)
                WCMain.wcSettings.TaskbarTextPos = 2;
            else
                WCMain.wcSettings.TaskbarTextPos = 0;

            WCMain.wcSettings.TaskbarHour12 = (cbTaskbarHour12.Checked) ? 1 : 0;
            WCMain.wcSettings.TaskbarHourZero = (cbTaskbarHourZero.Checked) ? 1 : 0;

            // The readable placeholder words in the format are swapped for the USTR0 to USTR3
            // tokens before storing. For example, "HH:mm TEMP CITY" becomes "HH:mm USTR0 USTR3".
            // Replace is case-sensitive, so "temp" is left unchanged.
            string TempDTF = tbTaskbarFormat.Text;
            TempDTF = TempDTF.Replace("TEMP", "USTR0");
            TempDTF = TempDTF.Replace("COND", "USTR1");
            TempDTF = TempDTF.Replace("WIND", "USTR2");
            TempDTF = TempDTF.Replace("CITY", "USTR3");

            WCMain.wcSettings.TaskbarDateTimeFormat = TempDTF;

            // The tooltip format gets the same four substitutions. Both mappings must stay
            // identical so the two formats use the same tokens.
            TempDTF = tbTaskbarTooltipFormat.Text;
            TempDTF = TempDTF.Replace("TEMP", "USTR0");
            TempDTF = TempDTF.Replace("COND", "USTR1");
            TempDTF = TempDTF.Replace("WIND", "USTR2");
            TempDTF = TempDTF.Replace("CITY", "USTR3");
            WCMain.wcSettings.TaskbarTooltipDateTimeFormat = TempDTF;

            // The tooltip display time is truncated to an int from the numeric box.
            WCMain.wcSettings.TaskbarTooltipDispTime = (int)nudTaskbarTooltipDispTime.Value;
            WCMain.wcSettings.TaskbarTooltipStyle = (rbTaskbarTooltipStyleN.Checked) ? 0 : 1;

            // Persisting happens only after every tab has been copied in, and before the change
            // checks below, which read the just-saved values.
            WCMain.wcSettings.SaveRegistrySettingsAll();

            // The night bitmap is rebuilt only when style, opacity or tint differs from the copies
            // kept on the form. Those copies are updated first, so saving again with no changes
            // does not rebuild. LastGeneratedDayNightBitmapTimestamp is then set to null.
            if ((WCMain.wcSettings.NightShadowStyle != oldNightShadowStyle) || (WCMain.wcSettings.NightShadowOpacity != oldNightShadowOpacity) || (WCMain.wcSettings.NightShadowTint != oldNightShadowTint))
            {
                oldNightShadowStyle = WCMain.wcSettings.NightShadowStyle;
                oldNightShadowOpacity=WCMain.wcSettings.NightShadowOpacity;
                oldNightShadowTint=WCMain.wcSettings.NightShadowTint;
                WCMain.wcBitmapHandler.CreateNightBitmap();
                WCMain.wcBitmapHandler.LastGeneratedDayNightBitmapTimestamp = null;
            }

            // A change of edge style deletes the stored mask file and nulls its timestamp.
            // File.Delete does not treat a missing file as an error.
            if (WCMain.wcSettings.TerminatorZone != oldTerminatorZone)
            {
                oldTerminatorZone = WCMain.wcSettings.TerminatorZone;
                File.Delete(WCMain.wcBitmapHandler.MaskFileName);
                WCMain.wcBitmapHandler.LastGeneratedDayNightMaskTimestamp = null;
            }

            // If clock face Style changed and not partern backgrounds, then clear out clock face bitmaps to force recreation
            if (clockSettingsChanged && WCMain.wcSettings.ClockStyle > 0)
                WCDrawClock.CreateClockFaceBitmaps();

            // The main window is invalidated only when it is visible.
            if (WCMain.wcMain.Visible)
                WCMain.wcMain.Invalidate();
            
            // The null test comes first, so HookEnabled is never read on a missing taskbar object.
            // The refresh is sent only when the hook is enabled.
            if ((WCMain.wcTaskbar != null) && (WCMain.wcTaskbar.HookEnabled))
                WCMain.wcTaskbar.SendRefresh();
        }
    }
}
