using System.Collections.Generic;

namespace WorldClock
{
    /// <summary>
    /// The Outlook calendar and its loaded events, the Outlook twin of WCGoogleEvents.
    /// WCDrawCalendar boxes the days of the events of each shown calendar.
    /// </summary>
    public static class WCOutlookEvents
    {
        #region Class Definitions

        public class WCOutlookCalendarEventList
        {
            public string CalendarId { get; set; }
            public WCOutlookCalendarJsonClass.EventList EventList { get; set; }
        }

        #endregion

        public static WCOutlookCalendar OCalendar;
        public static List<WCOutlookCalendarEventList> OEventListList;
    }
}
