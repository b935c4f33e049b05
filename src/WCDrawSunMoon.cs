using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace WorldClock
{
    /// <summary>
    /// Draws the sun/moon panel: the moon's picture for its phase, today's sunrise, sunset,
    /// moonrise and moonset at the user's Latitude/Longitude in local time, and the phase's name.
    /// </summary>
    public static class WCDrawSunMoon
    {
        #region Public Member Variables

        public static Rectangle SunMoonPanelRect = Rectangle.Empty;

        // The times last shown.
        internal static WCSunInfo SunInfo;
        internal static WCMoonInfo MoonInfo;

        #endregion

        #region Private Member Variables

        private static WCMath wcMath = new WCMath();

        #endregion

        #region Public Methods

        /// <summary>
        /// Draws the panel, placed by MoonPosition (0 top left, 1 top right, 2 bottom left,
        /// 3 bottom right, 4 centre) and moved by MoonXOffset/YOffset.
        /// </summary>
        public static void DrawSunMoon(Graphics g, int width, int height)
        {
            WCSettings s = WCMain.wcSettings;

            // The user's location is the computer's: its times are given in the local UTC offset.
            double offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
            SunInfo = new WCSunInfo(s.Latitude, s.Longitude, offset, s.Use24HourTime);
            MoonInfo = new WCMoonInfo(s.Latitude, s.Longitude, offset, s.Use24HourTime);

            string[] labels = { "Sunrise", "Sunset", "Moonrise", "Moonset" };
            string[] values = { SunInfo.SunRiseS, SunInfo.SunSetS, Both(MoonInfo.MoonRiseS), Both(MoonInfo.MoonSetS) };
            string phase = MoonInfo.GetMoonPhaseT();

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            using (Font font = new Font(s.MoonDisplayOverride ? s.MoonFontName : s.PanelFontName, (float)(WCMain.DesignFontSize * s.MoonScaleFactor)))
            {
                int pad = scale(8);
                int pic = scale(64);
                int lineHeight = (int)Math.Ceiling(font.GetHeight(g));
                int labelWidth = (int)labels.Max(t => g.MeasureString(t, font).Width);
                int valueWidth = (int)values.Max(t => g.MeasureString(t, font).Width);
                int topHeight = Math.Max(pic, labels.Length * lineHeight);

                Size size = new Size(Math.Max(pic + labelWidth + valueWidth + 4 * pad, (int)g.MeasureString(phase, font).Width + 2 * pad), topHeight + lineHeight + 3 * pad);
                Point p = WCDrawClock.PanelLocation(s.MoonPosition, size, width, height, s.MoonXOffset, s.MoonYOffset);
                SunMoonPanelRect = new Rectangle(p, size);
                WCDrawClock.DrawPanelBackground(g, SunMoonPanelRect, s.MoonDisplayOverride, s.MoonTintColor, s.MoonOpacity, s.MoonOutlineColor);

                // The moon's frame for its phase, mirrored for the southern hemisphere.
                using (Bitmap frames = Properties.Resources.MoonPhases)
                using (Bitmap frame = frames.Clone(new Rectangle(wcMath.GetMoonPhase() * frames.Height, 0, frames.Height, frames.Height), frames.PixelFormat))
                {
                    if (s.InvertMoon)
                        frame.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    g.DrawImage(frame, p.X + pad, p.Y + pad + (topHeight - pic) / 2, pic, pic);
                }

                Color text = s.MoonDisplayOverride ? s.MoonFontColor : s.PanelFontColor;
                Color shadow = s.MoonDisplayOverride ? s.MoonFontShadowColor : s.PanelFontShadowColor;
                int y = p.Y + pad + (topHeight - labels.Length * lineHeight) / 2;
                for (int i = 0; i < labels.Length; i++, y += lineHeight)
                {
                    WH.DrawShadowText(g, labels[i], new RectangleF(p.X + pic + 2 * pad, y, labelWidth + pad, lineHeight), font, text, shadow, StringAlignment.Near, StringAlignment.Near, false);
                    WH.DrawShadowText(g, values[i], new RectangleF(p.X + pic + labelWidth + 3 * pad, y, valueWidth + pad, lineHeight), font, text, shadow, StringAlignment.Near, StringAlignment.Near, false);
                }

                WH.DrawShadowText(g, phase, new RectangleF(p.X, p.Y + topHeight + 2 * pad, size.Width, lineHeight), font,
                    s.MoonPhaseTextColor, s.MoonPhaseTextShadowColor, StringAlignment.Center, StringAlignment.Near, false);
            }
        }

        #endregion

        #region Private Methods

        private static int scale(int value)
        {
            return WH.DPI(value, WCMain.wcSettings.MoonScaleFactor);
        }

        // A second moonrise or moonset in the day follows the first.
        private static string Both(string[] times)
        {
            return String.Join("  ", times.Where(t => !String.IsNullOrEmpty(t)));
        }

        #endregion
    }
}
