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
