using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using static WorldClock.Tests.FormHelpers;

namespace WorldClock.Tests
{
    // These tests reach Google through the HTTPS stand-in and its browser (stubs/standin/run); each
    // signs in with an account of its own, so its calendar starts empty.
    public class GoogleCalendarTests
    {
        private static readonly object Main = new object();

        // Mono sets up WCGoogleEvents, which reads the settings, as it compiles a test using it
        public GoogleCalendarTests()
        {
            if (WCMain.wcSettings == null)
                WCMain.wcSettings = new WCSettings();
        }

        // What the sign-in posts back runs on the test's own thread while WaitFor pumps: the
        // WindowsFormsSynchronizationContext that Mono installs as controls are made posts to the
        // thread that made the first one, which may be an earlier test's
        private sealed class PumpedContext : SynchronizationContext
        {
            internal readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();
            public override void Post(SendOrPostCallback d, object state) => Posted.Enqueue(() => d(state));
        }

        private static void WaitFor(Func<bool> done)
        {
            PumpedContext context = SynchronizationContext.Current as PumpedContext;
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Action posted;
                while (context != null && context.Posted.TryDequeue(out posted))
                    posted();
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Signs in as a new account through the setup dialog as a user does it: the app's id and
        /// secret and the account, Sign In, the calendar picked, OK.
        /// </summary>
        private static string SignIn()
        {
            string account = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            lock (Main)
                if (WCMain.wcMain == null)
                    WCMain.wcMain = new WCMain();
            WCMain.wcSettings = new WCSettings { GoogleOAuth2Data = "", DrawSchedule = true, ScheduleCalendarType = WCSettings.WCCalendarType.Google };
            UseNewCalendar();

            using (WCGoogleAuth2 f = new WCGoogleAuth2())
            {
                f.Show();
                Field<TextBox>(f, "tbClientId").Text = "42-test.apps.googleusercontent.com";
                Field<TextBox>(f, "tbClientSecret").Text = "secret";
                Field<TextBox>(f, "tbGoogleAccount").Text = account;
                // Set after the windows are made, as making a control may install Mono's own
                // context
                SynchronizationContext.SetSynchronizationContext(new PumpedContext());
                Field<Button>(f, "btnSignIn").PerformClick();
                ComboBox cb = Field<ComboBox>(f, "cbCalendars");
                WaitFor(() => cb.Items.Count > 0);
                Field<Button>(f, "btnOK").PerformClick();
            }
            // The calls the tests wait for go on without the window's loop
            SynchronizationContext.SetSynchronizationContext(null);
            return account;
        }

        // The calendar as the program makes it at start, from the settings
        private static void UseNewCalendar()
        {
            WCGoogleEvents.GCalendar = new WCGoogleCalendar();
            WCGoogleEvents.GCalendarItem = null;
            WCGoogleEvents.GEventList = null;
        }

        [Fact]
        public void SignInStoresTheTokensAndThePickedCalendar()
        {
            string account = SignIn();

            WCGoogleCalendar.GoogleCalendarOAuth2Data data = new WCGoogleCalendar().GoogleOAuthData;
            Assert.Equal(account, data.CalendarId);
            Assert.Equal(account, data.CalendarName);
            Assert.StartsWith("ya29.", data.AccessToken);
            Assert.False(String.IsNullOrEmpty(data.RefreshToken));
            Assert.True(data.DateTimeTokenExpiry > DateTime.Now.AddMinutes(50));
        }

        [Fact]
        public void EventsCreatedThroughTheAPIComeBackInTheScheduleInStartOrderWithinTheLookahead()
        {
            string account = SignIn();
            WCSettings s = WCMain.wcSettings;
            s.ScheduleLookahead = 2;
            s.ScheduleMaxDisplayed = 3;
            WCGoogleCalendar cal = WCGoogleEvents.GCalendar;
            DateTime today = DateTime.Today;

            // Created out of order: one all-day, one past, one beyond the look-ahead, four within
            Assert.Equal("OK", cal.CreateEventAsync(account, false, today.AddDays(9).AddHours(9), today.AddDays(9).AddHours(10), "Fourth", "", "").Result.message);
            cal.CreateEventAsync(account, true, today.AddDays(3), today.AddDays(4), "Second", "", "").Wait();
            cal.CreateEventAsync(account, false, today.AddMonths(3), today.AddMonths(3).AddHours(1), "Too late", "", "").Wait();
            cal.CreateEventAsync(account, false, today.AddDays(-2), today.AddDays(-2).AddHours(1), "Over", "", "").Wait();
            cal.CreateEventAsync(account, false, DateTime.Now.AddHours(1), DateTime.Now.AddHours(2), "First", "", "").Wait();
            cal.CreateEventAsync(account, false, today.AddDays(5).AddHours(14), today.AddDays(5).AddHours(15), "Third", "", "").Wait();

            WCMain.LoadScheduleEvents().Wait();
            Assert.Equal(4, WCGoogleEvents.GEventList.items.Length);
            Assert.Equal(new[] { "First", "Second", "Third" }, WCDrawSchedule.UpcomingEvents(DateTime.Now).Select(e => e.Title));
            Assert.True(WCDrawSchedule.UpcomingEvents(DateTime.Now)[1].AllDay);

            // The panel at the top right, in the schedule's own colours
            s.SchedulePosition = 1;
            s.ScheduleDisplayOverride = true;
            s.ScheduleFontColor = Color.Lime;
            using (Bitmap bmp = new Bitmap(1200, 800))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    WCDrawSchedule.DrawSchedule(g, bmp.Width, bmp.Height);
                Rectangle r = WCDrawSchedule.SchedulePanelRect;
                Assert.True(r.Right > 1100 && r.Top < 50 && r.Height > 60);
                Assert.Contains(Enumerable.Range(r.Left, r.Width), x => Enumerable.Range(r.Top, r.Height).Any(y => bmp.GetPixel(x, y).ToArgb() == Color.Lime.ToArgb()));
            }
        }

        [Theory]
        [InlineData("calendars")]
        [InlineData("event")]
        [InlineData("colours")]
        public void AnExpiredTokenIsRefreshedBeforeACall(string call)
        {
            string account = SignIn();
            WCGoogleCalendar.GoogleCalendarOAuth2Data data = WCGoogleEvents.GCalendar.GoogleOAuthData;
            string token = data.AccessToken, id;
            WCGoogleEvents.GCalendar.CreateEventQuickAddAsync(account, "Call").Wait();
            using (HttpClient http = new HttpClient())
            {
                http.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                id = (string)JObject.Parse(http.GetStringAsync("https://www.googleapis.com/calendar/v3/calendars/" + account + "/events").Result)["items"][0]["id"];
            }
            data.DateTimeTokenExpiry = DateTime.Now.AddMinutes(-1);
            WCGoogleEvents.GCalendar.SaveOAuthData();

            UseNewCalendar();
            WCGoogleCalendar cal = WCGoogleEvents.GCalendar;
            Assert.NotNull(call == "calendars" ? cal.ListCalendarsAsync().Result : call == "event" ? (object)cal.GetEventAsync(account, id).Result : cal.GetColors());
            Assert.NotEqual(token, WCGoogleEvents.GCalendar.GoogleOAuthData.AccessToken);
            Assert.Equal(WCGoogleEvents.GCalendar.GoogleOAuthData.AccessToken, new WCGoogleCalendar().GoogleOAuthData.AccessToken);
        }

        [Fact]
        public void QuickAddTitlesTheEventWithTheWholeText()
        {
            string account = SignIn();
            Assert.Equal("Lunch with Ann & Bob #2 +1", WCGoogleEvents.GCalendar.CreateEventQuickAddAsync(account, "Lunch with Ann & Bob #2 +1").Result.ev.summary);
        }
    }
}
