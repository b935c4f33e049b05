using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The calendar panel on the main window: its drawing and the holiday and event tooltips.
    /// </summary>
    public partial class WCMain
    {
        #region Calendar

        private ToolTip ttCalendar;
        private string calendarToolTipText;

        private void InitializeCalendar()
        {
            this.ttCalendar = new ToolTip();
            this.MouseMove += WCMain_CalendarMouseMove;
        }

        private void DrawCalendarPanel(PaintEventArgs e)
        {
            if (wcSettings.DrawCalendar)
                WCDrawCalendar.DrawCalendar(e.Graphics, this.ClientSize.Width, this.ClientSize.Height);
        }

        /// <summary>
        /// Shows the name of the holiday (or events) under the mouse; the boxes are those of the
        /// last paint.
        /// </summary>
        private void WCMain_CalendarMouseMove(object sender, MouseEventArgs e)
        {
            string text = null;
            if (wcSettings.DrawCalendar)
            {
                int i = WCDrawCalendar.HolidayRectangles.FindIndex(r => r.Contains(e.Location));
                if (i >= 0)
                    text = WCDrawCalendar.HolidayNames[i];
            }

            if (text == calendarToolTipText)
                return;

            calendarToolTipText = text;
            if (text == null)
                ttCalendar.Hide(this);
            else
                ttCalendar.Show(text, this, e.X + 12, e.Y + 16);
        }

        #endregion
    }
}
