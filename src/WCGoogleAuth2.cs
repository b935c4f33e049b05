/*
 * A dialog that edits the shared Google OAuth data in WCGoogleEvents.GCalendar.GoogleOAuthData,
 * runs a browser sign-in and lets the user pick one of the account's calendars. The constructor
 * fills the boxes from that data. Load lists the calendars when an access token is already stored.
 * Sign In writes the trimmed boxes into the data before the loopback sign-in and lists the
 * calendars only if it succeeds. OK stores the picked calendar and asks for the events to be
 * loaded anew only when the calendar changed, then saves the data either way.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The Google Calendar setup: the client id and secret of the user's Google app and the
    /// account, the sign-in in the web browser, and the calendar that the schedule shows.
    /// </summary>
    public class WCGoogleAuth2 : Form
    {
        #region Private Member Variables

        private Label labClientId;
        private TextBox tbClientId;
        private Label labClientSecret;
        private TextBox tbClientSecret;
        private Label labGoogleAccount;
        private TextBox tbGoogleAccount;
        private Button btnSignIn;
        private Label labStatus;
        private Label labCalendar;
        private ComboBox cbCalendars;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region Constructor

        public WCGoogleAuth2()
        {
            InitializeComponent();

            WCGoogleCalendar.GoogleCalendarOAuth2Data data = WCGoogleEvents.GCalendar.GoogleOAuthData;
            this.tbClientId.Text = data.ClientId;
            this.tbClientSecret.Text = data.ClientSecret;
            this.tbGoogleAccount.Text = data.GoogleAccount;
            // This only tests that an access token is stored, not that a sign-in would still
            // succeed.
            this.labStatus.Text = String.IsNullOrEmpty(data.AccessToken) ? "Not signed in." : "Signed in.";
        }

        private void InitializeComponent()
        {
            this.labClientId = new Label();
            this.tbClientId = new TextBox();
            this.labClientSecret = new Label();
            this.tbClientSecret = new TextBox();
            this.labGoogleAccount = new Label();
            this.tbGoogleAccount = new TextBox();
            this.btnSignIn = new Button();
            this.labStatus = new Label();
            this.labCalendar = new Label();
            this.cbCalendars = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // labClientId
            //
            this.labClientId.AutoSize = true;
            this.labClientId.Location = new Point(WH.DPI(12), WH.DPI(15));
            this.labClientId.Name = "labClientId";
            this.labClientId.Text = "Client ID:";
            //
            // tbClientId
            //
            this.tbClientId.Location = new Point(WH.DPI(120), WH.DPI(12));
            this.tbClientId.Name = "tbClientId";
            this.tbClientId.Size = new Size(WH.DPI(300), WH.DPI(23));
            //
            // labClientSecret
            //
            this.labClientSecret.AutoSize = true;
            this.labClientSecret.Location = new Point(WH.DPI(12), WH.DPI(44));
            this.labClientSecret.Name = "labClientSecret";
            this.labClientSecret.Text = "Client Secret:";
            //
            // tbClientSecret
            //
            this.tbClientSecret.Location = new Point(WH.DPI(120), WH.DPI(41));
            this.tbClientSecret.Name = "tbClientSecret";
            this.tbClientSecret.Size = new Size(WH.DPI(300), WH.DPI(23));
            this.tbClientSecret.UseSystemPasswordChar = true;
            //
            // labGoogleAccount
            //
            this.labGoogleAccount.AutoSize = true;
            this.labGoogleAccount.Location = new Point(WH.DPI(12), WH.DPI(73));
            this.labGoogleAccount.Name = "labGoogleAccount";
            this.labGoogleAccount.Text = "Google Account:";
            //
            // tbGoogleAccount
            //
            this.tbGoogleAccount.Location = new Point(WH.DPI(120), WH.DPI(70));
            this.tbGoogleAccount.Name = "tbGoogleAccount";
            this.tbGoogleAccount.Size = new Size(WH.DPI(300), WH.DPI(23));
            //
            // btnSignIn
            //
            this.btnSignIn.Location = new Point(WH.DPI(120), WH.DPI(101));
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new Size(WH.DPI(100), WH.DPI(28));
            this.btnSignIn.Text = "Sign In";
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);
            //
            // labStatus
            //
            this.labStatus.AutoSize = true;
            this.labStatus.Location = new Point(WH.DPI(228), WH.DPI(107));
            this.labStatus.Name = "labStatus";
            //
            // labCalendar
            //
            this.labCalendar.AutoSize = true;
            this.labCalendar.Location = new Point(WH.DPI(12), WH.DPI(144));
            this.labCalendar.Name = "labCalendar";
            this.labCalendar.Text = "Calendar:";
            //
            // cbCalendars
            //
            this.cbCalendars.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCalendars.Location = new Point(WH.DPI(120), WH.DPI(141));
            this.cbCalendars.Name = "cbCalendars";
            this.cbCalendars.Size = new Size(WH.DPI(300), WH.DPI(23));
            //
            // btnOK
            //
            this.btnOK.Location = new Point(WH.DPI(240), WH.DPI(184));
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(WH.DPI(88), WH.DPI(28));
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(WH.DPI(332), WH.DPI(184));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(WH.DPI(88), WH.DPI(28));
            this.btnCancel.Text = "Cancel";
            //
            // WCGoogleAuth2
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(WH.DPI(432), WH.DPI(224));
            this.Controls.Add(this.labClientId);
            this.Controls.Add(this.tbClientId);
            this.Controls.Add(this.labClientSecret);
            this.Controls.Add(this.tbClientSecret);
            this.Controls.Add(this.labGoogleAccount);
            this.Controls.Add(this.tbGoogleAccount);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.labCalendar);
            this.Controls.Add(this.cbCalendars);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WCGoogleAuth2";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Google Calendar";
            this.Load += new EventHandler(this.WCGoogleAuth2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event Handlers

        private async void WCGoogleAuth2_Load(object sender, EventArgs e)
        {
            // Without a stored token the combo box stays empty until Sign In succeeds.
            if (!String.IsNullOrEmpty(WCGoogleEvents.GCalendar.GoogleOAuthData.AccessToken))
                await ListCalendars();
        }

        /// <summary>
        /// Signs in with the entered app and account in the web browser, then lists the account's
        /// calendars to pick from.
        /// </summary>
        private async void btnSignIn_Click(object sender, EventArgs e)
        {
            // Text made only of whitespace counts as empty; the account box may be left blank.
            if (String.IsNullOrWhiteSpace(tbClientId.Text) || String.IsNullOrWhiteSpace(tbClientSecret.Text))
            {
                MessageBox.Show("Please enter the Client ID and the Client Secret of your Google app.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            WCGoogleCalendar.GoogleCalendarOAuth2Data data = WCGoogleEvents.GCalendar.GoogleOAuthData;
            data.ClientId = tbClientId.Text.Trim();
            data.ClientSecret = tbClientSecret.Text.Trim();
            data.GoogleAccount = tbGoogleAccount.Text.Trim();

            // Disabling the button stops a second click from starting another sign-in while this
            // one waits on the browser.
            btnSignIn.Enabled = false;
            labStatus.Text = "Sign in with your browser...";
            bool signedIn = await WCGoogleEvents.GCalendar.GetAuthorizationCodeLoopbackAsync();
            labStatus.Text = signedIn ? "Signed in." : "Sign-in failed.";
            btnSignIn.Enabled = true;

            if (signedIn)
                await ListCalendars();
        }

        /// <summary>
        /// Stores the picked calendar, which the schedule then loads anew.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            WCGoogleCalendar.GoogleCalendarOAuth2Data data = WCGoogleEvents.GCalendar.GoogleOAuthData;
            // SelectedItem is null when no list was loaded, and the stored calendar is then kept.
            WCGoogleCalendarJsonClass.CalendarList.Calendar calendar = cbCalendars.SelectedItem as WCGoogleCalendarJsonClass.CalendarList.Calendar;

            // Picking the calendar that is already stored changes nothing, so no reload is forced.
            if (calendar != null && calendar.id != data.CalendarId)
            {
                data.CalendarId = calendar.id;
                data.CalendarName = calendar.summary;
                data.CalendarTimeZone = calendar.timeZone;
                // Clearing GCalendarItem and setting ForceRefreshEvents mark the schedule's events
                // to be loaded anew for the new calendar.
                WCGoogleEvents.GCalendarItem = null;
                WCGoogleEvents.ForceRefreshEvents = true;
            }
            // The data is saved whether or not the calendar changed.
            WCGoogleEvents.GCalendar.SaveOAuthData();

            this.DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Private Methods

        private async Task ListCalendars()
        {
            WCGoogleCalendarJsonClass.CalendarList list = await WCGoogleEvents.GCalendar.ListCalendarsAsync();
            // A failed or empty reply leaves the combo box as it was.
            if (list == null || list.items == null)
                return;

            cbCalendars.DataSource = list.items;
            cbCalendars.DisplayMember = "summary";
            // The stored calendar is reselected when it is still listed, otherwise the first one
            // is; an empty list selects null.
            cbCalendars.SelectedItem = list.items.FirstOrDefault(c => c.id == WCGoogleEvents.GCalendar.GoogleOAuthData.CalendarId) ?? list.items.FirstOrDefault();
        }

        #endregion
    }
}
