using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;

namespace WorldClock
{
    /// <summary>
    /// Draws the world map: the map with its night side, the equator, the tropics and the
    /// ecliptic, and the sun and moon markers. The map is equirectangular, centred on the
    /// longitude that MapCenterIdx chooses.
    /// </summary>
    public static class WCDrawMap
    {
        private const double Obliquity = 23.4393;

        private static Bitmap centred, centredFrom;
        private static int centredX;

        /// <summary>
        /// East longitude of the point under a body with this Greenwich hour angle.
        /// </summary>
        public static double SubPointLongitude(double gha)
        {
            return gha <= 180 ? -gha : 360 - gha;
        }

        /// <summary>
        /// The centre longitude for the choices of cbMapCenter: Standard, Americas, Europe &
        /// Africa, Asia, Noon, Midnight, Sunrise, Sunset.
        /// </summary>
        public static double MapCenterLongitude()
        {
            double sunLon = SubPointLongitude(WCMain.wcBitmapHandler.wcMath.sunGHA);

            switch (WCMain.wcSettings.MapCenterIdx)
            {
                case 1: return -90;
                case 2: return 15;
                case 3: return 100;
                case 4: return sunLon;
                case 5: return sunLon + 180;
                case 6: return sunLon - 90;
                case 7: return sunLon + 90;
                default: return 0;
            }
        }

        /// <summary>
        /// Where a latitude and east longitude lie on a map of this size.
        /// </summary>
        public static PointF MapPoint(double latitude, double longitude, int width, int height)
        {
            double dx = ((longitude - MapCenterLongitude()) % 360 + 540) % 360 - 180;

            return new PointF((float)((dx + 180) / 360 * width), (float)((90 - latitude) / 180 * height));
        }

        public static void DrawMap(Graphics g, int width, int height)
        {
            WCSettings s = WCMain.wcSettings;
            WCMath math = WCMain.wcBitmapHandler.wcMath;
            Bitmap picture = Properties.Resources.WorldMap;

            math.ComputeSunDEC_GHA(true);
            math.ComputeMoonDEC_GHA();

            if (s.DrawNightShadow)
            {
                WCMain.wcBitmapHandler.UpdateDayNightBitmap(picture);
                picture = WCMain.wcBitmapHandler.DayNightBitmap;
            }

            // The picture is turned to the map's centre at its own size, where longitude -180
            // lands at x and the rest wraps round, then scaled once, so no seam shows. The turned
            // picture is kept until the picture or the centre changes.
            int x = (int)Math.Round(MapPoint(0, -180, picture.Width, picture.Height).X);
            if (centred == null || centredFrom != picture || centredX != x)
            {
                if (centred != null)
                    centred.Dispose();
                centred = new Bitmap(picture.Width, picture.Height);
                centredFrom = picture;
                centredX = x;

                using (Graphics gc = Graphics.FromImage(centred))
                {
                    gc.DrawImage(picture, new Rectangle(x, 0, picture.Width, picture.Height));
                    gc.DrawImage(picture, new Rectangle(x - picture.Width, 0, picture.Width, picture.Height));
                }
            }

            g.InterpolationMode = InterpolationMode.Bilinear;
            g.DrawImage(centred, 0, 0, width, height);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(s.WorldLinesColor, WH.DPIF(1)))
            {
                if (s.DrawEquator)
                    DrawLatitude(g, pen, 0, width, height);

                if (s.DrawTropics)
                {
                    pen.DashStyle = DashStyle.Dash;
                    DrawLatitude(g, pen, Obliquity, width, height);
                    DrawLatitude(g, pen, -Obliquity, width, height);
                    pen.DashStyle = DashStyle.Solid;
                }

                if (s.DrawEcliptic)
                    DrawEcliptic(g, pen, width, height);
            }

            if (s.DrawMoonPosition)
            {
                float r = WH.DPI(s.MoonRadius);
                PointF p = MapPoint(math.moonDEC, SubPointLongitude(math.moonGHA), width, height);
                RectangleF rect = new RectangleF(p.X - r, p.Y - r, 2 * r, 2 * r);
                g.FillEllipse(Brushes.Gainsboro, rect);
                g.DrawEllipse(Pens.DimGray, rect);
            }

            if (s.DrawSunPosition)
            {
                float r = WH.DPI(s.SunRadius);
                PointF p = MapPoint(math.sunDEC, SubPointLongitude(math.sunGHA), width, height);
                RectangleF rect = new RectangleF(p.X - r, p.Y - r, 2 * r, 2 * r);
                Bitmap icon = s.UseSunIconFromWeatherIconSet ? GetSunIcon() : null;

                if (icon != null)
                {
                    g.DrawImage(icon, rect);
                    icon.Dispose();
                }
                else
                {
                    g.FillEllipse(Brushes.Gold, rect);
                    g.DrawEllipse(Pens.DarkOrange, rect);
                }
            }
        }

        private static void DrawLatitude(Graphics g, Pen pen, double latitude, int width, int height)
        {
            float y = MapPoint(latitude, 0, width, height).Y;
            g.DrawLine(pen, 0, y, width, y);
        }

        /// <summary>
        /// The ecliptic as it lies over the Earth now: the points under each ecliptic longitude,
        /// from their declination and right ascension less the Greenwich sidereal time. It passes
        /// through the sun's marker.
        /// </summary>
        private static void DrawEcliptic(Graphics g, Pen pen, int width, int height)
        {
            double gmst = 280.46061837 + 360.98564736629 * (WCMath.ToJulianDate(DateTime.UtcNow) - 2451545.0);
            double e = Obliquity * Math.PI / 180;
            List<PointF> line = new List<PointF>();

            for (int l = 0; l <= 360; l += 2)
            {
                double lr = l * Math.PI / 180;
                double dec = Math.Asin(Math.Sin(e) * Math.Sin(lr)) * 180 / Math.PI;
                double ra = Math.Atan2(Math.Cos(e) * Math.Sin(lr), Math.Cos(lr)) * 180 / Math.PI;
                PointF p = MapPoint(dec, ra - gmst, width, height);

                // Where the line wraps round the map's edge it is broken.
                if (line.Count > 0 && Math.Abs(p.X - line[line.Count - 1].X) > width / 2)
                {
                    if (line.Count > 1)
                        g.DrawLines(pen, line.ToArray());
                    line.Clear();
                }
                line.Add(p);
            }

            if (line.Count > 1)
                g.DrawLines(pen, line.ToArray());
        }

        /// <summary>
        /// The clear-sky icon of the weather icon set ("1.png" in the AccuWeather-numbered Simple
        /// set, "32.png" in the others), or null when the set has none.
        /// </summary>
        private static Bitmap GetSunIcon()
        {
            string zip = Path.Combine(WH.GetCommonAppDataPath(), WCMain.wcSettings.GetWeatherIconSetFile());
            if (!File.Exists(zip))
                return null;

            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = archive.GetEntry(WCMain.wcSettings.WeatherIconSet == 7 ? "1.png" : "32.png");
                if (entry == null)
                    return null;

                using (Stream stream = entry.Open())
                {
                    return new Bitmap(Image.FromStream(stream));
                }
            }
        }
    }
}
