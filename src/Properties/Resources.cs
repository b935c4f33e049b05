// Stand-in for the program's image resources: each image is a blank placeholder of its size.
using System.Drawing;

namespace WorldClock.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap NA { get { return Blank(64, 43); } }
        internal static Bitmap Alert { get { return Blank(32, 32); } }
        internal static Bitmap Question { get { return Blank(16, 16); } }
        internal static Bitmap LEDOn_256 { get { return Blank(256, 256); } }
        internal static Bitmap LEDOff_256 { get { return Blank(256, 256); } }
        internal static Bitmap Powered_by_Tomorrow_Black { get { return Blank(200, 40); } }
        internal static Bitmap Reset_icon { get { return Blank(16, 16); } }

        /// <summary>
        /// The world map and the night lights: plain-coloured placeholders, made once.
        /// </summary>
        internal static Bitmap WorldMap { get { return worldMap ?? (worldMap = Plain(Color.FromArgb(28, 58, 96))); } }
        internal static Bitmap NightLights { get { return nightLights ?? (nightLights = Plain(Color.FromArgb(6, 10, 24))); } }
        private static Bitmap worldMap, nightLights;

        /// <summary>
        /// The analog clock faces, and the moon's 28 phase frames (a strip of 64 x 64 frames, new
        /// moon first): plain discs as placeholders, made anew on each use.
        /// </summary>
        internal static Bitmap ClockFaceSilver { get { return Discs(256, 1, Color.Silver); } }
        internal static Bitmap ClockFaceBlue { get { return Discs(256, 1, Color.SteelBlue); } }
        internal static Bitmap ClockFaceWhite { get { return Discs(256, 1, Color.White); } }
        internal static Bitmap MoonPhases { get { return Discs(64, 28, Color.DimGray); } }

        private static Bitmap Discs(int size, int count, Color color)
        {
            Bitmap bmp = Blank(size * count, size);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                for (int i = 0; i < count; i++)
                    g.FillEllipse(brush, i * size, 0, size - 1, size - 1);
            }
            return bmp;
        }

        private static Bitmap Plain(Color color)
        {
            Bitmap bmp = Blank(2048, 1024);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            return bmp;
        }
    }
}
