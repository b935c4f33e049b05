using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;

namespace WorldClock
{
    /// <summary>
    /// Json.NET classes for the Microsoft Graph calendar replies. The WC* members are the
    /// program's own and are kept in OutlookOAuth2Data with the rest.
    /// </summary>
    public class WCOutlookCalendarJsonClass
    {
        #region Calendars

        public class Calendar
        {
            public string id { get; set; }
            public string name { get; set; }
            public bool WCCalendarShow { get; set; }
            public Color WCCalendarColor { get; set; }
        }

        public class CalendarList
        {
            public List<Calendar> value { get; set; }
        }

        public class CalendarGroup
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class CalendarGroupList
        {
            public List<CalendarGroup> value { get; set; }
        }

        #endregion

        #region Events

        public class EventList
        {
            public List<Event> value { get; set; }
            [JsonProperty("@odata.nextLink")]
            public string odataNextLink { get; set; }
            public string WCCalendarId { get; set; }
        }

        public class Event
        {
            public string subject { get; set; }
            public bool isAllDay { get; set; }
            public EventDateTime start { get; set; }
            public EventDateTime end { get; set; }
        }

        // Graph sends the local wall time without an offset (the Prefer header asks for it)
        public class EventDateTime
        {
            public DateTime dateTime { get; set; }
        }

        #endregion
    }
}
