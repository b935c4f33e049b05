/*
 * A fixed-size dialog of read-only help on the taskbar clock's format codes; Enter, Escape or the
 * Close button all close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// Help for the taskbar clock's formats: the date and time codes and the weather words.
    /// </summary>
    public class WCTBFormat : Form
    {
        private TextBox tbHelp;
        private Button btnClose;

        public WCTBFormat()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tbHelp = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbHelp
            // 
            this.tbHelp.BackColor = System.Drawing.SystemColors.Window;
            this.tbHelp.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.tbHelp.Location = new System.Drawing.Point(12, 12);
            this.tbHelp.Multiline = true;
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.ReadOnly = true;
            this.tbHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbHelp.Size = new System.Drawing.Size(440, 380);
            this.tbHelp.TabIndex = 1;
            this.tbHelp.Text = "Date and time codes:\r\n" +
                "  h, hh     hour (hh with leading zero)\r\n" +
                "  _h        hour, padded with a blank\r\n" +
                "  n, nn     minute\r\n" +
                "  s, ss     second\r\n" +
                "  tt        AM or PM\r\n" +
                "  d, dd     day of the month\r\n" +
                "  ddd, dddd day of the week (Mon, Monday)\r\n" +
                "  m, mm     month\r\n" +
                "  mmm, mmmm month name (Jan, January)\r\n" +
                "  yy, yyyy  year\r\n" +
                "  DATE      short date\r\n" +
                "  LDATE     long date\r\n" +
                "  \\n        new line\r\n\r\n" +
                "Weather words (from the weather panel's location):\r\n" +
                "  TEMP      temperature\r\n" +
                "  COND      conditions\r\n" +
                "  WIND      wind\r\n" +
                "  CITY      city name\r\n\r\n" +
                "Put other text between double quotes (\"...\") when it contains these letters.";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(377, 402);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // WCTBFormat
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(464, 442);
            this.Controls.Add(this.tbHelp);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WCTBFormat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Taskbar Clock Formats";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
