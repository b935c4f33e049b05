using System;
using System.Linq;
using System.Windows.Forms;

namespace WorldClock
{
    public partial class WCPrefs : Form
    {
        #region Form Buttons

        private void WCPrefs_Shown(object sender, EventArgs e)
        {
            // The temporary mute lives only as long as the program runs.
            cbPlayHourlySounds.Checked = WCMain.PlayHourlySounds;

            formShown = true;

            // Loading the settings raised the change events; nothing has been edited yet.
            btnApply.Enabled = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            applySettings();
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            applySettings();
            btnApply.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves every tab and lets the main window show the new settings at once.
        /// </summary>
        private void applySettings()
        {
            WCSettings.WCWeatherAPI weatherAPI = WCMain.wcSettings.WeatherAPI;
            int weatherUnits = WCMain.wcSettings.WeatherUnits;

            saveAllSettings();
            WH.ApplyProxySettings();
            WCMain.PlayHourlySounds = cbPlayHourlySounds.Checked;

            if (WCMain.wcMain != null)
                WCMain.wcMain.ApplyPreferences(WCMain.wcSettings.WeatherAPI != weatherAPI);

            // Weather fetched while the dialog was open came in the old units, so new units take a fresh download.
            if (WCMain.wcSettings.WeatherUnits != weatherUnits)
                WCMain.wcWeatherHandler.FlushWeatherCache = true;
        }

        #endregion

        #region General Tab

        private void rbStartupCustom_CheckedChanged(object sender, EventArgs e)
        {
            // A custom start takes the window's last place, and with it its monitor.
            labStartupMonitor.Enabled = !rbStartupCustom.Checked && Screen.AllScreens.Count() > 1;
            cbStartupMonitor.Enabled = labStartupMonitor.Enabled;
        }

        private void cbPlayHourlySounds_CheckedChanged(object sender, EventArgs e)
        {
            gbPlayHourlySounds.Enabled = cbPlayHourlySounds.Checked;
        }

        private void cbQuietTime_CheckedChanged(object sender, EventArgs e)
        {
            gbQuietTime.Enabled = cbQuietTime.Checked;
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enter runs the search of the tab that has one, and OK elsewhere.
            if (tabControl.SelectedTab == tabWeather1)
                this.AcceptButton = btnWeatherCitySearch;
            else if (tabControl.SelectedTab == tabNetLoc)
                this.AcceptButton = btnGeocode;
            else
                this.AcceptButton = saveAcceptButton;

            foreach (ToolStripMenuItem menuItem in cmsPrefs.Items)
                menuItem.Checked = (tabControl.SelectedTab != null && menuItem.Text == tabControl.SelectedTab.Text);
        }

        #endregion

        #region Sliders

        /// <summary>
        /// Each slider's Tag names its value label. Scale sliders (-100..100) show how much larger
        /// or smaller the panel is drawn, the others their percent.
        /// </summary>
        private void trackbar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = (TrackBar)sender;
            Control[] labs = Controls.Find((string)tb.Tag, true);

            if (labs.Length == 0)
                return;

            if (tb.Minimum < 0)
                labs[0].Text = Math.Round((positionToScale(tb.Value) - 1.0) * 100.0).ToString("+0;-0;0") + "%";
            else
                labs[0].Text = tb.Value.ToString() + "%";
        }

        /// <summary>
        /// Up and Down move a slider the way its value reads: Up raises it.
        /// </summary>
        private void trackbar_KeyDown(object sender, KeyEventArgs e)
        {
            TrackBar tb = (TrackBar)sender;

            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                int step = (e.KeyCode == Keys.Up) ? tb.SmallChange : -tb.SmallChange;
                tb.Value = Math.Max(tb.Minimum, Math.Min(tb.Maximum, tb.Value + step));
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// A value label's Tag names its slider: clicking the value takes the keyboard to it.
        /// </summary>
        private void label_Click(object sender, EventArgs e)
        {
            Control[] tbs = Controls.Find((string)((Control)sender).Tag, true);

            if (tbs.Length > 0)
                tbs[0].Focus();
        }

        /// <summary>
        /// A size reset button's Tag names its scale slider, which goes back to scale 1.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Control[] tbs = Controls.Find((string)((Control)sender).Tag, true);

            if (tbs.Length > 0)
                ((TrackBar)tbs[0]).Value = scaleToPosition(1.0);
        }

        #endregion

        #region Clock Panel

        private void btnClockPanelFormatHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("The date under the clock is written with these codes:" + Environment.NewLine + Environment.NewLine +
                "d, dd\tday of the month (1, 01)" + Environment.NewLine +
                "dnn\tday of the month with its ending (1st, 22nd)" + Environment.NewLine +
                "ddd, dddd\tday of the week (Mon, Monday)" + Environment.NewLine +
                "M, MM\tmonth (1, 01)" + Environment.NewLine +
                "MMM, MMMM\tmonth name (Jan, January)" + Environment.NewLine +
                "yy, yyyy\tyear (24, 2024)" + Environment.NewLine + Environment.NewLine +
                "Any other text is shown as it is; put it between single quotes ('...') if it contains these letters.",
                "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tbClockPanelDateFormat_Leave(object sender, EventArgs e)
        {
            try
            {
                DateTime.Now.ToString(tbClockPanelDateFormat.Text, true);
            }
            catch (FormatException)
            {
                MessageBox.Show("The date format \"" + tbClockPanelDateFormat.Text + "\" is not valid; the saved format is put back.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbClockPanelDateFormat.Text = WCMain.wcSettings.ClockDateFormat;
            }
        }

        private void cbShowAlarmIcon_CheckedChanged(object sender, EventArgs e)
        {
            clockSettingsChanged = true;
        }

        #endregion

        #region Schedule Tab

        private void rbCalendar_CheckedChanged(object sender, EventArgs e)
        {
            // Only the chosen provider's setup can be run.
            btnGCalAuthorize.Enabled = rbGCalendar.Checked;
            btnOCalAuthorize.Enabled = rbO365.Checked;
        }

        /// <summary>
        /// A double-click on the Outlook "linked" light signs out of Outlook 365.
        /// </summary>
        private void pbOCalLinked_DoubleClick(object sender, EventArgs e)
        {
            if (WCOutlookEvents.OCalendar == null)
                return;

            if (MessageBox.Show("Do you want to unlink WorldClock from your Outlook 365 calendar?", "WorldClock.Net", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // This also turns the schedule panel off and saves it.
            WCOutlookEvents.OCalendar.ResetOAuthData();

            pbOCalLinked.Visible = false;
            pbOCalUnlinked.Visible = true;

            if (rbO365.Checked)
                cbShowSchedule.Checked = false;
        }

        #endregion

        #region Taskbar Tab

        private void cbClockBGColor2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The second colour is used only by a gradient background.
            panTaskbarBackColor2.Enabled = cbTaskbarUseBGColor.Checked && cbTaskbarGradDir.SelectedIndex > 0;
        }

        #endregion
    }
}
