using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace WorldClock
{
    /// <summary>
    /// Builds the world map with the night side of the Earth. The day/night mask (0 = day,
    /// 255 = night, one byte per map cell of half the map's resolution) is computed from the sun's
    /// position with WCMath and kept as MaskFileName; the night picture (night lights or a tinted
    /// shade) is laid over the map through it.
    /// </summary>
    public class WCBitmapHandler
    {
        #region Public Member Variables

        public const int MaskWidth = 1024;
        public const int MaskHeight = 512;

        /// <summary>
        /// Minutes after which the mask is computed again as the Earth turns.
        /// </summary>
        public const int MaskIntervalMinutes = 2;

        /// <summary>
        /// Sun heights (about degrees near the horizon) over which the gradual zone goes from day
        /// to night.
        /// </summary>
        public const double TerminatorZoneHalfWidth = 6.0;

        public string MaskFileName { get; set; } = Path.Combine(WH.GetCommonAppDataPath(), "DayNightMask.png");
        public DateTime? LastGeneratedDayNightBitmapTimestamp { get; set; }
        public DateTime? LastGeneratedDayNightMaskTimestamp { get; set; }

        /// <summary>
        /// The sun and moon positions of the last mask.
        /// </summary>
        public WCMath wcMath = new WCMath();

        /// <summary>
        /// The map with the night laid over it, the size of the map picture.
        /// </summary>
        public Bitmap DayNightBitmap;

        #endregion

        #region Private Member Variables

        private Bitmap nightBitmap;
        private byte[] mask;

        #endregion

        #region Constructor

        public WCBitmapHandler()
        {
            CreateNightBitmap();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The night picture, at the mask's size: the night lights picture (style 0), or the
        /// NightShadowTint at NightShadowOpacity (style 1).
        /// </summary>
        public void CreateNightBitmap()
        {
            Bitmap bmp = new Bitmap(MaskWidth, MaskHeight, PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                if (WCMain.wcSettings.NightShadowStyle == 0)
                    g.DrawImage(Properties.Resources.NightLights, new Rectangle(0, 0, MaskWidth, MaskHeight));
                else
                    g.Clear(Color.FromArgb(WCMain.wcSettings.NightShadowOpacity, WCMain.wcSettings.NightShadowTint));
            }

            if (nightBitmap != null)
                nightBitmap.Dispose();
            nightBitmap = bmp;
        }

        /// <summary>
        /// The night for the sun position in math: 255 where the sun is down, 0 where it is up.
        /// The gradual zone goes linearly from 0 to 255 over sun heights from
        /// +TerminatorZoneHalfWidth to -TerminatorZoneHalfWidth. Row 0 is latitude 90, column 0
        /// longitude -180.
        /// </summary>
        public static byte[] ComputeDayNightMask(WCMath math, bool gradual)
        {
            byte[] m = new byte[MaskWidth * MaskHeight];

            for (int y = 0; y < MaskHeight; y++)
            {
                double lat = 90.0 - (y + 0.5) * 180.0 / MaskHeight;

                for (int x = 0; x < MaskWidth; x++)
                {
                    double h = math.ComputeSunHeight(lat, -180.0 + (x + 0.5) * 360.0 / MaskWidth);

                    if (gradual)
                        m[y * MaskWidth + x] = (byte)Math.Round(255 * Math.Max(0, Math.Min(1, (TerminatorZoneHalfWidth - h) / (2 * TerminatorZoneHalfWidth))));
                    else
                        m[y * MaskWidth + x] = (byte)(h < 0 ? 255 : 0);
                }
            }

            return m;
        }

        /// <summary>
        /// Brings the mask and the day/night map up to date for the sun position in wcMath: the mask every MaskIntervalMinutes
        /// and when its file is gone, the map when the mask or the night picture
        /// changed or WCMain.ForceGenerateDayNightBitmap is set. Returns true when the map changed.
        /// </summary>
        public bool UpdateDayNightBitmap(Bitmap map)
        {
            DateTime now = DateTime.Now;

            if (mask == null || LastGeneratedDayNightMaskTimestamp == null || !File.Exists(MaskFileName) ||
                LastGeneratedDayNightMaskTimestamp.Value.AddMinutes(MaskIntervalMinutes) < now)
            {
                mask = ComputeDayNightMask(wcMath, WCMain.wcSettings.TerminatorZone);
                SaveMask(mask, MaskFileName);
                LastGeneratedDayNightMaskTimestamp = now;
            }

            if (DayNightBitmap != null && LastGeneratedDayNightBitmapTimestamp != null && !WCMain.ForceGenerateDayNightBitmap &&
                LastGeneratedDayNightBitmapTimestamp >= LastGeneratedDayNightMaskTimestamp)
                return false;

            Bitmap bmp = new Bitmap(map.Width, map.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Bitmap night = NightThroughMask())
            {
                g.DrawImage(map, 0, 0, map.Width, map.Height);
                // Drawn a little past the edges, where scaling blends the picture's outer
                // pixels with transparency
                int m = map.Width / MaskWidth + 1;
                g.DrawImage(night, new Rectangle(-m, -m, map.Width + 2 * m, map.Height + 2 * m));
            }

            if (DayNightBitmap != null)
                DayNightBitmap.Dispose();
            DayNightBitmap = bmp;
            LastGeneratedDayNightBitmapTimestamp = now;
            WCMain.ForceGenerateDayNightBitmap = false;

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The night picture with each pixel's alpha scaled by the mask.
        /// </summary>
        private Bitmap NightThroughMask()
        {
            Bitmap bmp = (Bitmap)nightBitmap.Clone();
            byte[] px = GetPixels(bmp);

            for (int i = 0; i < mask.Length; i++)
                px[i * 4 + 3] = (byte)(px[i * 4 + 3] * mask[i] / 255);

            SetPixels(bmp, px);
            return bmp;
        }

        private static void SaveMask(byte[] m, string fileName)
        {
            using (Bitmap bmp = new Bitmap(MaskWidth, MaskHeight, PixelFormat.Format32bppArgb))
            {
                byte[] px = new byte[m.Length * 4];
                for (int i = 0; i < m.Length; i++)
                {
                    px[i * 4] = px[i * 4 + 1] = px[i * 4 + 2] = m[i];
                    px[i * 4 + 3] = 255;
                }

                SetPixels(bmp, px);
                bmp.Save(fileName, ImageFormat.Png);
            }
        }

        /// <summary>
        /// BGRA bytes of a MaskWidth x MaskHeight bitmap.
        /// </summary>
        private static byte[] GetPixels(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, MaskWidth, MaskHeight), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] px = new byte[MaskWidth * MaskHeight * 4];
            for (int y = 0; y < MaskHeight; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, px, y * MaskWidth * 4, MaskWidth * 4);
            bmp.UnlockBits(data);
            return px;
        }

        private static void SetPixels(Bitmap bmp, byte[] px)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, MaskWidth, MaskHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < MaskHeight; y++)
                Marshal.Copy(px, y * MaskWidth * 4, data.Scan0 + y * data.Stride, MaskWidth * 4);
            bmp.UnlockBits(data);
        }

        #endregion
    }
}
