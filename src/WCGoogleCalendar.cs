/*
 * Connects the application to the Google Calendar REST API using OAuth 2.0 credentials stored as
 * JSON in the application's settings. The constructor loads those credentials, and
 * GetAuthorizationCodeLoopbackAsync runs the browser sign-in through a loopback listener with PKCE
 * to get the first access and refresh tokens. Before each API call, checkTokenExpired renews the
 * access token if it is close to expiry. Each calendar or event method then rebuilds the shared
 * WH.HTTPClient headers with the current bearer token, sends one request and deserializes the JSON
 * reply into WCGoogleCalendarJsonClass types. GoogleOAuthData is the state all methods share, and
 * every token change is written back through SaveOAuthData.
 */
using System;
using System.Globalization;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WorldClock
{
    /// <summary>
    /// Holds one set of OAuth credentials and the calendar operations that use them. Most methods
    /// report a failure with a MessageBox and hand the caller a null, false or empty result. The
    /// event-list and color methods rethrow exceptions instead, and DeleteEventAsync returns the
    /// exception text without a dialog.
    /// </summary>
    public class WCGoogleCalendar
    {
        /// <summary>
        /// Form body for the refresh-token grant. checkTokenExpired fills the three placeholders in
        /// the order client id, client secret, refresh token, and inserts the values as they are,
        /// without URL encoding.
        /// </summary>
        private const string refTokenParameters = "client_id={0}&client_secret={1}&refresh_token={2}&grant_type=refresh_token";
        /// <summary>
        /// Scope sent in the authorization URL. It covers reading and changing the user's
        /// calendars, which the create, patch and delete methods need.
        /// </summary>
        private const string scopeUri = "https://www.googleapis.com/auth/calendar";
        /// <summary>
        /// Endpoint used only for renewing the access token; the first code exchange posts to a
        /// different token URL inside GetAuthorizationCodeLoopbackAsync.
        /// </summary>
        private const string tokenUri = "https://oauth2.googleapis.com/token";

        /// <summary>
        /// Shared credential and token state. The constructor replaces it, the authorization and
        /// refresh paths change it in place, and SaveOAuthData persists it.
        /// </summary>
        public GoogleCalendarOAuth2Data GoogleOAuthData = new GoogleCalendarOAuth2Data();

        /// <summary>
        /// Reads the stored JSON from WCMain.wcSettings, so the settings object must already be
        /// loaded before an instance is created.
        /// </summary>
        public WCGoogleCalendar()
        {
            string googleOAuth2Data = WCMain.wcSettings.GoogleOAuth2Data;
            // When nothing has been saved yet, the JSON text comes from WH.DecryptString instead
            // of the settings value.
            if (string.IsNullOrEmpty(googleOAuth2Data)) googleOAuth2Data = WH.DecryptString("");
            // DeserializeObject can return null, for example for a JSON null literal, and the
            // fallback ensures GoogleOAuthData is never null after construction; malformed JSON
            // still throws out of the constructor.
            GoogleOAuthData = JsonConvert.DeserializeObject<GoogleCalendarOAuth2Data>(googleOAuth2Data) ?? new GoogleCalendarOAuth2Data();
        }

        /// <summary>
        /// Serializes the whole credential object, tokens included, into the settings property and
        /// writes that registry section. It is called after every successful token change so a
        /// later start of the program finds the newest tokens.
        /// </summary>
        public void SaveOAuthData()
        {
            WCMain.wcSettings.GoogleOAuth2Data = JsonConvert.SerializeObject(GoogleOAuthData);
            WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPS);
        }

        /// <summary>
        /// Renews the access token from the stored refresh token when the current one expires
        /// within five minutes. The request runs synchronously on the calling thread, and failures
        /// are reported only by MessageBox, so the caller goes on to use whatever AccessToken is
        /// stored.
        /// </summary>
        private void checkTokenExpired()
        {
            // The five-minute margin keeps a request from starting with a token about to lapse.
            // With expiry at 10:04 and the time now 10:00, 10:04 is earlier than 10:05, so a
            // refresh happens. DateTime.MinValue, set when authorization is reset, always triggers
            // one.
            if (GoogleOAuthData.DateTimeTokenExpiry < DateTime.Now.AddMinutes(5))
            {
                try
                {
                    HttpWebRequest tokenRequest = (HttpWebRequest)WebRequest.Create(tokenUri);
                    string postData = string.Format(refTokenParameters, GoogleOAuthData.ClientId, GoogleOAuthData.ClientSecret, GoogleOAuthData.RefreshToken);
                    // The body is encoded as ASCII and ContentLength is taken from the same byte
                    // array, so the declared length matches exactly what is written to the request
                    // stream.
                    byte[] byteArray = Encoding.ASCII.GetBytes(postData);
                    tokenRequest.Method = "POST";
                    tokenRequest.ContentType = "application/x-www-form-urlencoded";
                    tokenRequest.ContentLength = byteArray.Length;

                    // The request stream has to be written and closed before GetResponse is
                    // called. An HTTP error status from HttpWebRequest normally arrives as a
                    // WebException and is handled by the catch below, not by the else branch.
                    using (Stream dataStream = tokenRequest.GetRequestStream()) dataStream.Write(byteArray, 0, byteArray.Length);
                    using (HttpWebResponse tokenResponse = (HttpWebResponse)tokenRequest.GetResponse())
                    {
                        if (tokenResponse.StatusCode == HttpStatusCode.OK)
                        {
                            string responseJson = new StreamReader(tokenResponse.GetResponseStream()).ReadToEnd();
                            // The refresh reply is read only for the access token and its
                            // lifetime. RefreshToken is not copied, so the refresh token stored at
                            // authorization stays in use.
                            Token token = JsonConvert.DeserializeObject<Token>(responseJson);
                            GoogleOAuthData.AccessToken = token.AccessToken;
                            GoogleOAuthData.ExpiresIn = token.ExpiresIn;
                            // Expiry is computed from the local time when the reply arrives. An
                            // expires_in of 3600 sets expiry one hour ahead, and the next check
                            // refreshes once fewer than five minutes remain, which is 55 minutes
                            // later.
                            GoogleOAuthData.DateTimeTokenExpiry = DateTime.Now.AddSeconds(GoogleOAuthData.ExpiresIn);
                            // Saving immediately means an instance created later reads the renewed
                            // token instead of refreshing again.
                            SaveOAuthData();
                        }
                        else
                        {
                            MessageBox.Show("Failed to get refresh token to access your Google Calendar. Reason: (" + tokenResponse.StatusCode.ToString() + ") " + tokenResponse.StatusDescription, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, whether from the network or from the JSON, ends here after
                    // the dialog, and the previous AccessToken and expiry stay as they were.
                    MessageBox.Show("Failed to get refresh token to access your Google Calendar. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Get OAuth2 Authorization code
        public async Task<bool> GetAuthorizationCodeLoopbackAsync()
        {
            //Clear/Reset
            GoogleOAuthData.AuthorizationCode = string.Empty;
            // Clearing every token first means an abandoned or failed sign-in leaves no usable
            // token behind. The MinValue expiry makes checkTokenExpired attempt a refresh on the
            // next API call.
            GoogleOAuthData.AccessToken = string.Empty;
            GoogleOAuthData.RefreshToken = string.Empty;
            GoogleOAuthData.ExpiresIn = 0;
            GoogleOAuthData.DateTimeTokenExpiry = DateTime.MinValue;

            // Figure out which TCP port to use
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 lets the operating system pick a free loopback port. The
            // TcpListener is stopped at once so that HttpListener can take the same port, and the
            // port is unbound between these two steps.
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // Create uri to google auth api, redirecting back to our overridden listener.
            string redirectUri = string.Format("http://localhost:{0}/", port);
            const string authUri = "https://accounts.google.com/o/oauth2/v2/auth";
            // state is a random value that Google echoes back. It is compared on return, so a
            // callback not produced by this request is rejected.
            string state = randomDataBase64Url(32);
            // 32 random bytes become a 43-character verifier: base64 gives 44 characters ending in
            // one '=', and the padding is removed. The verifier is kept only in this local
            // variable for the token exchange later in the same call.
            string codeVerifier = randomDataBase64Url(32);
            byte[] codeVerifierBytes = Encoding.ASCII.GetBytes(codeVerifier);

            SHA256Managed sha256 = new SHA256Managed();
            // The challenge is the SHA-256 hash of the verifier's ASCII bytes, base64url-encoded
            // without padding, which is what code_challenge_method=S256 declares. At exchange time
            // the server hashes code_verifier the same way and compares the results.
            string codeChallenge = base64UrlEncodeNoPadding(sha256.ComputeHash(codeVerifierBytes));

            // Query values are joined as they are. State and challenge use only base64url
            // characters, so they need no escaping. The redirect URI is escaped, while ClientId
            // and GoogleAccount are inserted unescaped. login_hint pre-selects the account on the
            // sign-in page.
            string authRequestUrl = authUri +
                                    "?response_type=code" +
                                    "&scope=" + scopeUri +
                                    "&redirect_uri=" + Uri.EscapeDataString(redirectUri) +
                                    "&client_id=" + GoogleOAuthData.ClientId +
                                    "&state=" + state +
                                    "&code_challenge=" + codeChallenge +
                                    "&code_challenge_method=S256" +
                                    "&login_hint=" + GoogleOAuthData.GoogleAccount;

            // Create listener to catch OAuth2 authorization code.
            var http = new HttpListener();
            // HttpListener prefixes must end in '/', which redirectUri does. The prefix must match
            // the redirect_uri sent to Google for the browser callback to arrive here.
            http.Prefixes.Add(redirectUri);
            try
            {
                // Start can throw, for example when the port was taken in the meantime or the
                // prefix cannot be registered. The method then returns false before the browser is
                // opened.
                http.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show("HTTPListener generated exception: " + e.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Creates the OAuth 2.0 authorization request.
            WH.OpenURL(authRequestUrl);

            // Waits for the OAuth authorization response to parse code.
            var context = await http.GetContextAsync();
            // The await ends only when a request reaches the prefix. The main form is then
            // activated so the user is brought back from the browser to the application.
            WCMain.wcMain.Activate();

            // Sends an HTTP response to the browser (lame web page)
            var response = context.Response;
            // The page tells the user to return to the application, and the meta refresh sends the
            // browser to another page after 10 seconds.
            string responseString = string.Format("<html><head><meta http-equiv='refresh' content='10;url=https://google.com'></head><body>Please return to the WorldClock application.</body></html>");
            var buffer = System.Text.Encoding.UTF8.GetBytes(responseString);
            response.ContentLength64 = buffer.Length;
            var responseOutput = response.OutputStream;
            // The write is not awaited, so the query string is checked while the page is still
            // being sent. The continuation closes the output stream and stops the listener, and no
            // second request is accepted afterwards.
            responseOutput.WriteAsync(buffer, 0, buffer.Length).ContinueWith((task) => { responseOutput.Close(); http.Stop(); });

            //Validate returned authorization information
            if (context.Request.QueryString.Get("error") != null)
            {
                // When the user declines consent or Google rejects the request, the callback
                // carries an error parameter instead of a code.
                MessageBox.Show("OAuth authorization error: " + context.Request.QueryString.Get("error") + ".", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Both code and state must be present. The whole query string is shown in the dialog
            // to help diagnose an unexpected callback.
            if (context.Request.QueryString.Get("code") == null || context.Request.QueryString.Get("state") == null)
            {
                MessageBox.Show(string.Format("Malformed authorization response: {0}.", context.Request.QueryString), "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            String authCode = context.Request.QueryString.Get("code");

            String incoming_state = context.Request.QueryString.Get("state");
            // Ordinal string comparison against the state generated earlier in this same call; any
            // difference aborts before the code is used.
            if (incoming_state != state)
            {
                MessageBox.Show("Received request with invalid state: " + incoming_state + ".", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // status stays false unless the token reply is parsed and saved in the try block
            // below.
            bool status = false;

            // The code exchange posts to this token URL rather than tokenUri; both endpoints take
            // a form-encoded body.
            var tokenUrl = "https://www.googleapis.com/oauth2/v4/token";
            // redirect_uri must equal the value sent in the authorization request. code_verifier
            // must be the original string whose hash was sent as the challenge. The scope
            // parameter is sent empty.
            String postData = "code=" + authCode +
                              "&redirect_uri=" + Uri.EscapeDataString(redirectUri) +
                              "&client_id=" + GoogleOAuthData.ClientId +
                              "&code_verifier=" + codeVerifier +
                              "&client_secret=" + GoogleOAuthData.ClientSecret +
                              "&scope=" +
                              "&grant_type=authorization_code";
            HttpWebRequest postRequest = (HttpWebRequest)WebRequest.Create(tokenUrl);
            postRequest.Method = "POST";
            postRequest.ContentType = "application/x-www-form-urlencoded";
            postRequest.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8"; ;

            // Pass in body
            byte[] postBytes = Encoding.ASCII.GetBytes(postData);
            postRequest.ContentLength = postBytes.Length;
            // The request stream is opened and written outside the try below, so a connection
            // failure at this point leaves the method as an exception instead of a dialog.
            Stream postStream = postRequest.GetRequestStream();
            await postStream.WriteAsync(postBytes, 0, postBytes.Length);
            postStream.Close();

            //Get Refresh & Access tokens.
            try
            {
                // An HTTP error status from the token endpoint throws a WebException with status
                // ProtocolError, which is handled by the catch below.
                WebResponse postResponse = await postRequest.GetResponseAsync();
                using (var sr = new StreamReader(postResponse.GetResponseStream()))
                {
                    string responseJson = await sr.ReadToEndAsync();
                    Token token = JsonConvert.DeserializeObject<Token>(responseJson);
                    // The authorization code is stored only for reference; later refreshes use
                    // RefreshToken, not the code.
                    GoogleOAuthData.AuthorizationCode = authCode;
                    GoogleOAuthData.AccessToken = token.AccessToken;
                    // This is the only place RefreshToken is set. Every later checkTokenExpired
                    // call depends on the value taken from this reply.
                    GoogleOAuthData.RefreshToken = token.RefreshToken;
                    GoogleOAuthData.ExpiresIn = token.ExpiresIn;
                    // Same expiry rule as the refresh path: expires_in seconds after the local
                    // receipt time.
                    GoogleOAuthData.DateTimeTokenExpiry = DateTime.Now.AddSeconds(GoogleOAuthData.ExpiresIn);
                    SaveOAuthData();
                    status = true;
                }
            }
            catch (WebException ex)
            {
                string reason = ex.Message;
                // For protocol errors the server's response body, typically a JSON error object,
                // replaces the generic exception message, so the dialog shows the server's own
                // reason.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    var errorResponse = ex.Response as HttpWebResponse;
                    if (errorResponse != null)
                    {
                        using (var sr = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            reason = await sr.ReadToEndAsync();
                        }
                    }
                }
                MessageBox.Show("Failed to get the tokens to access your Google Calendar. Reason: " + reason, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Returns true only when tokens were received and saved; every earlier return gives
            // false after showing a dialog.
            return status;
        }

        /// <summary>
        /// Switches standard base64 to the base64url alphabet: '+' becomes '-', '/' becomes '_',
        /// and '=' padding is dropped. The result can go into URLs and form fields without
        /// escaping; 32 input bytes give 43 characters.
        /// </summary>
        private static string base64UrlEncodeNoPadding(byte[] buffer)
        {
            string base64 = Convert.ToBase64String(buffer);
            base64 = base64.Replace("+", "-");
            base64 = base64.Replace("/", "_");
            base64 = base64.Replace("=", "");
            return base64;
        }

        // Returns URI-safe data with a given input length.
        private static string randomDataBase64Url(uint length)
        {
            // Bytes come from a cryptographic random number generator and are then
            // base64url-encoded. length is therefore the count of random bytes, not of output
            // characters; 32 gives 43.
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] bytes = new byte[length];
            rng.GetBytes(bytes);
            return base64UrlEncodeNoPadding(bytes);
        }

        /// <summary>
        /// Returns the calendars the user can at least read, per minAccessRole=reader. The result
        /// is null after a dialog when the request fails or throws.
        /// </summary>
        public async Task<WCGoogleCalendarJsonClass.CalendarList> ListCalendarsAsync()
        {
            WCGoogleCalendarJsonClass.CalendarList calendarList = null;
            try
            {
                // The token check has to come before the header setup so the Authorization header
                // carries a freshly renewed token.
                checkTokenExpired();
                //Get my calendars
                var stringRequest = "https://www.googleapis.com/calendar/v3/users/me/calendarList?minAccessRole=reader";

                // WH.HTTPClient is shared, so its default headers are cleared and rebuilt on every
                // call. The bearer token set here applies to every request sent through that
                // client until the next call resets it.
                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = await WH.HTTPClient.GetAsync(stringRequest);
                if (result.IsSuccessStatusCode)
                {
                    string json = await result.Content.ReadAsStringAsync();
                    calendarList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.CalendarList>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve list of calendars for your Google account. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to retrieve list of calendars for your Google account. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return calendarList;
        }

        /// <summary>
        /// Looks up one calendar by id in the reader-level calendar list, blocking on .Result. It
        /// returns null without a dialog when the id is absent, and null with a dialog when the
        /// request fails.
        /// </summary>
        public WCGoogleCalendarJsonClass.CalendarList.Calendar GetCalendar(string calendarId)
        {
            WCGoogleCalendarJsonClass.CalendarList.Calendar calendar = null;
            try
            {
                checkTokenExpired();
                //Get my calendars
                var stringRequest = "https://www.googleapis.com/calendar/v3/users/me/calendarList?minAccessRole=reader";
                WCGoogleCalendarJsonClass.CalendarList calendarList = null;

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = WH.HTTPClient.GetAsync(stringRequest).Result;
                if (result.IsSuccessStatusCode)
                {
                    string json = result.Content.ReadAsStringAsync().Result;
                    calendarList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.CalendarList>(json);
                    // A missing or empty items array is treated as a failure and shown with the
                    // reply's reason phrase, even though the HTTP status was a success.
                    if (calendarList.items != null && calendarList.items.Length > 0)
                    {
                        for (int i = 0; i < calendarList.items.Length; i++)
                        {
                            // Ids are compared with ordinal equality, and the first match ends the
                            // search.
                            if (calendarList.items[i].id == calendarId)
                            {
                                calendar = calendarList.items[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to locate your Google calendar [" + calendarId + "]. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Failed to locate your Google calendar [" + calendarId + "]. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // Blocking on .Result wraps failures in an AggregateException whose message begins
                // "One or more errors", so the inner exception's message is shown instead.
                if (msg.StartsWith("one or more", StringComparison.InvariantCultureIgnoreCase))
                {
                    msg = ex.InnerException.Message;
                }
                MessageBox.Show("Failed to locate your Google calendar [" + calendarId + "]. Reason: " + msg, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return calendar;
        }

        /// <summary>
        /// Sends the same list request as GetCalendar, but asynchronously, and reports only whether
        /// the id appears. false covers both "not found" and a failed request.
        /// </summary>
        public async Task<bool> CalendarExistsAsync(string calendarId)
        {
            bool calExists = false;
            try
            {
                checkTokenExpired();
                //Get my calendars
                var stringRequest = "https://www.googleapis.com/calendar/v3/users/me/calendarList?minAccessRole=reader";
                WCGoogleCalendarJsonClass.CalendarList calendarList = null;

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = await WH.HTTPClient.GetAsync(stringRequest);
                if (result.IsSuccessStatusCode)
                {
                    string json = await result.Content.ReadAsStringAsync();
                    calendarList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.CalendarList>(json);
                    // An id that is not in a non-empty list returns false without a dialog; only
                    // an empty or missing list triggers the warning.
                    if (calendarList.items != null && calendarList.items.Length > 0)
                    {
                        for (int i = 0; i < calendarList.items.Length; i++)
                        {
                            if (calendarList.items[i].id == calendarId)
                            {
                                calExists = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to locate your Google Calendar [" + calendarId + "]. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("Failed to locate your Google Calendar [" + calendarId + "]. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to locate your Google Calendar [" + calendarId + "]. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return calExists;
        }

        /// <summary>
        /// Creates a calendar from a summary, time zone and description, and returns the HTTP
        /// reason phrase with the server's calendar object. On a non-success status the message
        /// stays empty and newCal is the blank object created below, so a caller can test the
        /// message to tell success from failure.
        /// </summary>
        public async Task<(string message, WCGoogleCalendarJsonClass.CalendarList.Calendar newCal)> CreateCalendarAsync(string calendarSummary, string calendarTimezone, string calendarDescription)
        {
            string message = string.Empty;
            var newCal = new WCGoogleCalendarJsonClass.CalendarList.Calendar();
            try
            {
                checkTokenExpired();

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);

                // A dynamic JObject produces a JSON body with exactly the properties summary,
                // timeZone and description.
                dynamic calJson = new JObject();
                calJson.summary = calendarSummary;
                calJson.timeZone = calendarTimezone;
                calJson.description = calendarDescription;
                var httpContent = new StringContent(calJson.ToString(), Encoding.UTF8, "application/json");
                var stringRequest = "https://www.googleapis.com/calendar/v3/calendars";
                HttpResponseMessage result = await WH.HTTPClient.PostAsync(stringRequest, httpContent);
                if (result.IsSuccessStatusCode)
                {
                    message = result.ReasonPhrase;
                    string json = await result.Content.ReadAsStringAsync();
                    newCal = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.CalendarList.Calendar>(json);
                }
                else
                {
                    MessageBox.Show("Failed to create your Google Calendar event. Reason: " + result.ReasonPhrase, "WolrdClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (WebException webEx)
            {
                // Reads the WebException's response body as JSON and takes its error member as the
                // message. This requires the exception to carry a response whose body has an error
                // object.
                JObject errorResponse = JObject.Parse(new StreamReader(webEx.Response.GetResponseStream()).ReadToEnd());
                message = errorResponse["error"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to create your Google Calendar event. Reason: " + ex.Message, "WolrdClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return (message, newCal);
        }

        /// <summary>
        /// Fetches one event. Both ids are placed into the path without escaping, and null is
        /// returned after a dialog when the request fails or throws.
        /// </summary>
        public async Task<WCGoogleCalendarJsonClass.Event> GetEventAsync(string calendarId, string eventId)
        {
            WCGoogleCalendarJsonClass.Event calendarEvent = null;
            try
            {
                checkTokenExpired();
                string endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events/" + eventId;

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = await WH.HTTPClient.GetAsync(endPointUri);
                if (result.IsSuccessStatusCode)
                {
                    string json = await result.Content.ReadAsStringAsync();
                    calendarEvent = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.Event>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve your Google Calendar event. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to retrieve your Google Calendar event. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return calendarEvent;
        }

        /// <summary>
        /// Lists up to maxResults events with no time window. Exceptions are rethrown to the
        /// caller, while a non-success status still shows a dialog and returns null.
        /// </summary>
        public async Task<WCGoogleCalendarJsonClass.EventList> ListEventsAsync(string calendarId, int maxResults, bool showDeleted)
        {
            WCGoogleCalendarJsonClass.EventList eventList = null;
            try
            {
                checkTokenExpired();
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events" + "?maxResults=" + maxResults.ToString() + "&orderBy=startTime&orderBy=startTime";
                // The flag is added only when true; otherwise the API's default for deleted events
                // applies.
                if (showDeleted) endPointUri += "&showDeleted=true";

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = await WH.HTTPClient.GetAsync(endPointUri);
                if (result.IsSuccessStatusCode)
                {
                    string json = await result.Content.ReadAsStringAsync();
                    eventList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.EventList>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve your Google Calendar events. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventList;
        }

        /// <summary>
        /// Synchronous time-window listing that blocks on .Result. When a cache file name is given,
        /// the raw JSON is saved there, so the cache holds exactly what the server returned.
        /// </summary>
        public WCGoogleCalendarJsonClass.EventList ListEvents(string calendarId, DateTime timeMin, DateTime timeMax, int maxResults, bool showDeleted, string eventListCacheFileName)
        {
            WCGoogleCalendarJsonClass.EventList eventList = null;
            try
            {
                checkTokenExpired();
                // XmlConvert in Utc mode converts a local DateTime to UTC and writes it with a
                // trailing Z. singleEvents=true asks for recurring events as separate instances,
                // which are then sorted by start time.
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events" + "?timeMin=" + XmlConvert.ToString(timeMin, XmlDateTimeSerializationMode.Utc) + "&timeMax=" + XmlConvert.ToString(timeMax, XmlDateTimeSerializationMode.Utc) + "&maxResults=" + maxResults.ToString() + "&orderBy=startTime&singleEvents=true";
                if (showDeleted) endPointUri += "&showDeleted=true";

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = WH.HTTPClient.GetAsync(endPointUri).Result;
                if (result.IsSuccessStatusCode)
                {
                    string json = result.Content.ReadAsStringAsync().Result;
                    // The cache file is overwritten before deserialization, so it is written even
                    // if parsing fails afterwards.
                    if (!string.IsNullOrEmpty(eventListCacheFileName)) File.WriteAllText(eventListCacheFileName, json);
                    eventList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.EventList>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve your Google Calendar events. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; this method shows a dialog only for a non-success
                // status.
                throw ex;
            }
            return eventList;
        }

        /// <summary>
        /// Same query and cache-file behaviour as ListEvents, awaited instead of blocking.
        /// </summary>
        public async Task<WCGoogleCalendarJsonClass.EventList> ListEventsAsync(string calendarId, DateTime timeMin, DateTime timeMax, int maxResults, bool showDeleted, string eventListCacheFileName)
        {
            WCGoogleCalendarJsonClass.EventList eventList = null;
            try
            {
                checkTokenExpired();
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events" + "?timeMin=" + XmlConvert.ToString(timeMin, XmlDateTimeSerializationMode.Utc) + "&timeMax=" + XmlConvert.ToString(timeMax, XmlDateTimeSerializationMode.Utc) + "&maxResults=" + maxResults.ToString() + "&orderBy=startTime&singleEvents=true";
                if (showDeleted) endPointUri += "&showDeleted=true";

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = await WH.HTTPClient.GetAsync(endPointUri);
                if (result.IsSuccessStatusCode)
                {
                    string json = await result.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(eventListCacheFileName)) File.WriteAllText(eventListCacheFileName, json);
                    eventList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.EventList>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve your Google Calendar events. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventList;
        }

        /// <summary>
        /// Overload chosen by leaving out the showDeleted argument. It filters by last-modified
        /// time instead of start time and orders by update time, so a caller can fetch only the
        /// events changed since an earlier sync point.
        /// </summary>
        public async Task<WCGoogleCalendarJsonClass.EventList> ListEventsAsync(string calendarId, DateTime updatedMin, DateTime timeMax, int maxResults, string eventListCacheFileName)
        {
            //Get calendar events that have been updated since updatedMin
            WCGoogleCalendarJsonClass.EventList eventList = null;
            try
            {
                checkTokenExpired();
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events" + "?updatedMin=" + XmlConvert.ToString(updatedMin, XmlDateTimeSerializationMode.Utc) + "&timeMax=" + XmlConvert.ToString(timeMax, XmlDateTimeSerializationMode.Utc) + "&maxResults=" + maxResults.ToString() + "&orderBy=updated&singleEvents=true";

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = await WH.HTTPClient.GetAsync(endPointUri);
                if (result.IsSuccessStatusCode)
                {
                    string json = await result.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(eventListCacheFileName)) File.WriteAllText(eventListCacheFileName, json);
                    eventList = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.EventList>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve your Google Calendar events. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventList;
        }

        public async Task<(string message, WCGoogleCalendarJsonClass.Event ev)> CreateEventAsync(string calendarId, bool isAllDay, DateTime evStart, DateTime evEnd, string evSummary, string evDecription, string evLocation)
        {
            //https://developers.google.com/calendar/v3/reference/events/insert?hl=en
            string message = string.Empty;
            // On any failure this locally built event, not a server copy, is what the method
            // returns.
            var ev = new WCGoogleCalendarJsonClass.Event();
            try
            {
                checkTokenExpired();
                // created is set locally and is sent in the body, because it is neither null nor a
                // default value.
                ev.created = DateTime.Now;

                ev.start = new WCGoogleCalendarJsonClass.Event.Start();
                ev.end = new WCGoogleCalendarJsonClass.Event.End();
                // All-day events use date only, with .Date dropping the time of day; timed events
                // use dateTime. The serializer settings below drop whichever pair is left unset.
                // evEnd's date is sent as given, so a caller following the API's exclusive
                // end-date rule for all-day events passes the day after the last day.
                if (isAllDay)
                {
                    ev.start.date = evStart.Date;
                    ev.end.date = evEnd.Date;
                }
                else
                {
                    ev.start.dateTime = evStart;
                    ev.end.dateTime = evEnd;
                }

                ev.summary = evSummary;
                ev.description = evDecription;
                ev.location = evLocation;

                // Ignoring null and default values keeps unset members, such as the id and the
                // unused date or dateTime, out of the JSON so that the server fills them. This
                // works only while those members hold null or their type's default.
                string postData = JsonConvert.SerializeObject(ev, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore
                });

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                // Headers are rebuilt after the token check, as in every other method, so the
                // possibly renewed token is used.
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events";
                var httpContent = new StringContent(postData, Encoding.UTF8, "application/json");
                HttpResponseMessage result = await WH.HTTPClient.PostAsync(endPointUri, httpContent);
                if (result.IsSuccessStatusCode)
                {
                    message = result.ReasonPhrase;
                    string json = await result.Content.ReadAsStringAsync();
                    // On success ev is replaced by the server's event, which carries the id and
                    // the other fields the server fills in.
                    ev = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.Event>(json);
                }
                else
                {
                    MessageBox.Show("Failed to create your Google Calendar event. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (WebException webEx)
            {
                JObject errorResponse = JObject.Parse(new StreamReader(webEx.Response.GetResponseStream()).ReadToEnd());
                message = errorResponse["error"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to create your Google Calendar event. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return (message, ev);
        }

        /// <summary>
        /// Lets the server turn free text into an event. The text is escaped with
        /// Uri.EscapeDataString and sent in the query string, and the POST has no body.
        /// </summary>
        public async Task<(string message, WCGoogleCalendarJsonClass.Event ev)> CreateEventQuickAddAsync(string calendarId, string text)
        {
            string message = string.Empty;
            var ev = new WCGoogleCalendarJsonClass.Event();
            try
            {
                checkTokenExpired();

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events/quickAdd?text=" + Uri.EscapeDataString(text);
                HttpResponseMessage result = await WH.HTTPClient.PostAsync(endPointUri, null);
                if (result.IsSuccessStatusCode)
                {
                    message = result.ReasonPhrase;
                    string json = await result.Content.ReadAsStringAsync();
                    ev = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.Event>(json);
                }
                else
                {
                    MessageBox.Show("Failed to create your Google Calendar event. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (WebException webEx)
            {
                JObject errorResponse = JObject.Parse(new StreamReader(webEx.Response.GetResponseStream()).ReadToEnd());
                message = errorResponse["error"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to create your Google Calendar event. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return (message, ev);
        }

        /// <summary>
        /// Builds the body the same way as CreateEventAsync but sends a PATCH to the event's own
        /// path. Members left null or default are left out, so the server keeps their current
        /// values.
        /// </summary>
        public async Task<(string message, WCGoogleCalendarJsonClass.Event ev)> PatchEventAsync(string calendarId, string eventId, bool isAllDay, DateTime evStart, DateTime evEnd, string evSummary, string evDecription, string evLocation)
        {
            string message = string.Empty;
            var ev = new WCGoogleCalendarJsonClass.Event();
            try
            {
                checkTokenExpired();
                // created is included in the patch body as well, since it is set and not a default
                // value.
                ev.created = DateTime.Now;

                ev.start = new WCGoogleCalendarJsonClass.Event.Start();
                ev.end = new WCGoogleCalendarJsonClass.Event.End();
                if (isAllDay)
                {
                    ev.start.date = evStart.Date;
                    ev.end.date = evEnd.Date;
                }
                else
                {
                    ev.start.dateTime = evStart;
                    ev.end.dateTime = evEnd;
                }

                ev.summary = evSummary;
                ev.description = evDecription;
                ev.location = evLocation;

                string postData = JsonConvert.SerializeObject(ev, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore
                });

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events/" + eventId;
                var httpContent = new StringContent(postData, Encoding.UTF8, "application/json");
                HttpResponseMessage result = await WH.HTTPClient.PatchAsync(endPointUri, httpContent);
                if (result.IsSuccessStatusCode)
                {
                    message = result.ReasonPhrase;
                    string json = await result.Content.ReadAsStringAsync();
                    // On success ev becomes the server's complete updated event, not just the
                    // fields that were sent.
                    ev = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.Event>(json);
                }
                else
                {
                    MessageBox.Show("Failed to modify your Google Calendar event. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (WebException webEx)
            {
                JObject errorResponse = JObject.Parse(new StreamReader(webEx.Response.GetResponseStream()).ReadToEnd());
                message = errorResponse["error"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to modify your Google Calendar event. Reason: " + ex.Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return (message, ev);
        }

        /// <summary>
        /// Returns a success flag with a reason. It starts as (false, "Unknown"). A general
        /// exception becomes (false, message) without a dialog, and a non-success status returns
        /// its reason phrase after a warning.
        /// </summary>
        public async Task<Tuple<bool, string>> DeleteEventAsync(string calendarId, string eventId)
        {
            Tuple<bool, string> message = new Tuple<bool, string>(false, "Unknown");
            try
            {
                checkTokenExpired();

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                var endPointUri = "https://www.googleapis.com/calendar/v3/calendars/" + calendarId + "/events/" + eventId;
                HttpResponseMessage result = await WH.HTTPClient.DeleteAsync(endPointUri);
                if (result.IsSuccessStatusCode)
                {
                    // A successful delete reports the reply's reason phrase; the reply body is not
                    // read.
                    message = new Tuple<bool, string>(true, result.ReasonPhrase);
                }
                else
                {
                    message = new Tuple<bool, string>(false, result.ReasonPhrase);
                    MessageBox.Show("Failed to delete your Google Calendar event. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (WebException webEx)
            {
                JObject errorResponse = JObject.Parse(new StreamReader(webEx.Response.GetResponseStream()).ReadToEnd());
                message = new Tuple<bool, string>(false, errorResponse["error"].ToString());
            }
            catch (Exception ex)
            {
                message = new Tuple<bool, string>(false, ex.Message);
            }
            return message;
        }

        /// <summary>
        /// Synchronously fetches the calendar and event color palettes. It returns null after a
        /// dialog on a non-success status and rethrows exceptions to the caller.
        /// </summary>
        public WCGoogleCalendarJsonClass.Colors GetColors()
        {
            //https://developers.google.com/calendar/v3/reference/colors#resource
            WCGoogleCalendarJsonClass.Colors eventColors = null;
            try
            {
                checkTokenExpired();
                var endPointUri = string.Format("https://www.googleapis.com/calendar/v3/colors");

                WH.HTTPClient.DefaultRequestHeaders.Clear();
                WH.HTTPClient.DefaultRequestHeaders.Add("User-Agent", WH.UserAgent);
                WH.HTTPClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + GoogleOAuthData.AccessToken);
                HttpResponseMessage result = WH.HTTPClient.GetAsync(endPointUri).Result;
                if (result.IsSuccessStatusCode)
                {
                    string json = result.Content.ReadAsStringAsync().Result;
                    eventColors = JsonConvert.DeserializeObject<WCGoogleCalendarJsonClass.Colors>(json);
                }
                else
                {
                    MessageBox.Show("Failed to retrieve your Google Calendar's color scheme. Reason: " + result.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventColors;
        }

        /// <summary>
        /// SaveOAuthData serializes this object as a whole into settings. The parameters region
        /// holds values supplied before authorization, and the token members are filled by
        /// authorization and refresh. CalendarId, CalendarName, CalendarTimeZone and
        /// DateTimeLastSync are stored here but not read by this class.
        /// </summary>
        public class GoogleCalendarOAuth2Data
        {
            #region parameters
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
            public string GoogleAccount { get; set; }
            #endregion

            public string AuthorizationCode { get; set; }
            public string CalendarId { get; set; }
            public string CalendarName { get; set; }
            public string CalendarTimeZone { get; set; }

            public string AccessToken { get; set; }
            public string RefreshToken { get; set; }
            /// <summary>
            /// ExpiresIn is the lifetime in seconds from the last token reply; DateTimeTokenExpiry
            /// is the local time derived from it and is the value checkTokenExpired compares.
            /// </summary>
            public int ExpiresIn { get; set; }
            public DateTime DateTimeTokenExpiry { get; set; }

            public DateTime DateTimeLastSync { get; set; }
        }

        /// <summary>
        /// Maps the snake_case fields of a token endpoint reply. RefreshToken stays null when the
        /// reply leaves it out, and TokenType is read but not used in this class.
        /// </summary>
        public class Token
        {
            [JsonProperty("access_token")]
            public string AccessToken { get; set; }

            [JsonProperty("token_type")]
            public string TokenType { get; set; }

            [JsonProperty("expires_in")]
            public int ExpiresIn { get; set; }

            [JsonProperty("refresh_token")]
            public string RefreshToken { get; set; }
        }

    }
}
