/*
 * Sets up Outlook 365 access: the client id, an interactive sign-in, and which calendars are shown
 * and in what colour. It edits the same calendar object that WCOutlookEvents loads events through.
 * When the dialog opens it lists calendars if a token already exists, and a successful sign-in
 * lists them too. The list pairs each calendar from Graph with its stored tick and colour, matched
 * by id. OK writes the whole list back, saves it, and forces the next event load to skip the cache
 * files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// The Outlook 365 setup from the Preferences' Schedule tab: the application (client) id,
    /// the sign-in, and the calendars whose events are shown, each with its colour.
    /// </summary>
    public class WCOutlookOAuth2 : Form
    {
        #region Private Member Variables

        /// <summary>
        /// This is the shared instance from WCOutlookEvents.GetCalendar, so changes saved here
        /// reach the event loader without any copying.
        /// </summary>
        private WCOutlookCalendar OCalendar;

        // Colours given to calendars not chosen before
        private static readonly Color[] CalendarColors = { Color.LightBlue, Color.LightGreen, Color.Orange, Color.Violet, Color.Gold, Color.Salmon };

        private Label labClientId;
        private TextBox tbClientId;
        private Button btnSignIn;
        private Label labAccount;
        private Label labCalendars;
        private ListView lvCalendars;
        private ColumnHeader chCalendar;
        private Button btnColor;
        private Button btnOK;
        private Button btnCancel;
        private ColorDialog cdCalendar;

        #endregion

        #region Constructor

        public WCOutlookOAuth2(WCPrefs owner)
        {
            InitializeComponent();
            this.Owner = owner;

            OCalendar = WCOutlookEvents.GetCalendar();
            // A stored client id of null shows as an empty box.
            tbClientId.Text = OCalendar.OutlookOAuth2Data.ClientId ?? "";
            ShowAccount();
        }

        private void InitializeComponent()
        {
            this.labClientId = new Label();
            this.tbClientId = new TextBox();
            this.btnSignIn = new Button();
            this.labAccount = new Label();
            this.labCalendars = new Label();
            this.lvCalendars = new ListView();
            this.chCalendar = new ColumnHeader();
            this.btnColor = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.cdCalendar = new ColorDialog();
            this.SuspendLayout();
            //
            // labClientId
            //
            this.labClientId.AutoSize = true;
            this.labClientId.Location = new Point(12, 15);
            this.labClientId.Name = "labClientId";
            this.labClientId.Text = "Application (client) ID:";
            //
            // tbClientId
            //
            this.tbClientId.Location = new Point(12, 36);
            this.tbClientId.Name = "tbClientId";
            this.tbClientId.Size = new Size(340, 23);
            this.tbClientId.TabIndex = 0;
            //
            // btnSignIn
            //
            this.btnSignIn.Location = new Point(362, 34);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new Size(110, 27);
            this.btnSignIn.TabIndex = 1;
            this.btnSignIn.Text = "Sign In";
            this.btnSignIn.UseVisualStyleBackColor = true;
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);
            //
            // labAccount
            //
            this.labAccount.AutoSize = true;
            this.labAccount.Location = new Point(12, 70);
            this.labAccount.Name = "labAccount";
            //
            // labCalendars
            //
            this.labCalendars.AutoSize = true;
            this.labCalendars.Location = new Point(12, 100);
            this.labCalendars.Name = "labCalendars";
            this.labCalendars.Text = "Calendars to show (tick them; Colour... sets the colour of the selected one):";
            //
            // lvCalendars
            //
            this.lvCalendars.CheckBoxes = true;
            this.lvCalendars.Columns.Add(this.chCalendar);
            this.lvCalendars.FullRowSelect = true;
            this.lvCalendars.HeaderStyle = ColumnHeaderStyle.None;
            this.lvCalendars.HideSelection = false;
            this.lvCalendars.Location = new Point(12, 122);
            this.lvCalendars.MultiSelect = false;
            this.lvCalendars.Name = "lvCalendars";
            this.lvCalendars.Size = new Size(460, 160);
            this.lvCalendars.TabIndex = 2;
            this.lvCalendars.View = View.Details;
            this.lvCalendars.DoubleClick += new EventHandler(this.btnColor_Click);
            //
            // chCalendar
            //
            this.chCalendar.Width = 430;
            //
            // btnColor
            //
            this.btnColor.Location = new Point(12, 292);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(100, 27);
            this.btnColor.TabIndex = 3;
            this.btnColor.Text = "Colour...";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            //
            // btnOK
            //
            this.btnOK.Location = new Point(292, 292);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 27);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(387, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // WCOutlookOAuth2
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(484, 331);
            this.Controls.Add(this.labClientId);
            this.Controls.Add(this.tbClientId);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.labAccount);
            this.Controls.Add(this.labCalendars);
            this.Controls.Add(this.lvCalendars);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WCOutlookOAuth2";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Outlook 365 Setup";
            this.Shown += new EventHandler(this.WCOutlookOAuth2_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event Handlers

        private async void WCOutlookOAuth2_Shown(object sender, EventArgs e)
        {
            // Listing calendars needs a token, so the list is left empty until the user signs in.
            if (!string.IsNullOrEmpty(OCalendar.OutlookOAuth2Data.AccessToken))
                await LoadCalendarsAsync();
        }

        private async void btnSignIn_Click(object sender, EventArgs e)
        {
            string clientId = tbClientId.Text.Trim();
            if (string.IsNullOrEmpty(clientId))
            {
                MessageBox.Show("Please enter the application (client) ID of your app registration for Microsoft Graph.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The button stays disabled during the await, so a second click cannot start another
            // sign-in.
            btnSignIn.Enabled = false;
            bool signedIn = await OCalendar.AcquireTokenInteractiveAsync(clientId);
            btnSignIn.Enabled = true;
            // The account label is refreshed whether the sign-in succeeded or failed.
            ShowAccount();

            if (signedIn)
                await LoadCalendarsAsync();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // Double-clicking the list also comes here, and it does nothing when no row is
            // selected.
            if (lvCalendars.SelectedItems.Count == 0)
                return;

            ListViewItem item = lvCalendars.SelectedItems[0];
            // The item's BackColor is the only place the chosen colour lives until OK copies it
            // into ExtraCalendarList.
            cdCalendar.Color = item.BackColor;
            if (cdCalendar.ShowDialog(this) == DialogResult.OK)
                item.BackColor = cdCalendar.Color;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every listed calendar is kept, shown or not, with its colour
            if (lvCalendars.Items.Count > 0)
            {
                WCOutlookCalendar.OutlookCalendarOAuth2Data data = OCalendar.OutlookOAuth2Data;
                // Each item's Tag holds the calendar id that LoadCalendarsAsync stored in it.
                data.ExtraCalendarList = lvCalendars.Items.Cast<ListViewItem>().Select(i => new WCOutlookCalendarJsonClass.Calendar()
                {
                    id = (string)i.Tag, name = i.Text, WCCalendarShow = i.Checked, WCCalendarColor = i.BackColor
                }).ToList();
                // This is null when no calendar is ticked.
                data.Calendar = data.ExtraCalendarList.FirstOrDefault(c => c.WCCalendarShow);
                OCalendar.SaveOAuthData();

                // The loaded events may be of calendars no longer listed
                WCOutlookEvents.OEventListList = null;
                // GetEventsAsync clears this flag after one call, so only the next load bypasses
                // the cache files.
                WCOutlookEvents.ForceRefreshEvents = true;
            }

            // The result is OK even when the list is empty and nothing was saved.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Private Methods

        private void ShowAccount()
        {
            labAccount.Text = string.IsNullOrEmpty(OCalendar.OutlookOAuth2Data.AccessToken) ? "Not signed in." :
                "Signed in as " + OCalendar.OutlookOAuth2Data.Username + ".";
        }

        private async Task LoadCalendarsAsync()
        {
            WCOutlookCalendarJsonClass.CalendarList calendars = await OCalendar.ListCalendarsAsync();
            // A failed or empty reply leaves the list as it was.
            if (calendars == null || calendars.value == null)
                return;

            // Stored choices are matched by id, so calendars that Graph no longer returns drop out
            // of the list the next time OK is pressed.
            List<WCOutlookCalendarJsonClass.Calendar> chosen = OCalendar.OutlookOAuth2Data.ExtraCalendarList ?? new List<WCOutlookCalendarJsonClass.Calendar>();

            lvCalendars.BeginUpdate();
            lvCalendars.Items.Clear();
            foreach (WCOutlookCalendarJsonClass.Calendar cal in calendars.value)
            {
                WCOutlookCalendarJsonClass.Calendar before = chosen.FirstOrDefault(c => c.id == cal.id);
                ListViewItem item = new ListViewItem(cal.name);
                item.Tag = cal.id;
                // With no choice made yet, the first calendar is shown
                item.Checked = before != null ? before.WCCalendarShow : (chosen.Count == 0 && lvCalendars.Items.Count == 0);
                // New calendars cycle through the six colours by their row position. For example,
                // a new calendar in the seventh row (index 6) gets 6 % 6 = 0, which is LightBlue.
                item.BackColor = before != null ? before.WCCalendarColor : CalendarColors[lvCalendars.Items.Count % CalendarColors.Length];
                lvCalendars.Items.Add(item);
            }
            lvCalendars.EndUpdate();
        }

        #endregion
    }
}
