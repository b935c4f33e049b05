/*
 * Loads calendar events for a time window into shared static fields, either from a per-user,
 * per-calendar JSON cache file or from the calendar service through GCalendar. GetEventsAsync and
 * GetEvents follow the same path: validate the calendar once and load its colors, then choose
 * cache or live fetch, and return true only when an event list was obtained. Callers read the
 * results from GEventList, GCalendarItem and GColors after a true return.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;
using static WorldClock.WCGoogleCalendarJsonClass;

namespace WorldClock
{
	public static class WCGoogleEvents
	{
		private const int MAXEVENTS = 64;
		/// <summary>
		/// One-shot flag: the next call skips the cache and clears it, so later calls use the cache
		/// again.
		/// </summary>
		public static bool ForceRefreshEvents = false;
		public static WCGoogleCalendar GCalendar = new WCGoogleCalendar();
		public static EventList GEventList = null;
		/// <summary>
		/// Once set, later calls skip the calendar lookup and color load.
		/// </summary>
		public static CalendarList.Calendar GCalendarItem = null;
		public static Colors GColors = null;
		private static string EventListCacheFileName = string.Empty;

		public async static Task<bool> GetEventsAsync(DateTime start, DateTime end)
		{
			bool blnRet = false;

			// Seeds the last-sync time with local time when unset; a live fetch later overwrites
			// it with UTC.
			if (GCalendar.GoogleOAuthData.DateTimeLastSync == DateTime.MinValue)
			{ GCalendar.GoogleOAuthData.DateTimeLastSync = DateTime.Now; }

			if (!String.IsNullOrEmpty(GCalendar.GoogleOAuthData.CalendarId))
			{
				// global cache file per user and calendar
				EventListCacheFileName = Path.Combine(WH.GetCommonAppDataPath(), "Cache", "GoogleEventsCache." + Environment.UserName + "." + GCalendar.GoogleOAuthData.CalendarId + ".json");

				if (GCalendarItem == null)
				{
					// check if it is a valid calendar here and retrieve the colors
					GCalendarItem = GCalendar.GetCalendar(GCalendar.GoogleOAuthData.CalendarId);
					// An unknown calendar also turns off schedule drawing in the settings.
					if (GCalendarItem == null)
					{ WCMain.wcSettings.DrawSchedule = false; return blnRet; }
					GColors = GCalendar.GetColors();
				}

				if (GCalendarItem == null) { return blnRet; }

				DateTime LocalSyncTried = DateTime.Now.ToUniversalTime();

				// when to bypass cache?
				bool UseCache = false;
				// Clearing the flag here makes a forced refresh apply to this call only.
				if (ForceRefreshEvents)
				{ ForceRefreshEvents = false; }
				else
				{ UseCache = (!WH.IsCacheFileExpired(EventListCacheFileName, WCMain.wcSettings.ScheduleCacheExpiry)); }
				if (UseCache)
				{
					GEventList = JsonConvert.DeserializeObject<EventList>(File.ReadAllText(EventListCacheFileName));
				}
				else
				{
					try
					{
						// The attempt time is saved before fetching, so it persists even when the
						// fetch throws.
						GCalendar.GoogleOAuthData.DateTimeLastSync = LocalSyncTried;
						GCalendar.SaveOAuthData();
						// The upper bound is pulled back one second after UTC conversion, e.g.
						// 00:00:00 becomes 23:59:59 of the previous day; at most MAXEVENTS events
						// are requested.
						GEventList = await GCalendar.ListEventsAsync(GCalendar.GoogleOAuthData.CalendarId, start.ToUniversalTime(), end.ToUniversalTime().AddSeconds(-1), MAXEVENTS, false, EventListCacheFileName);
					}
					catch
					{
						GEventList = null;
						return blnRet;
					}
				}

				blnRet = true;
			}

			return blnRet;
		}

		public static bool GetEvents(DateTime start, DateTime end)
		{
			bool blnRet = false;

			if (GCalendar.GoogleOAuthData.DateTimeLastSync == DateTime.MinValue)
			{ GCalendar.GoogleOAuthData.DateTimeLastSync = DateTime.Now; }

			if (!String.IsNullOrEmpty(GCalendar.GoogleOAuthData.CalendarId))
			{
				// global cache file per user and calendar
				EventListCacheFileName = Path.Combine(WH.GetCommonAppDataPath(), "Cache", "GoogleEventsCache." + Environment.UserName + "." + GCalendar.GoogleOAuthData.CalendarId + ".json");

				if (GCalendarItem == null)
				{
					// check if it is a valid calendar here and retrieve the colors
					try
					{
						GCalendarItem = GCalendar.GetCalendar(GCalendar.GoogleOAuthData.CalendarId);
						if (GCalendarItem == null) { WCMain.wcSettings.DrawSchedule = false; return blnRet; }
						GColors = GCalendar.GetColors();
					}
					catch
					{ GCalendarItem = null; GColors = null; return blnRet; }
				}

				DateTime LocalSyncTried = DateTime.Now.ToUniversalTime();

				// when to bypass cache?
				bool UseCache = false;
				if (ForceRefreshEvents)
				{ ForceRefreshEvents = false; }
				else
				{ UseCache = (!WH.IsCacheFileExpired(EventListCacheFileName, WCMain.wcSettings.ScheduleCacheExpiry)); }
				if (UseCache)
				{
					GEventList = JsonConvert.DeserializeObject<EventList>(File.ReadAllText(EventListCacheFileName));
				}
				else
				{
					ForceRefreshEvents = false;

					// event retrieval here
					try
					{
						GCalendar.GoogleOAuthData.DateTimeLastSync = LocalSyncTried;
						GCalendar.SaveOAuthData();
						GEventList = GCalendar.ListEvents(GCalendar.GoogleOAuthData.CalendarId, start.ToUniversalTime(), end.ToUniversalTime().AddSeconds(-1), MAXEVENTS, false, EventListCacheFileName);
					}
					catch
					{
						GEventList = null;
						return blnRet;
					}
				}

				// Reached for both cache and live results.
				blnRet = true;
			}

			return blnRet;
		}
	}
}
