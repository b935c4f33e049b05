using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// Moving the location panels with the mouse: a drag changes the record's offsets, which are
    /// saved when the mouse is let go.
    /// </summary>
    public partial class WCMain
    {
        private int dragIdx = -1;
        private Point dragStart, dragLast;
        private double dragStartLon, dragStartLat;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left)
                return;

            dragIdx = WCDrawLocations.HitTest(e.Location);
            if (dragIdx >= 0)
            {
                dragStart = dragLast = e.Location;
                dragStartLon = wcSettings.LocationPanelRecs[dragIdx].OffsetLon;
                dragStartLat = wcSettings.LocationPanelRecs[dragIdx].OffsetLat;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (dragIdx < 0)
                return;

            Point last = dragLast;
            dragLast = e.Location;

            // Pixels of the map become degrees of longitude and latitude
            WCSettings.LocationPanelRec rec = wcSettings.LocationPanelRecs[dragIdx];
            rec.OffsetLon = dragStartLon + (e.X - dragStart.X) * 360.0 / ClientSize.Width;
            rec.OffsetLat = dragStartLat - (e.Y - dragStart.Y) * 180.0 / ClientSize.Height;

            if (wcSettings.LocationUseFastRedrawRelocatedPanels)
            {
                // Only the moving panel, where it was and where it goes; the rest of the map
                // follows when the mouse is let go
                RectangleF r = WCDrawLocations.PanelRects[dragIdx];
                RectangleF next = r;
                next.Offset(e.X - last.X, e.Y - last.Y);
                Invalidate(Rectangle.Inflate(Rectangle.Round(RectangleF.Union(r, next)), 2, 2));
            }
            else
                Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (dragIdx < 0)
                return;

            dragIdx = -1;
            wcSettings.SaveRegistrySettingsSection(wcSettings.cRegBaseKeyPM);
            Invalidate();
        }
    }
}
