using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WorldClock
{
    /// <summary>
    /// Json.NET classes for the Google Calendar v3 replies, with the members the program reads
    /// or sends.
    /// </summary>
    public class WCGoogleCalendarJsonClass
    {
        #region Calendars

        public class CalendarList
        {
            public Calendar[] items { get; set; }

            public class Calendar
            {
                public string id { get; set; }
                public string summary { get; set; }
                public string timeZone { get; set; }
            }
        }

        // Only kept (WCGoogleEvents.GColors): the schedule panel draws in the Schedule* or Panel* colours
        public class Colors
        {
        }

        #endregion

        #region Events

        public class EventList
        {
            public Event[] items { get; set; }
        }

        public class Event
        {
            public DateTime created { get; set; }
            public Start start { get; set; }
            public End end { get; set; }
            public string summary { get; set; }
            public string description { get; set; }
            public string location { get; set; }

            // An all-day event has a date (the end is the day after), any other a dateTime
            public class Start
            {
                [JsonConverter(typeof(DateConverter))]
                public DateTime? date { get; set; }
                public DateTime? dateTime { get; set; }
            }

            public class End
            {
                [JsonConverter(typeof(DateConverter))]
                public DateTime? date { get; set; }
                public DateTime? dateTime { get; set; }
            }
        }

        // Google's all-day "date" is yyyy-MM-dd
        private class DateConverter : IsoDateTimeConverter
        {
            public DateConverter()
            {
                DateTimeFormat = "yyyy-MM-dd";
            }
        }

        #endregion
    }
}
