/*
 * Runs the Outlook calendar path against Microsoft Graph: sign in with MSAL, create calendars and
 * events through Graph, then check what the program fetches, caches, draws and stores. xUnit makes
 * a new instance for each test, so the constructor resets the schedule settings and clears the
 * static calendar and event list before every test, and Dispose restores the saved settings and
 * deletes this user's event cache files afterwards. SignIn must run before Graph, CreateCalendar,
 * CreateEvent or Show, since those read the access token and OAuth data from
 * WCOutlookEvents.OCalendar, which SignIn creates.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static WorldClock.Tests.FormHelpers;

namespace WorldClock.Tests
{
    // These tests reach Microsoft's sign-in and Graph through the HTTPS stand-in (stubs/standin/run).
    // MSAL's embedded browser does not open under Mono, so the signed-in state comes from MSAL's
    // device code sign-in, kept as the setup dialog keeps it; the program's own calls then take
    // WCOutlookCalendar's silent token path.
    public class OutlookCalendarTests : IDisposable
    {
        private const string ClientId = "0a1b2c3d-1111-4222-8333-444455556666";
        private readonly WCSettings saved = new WCSettings();

        /// <summary>
        /// Starts every test signed out: empty OAuth data, no token cache, and no calendar or
        /// events held in the static fields.
        /// </summary>
        public OutlookCalendarTests()
        {
            CalendarTests.UseSettings("", "", 4, 0, 1, false);
            WCSettings s = WCMain.wcSettings;
            s.DrawSchedule = true;
            s.ScheduleCalendarType = WCSettings.WCCalendarType.Outlook365;
            s.CalendarHolidaysRectangleEnabled = false;
            s.CalendarEventsRectangleEnabled = true;
            // Cache lifetime used by the paging test, whose second fetch expects the cache to
            // answer.
            s.ScheduleCacheExpiry = 15;
            s.OutlookOAuth2Data = "";
            s.OutlookTokenCache = null;
            WCOutlookEvents.OCalendar = null;
            WCOutlookEvents.OEventListList = null;
        }

        public void Dispose()
        {
            saved.SaveRegistrySettingsAll();
            // Only this user's event cache files are removed, so the next test's first fetch can't
            // be answered from them.
            WH.DeleteFiles(System.IO.Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "OutlookEventsCache." + Environment.UserName + ".*");
            WCOutlookEvents.OCalendar = null;
            WCOutlookEvents.OEventListList = null;
        }

        /// <summary>
        /// Signs a new stand-in user in with MSAL and stores the result as the setup dialog's
        /// sign-in does; the calendar is then made from the stored data.
        /// </summary>
        private static void SignIn()
        {
            // A public client for the multi-tenant authority; its token cache is hooked up before
            // any token is acquired, so what this sign-in gets is kept where the program's silent
            // path later looks.
            IPublicClientApplication pca = PublicClientApplicationBuilder.Create(ClientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, "common", true).WithDefaultRedirectUri().Build();
            WCOutlookCalendar.EnableSerialization(pca.UserTokenCache);
            // A fresh user name on every call keeps calendars made by earlier tests out of this
            // one, which the setup test's exact two-calendar list relies on.
            string user = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@standin.example";
            string[] scopes = { "https://graph.microsoft.com/Calendars.Read", "https://graph.microsoft.com/Calendars.ReadWrite", "https://graph.microsoft.com/User.ReadBasic.All" };

            // Task.Run and .Result block on a thread-pool thread, so a synchronization context on
            // the test thread can't deadlock the wait.
            AuthenticationResult r = Task.Run(() => pca.AcquireTokenWithDeviceCode(scopes, dc =>
            {
                // The user opens the page and enters the code
                using (WebClient web = new WebClient())
                    web.DownloadString(dc.VerificationUrl + "?otc=" + dc.UserCode + "&login_hint=" + user);
                return Task.CompletedTask;
            }).ExecuteAsync()).Result;

            // ExpiresOn is stored as local time; the settings section is saved before OCalendar is
            // cleared, so GetCalendar must rebuild the calendar from the stored data, and the
            // username check proves that it did.
            WCMain.wcSettings.OutlookOAuth2Data = JsonConvert.SerializeObject(new WCOutlookCalendar.OutlookCalendarOAuth2Data
            {
                ClientId = ClientId, AccessToken = r.AccessToken, ExpiresOn = r.ExpiresOn.DateTime.ToLocalTime(), Identifier = r.Account.HomeAccountId.Identifier,
                IdToken = r.IdToken, Scopes = string.Join(",", r.Scopes), UniqueId = r.UniqueId, Username = r.Account.Username
            });
            WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPS);
            WCOutlookEvents.OCalendar = null;
            Assert.Equal(user, WCOutlookEvents.GetCalendar().OutlookOAuth2Data.Username);
        }

        /// <summary>
        /// Sends one Graph request for the signed-in user with the current access token and fails
        /// the test, showing the response body, on any non-success status; the body is always
        /// parsed as JSON.
        /// </summary>
        private static JObject Graph(HttpMethod method, string path, object body = null)
        {
            using (HttpClient http = new HttpClient())
            {
                HttpRequestMessage m = new HttpRequestMessage(method, "https://graph.microsoft.com/v1.0/me/" + path);
                m.Headers.Authorization = new AuthenticationHeaderValue("Bearer", WCOutlookEvents.OCalendar.OutlookOAuth2Data.AccessToken);
                if (body != null)
                    m.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                HttpResponseMessage resp = http.SendAsync(m).Result;
                string text = resp.Content.ReadAsStringAsync().Result;
                Assert.True(resp.IsSuccessStatusCode, text);
                return JObject.Parse(text);
            }
        }

        private static string CreateCalendar(string name)
        {
            return (string)Graph(HttpMethod.Post, "calendars", new { name })["id"];
        }

        private static void CreateEvent(string calendarId, string subject, DateTime start, DateTime end)
        {
            // The sortable "s" format carries no offset, so each time is sent together with the
            // local zone id and is read in the machine's zone.
            Func<DateTime, object> when = t => new { dateTime = t.ToString("s"), timeZone = TimeZoneInfo.Local.Id };
            Graph(HttpMethod.Post, "calendars/" + calendarId + "/events", new { subject, start = when(start), end = when(end) });
        }

        /// <summary>
        /// Replaces the calendar list the program shows with the given ids, visibility flags and
        /// colours; each id doubles as the name, and SaveOAuthData persists the list.
        /// </summary>
        private static void Show(params Tuple<string, bool, Color>[] calendars)
        {
            WCOutlookCalendar.OutlookCalendarOAuth2Data data = WCOutlookEvents.OCalendar.OutlookOAuth2Data;
            data.ExtraCalendarList = calendars.Select(c => new WCOutlookCalendarJsonClass.Calendar { id = c.Item1, name = c.Item1, WCCalendarShow = c.Item2, WCCalendarColor = c.Item3 }).ToList();
            WCOutlookEvents.OCalendar.SaveOAuthData();
        }

        [Fact]
        public async Task MeetingTodayAndEventOverThreeDaysBoxTheDaysTheyTouch()
        {
            SignIn();
            string cal = CreateCalendar("Work");
            DateTime today = DateTime.Today;
            // Standup runs from 9:00 to 9:15 today, and Conference runs from 20:00 tomorrow to
            // 09:00 three days ahead, so it touches days 1, 2 and 3 and leaves day 4 empty.
            CreateEvent(cal, "Standup", today.AddHours(9), today.AddHours(9.25));
            CreateEvent(cal, "Conference", today.AddDays(1).AddHours(20), today.AddDays(3).AddHours(9));
            CreateEvent(cal, "Day off", today.AddDays(5), today.AddDays(6));
            Show(Tuple.Create(cal, true, Color.Red));

            Assert.True(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));

            using (Bitmap bmp = CalendarTests.Draw())
            {
                Assert.Equal("Standup", CalendarTests.BoxedName(bmp, today));
                for (int d = 1; d <= 3; d++)
                    Assert.Equal("Conference", CalendarTests.BoxedName(bmp, today.AddDays(d)));
                Assert.Null(CalendarTests.BoxedName(bmp, today.AddDays(4)));
                // An event that ends at the midnight after its day boxes that day alone
                Assert.Equal("Day off", CalendarTests.BoxedName(bmp, today.AddDays(5)));
                Assert.Null(CalendarTests.BoxedName(bmp, today.AddDays(6)));
            }
        }

        [Fact]
        public async Task EventsOfTheShownCalendarsComeBackThroughPagingAndTheCacheUntilARefresh()
        {
            SignIn();
            string work = CreateCalendar("Work"), home = CreateCalendar("Home"), hidden = CreateCalendar("Hidden");
            DateTime day = DateTime.Today.AddDays(1);
            // 35 events two hours apart, starting at tomorrow's midnight, spread over three days;
            // the ordered subject check below only passes if every one of them came back.
            for (int i = 0; i < 35; i++)
                CreateEvent(work, "Work " + i, day.AddHours(i * 2), day.AddHours(i * 2 + 1));
            CreateEvent(home, "Home", day.AddHours(12), day.AddHours(13));
            CreateEvent(hidden, "Hidden", day.AddHours(12), day.AddHours(13));
            // The hidden calendar has an event but is not shown, so the fetched lists must hold
            // only work and home, in that order.
            Show(Tuple.Create(work, true, Color.Red), Tuple.Create(home, true, Color.Blue), Tuple.Create(hidden, false, Color.Green));

            // The forced first fetch skips the cache; the cached answer on the second call shows
            // the flag no longer forces after a fetch.
            WCOutlookEvents.ForceRefreshEvents = true;
            Assert.True(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));
            Assert.Equal(new[] { work, home }, WCOutlookEvents.OEventListList.Select(c => c.CalendarId));
            Assert.Equal(Enumerable.Range(0, 35).Select(i => "Work " + i), WCOutlookEvents.OEventListList[0].EventList.value.Select(e => e.subject));
            Assert.Equal(new[] { "Home" }, WCOutlookEvents.OEventListList[1].EventList.value.Select(e => e.subject));

            // Within ScheduleCacheExpiry the cache answers; a forced refresh asks again
            CreateEvent(home, "Home later", day.AddHours(14), day.AddHours(15));
            Assert.True(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));
            Assert.Single(WCOutlookEvents.OEventListList[1].EventList.value);
            WCOutlookEvents.ForceRefreshEvents = true;
            Assert.True(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));
            Assert.Equal(2, WCOutlookEvents.OEventListList[1].EventList.value.Count);
            Assert.Equal(35, WCOutlookEvents.OEventListList[0].EventList.value.Count);
        }

        [Fact]
        public void SetupListsTheCalendarsAndKeepsTheShownOnesWithTheirColours()
        {
            SignIn();
            string work = CreateCalendar("Work");
            // Creating the form can put a Windows Forms synchronization context on this thread; it
            // is put back in the finally block so later tests don't post continuations to it.
            SynchronizationContext context = SynchronizationContext.Current;
            try
            {
                using (WCOutlookOAuth2 setup = new WCOutlookOAuth2(null))
                {
                    setup.Show();
                    ListView calendars = Field<ListView>(setup, "lvCalendars");
                    // The calendars load in the background: this pumps messages for up to 300 × 50
                    // ms = 15 s until both items are there.
                    for (int i = 0; i < 300 && calendars.Items.Count < 2; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.Equal(new[] { "Calendar", "Work" }, calendars.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // The default calendar starts ticked and the newly made one unticked.
                    Assert.Equal(new[] { true, false }, calendars.Items.Cast<ListViewItem>().Select(i => i.Checked));

                    calendars.Items[1].Checked = true;
                    // The item's back colour is what the stored calendar colour is checked against
                    // below.
                    calendars.Items[1].BackColor = Color.Orange;
                    Field<Button>(setup, "btnOK").PerformClick();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }

            var stored = JsonConvert.DeserializeObject<WCOutlookCalendar.OutlookCalendarOAuth2Data>(new WCSettings().OutlookOAuth2Data);
            Assert.Equal(new[] { true, true }, stored.ExtraCalendarList.Select(c => c.WCCalendarShow));
            Assert.Equal(work, stored.ExtraCalendarList[1].id);
            Assert.Equal(Color.Orange.ToArgb(), stored.ExtraCalendarList[1].WCCalendarColor.ToArgb());
            // Saving a changed calendar list sets ForceRefreshEvents, so the next fetch skips the
            // cache.
            Assert.True(WCOutlookEvents.ForceRefreshEvents);
        }

        [Fact]
        public async Task SigningOutClearsTheSignInAndTurnsTheScheduleOff()
        {
            SignIn();
            string cal = CreateCalendar("Work");
            CreateEvent(cal, "Standup", DateTime.Today.AddHours(9), DateTime.Today.AddHours(10));
            Show(Tuple.Create(cal, true, Color.Red));
            Assert.True(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));

            // Signing out comes after a successful fetch, so the checks below show it clears
            // events and settings that were really loaded.
            WCOutlookEvents.OCalendar.ResetOAuthData();

            WCSettings stored = new WCSettings();
            Assert.False(stored.DrawSchedule);
            Assert.Null(stored.OutlookTokenCache);
            Assert.Equal("", JsonConvert.DeserializeObject<WCOutlookCalendar.OutlookCalendarOAuth2Data>(stored.OutlookOAuth2Data).AccessToken);
            Assert.False(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));
            Assert.Null(WCOutlookEvents.OEventListList);
        }

        [Fact]
        public void ASignInMissingFromTheTokenCacheFallsBackToTheInteractiveSignIn()
        {
            SignIn();
            // With the token cache emptied and the calendar rebuilt, the silent token path has no
            // account to use.
            WCMain.wcSettings.OutlookTokenCache = null;
            WCOutlookEvents.OCalendar = new WCOutlookCalendar();
            // MSAL's interactive window needs IEFRAME.dll, which Mono lacks
            Assert.Contains("IEFRAME", ClosingMessageBoxes(() => WCOutlookEvents.OCalendar.ListCalendars())[0]);
        }

        [Fact]
        public async Task AFreshInstallOpensTheSetupSignedOutAndLoadsNoEvents()
        {
            // The constructor cleared the OAuth data, which is the state of a fresh install.
            using (WCOutlookOAuth2 setup = new WCOutlookOAuth2(null))
                Assert.Equal("Not signed in.", Field<Label>(setup, "labAccount").Text);
            Assert.False(await WCOutlookEvents.GetEventsAsync(DateTime.Now, DateTime.Now.AddMonths(1)));
        }
    }
}
