using System.Windows.Forms;

namespace WorldClock
{
    public partial class WCPrefs : Form { }
}
