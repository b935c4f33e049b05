using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace WorldClock
{
    /// <summary>
    /// Draws the schedule panel: the next ScheduleMaxDisplayed events of the Google calendar
    /// (WCGoogleEvents) or of the Outlook calendars (WCOutlookEvents), one line each with the day,
    /// the time and the title.
    /// </summary>
    public static class WCDrawSchedule
    {
        #region Public Member Variables

        public static Rectangle SchedulePanelRect = Rectangle.Empty;

        #endregion

        #region Class Definitions

        public class ScheduleEvent
        {
            public DateTime Start;
            public DateTime End;
            public bool AllDay;
            public string Title;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The loaded events of ScheduleCalendarType that have not ended and start within
        /// ScheduleLookahead months, by start, at most ScheduleMaxDisplayed.
        /// </summary>
        public static List<ScheduleEvent> UpcomingEvents(DateTime now)
        {
            WCSettings s = WCMain.wcSettings;
            List<ScheduleEvent> events = new List<ScheduleEvent>();

            if (s.ScheduleCalendarType == WCSettings.WCCalendarType.Google)
            {
                WCGoogleCalendarJsonClass.EventList list = WCGoogleEvents.GEventList;
                if (list != null && list.items != null)
                    foreach (WCGoogleCalendarJsonClass.Event ev in list.items.Where(e => e.start != null && e.end != null))
                        events.Add(new ScheduleEvent
                        {
                            AllDay = ev.start.dateTime == null,
                            Start = ev.start.dateTime ?? ev.start.date ?? DateTime.MinValue,
                            End = ev.end.dateTime ?? ev.end.date ?? DateTime.MinValue,
                            Title = ev.summary ?? ""
                        });
            }
            else if (WCOutlookEvents.OEventListList != null)
            {
                foreach (WCOutlookEvents.WCOutlookCalendarEventList cal in WCOutlookEvents.OEventListList.Where(c => c.EventList != null && c.EventList.value != null))
                    foreach (WCOutlookCalendarJsonClass.Event ev in cal.EventList.value)
                        events.Add(new ScheduleEvent { AllDay = ev.isAllDay, Start = ev.start.dateTime, End = ev.end.dateTime, Title = ev.subject ?? "" });
            }

            return events.Where(e => e.End > now && e.Start < now.AddMonths(s.ScheduleLookahead))
                .OrderBy(e => e.Start).Take(s.ScheduleMaxDisplayed).ToList();
        }

        /// <summary>
        /// Draws the panel, placed by SchedulePosition (as the clock's positions 0 to 6) and moved
        /// by ScheduleXOffset/YOffset, in the Schedule* font and colours with
        /// ScheduleDisplayOverride, else in the Panel* ones.
        /// </summary>
        public static void DrawSchedule(Graphics g, int width, int height)
        {
            WCSettings s = WCMain.wcSettings;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            List<ScheduleEvent> events = UpcomingEvents(DateTime.Now);
            string fontName = s.ScheduleDisplayOverride ? s.ScheduleFontName : s.PanelFontName;
            Color text = s.ScheduleDisplayOverride ? s.ScheduleFontColor : s.PanelFontColor;
            Color shadow = s.ScheduleDisplayOverride ? s.ScheduleFontShadowColor : s.PanelFontShadowColor;
            string timeFormat = s.Use24HourTime ? "HH:mm" : "h:mm tt";

            using (Font font = new Font(fontName, (float)(WCMain.DesignFontSize * s.ScheduleScaleFactor)))
            {
                // The day and time column, then the titles
                List<string> when = events.Select(e => e.Start.ToString("ddd MMM d") + (e.AllDay ? "" : "  " + e.Start.ToString(timeFormat))).ToList();
                List<string> titles = events.Select(e => e.Title).ToList();
                if (events.Count == 0)
                {
                    when.Add("");
                    titles.Add("No upcoming events");
                }

                int pad = WH.DPI(8, s.ScheduleScaleFactor);
                SizeF header = g.MeasureString("Schedule", font);
                float whenWidth = when.Max(w => g.MeasureString(w, font).Width);
                float titleWidth = titles.Max(t => g.MeasureString(t, font).Width);
                float lineHeight = font.GetHeight(g);
                Size size = new Size((int)Math.Max(header.Width, whenWidth + pad + titleWidth) + 2 * pad, (int)(header.Height + lineHeight * when.Count) + 2 * pad);

                SchedulePanelRect = new Rectangle(WCDrawClock.PanelLocation(s.SchedulePosition, size, width, height, s.ScheduleXOffset, s.ScheduleYOffset), size);
                WCDrawClock.DrawPanelBackground(g, SchedulePanelRect, s.ScheduleDisplayOverride, s.ScheduleTintColor, s.ScheduleOpacity, s.ScheduleOutlineColor);

                RectangleF line = new RectangleF(SchedulePanelRect.X + pad, SchedulePanelRect.Y + pad, size.Width - 2 * pad, header.Height);
                WH.DrawShadowText(g, "Schedule", line, font, s.PanelHeaderColor, shadow, StringAlignment.Center, StringAlignment.Near, false);
                line.Y += header.Height;
                line.Height = lineHeight;
                for (int i = 0; i < when.Count; i++)
                {
                    WH.DrawShadowText(g, when[i], line, font, text, shadow, StringAlignment.Near, StringAlignment.Near, false);
                    RectangleF title = new RectangleF(line.X + whenWidth + pad, line.Y, titleWidth + pad, lineHeight);
                    WH.DrawShadowText(g, titles[i], title, font, text, shadow, StringAlignment.Near, StringAlignment.Near, false);
                    line.Y += lineHeight;
                }
            }
        }

        #endregion
    }
}
