/*
 * Edits the longitude and latitude offsets of the four location panel slots in a dialog and saves
 * them. The constructor copies each slot's offsets into a working array and lists only the slots
 * that hold a location. Selecting an entry loads its pair into the two spinners, and spinner
 * changes write the pair back. OK copies the array into the shared settings, saves the map section
 * and repaints the main window, while Cancel leaves the settings as they were.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// Moves the chosen locations' panels: the offset of each panel from its place on the map, in
    /// degrees of longitude and latitude, as dragging it on the main window does.
    /// </summary>
    public class WCRelocatePanels : Form
    {
        private ListBox lbPanels;
        private Label labOffsetLon;
        private Label labOffsetLat;
        private NumericUpDown nudOffsetLon;
        private NumericUpDown nudOffsetLat;
        private Button btnReset;
        private Button btnOk;
        private Button btnCancel;

        // Panel index of each list entry, and the offsets being edited
        private List<int> panelIdx = new List<int>();
        /// <summary>
        /// Row is the panel slot 0..3, column 0 longitude, column 1 latitude; panelIdx maps a list
        /// entry to its row, e.g. slots 0 and 2 in use give entries 0→0 and 1→2.
        /// </summary>
        private double[,] offsets = new double[4, 2];

        public WCRelocatePanels(WCPrefs owner)
        {
            InitializeComponent();
            this.Owner = owner;

            for (int i = 0; i < 4; i++)
            {
                WCSettings.LocationPanelRec rec = WCMain.wcSettings.LocationPanelRecs[i];
                offsets[i, 0] = rec.OffsetLon;
                offsets[i, 1] = rec.OffsetLat;

                if (rec.LocationWCID >= 0)
                {
                    // GetLocationNameFormatted takes no id, so it is called right after
                    // SetLocationIdx picks the record.
                    WCMain.wcDatabase.SetLocationIdx(rec.LocationWCID);
                    lbPanels.Items.Add(WCMain.wcDatabase.GetLocationNameFormatted());
                    panelIdx.Add(i);
                }
            }

            // Setting the selection fires SelectedIndexChanged, which fills the spinners with the
            // first entry's offsets.
            if (lbPanels.Items.Count > 0)
                lbPanels.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.lbPanels = new System.Windows.Forms.ListBox();
            this.labOffsetLon = new System.Windows.Forms.Label();
            this.labOffsetLat = new System.Windows.Forms.Label();
            this.nudOffsetLon = new System.Windows.Forms.NumericUpDown();
            this.nudOffsetLat = new System.Windows.Forms.NumericUpDown();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetLon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetLat)).BeginInit();
            this.SuspendLayout();
            // 
            // lbPanels
            // 
            this.lbPanels.Location = new System.Drawing.Point(12, 12);
            this.lbPanels.Name = "lbPanels";
            this.lbPanels.Size = new System.Drawing.Size(220, 108);
            this.lbPanels.TabIndex = 0;
            this.lbPanels.SelectedIndexChanged += new System.EventHandler(this.lbPanels_SelectedIndexChanged);
            // 
            // labOffsetLon
            // 
            this.labOffsetLon.AutoSize = true;
            this.labOffsetLon.Location = new System.Drawing.Point(245, 14);
            this.labOffsetLon.Name = "labOffsetLon";
            this.labOffsetLon.Text = "Longitude offset:";
            // 
            // nudOffsetLon
            // 
            this.nudOffsetLon.DecimalPlaces = 1;
            this.nudOffsetLon.Location = new System.Drawing.Point(248, 34);
            this.nudOffsetLon.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.nudOffsetLon.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.nudOffsetLon.Name = "nudOffsetLon";
            this.nudOffsetLon.Size = new System.Drawing.Size(100, 20);
            this.nudOffsetLon.TabIndex = 1;
            this.nudOffsetLon.ValueChanged += new System.EventHandler(this.nudOffset_ValueChanged);
            // 
            // labOffsetLat
            // 
            this.labOffsetLat.AutoSize = true;
            this.labOffsetLat.Location = new System.Drawing.Point(245, 64);
            this.labOffsetLat.Name = "labOffsetLat";
            this.labOffsetLat.Text = "Latitude offset:";
            // 
            // nudOffsetLat
            // 
            this.nudOffsetLat.DecimalPlaces = 1;
            this.nudOffsetLat.Location = new System.Drawing.Point(248, 84);
            this.nudOffsetLat.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.nudOffsetLat.Minimum = new decimal(new int[] { 90, 0, 0, -2147483648 });
            this.nudOffsetLat.Name = "nudOffsetLat";
            this.nudOffsetLat.Size = new System.Drawing.Size(100, 20);
            this.nudOffsetLat.TabIndex = 2;
            this.nudOffsetLat.ValueChanged += new System.EventHandler(this.nudOffset_ValueChanged);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(12, 132);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 28);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "Reset All";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(192, 132);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(273, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // WCRelocatePanels
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 172);
            this.Controls.Add(this.lbPanels);
            this.Controls.Add(this.labOffsetLon);
            this.Controls.Add(this.nudOffsetLon);
            this.Controls.Add(this.labOffsetLat);
            this.Controls.Add(this.nudOffsetLat);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WCRelocatePanels";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Position Location Panels";
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetLon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffsetLat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void lbPanels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Read both first: each Value set below writes the pair back.
            int i = panelIdx[lbPanels.SelectedIndex];
            // NumericUpDown throws when Value is outside Minimum..Maximum, so stored offsets are
            // clamped to ±180 and ±90 first.
            decimal lon = (decimal)Math.Max(-180, Math.Min(180, offsets[i, 0]));
            decimal lat = (decimal)Math.Max(-90, Math.Min(90, offsets[i, 1]));
            nudOffsetLon.Value = lon;
            nudOffsetLat.Value = lat;
        }

        private void nudOffset_ValueChanged(object sender, EventArgs e)
        {
            if (lbPanels.SelectedIndex < 0)
                return;

            int i = panelIdx[lbPanels.SelectedIndex];
            offsets[i, 0] = (double)nudOffsetLon.Value;
            offsets[i, 1] = (double)nudOffsetLat.Value;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // The new array is all zeros; the Value sets show them, and any ValueChanged they fire
            // writes the same zeros back.
            offsets = new double[4, 2];
            nudOffsetLon.Value = 0;
            nudOffsetLat.Value = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // All four slots are written, including free ones, whose offsets come from the
            // settings or from Reset All.
            for (int i = 0; i < 4; i++)
            {
                WCMain.wcSettings.LocationPanelRecs[i].OffsetLon = offsets[i, 0];
                WCMain.wcSettings.LocationPanelRecs[i].OffsetLat = offsets[i, 1];
            }

            WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPM);

            if (WCMain.wcMain != null)
                WCMain.wcMain.Invalidate();
        }
    }
}
