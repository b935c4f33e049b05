/*
 * Checks the location panels in two ways. The first test compares each panel's name, time and date
 * text with the local time that NodaTime's tz database gives for one UTC instant. The second draws
 * the panels, replays a mouse drag on the first one and reads the stored settings back to find its
 * new offsets. TestMain exists only to reach the form's protected mouse handlers, and the drag
 * test writes back the settings it found first, even when an assertion fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NodaTime;
using Xunit;

namespace WorldClock.Tests
{
    public class LocationTests
    {
        private class TestMain : WCMain
        {
            /// <summary>
            /// Raises down, move and up in the order a real drag produces them; the single move
            /// carries the end point, so the whole offset arrives in one step.
            /// </summary>
            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void TwoLocationsInDifferentZonesShowTheirOwnLocalTimes()
        {
            WCMain.CopyShippedDataFiles();
            WCMain.wcSettings = new WCSettings { Use24HourTime = true };
            WCMain.wcDatabase = new WCDatabase();
            // One UTC instant feeds both the expected values and GetPanelText, so a minute
            // boundary passing between the two calls can't make them differ.
            DateTime utc = DateTime.UtcNow;

            foreach (var place in new[] { Tuple.Create(1001, "London, GB", "Europe/London"), Tuple.Create(1003, "Tokyo, JP", "Asia/Tokyo") })
            {
                // The expected local time comes from NodaTime's tz zone, independent of whatever
                // conversion the program uses.
                LocalDateTime local = Instant.FromDateTimeUtc(utc).InZone(DateTimeZoneProviders.Tzdb[place.Item3]).LocalDateTime;
                string[] text = WCDrawLocations.GetPanelText(place.Item1, utc);

                Assert.Equal(place.Item2, text[0]);
                // HH:mm matches because Use24HourTime was set above.
                Assert.Equal(local.ToDateTimeUnspecified().ToString("HH:mm"), text[1]);
                Assert.Equal(local.ToDateTimeUnspecified().ToString("ddd, MMM d"), text[2]);
            }
        }

        [Fact]
        public void DraggingAPanelChangesAndSavesItsOffsets()
        {
            WCSettings saved = new WCSettings();
            using (TestMain main = new TestMain())
            {
                try
                {
                    main.ClientSize = new Size(1200, 600);
                    // Puts London in the first panel slot so that PanelRects[0] below belongs to
                    // it.
                    WCMain.wcSettings.LocationPanelRecs[0] = new WCSettings.LocationPanelRec { LocationWCID = 1001 };
                    using (Bitmap bmp = new Bitmap(1200, 600))
                    using (Graphics g = Graphics.FromImage(bmp))
                        WCDrawLocations.DrawLocations(g, 1200, 600);

                    // PanelRects is filled by the DrawLocations call above, so the draw must come
                    // first; the drag starts at the panel's centre.
                    RectangleF r = WCDrawLocations.PanelRects[0];
                    Point from = Point.Round(new PointF(r.X + r.Width / 2, r.Y + r.Height / 2));
                    main.Drag(from, new Point(from.X + 100, from.Y + 50));

                    WCSettings read = new WCSettings();
                    Assert.Equal(1001, read.LocationPanelRecs[0].LocationWCID);
                    // The expected values treat 100 px of a 1200 px width as 100/1200*360 = 30
                    // degrees of longitude, and 50 px down a 600 px height as 50/600*180 = 15
                    // degrees, negative because screen y grows southward.
                    Assert.Equal(30.0, read.LocationPanelRecs[0].OffsetLon, 6);
                    Assert.Equal(-15.0, read.LocationPanelRecs[0].OffsetLat, 6);
                }
                finally
                {
                    // Rewrites every setting read before the test, so the registry ends as it
                    // started even after a failed assertion.
                    saved.SaveRegistrySettingsAll();
                }
            }
        }
    }
}
