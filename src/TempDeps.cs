// TEMP placeholders for types other helpers' branches bring; the lead drops this file at merge.
using System;
using System.Windows.Forms;

namespace WorldClock
{
    // branch outlook
    public class WCOutlookOAuth2 : Form
    {
        public WCOutlookOAuth2(WCPrefs owner) { }
    }
}
