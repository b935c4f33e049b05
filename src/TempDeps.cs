// TEMP placeholders for types other helpers' branches bring; the lead drops this file at merge.
using System;
using System.Windows.Forms;

namespace WorldClock
{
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
