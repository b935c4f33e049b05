/*
 * Renders a grid calendar of one to three months onto a Graphics surface, anchored in a corner
 * chosen by settings. DrawCalendar works on six month slots, where slot i shows the month i−1
 * months from today. First, drawMonth measures every slot without painting and records its width
 * and height. Next, the Set*MonthPositions methods give corner-relative coordinates to the slots
 * the settings select, and a last pass draws those slots. All layout lives in static arrays
 * indexed by slot, so measuring must run before positioning and positioning before drawing. While
 * drawing, day cells that are public holidays or carry Outlook events are recorded in two parallel
 * public lists of cell rectangles and names.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;

namespace WorldClock
{
  public static class WCDrawCalendar
  {
    /// <summary>
    /// Parallel lists: entry i of HolidayNames labels the day cell HolidayRectangles[i]. Both are
    /// cleared and refilled on every DrawCalendar call. Event subjects for a cell that is already
    /// listed are appended to that cell's name rather than added as a new entry.
    /// </summary>
    public static List<RectangleF> HolidayRectangles = new List<RectangleF>();
    public static List<string> HolidayNames = new List<string>();

    /// <summary>
    /// Body rectangle (weekday row plus day rows) of each month slot at its final drawing position,
    /// set during the drawing pass; slots that are not drawn keep whatever value they had before.
    /// </summary>
    public static RectangleF[] CalendarMonthRects = new RectangleF[MAXMONTHS];

    /// <summary>
    /// Per-slot layout, indexed like CalendarMonthRects: monthR is the body rectangle measured at
    /// the origin, monthW and monthH the overall size including the header, and monthX and monthY
    /// the top-left position, where -1 marks a slot that is not shown.
    /// </summary>
    private static RectangleF[] monthR = new RectangleF[MAXMONTHS];
    private static float[] monthX = new float[MAXMONTHS];
    private static float[] monthY = new float[MAXMONTHS];
    private static float[] monthW = new float[MAXMONTHS];
    private static float[] monthH = new float[MAXMONTHS];
    /// <summary>
    /// Being a constant, MAXMONTHS can size the arrays declared above it. Six slots reach from the
    /// previous month to four months ahead.
    /// </summary>
    private const int MAXMONTHS = 6;

    /// <summary>
    /// colorTextT and colorTextS serve as text and shadow colors for ordinary days, and colorTextWT
    /// and colorTextWS for weekend days and week numbers; every DrawCalendar call reloads all of
    /// these from settings.
    /// </summary>
    private static Color colorTextT;
    private static Color colorTextS;
    private static Color colorTextWT;
    private static Color colorTextWS;
    private static Color colorTint;
    private static Color colorTintOutline;
    private static Color colorLineT;
    private static Color colorLineS;

    /// <summary>
    /// font draws all regular text and fontI the italic week numbers and week-number heading; both
    /// share fontName and fontSize.
    /// </summary>
    private static Font font;
    private static Font fontI;
    private static string fontName;
    private static float fontSize;
    private static FontStyle fontStyle;

    /// <summary>
    /// Surface size from the latest DrawCalendar call; the position methods align right and bottom
    /// edges against it.
    /// </summary>
    private static int sWidth;
    private static int sHeight;

    /// <summary>
    /// Scales a design-time value by DPI and by the calendar scale factor.
    /// </summary>
    private static int scale(int value)
    {
      return WH.DPI(value, WCMain.wcSettings.CalendarScaleFactor);
    }

    private static readonly List<Color> OutlookCalendarColors = new List<Color>
    {
      Color.FromKnownColor(KnownColor.LightBlue),
      Color.FromKnownColor(KnownColor.LightGreen),
      "#FF8C00".FromHex(),
      Color.FromKnownColor(KnownColor.LightGray),
      Color.FromKnownColor(KnownColor.LightYellow),
      "#00FFCC".FromHex(),
      Color.FromKnownColor(KnownColor.LightPink),
      "#B5651D".FromHex(),
      "#FF3333".FromHex()
    };

    /// <summary>
    /// Picks calendar-specific or panel-wide fonts and colors depending on CalendarDisplayOverride,
    /// measures all six slots, positions the ones the settings select and draws them. The caller
    /// must pass the full surface size, because right- and bottom-anchored layouts subtract month
    /// sizes from it.
    /// </summary>
    public static void DrawCalendar(Graphics g, int width, int height)
    {
      g.InterpolationMode = InterpolationMode.HighQualityBicubic;
      g.SmoothingMode = SmoothingMode.HighQuality;
      g.CompositingQuality = CompositingQuality.HighQuality;
      g.PixelOffsetMode = PixelOffsetMode.HighQuality;
      g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
      sWidth = width;
      sHeight = height;

      if (WCMain.wcSettings.CalendarDisplayOverride)
      {
        fontName = WCMain.wcSettings.CalendarFontName;
        colorTint = Color.FromArgb(WCMain.wcSettings.CalendarOpacity, WCMain.wcSettings.CalendarTintColor);
        colorTintOutline = WCMain.wcSettings.CalendarOutlineColor;
        colorTextT = WCMain.wcSettings.CalendarFontColor;
        colorTextS = WCMain.wcSettings.CalendarFontShadowColor;
        colorLineT = Color.FromArgb(WCMain.wcSettings.CalendarOpacity, colorTextT);
        colorLineS = Color.FromArgb(WCMain.wcSettings.CalendarOpacity, colorTextS);
      }
      else
      {
        fontName = WCMain.wcSettings.PanelFontName;
        colorTint = Color.FromArgb(WCMain.wcSettings.PanelOpacity, WCMain.wcSettings.PanelTintColor);
        colorTintOutline = WCMain.wcSettings.PanelOutlineColor;
        colorTextT = WCMain.wcSettings.PanelFontColor;
        colorTextS = WCMain.wcSettings.PanelFontShadowColor;
        colorLineT = Color.FromArgb(WCMain.wcSettings.PanelOpacity, colorTextT);
        colorLineS = Color.FromArgb(WCMain.wcSettings.PanelOpacity, colorTextS);
      }

      // Weekend colors come from calendar settings whichever branch ran above.
      colorTextWT = WCMain.wcSettings.CalendarWeekendFontTextColor;
      colorTextWS = WCMain.wcSettings.CalendarWeekendFontShadowColor;

      // Both fonts are created anew on every call, and the previous ones are disposed here.
      fontSize = (float)(WCMain.DesignFontSize * WCMain.wcSettings.CalendarScaleFactor);
      fontStyle = FontStyle.Regular;
      font?.Dispose();
      fontI?.Dispose();
      font = new Font(fontName, fontSize, fontStyle);
      fontI = new Font(fontName, fontSize, FontStyle.Italic);

      // Measuring pass: with bCalcRect true, drawMonth paints nothing and only fills monthR,
      // monthW and monthH for slot i. Afterwards each slot is marked -1, so only slots that
      // receive a position below get drawn.
      for (int i = 0; i < MAXMONTHS; i++)
      {
        monthR[i] = new RectangleF();
        monthX[i] = 0;
        monthY[i] = 0;
        drawMonth(g, i, true);
        monthX[i] = -1;
        monthY[i] = -1;
      }

      // Each case picks which slots to show, and slot 1 is always the current month. For example,
      // case 4 shows the previous, current and next month (slots 0, 1, 2), while case 3 shows the
      // current month plus the next two. Any other value positions no slot, so nothing is drawn.
      switch (WCMain.wcSettings.CalendarNumberOfMonths)
      {

        case 0:
          Set1MonthPositions();
          break;
        case 1:
          Set2MonthPositions(1, 2);
          break;
        case 2:
          Set2MonthPositions(0, 1);
          break;
        case 3:
          Set3MonthPositions(1, 2, 3);
          break;
        case 4:
          Set3MonthPositions(0, 1, 2);
          break;
      }

      // Cleared before the drawing pass because drawMonth appends to both lists for every holiday
      // or event cell it draws.
      if (HolidayRectangles.Count > 0)
        HolidayRectangles.Clear();

      if (HolidayNames.Count > 0)
        HolidayNames.Clear();

      // Drawing pass; slots still holding the -1 marker are skipped.
      for (int i = 0; i < MAXMONTHS; i++)
      {
        if (monthX[i] != -1)
          drawMonth(g, i, false);
      }
    }

    /// <summary>
    /// Renders the month idxMonth−1 months from today, or with bCalcRect only measures it. Days sit
    /// in a 42-slot grid (six weeks of seven) numbered from 1, where slot mb holds day 1. Header,
    /// weekday row and day rows are stacked top to bottom from the slot's position plus the
    /// configured offsets.
    /// </summary>
    private static void drawMonth(Graphics g, int idxMonth, bool bCalcRect)
    {
      string[] wd = { "Wk", "S", "M", "T", "W", "T", "F", "S" };
      string[] wdw = { "Wk", "M", "T", "W", "T", "F", "S", "S" };
      string[] dMonth = new string[43];
      string s = string.Empty;
      int d; 
      int m;
      int y; 
      int w;
      int mb;
      int me; 
      int de; 
      int c;
      int r;
      float wdWidth;
      float columnWidth; 
      float x; 
      float ya; 
      float cHeightMonthYear;
      float cHeightWeekDay;
      bool bWeekBeginMonday;
      bool bNewWeek;
      SizeF sd; 
      RectangleF rt; 
      RectangleF rm; 
      RectangleF rd; 
      RectangleF dy;
      RectangleF ddr;
      Color textColor;
      Color shadowColor;

      // ISO week numbers assume weeks starting on Monday, so showing them forces a Monday-first
      // grid even when the first-day setting says Sunday.
      bWeekBeginMonday = WCMain.wcSettings.CalendarFirstDayOfWeekIsMonday || WCMain.wcSettings.CalendarShowWeekNumbers;

      DateTime dtNow = DateTime.Now;
      y = dtNow.Year;
      m = dtNow.Month;
      // de is today's slot in the current month's grid. It uses the same week start, so it can be
      // compared with d while drawing slot 1. E.g. in a month starting on Wednesday in a
      // Monday-first grid, mb = 3, so the 10th sits in slot 12.
      de = getMonthBegin(y, m, bWeekBeginMonday) + dtNow.Day - 1;

      // Only year and month of dt are used, so AddMonths clamping the day to a shorter month has
      // no effect here.
      DateTime dt = dtNow.AddMonths(idxMonth - 1);
      y = dt.Year;
      m = dt.Month;
      mb = getMonthBegin(y, m, bWeekBeginMonday);
      // me is the slot of the last day: for a 31-day month with mb = 3, me = 33, which lies in the
      // fifth row.
      me = mb + DateTime.DaysInMonth(y, m) - 1;
      // Slot 0 is padding so that slot numbers start at 1. Cells outside mb..me hold two spaces,
      // which later checks treat as blank through Trim.
      dMonth[0] = "  ";
      for (int d1 = 1; d1 <= 42; d1++)
      {
        if (d1 < mb || d1 > me)
          dMonth[d1] = "  ";
        else
          dMonth[d1] = (d1 - mb + 1).ToString() ?? "";
      }

      // Row heights come from measuring sample strings in the regular font; only the heights of
      // these first two samples are kept.
      sd = g.MeasureString("Ay", font);
      rt = new RectangleF(0, 0, sd.Width, sd.Height);
      cHeightMonthYear = rt.Height;

      sd = g.MeasureString("MTWFS", font);
      rt = new RectangleF(0, 0, sd.Width, sd.Height);
      cHeightWeekDay = rt.Height;

      // Column width derives from the width of a sample three-character string. With week numbers
      // it is ten widths plus 4 split over 8 columns; without them, nine widths plus 4 over 7
      // columns. E.g. a sample width of 20 gives 204 and columns of 26 (Math.Round rounds 25.5 to
      // even), or 184 and columns of 26.
      sd = g.MeasureString("!99", font);
      rt = new RectangleF(0, 0, sd.Width, sd.Height);
      if (WCMain.wcSettings.CalendarShowWeekNumbers)
      {
        wdWidth = (float)Math.Round((rt.Width * 10.0) + 4);
        columnWidth = (float)Math.Round(wdWidth / 8.0);
      }
      else
      {
        wdWidth = (float)Math.Round((rt.Width * 9.0f) + 4);
        columnWidth = (float)Math.Round(wdWidth / 7.0);
      }

      // Measuring happens at the origin; drawing adds the slot position and the user offsets.
      if (bCalcRect)
      {
        x = 0;
        ya = 0;
      }
      else
      {
        x = monthX[idxMonth] + WCMain.wcSettings.CalendarXOffset;
        ya = monthY[idxMonth] + WCMain.wcSettings.CalendarYOffset;
      }
      // The header band spans the full month width. While measuring, its size seeds monthW and
      // monthH; while drawing, it receives the month name.
      rm = new RectangleF(0, 0, wdWidth, cHeightMonthYear + WH.DPIF(4f));
      if (bCalcRect)
      {
        monthW[idxMonth] = rm.Width;
        monthH[idxMonth] = rm.Height;
      }
      else
      {
        // Slot 1, the current month, uses its own format string and, below, square brackets, which
        // set it apart from the neighbouring months.
        if (idxMonth == 1)
          s = dt.ToString("MMMM dnn, yyyy", true);
        else
        {
          s = dt.ToString("MMMM yyyy");
        }

        if (idxMonth == 1)
          s = "[ " + s + " ]";

        rm.Offset(x, ya);
        // The header takes its corner radius, header color and shadow color from panel settings
        // even when CalendarDisplayOverride is set.
        using (SolidBrush brush = new SolidBrush(colorTint)) g.FillRoundedRectangle(brush, rm, WH.DPI(WCMain.wcSettings.PanelRoundness));
        using (Pen pen = new Pen(colorTintOutline, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rm, WH.DPI(WCMain.wcSettings.PanelRoundness));
        WH.DrawShadowText(g, s, rm, font, WCMain.wcSettings.PanelHeaderColor, WCMain.wcSettings.PanelFontShadowColor, StringAlignment.Center, StringAlignment.Center, false);
      }

      // rd is one weekday-label height tall and the full month wide; the same height serves for
      // every day row.
      rd = new RectangleF(0, 0, wdWidth, cHeightWeekDay);
      if (bCalcRect)
      {
        // The body rectangle starts as the weekday row and grows by one row per week in the loop
        // below, plus 4.
        monthR[idxMonth] = rd;
        monthH[idxMonth] += rd.Height;
      }
      else
      {
        // The body background starts 8 below the header while the weekday labels start 12 below,
        // leaving 4 of padding at the top. The 4 added to monthR's height offsets this shift, so
        // the last day row ends exactly at the body's bottom edge.
        CalendarMonthRects[idxMonth] = monthR[idxMonth];
        CalendarMonthRects[idxMonth].Offset(x, ya + cHeightMonthYear + 8f);
        using (SolidBrush brush = new SolidBrush(colorTint)) g.FillRoundedRectangle(brush, CalendarMonthRects[idxMonth], WH.DPI(WCMain.wcSettings.PanelRoundness));
        using (Pen pen = new Pen(colorTintOutline, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, CalendarMonthRects[idxMonth], WH.DPI(WCMain.wcSettings.PanelRoundness));

        rd.Offset(x, ya + cHeightMonthYear + 12f);
        // c counts only drawn columns, so without week numbers the skipped "Wk" label leaves no
        // gap and the first weekday lands in column 0.
        c = 0;
        for (int i = 0; i <= 7; i++)
        {
          if (i == 0 && !WCMain.wcSettings.CalendarShowWeekNumbers) continue;
          // In wdw the weekend labels are indexes 6 and 7; in wd they are indexes 1 and 7, the
          // first and last day columns.
          if (bWeekBeginMonday)
          {
            textColor = i == 6 || i == 7 ? colorTextWT : colorTextT;
            shadowColor = i == 6 || i == 7 ? colorTextWS : colorTextS;
            s = wdw[i];
          }
          else
          {
            textColor = i == 1 || i == 7 ? colorTextWT : colorTextT;
            shadowColor = i == 1 || i == 7 ? colorTextWS : colorTextS;
            s = wd[i];
          }
          sd = g.MeasureString(s, font);
          rt = rd;
          rt.Offset(columnWidth * c, 0);
          rt.Width = columnWidth;

          // The week-number heading uses the italic font, matching the italic week numbers drawn
          // below it in column 0.
          WH.DrawShadowText(g, s, rt, WCMain.wcSettings.CalendarShowWeekNumbers && c == 0 ? fontI : font, textColor, shadowColor, StringAlignment.Center, StringAlignment.Center, false);
          c++;
        }
      }

      // dy walks down one row per week: it starts on the weekday row and is moved down before each
      // day row is drawn.
      dy = rd;

      if (bCalcRect)
      {
        // Counts rows up to the one holding the month's last day, so a month takes four, five or
        // six rows. E.g. with mb = 3 and 31 days, the last day is in slot 33, row index 4, so five
        // rows are added. Four rows occur only for a 28-day month starting in slot 1.
        for (r = 0; r <= 5; r++)
        {
          monthR[idxMonth].Height += rd.Height;
          monthH[idxMonth] += rd.Height;
          for (c = 0; c <= 6; c++)
          {
            d = c + 1 + (r * 7);
            s = dMonth[d];

            if (s.Equals(DateTime.DaysInMonth(y, m).ToString())) break;
          }
          if (s.Equals(DateTime.DaysInMonth(y, m).ToString())) break;
        }
        monthR[idxMonth].Height += 4;
        monthH[idxMonth] += 4;
      }
      else
      {
        // Mirrors the measuring loop and stops after the last day's cell, so blank cells after it
        // are not drawn; blank cells before day 1 are drawn as two-space text.
        for (r = 0; r <= 5; r++)
        {
          dy.Offset(0, rd.Height);
          bNewWeek = false;
          // Column 0 is reserved for the week number when week numbers are shown.
          if (WCMain.wcSettings.CalendarShowWeekNumbers)
            c = 1;
          else
            c = 0;
          for (int col = 0; col <= 6; col++)
          {
            d = col + 1 + (r * 7);
            // The week number comes from the first non-blank day of each row, since a Monday-first
            // row lies within one ISO week. bNewWeek limits it to once per row, and ddr keeps dy's
            // left edge, which places it in column 0.
            if (!bCalcRect && WCMain.wcSettings.CalendarShowWeekNumbers && dMonth[d].Trim().Length != 0 && !bNewWeek)
            {
              dt = new DateTime(y, m, int.Parse(removeSpaces(dMonth[d])));
              w = GetIso8601WeekOfYear(dt);
              s = w.ToString();
              sd = g.MeasureString(s, fontI);
              ddr = dy;
              ddr.Width = columnWidth;
              WH.DrawShadowText(g, s, ddr, fontI, colorTextWT, colorTextWS, StringAlignment.Center, StringAlignment.Center, false);
              bNewWeek = true;
            }
            s = dMonth[d];
            // Weekend columns are the last two in a Monday-first row and the first and last in a
            // Sunday-first row.
            if (bWeekBeginMonday)
            {
              if (col == 5 || col == 6)
              {
                textColor = colorTextWT;
                shadowColor = colorTextWS;
              }
              else
              {
                textColor = colorTextT;
                shadowColor = colorTextS;
              }
            }
            else
            {
              if (col == 0 || col == 6)
              {
                textColor = colorTextWT;
                shadowColor = colorTextWS;
              }
              else
              {
                textColor = colorTextT;
                shadowColor = colorTextS;
              }
            }

            // rt is the cell rectangle before any marker offset. It is also the key that matches
            // holiday and event entries in the public lists.
            rt = dy;
            rt.Offset(columnWidth * c, 0);
            rt.Width = columnWidth;

            // Each non-blank day is checked through Nager.Date against the configured country and,
            // when one is set, province.
            if (WCMain.wcSettings.CalendarHolidaysRectangleEnabled && !string.IsNullOrEmpty(s.Trim()))
            {
              Enum.TryParse(WCMain.wcSettings.CalendarHolidaysCountryCode, out Nager.Date.CountryCode CountryCode);
              bool bHoliday;
              Nager.Date.Model.PublicHoliday PublicHoliday;
              if (string.IsNullOrEmpty(WCMain.wcSettings.CalendarHolidaysProvinceCode))
                bHoliday = Nager.Date.DateSystem.IsPublicHoliday(new DateTime(y, m, int.Parse(s)), CountryCode, out PublicHoliday);
              else
                bHoliday = Nager.Date.DateSystem.IsPublicHoliday(new DateTime(y, m, int.Parse(s)), CountryCode, WCMain.wcSettings.CalendarHolidaysProvinceCode, out PublicHoliday);
              // The marker is the cell narrowed by 4 on each side and shifted by the user offsets;
              // the filled style adds an outline in the day's text color.
              if (bHoliday)
              {
                HolidayRectangles.Add(rt);
                HolidayNames.Add(WCMain.wcSettings.CalendarHolidaysUseEnglishName ? PublicHoliday.Name : PublicHoliday.LocalName);
                RectangleF rzd = rt;
                rzd.Inflate(-4f, 0f);
                rzd.Offset(WCMain.wcSettings.CalendarHolidaysRectangleXOffset, WCMain.wcSettings.CalendarHolidaysRectangleYOffset);
                if (WCMain.wcSettings.CalendarHolidaysRectangleFilled)
                {
                  using (SolidBrush brush = new SolidBrush(WCMain.wcSettings.CalendarHolidaysRectangleColor)) g.FillRoundedRectangle(brush, rzd, WH.DPI(2));
                  using (Pen pen = new Pen(textColor, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rzd, WH.DPI(2));
                }
                else
                {
                  using (Pen pen = new Pen(WCMain.wcSettings.CalendarHolidaysRectangleColor, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rzd, WH.DPI(2));
                }
              }
            }

            // Event markers require a non-blank day, Outlook 365 as the schedule type, the
            // events-rectangle option and at least one loaded event list.
            if (!string.IsNullOrEmpty(s.Trim()) && WCMain.wcSettings.DrawSchedule && WCMain.wcSettings.ScheduleCalendarType == WCSettings.WCCalendarType.Outlook365 && WCMain.wcSettings.CalendarEventsRectangleEnabled && WCOutlookEvents.OEventListList != null && WCOutlookEvents.OEventListList.Count > 0)
            {
              DateTime eventDate = new DateTime(y, m, int.Parse(s.Trim()));
              // Each shown calendar with a matching event draws its own marker in its own color
              // over the same cell, so later calendars paint over earlier ones.
              foreach (WCOutlookEvents.WCOutlookCalendarEventList cal in WCOutlookEvents.OEventListList)
              {
                WCOutlookCalendarJsonClass.Calendar outlookCalendar = WCOutlookEvents.OCalendar.OutlookOAuth2Data.ExtraCalendarList.FirstOrDefault(e => e.id == cal.CalendarId);

                if (outlookCalendar.WCCalendarShow)
                {
                  // An event marks every day it touches: its start day and each later day that it
                  // still runs into after midnight. An all-day event ending at midnight therefore
                  // marks only its own days.
                  IEnumerable<WCOutlookCalendarJsonClass.Event> events = cal.EventList.value.Where(e => eventDate >= e.start.dateTime.Date && (eventDate == e.start.dateTime.Date || e.end.dateTime > eventDate));

                  if (events.Count() > 0)
                  {
                    RectangleF rzd = rt;
                    rzd.Inflate(-4f, 0f);
                    rzd.Offset(WCMain.wcSettings.CalendarHolidaysRectangleXOffset, WCMain.wcSettings.CalendarHolidaysRectangleYOffset);
                    if (WCMain.wcSettings.CalendarEventsRectangleFilled)
                    {
                      using (SolidBrush brush = new SolidBrush(outlookCalendar.WCCalendarColor)) g.FillRoundedRectangle(brush, rzd, WH.DPI(4));
                      using (Pen pen = new Pen(textColor, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rzd, WH.DPI(4));
                    }
                    else
                    {
                      using (Pen pen = new Pen(outlookCalendar.WCCalendarColor, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rzd, WH.DPI(4));
                    }

                    // Subjects are merged into this cell's entry. An existing holiday or earlier
                    // event gets " | " plus the subject appended, while an empty name takes the
                    // subject without the separator.
                    foreach (WCOutlookCalendarJsonClass.Event e in events)
                    {
                      int i = HolidayRectangles.IndexOf(rt);
                      if (i == -1)
                      {
                        HolidayRectangles.Add(rt);
                        HolidayNames.Add(e.subject);
                      }
                      else
                      {
                        if (string.IsNullOrEmpty(HolidayNames[i]))
                          HolidayNames[i] += e.subject;
                        else
                          HolidayNames[i] += " | " + e.subject;
                      }
                    }
                  }
                }
              }
            }

            // Today's marker appears only in slot 1, found by comparing the grid slot d with de.
            if (WCMain.wcSettings.CalendarTodayCircleEnabled && idxMonth == 1 && d == de)
            {
              RectangleF rzd = rt;
              rzd.Inflate(-4f, 0f);
              rzd.Offset(WCMain.wcSettings.CalendarTodayCircleXOffset, WCMain.wcSettings.CalendarTodayCircleYOffset);
              if (WCMain.wcSettings.CalendarTodayCircleFilled)
              {
                using (SolidBrush brush = new SolidBrush(WCMain.wcSettings.CalendarTodayCircleColor)) g.FillRoundedRectangle(brush, rzd, WH.DPI(4));
                using (Pen pen = new Pen(textColor, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rzd, WH.DPI(4));
              }
              else
              {
                using (Pen pen = new Pen(WCMain.wcSettings.CalendarTodayCircleColor, WH.DPIF(1f))) g.DrawRoundedRectangle(pen, rzd, WH.DPI(4));
              }
            }
            // Day text is drawn after the markers so it sits on top of them.
            WH.DrawShadowText(g, s, rt, font, textColor, shadowColor, StringAlignment.Center, StringAlignment.Center, false);

            // Both breaks fire after the last day: the inner one ends the row and the outer one
            // ends the row loop.
            if (s.Equals(DateTime.DaysInMonth(y, m).ToString())) break;
            c++;
          }
          if (s.Equals(DateTime.DaysInMonth(y, m).ToString())) break;
        }
      }
    }
    /// <summary>
    /// A single month always shows index 1, the current month, sized by its own measurements.
    /// </summary>
    private static void Set1MonthPositions()
    {
      // Position 0 is top-left, 1 top-right, 2 bottom-left and any other value bottom-right, each
      // inset by WH.SPACING from the surface edges.
      switch (WCMain.wcSettings.CalendarPosition)
      {
        case 0:
          monthX[1] = WH.SPACING;
          monthY[1] = WH.SPACING;
          break;
        case 1:
          monthX[1] = sWidth - monthW[1] - WH.SPACING;
          monthY[1] = WH.SPACING;
          break;
        case 2:
          monthX[1] = WH.SPACING;
          monthY[1] = sHeight - monthH[1] - WH.SPACING;
          break;
        default:
          monthX[1] = sWidth - monthW[1] - WH.SPACING;
          monthY[1] = sHeight - monthH[1] - WH.SPACING;
          break;
      }
    }

    /// <summary>
    /// Places two slots, with i1 the earlier month. Style 0 stacks i1 above i2; any other style
    /// puts i1 left of i2. The month touching the anchored corner is placed first, and the other is
    /// offset from it by its size plus WH.SPACING. This matters at the bottom, where the two
    /// heights can differ by row count.
    /// </summary>
    private static void Set2MonthPositions(int i1, int i2)
    {
      int nPosition = WCMain.wcSettings.CalendarPosition;
      int nStyle = WCMain.wcSettings.CalendarStyle;
      switch (nPosition)
      {
        case 0:
          if (nStyle == 0)
          {
            monthX[i1] = WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i2] = WH.SPACING;
            monthY[i2] = WH.SPACING + monthH[i1] + WH.SPACING;
          }
          else
          {
            monthX[i1] = WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i2] = WH.SPACING + monthW[i1] + WH.SPACING;
            monthY[i2] = WH.SPACING;
          }
          break;
        case 1:
          if (nStyle == 0)
          {
            monthX[i1] = sWidth - monthW[i1] - WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = WH.SPACING + monthH[i1] + WH.SPACING;
          }
          else
          {
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = WH.SPACING;
            monthX[i1] = monthX[i2] - monthW[i1] - WH.SPACING;
            monthY[i1] = WH.SPACING;
          }
          break;
        case 2:
          if (nStyle == 0)
          {
            monthX[i2] = WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i1] = WH.SPACING;
            monthY[i1] = monthY[i2] - monthH[i1] - WH.SPACING;
          }
          else
          {
            monthX[i1] = WH.SPACING;
            monthY[i1] = sHeight - monthH[i1] - WH.SPACING;
            monthX[i2] = WH.SPACING + monthW[i1] + WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
          }
          break;
        default:
          if (nStyle == 0)
          {
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i1] = sWidth - monthW[i1] - WH.SPACING;
            monthY[i1] = monthY[i2] - monthH[i1] - WH.SPACING;
          }
          else
          {
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i1] = monthX[i2] - monthW[i1] - WH.SPACING;
            monthY[i1] = sHeight - monthH[i1] - WH.SPACING;
          }
          break;
      }
    }

    /// <summary>
    /// Uses the same scheme for three slots in month order: style 0 stacks them top to bottom and
    /// style 1 sets them left to right. Any other style puts i2 in the anchored corner with one
    /// neighbour beside it and one above or below. Bottom and right layouts are computed outward
    /// from the corner; e.g. in a bottom vertical stack i3 is placed first, then i2 above it by
    /// monthH[i2] + WH.SPACING.
    /// </summary>
    private static void Set3MonthPositions(int i1, int i2, int i3)
    {
      int nPosition = WCMain.wcSettings.CalendarPosition;
      int nStyle = WCMain.wcSettings.CalendarStyle;
      switch (nPosition)
      {
        case 0:
          if (nStyle == 0)
          {
            monthX[i1] = WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i2] = WH.SPACING;
            monthY[i2] = WH.SPACING + monthH[i1] + WH.SPACING;
            monthX[i3] = WH.SPACING;
            monthY[i3] = monthY[i2] + monthH[i2] + WH.SPACING;
          }
          else if (nStyle == 1)
          {
            monthX[i1] = WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i2] = WH.SPACING + monthW[i1] + WH.SPACING;
            monthY[i2] = WH.SPACING;
            monthX[i3] = monthX[i2] + monthW[i2] + WH.SPACING;
            monthY[i3] = WH.SPACING;
          }
          else
          {
            monthX[i2] = WH.SPACING;
            monthY[i2] = WH.SPACING;
            monthX[i1] = WH.SPACING;
            monthY[i1] = WH.SPACING + monthH[i2] + WH.SPACING;
            monthX[i3] = WH.SPACING + monthW[i2] + WH.SPACING;
            monthY[i3] = WH.SPACING;
          }
          break;
        case 1:
          if (nStyle == 0)
          {
            monthX[i1] = sWidth - monthW[i1] - WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = WH.SPACING + monthH[i1] + WH.SPACING;
            monthX[i3] = sWidth - monthW[i3] - WH.SPACING;
            monthY[i3] = monthY[i2] + monthH[i2] + WH.SPACING;
          }
          else if (nStyle == 1)
          {
            monthX[i3] = sWidth - monthW[i3] - WH.SPACING;
            monthY[i3] = WH.SPACING;
            monthX[i2] = monthX[i3] - monthW[i2] - WH.SPACING;
            monthY[i2] = WH.SPACING;
            monthX[i1] = monthX[i2] - monthW[i1] - WH.SPACING;
            monthY[i1] = WH.SPACING;
          }
          else
          {
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = WH.SPACING;
            monthX[i1] = monthX[i2] - monthW[i1] - WH.SPACING;
            monthY[i1] = WH.SPACING;
            monthX[i3] = sWidth - monthW[i3] - WH.SPACING;
            monthY[i3] = WH.SPACING + monthH[i2] + WH.SPACING;
          }
          break;
        case 2:
          if (nStyle == 0)
          {
            monthX[i3] = WH.SPACING;
            monthY[i3] = sHeight - monthH[i3] - WH.SPACING;
            monthX[i2] = WH.SPACING;
            monthY[i2] = monthY[i3] - monthH[i2] - WH.SPACING;
            monthX[i1] = WH.SPACING;
            monthY[i1] = monthY[i2] - monthH[i1] - WH.SPACING;
          }
          else if (nStyle == 1)
          {
            monthX[i1] = WH.SPACING;
            monthY[i1] = sHeight - monthH[i1] - WH.SPACING;
            monthX[i2] = monthX[i1] + monthW[i1] + WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i3] = monthX[i2] + monthW[i2] + WH.SPACING;
            monthY[i3] = sHeight - monthH[i3] - WH.SPACING;
          }
          else
          {
            monthX[i2] = WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i1] = WH.SPACING;
            monthY[i1] = monthY[i2] - monthH[i1] - WH.SPACING;
            monthX[i3] = monthX[i2] + monthW[i2] + WH.SPACING;
            monthY[i3] = sHeight - monthH[i3] - WH.SPACING;
          }
          break;
        default:
          if (nStyle == 0)
          {
            monthX[i3] = sWidth - monthW[i3] - WH.SPACING;
            monthY[i3] = sHeight - monthH[i3] - WH.SPACING;
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = monthY[i3] - monthH[i2] - WH.SPACING;
            monthX[i1] = sWidth - monthW[i3] - WH.SPACING;
            monthY[i1] = monthY[i2] - monthH[i1] - WH.SPACING;
          }
          else if (nStyle == 1)
          {
            monthX[i3] = sWidth - monthW[i3] - WH.SPACING;
            monthY[i3] = sHeight - monthH[i3] - WH.SPACING;
            monthX[i2] = monthX[i3] - monthW[i2] - WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i1] = monthX[i2] - monthW[i1] - WH.SPACING;
            monthY[i1] = sHeight - monthH[i1] - WH.SPACING;
          }
          else
          {
            monthX[i2] = sWidth - monthW[i2] - WH.SPACING;
            monthY[i2] = sHeight - monthH[i2] - WH.SPACING;
            monthX[i1] = sWidth - monthW[i1] - WH.SPACING;
            monthY[i1] = monthY[i2] - monthH[i1] - WH.SPACING;
            monthX[i3] = monthX[i2] - monthW[i3] - WH.SPACING;
            monthY[i3] = sHeight - monthH[i3] - WH.SPACING;
          }
          break;
      }
    }

    /// <summary>
    /// Returns the 1-based grid slot of day 1. DayOfWeek counts Sunday as 0, so a Sunday-first grid
    /// gives 1..7 directly, and a Monday-first grid shifts down by one and moves Sunday to 7. E.g.
    /// a month starting on Sunday begins in slot 1 Sunday-first but slot 7 Monday-first.
    /// </summary>
    private static int getMonthBegin(int Y, int M, bool WeekBeginsMonday)
    {
      DateTime firstDay = new DateTime(Y, M, 1);
      int result = ((int)firstDay.DayOfWeek) + 1;
      if (WeekBeginsMonday)
      {
        if (result == 1)
          result = 7;
        else
          result -= 1;
      }
      return result;
    }

    /// <summary>
    /// Moves the date to the Thursday of its Monday-based week, then asks for the FirstFourDayWeek
    /// number of that Thursday. Days near the turn of the year thus count in the week of the year
    /// that holds their Thursday. E.g. a Sunday moves back three days and a Monday forward three.
    /// </summary>
    private static int GetIso8601WeekOfYear(DateTime date)
    {
      var cal = CultureInfo.InvariantCulture.Calendar;
      var day = cal.GetDayOfWeek(date);

      date = date.AddDays(4 - (day == DayOfWeek.Sunday ? 7 : (int)day));

      return cal.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
    }

    /// <summary>
    /// Joins the pieces between spaces, e.g. " 7" becomes "7"; a string of only spaces yields "0".
    /// Its caller passes only non-blank cells.
    /// </summary>
    private static string removeSpaces(string s)
    {
      string[] parts = s.Split(' ');
      string result = "";
      for (int i = 0; i < parts.Length; i++)
      {
        result += parts[i];
      }

      if (result.Equals(""))
      {
        result = "0";
      }

      return result;
    }
  }
}
