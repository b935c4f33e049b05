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
}
