using System;
using System.Drawing;

namespace WorldClock
{
    /// <summary>
    /// Draws a panel with the name, local time and date of each chosen location
    /// (LocationPanelRecs), at the location's place on the map moved by the record's offsets
    /// (degrees of longitude and latitude).
    /// </summary>
    public static class WCDrawLocations
    {
        /// <summary>
        /// Where each record's panel was last drawn; empty for records without a panel.
        /// </summary>
        public static RectangleF[] PanelRects = new RectangleF[4];

        /// <summary>
        /// Name, time and date lines of a location's panel at the given UTC time, in the
        /// location's own zone.
        /// </summary>
        public static string[] GetPanelText(int wcid, DateTime utcNow)
        {
            WCMain.wcDatabase.SetLocationIdx(wcid);
            DateTime local = utcNow.AddMinutes(WCMain.wcDatabase.GetLocationUTCBias());

            return new string[]
            {
                WCMain.wcDatabase.GetLocationNameFormatted(),
                local.ToString(WCMain.wcSettings.Use24HourTime ? "HH:mm" : "h:mm tt"),
                local.ToString("ddd, MMM d")
            };
        }

        /// <summary>
        /// The index of the panel under a point, or -1.
        /// </summary>
        public static int HitTest(Point p)
        {
            return Array.FindLastIndex(PanelRects, r => r.Contains(p));
        }

        public static void DrawLocations(Graphics g, int width, int height)
        {
            WCSettings s = WCMain.wcSettings;
            bool over = s.LocationDisplayOverride;
            int opacity = over ? s.LocationOpacity : s.PanelOpacity;
            Color tint = Color.FromArgb(opacity, over ? s.LocationTintColor : s.PanelTintColor);
            float size = (float)Math.Round(WCMain.DesignFontSize * s.LocationScaleFactor);
            int pad = WH.DPI(4, s.LocationScaleFactor);

            using (Font nameFont = new Font(over ? s.LocationFontName : s.PanelFontName, size))
            using (Font timeFont = new Font(nameFont.FontFamily, size * 1.5f, FontStyle.Bold))
            using (Font dateFont = new Font(nameFont.FontFamily, size * 0.9f))
            {
                for (int i = 0; i < s.LocationPanelRecs.Length; i++)
                {
                    WCSettings.LocationPanelRec rec = s.LocationPanelRecs[i];
                    PanelRects[i] = RectangleF.Empty;

                    if (rec.LocationWCID < 0 || WCMain.wcDatabase.LocationRecs.FindIndex(l => l.WCID == rec.LocationWCID) < 0)
                        continue;

                    string[] text = GetPanelText(rec.LocationWCID, DateTime.UtcNow);
                    Font[] fonts = { nameFont, timeFont, dateFont };
                    SizeF[] sizes = new SizeF[3];
                    float w = 0, h = 0;
                    for (int line = 0; line < 3; line++)
                    {
                        sizes[line] = g.MeasureString(text[line], fonts[line]);
                        w = Math.Max(w, sizes[line].Width);
                        h += sizes[line].Height;
                    }

                    // The panel sits right of the location's dot, moved by the record's offsets;
                    // a moved panel keeps a line to its dot.
                    PointF dot = WCDrawMap.MapPoint(WCMain.wcDatabase.GetLocationLatitude(), WCMain.wcDatabase.GetLocationLongitude(), width, height);
                    PointF at = WCDrawMap.MapPoint(WCMain.wcDatabase.GetLocationLatitude() + rec.OffsetLat, WCMain.wcDatabase.GetLocationLongitude() + rec.OffsetLon, width, height);
                    RectangleF rect = new RectangleF(at.X + WH.DPI(6), at.Y - (h + 2 * pad) / 2, w + 2 * pad, h + 2 * pad);
                    bool moved = rec.OffsetLon != 0 || rec.OffsetLat != 0;
                    Color outline = moved && s.LocationColorHighlightRelocatedPanels ? Color.Orange : (over ? s.LocationOutlineColor : s.PanelOutlineColor);

                    using (Pen pen = new Pen(outline, 1.25f))
                    {
                        if (moved)
                            g.DrawLine(pen, dot, new PointF(rect.X, rect.Y + rect.Height / 2));
                        g.FillEllipse(new SolidBrush(outline), dot.X - WH.DPI(3), dot.Y - WH.DPI(3), WH.DPI(6), WH.DPI(6));

                        if (s.LocationUseFlagAsBackground)
                        {
                            using (Bitmap flag = WCMain.wcDatabase.GetCountryFlag(WCMain.wcDatabase.GetCountryIdx(WCMain.wcDatabase.GetLocationCountryCode())))
                            {
                                if (flag != null)
                                    g.DrawImage(flag, rect);
                            }
                        }

                        g.FillRoundedRectangle(new SolidBrush(tint), rect, WH.DPI(s.PanelRoundness));
                        g.DrawRoundedRectangle(pen, rect, WH.DPI(s.PanelRoundness));
                    }

                    float y = rect.Y + pad;
                    for (int line = 0; line < 3; line++)
                    {
                        RectangleF r = new RectangleF(rect.X, y, rect.Width, sizes[line].Height);
                        if (line < 2)
                            WH.DrawShadowText(g, text[line], r, fonts[line], s.LocationNameTimeColorT, s.LocationNameTimeColorS, StringAlignment.Center, StringAlignment.Center, false);
                        else
                            WH.DrawShadowText(g, text[line], r, fonts[line], s.LocationDateColorT, s.LocationDateColorS, StringAlignment.Center, StringAlignment.Center, false);
                        y += sizes[line].Height;
                    }

                    PanelRects[i] = rect;
                }
            }
        }
    }
}
