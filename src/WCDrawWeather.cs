/*
 * Lays out and paints a weather panel with current conditions, wind and a three-day forecast onto
 * a Graphics surface, sized by a user scale factor. DrawWeather resets the base sizes and then
 * calls drawWeatherPanel twice. The first call is a measuring pass at the origin that draws
 * nothing and returns the panel's size. The second draws the panel at the position chosen from
 * that size. The two passes share static layout state: the measuring pass can widen the panel,
 * resize the forecast columns and set the height and divider offsets that the drawing pass uses
 * for its background. Icons are read from zip archives under the common app data path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace WorldClock {
  public static class WCDrawWeather {
    /// <summary>
    /// Panel body in surface coordinates from the last drawing pass. It does not include the
    /// current-conditions icon that overhangs its top-left corner, and it is Rectangle.Empty when
    /// the weather data was not parsed.
    /// </summary>
    public static Rectangle WeatherPanelRect = Rectangle.Empty;

    /// <summary>
    /// Bounds of the alert sign from the last drawing pass. It is reset to Rectangle.Empty on every
    /// pass and filled only when an alert is drawn.
    /// </summary>
    public static Rectangle WeatherAlertRect = Rectangle.Empty;

    /// <summary>
    /// Font sizes in points, rounded from the design font size times the weather scale factor.
    /// DrawWeather sets them before either pass.
    /// </summary>
    private static float nrmFontSize;
    private static float medFontSize;
    private static float bigFontSize;

    /// <summary>
    /// Pixel sizes that DrawWeather recomputes on each call. forecastIconSize is later changed at
    /// the end of the measuring pass so the three columns fill the final panel width.
    /// </summary>
    private static int currentConditionsIconSize;
    private static int forecastIconSize;
    private static int weatherColumnSpacing;
    private static int windIconSize;

    /// <summary>
    /// Both the minimum margin from the surface edge and the distance the current-conditions icon
    /// reaches up and left past the panel corner.
    /// </summary>
    private static int weatherPanelMinX;
    private static int weatherPanelMinY;
    /// <summary>
    /// The width starts as three columns plus four gaps and grows only in the measuring pass. The
    /// height is written at the end of each pass and read by the next drawing pass for the
    /// background.
    /// </summary>
    private static int weatherPanelWidth;
    private static int weatherPanelHeight;

    private static int weatherColumnWidth;

    /// <summary>
    /// Left edge of each of the three forecast columns, relative to the panel's left edge.
    /// </summary>
    private static int[] weatherColumnXPos = new int[3];

    /// <summary>
    /// Y of the two divider lines. After the measuring pass they are relative to the panel top,
    /// because that pass works from 0,0. During the drawing pass they are overwritten with surface
    /// coordinates, which is why the dividers are drawn at y plus these values before the header
    /// recomputes them.
    /// </summary>
    private static int line1YPos;
    private static int line2YPos;

    /// <summary>
    /// Every layout length goes through WH.DPI together with the user's weather scale factor.
    /// </summary>
    private static int scale(int value) {
      return WH.DPI(value, WCMain.wcSettings.WeatherScaleFactor);
    }

    /// <summary>
    /// Starts from fresh base sizes, then measures, positions and draws. The measuring pass must
    /// come first because it fixes the width, height, column layout and divider offsets that the
    /// drawing pass reads.
    /// </summary>
    public static void DrawWeather(Graphics g, int width, int height) {
      //Set constant values.
      currentConditionsIconSize = scale(92);
      forecastIconSize = scale(56);
      weatherColumnSpacing = scale(12);
      windIconSize = scale(48);

      weatherColumnWidth = forecastIconSize;

      // With scaled values of 56 for the icon and 12 for spacing, the columns start at 12, 80 and
      // 148, and the panel is 56*3 + 12*4 = 216 wide.
      weatherColumnXPos[0] = weatherColumnSpacing;
      weatherColumnXPos[1] = forecastIconSize + weatherColumnSpacing * 2;
      weatherColumnXPos[2] = forecastIconSize * 2 + weatherColumnSpacing * 3;

      weatherPanelWidth = forecastIconSize * 3 + weatherColumnSpacing * 4;

      //Set minimum left and right coordinates.
      weatherPanelMinX = scale(24);
      weatherPanelMinY = scale(24);

      //Set font sizes.
      nrmFontSize = (float)Math.Round(WCMain.DesignFontSize * WCMain.wcSettings.WeatherScaleFactor);
      medFontSize = (float)Math.Round(WCMain.DesignFontSize * WCMain.wcSettings.WeatherScaleFactor * 1.1);
      // Units setting 2 gets a smaller temperature font (1.5x instead of 2x). Setting 3 shows
      // Celsius and Fahrenheit together at the 2x size.
      if (WCMain.wcSettings.WeatherUnits == 2) {
        bigFontSize = (float)Math.Round(WCMain.DesignFontSize * WCMain.wcSettings.WeatherScaleFactor * 1.5);
      }
      else {
        bigFontSize = (float)Math.Round(WCMain.DesignFontSize * WCMain.wcSettings.WeatherScaleFactor * 2);
      }

      //Calculate panel rectangle.
      Rectangle rect = drawWeatherPanel(g, 0, 0, true);

      // User offsets are added on top of whichever anchor is chosen below.
      int x = WCMain.wcSettings.WeatherPanelXOffset;
      int y = WCMain.wcSettings.WeatherPanelYOffset;

      //Adjust weather panel position for the selected position.
      if (WCMain.wcSettings.WeatherPosition == 0) {
        x += weatherPanelMinX;
        y += weatherPanelMinY;
      }
      else if (WCMain.wcSettings.WeatherPosition == 1) {
        x += width - rect.Width - WH.SPACING;
        y += weatherPanelMinY;
      }
      else if (WCMain.wcSettings.WeatherPosition == 2) {
        x += weatherPanelMinX;
        y += height - rect.Height - WH.SPACING;
      }
      else if (WCMain.wcSettings.WeatherPosition == 3) {
        x += width - rect.Width - WH.SPACING;
        y += height - rect.Height - WH.SPACING;
      }
      else {
        // If the data was not parsed, rect is empty and this centres a zero-size panel.
        x += (width - rect.Width) / 2;
        y += (height - rect.Height) / 2;
      }

      //Once we have the minimum panel box, set the X & Y locations AND THEN DRAW THE THING!
      WeatherPanelRect = drawWeatherPanel(g, x, y, false);
    }

    /// <summary>
    /// Runs the whole layout in one of two modes. With calcRect true it only measures from 0,0 and
    /// may widen weatherPanelWidth; with it false it draws each section at x,y. Both modes walk the
    /// same rows from top to bottom, moving y down by each row's height, and end by resizing the
    /// forecast columns to the final width.
    /// </summary>
    private static Rectangle drawWeatherPanel(Graphics g, int x, int y, bool calcRect) {

      g.InterpolationMode = InterpolationMode.HighQualityBicubic;
      g.SmoothingMode = SmoothingMode.HighQuality;
      g.CompositingQuality = CompositingQuality.HighQuality;
      g.PixelOffsetMode = PixelOffsetMode.HighQuality;
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

      // Measuring from 0,0 keeps the returned size independent of position. When drawing, x and y
      // are held at or above the minimum margins because the current conditions icon is drawn that
      // far up and left of the panel corner (see the icon below).
      if (calcRect) { x = y = 0; }
      else {
        if (x < weatherPanelMinX) { x = weatherPanelMinX; }
        if (y < weatherPanelMinY) { y = weatherPanelMinY; }
      }

      // Panel corner after clamping. Each section restarts x from here, and the returned rectangle
      // is built from it.
      int x1 = x;
      int y1 = y;

      String fontName;
      Color PanelBackColor, PanelOutlineColor = Color.Empty,
        PanelFontColor, PanelFontShadowColor;

      // The weather-specific font and colours replace the shared panel ones only when the override
      // is set.
      if (WCMain.wcSettings.WeatherDisplayOverride) {
        fontName = WCMain.wcSettings.WeatherFontName;

        PanelBackColor = Color.FromArgb(WCMain.wcSettings.WeatherOpacity, WCMain.wcSettings.WeatherTintColor);
        PanelOutlineColor = WCMain.wcSettings.WeatherOutlineColor;
        PanelFontColor = WCMain.wcSettings.WeatherFontColor;
        PanelFontShadowColor = WCMain.wcSettings.WeatherFontShadowColor;
      }
      else {
        fontName = WCMain.wcSettings.PanelFontName;

        PanelBackColor = Color.FromArgb(WCMain.wcSettings.PanelOpacity, WCMain.wcSettings.PanelTintColor);
        PanelOutlineColor = WCMain.wcSettings.PanelOutlineColor;
        PanelFontColor = WCMain.wcSettings.PanelFontColor;
        PanelFontShadowColor = WCMain.wcSettings.PanelFontShadowColor;
      }

      //Do all the things for non-calc rect mode.
      if (!calcRect) {
        //Draw the weather panel overall and the 2 line dividers.
        Rectangle FDRect = new Rectangle(x, y, weatherPanelWidth, weatherPanelHeight);
        // Background and dividers are drawn before any layout in this pass, so their height and
        // divider offsets are the ones left by the preceding measuring pass.
        using (SolidBrush brush = new SolidBrush(PanelBackColor))
        using (Pen pen = new Pen(PanelOutlineColor, 1.25f))
        using (Pen linePen = new Pen(PanelOutlineColor, 1f)) {
          g.FillRoundedRectangle(brush, FDRect, WH.DPI(WCMain.wcSettings.PanelRoundness));
          g.DrawRoundedRectangle(pen, FDRect, WH.DPI(WCMain.wcSettings.PanelRoundness));

          // Dividers are inset one pixel from the panel's left and right edges.
          g.DrawLine(linePen, x + 1, y + line1YPos, x + weatherPanelWidth - 1, y + line1YPos);
          g.DrawLine(linePen, x + 1, y + line2YPos, x + weatherPanelWidth - 1, y + line2YPos);
        }
      }

      //Start with the current conditions section.
      WCMain.wcWeatherHandler.DownloadWeather(WCMain.wcSettings.WeatherCityCode, null, WCWeatherHandler.MAX_FORECAST_DAYS, (WCMain.wcSettings.WeatherUnits != 0));

      // DownloadWeather is called on both passes. If the data is not parsed, nothing after the
      // background is drawn and the method returns Rectangle.Empty.
      if (WCMain.wcWeatherHandler.DataParsed) {
        ZipArchiveEntry entry;

        //Draw CC icon first...
        if (!calcRect) {
          // The icon archive is opened only when drawing. A missing entry for the
          // current-conditions icon leaves that spot blank.
          using (ZipArchive archive = ZipFile.Open(Path.Combine(WH.GetCommonAppDataPath(), WCMain.wcSettings.GetWeatherIconSetFile()), ZipArchiveMode.Read)) {
            entry = archive.GetEntry(WCMain.wcWeatherHandler.GetCCIcon());
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                // The icon sits weatherPanelMinX left of and weatherPanelMinY above the panel
                // origin, overlapping its top-left corner. The clamp at the top keeps this at 0 or
                // more.
                g.DrawImage(bmp, new Rectangle(x - weatherPanelMinX, y - weatherPanelMinY, currentConditionsIconSize, currentConditionsIconSize));
              }
            }
          }
        }

        //Draw next column in while after the icon.
        Font font = new Font(fontName, nrmFontSize, FontStyle.Regular);
        FontStyle fontStyle = FontStyle.Regular;

        String display;
        // A display name that is not empty replaces the city name from the weather data, both here
        // and when drawing.
        if (WCMain.wcSettings.WeatherCityDisplayName != "") {
          display = WCMain.wcSettings.WeatherCityDisplayName;
        }
        else {
          display = WCMain.wcWeatherHandler.GetLICityName();
        }

        // In both passes three heights are measured: the city name, the temperature in the big
        // styled font and the feels-like line. Only their heights feed the header rectangle.
        SizeF py = g.MeasureString(display, font);

        if (WCMain.wcSettings.WeatherCityFontBold) { fontStyle |= FontStyle.Bold; }
        if (WCMain.wcSettings.WeatherCityFontItalic) { fontStyle |= FontStyle.Italic; }
        if (WCMain.wcSettings.WeatherCityFontUnderline) { fontStyle |= FontStyle.Underline; }
        font.Dispose();
        font = new Font(fontName, bigFontSize, fontStyle);
        if (WCMain.wcSettings.WeatherUnits == 3) {
          display = WCMain.wcWeatherHandler.GetCCTemperatureC() + " / " + WCMain.wcWeatherHandler.GetCCTemperatureF();
        }
        else {
          display = WCMain.wcWeatherHandler.GetCCTemperature();
        }
        SizeF fz = g.MeasureString(display, font);

        font.Dispose();
        font = new Font(fontName, nrmFontSize, FontStyle.Regular);
        // The measured string includes the descriptive text when there is one, while the line
        // drawn later uses the plain form. Only the height matters here.
        if (String.IsNullOrEmpty(WCMain.wcWeatherHandler.GetCCFeelsLikeText())) {
          display = "Feels like " + WCMain.wcWeatherHandler.GetCCFeelsLike();
        }
        else {
          display = "Feels " + WCMain.wcWeatherHandler.GetCCFeelsLike()
            + " (" + WCMain.wcWeatherHandler.GetCCFeelsLikeText() + ")";
        }
        SizeF ac = g.MeasureString(display, font);

        // The header runs from the icon's right edge to the panel's right edge. Its width is (x1 +
        // weatherPanelWidth) - (x1 - weatherPanelMinX + currentConditionsIconSize); with scaled
        // values 216, 24 and 92 that is 148.
        x = x - weatherPanelMinX + currentConditionsIconSize;
        y = y + scale(4);
        Rectangle FQRect = new Rectangle(x, y, weatherPanelWidth + weatherPanelMinX - currentConditionsIconSize,
          (int)py.Height + (int)fz.Height + (int)ac.Height);
        // The first divider sits at the header's bottom. The second is one wind-band height below
        // it, which is windIconSize plus scale(20).
        line1YPos = FQRect.Bottom;
        line2YPos = line1YPos + windIconSize + scale(20);

        //Draw weather alert warning sign if needed.
        WeatherAlertRect = Rectangle.Empty;
        if (!calcRect && WCMain.wcWeatherHandler.WeatherAlert) {
          // Half the icon size, aligned with the icon's left edge and starting at the first
          // divider.
          WeatherAlertRect = new Rectangle(x1 - weatherPanelMinX, line1YPos,
            currentConditionsIconSize / 2, currentConditionsIconSize / 2);
          using (Bitmap bmp = new Bitmap(WorldClock.Properties.Resources.Alert)) {
            g.DrawImage(bmp, WeatherAlertRect);
          }
        }

        // The wind band starts at the header's bottom. Shrinking FQRect next trims only the text
        // area, not this y.
        y = FQRect.Bottom;
        FQRect.Inflate(0, scale(-2));
        if (!calcRect) {
          if (WCMain.wcSettings.WeatherCityDisplayName != "") {
            display = "  " + WCMain.wcSettings.WeatherCityDisplayName + "  ";
          }
          else {
            display = "  " + WCMain.wcWeatherHandler.GetLICityName() + "  ";
          }
          // City name at the top, temperature in the middle and feels-like at the bottom, all
          // centred horizontally in the header.
          WH.DrawShadowText(g, display, FQRect, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Near, false);

          fontStyle = FontStyle.Regular;
          if (WCMain.wcSettings.WeatherCityFontBold) { fontStyle |= FontStyle.Bold; }
          if (WCMain.wcSettings.WeatherCityFontItalic) { fontStyle |= FontStyle.Italic; }
          if (WCMain.wcSettings.WeatherCityFontUnderline) { fontStyle |= FontStyle.Underline; }
          font.Dispose();
          font = new Font(fontName, bigFontSize, fontStyle);
          if (WCMain.wcSettings.WeatherUnits == 3) {
            display = WCMain.wcWeatherHandler.GetCCTemperatureC() + " / " + WCMain.wcWeatherHandler.GetCCTemperatureF();
          }
          else {
            display = WCMain.wcWeatherHandler.GetCCTemperature();
          }
          // The temperature is drawn scale(2) below the header's centre, and FQRect is moved back
          // afterwards.
          FQRect.Y += scale(2);
          // Temperature, wind speed and conditions use the WeatherCityFontColor pair rather than
          // the panel colours.
          WH.DrawShadowText(g, display, FQRect, font, WCMain.wcSettings.WeatherCityFontColorT,
            WCMain.wcSettings.WeatherCityFontColorS, StringAlignment.Center, StringAlignment.Center, false);
          FQRect.Y -= scale(2);

          font.Dispose();
          font = new Font(fontName, nrmFontSize, FontStyle.Regular);
          display = "Feels like " + WCMain.wcWeatherHandler.GetCCFeelsLike();
          WH.DrawShadowText(g, display, FQRect, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Far, false);
        }

        //Now do the wind stuff.  You can see how this is all easily forgotten with the current state of the code.
        FQRect.Inflate(0, scale(4));
        // Wind band: the full panel width, from the header's bottom down to the second divider.
        x = x1;
        Rectangle r = new Rectangle(x, y, weatherPanelWidth, line2YPos - line1YPos);

        //Draw the wind icon.
        display = WCMain.wcWeatherHandler.GetCCWindHeadingIcon(WCMain.wcSettings.WeatherWindIconStyle == 1);
        // A blank heading falls back to the N icon, so the entry name is never built from a blank
        // heading.
        if (String.IsNullOrWhiteSpace(display)) {
          display = "N";
        }
        // desr is laid out in both passes because the measuring pass needs its width. When the
        // entry exists, the drawing pass moves it to scale(8) from the right instead of scale(16).
        Rectangle desr = new Rectangle(r.Right - windIconSize - scale(16), r.Top + scale(10), windIconSize, windIconSize);
        // Icon colour setting 0 picks the W set and any other value the B set. The archive is
        // opened in both passes, but only the drawing pass draws from it.
        using (ZipArchive archive = ZipFile.Open(Path.Combine(WH.GetCommonAppDataPath(), "Images.Wind"), ZipArchiveMode.Read)) {
          if (WCMain.wcSettings.WeatherWindIconColor == 0) {
            entry = archive.GetEntry("Wind_W_" + display + "_256.png");
          }
          else {
            entry = archive.GetEntry("Wind_B_" + display + "_256.png");
          }
          if (entry != null) {
            using (Stream stream = entry.Open())
            using (Image img = Image.FromStream(stream)) {
              if (!calcRect) {
                desr.X = r.Right - windIconSize - scale(8);
                g.DrawImage(img, desr);
              }
            }
          }
        }

        // The forecast section starts at the band's bottom, which equals line2YPos.
        y = r.Bottom;

        if (calcRect) {

          // Checks whether the speed fits in the band left of the icon, less scale(4), and grows
          // the panel by any excess. With a 216-wide band and a 48 icon, 164 remains; text
          // measuring 170 plus scale(4) = 174 widens the panel by 10.
          Rectangle desrr = r;
          desrr.Width -= desr.Width;
          desrr.Offset(0, scale(2));

          desrr.Width -= scale(4);
          display = WCMain.wcWeatherHandler.GetCCWindSpeedNoUnits();
          // Empty text, CALM in any case, or a number equal to zero all count as calm. Any other
          // text that is not an integer makes Int32.Parse throw.
          if (String.IsNullOrEmpty(display) || display.Equals("CALM", StringComparison.InvariantCultureIgnoreCase) || (Int32.Parse(display) == 0)) {
            display = "CALM";
          }
          // Measures with the regular font at nrmFontSize left over from the feels-like line,
          // not the font the drawing pass uses for the speed.
          py = g.MeasureString(display, font);
          py.Width += scale(4);
          if (py.Width > desrr.Width) {
            weatherPanelWidth += (int)py.Width - desrr.Width;
          }
        }
        else {

          // Drawing branch: the speed goes over the wind icon, the conditions go in the upper half
          // of the band's left part, and humidity and precipitation go below them.
          fontStyle = FontStyle.Regular;
          font.Dispose();
          font = new Font(fontName, medFontSize, fontStyle);

          // r now covers the band left of the icon, trimmed by scale(4) at the top and bottom.
          r.Width -= desr.Width;
          r.Inflate(0, scale(-4));

          display = WCMain.wcWeatherHandler.GetCCWindSpeedNoUnits();

          //Do some checking for calm; the site seems to be reporting random values when calm happens.
          String toPrint = "CALM";
          if (!String.IsNullOrEmpty(display)) {
            if (display.Equals("CALM", StringComparison.InvariantCultureIgnoreCase) || (Int32.Parse(display) != 0)) {
              toPrint = display;
            }
          }

          //Calm gets to be a little smaller than the others.
          font.Dispose();
          if (toPrint.Equals("CALM")) {
            font = new Font(fontName, medFontSize, fontStyle);
          }
          else {
            font = new Font(fontName, bigFontSize, fontStyle);
          }

          desr.Offset(0, scale(2));
          py = g.MeasureString(toPrint, font);
          float fontSize = font.Size;
          // The text must fit within the icon box less one pixel per side and scale(12): for a
          // 48-pixel icon, 48 - 2 - 12 = 34. The size drops one point at a time and stops once it
          // is no longer above round(4 * scale factor).
          RectangleF rectF = desr;
          rectF.Inflate(-1f, -1f);
          while (py.Width > rectF.Width - scale(12) && fontSize > Math.Round(4 * WCMain.wcSettings.WeatherScaleFactor)) {
            fontSize -= 1;
            font.Dispose();
            font = new Font(fontName, fontSize, fontStyle);
            py = g.MeasureString(toPrint, font);
          }

          // User offsets move the speed text only after the fit test, so they do not change its
          // size.
          desr.Offset(WCMain.wcSettings.WeatherWSXOffset, WCMain.wcSettings.WeatherWSYOffset);
          WH.DrawShadowText(g, toPrint, desr, font, WCMain.wcSettings.WeatherCityFontColorT,
            WCMain.wcSettings.WeatherCityFontColorS, StringAlignment.Center, StringAlignment.Center, false);

          // The left part is split in two: mid is the upper half raised by scale(2), and rhs is
          // the lower half grown by scale(4) at both ends.
          RectangleF mid = r;
          mid.Height = (float)Math.Round(mid.Height / 2);
          RectangleF rhs = mid;
          rhs.Offset(0, mid.Height);

          mid.Offset(0, scale(-2));
          rhs.Inflate(0, scale(4));

          font.Dispose();
          font = new Font(fontName, bigFontSize, FontStyle.Regular);
          display = WCMain.wcWeatherHandler.GetCCConditions();
          // TextRenderer measures here, unlike the Graphics measurements elsewhere. The font
          // shrinks a point at a time until the conditions fit mid in both directions or the size
          // is no longer above round(6 * scale factor).
          SizeF midSize = TextRenderer.MeasureText(display, font);
          while ((midSize.Width > mid.Width || midSize.Height > mid.Height) && font.Size > (float)Math.Round(6 * WCMain.wcSettings.WeatherScaleFactor)) {
            // The using block disposes the previous font after the smaller one is created.
            using (Font old = font) { font = new Font(fontName, old.Size - 1, FontStyle.Regular); }
            midSize = TextRenderer.MeasureText(display, font);
          }
          WH.DrawShadowText(g, display, mid, font, WCMain.wcSettings.WeatherCityFontColorT,
            WCMain.wcSettings.WeatherCityFontColorS, StringAlignment.Center, StringAlignment.Center, false);

          font.Dispose();
          font = new Font(fontName, nrmFontSize, FontStyle.Regular);
          // Humidity is aligned to the top of rhs and precipitation to its bottom, so the two
          // stack inside one rectangle.
          display = "Humidity: " + WCMain.wcWeatherHandler.GetCCHumidity();
          WH.DrawShadowText(g, display, rhs, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Near, false);

          display = "Precipitation: " + WCMain.wcWeatherHandler.GetCCPOP();
          WH.DrawShadowText(g, display, rhs, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Far, false);
        }
        //Now work the Forecast section.
        display = WCMain.wcWeatherHandler.GetFCDOW(0).Substring(0, 3);
        // In both passes, font is the regular nrmFontSize font at this point: the feels-like step
        // sets it when measuring and the humidity step when drawing. That keeps the row heights
        // equal between passes. GetFCDOW must return at least three characters for Substring.
        ac = g.MeasureString(display, font);
        x = x1;
        y = line2YPos + scale(8);
        // Day-name row: the panel width, scale(8) below the second divider, one text line tall.
        Rectangle pr = new Rectangle(x, y, weatherPanelWidth, (int)ac.Height);
        y = pr.Bottom;

        if (!calcRect) {
          //Draw the DOW
          Rectangle qpr = pr;
          // Each column's text is centred within weatherColumnWidth at that column's offset from
          // the panel's left edge.
          qpr.X = x + weatherColumnXPos[0];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);

          display = WCMain.wcWeatherHandler.GetFCDOW(1).Substring(0, 3);
          ac = g.MeasureString(display, font);
          qpr = pr;
          qpr.X = x + weatherColumnXPos[1];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);

          display = WCMain.wcWeatherHandler.GetFCDOW(2).Substring(0, 3);
          ac = g.MeasureString(display, font);
          qpr = pr;
          qpr.X = x + weatherColumnXPos[2];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);
        }

        //Move on to the day forecast icon.
        x = x1;
        // The day icon row sits directly under the day names and is forecastIconSize tall. In the
        // measuring pass that is still the base size; in the drawing pass it is the resized one.
        pr.Y += pr.Height;
        pr.Height = forecastIconSize;
        y = pr.Bottom;

        if (!calcRect) {
          using (ZipArchive archive = ZipFile.Open(Path.Combine(WH.GetCommonAppDataPath(), WCMain.wcSettings.GetWeatherIconSetFile()), ZipArchiveMode.Read)) {
            display = WCMain.wcWeatherHandler.GetFCIconDay(0);
            entry = archive.GetEntry(display);
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                // Icons are drawn square at the column width.
                Rectangle qpr = pr;
                qpr.X += weatherColumnXPos[0];
                qpr.Width = weatherColumnWidth;
                qpr.Height = weatherColumnWidth;
                g.DrawImage(bmp, qpr);
              }
            }

            display = WCMain.wcWeatherHandler.GetFCIconDay(1);
            entry = archive.GetEntry(display);
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                Rectangle qpr = pr;
                qpr.X += weatherColumnXPos[1];
                qpr.Width = weatherColumnWidth;
                qpr.Height = weatherColumnWidth;
                g.DrawImage(bmp, qpr);
              }
            }

            display = WCMain.wcWeatherHandler.GetFCIconDay(2);
            entry = archive.GetEntry(display);
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                Rectangle qpr = pr;
                qpr.X += weatherColumnXPos[2];
                qpr.Width = weatherColumnWidth;
                qpr.Height = weatherColumnWidth;
                g.DrawImage(bmp, qpr);
              }
            }
          }
        }

        //Next up is the day forecast.
        display = WCMain.wcWeatherHandler.GetFCTempMax(0);
        // Only the first column gets the N/A fallback and the Hi: prefix; the other columns show
        // the raw value.
        if (String.IsNullOrWhiteSpace(display)) { display = "N/A"; }
        display = "Hi: " + display;
        ac = g.MeasureString(display, font);
        x = x1;
        pr = new Rectangle(x, y, weatherPanelWidth, (int)ac.Height);
        // Temperature rows add scale(8) to the text height.
        pr.Height += scale(8);
        y = pr.Bottom;

        if (!calcRect) {
          //Draw the DF temps.
          Rectangle qpr = pr;
          qpr.X = x + weatherColumnXPos[0];
          // The first column's box widens to the prefixed text's width plus one when that is wider
          // than the column. The box keeps its left edge, so longer text centres further right.
          qpr.Width = (ac.Width > weatherColumnWidth ? (int)ac.Width : weatherColumnWidth) + 1;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);

          display = WCMain.wcWeatherHandler.GetFCTempMax(1);
          ac = g.MeasureString(display, font);
          qpr = pr;
          qpr.X = x + weatherColumnXPos[1];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);

          display = WCMain.wcWeatherHandler.GetFCTempMax(2);
          ac = g.MeasureString(display, font);
          qpr = pr;
          qpr.X = x + weatherColumnXPos[2];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);
        }

        //Moving on to the night forecast icon.
        x = x1;
        // The night icon row moves up 4 pixels into the Hi row; this value is not passed through
        // scale.
        pr.Y += pr.Height - 4;
        pr.Height = forecastIconSize;
        y = pr.Bottom;
        if (!calcRect) {
          using (ZipArchive archive = ZipFile.Open(Path.Combine(WH.GetCommonAppDataPath(), WCMain.wcSettings.GetWeatherIconSetFile()), ZipArchiveMode.Read)) {
            display = WCMain.wcWeatherHandler.GetFCIconNight(0);
            entry = archive.GetEntry(display);
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                Rectangle qpr = pr;
                qpr.X += weatherColumnXPos[0];
                qpr.Width = weatherColumnWidth;
                qpr.Height = weatherColumnWidth;
                g.DrawImage(bmp, qpr);
              }
            }

            display = WCMain.wcWeatherHandler.GetFCIconNight(1);
            entry = archive.GetEntry(display);
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                Rectangle qpr = pr;
                qpr.X += weatherColumnXPos[1];
                qpr.Width = weatherColumnWidth;
                qpr.Height = weatherColumnWidth;
                g.DrawImage(bmp, qpr);
              }
            }

            display = WCMain.wcWeatherHandler.GetFCIconNight(2);
            entry = archive.GetEntry(display);
            if (entry != null) {
              using (Stream stream = entry.Open())
              using (Image img = Image.FromStream(stream))
              using (Bitmap bmp = new Bitmap(img)) {
                Rectangle qpr = pr;
                qpr.X += weatherColumnXPos[2];
                qpr.Width = weatherColumnWidth;
                qpr.Height = weatherColumnWidth;
                g.DrawImage(bmp, qpr);
              }
            }
          }
        }

        //Next up is the night forecast.
        display = WCMain.wcWeatherHandler.GetFCTempMin(0);
        if (String.IsNullOrWhiteSpace(display)) { display = "N/A"; }
        display = "Lo: " + display;
        ac = g.MeasureString(display, font);
        x = x1;
        pr = new Rectangle(x, y, weatherPanelWidth, (int)ac.Height);
        pr.Height += scale(8);
        y = pr.Bottom;

        if (!calcRect) {
          //Draw the NF temps.
          Rectangle qpr = pr;
          // The day-of-week, temperature and icon rows all start from x1 plus the column offsets
          // resized at the end of the previous measuring pass.
          qpr.X = x + weatherColumnXPos[0];
          // The same widening as in the Hi row, for the "Lo:" prefix.
          qpr.Width = (ac.Width > weatherColumnWidth ? (int)ac.Width : weatherColumnWidth) + 1;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);

          display = WCMain.wcWeatherHandler.GetFCTempMin(1);
          ac = g.MeasureString(display, font);
          qpr = pr;
          qpr.X = x + weatherColumnXPos[1];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);

          display = WCMain.wcWeatherHandler.GetFCTempMin(2);
          ac = g.MeasureString(display, font);
          qpr = pr;
          qpr.X = x + weatherColumnXPos[2];
          qpr.Width = weatherColumnWidth;
          WH.DrawShadowText(g, display, qpr, font, PanelFontColor, PanelFontShadowColor,
            StringAlignment.Center, StringAlignment.Center, false);
        }

        font.Dispose();

        //Figure out the box width and height.
        //Needs to be set to match the width of 3 forecast boxes and however
        //  many vertical forecast boxes at the standard size.
        weatherPanelHeight = (y - y1 + scale(2));

        //Resize vertical icons if needed...
        int oldFCWidth = forecastIconSize;
        // Columns are resized to share the final width: with width 226 and spacing 12, (226 - 48)
        // / 3 = 59.33, which rounds to 59. In the drawing pass the width has not changed, so the
        // size comes out the same.
        forecastIconSize = (int)Math.Round((((double)weatherPanelWidth - (weatherColumnSpacing * 4)) / 3));
        weatherColumnWidth = forecastIconSize;

        weatherColumnXPos[0] = weatherColumnSpacing;
        weatherColumnXPos[1] = weatherColumnWidth + weatherColumnSpacing * 2;
        weatherColumnXPos[2] = weatherColumnWidth * 2 + weatherColumnSpacing * 3;

        // The measuring pass laid out two icon rows at the old size, so the height grows by twice
        // the change: 2 * (59 - 56) = 6 in the example. In the drawing pass the change is zero,
        // since those rows already used the new size.
        weatherPanelHeight += (forecastIconSize - oldFCWidth) * 2;


        // The size does not include the icon overhang above and to the left of (x1, y1).
        return new Rectangle(x1, y1, weatherPanelWidth, weatherPanelHeight);
      }
      else {
        // Returned without touching the width, height, columns or divider offsets, which keep
        // their previous values.
        return Rectangle.Empty;
      }
    }
  }
}
