using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace WorldClock
{
    /// <summary>
    /// Draws the clock panel: the time and date as text on a panel (ClockStyle 0), or an analog
    /// face (1 silver, 2 blue, 3 white) with its hands and the date on the face.
    /// </summary>
    public static class WCDrawClock
    {
        #region Public Member Variables

        public static Rectangle ClockPanelRect = Rectangle.Empty;

        #endregion

        #region Private Member Variables

        // The diameter of the analog face before DPI and ClockScaleFactor.
        private const int FaceSize = 128;

        private static Bitmap clockFace;

        #endregion

        #region Public Methods

        /// <summary>
        /// The analog face for ClockStyle at the panel's scale, made from the style's face picture.
        /// Style 0 (panel) has none.
        /// </summary>
        public static void CreateClockFaceBitmaps()
        {
            if (clockFace != null)
                clockFace.Dispose();
            clockFace = null;

            Bitmap picture;
            switch (WCMain.wcSettings.ClockStyle)
            {
                case 1: picture = Properties.Resources.ClockFaceSilver; break;
                case 2: picture = Properties.Resources.ClockFaceBlue; break;
                case 3: picture = Properties.Resources.ClockFaceWhite; break;
                default: return;
            }

            int size = scale(FaceSize);
            clockFace = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(clockFace))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(picture, 0, 0, size, size);
            }
            picture.Dispose();
        }

        /// <summary>
        /// Draws the clock showing the given time, placed by ClockPosition (0 top left, 1 top
        /// right, 2 bottom left, 3 bottom right, 4 centre, 5 top centre, 6 bottom centre) and
        /// moved by ClockXOffset/YOffset.
        /// </summary>
        public static void DrawClock(Graphics g, int width, int height, DateTime time)
        {
            WCSettings s = WCMain.wcSettings;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            string fontName = s.ClockDisplayOverride ? s.ClockFontName : s.PanelFontName;
            string date = s.ClockShowDate ? time.ToString(s.ClockDateFormat, true) : "";

            if (s.ClockStyle == 0)
            {
                string timeText = time.ToString((s.Use24HourTime ? "HH:mm" : "h:mm") + (s.ClockShowSeconds ? ":ss" : "") + (s.Use24HourTime ? "" : " tt"));

                using (Font timeFont = new Font(fontName, (float)(WCMain.DesignFontSize * s.ClockScaleFactor * 2.5), FontStyle.Bold))
                using (Font dateFont = new Font(fontName, (float)(WCMain.DesignFontSize * s.ClockScaleFactor)))
                {
                    SizeF timeSize = g.MeasureString(timeText, timeFont);
                    SizeF dateSize = date.Length > 0 ? g.MeasureString(date, dateFont) : SizeF.Empty;
                    int pad = scale(8);
                    Size size = new Size((int)Math.Max(timeSize.Width, dateSize.Width) + 2 * pad, (int)(timeSize.Height + dateSize.Height) + 2 * pad);

                    ClockPanelRect = new Rectangle(PanelLocation(s.ClockPosition, size, width, height, s.ClockXOffset, s.ClockYOffset), size);
                    DrawPanelBackground(g, ClockPanelRect, s.ClockDisplayOverride, s.ClockTintColor, s.ClockOpacity, s.ClockOutlineColor);

                    Color text = s.ClockDisplayOverride ? s.ClockFontColor : s.PanelFontColor;
                    Color shadow = s.ClockDisplayOverride ? s.ClockFontShadowColor : s.PanelFontShadowColor;
                    RectangleF line = new RectangleF(ClockPanelRect.X, ClockPanelRect.Y + pad, ClockPanelRect.Width, timeSize.Height);
                    WH.DrawShadowText(g, timeText, line, timeFont, text, shadow, StringAlignment.Center, StringAlignment.Near, false);
                    line.Offset(0, timeSize.Height);
                    WH.DrawShadowText(g, date, line, dateFont, text, shadow, StringAlignment.Center, StringAlignment.Near, false);
                }
                return;
            }

            if (clockFace == null || clockFace.Width != scale(FaceSize))
                CreateClockFaceBitmaps();

            ClockPanelRect = new Rectangle(PanelLocation(s.ClockPosition, clockFace.Size, width, height, s.ClockXOffset, s.ClockYOffset), clockFace.Size);
            g.DrawImage(clockFace, ClockPanelRect);

            float r = ClockPanelRect.Width / 2f;
            PointF c = new PointF(ClockPanelRect.X + r, ClockPanelRect.Y + r);

            // The date sits on the face below the centre, moved by ClockDateXOffset/YOffset.
            using (Font dateFont = new Font(fontName, (float)(WCMain.DesignFontSize * s.ClockScaleFactor * 0.7)))
            using (SolidBrush brush = new SolidBrush(s.ClockHourHandColor))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(date, dateFont, brush, c.X + scale(s.ClockDateXOffset), c.Y + r * 0.45f + scale(s.ClockDateYOffset), sf);
            }

            // The hour and minute hands in the hour hand's colour and size, the second hand in its own.
            float handWidth = (float)(WH.DPIF(s.ClockHourHandSize) * s.ClockScaleFactor);
            DrawHand(g, c, r * 0.5f, (time.Hour % 12 + time.Minute / 60.0 + time.Second / 3600.0) * 30, s.ClockHourHandColor, handWidth);
            DrawHand(g, c, r * 0.75f, (time.Minute + time.Second / 60.0) * 6, s.ClockHourHandColor, handWidth);
            if (s.ClockShowSeconds)
                DrawHand(g, c, r * 0.85f, time.Second * 6, s.ClockSecondHandColor, (float)(WH.DPIF(s.ClockSecondHandSize) * s.ClockScaleFactor));

            using (SolidBrush brush = new SolidBrush(s.ClockHourHandColor))
            {
                g.FillEllipse(brush, c.X - handWidth, c.Y - handWidth, handWidth * 2, handWidth * 2);
            }
        }

        #endregion

        #region Shared Panel Helpers

        /// <summary>
        /// The top left corner of a panel of this size at a position (0 top left, 1 top right,
        /// 2 bottom left, 3 bottom right, 4 centre, 5 top centre, 6 bottom centre), SPACING in from
        /// the edges, moved by the offsets.
        /// </summary>
        internal static Point PanelLocation(int position, Size size, int width, int height, int xOffset, int yOffset)
        {
            int left = WH.SPACING, right = width - size.Width - WH.SPACING, centreX = (width - size.Width) / 2;
            int top = WH.SPACING, bottom = height - size.Height - WH.SPACING, centreY = (height - size.Height) / 2;

            int[] x = { left, right, left, right, centreX, centreX, centreX };
            int[] y = { top, top, bottom, bottom, centreY, top, bottom };
            int i = (position < 0 || position > 6) ? 0 : position;

            return new Point(x[i] + xOffset, y[i] + yOffset);
        }

        /// <summary>
        /// The rounded panel in the panel's own tint, opacity and outline when its override is set,
        /// else in the Panel* settings.
        /// </summary>
        internal static void DrawPanelBackground(Graphics g, Rectangle rect, bool displayOverride, Color tint, int opacity, Color outline)
        {
            WCSettings s = WCMain.wcSettings;
            int radius = WH.DPI(s.PanelRoundness);

            using (SolidBrush brush = new SolidBrush(displayOverride ? Color.FromArgb(opacity, tint) : Color.FromArgb(s.PanelOpacity, s.PanelTintColor)))
            using (Pen pen = new Pen(displayOverride ? outline : s.PanelOutlineColor, 1.25f))
            {
                g.FillRoundedRectangle(brush, rect, radius);
                g.DrawRoundedRectangle(pen, rect, radius);
            }
        }

        #endregion

        #region Private Methods

        private static int scale(int value)
        {
            return WH.DPI(value, WCMain.wcSettings.ClockScaleFactor);
        }

        private static void DrawHand(Graphics g, PointF c, float length, double degrees, Color color, float width)
        {
            double a = degrees * Math.PI / 180;

            using (Pen pen = new Pen(color, Math.Max(width, 1f)) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                g.DrawLine(pen, c, new PointF(c.X + (float)(length * Math.Sin(a)), c.Y - (float)(length * Math.Cos(a))));
            }
        }

        #endregion
    }
}
