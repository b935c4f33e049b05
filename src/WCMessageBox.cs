/*
 * Shows a long text read-only and scrolling beside a warning icon, with an optional link and a
 * Close button, in a dialog whose width the caller gives. The constructor builds the controls and
 * then sets the client size, and Show lays the controls out again just before the dialog opens.
 * Set the public fields startPosition, SoundBeep and Uri before calling Show, because Show reads
 * them there.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// A message box of a given width for long texts (weather alerts): the text scrolls, an
    /// optional link opens Uri in the browser.
    /// </summary>
    public class WCMessageBox : Form
    {
        #region Definitions

        public enum Buttons
        {
            Close
        }

        public enum Icons
        {
            Warning
        }

        public FormStartPosition startPosition = FormStartPosition.CenterScreen;
        public bool SoundBeep = false;
        public string Uri = null;

        private PictureBox pbIcon;
        private TextBox tbText;
        private LinkLabel llUri;
        private Button btnClose;

        #endregion

        #region Constructor

        public WCMessageBox(int width)
        {
            InitializeComponent();
            // Changing ClientSize raises Resize, and the Resize handler set up in
            // InitializeComponent places the controls for the new size.
            this.ClientSize = new Size(WH.DPI(width), WH.DPI(360));
        }

        private void InitializeComponent()
        {
            this.pbIcon = new PictureBox();
            this.tbText = new TextBox();
            this.llUri = new LinkLabel();
            this.btnClose = new Button();
            this.SuspendLayout();
            //
            // pbIcon
            //
            this.pbIcon.Location = new Point(WH.DPI(12), WH.DPI(12));
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(WH.DPI(32), WH.DPI(32));
            this.pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            //
            // tbText
            //
            this.tbText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbText.BackColor = SystemColors.Window;
            this.tbText.Location = new Point(WH.DPI(56), WH.DPI(12));
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ReadOnly = true;
            this.tbText.ScrollBars = ScrollBars.Vertical;
            this.tbText.Size = new Size(WH.DPI(100), WH.DPI(100));
            //
            // llUri
            //
            this.llUri.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.llUri.AutoSize = true;
            this.llUri.Name = "llUri";
            this.llUri.Text = "More information";
            this.llUri.Visible = false;
            this.llUri.LinkClicked += (s, e) => WH.OpenURL(Uri);
            //
            // btnClose
            //
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(WH.DPI(88), WH.DPI(28));
            this.btnClose.Text = "Close";
            this.btnClose.Click += (s, e) => Close();
            //
            // WCMessageBox
            //
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.llUri);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WCMessageBox";
            this.ShowInTaskbar = true;
            this.TopMost = true;
            this.Resize += (s, e) => LayoutControls();
            this.ResumeLayout(false);
        }

        private void LayoutControls()
        {
            // The Close button is pinned to the bottom-right margin and the link is centred on the
            // button's height. The text box keeps its top at the same margin, so subtracting twice
            // that margin from the button's top leaves a gap of about one margin above the button.
            int bottom = this.ClientSize.Height - WH.DPI(12);
            this.btnClose.Location = new Point(this.ClientSize.Width - WH.DPI(12) - this.btnClose.Width, bottom - this.btnClose.Height);
            this.llUri.Location = new Point(WH.DPI(56), this.btnClose.Top + (this.btnClose.Height - this.llUri.Height) / 2);
            this.tbText.Size = new Size(this.ClientSize.Width - WH.DPI(68), this.btnClose.Top - WH.DPI(24));
        }

        #endregion

        #region Show

        /// <summary>
        /// Shows the text; the box stays open beside the program until closed, or holds the
        /// caller until closed with modal set.
        /// </summary>
        public void Show(string text, string caption, Buttons buttons, Icons icon, bool modal = false)
        {
            this.Text = caption;
            this.tbText.Text = text;
            this.pbIcon.Image = SystemIcons.Warning.ToBitmap();
            // The LinkClicked handler reads Uri only when the link is clicked, so Uri must be set
            // before Show for the link to appear.
            this.llUri.Visible = !String.IsNullOrEmpty(Uri);
            this.StartPosition = startPosition;
            // With the focus on Close, Enter presses that button; Escape closes the dialog through
            // CancelButton.
            this.ActiveControl = this.btnClose;
            LayoutControls();

            if (SoundBeep)
                SystemSounds.Exclamation.Play();

            // ShowDialog does not return until the box is closed, while Show returns at once.
            if (modal)
                ShowDialog();
            else
                Show();
        }

        #endregion
    }
}
