/*
 * Tests the day/night mask and the sun and moon markers against the positions WCMath computes.
 * MaskAt turns a latitude and longitude into an index in the row-major byte mask, where these
 * tests expect 0 for day and 255 for night. The gradual test compares each cell with the sun's
 * height at that cell's centre. Parallel runs are switched off for the whole assembly because
 * these tests, like the location tests, replace static state such as WCMain.wcSettings.
 */
using System;
using System.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorldClock.Tests
{
    public class MapTests
    {
        private static int MaskAt(byte[] mask, double lat, double lon)
        {
            // Longitude -180 maps to column 0; +180 gives MaskWidth, which the modulo wraps back
            // to column 0.
            int x = (int)((lon + 180) / 360 * WCBitmapHandler.MaskWidth) % WCBitmapHandler.MaskWidth;
            // Latitude 90 is row 0; -90 would give MaskHeight, one past the end, so it is clamped
            // to the last row.
            int y = Math.Min((int)((90 - lat) / 180 * WCBitmapHandler.MaskHeight), WCBitmapHandler.MaskHeight - 1);
            return mask[y * WCBitmapHandler.MaskWidth + x];
        }

        [Fact]
        public void NightIsNightAtTheAntiSolarPointAndDayAtTheSubSolarPoint()
        {
            WCMath math = new WCMath();
            math.ComputeSunDEC_GHA(true);
            double sunLon = WCDrawMap.SubPointLongitude(math.sunGHA);
            // The opposite meridian: a sun at 30 gives -150 and a sun at -30 gives 150; the
            // anti-solar latitude is the negated declination used below.
            double antiLon = sunLon > 0 ? sunLon - 180 : sunLon + 180;

            // The sharp and the gradual mask must both agree at these two points, which lie as far
            // from the terminator as possible.
            foreach (bool gradual in new[] { false, true })
            {
                byte[] mask = WCBitmapHandler.ComputeDayNightMask(math, gradual);
                Assert.Equal(0, MaskAt(mask, math.sunDEC, sunLon));
                Assert.Equal(255, MaskAt(mask, -math.sunDEC, antiLon));
            }
        }

        [Fact]
        public void GradualZoneGivesPartialValuesOnlyNearTheTerminator()
        {
            WCMath math = new WCMath();
            math.ComputeSunDEC_GHA(true);
            byte[] sharp = WCBitmapHandler.ComputeDayNightMask(math, false);
            byte[] gradual = WCBitmapHandler.ComputeDayNightMask(math, true);
            int partial = 0;

            for (int y = 0; y < WCBitmapHandler.MaskHeight; y++)
                for (int x = 0; x < WCBitmapHandler.MaskWidth; x++)
                {
                    int i = y * WCBitmapHandler.MaskWidth + x;
                    // Sun height at the cell centre, using the same row-to-latitude and
                    // column-to-longitude mapping the mask uses; for y = 0 the latitude is 90 -
                    // 0.5*180/MaskHeight.
                    double h = math.ComputeSunHeight(90.0 - (y + 0.5) * 180.0 / WCBitmapHandler.MaskHeight, -180.0 + (x + 0.5) * 360.0 / WCBitmapHandler.MaskWidth);

                    Assert.True(sharp[i] == 0 || sharp[i] == 255);
                    // A partial value may appear only inside the terminator zone, and outside it
                    // the gradual mask must equal the sharp one; cells inside the zone that are
                    // still 0 or 255 are not checked.
                    if (gradual[i] != 0 && gradual[i] != 255)
                    {
                        partial++;
                        Assert.True(Math.Abs(h) < WCBitmapHandler.TerminatorZoneHalfWidth);
                    }
                    else if (Math.Abs(h) >= WCBitmapHandler.TerminatorZoneHalfWidth)
                        Assert.Equal(sharp[i], gradual[i]);
                }

            // Without this, a gradual mask that never blends would pass every check above.
            Assert.True(partial > 0);
        }

        [Fact]
        public void MarkersLandWhereWCMathPutsTheSunAndMoon()
        {
            // Night shadow is turned off so nothing but the marker decides the colour checked
            // below; each pass of the loop draws only one body, so the two markers can't cover
            // each other.
            WCMain.wcSettings = new WCSettings { DrawNightShadow = false, UseSunIconFromWeatherIconSet = false, SunRadius = 20, MoonRadius = 20, MapCenterIdx = 4 };
            WCMain.wcBitmapHandler = new WCBitmapHandler();
            WCMath math = WCMain.wcBitmapHandler.wcMath;

            foreach (bool sun in new[] { true, false })
            {
                WCMain.wcSettings.DrawSunPosition = sun;
                WCMain.wcSettings.DrawMoonPosition = !sun;
                using (Bitmap bmp = new Bitmap(1440, 720))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        WCDrawMap.DrawMap(g, bmp.Width, bmp.Height);

                    // The expected spot is found with the same MapPoint and SubPointLongitude that
                    // the drawing uses, so the test checks only that the marker is painted there.
                    PointF p = sun ? WCDrawMap.MapPoint(math.sunDEC, WCDrawMap.SubPointLongitude(math.sunGHA), bmp.Width, bmp.Height)
                                   : WCDrawMap.MapPoint(math.moonDEC, WCDrawMap.SubPointLongitude(math.moonGHA), bmp.Width, bmp.Height);
                    Assert.Equal((sun ? Color.Gold : Color.Gainsboro).ToArgb(), bmp.GetPixel((int)p.X, (int)p.Y).ToArgb());
                    if (sun)
                        Assert.InRange(p.X, bmp.Width / 2 - 1, bmp.Width / 2 + 1);    // "Noon" centres the map on the sun
                }
            }
        }
    }
}
