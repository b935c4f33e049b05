using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The main window: the world map and its panels. Its statics hold the program-wide state.
    /// </summary>
    public partial class WCMain : Form
    {
        #region Program-wide State

        public static WCMain wcMain;
        public static WCSettings wcSettings;
        public static WCDatabase wcDatabase;
        public static WCWeatherHandler wcWeatherHandler;
        public static WCBitmapHandler wcBitmapHandler;
        public static WCTaskbar wcTaskbar;

        public static float DesignFontSize = 11f;
        public static string ProgramFileLocation = typeof(WCMain).Assembly.Location;
        public static bool ForceGenerateDayNightBitmap;

        // The Preferences' temporary mute of the chimes; not saved, so each start plays them.
        public static bool PlayHourlySounds = true;

        #endregion

        #region Private Member Variables

        private NotifyIcon niTray;
        private ContextMenuStrip cmsMain;
        private ContextMenuStrip cmsTray;

        #endregion

        #region Constructor

        public WCMain()
        {
            wcMain = this;

            // Settings first: every other part reads them
            wcSettings = new WCSettings();

            CopyShippedDataFiles();

            wcDatabase = new WCDatabase();
            wcWeatherHandler = CreateWeatherHandler(wcSettings.WeatherAPI);
            wcBitmapHandler = new WCBitmapHandler();

            InitializeComponent();
            StartClockTimer();

            // The taskbar clock is handed to the taskbar at start when it is on, and back at exit
            wcTaskbar = new WCTaskbar();
            if (wcSettings.TaskbarNoClock == 0)
                wcTaskbar.LoadTaskbarHook();
            this.FormClosed += (s, e) => wcTaskbar.UnloadTaskbarHook();
            SetStartupBounds();
        }

        private void InitializeComponent()
        {
            this.cmsMain = new ContextMenuStrip();
            this.cmsMain.Items.Add("Preferences...", null, (s, e) => ShowPreferences());
            this.cmsMain.Items.Add("Exit", null, (s, e) => Close());

            this.cmsTray = new ContextMenuStrip();
            this.cmsTray.Items.Add("Show WorldClock.Net", null, (s, e) => RestoreFromTray());
            this.cmsTray.Items.Add("Exit", null, (s, e) => Close());

            this.niTray = new NotifyIcon();
            this.niTray.Icon = SystemIcons.Application;
            this.niTray.Text = "WorldClock.Net";
            this.niTray.ContextMenuStrip = this.cmsTray;
            this.niTray.DoubleClick += (s, e) => RestoreFromTray();
            this.niTray.Visible = true;


            InitializeWeather();

            this.BackColor = Color.Black;
            this.ContextMenuStrip = this.cmsMain;
            this.DoubleBuffered = true;
            this.Icon = SystemIcons.Application;
            this.Name = "WCMain";
            this.Text = "WorldClock.Net";
            this.FormClosed += (s, e) => niTray.Dispose();
            this.Resize += WCMain_Resize;
            InitializeCalendar();
            InitializeSchedule();
        }

        #endregion

        #region Start

        /// <summary>
        /// Puts the data files that ship beside the program into the data folder when they are
        /// missing there.
        /// </summary>
        internal static void CopyShippedDataFiles()
        {
            string shipped = Path.Combine(Path.GetDirectoryName(ProgramFileLocation), "Data");
            string dataPath = WH.GetCommonAppDataPath();

            if (!Directory.Exists(shipped))
                return;

            foreach (string f in Directory.GetFiles(shipped))
            {
                string target = Path.Combine(dataPath, Path.GetFileName(f));
                if (!File.Exists(target))
                    File.Copy(f, target);
            }
        }

        /// <summary>
        /// Places the window as StartupMode and StartupMonitor say. With several monitors,
        /// StartupMonitor 0 is the monitor under the cursor and n is monitor n; with one monitor
        /// it is always the primary monitor.
        /// </summary>
        private void SetStartupBounds()
        {
            Screen[] screens = Screen.AllScreens;
            Screen screen = Screen.PrimaryScreen;

            if (screens.Count() > 1)
            {
                if (wcSettings.StartupMonitor > 0 && wcSettings.StartupMonitor <= screens.Count())
                    screen = screens[wcSettings.StartupMonitor - 1];
                else
                    screen = Screen.FromPoint(Cursor.Position);
            }

            Rectangle area = screen.WorkingArea;
            this.StartPosition = FormStartPosition.Manual;

            if (wcSettings.StartupMode == WCSettings.WCStartupMode.FullScreen)
            {
                // The map spans one monitor, or all of them
                this.FormBorderStyle = FormBorderStyle.None;
                this.Bounds = wcSettings.MapOneMonitor ? screen.Bounds : SystemInformation.VirtualScreen;
            }
            else
            {
                // A map-shaped (2:1) window of three quarters of the monitor's width, centred
                this.Size = new Size(area.Width * 3 / 4, Math.Min(area.Width * 3 / 8, area.Height));
                this.Location = new Point(area.X + (area.Width - this.Width) / 2, area.Y + (area.Height - this.Height) / 2);

                if (wcSettings.StartupMode == WCSettings.WCStartupMode.Maximized)
                    this.WindowState = FormWindowState.Maximized;
            }
        }

        #endregion

        #region Preferences

        private void ShowPreferences()
        {
            using (WCPrefs prefs = new WCPrefs())
            {
                prefs.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the settings that the Preferences have just saved: a new weather provider gets
        /// its handler, the weather timer its interval, the schedule loads its events at once,
        /// and the window is drawn anew.
        /// </summary>
        internal void ApplyPreferences(bool weatherProviderChanged)
        {
            if (weatherProviderChanged)
                wcWeatherHandler = CreateWeatherHandler(wcSettings.WeatherAPI);

            tmrWeather.Interval = wcSettings.WeatherUpdateIntervalFC * 60000;
            tmrSchedule.Stop();
            tmrSchedule.Interval = 1;
            tmrSchedule.Start();
            Invalidate();
        }

        #endregion

        #region Tray

        private FormWindowState lastWindowState = FormWindowState.Normal;

        private void WCMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (wcSettings.MinimizeToTray)
                    this.Hide();
            }
            else
            {
                lastWindowState = this.WindowState;
            }

            Invalidate();
        }

        private void RestoreFromTray()
        {
            this.Show();
            this.WindowState = lastWindowState;
            this.Activate();
        }

        public void ShowBalloonTip(string title, string text, ToolTipIcon icon, int timeoutMs)
        {
            niTray.ShowBalloonTip(timeoutMs, title, text, icon);
        }

        #endregion

        #region Paint

        protected override void OnPaint(PaintEventArgs e)
        {
            WCDrawMap.DrawMap(e.Graphics, this.ClientSize.Width, this.ClientSize.Height);
            DrawCalendarPanel(e);
            PaintSchedule(e);
            if (PaintTouches(e, WCDrawWeather.WeatherPanelRect))
                PaintWeather(e.Graphics);
            PaintClockPanels(e);
            WCDrawLocations.DrawLocations(e.Graphics, this.ClientSize.Width, this.ClientSize.Height);
        }

        /// <summary>
        /// A repaint of a part of the window (the clock's seconds, a dragged panel) leaves out a
        /// panel that it does not touch: the weather panel reads its cache and the sun/moon panel
        /// works out the day's times on each paint.
        /// </summary>
        private bool PaintTouches(PaintEventArgs e, Rectangle panel)
        {
            return e.ClipRectangle.Contains(this.ClientRectangle) || panel.IntersectsWith(e.ClipRectangle);
        }

        #endregion
    }
}
