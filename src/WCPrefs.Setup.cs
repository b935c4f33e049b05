/*
 * Builds and prepares the preferences dialog from the designer's controls and the shared WCMain
 * settings and location database. The constructor fills the version, build and monitor labels,
 * creates one right-click menu item for each tab page, and recursively wires editable controls so
 * that any edit enables the Apply button. The Load handler then builds the location tree and the
 * selected-locations list, binds the holiday country list, renders the calendar LED images, calls
 * loadAllSettings and adjusts the weather-provider labels. Both location routines call
 * SetLocationIdx before each group of Get* calls, because those calls read whichever location the
 * database currently points at. Static helpers convert between slider positions and stored scale,
 * opacity and rounding values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using WorldClock.Properties;

namespace WorldClock
{
    public partial class WCPrefs : Form
    {
        #region Utility methods

        /// <summary>
        /// Walks a control tree and wires each matched editable control to ApplyButtonHandler.
        /// Controls of any type not matched by a branch are neither wired nor searched for
        /// children. Calling it twice on the same controls subscribes each handler twice, which
        /// only sets Enabled to true again.
        /// </summary>
        private void AddEvents(Control.ControlCollection ctrls)
        {
            // Add known control handlers. Key thing here is to handle controls recursively.
            foreach (Control ctrl in ctrls)
            {
                // Container types are tested before the leaf types, so their children are reached
                // through recursion and wired in turn.
                if (ctrl is TabControl)
                {
                    AddEvents(((TabControl)(ctrl)).Controls);
                }
                else if (ctrl is TabPage)
                {
                    AddEvents(((TabPage)(ctrl)).Controls);
                }
                else if (ctrl is GroupBox)
                {
                    AddEvents(((GroupBox)(ctrl)).Controls);
                }
                else if (ctrl is FCGroupBox)
                {
                    AddEvents(((FCGroupBox)(ctrl)).Controls);
                }
                else if (ctrl is Panel)
                {
                    AddEvents(((Panel)(ctrl)).Controls);
                }
                else if (ctrl is FCPanel)
                {
                    AddEvents(((FCPanel)(ctrl)).Controls);
                }
                else if (ctrl is TextBox)
                {
                    ((TextBox)ctrl).TextChanged += ApplyButtonHandler;
                }
                else if (ctrl is RichTextBox)
                {
                    ((RichTextBox)ctrl).TextChanged += ApplyButtonHandler;
                }
                else if (ctrl is ListBox)
                {
                    ((ListBox)ctrl).SelectedIndexChanged += ApplyButtonHandler;
                }
                else if (ctrl is CheckBox)
                {
                    ((CheckBox)ctrl).CheckedChanged += ApplyButtonHandler;
                }
                else if (ctrl is ComboBox)
                {
                    ((ComboBox)ctrl).SelectedIndexChanged += ApplyButtonHandler;
                }
                else if (ctrl is RadioButton)
                {
                    ((RadioButton)ctrl).CheckedChanged += ApplyButtonHandler;
                }
                else if (ctrl is NumericUpDown)
                {
                    ((NumericUpDown)ctrl).TextChanged += ApplyButtonHandler;
                }
                else if (ctrl is TrackBar)
                {
                    ((TrackBar)ctrl).ValueChanged += ApplyButtonHandler;
                }
            }
        }

        /// <summary>
        /// Shared by every control wired in AddEvents. It only ever sets Enabled to true and never
        /// disables the button.
        /// </summary>
        private void ApplyButtonHandler(Object obj, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Only a right click opens the menu, and it appears at the click point in tabControl's
        /// coordinates.
        /// </summary>
        private void tabControl_MouseClick(object sender, MouseEventArgs e)
        {
            // context menu is same as tab pages
            if (e.Button == MouseButtons.Right)
                cmsPrefs.Show(tabControl, e.Location);
        }

        /// <summary>
        /// Matches the clicked menu item's text against each tab page's text and selects the first
        /// match. If no page has that text, the selection is left unchanged.
        /// </summary>
        private void cmsPrefs_Click(object sender, EventArgs e)
        {
            // find tab and select it
            foreach (TabPage tab in tabControl.TabPages)
            {
                if (tab.Text == ((ToolStripMenuItem)sender).Text)
                {
                    tabControl.SelectedTab = tab;
                    break;
                }
            }
        }
        #endregion

        #region Setup and shutdown

        /// <summary>
        /// InitializeComponent must run first because every later step reads or changes
        /// designer-created controls.
        /// </summary>
        public WCPrefs()
        {
            InitializeComponent();

            // Move buttons into position centered
            panButtons.Left = (panBottom.Width - panButtons.Width) / 2;

            FileVersionInfo version = FileVersionInfo.GetVersionInfo(WCMain.ProgramFileLocation);
            this.labCopyright.Text = version.LegalCopyright;
            this.Text = version.ProductName + " Preferences";
            if (WCExtensionsClass.trialLock)
                this.Text += " (Trial)";
            // Concat joins the three parts with a dot only after the major part, so parts 3, 2 and
            // 15 give "Version 3.215".
            this.labVersion.Text = "Version " + String.Concat(version.FileMajorPart, ".", version.FileMinorPart, version.FileBuildPart);
            if (WCExtensionsClass.trialLock)
                this.labVersion.Text += " (Trial)";
            string bits = "(Build " + version.FileVersion + " - ";
            if (IntPtr.Size == 8)
            {
                bits += "x64)";
            }
            else
            {
                bits += "x86)";
            }

            this.labBuild.Text = bits;
            this.btnPositionPanels.Visible = false;    // needed to be visible at design time

            this.textBox1.Text = "Add locations by selecting them from the list on the left. " +
                "Select a location in the box on the right and then click \"Remove\" to delete it. " +
                "If the locations you have chosen overlap, you can use click-and-drag on your main window to reposition their panels.";

            Screen[] screens = Screen.AllScreens;
            // With several screens, item 0 is "Monitor under cursor" and item k is screens[k-1].
            // For two screens with the first primary, the items are "Monitor under cursor",
            // "Monitor 1 (Primary)" and "Monitor 2". With one screen, the enabled state of the
            // label and combo stays as the designer left it.
            if (screens.Count() > 1)
            {
                this.labStartupMonitor.Enabled = true;
                this.cbStartupMonitor.Enabled = true;
                this.cbStartupMonitor.Items.Add("Monitor under cursor");

                for (int screenIdx = 0; screenIdx < screens.Count(); screenIdx++)
                {
                    if (screens[screenIdx].Primary)
                    {
                        this.cbStartupMonitor.Items.Add(String.Format("Monitor {0} (Primary)", screenIdx + 1));
                    }
                    else
                    {
                        this.cbStartupMonitor.Items.Add(String.Format("Monitor {0}", screenIdx + 1));
                    }
                }
            }
            else
            {
                this.cbStartupMonitor.Items.Add("Primary monitor");
            }
            // Both branches add at least one item, so index 0 always exists here.
            this.cbStartupMonitor.SelectedIndex = 0;

            // This runs after SelectedIndex is set above, so filling the combo in the constructor
            // does not enable Apply. Any control value set before this line is not treated as an
            // edit.
            AddEvents(Controls);

            // Create menu based on tab pages
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                // Items are created in tab order, and only the page selected at this point gets a
                // check mark.
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = tabPage.Text;
                if (tabControl.SelectedTab == tabPage) menuItem.Checked = true; else menuItem.Checked = false;
                menuItem.Click += new EventHandler(cmsPrefs_Click);
                this.cmsPrefs.Items.Add(menuItem);
            }
            tabControl.MouseClick += new MouseEventHandler(tabControl_MouseClick);

            tbWeatherCitySearch.CueBanner(false, "Location search text...");
            tbGeoCodeAddress.CueBanner(false, "Enter address to be Geocoded...");
            tbLatitude.CueBanner(false, "Location your location's latitude...");
            tbLongitude.CueBanner(false, "Location your location's longitude...");

            // The Simple icon set is missing for AccuWeather because of an API change
            if (WCMain.wcSettings.WeatherAPI.ToString().StartsWith("AccuWeather"))
            {
                // The IndexOf guard stops a second "Simple" entry from being added. The StartsWith
                // test matches every enum name beginning with "AccuWeather".
                if (cbWeatherIconSet.Items.IndexOf("Simple") < 0)
                    cbWeatherIconSet.Items.Add("Simple");
            }

            // retired
            this.rbO2013.Visible = false;
            this.btnOCal2013.Visible = false;
            this.pbICalLinked.Visible = false;
            this.pbICalUnlinked.Visible = false;

            // The help button is hidden only when the stored key is exactly 32 characters long, so
            // an empty key shows it. WCPrefs_Load later overrides this for several providers.
            this.btnHelpWeatherAPI.Visible = !(WCMain.wcSettings.WeatherAPIKey.Length == 32);

            // For TomorrowIo the logo picture box replaces the provider link; every other provider
            // shows the link instead.
            if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TomorrowIo)
            {
                this.llWeatherProvider.Visible = false;
                this.pbTomorrow.Visible = true;
            }
            else
            {
                this.llWeatherProvider.Visible = true;
                this.pbTomorrow.Visible = false;
            }
        }

        /// <summary>
        /// Setting DataSource to null first forces the ListBox to rebind to the fresh list assigned
        /// below.
        /// </summary>
        private void updateSelectedLocationsList()
        {
            lbSelectedLocations.DataSource = null;
            List<SelectedItem> sis = new List<SelectedItem>();
            // Exactly four panel records are read, in panel order. A negative LocationWCID marks
            // an empty panel and is skipped, so a list index need not equal a panel index. For
            // example, WCIDs {12, -1, 7, -1} give two items, 12 and then 7.
            for (int panelIdx = 0; panelIdx < 4; panelIdx++)
            {
                int wcID = WCMain.wcSettings.LocationPanelRecs[panelIdx].LocationWCID;
                if (wcID >= 0)
                {
                    // Moves the database cursor to this WCID so that GetLocationNameFormatted
                    // returns this location's name.
                    WCMain.wcDatabase.SetLocationIdx(wcID);
                    SelectedItem si = new SelectedItem();
                    si.Name = WCMain.wcDatabase.GetLocationNameFormatted();
                    si.WCID = wcID;
                    sis.Add(si);
               }
            }
            lbSelectedLocations.DataSource = sis;
            lbSelectedLocations.DisplayMember = "Name";
            lbSelectedLocations.ValueMember = "WCID";
        }

        private void updateLocationList()
        {
            // The array is indexed by the region value, and region values 0 to 10 are used as
            // indices.
            this.rootNodes = new TreeNode[11];
            for (int i = 0; i < 11; i++)
                this.rootNodes[i] = new TreeNode();

            this.tvLocations.BeginUpdate();
            try
            {
                // tvLocations must already hold at least 11 top-level nodes. These replace the
                // placeholder nodes created above, so each root's Name can be used as a key into
                // tvLocations.Nodes.
                for (int i = 0; i < 11; i++)
                    this.rootNodes[i] = this.tvLocations.Nodes[i];

                // Add locations to tree view:
                {
                    // Each database index is turned into a WCID, and the cursor is moved there
                    // before the region, country, state and name are read.
                    for (int locIdx = 0; locIdx < WCMain.wcDatabase.LocationCount; locIdx++)
                    {
                        WCMain.wcDatabase.SetLocationIdx(WCMain.wcDatabase.GetLocationWCID(locIdx));
                        int region = WCMain.wcDatabase.GetLocationRegion();
                        // Official time zone entries are added flat under their root, with no
                        // country or state levels.
                        if (region == (int)WCDefines.UserRegion.Official_Timezones)
                        {
                            TreeNode newNode = new TreeNode();
                            if (newNode != null)
                            {
                                newNode.Name = WCMain.wcDatabase.GetLocationNameFormatted();
                                newNode.Text = WCMain.wcDatabase.GetLocationNameFormatted();
                                newNode.Tag = WCMain.wcDatabase.GetLocationWCID(locIdx);
                                this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Add(newNode);
                            }
                        }
                        else
                        {
                            TreeNode[] regionNodes;
                            // Find with false searches only the root's direct children, which is
                            // where country nodes are keyed by country code.
                            regionNodes = this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Find(WCMain.wcDatabase.GetLocationCountryCode(), false);
                            if (regionNodes.Length == 0)
                            {
                                // Country node doesn't exist yet--create it:
                                {
                                    TreeNode newNode = new TreeNode();
                                    if (newNode != null)
                                    {
                                        newNode.Name = WCMain.wcDatabase.GetLocationCountryCode();
                                        newNode.Text = WCMain.wcDatabase.GetLocationCountryName();
                                        this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Add(newNode);
                                        // Make sure we've got node:
                                        regionNodes = this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Find(WCMain.wcDatabase.GetLocationCountryCode(), false);
                                    }
                                }
                            }
                            TreeNode[] adminNodes = null;
                            // A state level is added only when the state code is not blank.
                            // Otherwise adminNodes stays null and the city goes straight under the
                            // country node.
                            if (!String.IsNullOrWhiteSpace(WCMain.wcDatabase.GetLocationStateCode()))
                            {
                                // Get admin node of current location:
                                adminNodes = this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Find(WCMain.wcDatabase.GetLocationCountryCode() + "." + WCMain.wcDatabase.GetLocationStateCode(), true);
                                if (adminNodes.Length == 0)
                                {
                                    // Admin node doesn't exist yet--create it:
                                    TreeNode newNode = new TreeNode();
                                    if (newNode != null)
                                    {
                                        newNode.Name = WCMain.wcDatabase.GetLocationCountryCode() + "." + WCMain.wcDatabase.GetLocationStateCode();
                                        newNode.Text = WCMain.wcDatabase.GetLocationState();
                                        regionNodes[0].Nodes.Add(newNode);
                                        // Retrieve the state node so we've got it:
                                        adminNodes = this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Find(WCMain.wcDatabase.GetLocationCountryCode() + "." + WCMain.wcDatabase.GetLocationStateCode(), true);
                                    }
                                }
                            }

                            // City keys join the country code, the state code and the name. With
                            // an empty state code, "FR" and "Paris" give "FR..Paris". A later
                            // location with the same key is not added, so the tree keeps only the
                            // first WCID for it.
                            TreeNode[] cityNodes = this.tvLocations.Nodes[this.rootNodes[region].Name].Nodes.Find(WCMain.wcDatabase.GetLocationCountryCode() + "." + WCMain.wcDatabase.GetLocationStateCode() + "." + WCMain.wcDatabase.GetLocationNameFormatted(), true);
                            if (cityNodes.Length == 0)
                            {
                                // City node doesn't exist yet--create it:
                                {
                                    TreeNode newNode = new TreeNode();
                                    if (newNode != null)
                                    {
                                        newNode.Name = WCMain.wcDatabase.GetLocationCountryCode() + "." + WCMain.wcDatabase.GetLocationStateCode() + "." + WCMain.wcDatabase.GetLocationNameFormatted();
                                        newNode.Text = WCMain.wcDatabase.GetLocationNameFormatted();
                                        newNode.Tag = WCMain.wcDatabase.GetLocationWCID(locIdx);
                                        if (adminNodes == null)
                                        {
                                            regionNodes[0].Nodes.Add(newNode);
                                        }
                                        else
                                        {
                                            adminNodes[0].Nodes.Add(newNode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Sorting happens once after every insert, inside the same BeginUpdate block, so
                // the tree redraws only once.
                this.tvLocations.TreeViewNodeSorter = new NodeSorter();
                this.tvLocations.Sort();
            }
            finally
            {
                // Placing EndUpdate in finally restores drawing even if building the tree throws.
                this.tvLocations.EndUpdate();
            }

            // The selected list is rebuilt after the tree, and this moves the database cursor
            // again.
            updateSelectedLocationsList();
        }

        /// <summary>
        /// Sizes a ComboBox dropdown width based on the largest text width.
        /// </summary>
        /// <param name="parent">the parent control containing the comboboxes.</param>
        /// <remarks>To execute, place the call <code>AutoSizeComboBoxDropDownWidth(this);</code> in the constructor
        /// after the InitializeComponents function</remarks>
        private void AutoSizeComboBoxDropDownWidth(Control parent)
        {
            // The type check is exact, so a control derived from ComboBox does not match and is
            // searched recursively instead, as are empty combos.
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.GetType() == typeof(ComboBox) && ((ComboBox)(ctrl)).Items.Count > 0)
                {
                    ComboBox cb = (ComboBox)(ctrl);
                    // Scrollbar width is added only when the items outnumber MaxDropDownItems,
                    // because only then does the dropdown show a scrollbar.
                    int vertScrollBarWidth = (cb.Items.Count > cb.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0);
                    int newWidth = 0, maxWidth = 0;
                    foreach (object comboItem in cb.Items)
                    {
                        Size s = TextRenderer.MeasureText(cb.GetItemText(comboItem), cb.Font);
                        newWidth = s.Width + vertScrollBarWidth;
                        if (newWidth > maxWidth)
                        {
                            maxWidth = newWidth;
                        }
                    }
                    // The widest measured item wins. For example, text widths of 80 and 120 with a
                    // 17-pixel scrollbar give 137.
                    cb.DropDownWidth = maxWidth;
                }
                else
                {
                    AutoSizeComboBoxDropDownWidth(ctrl);
                }
            }
        }

        private void WCPrefs_Load(object sender, EventArgs e)
        {
            this.labSSNote.Visible = false;

            // Removing the page does not remove its context-menu item built in the constructor.
            // Choosing that item matches no tab and changes nothing.
            if (WCMain.wcTaskbar == null)
                tabControl.TabPages.Remove(tabTaskbar);

            this.saveAcceptButton = (Button)this.AcceptButton;

            updateLocationList();

            // Wrapping CountryNames in a BindingSource lets the combo bind to its entries, showing
            // each entry's Value and returning its Key.
            cbHolidayCountries.DataSource = new BindingSource(Nager.Date.DateSystem.CountryNames, null);
            cbHolidayCountries.DisplayMember = "Value";
            cbHolidayCountries.ValueMember = "Key";

            // A single bitmap sized to pbGCalLinked is drawn twice. Clones are taken after each
            // drawing, so the "linked" boxes keep the On image and the "unlinked" boxes get the
            // Off drawing.
            int width = pbGCalLinked.Width;
            int height = pbGCalLinked.Height;
            using (Bitmap imgOn = new Bitmap(width, height))
            {
                using (Graphics gOn = Graphics.FromImage(imgOn))
                {
                    gOn.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    gOn.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gOn.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    gOn.DrawImage(Properties.Resources.LEDOn_256, new Rectangle(0, 0, width, height));
                }
                // Each picture box needs its own clone because imgOn is redrawn next and disposed
                // when the using block ends.
                pbGCalLinked.Image = (Image)imgOn.Clone();
                pbOCalLinked.Image = (Image)imgOn.Clone();
                using (Graphics gOn = Graphics.FromImage(imgOn))
                {
                    gOn.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    gOn.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gOn.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    gOn.DrawImage(Properties.Resources.LEDOff_256, new Rectangle(0, 0, width, height));
                }
                pbGCalUnlinked.Image = (Image)imgOn.Clone();
                pbOCalUnlinked.Image = (Image)imgOn.Clone();
            }

            // The unlinked indicators are placed exactly over the linked ones, and the dialog
            // starts in the unlinked state.
            this.pbGCalUnlinked.Left = this.pbGCalLinked.Left;
            this.pbGCalUnlinked.Top = this.pbGCalLinked.Top;
            this.pbGCalUnlinked.Visible = true;
            this.pbGCalLinked.Visible = false;
            this.pbOCalUnlinked.Left = this.pbOCalLinked.Left;
            this.pbOCalUnlinked.Top = this.pbOCalLinked.Top;
            this.pbOCalUnlinked.Visible = true;
            this.pbOCalLinked.Visible = false;

            // Runs after the location tree and the holiday country list are filled.
            loadAllSettings();

            clockSettingsChanged = true;

            // These branches override the help-button visibility set in the constructor.
            // AccuWeather, OpenWeatherMap and Weatherbit always show the help button and key box,
            // whatever the key length. The TomorrowIo branch changes only texts, and a provider
            // not listed keeps its designer texts.
            if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeather)
            {
                this.btnHelpWeatherAPI.Visible = true;
                this.gbWeatherAPI.Visible = true;
                gbWeatherAPI.Text = "AccuWeather API Key";
                this.llWeatherProvider.Text = "Weather data provided by AccuWeather";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherF)
            {
                this.btnHelpWeatherAPI.Visible = false;
                this.gbWeatherAPI.Visible = false;
                this.llWeatherProvider.Text = "Weather data provided by AccuWeather";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherS)
            {
                this.btnHelpWeatherAPI.Visible = false;
                this.gbWeatherAPI.Visible = false;
                this.llWeatherProvider.Text = "Weather data provided by AccuWeather";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.OpenWeatherMap)
            {
                this.btnHelpWeatherAPI.Visible = true;
                this.gbWeatherAPI.Visible = true;
                this.gbWeatherAPI.Text = "OpenWeatherMap API Key";
                this.llWeatherProvider.Text = "Weather data provided by OpenWeatherMap";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.Weatherbit)
            {
                this.btnHelpWeatherAPI.Visible = true;
                this.gbWeatherAPI.Visible = true;
                this.gbWeatherAPI.Text = "Weatherbit API Key";
                this.llWeatherProvider.Text = "Weather data provided by Weatherbit";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherChannel)
            {
                this.btnHelpWeatherAPI.Visible = false;
                this.gbWeatherAPI.Visible = false;
                this.llWeatherProvider.Text = "Weather data provided by The Weather Channel";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherCompany)
            {
                this.btnHelpWeatherAPI.Visible = false;
                this.gbWeatherAPI.Visible = false;
                this.llWeatherProvider.Text = "Weather data provided by The Weather Company";
            }
            else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TomorrowIo)
            {
                gbWeatherAPI.Text = "Tomorrow.io API Key";
                this.llWeatherProvider.Text = "Weather data provided by Tomorrow.io";
            }

            // Runs after every combo has been filled, so the widths reflect the final items. It
            // starts at the form, so nested combos are included.
            AutoSizeComboBoxDropDownWidth(this);

            // "HH:mm" shows 14:05 as "14:05", while "hh:mm tt" shows it as "02:05 PM".
            if (WCMain.wcSettings.Use24HourTime)
            {
                this.dtpQuietStart.CustomFormat = "HH:mm";
                this.dtpQuietEnd.CustomFormat = "HH:mm";
            }
            else
            {
                this.dtpQuietStart.CustomFormat = "hh:mm tt";
                this.dtpQuietEnd.CustomFormat = "hh:mm tt";
            }
        }
        #endregion

        #region Utility

        /// <summary>
        /// Maps a scale to a slider position as 100 times its logarithm in base power, the inverse
        /// of positionToScale. A scale of 1 gives 0, a scale equal to power gives 100, and 1/power
        /// gives -100.
        /// </summary>
        static int scaleToPosition(double scale)
        {
            return Convert.ToInt32((Math.Log(scale, power) * 100.0));
        }

        /// <summary>
        /// Reverses scaleToPosition: position 100 gives power, 0 gives 1, and -100 gives 1/power.
        /// </summary>
        static double positionToScale(double position)
        {
            return Math.Pow(power, position / 100.0);
        }

        /// <summary>
        /// Maps a 0 to 255 value to a 0 to 100 percent, since 20/51 equals 100/255. For example,
        /// 255 gives 100 and 128 gives 50.196, which rounds to 50.
        /// </summary>
        static int valueToPercentOpacity(int value)
        {
            return (int)(Math.Round((double)value * 20.0/51.0));
        }

        /// <summary>
        /// Inverse of valueToPercentOpacity. 100 gives 255, and 50 gives 127.5, which Math.Round's
        /// default to-even rule turns into 128.
        /// </summary>
        static int percentToValueOpacity(int value)
        {
            return (int)(Math.Round((double)value * 51.0/20.0));
        }

        /// <summary>
        /// Maps values 1 to 21 onto 0 to 100 percent in steps of 5, so 1 gives 0, 12 gives 55 and
        /// 21 gives 100.
        /// </summary>
        static int valueToPercentRound(int value)
        {
            return (int)(Math.Round(((double)value - 1.0) * 100.0/20.0));
        }

        /// <summary>
        /// Inverse of valueToPercentRound. Percent 57 gives 12.4, which rounds to 12, and 12 maps
        /// back to 55, so off-step percents snap to the nearest step.
        /// </summary>
        static int percentToValueRound(int value)
        {
            return (int)(Math.Round(0.2 * (double)value + 1.0));
        }
        #endregion
    }
}
