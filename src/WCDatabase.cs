/*
 * Reads a binary file of location and country records into memory and answers queries about them,
 * turning a location's time zone id into its current UTC offset and daylight-saving state through
 * NodaTime. The constructor loads the records first and then builds the time zone provider, which
 * may download a zone data file. Most location queries read a shared current position,
 * locationIdx, which SetLocationIdx sets from a WCID, so a location must be selected before those
 * getters are called. Country queries take a list position, which GetCountryIdx finds from a
 * country code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using System.Net.Http;
using System.Linq;
using NodaTime;
using NodaTime.TimeZones;

namespace WorldClock
{
    public class WCDatabase
    {
        #region Class Definitions

        /// <summary>
        /// Holds one location read from the binary file. LoadDatabaseFromDB sets every field, and
        /// its strings come from BinaryReader.ReadString, which yields empty rather than null text,
        /// so the Length checks in the name getters can rely on a non-null value. The five numbered
        /// AP groups each carry Name, IATA, ICAO and Dist, and the AP getters pick a group by its
        /// number.
        /// </summary>
        public class WCLocationRec
        {
            public int WCID;
            public byte Region;
            public string Country;
            public string ISO3166Code;
            public string State;
            public string StateCode;
            public string Name;
            public double Latitude;
            public double Longitude;
            public string LocIDW;
            public string LocIDA;
            public string LocIDY;
            public string LocIDO;
            public string ICC;
            public string AreaCode;
            public string AP1Name;
            public string AP1IATA;
            public string AP1ICAO;
            public string AP1Dist;
            public string AP2Name;
            public string AP2IATA;
            public string AP2ICAO;
            public string AP2Dist;
            public string AP3Name;
            public string AP3IATA;
            public string AP3ICAO;
            public string AP3Dist;
            public string AP4Name;
            public string AP4IATA;
            public string AP4ICAO;
            public string AP4Dist;
            public string AP5Name;
            public string AP5IATA;
            public string AP5ICAO;
            public string AP5Dist;
            public double UTCOffset;  // Not used (using NodaTime now)
            public double DSTOffset;  // Not used (using NodaTime now)
            /// <summary>
            /// Key passed to the provider's GetZoneOrNull, which returns null for an id it does not
            /// know; GetLocationUTCBias catches the resulting error and IsLocationInDST does not.
            /// </summary>
            public string TimeZoneId;
        }

        /// <summary>
        /// Holds one country as stored in the file; being private, it is reached only through the
        /// GetCountry methods, which index countryRecs by list position.
        /// </summary>
        private class WCCountryRec
        {
            public string ISO3166Code;
            public string Name;
            public string Capital;
            public string Population;
            public string CurrencyCode;
            public string Currency;
            public string CurrencyUnicode;
            public string Languages;
            public string DriveSide;
            /// <summary>
            /// Encoded image bytes handed to the Bitmap constructor in GetCountryFlag; left null
            /// when the stored length is zero or below, which makes GetCountryFlag fall back to the
            /// placeholder image.
            /// </summary>
            public byte[] FlagBytes;
        }

        #endregion

        #region Public Member Variables

        /// <summary>
        /// The first value in the file, read as a double; nothing in this class checks it after
        /// storing it.
        /// </summary>
        public double DatabaseVersion;
        /// <summary>
        /// The counts come from the file's own headers, not from the lists, so after a read that
        /// fails partway they can be larger than LocationRecs.Count or countryRecs.Count.
        /// </summary>
        public int LocationCount;
        public List<WCLocationRec> LocationRecs;
        public int CountryCount;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Filled in file order; positions in this list are the country indices that GetCountryIdx
        /// returns and the other country getters accept.
        /// </summary>
        private List<WCCountryRec> countryRecs;

        /// <summary>
        /// Position in LocationRecs of the selected location, shared by most location getters. It
        /// starts at -1, and SetLocationIdx also stores -1 for an unknown WCID, so those getters
        /// then throw ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        private int locationIdx = -1;

        /// <summary>
        /// Starts as NodaTime's built-in Tzdb provider and is replaced by SetupTZDBProvider with
        /// one built from a .nzd file when such a file is present; if none can be found or fetched,
        /// the built-in data stays in use.
        /// </summary>
        IDateTimeZoneProvider provider = DateTimeZoneProviders.Tzdb;

        #endregion

        #region Constructor

        public WCDatabase()
        {
            // Errors from either step or from building the path end in a message box rather than
            // an exception, so construction completes even when the lists stay empty. Passing
            // false means a zone file is downloaded only when none is present.
            try
            {
                // Read in the WorldClock database
                LoadDatabaseFromDB(Path.Combine(WH.GetCommonAppDataPath(), "WorldClock.db"));

                // Update/Set up the NodaTime TimeZone Provider
                SetupTZDBProvider(false);

            }
            catch (Exception e)
            {
                MessageBox.Show("There was an error in reading the WorldClock database file. Error message: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Database Binary Load Methods

        /// <summary>
        /// Reads the file strictly in sequence: a version double, a location count and that many
        /// location records, then a country count and that many country records, each with an
        /// optional flag image. The reads must match the writer's field order exactly, since
        /// nothing in the stream marks field boundaries apart from the length prefixes of strings
        /// and of the flag image.
        /// </summary>
        public void LoadDatabaseFromDB(string dbFileName)
        {
            int i, len;
            WCLocationRec loc;
            WCCountryRec country;

            // New lists are made on each call, so a second call discards earlier records rather
            // than appending; if the file is missing they stay empty, and the count and version
            // fields keep their old values.
            LocationRecs = new List<WCLocationRec>();
            countryRecs = new List<WCCountryRec>();

            if (File.Exists(dbFileName))
            {

                try
                {
                    // FileShare.ReadWrite lets the file be opened here while another process holds
                    // it open for writing.
                    using (FileStream fileStream = File.Open(dbFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader binReader = new BinaryReader(fileStream, Encoding.UTF8))
                        {
                            DatabaseVersion = binReader.ReadDouble();
                            LocationCount = binReader.ReadInt32();

                            for (i = 0; i < LocationCount; i++)
                            {
                                loc = new WCLocationRec();

                                loc.WCID = binReader.ReadInt32();
                                loc.Region = binReader.ReadByte();
                                loc.Country = binReader.ReadString();
                                loc.ISO3166Code = binReader.ReadString();
                                loc.State = binReader.ReadString();
                                loc.StateCode = binReader.ReadString();
                                loc.Name = binReader.ReadString();
                                loc.Latitude = binReader.ReadDouble();
                                loc.Longitude = binReader.ReadDouble();
                                loc.LocIDW = binReader.ReadString();
                                loc.LocIDA = binReader.ReadString();
                                loc.LocIDY = binReader.ReadString();
                                loc.LocIDO = binReader.ReadString();
                                // These two doubles sit between LocIDO and TimeZoneId in the file,
                                // unlike their place in the class, and they must still be read
                                // here to keep the following fields aligned.
                                loc.UTCOffset = binReader.ReadDouble();
                                loc.DSTOffset = binReader.ReadDouble();
                                loc.TimeZoneId = binReader.ReadString();
                                loc.ICC = binReader.ReadString();
                                loc.AreaCode = binReader.ReadString();
                                loc.AP1Name = binReader.ReadString();
                                loc.AP1IATA = binReader.ReadString();
                                loc.AP1ICAO = binReader.ReadString();
                                loc.AP1Dist = binReader.ReadString();
                                loc.AP2Name = binReader.ReadString();
                                loc.AP2IATA = binReader.ReadString();
                                loc.AP2ICAO = binReader.ReadString();
                                loc.AP2Dist = binReader.ReadString();
                                loc.AP3Name = binReader.ReadString();
                                loc.AP3IATA = binReader.ReadString();
                                loc.AP3ICAO = binReader.ReadString();
                                loc.AP3Dist = binReader.ReadString();
                                loc.AP4Name = binReader.ReadString();
                                loc.AP4IATA = binReader.ReadString();
                                loc.AP4ICAO = binReader.ReadString();
                                loc.AP4Dist = binReader.ReadString();
                                loc.AP5Name = binReader.ReadString();
                                loc.AP5IATA = binReader.ReadString();
                                loc.AP5ICAO = binReader.ReadString();
                                loc.AP5Dist = binReader.ReadString();
                            
                                LocationRecs.Add(loc);
                            }

                            // The country section starts directly after the last location record,
                            // so a wrong location count would shift every later read.
                            CountryCount = binReader.ReadInt32();

                            for (i = 0; i < CountryCount; i++)
                            {
                                country = new WCCountryRec();

                                country.ISO3166Code = binReader.ReadString();
                                country.Name = binReader.ReadString();
                                country.Capital = binReader.ReadString();
                                country.Population = binReader.ReadString();
                                country.CurrencyCode = binReader.ReadString();
                                country.Currency = binReader.ReadString();
                                country.CurrencyUnicode = binReader.ReadString();
                                country.Languages = binReader.ReadString();
                                country.DriveSide = binReader.ReadString();

                                len = binReader.ReadInt32();    // Flag bitmap length
                                // A length of zero or less means no flag image follows, so no
                                // bytes are read and FlagBytes stays null.
                                if (len > 0)
                                {
                                    country.FlagBytes = new byte[len];
                                    binReader.Read(country.FlagBytes, 0, len);
                                }

                                countryRecs.Add(country);
                            }

                        }  // using binReader

                    }  // using fileStream

                }
                catch (Exception e)
                {
                    // Records added before the failure stay in the lists, so after this message
                    // the object holds a partial database rather than none.
                    MessageBox.Show("There was an error in reading the compiled WorldClock database file. Error message: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Private Methods 

        /// <summary>
        /// Returns the day of month of the last given weekday. The month's last day is found by
        /// going to the first of the next month and back one day, then stepping back to the
        /// weekday. Example: the last day is the 31st, a Wednesday (3), and Friday (5) is wanted; 5
        /// - 3 = 2 is positive, so it becomes -5 and the result is the 26th. When the weekday
        /// matches the last day, the step is 0 and the last day itself is returned.
        /// </summary>
        private int LastWeekdayOfMonth(DayOfWeek dow, int month, int year)
        {
            // Last-weekday-of-month date will be in (22..31)
            DateTime lastDayDate = new DateTime(year, month, 1);
            DayOfWeek lastDayDow;
            int lastDow;
            lastDayDate = lastDayDate.AddMonths(1);
            lastDayDate = lastDayDate.AddDays(-1);
            lastDayDow = lastDayDate.DayOfWeek;

            // Figure out the day of month for the last weekday of month.
            lastDow = (int)dow - (int)lastDayDow;
            // A positive difference would land in the next month, so a week is taken off to move
            // back into this one; the step is then always between 0 and -6 days.
            if (lastDow > 0)
                lastDow -= 7;

            lastDayDate = lastDayDate.AddDays(lastDow);

            return lastDayDate.Day;

        }

        /// <summary>
        /// Returns the day of the nth given weekday in a month by finding the first such weekday
        /// and adding whole weeks. Example: the 1st is a Tuesday and the third Thursday is wanted;
        /// the loop stops at the 3rd, and adding (3 - 1) * 7 = 14 days gives the 17th.
        /// </summary>
        private int NthWeekdayOfMonth(int nth, DayOfWeek dow, int month, int year)
        {
            if (month < 1 || month > 12)
                throw new ArgumentOutOfRangeException("Invalid month value.");
            if (nth < 0 || nth > 5)
                throw new ArgumentOutOfRangeException("Invalid nth value.");

            DateTime result = new DateTime(year, month, 1);

            while (result.DayOfWeek != dow)
            {
                result = result.AddDays(1);
            }
            result = result.AddDays((nth - 1) * 7);

            // When the week steps leave the month, as with a fifth weekday in a month that has
            // only four, or with nth 0, which moves back one week into the previous month, this
            // throws instead of returning a day.
            if (result.Month != month)
                throw new ArgumentOutOfRangeException(String.Format("The given month has less than {0} {1}s", nth, dow));

            return result.Day;
        }

        /// <summary>
        /// Since TimeZoneInfo.IsDaylightSavingTime is causing the wrong interpretation of IsDst on the Mac, 
        /// but this works OK on Windows... Let's find another way to determine IsDst -- with NodaTime, of course.
        /// </summary>

        public bool IsLocationInDST()
        {
            // Takes the current instant, places it in the selected location's zone and reports
            // whether the zone's rule at that instant is daylight saving. No exception is caught
            // here, so an unselected location or an unknown zone id surfaces as an exception in
            // the caller.
            return SystemClock.Instance.GetCurrentInstant().InZone(provider.GetZoneOrNull(LocationRecs[locationIdx].TimeZoneId)).IsDaylightSavingTime();
        }

        #endregion

        #region Public Methods

        public void SetLocationIdx(int wcid)
        {
            // Maps a WCID to its list position by a linear search over a copy of the list; with
            // duplicate WCIDs the first one wins, and an unknown WCID stores -1.
            locationIdx = Array.FindIndex(LocationRecs.ToArray(), row => row.WCID == wcid);
        }

        public int GetLocationWCID(int idx)
        {
            // The reverse of SetLocationIdx: it takes a list position directly and neither uses
            // nor changes the selection, so a caller can walk every record from 0 to
            // LocationRecs.Count - 1.
            return LocationRecs[idx].WCID;
        }

        public string GetLocationName()
        {
            return LocationRecs[locationIdx].Name;
        }

        public int GetLocationRegion()
        {
            return LocationRecs[locationIdx].Region;
        }

        public string GetLocationCountryName()
        {
            return LocationRecs[locationIdx].Country;
        }

        public string GetLocationState()
        {
            return LocationRecs[locationIdx].State;
        }

        public string GetLocationStateCode()
        {
            return LocationRecs[locationIdx].StateCode;
        }

        public string GetLocationTimezoneId()
        {
            return LocationRecs[locationIdx].TimeZoneId;
        }

        /// <summary>
        /// Although 99.99% of all city names are unique, we will try to create a unique city name here using the name, and then the state, if possible, and then the country name.
        /// This way, we won't have two or more identical city names as the label on our maps
        /// New format requested: Name, TwoCharStateCode (CAN, MEX, US, etc. just ISO3166Code)
        /// </summary>
        /// <returns></returns>
        public string GetLocationNameFormatted()
        {
            // The state code is preferred, then the country code, so a record with StateCode "ST"
            // reads "Name, ST", one with only a country code reads "Name, CC", and one with
            // neither gives just the name.
            if (LocationRecs[locationIdx].StateCode.Length > 0)
                return LocationRecs[locationIdx].Name + ", " + LocationRecs[locationIdx].StateCode;

            if (LocationRecs[locationIdx].ISO3166Code.Length > 0)
                return LocationRecs[locationIdx].Name + ", " + LocationRecs[locationIdx].ISO3166Code;

            return LocationRecs[locationIdx].Name;

        }

        public string GetLocationFullName()
        {
            // Joins Name with whichever of State and Country are non-empty, in that order; for
            // example, a record with an empty State and a set Country gives "Name, Country".
            if (LocationRecs[locationIdx].Country.Length > 0)
            {
                if (LocationRecs[locationIdx].State.Length > 0)
                {
                    return LocationRecs[locationIdx].Name + ", " + LocationRecs[locationIdx].State + ", " + LocationRecs[locationIdx].Country;
                }

                return LocationRecs[locationIdx].Name + ", " + LocationRecs[locationIdx].Country;

            }
            else if (LocationRecs[locationIdx].State.Length > 0)
            {
                return LocationRecs[locationIdx].Name + ", " + LocationRecs[locationIdx].State;
            }

            return LocationRecs[locationIdx].Name;
        }

        public double GetLocationUTCBias()
        {
            // Returns the selected location's current offset from UTC in minutes. Example: an
            // offset of -5 hours is -18,000,000 ms, and dividing by 60000 gives -300. The value
            // follows the current instant, so it changes when the zone enters or leaves daylight
            // saving.
            try
            {
                // GetZoneOrNull returns null for an unknown id; the call on dtz then throws, the
                // catch shows a message, and 0 is returned, the same value as for UTC itself.
                DateTimeZone dtz = provider.GetZoneOrNull(LocationRecs[locationIdx].TimeZoneId);
                Instant now = SystemClock.Instance.GetCurrentInstant();
                Offset offset = dtz.GetUtcOffset(now);
                return (double)offset.Milliseconds / 60000;
            }
            catch (Exception e)
            {
                MessageBox.Show("GetTimeZoneOffsetFromUTC error: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        public long GetLocationUTCBiasLong()
        {
            // Converts the minute bias to milliseconds in two steps, multiplying by 1000 before
            // the cast to long and by 60 after it. Example: -300 minutes gives -300000 and then
            // -18,000,000 ms; a bias of 330 gives 19,800,000.
            double bias = GetLocationUTCBias();

            // The bias is in minutes, so this gives milliseconds.
            return (long)(bias * 1000) * 60;

        }

        public string GetLocationCountryCode()
        {
            // Lowercased here, unlike the stored code that GetLocationNameFormatted uses as it is.
            return LocationRecs[locationIdx].ISO3166Code.ToLower();
        }

        public double GetLocationLatitude()
        {
            return LocationRecs[locationIdx].Latitude;
        }

        public double GetLocationLongitude()
        {
            return LocationRecs[locationIdx].Longitude;
        }

        public string GetLocationLocIDW()
        {
            return LocationRecs[locationIdx].LocIDW;
        }

        public string GetLocationLocIDY()
        {
            return LocationRecs[locationIdx].LocIDY;
        }

        public string GetLocationLocIDO()
        {
            return LocationRecs[locationIdx].LocIDO;
        }

        public string GetLocationLocIDA()
        {
            return LocationRecs[locationIdx].LocIDA;
        }

        public string GetLocationICC()
        {
            return LocationRecs[locationIdx].ICC;
        }

        public string GetLocationAC()
        {
            return LocationRecs[locationIdx].AreaCode;
        }

        public string GetLocationAPName(int idx, int ap)
        {
            string name = "";

            // Picks one of the five numbered AP groups of the selected location; any ap outside 1
            // to 5 leaves the empty default.
            switch (ap)
            {
                case 1:
                    name = LocationRecs[locationIdx].AP1Name;
                    break;
                case 2:
                    name = LocationRecs[locationIdx].AP2Name;
                    break;
                case 3:
                    name = LocationRecs[locationIdx].AP3Name;
                    break;
                case 4:
                    name = LocationRecs[locationIdx].AP4Name;
                    break;
                case 5:
                    name = LocationRecs[locationIdx].AP5Name;
                    break;
            }

            return name;
        }

        public string GetLocationAPIATA(int idx, int ap)
        {
            string iata = "";

            // Same numbering as GetLocationAPName; other ap values return an empty string.
            switch (ap)
            {
                case 1:
                    iata = LocationRecs[locationIdx].AP1IATA;
                    break;
                case 2:
                    iata = LocationRecs[locationIdx].AP2IATA;
                    break;
                case 3:
                    iata = LocationRecs[locationIdx].AP3IATA;
                    break;
                case 4:
                    iata = LocationRecs[locationIdx].AP4IATA;
                    break;
                case 5:
                    iata = LocationRecs[locationIdx].AP5IATA;
                    break;
            }

            return iata;
        }

        public string GetLocationAPICAO(int idx, int ap)
        {
            string icao = "";

            // Same numbering as GetLocationAPName; other ap values return an empty string.
            switch (ap)
            {
                case 1:
                    icao = LocationRecs[locationIdx].AP1ICAO;
                    break;
                case 2:
                    icao = LocationRecs[locationIdx].AP2ICAO;
                    break;
                case 3:
                    icao = LocationRecs[locationIdx].AP3ICAO;
                    break;
                case 4:
                    icao = LocationRecs[locationIdx].AP4ICAO;
                    break;
                case 5:
                    icao = LocationRecs[locationIdx].AP5ICAO;
                    break;
            }

            return icao;
        }

        public string GetLocationAPDist(int idx, int ap)
        {
            string dist = "";

            // Unlike the other AP getters, this reads the record at list position idx, not the
            // selected location, so it works without SetLocationIdx; ap outside 1 to 5 gives an
            // empty string.
            switch (ap)
            {
                case 1:
                    dist = LocationRecs[idx].AP1Dist;
                    break;
                case 2:
                    dist = LocationRecs[idx].AP2Dist;
                    break;
                case 3:
                    dist = LocationRecs[idx].AP3Dist;
                    break;
                case 4:
                    dist = LocationRecs[idx].AP4Dist;
                    break;
                case 5:
                    dist = LocationRecs[idx].AP5Dist;
                    break;
            }

            return dist;
        }

        public int GetCountryIdx(string strCCode)
        {
            // Returns the position of the first country whose code matches while ignoring case, or
            // -1 when none does; only GetCountryFlag checks for -1, so the other country getters
            // throw ArgumentOutOfRangeException when given it.
            return countryRecs.FindIndex(c => c.ISO3166Code.Equals(strCCode, System.StringComparison.InvariantCultureIgnoreCase));
        }

        public string GetCountryName(int idx)
        {
            return countryRecs[idx].Name;
        }

        public string GetCountryCapital(int idx)
        {
            return countryRecs[idx].Capital;
        }

        public string GetCountryCurrency(int idx)
        {
            return countryRecs[idx].Currency;
        }

        public string GetCountryCurrencyUnicode(int idx)
        {
            return countryRecs[idx].CurrencyUnicode;
        }

        public string GetCountryCurrencyCode(int idx)
        {
            return countryRecs[idx].CurrencyCode.ToLower();
        }

        public string GetCountryLanguage(int idx)
        {
            return countryRecs[idx].Languages;
        }

        public string GetCountryDriveSide(int idx)
        {
            // Only an exact uppercase "L" counts as left; any other value, including an empty one,
            // reports right.
            if (countryRecs[idx].DriveSide == "L")
                return "left";

            return "right";
        }

        public Bitmap GetCountryFlag(int idx)
        {
            // A -1 index or a country without image bytes falls through to the placeholder bitmap
            // instead of throwing.
            if (idx >= 0 && countryRecs[idx].FlagBytes != null)
            {
                try
                {
                    // Added 'using' to the MemoryStream here to prevent memory leaks; the copy
                    // returned does not need the stream, which GDI+ would read again later.
                    using (MemoryStream ms = new MemoryStream(countryRecs[idx].FlagBytes))
                    {
                        ms.Position = 0;
                        // Each call returns a new Bitmap, which the caller then owns.
                        using (Bitmap bmp = new Bitmap(ms))
                            return new Bitmap(bmp);
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show("There was an error in reading the flag bitmap. Error message: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A decoding failure returns null, so callers see three outcomes: a flag, the
                    // placeholder, or null.
                    return null;
                }
            }

            // Returned as a new copy, so the caller can dispose of it just like a decoded flag.
            return new Bitmap(Properties.Resources.NA);
        }

        /// <summary>
        /// Finds or fetches a NodaTime zone data file in the folder from WH.GetCommonAppDataPath()
        /// and points provider at it. With UpdateFlag false, a download is tried only when no .nzd
        /// file exists; with true, the latest link is always checked. A file already named after
        /// the latest link counts as current, and older .nzd files are deleted only after a new
        /// download succeeds, so a failed update leaves the previous file in use.
        /// </summary>
        public void SetupTZDBProvider(bool UpdateFlag)
        {
            try
            {
                // Check AppData folder for timezone database file (*.nzd) and download, if not present
                string tzdbPath = Directory.GetFiles(WH.GetCommonAppDataPath(), "*.nzd").FirstOrDefault();

                // tzdbPath holds the first .nzd file found, if any; the download branch runs when
                // an update is requested or when there is none.
                if (UpdateFlag || String.IsNullOrEmpty(tzdbPath))
                {
                    string link = WH.GetHTTP("https://nodatime.org/tzdb/latest.txt", out HttpResponseMessage rsp, "");
                    // The response body is used as the download link, so an empty body is treated
                    // like a failed request.
                    if (!rsp.IsSuccessStatusCode || String.IsNullOrWhiteSpace(link))
                    {
                        MessageBox.Show("Failed to retrieve the download link for the latest timezone database file: " + rsp.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The local file is named after the link's file name in upper case plus
                        // .nzd; for example, a link ending in "abc.nzd" becomes "ABC.nzd", so each
                        // data version gets its own name and File.Exists can tell whether that
                        // version is already here.
                        string filePath = Path.Combine(WH.GetCommonAppDataPath(), Path.GetFileNameWithoutExtension(link).ToUpper() + ".nzd");

                        // If new version in the cloud is different, get it (delete older, if different)
                        if (!File.Exists(filePath))
                        {
                            // Save the file to the folder
                            byte[] bytes = WH.GetHTTPBytes(link, out rsp, "");
                            // Old files are removed only once the new bytes are in hand; the
                            // delete runs before the write, so the new file is not among those
                            // deleted.
                            if (rsp.IsSuccessStatusCode && bytes != null)
                            {
                                // Remove existing, if any, once the new one is here
                                foreach (string f in Directory.EnumerateFiles(WH.GetCommonAppDataPath(), "*.nzd"))
                                {
                                    File.Delete(f);
                                }

                                File.WriteAllBytes(filePath, bytes);
                                tzdbPath = filePath;

                                // On the startup path the download is silent; only a requested
                                // update reports success.
                                if (UpdateFlag)
                                {
                                    MessageBox.Show("Successfully retrieved the latest timezone database file (" + Path.GetFileNameWithoutExtension(filePath) + ").", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Failed to retrieve the latest timezone database file: " + rsp.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // On startup no .nzd file was found just before this, so this message
                            // normally follows a requested update.
                            MessageBox.Show("You already have the latest timezone database file.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Set up the NodaTime TimeZone Provider
                if (!String.IsNullOrEmpty(tzdbPath))
                {
                    // Skipped when no file was found or fetched, which leaves the provider as it
                    // was; the file stream is closed once the source has been built from it.
                    using (FileStream fileIn = File.OpenRead(tzdbPath))
                    {
                        TzdbDateTimeZoneSource source = TzdbDateTimeZoneSource.FromStream(fileIn);
                        provider = new DateTimeZoneCache(source);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors here, including a failed delete or write, are shown but not rethrown, and
                // the provider keeps its previous value unless the new one was already assigned.
                MessageBox.Show("Error in SetupTZDBProvider: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

    } // end class WCDatabase

}  // end namespace WorldClock
