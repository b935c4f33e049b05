// TEMP placeholders for types other helpers' branches bring; the lead drops this file at merge.
using System;
using System.Windows.Forms;

namespace WorldClock
{
    // branch google
    public static class WCGoogleEvents
    {
        public class Calendar { public OAuthData GoogleOAuthData = new OAuthData(); }
        public class OAuthData { public string AccessToken = ""; }
        public static Calendar GCalendar = new Calendar();
    }

    public class WCGoogleAuth2 : Form
    {
    }

    // branch taskbar
    public class WCTaskbar
    {
        public bool HookEnabled;
        public void LoadTaskbarHook() { }
        public void UnloadTaskbarHook() { }
        public void SendRefresh() { }
    }

    public partial class WCMain
    {
        public static WCTaskbar wcTaskbar;
    }

    // branch outlook
    public class WCOutlookOAuth2 : Form
    {
        public WCOutlookOAuth2(WCPrefs owner) { }
    }

    // branch prefsnet
    public class GeoCodeItem
    {
        public string FormattedAddress { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }

    public class GeocodeMapbox
    {
        public class Geometry { public double[] coordinates; }
        public class Feature { public string place_name; public Geometry geometry; }
        public Feature[] features;
    }
}

namespace WorldClock
{
    // branch prefsnet: the internet handlers
    public partial class WCPrefs
    {
        private void btnDBUpdate_Click(object sender, EventArgs e) { }
        private void btnTZUpdate_Click(object sender, EventArgs e) { }
        private void btnEmail_Click(object sender, EventArgs e) { }
        private void labWebsite_Click(object sender, EventArgs e) { }
        private void labRegister_Click(object sender, EventArgs e) { }
        private void panBottom_MouseDoubleClick(object sender, MouseEventArgs e) { }
        private void cbWProv_SelectedIndexChanged(object sender, EventArgs e) { }
        private void btnRefreshWeatherProvider_Click(object sender, EventArgs e) { }
        private void cbSMTPSignIn_CheckedChanged(object sender, EventArgs e) { }
        private void btnHelpSMTPAuth_Click(object sender, EventArgs e) { }
        private void btnHelpWeatherAPI_Click(object sender, EventArgs e) { }
        private void pbTomorrow_Click(object sender, EventArgs e) { }
    }
}
