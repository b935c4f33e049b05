using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The taskbar clock: hands a clock of the program's own (WCTaskbarClock) to the running
    /// taskbar, which shows it in place of its own clock while the hook is loaded. The taskbar
    /// writes the port it listens on to ~/.worldclock-taskbar; the hook is the open connection,
    /// and the taskbar takes its own clock back when the connection closes.
    /// </summary>
    public class WCTaskbar
    {
        public bool HookEnabled { get; set; }

        internal WCTaskbarClock Clock;
        private TcpClient taskbar;

        public void LoadTaskbarHook()
        {
            try
            {
                string portFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".worldclock-taskbar");
                taskbar = new TcpClient("127.0.0.1", int.Parse(File.ReadAllText(portFile).Trim(), CultureInfo.InvariantCulture));
                taskbar.ReceiveTimeout = 5000;
                NetworkStream stream = taskbar.GetStream();
                byte[] hook = Encoding.ASCII.GetBytes("HOOK\n");
                stream.Write(hook, 0, hook.Length);

                // The taskbar answers with its clock's place and its colour: "x y width height #rrggbb"
                string[] slot = new StreamReader(stream).ReadLine().Split(' ');
                Clock = new WCTaskbarClock(new Rectangle(int.Parse(slot[0]), int.Parse(slot[1]), int.Parse(slot[2]), int.Parse(slot[3])),
                    ColorTranslator.FromHtml(slot[4]));
                Clock.Show();
                HookEnabled = true;
            }
            catch (Exception)
            {
                // No taskbar runs, or it did not take the hook: it keeps its own clock
                UnloadTaskbarHook();
            }
        }

        public void UnloadTaskbarHook()
        {
            if (Clock != null)
                Clock.Close();
            if (taskbar != null)
                taskbar.Close();
            Clock = null;
            taskbar = null;
            HookEnabled = false;
        }

        /// <summary>
        /// The hooked clock reads its registry section again (after the Preferences saved it).
        /// </summary>
        public void SendRefresh()
        {
            if (Clock != null)
                Clock.ReadSettings();
        }
    }

    /// <summary>
    /// The clock that stands in the taskbar: the text of TaskbarDateTimeFormat in the looks of the
    /// registry section cRegBaseKeyT, with TaskbarTooltipDateTimeFormat as its tooltip.
    /// </summary>
    internal class WCTaskbarClock : Form
    {
        private WCSettings settings;
        private Rectangle slot;
        private Color taskbarBackColor;
        private Timer timer;
        private ToolTip tip;
        private string[] lines = new string[0];

        public WCTaskbarClock(Rectangle slot, Color taskbarBackColor)
        {
            this.slot = slot;
            this.taskbarBackColor = taskbarBackColor;
            this.tip = new ToolTip();
            this.tip.ShowAlways = true;
            this.timer = new Timer();
            this.timer.Interval = 1000;
            this.timer.Tick += (s, e) => UpdateClock();

            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "WorldClock.Net Taskbar Clock";
            this.TopMost = true;
            this.FormClosed += (s, e) => { timer.Dispose(); tip.Dispose(); };
            this.MouseEnter += (s, e) => SetToolTip();

            ReadSettings();
            timer.Start();
        }

        /// <summary>
        /// The text the clock shows now, one string a line.
        /// </summary>
        internal string[] Lines
        {
            get { return lines; }
        }

        internal void ReadSettings()
        {
            settings = new WCSettings();

            FontStyle style = (settings.TaskbarBold == 1 ? FontStyle.Bold : FontStyle.Regular) |
                (settings.TaskbarItalic == 1 ? FontStyle.Italic : FontStyle.Regular);
            this.Font = new Font(settings.TaskbarFont, settings.TaskbarFontSize, style);
            this.ForeColor = settings.TaskbarForeColor;
            tip.IsBalloon = settings.TaskbarTooltipStyle == 1;
            tip.AutoPopDelay = settings.TaskbarTooltipDispTime * 1000;
            SetToolTip();
            UpdateClock();
        }

        private void SetToolTip()
        {
            tip.SetToolTip(this, ClockText(settings, settings.TaskbarTooltipDateTimeFormat, DateTime.Now));
        }

        /// <summary>
        /// Sizes the clock to its text (plus TaskbarClockWidth and TaskbarClockHeight) at the right
        /// and bottom of the taskbar's slot, and repaints it.
        /// </summary>
        private void UpdateClock()
        {
            lines = ClockText(settings, settings.TaskbarDateTimeFormat, DateTime.Now).Split('\n');

            int width = 0;
            foreach (string line in lines)
                width = Math.Max(width, TextRenderer.MeasureText(line, this.Font).Width);

            width = Math.Max(1, width + 8 + settings.TaskbarClockWidth);
            int height = Math.Max(1, slot.Height + settings.TaskbarClockHeight);
            this.Bounds = new Rectangle(slot.Right - width, slot.Bottom - height, width, height);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = this.ClientRectangle;

            if (settings.TaskbarUseBackColor == 1 && settings.TaskbarUseBackColor2 == 1)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(r, settings.TaskbarBackColor, settings.TaskbarBackColor2,
                    settings.TaskbarGradDir == 0 ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                    g.FillRectangle(brush, r);
            }
            else
            {
                g.Clear(settings.TaskbarUseBackColor == 1 ? settings.TaskbarBackColor : taskbarBackColor);
            }

            // The lines are centred as a block, moved by TaskbarVertPos, TaskbarLineHeight apart
            int lineHeight = TextRenderer.MeasureText("0", this.Font).Height;
            int y = (r.Height - lines.Length * lineHeight - (lines.Length - 1) * settings.TaskbarLineHeight) / 2 + settings.TaskbarVertPos;

            foreach (string line in lines)
            {
                int w = TextRenderer.MeasureText(line, this.Font).Width;
                int x = settings.TaskbarTextPos == 1 ? 4 : settings.TaskbarTextPos == 2 ? r.Width - w - 4 : (r.Width - w) / 2;
                TextRenderer.DrawText(g, line, this.Font, new Point(x, y), this.ForeColor);
                y += lineHeight + settings.TaskbarLineHeight;
            }
        }

        private static readonly string[] tokens = { "LDATE", "DATE", "USTR0", "USTR1", "USTR2", "USTR3", "yyyy", "yy", "mmmm", "mmm",
            "mm", "m", "dddd", "ddd", "dd", "d", "_h", "hh", "h", "nn", "n", "ss", "s", "tt", "\\n" };

        /// <summary>
        /// The text of a taskbar format at a time: yyyy yy, mmmm mmm mm m (month), dddd ddd dd d,
        /// h hh _h (hour, blank-padded), nn n (minute), ss s, tt, LDATE, DATE, \n (new line),
        /// "quoted text", and USTR0..USTR3 (TEMP, COND, WIND, CITY: the weather panel's temperature,
        /// conditions, wind and city). TaskbarHour12 gives a 12-hour clock, where TaskbarHourZero
        /// shows midnight as 0.
        /// </summary>
        internal static string ClockText(WCSettings settings, string format, DateTime time)
        {
            int hour = time.Hour;
            if (settings.TaskbarHour12 == 1)
            {
                hour = time.Hour % 12;
                if (hour == 0 && !(time.Hour == 0 && settings.TaskbarHourZero == 1))
                    hour = 12;
            }

            WCWeatherHandler weather = WCMain.wcWeatherHandler;
            StringBuilder text = new StringBuilder();

            for (int i = 0; i < format.Length; )
            {
                if (format[i] == '"')
                {
                    int end = format.IndexOf('"', i + 1);
                    end = end < 0 ? format.Length : end;
                    text.Append(format, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }

                string token = Array.Find(tokens, t => string.CompareOrdinal(format, i, t, 0, t.Length) == 0);
                if (token == null)
                {
                    text.Append(format[i++]);
                    continue;
                }
                i += token.Length;

                switch (token)
                {
                    case "LDATE": text.Append(time.ToString("D")); break;
                    case "DATE": text.Append(time.ToString("d")); break;
                    case "USTR0": text.Append(weather == null ? "" : weather.GetCCTemperature()); break;
                    case "USTR1": text.Append(weather == null ? "" : weather.GetCCConditions()); break;
                    case "USTR2": text.Append(weather == null ? "" : weather.GetCCWindConditions()); break;
                    case "USTR3":
                        text.Append(settings.WeatherCityDisplayName != "" ? settings.WeatherCityDisplayName :
                            weather == null ? "" : weather.GetLICityName());
                        break;
                    case "_h": text.Append(hour.ToString().PadLeft(2)); break;
                    case "hh": text.Append(hour.ToString("00")); break;
                    case "h": text.Append(hour); break;
                    case "\\n": text.Append('\n'); break;
                    default:
                        // The rest are .NET's own specifiers, with n for minutes and m for months
                        string spec = token.Replace('m', 'M').Replace('n', 'm');
                        text.Append(time.ToString(spec.Length == 1 ? "%" + spec : spec));
                        break;
                }
            }

            return text.ToString();
        }
    }
}
