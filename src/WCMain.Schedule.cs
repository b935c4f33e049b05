using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The main window's schedule panel and the refresh of its events.
    /// </summary>
    public partial class WCMain
    {
        #region Schedule

        private Timer tmrSchedule;

        /// <summary>
        /// The events load once the window runs, then every ScheduleCacheExpiry minutes (a load
        /// within that time reads the event cache), and the window repaints after each load.
        /// </summary>
        private void InitializeSchedule()
        {
            this.tmrSchedule = new Timer();
            this.tmrSchedule.Interval = 1;
            this.tmrSchedule.Tick += async (s, e) =>
            {
                tmrSchedule.Interval = wcSettings.ScheduleCacheExpiry * 60000;
                await LoadScheduleEvents();
                Invalidate();
            };
            this.tmrSchedule.Start();
        }

        /// <summary>
        /// Loads the events of the schedule's calendar from now over the next ScheduleLookahead
        /// months.
        /// </summary>
        internal static async Task LoadScheduleEvents()
        {
            if (!wcSettings.DrawSchedule)
                return;

            DateTime now = DateTime.Now;
            if (wcSettings.ScheduleCalendarType == WCSettings.WCCalendarType.Google)
                await WCGoogleEvents.GetEventsAsync(now, now.AddMonths(wcSettings.ScheduleLookahead));
            else if (wcSettings.ScheduleCalendarType == WCSettings.WCCalendarType.Outlook365)
                await WCOutlookEvents.GetEventsAsync(now, now.AddMonths(wcSettings.ScheduleLookahead));
        }

        private void PaintSchedule(PaintEventArgs e)
        {
            if (wcSettings.DrawSchedule)
                WCDrawSchedule.DrawSchedule(e.Graphics, this.ClientSize.Width, this.ClientSize.Height);
        }

        #endregion
    }
}
