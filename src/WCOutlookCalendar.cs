/*
 * Signs a user in to Microsoft Graph through MSAL and reads their Outlook calendars, calendar
 * groups and calendar-view events with HTTP GET requests. Sign-in details are kept in
 * OutlookOAuth2Data, stored as JSON in the shared WCMain.wcSettings and saved to the registry, and
 * the MSAL token cache sits in the same settings as bytes protected with DPAPI for the current
 * Windows user. Every request first gets a token, trying a silent acquisition for the stored
 * account and falling back to an interactive prompt, then sends it as a Bearer header and throws
 * when Graph answers with an "error" object. Async and blocking variants make the same requests,
 * and all of them need a client built from a known client id and stored scopes from an earlier
 * sign-in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Microsoft.Identity.Client;
using System.Text;
using System.Web;

namespace WorldClock
{
    /// <summary>
    /// One instance holds the MSAL client and the sign-in record, and everything it persists goes
    /// through WCMain.wcSettings, which must already be loaded when the constructor runs.
    /// </summary>
    public class WCOutlookCalendar
    {
        /// <summary>
        /// Stays null until BuildClient runs, either from the constructor when settings already
        /// hold a client id or from AcquireTokenInteractiveAsync.
        /// </summary>
        private IPublicClientApplication PCA = null;
        /// <summary>
        /// Static, so all instances share it; it keeps the before-access read and the after-access
        /// write of the token cache bytes from overlapping.
        /// </summary>
        private static readonly object FileLock = new object();

        /// <summary>
        /// Round-trips through JSON into wcSettings.OutlookOAuth2Data, so renaming a property drops
        /// that value from data saved earlier.
        /// </summary>
        public class OutlookCalendarOAuth2Data
        {
            public string ClientId { get; set; }
            public string TenantId { get; set; }
            /// <summary>
            /// The token methods return this field whatever happened, so after a failure and
            /// ResetOAuthData callers get an empty string rather than an exception.
            /// </summary>
            public string AccessToken { get; set; }
            public DateTime ExpiresOn { get; set; }
            public string IdToken { get; set; }
            /// <summary>
            /// Holds the scopes Graph granted, joined with commas; the silent and interactive
            /// refresh paths split it on ',' to ask for the same set again.
            /// </summary>
            public string Scopes { get; set; }
            public string UniqueId { get; set; }
            public string Username { get; set; }
            /// <summary>
            /// MSAL home account id, used by the refresh paths to look the account up in the token
            /// cache.
            /// </summary>
            public string Identifier { get; set; }
            public WCOutlookCalendarJsonClass.Calendar Calendar { get; set; }
            public List<WCOutlookCalendarJsonClass.Calendar> ExtraCalendarList { get; set; }
            /// <summary>
            /// Set back to DateTime.MinValue by ResetOAuthData; nothing else in this class assigns
            /// it.
            /// </summary>
            public DateTime DateTimeLastSync { get; set; }
        }

        /// <summary>
        /// Replaced in the constructor by the deserialized settings; the initializer only
        /// guarantees a non-null object until then.
        /// </summary>
        public OutlookCalendarOAuth2Data OutlookOAuth2Data = new OutlookCalendarOAuth2Data();

        /// <summary>
        /// Requested only on the interactive sign-in; later refreshes use the stored Scopes instead
        /// of this array.
        /// </summary>
        private string[] CalendarScopes = {
            "https://graph.microsoft.com/Calendars.Read",
            "https://graph.microsoft.com/Calendars.ReadWrite",
            "https://graph.microsoft.com/User.ReadBasic.All"
        };

        /// <summary>
        /// Loads the saved sign-in record and, if it carries a client id, builds the MSAL client at
        /// once so silent token refreshes can work without a new sign-in.
        /// </summary>
        public WCOutlookCalendar()
        {
            string oAuthData = WCMain.wcSettings.OutlookOAuth2Data;

            if (string.IsNullOrEmpty(oAuthData))
            {
                // Falls back to a default record kept in WCSettings and decoded by
                // WH.DecryptString when the user setting is empty.
                oAuthData = WH.DecryptString(WCSettings.OutlookOAuth2DataDefault);
            }

            // Nothing stored (and no hidden default): start signed out, with no client id
            OutlookOAuth2Data = JsonConvert.DeserializeObject<OutlookCalendarOAuth2Data>(oAuthData) ?? new OutlookCalendarOAuth2Data();

            // Without a client id PCA stays null; AcquireTokenInteractiveAsync builds it later
            // from the id the user enters.
            if (!string.IsNullOrEmpty(OutlookOAuth2Data.ClientId))
                BuildClient(OutlookOAuth2Data.ClientId);
        }

        // MSAL needs a client id, so the client is built once one is known
        private void BuildClient(string ClientId)
        {
            // Uses the "common" authority on the public Azure cloud with authority validation on
            // and the platform's default redirect URI, so any tenant's account can sign in through
            // the same client.
            PCA = PublicClientApplicationBuilder
                .Create(ClientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, "common", true)
                .WithDefaultRedirectUri()
                .Build();

            // The cache callbacks are attached before any MSAL call, so the first account lookup
            // already reads the persisted cache from settings.
            EnableSerialization(PCA.UserTokenCache);
        }

        /// <summary>
        /// MSAL calls the before-access callback before each read of the cache and the after-access
        /// callback after it, which lets the cache live in settings instead of memory only.
        /// </summary>
        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        /// <summary>
        /// Loads the protected bytes into MSAL's cache only when settings hold some; with none
        /// stored MSAL keeps whatever its in-memory cache holds.
        /// </summary>
        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                if (WCMain.wcSettings.OutlookTokenCache != null && WCMain.wcSettings.OutlookTokenCache.Length != 0)
                {
                    // Unprotect uses CurrentUser scope with no extra entropy, matching the Protect
                    // call below, so only the same Windows user can read the cache back.
                    args.TokenCache.DeserializeMsalV3(ProtectedData.Unprotect(WCMain.wcSettings.OutlookTokenCache, null, DataProtectionScope.CurrentUser));
                }
            }
        }
        /// <summary>
        /// Writes back only when MSAL reports a change, so plain reads of the cache cost no
        /// registry write.
        /// </summary>
        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    WCMain.wcSettings.OutlookTokenCache = ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser);
                    // Persists the whole settings section named by cRegBaseKeyPS, which also
                    // carries the JSON sign-in record.
                    WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPS);
                }
            }
        }

        /// <summary>
        /// Serializes the whole record, including the chosen Calendar and ExtraCalendarList, and
        /// saves the section; callers change the record first and then call this.
        /// </summary>
        public void SaveOAuthData()
        {
            WCMain.wcSettings.OutlookOAuth2Data = JsonConvert.SerializeObject(OutlookOAuth2Data);
            WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPS);
        }

        /// <summary>
        /// Clears the token, its expiry and the last sync time and drops the stored token cache,
        /// while ClientId, Identifier, Scopes, Username and the calendar choices stay in the
        /// record.
        /// </summary>
        public void ResetOAuthData()
        {
            OutlookOAuth2Data.AccessToken = String.Empty;
            OutlookOAuth2Data.ExpiresOn = DateTime.MinValue;
            OutlookOAuth2Data.DateTimeLastSync = DateTime.MinValue;
            WCMain.wcSettings.OutlookOAuth2Data = JsonConvert.SerializeObject(OutlookOAuth2Data);
            // With the cache bytes null, the before-access callback no longer loads anything from
            // settings.
            WCMain.wcSettings.OutlookTokenCache = null;
            WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPS);

            // need to stop drawing our calendar to avoid calling to update token AND acquire another one
            WCMain.wcSettings.DrawSchedule = false;
            // DrawSchedule lives in a different settings section (cRegBaseKeyP), so a second save
            // is needed for it to persist.
            WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyP);
        }

        /// <summary>
        /// Turns a saved event-list JSON string back into an EventList; an empty or null string and
        /// JSON that does not deserialize both give null instead of an exception.
        /// </summary>
        public WCOutlookCalendarJsonClass.EventList ParsePagedEvents(string json)
        {
            try
            {
                if (!string.IsNullOrEmpty(json))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.EventList>(json);
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the interactive sign-in for the given client id and returns true when a usable
        /// token came back; on failure it resets the stored sign-in, shows an error box and returns
        /// false.
        /// </summary>
        public async Task<bool> AcquireTokenInteractiveAsync(string ClientId)
        {
            try
            {
                // A client id entered or changed in the setup signs in with a client of its own
                if (PCA == null || ClientId != OutlookOAuth2Data.ClientId)
                    BuildClient(ClientId);

                var accounts = await PCA.GetAccountsAsync();

                // The first cached account is only a hint; Prompt.SelectAccount still shows the
                // account picker, so the user can switch accounts.
                AuthenticationResult authResult = await PCA.AcquireTokenInteractive(CalendarScopes)
                    .WithAccount(accounts.FirstOrDefault())
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                if ((authResult != null) && (!string.IsNullOrEmpty(authResult.AccessToken)))
                {
                    // When the token matches the stored one nothing is saved, not even the
                    // ClientId, and the method still returns true.
                    if (!authResult.AccessToken.Equals(OutlookOAuth2Data.AccessToken))
                    {
                        OutlookOAuth2Data.ClientId = ClientId;
                        OutlookOAuth2Data.AccessToken = authResult.AccessToken ?? "";
                        // DateTimeOffset.DateTime drops the offset and gives an Unspecified kind,
                        // which ToLocalTime treats as UTC; an expiry of 12:00 at offset +00:00
                        // becomes 13:00 on a machine at UTC+1.
                        OutlookOAuth2Data.ExpiresOn = authResult.ExpiresOn.DateTime.ToLocalTime();
                        OutlookOAuth2Data.Identifier = authResult.Account.HomeAccountId.Identifier ?? "";
                        OutlookOAuth2Data.IdToken = authResult.IdToken ?? "";
                        // Stores the granted scopes, for example "a,b,c", which the refresh paths
                        // later split on ',' back into the three-item array.
                        OutlookOAuth2Data.Scopes = String.Join(",", authResult.Scopes);
                        OutlookOAuth2Data.UniqueId = authResult.UniqueId ?? "";
                        OutlookOAuth2Data.Username = authResult.Account.Username ?? "";
                        SaveOAuthData();

                        // A new token means the cached event file for this Windows user,
                        // OutlookEventsCache.<user>.json under the Cache folder, is deleted so
                        // events are loaded again from Graph.
                        File.Delete(Path.Combine(WH.GetCommonAppDataPath(), "Cache", "OutlookEventsCache." + Environment.UserName + ".json"));
                    }
                    return true;
                }
                else
                {
                    ResetOAuthData();
                    MessageBox.Show("Error acquiring access token (1): Null AuthenticationResult or blank token.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (MsalException mEx)
            {
                // MSAL failures reset the stored sign-in and show the whole exception text, stack
                // trace included.
                ResetOAuthData();
                MessageBox.Show(string.Format("Error acquiring access token (2):{0}{1}",Environment.NewLine,mEx.ToString()), "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                // Cancellation is recognized only by this exact message text; in that case nothing
                // is reset and no box is shown.
                if (ex.Message != "User cancelled authentication")
                {
                    ResetOAuthData();
                    string msg = ex.Message;
                    // A message beginning "one or more", as an AggregateException's does, is
                    // replaced by its inner exception's message, which carries the real cause.
                    if (msg.StartsWith("one or more", StringComparison.InvariantCultureIgnoreCase))
                        msg = ex.InnerException.Message;
                    MessageBox.Show("Error acquiring token (3):" + Environment.NewLine + msg, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Turns any failure while listing calendars into a message box and a null result, so
        /// callers only need a null check.
        /// </summary>
        public async Task<WCOutlookCalendarJsonClass.CalendarList> ListCalendarsAsync()
        {
            // Get the list of Calendars
            WCOutlookCalendarJsonClass.CalendarList CalendarList = null;
            try
            {
                CalendarList = await GetAllCalendarsAsync();
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to get the list of calendars for your Outlook Calendar. Reason: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return CalendarList;
        }

        // *************************************** Async Methods
        private async Task<string> GetAccessTokenAsync()
        {
            // Returns a usable access token by trying a silent acquisition for the stored
            // Identifier and Scopes, then an interactive one when MSAL says user interaction is
            // required; a new token is saved, and any failure resets the sign-in and shows an
            // error instead of throwing.
            try
            {
                AuthenticationResult authResult;
                try
                {
                    // GetAccountAsync finds the account in the cache by its home account id, and
                    // Scopes must hold the comma-joined list from a saved sign-in for the Split to
                    // work.
                    var account = await PCA.GetAccountAsync(OutlookOAuth2Data.Identifier);
                    authResult = await PCA.AcquireTokenSilent(OutlookOAuth2Data.Scopes.Split(','), account)
                    .ExecuteAsync();
                }
                catch (MsalUiRequiredException)
                {
                    // Interactive fallback with no account hint and no prompt option, so MSAL
                    // decides which account UI to show.
                    authResult = await PCA.AcquireTokenInteractive(OutlookOAuth2Data.Scopes.Split(',')).ExecuteAsync();
                }

                if ((authResult != null) && (!string.IsNullOrEmpty(authResult.AccessToken)))
                {
                    // Only a changed token is written, which keeps the registry unchanged when
                    // MSAL returns the cached token.
                    if (!authResult.AccessToken.Equals(OutlookOAuth2Data.AccessToken))
                    {
                        OutlookOAuth2Data.AccessToken = authResult.AccessToken ?? "";
                        OutlookOAuth2Data.ExpiresOn = authResult.ExpiresOn.DateTime.ToLocalTime();
                        SaveOAuthData();
                    }
                }
                else
                {
                    ResetOAuthData();
                    MessageBox.Show("Error acquiring access token (4): Null AuthenticationResult or blank token.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (MsalException mEx)
            {
                ResetOAuthData();
                MessageBox.Show(string.Format("Error acquiring token (5):{0}{1}", Environment.NewLine, mEx.ToString()), "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (ex.Message != "User cancelled authentication")
                {
                    ResetOAuthData();
                    string msg = ex.Message;
                    if (msg.StartsWith("one or more", StringComparison.InvariantCultureIgnoreCase))
                        msg = ex.InnerException.Message;
                    MessageBox.Show("Error acquiring token (6):" + Environment.NewLine + msg, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return OutlookOAuth2Data.AccessToken;
        }

        /// <summary>
        /// Sends one authenticated GET and returns the raw JSON body; a body that has a top-level
        /// "error" object is turned into an exception carrying Graph's code and message.
        /// </summary>
        private async Task<string> SendGetRequestAsync(Uri uri)
        {
            try
            {
                var accessToken = await GetAccessTokenAsync();
                // A new HttpClient is created and disposed for every request; the using chain
                // below disposes the client, the message and the response together.
                var httpClient = new HttpClient();
                var message = new HttpRequestMessage(HttpMethod.Get, uri);
                message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                message.Headers.Add("Accept", "application/json");
                // Asks Graph to give event times in the machine's time zone, using the Windows
                // zone id from TimeZoneInfo.Local.
                message.Headers.Add("Prefer", "outlook.timezone=\"" + TimeZoneInfo.Local.Id + "\"");
                byte[] ByteResponse;
                using (httpClient)
                using (message)
                using (HttpResponseMessage httpResponse = await httpClient.SendAsync(message))
                    ByteResponse = await httpResponse.Content.ReadAsByteArrayAsync();
                // The body is decoded as UTF-8 whatever the HTTP status, and errors are detected
                // from the JSON content rather than from the status code.
                string response = Encoding.UTF8.GetString(ByteResponse, 0, ByteResponse.Length);
                // JObject.Parse needs a JSON object at the top level; any other body makes it
                // throw, and the exception reaches the caller.
                JObject jsonResponse = JObject.Parse(response);
                if (jsonResponse["error"] == null)
                {
                    return response;
                }
                else
                {
                    // The null-conditional calls leave a line blank when the error object has no
                    // code or message.
                    throw new Exception("Error: Request failed." + Environment.NewLine +
                                        ((jsonResponse["error"])["code"])?.ToString() + Environment.NewLine +
                                        ((jsonResponse["error"])["message"])?.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads at most 20 calendars from the first page; any further page link in the reply is
        /// not followed. Request errors propagate, while a reply that does not deserialize gives
        /// null.
        /// </summary>
        private async Task<WCOutlookCalendarJsonClass.CalendarList> GetAllCalendarsAsync()
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendars?$top=20");
            try
            {
                string response = await SendGetRequestAsync(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.CalendarList>(response); ;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists up to 20 calendar groups with only their id and name, from the first page only.
        /// </summary>
        public async Task<WCOutlookCalendarJsonClass.CalendarGroupList> GetAllCalendarGroupsAsync()
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendargroups?$top=20&$select=Id,Name");
            try
            {
                string response = await SendGetRequestAsync(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.CalendarGroupList>(response); ;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The group id is placed into the path as given, so it must already be in a form that is
        /// valid inside a URL.
        /// </summary>
        private async Task<WCOutlookCalendarJsonClass.CalendarList> GetAllCalendarsAsync(string CalendarGroupId)
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendargroups/" + CalendarGroupId + "/calendars?$top=20&$select=Id,Name");
            try
            {
                string response = await SendGetRequestAsync(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.CalendarList>(response); ;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches one calendar's id and name; Graph errors, such as an unknown id, arrive here as
        /// exceptions from SendGetRequestAsync.
        /// </summary>
        public async Task<WCOutlookCalendarJsonClass.Calendar> GetCalendarAsync(string CalendarId)
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendars/" + CalendarId + "?$select=Id,Name");
            try
            {
                string response = await SendGetRequestAsync(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.Calendar>(response);
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the typed event list together with the same reply re-indented as text; when the
        /// typed deserialization fails the first item is null but the text is still produced.
        /// </summary>
        private async Task<(WCOutlookCalendarJsonClass.EventList, string)> InternalGetPagedEventsAsync(Uri uri)
        {
            try
            {
                string response = await SendGetRequestAsync(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return (JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.EventList>(response), JToken.Parse(response).ToString(Formatting.Indented, null));
                    }
                    catch
                    {
                        return (null, JToken.Parse(response).ToString(Formatting.Indented, null));
                    }
                }
                else
                    return (null, JToken.Parse(response).ToString(Formatting.Indented, null));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty calendar_id reads the default calendar through /me/calendar, otherwise the
        /// named one; events come 30 per page ordered by start time.
        /// </summary>
        public async Task<WCOutlookCalendarJsonClass.EventList> GetAllEventsFirstPageAsync(string calendar_id, string eventListCacheFileName)
        {
            Uri uri = null;

            if (string.IsNullOrEmpty(calendar_id))
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendar/calendarview?$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }
            else
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendars/" + calendar_id + "/calendarview?$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }

            var p = await InternalGetPagedEventsAsync(uri);

            // Overwrites the cache file with the indented reply for this first page only; later
            // pages are not added to it.
            File.WriteAllText(eventListCacheFileName, p.Item2);

            return p.Item1;
        }

        /// <summary>
        /// Same as the overload above but limited to a date window; only the date parts of start
        /// and end are used.
        /// </summary>
        public async Task<WCOutlookCalendarJsonClass.EventList> GetAllEventsFirstPageAsync(string calendar_id, DateTime start, DateTime end, string eventListCacheFileName)
        {
            // The start date's midnight is converted to UTC and moved on by one second; local
            // midnight at UTC+2 becomes 22:00:00 UTC on the previous day, then 22:00:01, written
            // in round-trip form ending in Z.
            string startdt = start.Date.ToUniversalTime().AddSeconds(1).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
            // The end date's time of day is dropped, so the window closes at the start of that day
            // and that day's own events fall outside it.
            string enddt = end.Date.ToUniversalTime().ToString("o", System.Globalization.CultureInfo.InvariantCulture);

            Uri uri = null;

            if (string.IsNullOrEmpty(calendar_id))
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendar/calendarview?startDateTime=" + startdt + "&endDateTime=" + enddt + "&$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }
            else
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendars/" + calendar_id + "/calendarview?startDateTime=" + startdt + "&endDateTime=" + enddt + "&$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }

            var p = await InternalGetPagedEventsAsync(uri);

            File.WriteAllText(eventListCacheFileName, p.Item2);

            return p.Item1;
        }

        /// <summary>
        /// NextLink must be the full absolute URL of the next page, since it is passed straight to
        /// the Uri constructor; nothing is written to the cache file here.
        /// </summary>
        public async Task<(WCOutlookCalendarJsonClass.EventList, string)> GetAllEventsPageAsync(string NextLink)
        {
            return await InternalGetPagedEventsAsync(new Uri(NextLink));
        }
        // *************************************** End of Async Methods

        // *************************************** Sync Wrapper Methods
        private string GetAccessToken()
        {
            // Blocking twin of GetAccessTokenAsync that waits on each MSAL call with
            // GetAwaiter().GetResult(); authResult starts null, so a failed interactive attempt
            // also ends in the blank-token branch below.
            try
            {
                AuthenticationResult authResult = null;
                try
                {
                    var account = PCA.GetAccountAsync(OutlookOAuth2Data.Identifier).GetAwaiter().GetResult();
                    authResult = PCA.AcquireTokenSilent(OutlookOAuth2Data.Scopes.Split(','), account)
                    .ExecuteAsync().GetAwaiter().GetResult();
                }
                catch (MsalUiRequiredException)
                {
                    try
                    {
                        // MSAL errors from the interactive attempt are handled here; an
                        // MsalException from the silent attempt that is not UI-required goes to
                        // the general catch at the bottom.
                        authResult = PCA.AcquireTokenInteractive(OutlookOAuth2Data.Scopes.Split(','))
                            .ExecuteAsync().GetAwaiter().GetResult();
                    }
                    catch (MsalException mEx)
                    {
                        ResetOAuthData();
                        MessageBox.Show("Error acquiring token (7):" + Environment.NewLine + mEx.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if ((authResult != null) && (!string.IsNullOrEmpty(authResult.AccessToken)))
                {
                    if (!authResult.AccessToken.Equals(OutlookOAuth2Data.AccessToken))
                    {
                        OutlookOAuth2Data.AccessToken = authResult.AccessToken ?? "";
                        OutlookOAuth2Data.ExpiresOn = authResult.ExpiresOn.DateTime.ToLocalTime();
                        SaveOAuthData();
                    }
                }
                else
                {
                    ResetOAuthData();
                    MessageBox.Show("Error acquiring access token (8): Null AuthenticationResult or blank token.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Cancellation is again matched by message text, and the "one or more" case below
                // unwraps the inner exception the same way the async path does.
                if (ex.Message != "User cancelled authentication")
                {
                    ResetOAuthData();
                    string msg = ex.Message;
                    if (msg.StartsWith("one or more", StringComparison.InvariantCultureIgnoreCase))
                        msg = ex.InnerException.Message;
                    MessageBox.Show("Error acquiring token (9):" + Environment.NewLine + msg, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return OutlookOAuth2Data.AccessToken;
        }

        /// <summary>
        /// Blocking twin of SendGetRequestAsync; because it waits with .Result, failures of the
        /// send or the read come out wrapped in an AggregateException.
        /// </summary>
        private string SendGetRequest(Uri uri)
        {
            try
            {
                var accessToken = GetAccessToken();
                var httpClient = new HttpClient();
                var message = new HttpRequestMessage(HttpMethod.Get, uri);
                message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                message.Headers.Add("Accept", "application/json");
                message.Headers.Add("Prefer", "outlook.timezone=\"" + TimeZoneInfo.Local.Id + "\"");
                byte[] ByteResponse;
                using (httpClient)
                using (message)
                using (HttpResponseMessage httpResponse = httpClient.SendAsync(message).Result)
                    ByteResponse = httpResponse.Content.ReadAsByteArrayAsync().Result;
                string response = Encoding.UTF8.GetString(ByteResponse, 0, ByteResponse.Length);
                JObject jsonResponse = JObject.Parse(response);
                if (jsonResponse["error"] == null)
                {
                    return response;
                }
                else
                {
                    throw new Exception("Error: Request failed." + Environment.NewLine +
                                        ((jsonResponse["error"])["code"])?.ToString() + Environment.NewLine +
                                        ((jsonResponse["error"])["message"])?.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Blocking version of the first-page, 20-calendar listing, with the same null result for a
        /// reply that does not deserialize.
        /// </summary>
        private WCOutlookCalendarJsonClass.CalendarList GetAllCalendars()
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendars?$top=20");
            try
            {
                string response = SendGetRequest(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.CalendarList>(response); ;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Blocking counterpart of ListCalendarsAsync: any failure becomes a message box and a null
        /// result.
        /// </summary>
        public WCOutlookCalendarJsonClass.CalendarList ListCalendars()
        {
            // Get the list of Calendars
            WCOutlookCalendarJsonClass.CalendarList CalendarList = null;
            try
            {
                CalendarList = GetAllCalendars();
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to get the list of calendars for your Outlook Calendar. Reason: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return CalendarList;
        }

        /// <summary>
        /// Blocking version of the calendar-group listing: up to 20 groups, id and name only.
        /// </summary>
        public WCOutlookCalendarJsonClass.CalendarGroupList GetAllCalendarGroups()
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendargroups?$top=20&$select=Id,Name");
            try
            {
                string response = SendGetRequest(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.CalendarGroupList>(response); ;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists up to 20 calendars of one group; the group id goes into the path as given.
        /// </summary>
        public WCOutlookCalendarJsonClass.CalendarList GetAllCalendarsFromGroupId(string CalendarGroupId)
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendargroups/" + CalendarGroupId + "/calendars?$top=20&$select=Id,Name");
            try
            {
                string response = SendGetRequest(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.CalendarList>(response); ;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Blocking fetch of one calendar's id and name; Graph errors propagate as exceptions.
        /// </summary>
        public WCOutlookCalendarJsonClass.Calendar GetCalendarFromCalendarId(string CalendarId)
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendars/" + CalendarId + "?$select=Id,Name");
            try
            {
                string response = SendGetRequest(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.Calendar>(response);
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gives true only when Graph returns a calendar with a non-empty name; a Graph error, a
        /// network failure or a null result all give false, so false does not tell a missing
        /// calendar from a failed request.
        /// </summary>
        public bool CalendarExists(string CalendarId)
        {
            Uri uri = new Uri(
                "https://graph.microsoft.com/v1.0/me/calendars/" + CalendarId + "?$select=Id,Name");
            try
            {
                string response = SendGetRequest(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        // A null deserialization result throws on .name here, and the catch below
                        // turns that into false.
                        return !string.IsNullOrEmpty(JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.Calendar>(response).name);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Blocking twin of InternalGetPagedEventsAsync, returning the typed list and the indented
        /// reply text together.
        /// </summary>
        private (WCOutlookCalendarJsonClass.EventList, string) InternalGetPagedEvents(Uri uri)
        {
            try
            {
                string response = SendGetRequest(uri);
                if (!string.IsNullOrEmpty(response))
                {
                    try
                    {
                        return (JsonConvert.DeserializeObject<WCOutlookCalendarJsonClass.EventList>(response), JToken.Parse(response).ToString(Formatting.Indented, null));
                    }
                    catch
                    {
                        return (null, JToken.Parse(response).ToString(Formatting.Indented, null));
                    }
                }
                else
                    return (null, JToken.Parse(response).ToString(Formatting.Indented, null));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the async version, it writes no cache file and returns the raw text for the
        /// caller to store.
        /// </summary>
        public (WCOutlookCalendarJsonClass.EventList, string) GetAllEventsFirstPage(string calendar_id)
        {
            Uri uri = null;

            if (string.IsNullOrEmpty(calendar_id))
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendar/calendarview?$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }
            else
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendars/" + calendar_id + "/calendarview?$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }

            var p = InternalGetPagedEvents(uri);

            if (p.Item1 != null)
                p.Item1.WCCalendarId = calendar_id;

            return (p.Item1, p.Item2);
        }

        /// <summary>
        /// Builds the window from start and end in the same way as the async overload: start
        /// midnight in UTC plus one second, up to end midnight in UTC.
        /// </summary>
        public (WCOutlookCalendarJsonClass.EventList, string) GetAllEventsFirstPage(string calendar_id, DateTime start, DateTime end)
        {
            string startdt = start.Date.ToUniversalTime().AddSeconds(1).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
            string enddt = end.Date.ToUniversalTime().ToString("o", System.Globalization.CultureInfo.InvariantCulture);

            Uri uri = null;

            if (string.IsNullOrEmpty(calendar_id))
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendar/calendarview?startDateTime=" + startdt + "&endDateTime=" + enddt + "&$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }
            else
            {
                uri = new Uri(
                    "https://graph.microsoft.com/v1.0/me/calendars/" + calendar_id + "/calendarview?startDateTime=" + startdt + "&endDateTime=" + enddt + "&$top=30&$orderby=start/dateTime&$select=Id,Subject,Organizer,Attendees,Start,End,IsAllDay,CreatedDateTime"
                );
            }

            var p = InternalGetPagedEvents(uri);

            if (p.Item1 != null)
                p.Item1.WCCalendarId = calendar_id;

            return (p.Item1, p.Item2);
        }

        /// <summary>
        /// The next-page link alone does not carry the calendar tag, so the caller passes
        /// calendar_id again to tag each page like the first one.
        /// </summary>
        public (WCOutlookCalendarJsonClass.EventList, string) GetAllEventsPage(string calendar_id, string NextLink)
        {
            var p = InternalGetPagedEvents(new Uri(NextLink));

            if (p.Item1 != null)
                p.Item1.WCCalendarId = calendar_id;

            return (p.Item1, p.Item2);
        }
        // *************************************** End of Sync Wrapper Methods
    }
}
