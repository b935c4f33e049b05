using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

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

        public static bool ForceRefreshEvents = false;
        public static WCOutlookCalendar OCalendar;
        public static List<WCOutlookCalendarEventList> OEventListList;

        /// <summary>
        /// The calendar made from the stored data, the first time the program needs it.
        /// </summary>
        public static WCOutlookCalendar GetCalendar()
        {
            if (OCalendar == null)
                OCalendar = new WCOutlookCalendar();
            return OCalendar;
        }

        /// <summary>
        /// Loads the events between start and end of each calendar shown in ExtraCalendarList,
        /// all pages, into OEventListList. Each calendar has its cache file, used until it is
        /// ScheduleCacheExpiry minutes old. False when signed out or a request fails.
        /// </summary>
        public async static Task<bool> GetEventsAsync(DateTime start, DateTime end)
        {
            WCOutlookCalendar.OutlookCalendarOAuth2Data data = GetCalendar().OutlookOAuth2Data;

            if (string.IsNullOrEmpty(data.AccessToken) || data.ExtraCalendarList == null)
            {
                OEventListList = null;
                return false;
            }

            // A forced refresh is consumed once here, so only this call bypasses the caches
            bool forced = ForceRefreshEvents, fetched = false;
            ForceRefreshEvents = false;
            List<WCOutlookCalendarEventList> lists = new List<WCOutlookCalendarEventList>();

            try
            {
                foreach (WCOutlookCalendarJsonClass.Calendar cal in data.ExtraCalendarList.Where(c => c.WCCalendarShow))
                {
                    // global cache file per user and calendar
                    string cacheFile = Path.Combine(WH.GetCommonAppDataPath(), "Cache", "OutlookEventsCache." + Environment.UserName + "." + cal.id + ".json");
                    WCOutlookCalendarJsonClass.EventList eventList = null;

                    if (!forced && !WH.IsCacheFileExpired(cacheFile, WCMain.wcSettings.ScheduleCacheExpiry))
                        eventList = OCalendar.ParsePagedEvents(File.ReadAllText(cacheFile));

                    if (eventList == null)
                    {
                        eventList = await OCalendar.GetAllEventsFirstPageAsync(cal.id, start, end, cacheFile);
                        for (string next = eventList.odataNextLink; !string.IsNullOrEmpty(next); next = eventList.odataNextLink)
                        {
                            WCOutlookCalendarJsonClass.EventList page = (await OCalendar.GetAllEventsPageAsync(next)).Item1;
                            eventList.value.AddRange(page.value);
                            eventList.odataNextLink = page.odataNextLink;
                        }
                        eventList.WCCalendarId = cal.id;
                        fetched = true;
                        File.WriteAllText(cacheFile, Newtonsoft.Json.JsonConvert.SerializeObject(eventList));
                    }

                    lists.Add(new WCOutlookCalendarEventList() { CalendarId = cal.id, EventList = eventList });
                }
            }
            catch
            {
                OEventListList = null;
                return false;
            }

            if (fetched)
            {
                data.DateTimeLastSync = DateTime.Now.ToUniversalTime();
                OCalendar.SaveOAuthData();
            }
            OEventListList = lists;
            return true;
        }
    }
}
