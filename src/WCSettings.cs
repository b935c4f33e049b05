/*
 * Holds the program's settings as public properties and keeps them under HKEY_CURRENT_USER in five
 * registry keys. SectionOf maps each property name to its key, and both the constructor and
 * SaveRegistrySettingsSection enumerate the public instance properties by reflection, reading or
 * writing only those whose section matches. ReadValue and WriteValue convert between property
 * types and registry values: strings, doubles and TimeSpans as strings, bools, ints, enums and
 * colours as DWORDs, byte arrays as binary. It also reads and sets the program's value in the
 * Windows Run key and maps the icon set index to a zip file name.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace WorldClock
{
    /// <summary>
    /// All user settings. Every public property is kept in one of the five registry sections
    /// below (see SectionOf) and is read back by the constructor; a missing key or value keeps
    /// the default given by the property initializer.
    /// </summary>
    public class WCSettings
    {
        #region Registry sections

        /// <summary>
        /// These are fields, not properties, so the reflection loops never store them; each
        /// section's values are written under the key path with the property's own name as value
        /// name.
        /// </summary>
        public readonly string cRegBaseKeyP = @"Software\WorldClock\Preferences";
        public readonly string cRegBaseKeyPS = @"Software\WorldClock\Preferences\Schedule";
        public readonly string cRegBaseKeyPW = @"Software\WorldClock\Preferences\Weather";
        public readonly string cRegBaseKeyPM = @"Software\WorldClock\Preferences\Map";
        public readonly string cRegBaseKeyT = @"Software\WorldClock\Taskbar";

        /// <summary>
        /// The same path is opened under HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE, depending on
        /// allUsers.
        /// </summary>
        private const string cRunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string cRunValue = "WorldClock";

        // Encrypted default for OutlookOAuth2Data; no hidden value is shipped.
        public static string OutlookOAuth2DataDefault = "";

        #endregion

        #region Enums and nested types

        /// <summary>
        /// Enums are stored as their DWORD numbers, and ReadValue drops numbers that no member has,
        /// so changing a member's number changes or discards what users already saved.
        /// </summary>
        public enum WCWeatherAPI
        {
            AccuWeather = 0,
            AccuWeatherF = 1,
            AccuWeatherS = 2,
            OpenWeatherMap = 3,
            Weatherbit = 4,
            TheWeatherChannel = 5,
            TheWeatherCompany = 6,
            TomorrowIo = 7
        }

        // 0 is US style ("Chicago"), 1 is APA style.
        public enum WCWeatherDegreeSpaceStyle
        {
            US = 0,
            APA = 1
        }

        public enum WCCalendarType
        {
            Google = 0,
            Outlook365 = 1
        }

        public enum WCSoundHourMode
        {
            None = 0,
            Toll = 1,
            BigBen = 2,
            Both = 3
        }

        public enum WCGeocodeAPI
        {
            Mapbox = 0,
            Google = 1,
            Bing = 2
        }

        public enum WCStartupMode
        {
            Normal = 0,
            Maximized = 1,
            FullScreen = 2,
            Custom = 3
        }

        /// <summary>
        /// Stored as three values per slot whose names end in the slot index, e.g. LocationWCID0,
        /// OffsetLon0 and OffsetLat0 for the first slot.
        /// </summary>
        public class LocationPanelRec
        {
            public int LocationWCID { get; set; }
            public double OffsetLon { get; set; }
            public double OffsetLat { get; set; }
        }

        #endregion

        #region General (cRegBaseKeyP)

        public WCStartupMode StartupMode { get; set; } = WCStartupMode.Normal;
        public int StartupMonitor { get; set; } = 0;
        public bool Use24HourTime { get; set; } = false;
        public bool InternetCheck { get; set; } = true;
        // Runtime state only, never written to the registry.
        public bool InternetAvailable { get; set; } = true;
        public bool MinimizeToTray { get; set; } = false;
        public bool InvertMoon { get; set; } = false;

        public WCSoundHourMode SoundHourMode { get; set; } = WCSoundHourMode.None;
        public bool SoundQuarterHour { get; set; } = false;
        public bool QuietTimeEnabled { get; set; } = false;
        /// <summary>
        /// TimeSpans are stored in the "c" format and must parse back exactly, e.g. 22:00 is
        /// written as "22:00:00"; a value that does not parse keeps this default.
        /// </summary>
        public TimeSpan QuietTimeStart { get; set; } = new TimeSpan(22, 0, 0);
        public TimeSpan QuietTimeEnd { get; set; } = new TimeSpan(7, 0, 0);

        public bool MClocksDrawSecondsHand { get; set; } = true;
        public bool MClocksDrawOuterRim { get; set; } = true;
        public bool MClocksDrawBorder { get; set; } = true;
        public bool MClocksTransparentTheme { get; set; } = false;

        // Master look of the info panels (same values as btnMasterPanelReset_Click).
        public string PanelFontName { get; set; } = "Segoe UI";
        /// <summary>
        /// Colours are written as their ARGB integer; reading builds the colour from that number,
        /// so it keeps the ARGB value but not a known-colour name.
        /// </summary>
        public Color PanelFontColor { get; set; } = Color.White;
        public Color PanelFontShadowColor { get; set; } = Color.Black;
        public Color PanelTintColor { get; set; } = Color.Black;
        public Color PanelOutlineColor { get; set; } = Color.Silver;
        public Color PanelHeaderColor { get; set; } = Color.Orange;
        public int PanelOpacity { get; set; } = 102;
        public int PanelRoundness { get; set; } = 5;

        // World map
        public bool DrawEquator { get; set; } = false;
        public bool DrawTropics { get; set; } = false;
        public bool DrawEcliptic { get; set; } = false;
        public Color WorldLinesColor { get; set; } = Color.Yellow;
        public bool DrawClouds { get; set; } = false;
        public bool DrawSunPosition { get; set; } = true;
        public int SunRadius { get; set; } = 32;
        public bool UseSunIconFromWeatherIconSet { get; set; } = false;
        public bool DrawMoonPosition { get; set; } = true;
        public int MoonRadius { get; set; } = 32;
        public bool MapOneMonitor { get; set; } = false;
        public int MapCenterIdx { get; set; } = 0;

        // Night shadow: style 0 = night lights, 1 = shading; TerminatorZone = gradual edge.
        public bool DrawNightShadow { get; set; } = true;
        public int NightShadowStyle { get; set; } = 1;
        public int NightShadowOpacity { get; set; } = 160;
        public Color NightShadowTint { get; set; } = Color.Black;
        public bool TerminatorZone { get; set; } = true;

        // Panels that need outside setup stay off on a fresh install.
        public bool DrawWeather { get; set; } = false;
        public bool DrawSchedule { get; set; } = false;
        public bool DrawCalendar { get; set; } = true;
        public bool DrawClock { get; set; } = true;
        public bool DrawSunMoonInfo { get; set; } = false;

        // Calendar panel (positions 0..3: TL, TR, BL, BR)
        public int CalendarStyle { get; set; } = 0;
        public int CalendarNumberOfMonths { get; set; } = 0;
        public bool CalendarShowWeekNumbers { get; set; } = false;
        public bool CalendarFirstDayOfWeekIsMonday { get; set; } = false;
        public Color CalendarWeekendFontTextColor { get; set; } = Color.Orange;
        public Color CalendarWeekendFontShadowColor { get; set; } = Color.Black;
        public bool CalendarTodayCircleEnabled { get; set; } = true;
        public bool CalendarTodayCircleFilled { get; set; } = false;
        public int CalendarTodayCircleXOffset { get; set; } = 0;
        public int CalendarTodayCircleYOffset { get; set; } = 0;
        public Color CalendarTodayCircleColor { get; set; } = Color.Yellow;
        public bool CalendarHolidaysUseEnglishName { get; set; } = true;
        public bool CalendarHolidaysRectangleEnabled { get; set; } = true;
        public string CalendarHolidaysCountryCode { get; set; } = "US";
        public string CalendarHolidaysProvinceCode { get; set; } = "";
        public Color CalendarHolidaysRectangleColor { get; set; } = Color.Red;
        public bool CalendarHolidaysRectangleFilled { get; set; } = false;
        public int CalendarHolidaysRectangleXOffset { get; set; } = 0;
        public int CalendarHolidaysRectangleYOffset { get; set; } = 0;
        public bool CalendarEventsRectangleEnabled { get; set; } = true;
        public bool CalendarEventsRectangleFilled { get; set; } = false;
        public int CalendarPosition { get; set; } = 1;
        public int CalendarXOffset { get; set; } = 0;
        public int CalendarYOffset { get; set; } = 0;
        /// <summary>
        /// Doubles are saved as round-trip strings in the invariant culture, e.g. 1.0 becomes "1",
        /// so a decimal comma in the user's culture cannot break reading.
        /// </summary>
        public double CalendarScaleFactor { get; set; } = 1.0;
        public bool CalendarDisplayOverride { get; set; } = false;
        public string CalendarFontName { get; set; } = "Segoe UI";
        public Color CalendarFontColor { get; set; } = Color.White;
        public Color CalendarFontShadowColor { get; set; } = Color.Black;
        public Color CalendarTintColor { get; set; } = Color.Black;
        public Color CalendarOutlineColor { get; set; } = Color.Silver;
        public int CalendarOpacity { get; set; } = 102;

        // Clock panel (style 0 = panel, 1..3 = analog faces; positions 0..6)
        public int ClockStyle { get; set; } = 0;
        public bool ClockShowDate { get; set; } = true;
        public int ClockDateXOffset { get; set; } = 0;
        public int ClockDateYOffset { get; set; } = 0;
        public int ClockPosition { get; set; } = 3;
        public int ClockXOffset { get; set; } = 0;
        public int ClockYOffset { get; set; } = 0;
        public double ClockScaleFactor { get; set; } = 1.0;
        public bool ClockDisplayOverride { get; set; } = false;
        public string ClockFontName { get; set; } = "Segoe UI";
        public Color ClockFontColor { get; set; } = Color.White;
        public Color ClockFontShadowColor { get; set; } = Color.Black;
        public Color ClockTintColor { get; set; } = Color.Black;
        public Color ClockOutlineColor { get; set; } = Color.Silver;
        public int ClockOpacity { get; set; } = 102;
        public Color ClockHourHandColor { get; set; } = Color.Black;
        public Color ClockSecondHandColor { get; set; } = Color.Red;
        public int ClockHourHandSize { get; set; } = 4;
        public int ClockSecondHandSize { get; set; } = 4;
        public string ClockDateFormat { get; set; } = "ddd, MMM d";
        public bool ClockShowSeconds { get; set; } = true;
        public bool ClockShowAlarmIcon { get; set; } = false;

        // Sun/moon info panel (positions 0..4)
        public int MoonPosition { get; set; } = 2;
        public int MoonXOffset { get; set; } = 0;
        public int MoonYOffset { get; set; } = 0;
        public double MoonScaleFactor { get; set; } = 1.0;
        public Color MoonPhaseTextColor { get; set; } = Color.White;
        public Color MoonPhaseTextShadowColor { get; set; } = Color.Black;
        public bool MoonDisplayOverride { get; set; } = false;
        public string MoonFontName { get; set; } = "Segoe UI";
        public Color MoonFontColor { get; set; } = Color.White;
        public Color MoonFontShadowColor { get; set; } = Color.Black;
        public Color MoonTintColor { get; set; } = Color.Black;
        public Color MoonOutlineColor { get; set; } = Color.Silver;
        public int MoonOpacity { get; set; } = 102;

        // E-mail
        public string SMTPServer { get; set; } = "";
        public string SMTPReturnAddr { get; set; } = "";
        public bool SMTPSecure { get; set; } = false;
        public bool SMTPEnableSSL { get; set; } = false;
        public string SMTPUsername { get; set; } = "";
        public string SMTPPassword { get; set; } = "";
        public int SMTPPort { get; set; } = 25;

        // Proxy (type 0 = HTTP, 1 = SOCKS4, 2 = SOCKS5)
        public bool UseProxy { get; set; } = false;
        public int ProxyType { get; set; } = 0;
        public string ProxyServer { get; set; } = "";
        public int ProxyPort { get; set; } = 8080;
        public string ProxyUserName { get; set; } = "";
        public string ProxyPassword { get; set; } = "";

        // Own location (New York City) and geocoding
        public double Latitude { get; set; } = 40.7128;
        public double Longitude { get; set; } = -74.006;
        public string GeocodeAddress { get; set; } = "New York, NY, USA";
        public WCGeocodeAPI GeocodeAPI { get; set; } = WCGeocodeAPI.Mapbox;
        public string GeocodeAPIKey { get; set; } = "";

        // Time zone passed to tomorrow.io; "auto" lets it use the location's zone.
        public string Timezone { get; set; } = "auto";

        #endregion

        #region Schedule (cRegBaseKeyPS)

        public WCCalendarType ScheduleCalendarType { get; set; } = WCCalendarType.Google;
        public int SchedulePosition { get; set; } = 0;
        public int ScheduleXOffset { get; set; } = 0;
        public int ScheduleYOffset { get; set; } = 0;
        public int ScheduleMaxDisplayed { get; set; } = 5;
        public int ScheduleLookahead { get; set; } = 1;
        public int ScheduleCacheExpiry { get; set; } = 15;
        public double ScheduleScaleFactor { get; set; } = 1.0;
        public bool ScheduleDisplayOverride { get; set; } = false;
        public string ScheduleFontName { get; set; } = "Segoe UI";
        public Color ScheduleFontColor { get; set; } = Color.White;
        public Color ScheduleFontShadowColor { get; set; } = Color.Black;
        public Color ScheduleTintColor { get; set; } = Color.Black;
        public Color ScheduleOutlineColor { get; set; } = Color.Silver;
        public int ScheduleOpacity { get; set; } = 102;

        /// <summary>
        /// These three have no Schedule prefix and are placed in the Schedule section by name in
        /// SectionOf.
        /// </summary>
        public string GoogleOAuth2Data { get; set; } = "";
        public string OutlookOAuth2Data { get; set; } = "";
        /// <summary>
        /// Null means no cache: saving deletes the value, and a missing or non-binary value reads
        /// back as null.
        /// </summary>
        public byte[] OutlookTokenCache { get; set; } = null;

        #endregion

        #region Weather (cRegBaseKeyPW)

        public WCWeatherAPI WeatherAPI { get; set; } = WCWeatherAPI.AccuWeatherF;
        public string WeatherAPIKey { get; set; } = "";
        public string WeatherCityName { get; set; } = "";
        public string WeatherCityCode { get; set; } = "";
        public string WeatherCityDisplayName { get; set; } = "";
        public double WeatherCityLatitude { get; set; } = 0;
        public double WeatherCityLongitude { get; set; } = 0;
        public string WeatherCityTimezone { get; set; } = "";
        public Color WeatherCityFontColorT { get; set; } = Color.White;
        public Color WeatherCityFontColorS { get; set; } = Color.Black;
        public bool WeatherCityFontBold { get; set; } = false;
        public bool WeatherCityFontItalic { get; set; } = false;
        public bool WeatherCityFontUnderline { get; set; } = false;
        // 0 = imperial; TWC/TWCo also 1 = metric, 2 = hybrid (UK).
        public int WeatherUnits { get; set; } = 0;
        public int WeatherWindIconColor { get; set; } = 0;
        public WCWeatherDegreeSpaceStyle WeatherDegreeSpaceStyle { get; set; } = WCWeatherDegreeSpaceStyle.US;
        public int WeatherWindIconStyle { get; set; } = 0;
        public int WeatherIconSet { get; set; } = 0;
        public bool WeatherPopupUpdateAlert { get; set; } = false;
        public bool WeatherPopupUpdateErrorAlert { get; set; } = false;
        public int WeatherUpdateIntervalFC { get; set; } = 30;
        // Positions 0..4: TL, TR, BL, BR, centre.
        public int WeatherPosition { get; set; } = 0;
        public int WeatherPanelXOffset { get; set; } = 0;
        public int WeatherPanelYOffset { get; set; } = 0;
        public double WeatherScaleFactor { get; set; } = 1.0;
        public int WeatherWSXOffset { get; set; } = 0;
        public int WeatherWSYOffset { get; set; } = 0;
        public bool WeatherDisplayOverride { get; set; } = false;
        public string WeatherFontName { get; set; } = "Segoe UI";
        public Color WeatherFontColor { get; set; } = Color.White;
        public Color WeatherFontShadowColor { get; set; } = Color.Black;
        public Color WeatherTintColor { get; set; } = Color.Black;
        public Color WeatherOutlineColor { get; set; } = Color.Silver;
        public int WeatherOpacity { get; set; } = 102;

        #endregion

        #region Location panels (cRegBaseKeyPM)

        // LocationWCID -1 marks a free slot.
        public LocationPanelRec[] LocationPanelRecs { get; set; } = new LocationPanelRec[]
        {
            new LocationPanelRec { LocationWCID = -1 },
            new LocationPanelRec { LocationWCID = -1 },
            new LocationPanelRec { LocationWCID = -1 },
            new LocationPanelRec { LocationWCID = -1 }
        };

        /// <summary>
        /// The Location prefix puts this and every following Location property into the map
        /// section, which WCRelocatePanels saves on its own.
        /// </summary>
        public bool LocationUseFlagAsBackground { get; set; } = false;
        public bool LocationColorHighlightRelocatedPanels { get; set; } = true;
        public bool LocationUseFastRedrawRelocatedPanels { get; set; } = false;
        public Color LocationNameTimeColorT { get; set; } = Color.White;
        public Color LocationNameTimeColorS { get; set; } = Color.Black;
        public Color LocationDateColorT { get; set; } = Color.Gainsboro;
        public Color LocationDateColorS { get; set; } = Color.Black;
        public double LocationScaleFactor { get; set; } = 1.0;
        public bool LocationDisplayOverride { get; set; } = false;
        public string LocationFontName { get; set; } = "Segoe UI";
        public Color LocationTintColor { get; set; } = Color.Black;
        public Color LocationOutlineColor { get; set; } = Color.Silver;
        public int LocationOpacity { get; set; } = 102;

        #endregion

        #region Taskbar clock (cRegBaseKeyT)

        // Integer switches: 1 = on, 0 = off. TaskbarNoClock 1 keeps the hook unloaded.
        public int TaskbarNoClock { get; set; } = 1;
        public string TaskbarFont { get; set; } = "Segoe UI";
        public int TaskbarFontSize { get; set; } = 9;
        public Color TaskbarForeColor { get; set; } = Color.White;
        public int TaskbarBold { get; set; } = 0;
        public int TaskbarItalic { get; set; } = 0;
        public int TaskbarUseBackColor { get; set; } = 0;
        public Color TaskbarBackColor { get; set; } = Color.Black;
        public int TaskbarUseBackColor2 { get; set; } = 0;
        public int TaskbarGradDir { get; set; } = 0;
        public Color TaskbarBackColor2 { get; set; } = Color.DimGray;
        // 0 = centre, 1 = left, 2 = right.
        public int TaskbarTextPos { get; set; } = 0;
        public int TaskbarClockHeight { get; set; } = 0;
        public int TaskbarClockWidth { get; set; } = 0;
        public int TaskbarVertPos { get; set; } = 0;
        public int TaskbarLineHeight { get; set; } = 4;
        public int TaskbarHour12 { get; set; } = 0;
        public int TaskbarHourZero { get; set; } = 1;
        // The taskbar formats' own language (WCTaskbarClock.ClockText); defaults as in the Preferences' designer.
        public string TaskbarDateTimeFormat { get; set; } = "_h:nn tt\\nyyyy-mm-dd";
        /// <summary>
        /// Strings are written with null turned into an empty string, so a null property reads back
        /// as "".
        /// </summary>
        public string TaskbarTooltipDateTimeFormat { get; set; } = "\"WorldClock\" LDATE";
        public int TaskbarTooltipDispTime { get; set; } = 5;
        // 0 = normal, 1 = balloon.
        public int TaskbarTooltipStyle { get; set; } = 0;

        #endregion

        #region Constructor and registry persistence

        /// <summary>
        /// Each section is read in turn; a missing key or value leaves the property initializer's
        /// default, so a fresh install starts with those defaults.
        /// </summary>
        public WCSettings()
        {
            ReadSection(cRegBaseKeyP);
            ReadSection(cRegBaseKeyPS);
            ReadSection(cRegBaseKeyPW);
            ReadSection(cRegBaseKeyPM);
            ReadSection(cRegBaseKeyT);
        }

        public void SaveRegistrySettingsAll()
        {
            // Each section call rewrites every stored property of that section, not only the ones
            // that changed.
            SaveRegistrySettingsSection(cRegBaseKeyP);
            SaveRegistrySettingsSection(cRegBaseKeyPS);
            SaveRegistrySettingsSection(cRegBaseKeyPW);
            SaveRegistrySettingsSection(cRegBaseKeyPM);
            SaveRegistrySettingsSection(cRegBaseKeyT);
        }

        /// <summary>
        /// Array.IndexOf compares strings by value, so any string equal to one of the five paths is
        /// accepted, not only these fields.
        /// </summary>
        public void SaveRegistrySettingsSection(string section)
        {
            // Only the five known sections are written.
            if (Array.IndexOf(new string[] { cRegBaseKeyP, cRegBaseKeyPS, cRegBaseKeyPW, cRegBaseKeyPM, cRegBaseKeyT }, section) < 0)
            {
                return;
            }

            // CreateSubKey opens the key for writing, creating it and its parents when they do not
            // exist yet.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(section))
            {
                if (key == null)
                {
                    return;
                }

                foreach (PropertyInfo pi in typeof(WCSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (SectionOf(pi.Name) != section)
                    {
                        continue;
                    }

                    // The location slots are one array property; it is flattened into indexed
                    // values here, and null elements are skipped so their values stay as they
                    // were.
                    if (pi.PropertyType == typeof(LocationPanelRec[]))
                    {
                        LocationPanelRec[] recs = LocationPanelRecs ?? new LocationPanelRec[0];
                        for (int i = 0; i < recs.Length; i++)
                        {
                            if (recs[i] != null)
                            {
                                WriteValue(key, "LocationWCID" + i, typeof(int), recs[i].LocationWCID);
                                WriteValue(key, "OffsetLon" + i, typeof(double), recs[i].OffsetLon);
                                WriteValue(key, "OffsetLat" + i, typeof(double), recs[i].OffsetLat);
                            }
                        }
                    }
                    else
                    {
                        // Types that WriteValue has no branch for are skipped silently, so a new
                        // property of such a type is never stored.
                        WriteValue(key, pi.Name, pi.PropertyType, pi.GetValue(this, null));
                    }
                }
            }
        }

        /// <summary>
        /// The registry section that holds a property, or null for properties that are not saved.
        /// </summary>
        private string SectionOf(string name)
        {
            // Checked first because it is runtime state; returning null matches no section, so
            // both loops skip it.
            if (name == "InternetAvailable")
            {
                return null;
            }
            // Prefixes are tested in order, and the first match wins, e.g. "WeatherAPI" goes to
            // the weather key, "TaskbarFont" to the taskbar key and "Latitude" to the general key;
            // a new property's name alone decides where it is stored.
            if (name.StartsWith("Taskbar", StringComparison.Ordinal))
            {
                return cRegBaseKeyT;
            }
            if (name.StartsWith("Weather", StringComparison.Ordinal))
            {
                return cRegBaseKeyPW;
            }
            if (name.StartsWith("Schedule", StringComparison.Ordinal) || name == "GoogleOAuth2Data" ||
                name == "OutlookOAuth2Data" || name == "OutlookTokenCache")
            {
                return cRegBaseKeyPS;
            }
            if (name.StartsWith("Location", StringComparison.Ordinal))
            {
                return cRegBaseKeyPM;
            }
            return cRegBaseKeyP;
        }

        /// <summary>
        /// Missing keys are normal on first start; the key is opened read-only.
        /// </summary>
        private void ReadSection(string section)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(section))
                {
                    if (key == null)
                    {
                        return;
                    }

                    foreach (PropertyInfo pi in typeof(WCSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (SectionOf(pi.Name) != section)
                        {
                            continue;
                        }

                        if (pi.PropertyType == typeof(LocationPanelRec[]))
                        {
                            // Reads into the four elements the initializer created, so the slot
                            // count stays four whatever is in the registry, and each of the three
                            // values is kept only when it reads back.
                            for (int i = 0; i < LocationPanelRecs.Length; i++)
                            {
                                object v;
                                if ((v = ReadValue(key, "LocationWCID" + i, typeof(int))) != null)
                                {
                                    LocationPanelRecs[i].LocationWCID = (int)v;
                                }
                                if ((v = ReadValue(key, "OffsetLon" + i, typeof(double))) != null)
                                {
                                    LocationPanelRecs[i].OffsetLon = (double)v;
                                }
                                if ((v = ReadValue(key, "OffsetLat" + i, typeof(double))) != null)
                                {
                                    LocationPanelRecs[i].OffsetLat = (double)v;
                                }
                            }
                        }
                        else
                        {
                            object value = ReadValue(key, pi.Name, pi.PropertyType);
                            if (value != null)
                            {
                                // The converted value already has the property's type, so SetValue
                                // needs no further cast.
                                pi.SetValue(this, value, null);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable section keeps its defaults.
            }
        }

        /// <summary>
        /// Reads one value converted to the given type, or null when it is missing or unusable.
        /// </summary>
        private static object ReadValue(RegistryKey key, string name, Type type)
        {
            // GetValue returns null for a missing value, which maps to "keep the default".
            object raw = key.GetValue(name);

            if (raw == null)
            {
                return null;
            }

            try
            {
                if (type == typeof(string))
                {
                    return Convert.ToString(raw, CultureInfo.InvariantCulture);
                }
                if (type == typeof(byte[]))
                {
                    // A value of another registry kind gives null here rather than an exception.
                    return raw as byte[];
                }
                if (type == typeof(double))
                {
                    double d;
                    // A string written by WriteValue or a number stored as a DWORD both pass
                    // through the string form before parsing.
                    if (double.TryParse(Convert.ToString(raw, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    {
                        return d;
                    }
                    return null;
                }
                if (type == typeof(TimeSpan))
                {
                    TimeSpan ts;
                    if (TimeSpan.TryParseExact(Convert.ToString(raw, CultureInfo.InvariantCulture), "c", CultureInfo.InvariantCulture, out ts))
                    {
                        return ts;
                    }
                    return null;
                }

                // Everything else is kept as a DWORD.
                int i = Convert.ToInt32(raw, CultureInfo.InvariantCulture);

                if (type == typeof(bool))
                {
                    // Any nonzero number counts as true.
                    return i != 0;
                }
                if (type == typeof(Color))
                {
                    return Color.FromArgb(i);
                }
                if (type.IsEnum)
                {
                    // Enum.IsDefined needs a value of the enum's underlying type; an undefined
                    // number such as 9 for WCWeatherAPI gives null and keeps the default.
                    return Enum.IsDefined(type, i) ? Enum.ToObject(type, i) : null;
                }
                if (type == typeof(int))
                {
                    return i;
                }
            }
            catch (Exception)
            {
                // Wrong kind of value: keep the default.
            }
            // Reached for unreadable values and for types no branch handles.
            return null;
        }

        private static void WriteValue(RegistryKey key, string name, Type type, object value)
        {
            if (type == typeof(string))
            {
                key.SetValue(name, (string)value ?? string.Empty, RegistryValueKind.String);
            }
            else if (type == typeof(byte[]))
            {
                if (value == null)
                {
                    // A null array deletes the value; throwOnMissingValue false keeps this quiet
                    // when it does not exist.
                    key.DeleteValue(name, false);
                }
                else
                {
                    key.SetValue(name, value, RegistryValueKind.Binary);
                }
            }
            else if (type == typeof(double))
            {
                // The "R" format keeps all digits, so the double reads back as the same value.
                key.SetValue(name, ((double)value).ToString("R", CultureInfo.InvariantCulture), RegistryValueKind.String);
            }
            else if (type == typeof(TimeSpan))
            {
                key.SetValue(name, ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture), RegistryValueKind.String);
            }
            else if (type == typeof(bool))
            {
                key.SetValue(name, (bool)value ? 1 : 0, RegistryValueKind.DWord);
            }
            else if (type == typeof(Color))
            {
                key.SetValue(name, ((Color)value).ToArgb(), RegistryValueKind.DWord);
            }
            else if (type.IsEnum || type == typeof(int))
            {
                // Convert.ToInt32 turns an enum into its number, e.g. WCStartupMode.FullScreen is
                // written as 2.
                key.SetValue(name, Convert.ToInt32(value, CultureInfo.InvariantCulture), RegistryValueKind.DWord);
            }
        }

        #endregion

        #region Launch on startup

        public bool GetLaunchOnStartup(bool allUsers)
        {
            RegistryKey root = allUsers ? Registry.LocalMachine : Registry.CurrentUser;

            try
            {
                using (RegistryKey key = root.OpenSubKey(cRunKey))
                {
                    // Any non-empty string value counts as enabled, whatever path it holds; a
                    // non-string value counts as disabled.
                    return key != null && !string.IsNullOrEmpty(key.GetValue(cRunValue) as string);
                }
            }
            catch (Exception)
            {
                // Exceptions such as denied access report false.
                return false;
            }
        }

        public void SetLaunchOnStartup(bool allUsers, bool enable, string programFileLocation)
        {
            RegistryKey root = allUsers ? Registry.LocalMachine : Registry.CurrentUser;

            if (enable)
            {
                // Exceptions here, such as no write access to HKEY_LOCAL_MACHINE, reach the
                // caller.
                using (RegistryKey key = root.CreateSubKey(cRunKey))
                {
                    // The path is quoted so a path with spaces is taken as one program name.
                    key.SetValue(cRunValue, "\"" + programFileLocation + "\"", RegistryValueKind.String);
                }
            }
            else
            {
                using (RegistryKey key = root.OpenSubKey(cRunKey, true))
                {
                    if (key != null)
                    {
                        // Deleting with throwOnMissingValue false means disabling an entry that is
                        // already absent does nothing.
                        key.DeleteValue(cRunValue, false);
                    }
                }
            }
        }

        #endregion

        #region Weather icon sets

        /// <summary>
        /// Zip file (relative to WH.GetCommonAppDataPath()) of the selected weather icon set, in
        /// the order of cbWeatherIconSet; index 7 "Simple" exists only for the AccuWeather APIs.
        /// An index out of range gives the first set.
        /// </summary>
        public string GetWeatherIconSetFile()
        {
            string[] files =
            {
                "WeatherIcons.Color.zip",
                "WeatherIcons.Color2.zip",
                "WeatherIcons.Gray.zip",
                "WeatherIcons.Flat.zip",
                "WeatherIcons.BW.zip",
                "WeatherIcons.V5.zip",
                "WeatherIcons.Blue.zip",
                "WeatherIcons.Simple.zip"
            };

            // The index is not checked against the chosen weather API, so index 7 returns the
            // Simple set for any API; 8 or -1 returns files[0].
            if (WeatherIconSet < 0 || WeatherIconSet >= files.Length)
            {
                return files[0];
            }
            return files[WeatherIconSet];
        }

        #endregion
    }
}
