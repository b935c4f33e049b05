using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The main window's weather: the handler of the chosen provider, the weather panel, its
    /// refresh and the click on the alert sign.
    /// </summary>
    public partial class WCMain
    {
        #region Weather

        private Timer tmrWeather;

        /// <summary>
        /// The handler of a weather provider; a provider without a handler here gets the base
        /// class, which finds and downloads nothing. Made at start, and made anew by the
        /// Preferences when they change WeatherAPI.
        /// </summary>
        public static WCWeatherHandler CreateWeatherHandler(WCSettings.WCWeatherAPI api)
        {
            switch (api)
            {
                case WCSettings.WCWeatherAPI.AccuWeather:
                case WCSettings.WCWeatherAPI.AccuWeatherF:
                case WCSettings.WCWeatherAPI.AccuWeatherS:
                    return new WCWeatherHandlerAccuWeather();
                case WCSettings.WCWeatherAPI.TheWeatherChannel:
                    return new WCWeatherHandlerTheWeatherChannel();
                case WCSettings.WCWeatherAPI.TomorrowIo:
                    return new WCWeatherHandlerTomorrowIo();
                default:
                    return new WCWeatherHandler(api);
            }
        }

        /// <summary>
        /// The panel downloads its weather while it paints (from the cache while that is fresh),
        /// so a repaint every WeatherUpdateIntervalFC minutes refreshes it.
        /// </summary>
        private void InitializeWeather()
        {
            this.tmrWeather = new Timer();
            this.tmrWeather.Interval = wcSettings.WeatherUpdateIntervalFC * 60000;
            this.tmrWeather.Tick += (s, e) =>
            {
                tmrWeather.Interval = wcSettings.WeatherUpdateIntervalFC * 60000;
                Invalidate();
            };
            this.tmrWeather.Start();

            this.MouseClick += WCMain_WeatherMouseClick;
        }

        private void PaintWeather(Graphics g)
        {
            if (wcSettings.DrawWeather)
                WCDrawWeather.DrawWeather(g, this.ClientSize.Width, this.ClientSize.Height);
        }

        private void WCMain_WeatherMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && wcSettings.DrawWeather && wcWeatherHandler.WeatherAlert && WCDrawWeather.WeatherAlertRect.Contains(e.Location) &&
                !String.IsNullOrEmpty(wcWeatherHandler.WeatherAlertLink))
                WH.OpenURL(wcWeatherHandler.WeatherAlertLink);
        }

        #endregion
    }
}
