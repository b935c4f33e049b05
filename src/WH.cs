using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace WorldClock
{
    /// <summary>
    /// WorldClock helpers: data folder, HTTP, DPI scaling, drawing, cache files and balloon tips.
    /// </summary>
    public static class WH
    {
        #region HTTP

        public static string UserAgent = "WorldClock.Net/" + Application.ProductVersion;

        private static HttpClient httpClient;
        private static string httpClientProxy;

        /// <summary>
        /// The one shared HttpClient. It is made anew whenever the proxy settings have changed since
        /// it was made, and WebRequest.DefaultWebProxy follows the same settings.
        /// </summary>
        public static HttpClient HTTPClient
        {
            get
            {
                WCSettings s = WCMain.wcSettings;
                string proxy = (s != null && s.UseProxy && !String.IsNullOrWhiteSpace(s.ProxyServer)) ?
                    s.ProxyType + "|" + s.ProxyServer + "|" + s.ProxyPort + "|" + s.ProxyUserName + "|" + s.ProxyPassword : "";

                if (httpClient == null || proxy != httpClientProxy)
                {
                    HttpClientHandler handler = new HttpClientHandler();

                    if (proxy.Length > 0)
                    {
                        WebProxy webProxy = new WebProxy(s.ProxyServer, s.ProxyPort);
                        if (!String.IsNullOrEmpty(s.ProxyUserName))
                            webProxy.Credentials = new NetworkCredential(s.ProxyUserName, s.ProxyPassword);

                        handler.Proxy = webProxy;
                        handler.UseProxy = true;
                        WebRequest.DefaultWebProxy = webProxy;
                    }
                    else if (httpClientProxy != null && httpClientProxy.Length > 0)
                    {
                        // Back to the system's proxy (http_proxy/https_proxy or the OS setting)
                        WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                    }

                    httpClient = new HttpClient(handler);
                    httpClientProxy = proxy;
                }

                return httpClient;
            }
        }

        /// <summary>
        /// Puts the proxy settings into effect now (OK and Apply of the Preferences) rather than at
        /// the next request, so that WebRequest.DefaultWebProxy follows them at once.
        /// </summary>
        public static void ApplyProxySettings()
        {
            httpClient = HTTPClient;
        }

        /// <summary>
        /// Synchronous GET. The response is never null: a network error gives a 503 response whose
        /// ReasonPhrase holds the error message, and the returned body is then null.
        /// </summary>
        public static string GetHTTP(string url, out HttpResponseMessage response, string userAgent = "")
        {
            response = SendHTTP(url, userAgent);

            try
            {
                return response.Content == null ? null : response.Content.ReadAsStringAsync().Result;
            }
            catch (Exception e)
            {
                response = ErrorResponse(e);
                return null;
            }
        }

        public static byte[] GetHTTPBytes(string url, out HttpResponseMessage response, string userAgent = "")
        {
            response = SendHTTP(url, userAgent);

            try
            {
                return response.Content == null ? null : response.Content.ReadAsByteArrayAsync().Result;
            }
            catch (Exception e)
            {
                response = ErrorResponse(e);
                return null;
            }
        }

        private static HttpResponseMessage SendHTTP(string url, string userAgent)
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    request.Headers.TryAddWithoutValidation("User-Agent", String.IsNullOrEmpty(userAgent) ? UserAgent : userAgent);
                    return HTTPClient.SendAsync(request).Result;
                }
            }
            catch (Exception e)
            {
                return ErrorResponse(e);
            }
        }

        private static HttpResponseMessage ErrorResponse(Exception e)
        {
            while (e.InnerException != null)
                e = e.InnerException;

            return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { ReasonPhrase = e.Message.Replace('\r', ' ').Replace('\n', ' ') };
        }

        /// <summary>
        /// The IANA time zone id at a place, from the GeoNames time zone service.
        /// </summary>
        public static string GetGeoNamesTimezone(double latitude, double longitude)
        {
            string json = GetHTTP(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                "http://api.geonames.org/timezoneJSON?lat={0}&lng={1}&username=exampleuser", latitude, longitude), out HttpResponseMessage response);

            if (!response.IsSuccessStatusCode || String.IsNullOrWhiteSpace(json))
                return "";

            return (string)JObject.Parse(json)["timezoneId"] ?? "";
        }

        /// <summary>
        /// Opens the page in the desktop's web browser. Mono's shell execute on Linux opens no
        /// address (it fails with "Cannot find the specified file"), so there the desktop's
        /// xdg-open is started with it.
        /// </summary>
        public static void OpenURL(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + url + "\"");
            else
                System.Diagnostics.Process.Start(url);
        }

        public static bool AskUserToGetWeatherAPIKey()
        {
            return MessageBox.Show("This weather provider needs an API key. Please enter your API key for " + WCMain.wcSettings.WeatherAPI.ToString() +
                " in the API key box of the Weather tab.", "WorldClock.Net", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }

        #endregion

        #region Files

        /// <summary>
        /// The program's writable data folder, created with its Cache folder when missing.
        /// </summary>
        public static string GetCommonAppDataPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WorldClock");

            Directory.CreateDirectory(Path.Combine(path, "Cache"));

            return path;
        }

        /// <summary>
        /// True when the file is missing or older than the given number of minutes.
        /// </summary>
        public static bool IsCacheFileExpired(string fileName, int expiryMinutes)
        {
            return !File.Exists(fileName) || File.GetLastWriteTime(fileName).AddMinutes(expiryMinutes) < DateTime.Now;
        }

        public static void DeleteFiles(string directory, string searchPattern)
        {
            DeleteFilesWithFilter(directory, searchPattern, "");
        }

        public static void DeleteFilesWithFilter(string directory, string searchPattern, string mustContain)
        {
            if (!Directory.Exists(directory))
                return;

            foreach (string f in Directory.GetFiles(directory, searchPattern).Where(f => Path.GetFileName(f).Contains(mustContain)))
            {
                try
                {
                    File.Delete(f);
                }
                catch (IOException) { }
            }
        }

        #endregion

        #region Misc

        public static bool IsNumeric(string s)
        {
            return double.TryParse(s, out double d);
        }

        /// <summary>
        /// Hidden strings are not decoded here: this always returns an empty string.
        /// </summary>
        public static string DecryptString(string encrypted)
        {
            return "";
        }

        /// <summary>
        /// Shows a balloon tip on the tray icon of the main window. The tip is marshalled to the
        /// window's thread when invoke is set (callers on background threads).
        /// </summary>
        public static void ShowBalloonMessage(string title, string text, ToolTipIcon icon, int timeoutMs, bool beep, bool invoke)
        {
            WCMain main = WCMain.wcMain;
            if (main == null || main.IsDisposed)
                return;

            Action show = () =>
            {
                if (beep)
                    System.Media.SystemSounds.Beep.Play();
                main.ShowBalloonTip(title, text, icon, timeoutMs);
            };

            if (invoke && main.IsHandleCreated && main.InvokeRequired)
                main.BeginInvoke(show);
            else
                show();
        }

        public class CursorWait : IDisposable
        {
            private readonly Cursor saved;

            public CursorWait()
            {
                saved = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }

            public void Dispose()
            {
                Cursor.Current = saved;
            }
        }

        #endregion

        #region DPI and drawing

        private static float dpiScale = 0;

        private static float DpiScale
        {
            get
            {
                if (dpiScale == 0)
                {
                    using (Control c = new Control())
                    using (Graphics g = c.CreateGraphics())
                    {
                        dpiScale = g.DpiX / 96f;
                    }
                }
                return dpiScale;
            }
        }

        /// <summary>
        /// The gap between panel items and screen edges, DPI-scaled.
        /// </summary>
        public static int SPACING = DPI(8);

        public static int DPI(int value)
        {
            return (int)Math.Round(value * DpiScale);
        }

        public static int DPI(int value, double scaleFactor)
        {
            return (int)Math.Round(value * DpiScale * scaleFactor);
        }

        public static float DPIF(float value)
        {
            return value * DpiScale;
        }

        /// <summary>
        /// Draws the text once in the shadow colour, one pixel down and right, then in the text
        /// colour. Without wrap the text stays on one line.
        /// </summary>
        public static void DrawShadowText(Graphics g, string text, RectangleF rect, Font font, Color textColor, Color shadowColor,
            StringAlignment alignment, StringAlignment lineAlignment, bool wrap)
        {
            using (StringFormat sf = new StringFormat())
            using (SolidBrush shadowBrush = new SolidBrush(shadowColor))
            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                sf.Alignment = alignment;
                sf.LineAlignment = lineAlignment;
                if (!wrap)
                    sf.FormatFlags = StringFormatFlags.NoWrap;

                RectangleF shadowRect = rect;
                shadowRect.Offset(DPIF(1), DPIF(1));
                g.DrawString(text, font, shadowBrush, shadowRect, sf);
                g.DrawString(text, font, textBrush, rect, sf);
            }
        }

        #endregion
    }
}
