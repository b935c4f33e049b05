/*
 * Copies the shipped data files, loads the location database from them and checks that its count
 * matches its records and that every region number from 0 to Official_Timezones has a location. It
 * then checks the details of two known entries.
 */
using NodaTime;
using Xunit;

namespace WorldClock.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void ShippedDatabaseLoadsAndAnswersForAKnownLocation()
        {
            // As at the program's start: the shipped files go to the data folder, then the
            // database loads from there.
            WCMain.CopyShippedDataFiles();
            WCDatabase db = new WCDatabase();

            Assert.Equal(db.LocationCount, db.LocationRecs.Count);
            for (int region = 0; region <= (int)WCDefines.UserRegion.Official_Timezones; region++)
                Assert.Contains(db.LocationRecs, l => l.Region == region);

            db.SetLocationIdx(1004);
            Assert.Equal("Kolkata, IN", db.GetLocationNameFormatted());
            Assert.Equal((int)WCDefines.UserRegion.Asia, db.GetLocationRegion());
            Assert.Equal("Asia/Kolkata", db.GetLocationTimezoneId());
            // The bias is in minutes east of UTC, so Kolkata's 5:30 is 330; the long form gives
            // the same value in milliseconds.
            Assert.Equal(330, db.GetLocationUTCBias());
            Assert.Equal(330L * 60 * 1000, db.GetLocationUTCBiasLong());
            Assert.Equal("India", db.GetCountryName(db.GetCountryIdx(db.GetLocationCountryCode())));

            db.SetLocationIdx(1002);
            // New York's bias is compared with the zone's offset at this moment, so the check
            // holds in both summer and winter time: an offset of -18000 seconds gives -300.
            Offset ny = DateTimeZoneProviders.Tzdb["America/New_York"].GetUtcOffset(SystemClock.Instance.GetCurrentInstant());
            Assert.Equal(ny.Seconds / 60, db.GetLocationUTCBias());
            Assert.Equal("New York, NY", db.GetLocationNameFormatted());
        }
    }
}
