/*
 * Builds two pages of the preferences dialog: a location picker page and a taskbar clock settings
 * page. It then lifts suspended layout and ends the initialization phase for containers and
 * controls across the form's other tabs as well. The method only sets properties, nests controls
 * into containers and subscribes event handlers; it reads and writes no settings, so defaults such
 * as the format strings or the 5-second tooltip time are just the controls' starting contents.
 * Localized text and the form icon come from a resource manager tied to the WCPrefs type. The
 * handlers wired here run only after this method returns and the form is running, with Load first
 * and Shown later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using NodaTime;

namespace WorldClock
{
    public partial class WCPrefs : System.Windows.Forms.Form
    {
        private void InitializeWorldMap3TaskbarTabs()
    { 
        // ComponentResourceManager looks up entries by name in the resources bound to the WCPrefs
        // type, using the current UI culture when localized resources exist. Below it supplies
        // textBox1.Text and the form's "$this.Icon" entry, so renaming either key in the resources
        // breaks those lookups.
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WCPrefs));
        // Add order matters for docking: WinForms docks children starting from the last one added.
        // So fcPanel1 (Top) takes its strip first and tvLocations (Left) then fills the left side
        // of what remains. With Padding 3 and a 57-pixel banner, the tree starts at y = 3 + 57 =
        // 60 and gets 400 - 3 - 57 - 3 = 337 pixels of height, matching the Location and Size set
        // on it below.
        this.tabWorldMap3.Controls.Add(this.tvLocations);
        this.tabWorldMap3.Controls.Add(this.fcPanel1);
        // When a TabControl hosts a page it sets the page bounds to its own display area, so these
        // figures are the starting state. The child positions in this method are worked out
        // against a 633 by 400 page.
        this.tabWorldMap3.Location = new System.Drawing.Point(4, 48);
        this.tabWorldMap3.Name = "tabWorldMap3";
        // Padding 3 insets every docked child by three pixels on each side. That is why the banner
        // starts at (3, 3) and is 633 - 6 = 627 wide.
        this.tabWorldMap3.Padding = new System.Windows.Forms.Padding(3);
        this.tabWorldMap3.Size = new System.Drawing.Size(633, 400);
        this.tabWorldMap3.TabIndex = 13;
        this.tabWorldMap3.Text = "World Map 3";
        this.tabWorldMap3.UseVisualStyleBackColor = true;
        // 
        // fcPanel2
        // 
        this.fcPanel2.BorderColor = System.Drawing.SystemColors.WindowFrame;
        // Only the top and bottom border flags are on, so this panel gets horizontal rules and no
        // side edges. Its top edge lies at y 60, the same line where fcPanel1 leaves its bottom
        // flag off, so that divider comes from this panel alone.
        this.fcPanel2.BorderDrawBottom = true;
        this.fcPanel2.BorderDrawLeft = false;
        this.fcPanel2.BorderDrawRight = false;
        this.fcPanel2.BorderDrawTop = true;
        this.fcPanel2.BorderSize = 1;
        this.fcPanel2.Controls.Add(this.btnPositionPanels);
        this.fcPanel2.Controls.Add(this.btnRemoveLocation);
        // Fill with Location (268, 60) and Size 97 by 337 is the gap between a 265-wide tree
        // starting at x 3 (3 + 265 = 268) and a 265-wide list starting at x 365. That puts this
        // panel in the middle column.
        this.fcPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.fcPanel2.Location = new System.Drawing.Point(268, 60);
        this.fcPanel2.Name = "fcPanel2";
        this.fcPanel2.Size = new System.Drawing.Size(97, 337);
        this.fcPanel2.TabIndex = 15;
        // 
        // btnPositionPanels
        // 
        this.btnPositionPanels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        // SpringGreen only shows because UseVisualStyleBackColor is set to false below. With
        // visual styles in use, the themed button face would be painted instead of this colour.
        this.btnPositionPanels.BackColor = System.Drawing.Color.SpringGreen;
        this.btnPositionPanels.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
        this.btnPositionPanels.ForeColor = System.Drawing.Color.Black;
        this.btnPositionPanels.Location = new System.Drawing.Point(2, 335);
        this.btnPositionPanels.Name = "btnPositionPanels";
        this.btnPositionPanels.Size = new System.Drawing.Size(92, 51);
        this.btnPositionPanels.TabIndex = 18;
        this.btnPositionPanels.Text = "Reposition Panels";
        this.btnPositionPanels.UseVisualStyleBackColor = false;
        // The handler receives this button as sender. Remove has a separate handler, so the two
        // buttons' actions do not share code paths through this wiring.
        this.btnPositionPanels.Click += new System.EventHandler(this.btnPositionPanels_Click);
        // 
        // btnRemoveLocation
        // 
        this.btnRemoveLocation.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
        // With no Anchor set, Remove keeps the default Top and Left anchor. It holds its place at
        // the top of the middle column when the column is resized.
        this.btnRemoveLocation.Location = new System.Drawing.Point(2, 3);
        this.btnRemoveLocation.Name = "btnRemoveLocation";
        this.btnRemoveLocation.Size = new System.Drawing.Size(92, 28);
        // Keyboard order inside the panel visits Remove (17) before Reposition Panels (18), which
        // follows their top-to-bottom placement.
        this.btnRemoveLocation.TabIndex = 17;
        this.btnRemoveLocation.Text = "Remove";
        this.btnRemoveLocation.UseVisualStyleBackColor = true;
        this.btnRemoveLocation.Click += new System.EventHandler(this.btnRemoveLocation_Click);
        // 
        // lbSelectedLocations
        // 
        this.lbSelectedLocations.BackColor = System.Drawing.SystemColors.Control;
        this.lbSelectedLocations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        // Docked right with width 265, the list spans x 365 to 365 + 265 = 630, which is the page
        // width 633 minus its right padding of 3.
        this.lbSelectedLocations.Dock = System.Windows.Forms.DockStyle.Right;
        this.lbSelectedLocations.FormattingEnabled = true;
        // With IntegralHeight off, the list keeps exactly its 337-pixel height. Otherwise it would
        // be shortened to fit a whole number of 17-pixel items, leaving a gap under it.
        this.lbSelectedLocations.IntegralHeight = false;
        this.lbSelectedLocations.ItemHeight = 17;
        this.lbSelectedLocations.Location = new System.Drawing.Point(365, 60);
        this.lbSelectedLocations.Name = "lbSelectedLocations";
        // MultiExtended lets Shift-click pick ranges and Ctrl-click add single items. Code that
        // reads SelectedItems or SelectedIndices on this list should expect several entries, or
        // none.
        this.lbSelectedLocations.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.lbSelectedLocations.Size = new System.Drawing.Size(265, 337);
        this.lbSelectedLocations.TabIndex = 20;
        // 
        // tvLocations
        // 
        this.tvLocations.BackColor = System.Drawing.SystemColors.Control;
        this.tvLocations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        // Docked left, the tree occupies x 3 to 268 below the banner. The button column's starting
        // x of 268 depends on this 265-pixel width.
        this.tvLocations.Dock = System.Windows.Forms.DockStyle.Left;
        this.tvLocations.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        this.tvLocations.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tvLocations.Location = new System.Drawing.Point(3, 60);
        this.tvLocations.Name = "tvLocations";
        // There are eleven top-level nodes, one per region heading, and none have children in this
        // setup. Name is the key that Nodes[key] and Nodes.Find match, while Text is only what the
        // user sees. Changing a Name breaks any lookup by that key, but changing Text alters only
        // the display.
        this.tvLocations.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                    new System.Windows.Forms.TreeNode("Africa")
                    {
                        // The TreeNode(string) constructor already sets Text, so the initializer
                        // assigns the same string again. Name has no constructor argument in this
                        // form and is set only here.
                        Name = "NodeAfrica",
                        Text = "Africa"
                    },
                    new System.Windows.Forms.TreeNode("Asia")
                    {
                        Name = "NodeAsia",
                        Text = "Asia"
                    },
                    new System.Windows.Forms.TreeNode("Canada")
                    {
                        Name = "NodeCanada",
                        Text = "Canada"
                    },
                    new System.Windows.Forms.TreeNode("Caribbean")
                    {
                        Name = "NodeCaribbean",
                        Text = "Caribbean"
                    },
                    new System.Windows.Forms.TreeNode("Central America/Mexico")
                    {
                        Name = "NodeCAmerica",
                        Text = "Central America/Mexico"
                    },
                    new System.Windows.Forms.TreeNode("Europe")
                    {
                        Name = "NodeEurope",
                        Text = "Europe"
                    },
                    new System.Windows.Forms.TreeNode("Middle East")
                    {
                        Name = "NodeMEast",
                        Text = "Middle East"
                    },
                    new System.Windows.Forms.TreeNode("Oceania/Antarctica")
                    {
                        Name = "NodeOceania",
                        Text = "Oceania/Antarctica"
                    },
                    new System.Windows.Forms.TreeNode("South America")
                    {
                        Name = "NodeSAmerica",
                        Text = "South America"
                    },
                    new System.Windows.Forms.TreeNode("United States")
                    {
                        Name = "NodeUSA",
                        Text = "United States"
                    },
                    new System.Windows.Forms.TreeNode("Special Tome Zones")
                    {
                        Name = "NodeSpecial",
                        Text = "Special Tome Zones"
                    }});
        // A width of 265 matches lbSelectedLocations, keeping the two outer columns equal. Its
        // height of 337 is the page height left under the 57-pixel banner and the 3-pixel padding
        // above and below.
        this.tvLocations.Size = new System.Drawing.Size(265, 337);
        this.tvLocations.TabIndex = 8;
        // NodeMouseClick fires for left or right clicks on a node itself, not on empty tree space.
        // Its event args carry the clicked node and button. At that moment SelectedNode may not
        // yet point at the clicked node, so the event's Node is the reliable reference.
        this.tvLocations.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvLocations_NodeMouseClick);
        // 
        // fcPanel1
        // 
        this.fcPanel1.BorderColor = System.Drawing.SystemColors.WindowFrame;
        // The top, left and right border flags are on and the bottom is off. The banner's lower
        // boundary is therefore the top rule of fcPanel2 directly beneath it at y 60.
        this.fcPanel1.BorderDrawBottom = false;
        this.fcPanel1.BorderDrawLeft = true;
        this.fcPanel1.BorderDrawRight = true;
        this.fcPanel1.BorderDrawTop = true;
        this.fcPanel1.BorderSize = 1;
        // textBox1 is this panel's only child and fills it, so the panel serves as a bordered
        // frame around a text banner.
        this.fcPanel1.Controls.Add(this.textBox1);
        // Top docking with height 57 fixes the banner strip. The tree and button column below
        // start at y 3 + 57 = 60 because of it.
        this.fcPanel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.fcPanel1.Location = new System.Drawing.Point(3, 3);
        this.fcPanel1.Name = "fcPanel1";
        this.fcPanel1.Size = new System.Drawing.Size(627, 57);
        this.fcPanel1.TabIndex = 14;
        // 
        // textBox1
        // 
        this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        // Filling the 627 by 57 panel makes the box the same size as its host. Its Size entry is
        // just the starting value that docking confirms.
        this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBox1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
        this.textBox1.Location = new System.Drawing.Point(0, 0);
        // Without Multiline a TextBox's height is fixed by its font. It could then neither fill
        // the 57-pixel banner nor wrap the resource text over several lines.
        this.textBox1.Multiline = true;
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(627, 57);
        this.textBox1.TabIndex = 0;
        // The banner text is read from the resource entry "textBox1.Text", so editing the wording
        // happens in the resources, not in this method.
        this.textBox1.Text = resources.GetString("textBox1.Text");
        this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // tabTaskbar
        // 
        this.tabTaskbar.Controls.Add(this.cbTaskbar);
        this.tabTaskbar.Controls.Add(this.gbTaskbar);
        this.tabTaskbar.Location = new System.Drawing.Point(4, 48);
        this.tabTaskbar.Name = "tabTaskbar";
        this.tabTaskbar.Padding = new System.Windows.Forms.Padding(3);
        this.tabTaskbar.Size = new System.Drawing.Size(633, 400);
        this.tabTaskbar.TabIndex = 14;
        this.tabTaskbar.Text = "Taskbar Clock";
        this.tabTaskbar.UseVisualStyleBackColor = true;
        // 
        // cbTaskbar
        // 
        this.cbTaskbar.AutoSize = true;
        // The opaque Window background, the same colour as the form, paints over the group box
        // frame line running behind the checkbox's text. UseVisualStyleBackColor is false so that
        // this colour is used.
        this.cbTaskbar.BackColor = System.Drawing.SystemColors.Window;
        this.cbTaskbar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbTaskbar.Location = new System.Drawing.Point(17, 5);
        this.cbTaskbar.Name = "cbTaskbar";
        this.cbTaskbar.Size = new System.Drawing.Size(179, 21);
        this.cbTaskbar.TabIndex = 0;
        this.cbTaskbar.Text = "Customize Taskbar Clock";
        this.cbTaskbar.UseVisualStyleBackColor = false;
        // Click fires on user toggles, by mouse or by the space key, but not when code sets
        // Checked. Loading a saved state into this box therefore does not run cbTaskbar_Click,
        // unlike the CheckedChanged subscription on cbTaskbarUseBGColor below.
        this.cbTaskbar.Click += new System.EventHandler(this.cbTaskbar_Click);
        // 
        // gbTaskbar
        // 
        this.gbTaskbar.Controls.Add(this.cbTaskbarUseBGColor);
        this.gbTaskbar.Controls.Add(this.groupBox17);
        this.gbTaskbar.Controls.Add(this.groupBox13);
        this.gbTaskbar.Controls.Add(this.gbTBUseBGColor);
        this.gbTaskbar.Controls.Add(this.groupBox11);
        this.gbTaskbar.Controls.Add(this.groupBox9);
        // Child controls inherit Font unless they set their own. The group boxes here use bold for
        // their captions, and each inner panel sets Regular so that labels and inputs inside are
        // not bold.
        this.gbTaskbar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gbTaskbar.Location = new System.Drawing.Point(6, 5);
        this.gbTaskbar.Name = "gbTaskbar";
        // From (6, 5), a 618 by 388 box reaches x 624 and y 393, inside the 633 by 400 page.
        this.gbTaskbar.Size = new System.Drawing.Size(618, 388);
        // Inside gbTaskbar, keyboard focus moves by TabIndex: groupBox9 (10), groupBox13 (20),
        // groupBox17 (30), groupBox11 (40), cbTaskbarUseBGColor (50), gbTBUseBGColor (60). That
        // runs down the left column, then down the right column, with the fill checkbox just
        // before the box it heads.
        this.gbTaskbar.TabIndex = 10;
        // A GroupBox with TabStop off takes no focus itself. Tab moves straight into its children
        // in their own TabIndex order.
        this.gbTaskbar.TabStop = false;
        // 
        // cbTaskbarUseBGColor
        // 
        this.cbTaskbarUseBGColor.AutoSize = true;
        this.cbTaskbarUseBGColor.Location = new System.Drawing.Point(317, 180);
        this.cbTaskbarUseBGColor.Name = "cbTaskbarUseBGColor";
        this.cbTaskbarUseBGColor.Size = new System.Drawing.Size(123, 21);
        this.cbTaskbarUseBGColor.TabIndex = 50;
        this.cbTaskbarUseBGColor.Text = "Fill Background";
        this.cbTaskbarUseBGColor.UseVisualStyleBackColor = true;
        // The handler is named after gbTBUseBGColor rather than this checkbox. CheckedChanged
        // fires for user clicks and for code that sets Checked, so assigning Checked while loading
        // values also runs it.
        this.cbTaskbarUseBGColor.CheckedChanged += new System.EventHandler(this.cbTBUseBGColor_CheckedChanged);
        // 
        // groupBox17
        // 
        this.groupBox17.Controls.Add(this.panel63);
        this.groupBox17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        // At y 264 this box starts exactly where groupBox13 ends, since 157 + 107 = 264. Its
        // 115-pixel height brings its bottom to 379, inside gbTaskbar's 388.
        this.groupBox17.Location = new System.Drawing.Point(10, 264);
        this.groupBox17.Name = "groupBox17";
        this.groupBox17.Size = new System.Drawing.Size(290, 115);
        this.groupBox17.TabIndex = 30;
        this.groupBox17.TabStop = false;
        this.groupBox17.Text = "Tooltip Settings";
        // 
        // panel63
        // 
        this.panel63.Controls.Add(this.btnTaskbarFormatsHelp2);
        this.panel63.Controls.Add(this.label109);
        this.panel63.Controls.Add(this.label108);
        this.panel63.Controls.Add(this.nudTaskbarTooltipDispTime);
        this.panel63.Controls.Add(this.rbTaskbarTooltipStyleN);
        this.panel63.Controls.Add(this.rbTaskbarTooltipStyleB);
        this.panel63.Controls.Add(this.tbTaskbarTooltipFormat);
        // Docked to fill the group box, the panel gets Location (3, 21) and Size 284 by 91, which
        // is 290 - 6 by 115 - 24 once the frame and caption band are taken out.
        this.panel63.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel63.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel63.Location = new System.Drawing.Point(3, 21);
        this.panel63.Name = "panel63";
        this.panel63.Size = new System.Drawing.Size(284, 91);
        this.panel63.TabIndex = 0;
        // 
        // btnTaskbarFormatsHelp2
        // 
        this.btnTaskbarFormatsHelp2.BackColor = System.Drawing.SystemColors.Window;
        // The question-mark image comes from the project's Properties.Resources. It is stretched
        // over the 18 by 18 button.
        this.btnTaskbarFormatsHelp2.BackgroundImage = global::WorldClock.Properties.Resources.Question;
        this.btnTaskbarFormatsHelp2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        // A border width of 0, plus hover and press colours equal to the Window background, make
        // this flat button show only its image. It gets no frame and no highlight when pointed at
        // or pressed.
        this.btnTaskbarFormatsHelp2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp2.FlatAppearance.BorderSize = 0;
        this.btnTaskbarFormatsHelp2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // At x 255 the button sits 4 pixels right of tbTaskbarTooltipFormat, which ends at 6 + 245
        // = 251. It lines up next to the format box it explains.
        this.btnTaskbarFormatsHelp2.Location = new System.Drawing.Point(255, 10);
        this.btnTaskbarFormatsHelp2.Margin = new System.Windows.Forms.Padding(0);
        this.btnTaskbarFormatsHelp2.Name = "btnTaskbarFormatsHelp2";
        this.btnTaskbarFormatsHelp2.Size = new System.Drawing.Size(18, 18);
        this.btnTaskbarFormatsHelp2.TabIndex = 84;
        // With TabStop off the button is skipped by the Tab key and can be reached only by mouse.
        this.btnTaskbarFormatsHelp2.TabStop = false;
        this.btnTaskbarFormatsHelp2.UseVisualStyleBackColor = false;
        // Both format help buttons subscribe the same handler. The only difference the handler can
        // see between them is sender.
        this.btnTaskbarFormatsHelp2.Click += new System.EventHandler(this.btnTaskbarFormatsHelp_Click);
        // 
        // label109
        // 
        this.label109.AutoSize = true;
        // At x 203 the "seconds" label follows the spinner, which ends at 157 + 40 = 197, so it
        // reads as that value's unit.
        this.label109.Location = new System.Drawing.Point(203, 62);
        this.label109.Name = "label109";
        this.label109.Size = new System.Drawing.Size(56, 17);
        this.label109.TabIndex = 82;
        this.label109.Text = "seconds";
        // 
        // label108
        // 
        this.label108.AutoSize = true;
        this.label108.Location = new System.Drawing.Point(25, 62);
        this.label108.Name = "label108";
        this.label108.Size = new System.Drawing.Size(126, 17);
        this.label108.TabIndex = 80;
        this.label108.Text = "Tooltip Display Time";
        this.label108.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // nudTaskbarTooltipDispTime
        // 
        this.nudTaskbarTooltipDispTime.Location = new System.Drawing.Point(157, 60);
        // The decimal(int[]) constructor takes the low, middle and high 32-bit words of the value,
        // then a flags word. {1000, 0, 0, 0} is therefore 1000.
        this.nudTaskbarTooltipDispTime.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        // A flags word of -2147483648 sets only the sign bit, so {1000, 0, 0, -2147483648} is
        // -1000. The spinner's range is -1000 to 1000.
        this.nudTaskbarTooltipDispTime.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
        this.nudTaskbarTooltipDispTime.Name = "nudTaskbarTooltipDispTime";
        this.nudTaskbarTooltipDispTime.Size = new System.Drawing.Size(40, 25);
        this.nudTaskbarTooltipDispTime.TabIndex = 40;
        // With the default DecimalPlaces of 0 and Increment of 1, the arrows step in whole units.
        this.nudTaskbarTooltipDispTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // Value 5 lies within the range. NumericUpDown holds off range checks until EndInit during
        // its ISupportInitialize phase, so the order of the Maximum, Minimum and Value assignments
        // here cannot cause clamping or an exception.
        this.nudTaskbarTooltipDispTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
        // 
        // rbTaskbarTooltipStyleN
        // 
        this.rbTaskbarTooltipStyleN.AutoSize = true;
        // Normal starts checked and Balloon does not, so the pair begins with exactly one choice
        // made. In a radio group only the checked button is a tab stop, which is why TabStop is
        // set to true here.
        this.rbTaskbarTooltipStyleN.Checked = true;
        this.rbTaskbarTooltipStyleN.Location = new System.Drawing.Point(70, 36);
        this.rbTaskbarTooltipStyleN.Name = "rbTaskbarTooltipStyleN";
        this.rbTaskbarTooltipStyleN.Size = new System.Drawing.Size(70, 21);
        this.rbTaskbarTooltipStyleN.TabIndex = 20;
        this.rbTaskbarTooltipStyleN.TabStop = true;
        // Tag holds this choice's value as a string: "1" for Normal, while Balloon below carries
        // "0". Tag is typed object, so any numeric use of it needs a parse, and these values do
        // not follow the buttons' left-to-right order.
        this.rbTaskbarTooltipStyleN.Tag = "1";
        this.rbTaskbarTooltipStyleN.Text = "Normal";
        this.rbTaskbarTooltipStyleN.UseVisualStyleBackColor = true;
        // 
        // rbTaskbarTooltipStyleB
        // 
        this.rbTaskbarTooltipStyleB.AutoSize = true;
        this.rbTaskbarTooltipStyleB.Location = new System.Drawing.Point(146, 36);
        this.rbTaskbarTooltipStyleB.Name = "rbTaskbarTooltipStyleB";
        this.rbTaskbarTooltipStyleB.Size = new System.Drawing.Size(69, 21);
        this.rbTaskbarTooltipStyleB.TabIndex = 30;
        this.rbTaskbarTooltipStyleB.Tag = "0";
        this.rbTaskbarTooltipStyleB.Text = "Balloon";
        this.rbTaskbarTooltipStyleB.UseVisualStyleBackColor = true;
        // 
        // tbTaskbarTooltipFormat
        // 
        this.tbTaskbarTooltipFormat.Location = new System.Drawing.Point(6, 7);
        this.tbTaskbarTooltipFormat.Name = "tbTaskbarTooltipFormat";
        this.tbTaskbarTooltipFormat.Size = new System.Drawing.Size(245, 25);
        this.tbTaskbarTooltipFormat.TabIndex = 10;
        // The escaped quotes make the box start with WorldClock in double quotes, followed by a
        // space and LDATE.
        this.tbTaskbarTooltipFormat.Text = "\"WorldClock\" LDATE";
        // 
        // groupBox13
        // 
        this.groupBox13.Controls.Add(this.panel64);
        this.groupBox13.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        // At y 157 this box sits 4 pixels under groupBox9, which ends at 27 + 126 = 153.
        this.groupBox13.Location = new System.Drawing.Point(10, 157);
        this.groupBox13.Name = "groupBox13";
        this.groupBox13.Size = new System.Drawing.Size(290, 107);
        this.groupBox13.TabIndex = 20;
        this.groupBox13.TabStop = false;
        this.groupBox13.Text = "Date/Time Settings";
        // 
        // panel64
        // 
        this.panel64.Controls.Add(this.btnTaskbarFormatsHelp1);
        this.panel64.Controls.Add(this.tbTaskbarFormat);
        this.panel64.Controls.Add(this.cbTaskbarHourZero);
        this.panel64.Controls.Add(this.cbTaskbarHour12);
        this.panel64.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel64.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel64.Location = new System.Drawing.Point(3, 21);
        this.panel64.Name = "panel64";
        this.panel64.Size = new System.Drawing.Size(284, 83);
        this.panel64.TabIndex = 0;
        // 
        // btnTaskbarFormatsHelp1
        // 
        this.btnTaskbarFormatsHelp1.BackColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp1.BackgroundImage = global::WorldClock.Properties.Resources.Question;
        this.btnTaskbarFormatsHelp1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.btnTaskbarFormatsHelp1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp1.FlatAppearance.BorderSize = 0;
        this.btnTaskbarFormatsHelp1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Window;
        this.btnTaskbarFormatsHelp1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // At y 18 the help button lines up beside tbTaskbarFormat, which starts at y 15 and ends
        // at x 251, just as the tooltip help button does in its own panel.
        this.btnTaskbarFormatsHelp1.Location = new System.Drawing.Point(255, 18);
        this.btnTaskbarFormatsHelp1.Margin = new System.Windows.Forms.Padding(0);
        this.btnTaskbarFormatsHelp1.Name = "btnTaskbarFormatsHelp1";
        this.btnTaskbarFormatsHelp1.Size = new System.Drawing.Size(18, 18);
        // TabIndex 45 has no effect on focus order while TabStop is off. The button stays outside
        // the keyboard cycle.
        this.btnTaskbarFormatsHelp1.TabIndex = 45;
        this.btnTaskbarFormatsHelp1.TabStop = false;
        this.btnTaskbarFormatsHelp1.UseVisualStyleBackColor = false;
        this.btnTaskbarFormatsHelp1.Click += new System.EventHandler(this.btnTaskbarFormatsHelp_Click);
        // 
        // tbTaskbarFormat
        // 
        this.tbTaskbarFormat.Location = new System.Drawing.Point(6, 15);
        this.tbTaskbarFormat.Name = "tbTaskbarFormat";
        this.tbTaskbarFormat.Size = new System.Drawing.Size(245, 25);
        this.tbTaskbarFormat.TabIndex = 10;
        // "\\n" in the C# source puts a backslash followed by the letter n into the text, not a
        // line break. The box starts with that two-character sequence between the two parts.
        this.tbTaskbarFormat.Text = "_h:nn tt\\nyyyy-mm-dd";
        // 
        // cbTaskbarHourZero
        // 
        this.cbTaskbarHourZero.AutoSize = true;
        this.cbTaskbarHourZero.Location = new System.Drawing.Point(166, 52);
        this.cbTaskbarHourZero.Name = "cbTaskbarHourZero";
        this.cbTaskbarHourZero.Size = new System.Drawing.Size(110, 21);
        this.cbTaskbarHourZero.TabIndex = 40;
        // This checkbox and 12-Hour Clock are independent CheckBoxes, so any combination of the
        // two can be checked.
        this.cbTaskbarHourZero.Text = "Midnight = 00";
        this.cbTaskbarHourZero.UseVisualStyleBackColor = true;
        // 
        // cbTaskbarHour12
        // 
        this.cbTaskbarHour12.AutoSize = true;
        this.cbTaskbarHour12.Location = new System.Drawing.Point(7, 52);
        this.cbTaskbarHour12.Name = "cbTaskbarHour12";
        this.cbTaskbarHour12.Size = new System.Drawing.Size(110, 21);
        this.cbTaskbarHour12.TabIndex = 30;
        this.cbTaskbarHour12.Text = "12-Hour Clock";
        this.cbTaskbarHour12.UseVisualStyleBackColor = true;
        // 
        // gbTBUseBGColor
        // 
        this.gbTBUseBGColor.Controls.Add(this.panel67);
        this.gbTBUseBGColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        // The box's left edge at x 306 matches groupBox11 above it, forming the right column. Its
        // top at y 180 is 6 pixels below groupBox11's bottom at 27 + 147 = 174.
        this.gbTBUseBGColor.Location = new System.Drawing.Point(306, 180);
        this.gbTBUseBGColor.Name = "gbTBUseBGColor";
        // 303 pixels wide from x 306 puts the right edge at 609, the same as groupBox11.
        this.gbTBUseBGColor.Size = new System.Drawing.Size(303, 104);
        this.gbTBUseBGColor.TabIndex = 60;
        this.gbTBUseBGColor.TabStop = false;
        // 
        // panel67
        // 
        this.panel67.Controls.Add(this.panTaskbarBackColor2);
        this.panel67.Controls.Add(this.cbTaskbarGradDir);
        this.panel67.Controls.Add(this.label107);
        this.panel67.Controls.Add(this.panTaskbarBackColor);
        this.panel67.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel67.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel67.Location = new System.Drawing.Point(3, 21);
        this.panel67.Name = "panel67";
        this.panel67.Size = new System.Drawing.Size(297, 80);
        this.panel67.TabIndex = 0;
        // 
        // panTaskbarBackColor2
        // 
        this.panTaskbarBackColor2.BackColor = System.Drawing.Color.Black;
        this.panTaskbarBackColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        // Disabled controls get no mouse input, so panColor_Click cannot fire for this swatch
        // until the panel is enabled. It starts disabled while the gradient box reads No Gradient.
        this.panTaskbarBackColor2.Enabled = false;
        this.panTaskbarBackColor2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panTaskbarBackColor2.ForeColor = System.Drawing.Color.Black;
        this.panTaskbarBackColor2.Location = new System.Drawing.Point(121, 42);
        this.panTaskbarBackColor2.Name = "panTaskbarBackColor2";
        this.panTaskbarBackColor2.Size = new System.Drawing.Size(167, 25);
        this.panTaskbarBackColor2.TabIndex = 30;
        // panColor_Click is shared by the three colour swatches on this page: this one,
        // panTaskbarBackColor and panTaskbarForeColor. The handler can tell them apart only
        // through sender.
        this.panTaskbarBackColor2.Click += new System.EventHandler(this.panColor_Click);
        // 
        // cbTaskbarGradDir
        // 
        this.cbTaskbarGradDir.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbTaskbarGradDir.FormattingEnabled = true;
        // Item order fixes the indexes: 0 No Gradient, 1 H. Gradient, 2 V. Gradient. Reordering
        // these strings changes what any SelectedIndex value refers to.
        this.cbTaskbarGradDir.Items.AddRange(new object[] {
            "No Gradient",
            "H. Gradient",
            "V. Gradient"});
        this.cbTaskbarGradDir.Location = new System.Drawing.Point(7, 42);
        this.cbTaskbarGradDir.Name = "cbTaskbarGradDir";
        this.cbTaskbarGradDir.Size = new System.Drawing.Size(112, 25);
        this.cbTaskbarGradDir.TabIndex = 20;
        this.cbTaskbarGradDir.Text = "No Gradient";
        // The handler is named after a different control. SelectedIndexChanged fires for a user's
        // choice and also when code sets SelectedIndex, so loading a saved index runs it too.
        this.cbTaskbarGradDir.SelectedIndexChanged += new System.EventHandler(this.cbClockBGColor2_SelectedIndexChanged);
        // 
        // label107
        // 
        this.label107.AutoSize = true;
        this.label107.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label107.Location = new System.Drawing.Point(2, 11);
        this.label107.Name = "label107";
        this.label107.Size = new System.Drawing.Size(113, 17);
        this.label107.TabIndex = 33;
        this.label107.Text = "Background Color";
        this.label107.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // panTaskbarBackColor
        // 
        this.panTaskbarBackColor.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.panTaskbarBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panTaskbarBackColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panTaskbarBackColor.ForeColor = System.Drawing.Color.Black;
        // Both swatches start at x 121 and are 167 wide, ending at 288 inside the 297-wide panel.
        // The gradient box to the left, from 7 to 119, ends just before the second swatch.
        this.panTaskbarBackColor.Location = new System.Drawing.Point(121, 8);
        this.panTaskbarBackColor.Name = "panTaskbarBackColor";
        this.panTaskbarBackColor.Size = new System.Drawing.Size(167, 25);
        this.panTaskbarBackColor.TabIndex = 10;
        this.panTaskbarBackColor.Click += new System.EventHandler(this.panColor_Click);
        // 
        // groupBox11
        // 
        this.groupBox11.Controls.Add(this.panel61);
        this.groupBox11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        // At (306, 27) this box starts the right column at the same top as groupBox9 in the left
        // column.
        this.groupBox11.Location = new System.Drawing.Point(306, 27);
        this.groupBox11.Name = "groupBox11";
        this.groupBox11.Size = new System.Drawing.Size(303, 147);
        this.groupBox11.TabIndex = 40;
        this.groupBox11.TabStop = false;
        this.groupBox11.Text = "Size/Position Settings";
        // 
        // panel61
        // 
        this.panel61.Controls.Add(this.rbTaskbarTextPosL);
        this.panel61.Controls.Add(this.rbTaskbarTextPosC);
        this.panel61.Controls.Add(this.rbTaskbarTextPosR);
        this.panel61.Controls.Add(this.label103);
        this.panel61.Controls.Add(this.label100);
        this.panel61.Controls.Add(this.nudTaskbarLineHeight);
        this.panel61.Controls.Add(this.label101);
        this.panel61.Controls.Add(this.nudTaskbarVertPos);
        this.panel61.Controls.Add(this.label42);
        this.panel61.Controls.Add(this.nudTaskbarClockWidth);
        this.panel61.Controls.Add(this.label99);
        this.panel61.Controls.Add(this.nudTaskbarClockHeight);
        this.panel61.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel61.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel61.Location = new System.Drawing.Point(3, 21);
        this.panel61.Name = "panel61";
        this.panel61.Size = new System.Drawing.Size(297, 123);
        this.panel61.TabIndex = 0;
        // 
        // rbTaskbarTextPosL
        // 
        this.rbTaskbarTextPosL.AutoSize = true;
        // Left is the only checked button in panel61's group, which keeps the trio at exactly one
        // choice from the start.
        this.rbTaskbarTextPosL.Checked = true;
        this.rbTaskbarTextPosL.Location = new System.Drawing.Point(106, 90);
        this.rbTaskbarTextPosL.Name = "rbTaskbarTextPosL";
        this.rbTaskbarTextPosL.Size = new System.Drawing.Size(47, 21);
        this.rbTaskbarTextPosL.TabIndex = 50;
        this.rbTaskbarTextPosL.TabStop = true;
        this.rbTaskbarTextPosL.Tag = "1";
        this.rbTaskbarTextPosL.Text = "Left";
        this.rbTaskbarTextPosL.UseVisualStyleBackColor = true;
        // 
        // rbTaskbarTextPosC
        // 
        this.rbTaskbarTextPosC.AutoSize = true;
        this.rbTaskbarTextPosC.Location = new System.Drawing.Point(157, 90);
        this.rbTaskbarTextPosC.Name = "rbTaskbarTextPosC";
        this.rbTaskbarTextPosC.Size = new System.Drawing.Size(64, 21);
        this.rbTaskbarTextPosC.TabIndex = 60;
        this.rbTaskbarTextPosC.Tag = "0";
        this.rbTaskbarTextPosC.Text = "Center";
        this.rbTaskbarTextPosC.UseVisualStyleBackColor = true;
        // 
        // rbTaskbarTextPosR
        // 
        this.rbTaskbarTextPosR.AutoSize = true;
        this.rbTaskbarTextPosR.Location = new System.Drawing.Point(225, 90);
        this.rbTaskbarTextPosR.Name = "rbTaskbarTextPosR";
        this.rbTaskbarTextPosR.Size = new System.Drawing.Size(56, 21);
        this.rbTaskbarTextPosR.TabIndex = 70;
        this.rbTaskbarTextPosR.Tag = "2";
        this.rbTaskbarTextPosR.Text = "Right";
        this.rbTaskbarTextPosR.UseVisualStyleBackColor = true;
        // 
        // label103
        // 
        this.label103.AutoSize = true;
        // The panel is laid out as a grid. The row at y 16 to 18 holds height and width, the row
        // at y 52 to 54 holds Y offset and line height, and the row at y 90 holds the alignment
        // choice. Labels sit two pixels below their spinners to line up the text.
        this.label103.Location = new System.Drawing.Point(6, 90);
        this.label103.Name = "label103";
        this.label103.Size = new System.Drawing.Size(93, 17);
        this.label103.TabIndex = 75;
        this.label103.Text = "Text Alignment";
        // 
        // label100
        // 
        this.label100.AutoSize = true;
        this.label100.Location = new System.Drawing.Point(163, 54);
        this.label100.Name = "label100";
        this.label100.Size = new System.Drawing.Size(73, 17);
        this.label100.TabIndex = 73;
        this.label100.Text = "Line Height";
        // 
        // nudTaskbarLineHeight
        // 
        this.nudTaskbarLineHeight.Location = new System.Drawing.Point(242, 52);
        // The same encoding as the tooltip spinner gives this spinner a range of -1000 to 1000.
        this.nudTaskbarLineHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudTaskbarLineHeight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
        this.nudTaskbarLineHeight.Name = "nudTaskbarLineHeight";
        this.nudTaskbarLineHeight.Size = new System.Drawing.Size(40, 25);
        this.nudTaskbarLineHeight.TabIndex = 40;
        this.nudTaskbarLineHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // Line height starts at 4. Like the other spinners, the value is checked against its range
        // only at EndInit.
        this.nudTaskbarLineHeight.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
        // 
        // label101
        // 
        this.label101.AutoSize = true;
        this.label101.Location = new System.Drawing.Point(19, 54);
        this.label101.Name = "label101";
        this.label101.Size = new System.Drawing.Size(81, 17);
        this.label101.TabIndex = 71;
        this.label101.Text = "Text Y Offset";
        // 
        // nudTaskbarVertPos
        // 
        this.nudTaskbarVertPos.Location = new System.Drawing.Point(106, 52);
        this.nudTaskbarVertPos.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudTaskbarVertPos.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
        this.nudTaskbarVertPos.Name = "nudTaskbarVertPos";
        this.nudTaskbarVertPos.Size = new System.Drawing.Size(40, 25);
        this.nudTaskbarVertPos.TabIndex = 30;
        this.nudTaskbarVertPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // label42
        // 
        this.label42.AutoSize = true;
        this.label42.Location = new System.Drawing.Point(159, 18);
        this.label42.Name = "label42";
        this.label42.Size = new System.Drawing.Size(77, 17);
        this.label42.TabIndex = 62;
        this.label42.Text = "Clock Width";
        // 
        // nudTaskbarClockWidth
        // 
        this.nudTaskbarClockWidth.Location = new System.Drawing.Point(242, 16);
        this.nudTaskbarClockWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudTaskbarClockWidth.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
        this.nudTaskbarClockWidth.Name = "nudTaskbarClockWidth";
        this.nudTaskbarClockWidth.Size = new System.Drawing.Size(40, 25);
        this.nudTaskbarClockWidth.TabIndex = 20;
        this.nudTaskbarClockWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // label99
        // 
        this.label99.AutoSize = true;
        this.label99.Location = new System.Drawing.Point(19, 18);
        this.label99.Name = "label99";
        this.label99.Size = new System.Drawing.Size(81, 17);
        this.label99.TabIndex = 60;
        this.label99.Text = "Clock Height";
        // 
        // nudTaskbarClockHeight
        // 
        this.nudTaskbarClockHeight.Location = new System.Drawing.Point(106, 16);
        this.nudTaskbarClockHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.nudTaskbarClockHeight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
        this.nudTaskbarClockHeight.Name = "nudTaskbarClockHeight";
        this.nudTaskbarClockHeight.Size = new System.Drawing.Size(40, 25);
        this.nudTaskbarClockHeight.TabIndex = 10;
        // By TabIndex, keyboard order in panel61 goes row by row, left to right: height 10, width
        // 20, Y offset 30, line height 40, then Left 50, Center 60 and Right 70.
        this.nudTaskbarClockHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // groupBox9
        // 
        this.groupBox9.Controls.Add(this.panel60);
        this.groupBox9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.groupBox9.Location = new System.Drawing.Point(10, 27);
        this.groupBox9.Name = "groupBox9";
        // 126 pixels tall from y 27, this box ends at 153, leaving a 4-pixel gap above groupBox13.
        this.groupBox9.Size = new System.Drawing.Size(290, 126);
        this.groupBox9.TabIndex = 10;
        this.groupBox9.TabStop = false;
        this.groupBox9.Text = "Font Settings";
        // 
        // panel60
        // 
        this.panel60.Controls.Add(this.cbTaskbarItalic);
        this.panel60.Controls.Add(this.cbTaskbarBold);
        this.panel60.Controls.Add(this.label98);
        this.panel60.Controls.Add(this.nudTaskbarFontSize);
        this.panel60.Controls.Add(this.label41);
        this.panel60.Controls.Add(this.panTaskbarForeColor);
        this.panel60.Controls.Add(this.label102);
        this.panel60.Controls.Add(this.cbTaskbarFontName);
        this.panel60.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel60.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel60.Location = new System.Drawing.Point(3, 21);
        this.panel60.Name = "panel60";
        this.panel60.Size = new System.Drawing.Size(284, 102);
        this.panel60.TabIndex = 1;
        // 
        // cbTaskbarItalic
        // 
        this.cbTaskbarItalic.AutoSize = true;
        // Each style checkbox shows its own label in the style it switches on: Italic is drawn
        // italic here and Bold is drawn bold below.
        this.cbTaskbarItalic.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbTaskbarItalic.Location = new System.Drawing.Point(223, 72);
        this.cbTaskbarItalic.Name = "cbTaskbarItalic";
        this.cbTaskbarItalic.Size = new System.Drawing.Size(53, 21);
        this.cbTaskbarItalic.TabIndex = 50;
        this.cbTaskbarItalic.Text = "Italic";
        this.cbTaskbarItalic.UseVisualStyleBackColor = true;
        // 
        // cbTaskbarBold
        // 
        this.cbTaskbarBold.AutoSize = true;
        this.cbTaskbarBold.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbTaskbarBold.Location = new System.Drawing.Point(155, 72);
        this.cbTaskbarBold.Name = "cbTaskbarBold";
        this.cbTaskbarBold.Size = new System.Drawing.Size(55, 21);
        this.cbTaskbarBold.TabIndex = 40;
        this.cbTaskbarBold.Text = "Bold";
        this.cbTaskbarBold.UseVisualStyleBackColor = true;
        // 
        // label98
        // 
        this.label98.AutoSize = true;
        this.label98.Location = new System.Drawing.Point(9, 73);
        this.label98.Name = "label98";
        this.label98.Size = new System.Drawing.Size(60, 17);
        this.label98.TabIndex = 52;
        this.label98.Text = "Font Size";
        // 
        // nudTaskbarFontSize
        // 
        this.nudTaskbarFontSize.Location = new System.Drawing.Point(75, 71);
        // This spinner sets no Minimum or Maximum, so it keeps the NumericUpDown defaults of 0 to
        // 100 rather than the -1000 to 1000 used by the other taskbar spinners.
        this.nudTaskbarFontSize.Name = "nudTaskbarFontSize";
        this.nudTaskbarFontSize.Size = new System.Drawing.Size(42, 25);
        this.nudTaskbarFontSize.TabIndex = 30;
        this.nudTaskbarFontSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // A font size of 9 is the starting value, well within the default 0 to 100 range.
        this.nudTaskbarFontSize.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
        // 
        // label41
        // 
        this.label41.AutoSize = true;
        this.label41.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label41.Location = new System.Drawing.Point(14, 42);
        this.label41.Name = "label41";
        this.label41.Size = new System.Drawing.Size(96, 17);
        this.label41.TabIndex = 30;
        this.label41.Text = "Font Text Color";
        this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // panTaskbarForeColor
        // 
        this.panTaskbarForeColor.BackColor = System.Drawing.Color.White;
        this.panTaskbarForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panTaskbarForeColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panTaskbarForeColor.ForeColor = System.Drawing.Color.White;
        this.panTaskbarForeColor.Location = new System.Drawing.Point(116, 39);
        this.panTaskbarForeColor.Name = "panTaskbarForeColor";
        this.panTaskbarForeColor.Size = new System.Drawing.Size(160, 25);
        this.panTaskbarForeColor.TabIndex = 20;
        this.panTaskbarForeColor.Click += new System.EventHandler(this.panColor_Click);
        // 
        // label102
        // 
        this.label102.AutoSize = true;
        this.label102.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label102.Location = new System.Drawing.Point(9, 11);
        this.label102.Name = "label102";
        this.label102.Size = new System.Drawing.Size(33, 17);
        this.label102.TabIndex = 15;
        this.label102.Text = "Font";
        // 
        // cbTaskbarFontName
        // 
        this.cbTaskbarFontName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        // No items are added to the font box here, and it has no SelectedIndexChanged subscription
        // in this method.
        this.cbTaskbarFontName.FormattingEnabled = true;
        this.cbTaskbarFontName.Location = new System.Drawing.Point(48, 8);
        this.cbTaskbarFontName.Name = "cbTaskbarFontName";
        this.cbTaskbarFontName.Size = new System.Drawing.Size(228, 25);
        this.cbTaskbarFontName.TabIndex = 10;
        // 
        // cmsPrefs
        // 
        this.cmsPrefs.Name = "cmsPrefs";
        this.cmsPrefs.Size = new System.Drawing.Size(61, 4);
        // 
        // WCPrefs
        // 
        this.AcceptButton = this.btnOk;
        // All sizes in this method are in 96-DPI pixels. With AutoScaleMode.Dpi the form scales
        // them by the current DPI over 96. At 144 DPI that factor is 1.5, so the 641-pixel client
        // width becomes about 961.
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        // The Window background matches the background given to cbTaskbar, which is why that
        // checkbox blends into the page while hiding the frame line behind it.
        this.BackColor = System.Drawing.SystemColors.Window;
        this.CancelButton = this.btnCancel;
        // The 641 by 498 client area holds the tab control and panBottom. Each tab page measures
        // 633 by 400 at (4, 48) inside the tab control.
        this.ClientSize = new System.Drawing.Size(641, 498);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.panBottom);
        this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        // A fixed single border with no maximize or minimize box keeps the dialog at its designed
        // size, so the pixel positions worked out above stay valid.
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "WCPrefs";
        // Kept out of the taskbar, the preferences window shows no taskbar button of its own.
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "WorldClock.Net Preferences";
        // Load runs before the form first appears, and Shown runs once, after it first becomes
        // visible. Both handlers run only after this method has finished building and wiring the
        // controls.
        this.Load += new System.EventHandler(this.WCPrefs_Load);
        this.Shown += new System.EventHandler(this.WCPrefs_Shown);
        // From here on, layout resumes for containers across the form's tabs. ResumeLayout(false)
        // lifts the suspension without an immediate pass, and the PerformLayout that follows a
        // container runs one pass for it and its children.
        this.panBottom.ResumeLayout(false);
        this.panBottom.PerformLayout();
        this.panButtons.ResumeLayout(false);
        this.tabAbout.ResumeLayout(false);
        this.tabAbout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.tabNetLoc.ResumeLayout(false);
        this.tabNetLoc.PerformLayout();
        this.gbEmailSetup.ResumeLayout(false);
        this.panel34.ResumeLayout(false);
        this.panel34.PerformLayout();
        this.gbSMTPSignIn.ResumeLayout(false);
        this.gbSMTPSignIn.PerformLayout();
        this.groupBox12.ResumeLayout(false);
        this.panel36.ResumeLayout(false);
        this.panel36.PerformLayout();
        this.gbUseProxy.ResumeLayout(false);
        this.panel35.ResumeLayout(false);
        this.panel35.PerformLayout();
        this.tabSunMoon.ResumeLayout(false);
        this.tabSunMoon.PerformLayout();
        this.gbShowMoon.ResumeLayout(false);
        this.panel38.ResumeLayout(false);
        this.panel38.PerformLayout();
        this.groupBox14.ResumeLayout(false);
        this.panel39.ResumeLayout(false);
        this.panel39.PerformLayout();
        this.groupBox5.ResumeLayout(false);
        this.panel54.ResumeLayout(false);
        this.panel54.PerformLayout();
        this.groupBox15.ResumeLayout(false);
        this.panel40.ResumeLayout(false);
        this.panel40.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudMoonPanelYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudMoonPanelXOffset)).EndInit();
        this.panel41.ResumeLayout(false);
        this.panel41.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbSunMoonPanelScale)).EndInit();
        this.gbMPOverride.ResumeLayout(false);
        this.panel42.ResumeLayout(false);
        this.panel42.PerformLayout();
        this.panel45.ResumeLayout(false);
        this.panel45.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbMoonPanelOpacity)).EndInit();
        // The events tab's containers and spinners are finished in the same pattern: ResumeLayout
        // for each container, PerformLayout where its children need a pass, and EndInit for each
        // ISupportInitialize control.
        this.tabEvents.ResumeLayout(false);
        this.tabEvents.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbGCalLinked)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbGCalUnlinked)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbOCalLinked)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbOCalUnlinked)).EndInit();
        this.gbShowSchedule.ResumeLayout(false);
        this.panel46.ResumeLayout(false);
        this.panel46.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudEventsCacheExpiry)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudScheduleLookahead)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudMaxSchedule)).EndInit();
        this.groupBox8.ResumeLayout(false);
        this.panel53.ResumeLayout(false);
        this.panel53.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSchedulePanelYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSchedulePanelXOffset)).EndInit();
        this.panel56.ResumeLayout(false);
        this.panel56.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbSchedulePanelScale)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbICalLinked)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbICalUnlinked)).EndInit();
        this.panel44.ResumeLayout(false);
        this.panel44.PerformLayout();
        this.gbEPOverride.ResumeLayout(false);
        this.panel57.ResumeLayout(false);
        this.panel57.PerformLayout();
        this.panel62.ResumeLayout(false);
        this.panel62.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbSchedulePanelOpacity)).EndInit();
        this.tabCalendar2.ResumeLayout(false);
        this.tabCalendar2.PerformLayout();
        this.gbCPOverride.ResumeLayout(false);
        this.panel9.ResumeLayout(false);
        this.panel9.PerformLayout();
        this.panel27.ResumeLayout(false);
        this.panel27.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbCalendarPanelOpacity)).EndInit();
        this.gbShowCalendar2.ResumeLayout(false);
        this.panel10.ResumeLayout(false);
        this.panel10.PerformLayout();
        this.panel18.ResumeLayout(false);
        this.panel18.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbCalendarPanelScale)).EndInit();
        this.gbCalendarPanelPosition.ResumeLayout(false);
        this.panel16.ResumeLayout(false);
        this.panel16.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudCalendarPanelYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudCalendarPanelXOffset)).EndInit();
        this.tabCalendar1.ResumeLayout(false);
        this.tabCalendar1.PerformLayout();
        this.gbShowCalendar1.ResumeLayout(false);
        this.panel22.ResumeLayout(false);
        this.panel22.PerformLayout();
        this.gbHighlightHolidays.ResumeLayout(false);
        this.panel23.ResumeLayout(false);
        this.panel23.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudRectangleYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudRectangleXOffset)).EndInit();
        this.gbCircleTodayEnabled.ResumeLayout(false);
        this.panel20.ResumeLayout(false);
        this.panel20.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudCircleYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudCircleXOffset)).EndInit();
        this.gbGeneralSettings.ResumeLayout(false);
        this.panel19.ResumeLayout(false);
        this.panel19.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudTooltipDisplayTime)).EndInit();
        this.gbNumberOfMonths.ResumeLayout(false);
        this.panel14.ResumeLayout(false);
        this.panel14.PerformLayout();
        this.gbCalendarStyle.ResumeLayout(false);
        this.panel17.ResumeLayout(false);
        this.panel17.PerformLayout();
        // The weather pages follow the same ResumeLayout, PerformLayout and EndInit sequence for
        // their containers and spinners.
        this.tabWeather2.ResumeLayout(false);
        this.tabWeather2.PerformLayout();
        this.gbWPSettings.ResumeLayout(false);
        this.panel21.ResumeLayout(false);
        this.panel21.PerformLayout();
        this.gbWeatherPanelPosition.ResumeLayout(false);
        this.panel66.ResumeLayout(false);
        this.panel66.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudWSpeedYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudWSpeedXOffset)).EndInit();
        this.panel24.ResumeLayout(false);
        this.panel24.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudWeatherPanelYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudWeatherPanelXOffset)).EndInit();
        this.panel26.ResumeLayout(false);
        this.panel26.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbWeatherPanelScale)).EndInit();
        this.gbWPOverride.ResumeLayout(false);
        this.panel11.ResumeLayout(false);
        this.panel11.PerformLayout();
        this.panel12.ResumeLayout(false);
        this.panel12.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbWeatherPanelOpacity)).EndInit();
        this.tabWeather1.ResumeLayout(false);
        this.gbWeatherAPI.ResumeLayout(false);
        this.gbWeatherAPI.PerformLayout();
        this.gbShowWeather.ResumeLayout(false);
        this.panel25.ResumeLayout(false);
        this.panel25.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbTomorrow)).EndInit();
        this.gbWindIconStyle.ResumeLayout(false);
        this.panel29.ResumeLayout(false);
        this.panel29.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.gbWeatherDegreeStyle.ResumeLayout(false);
        this.panel47.ResumeLayout(false);
        this.panel47.PerformLayout();
        this.groupBox10.ResumeLayout(false);
        this.gbWeatherWindIconColor.ResumeLayout(false);
        this.panel32.ResumeLayout(false);
        this.panel32.PerformLayout();
        this.gbWeatherUnits.ResumeLayout(false);
        this.panel31.ResumeLayout(false);
        this.panel31.PerformLayout();
        this.groupBox7.ResumeLayout(false);
        this.panel30.ResumeLayout(false);
        this.panel30.PerformLayout();
        // The clock tab's group boxes, panels, hand-size spinners and trackbars are completed here
        // in the same way.
        this.tabClock.ResumeLayout(false);
        this.tabClock.PerformLayout();
        this.gbShowClock.ResumeLayout(false);
        this.gbShowDate.ResumeLayout(false);
        this.gbShowDate.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudClockDateYOffset)).EndInit();
        this.panel59.ResumeLayout(false);
        this.panel59.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudClockDateXOffset)).EndInit();
        this.panel48.ResumeLayout(false);
        this.panel48.PerformLayout();
        this.gbClockPanelMisc.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.gbClockPanelPosition.ResumeLayout(false);
        this.panel58.ResumeLayout(false);
        this.panel58.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudClockPanelYOffset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudClockPanelXOffset)).EndInit();
        this.gbClockStyle.ResumeLayout(false);
        this.panel50.ResumeLayout(false);
        this.panel50.PerformLayout();
        this.panClockHands.ResumeLayout(false);
        this.panClockHands.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudClockPanelSecondHandSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudClockPanelHourHandSize)).EndInit();
        this.panel51.ResumeLayout(false);
        this.panel51.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbClockPanelScale)).EndInit();
        this.gbKPOverride.ResumeLayout(false);
        this.panel52.ResumeLayout(false);
        this.panel52.PerformLayout();
        this.panClockPanel.ResumeLayout(false);
        this.panClockPanel.PerformLayout();
        this.panel55.ResumeLayout(false);
        this.panel55.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbClockPanelOpacity)).EndInit();
        // The world map pages, including their opacity and scale trackbars, end their suspended
        // layout and initialization here.
        this.tabWorldMap2.ResumeLayout(false);
        this.tabWorldMap2.PerformLayout();
        this.gbLPOverride.ResumeLayout(false);
        this.panel7.ResumeLayout(false);
        this.panel7.PerformLayout();
        this.panel8.ResumeLayout(false);
        this.panel8.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbLocationPanelOpacity)).EndInit();
        this.groupBox3.ResumeLayout(false);
        this.panel13.ResumeLayout(false);
        this.panel13.PerformLayout();
        this.panel15.ResumeLayout(false);
        this.panel15.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbLocationPanelScale)).EndInit();
        this.tabWorldMap1.ResumeLayout(false);
        this.tabWorldMap1.PerformLayout();
        this.gbNightShadow.ResumeLayout(false);
        this.panel5.ResumeLayout(false);
        this.panNightShadow.ResumeLayout(false);
        this.panNightShadow.PerformLayout();
        this.panel6.ResumeLayout(false);
        this.panel6.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbNightShadowOpacity)).EndInit();
        this.panNightType.ResumeLayout(false);
        this.panNightType.PerformLayout();
        this.panTerminator.ResumeLayout(false);
        this.panTerminator.PerformLayout();
        this.gbWorldMapGeneral.ResumeLayout(false);
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudMoonRadius)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSunRadius)).EndInit();
        // The general tab's group boxes and panels, including the trackbars in the master panel,
        // are released here.
        this.tabGeneral.ResumeLayout(false);
        this.tabGeneral.PerformLayout();
        this.gbMultiClocks.ResumeLayout(false);
        this.panel49.ResumeLayout(false);
        this.gbPlayHourlySounds.ResumeLayout(false);
        this.panel43.ResumeLayout(false);
        this.panel43.PerformLayout();
        this.gbQuietTime.ResumeLayout(false);
        this.panel33.ResumeLayout(false);
        this.panel33.PerformLayout();
        this.gbMisc.ResumeLayout(false);
        this.panel28.ResumeLayout(false);
        this.gbStartupOptions.ResumeLayout(false);
        this.panel37.ResumeLayout(false);
        this.panel37.PerformLayout();
        this.gbMasterPanel.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.panel65.ResumeLayout(false);
        this.panel65.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbMasterCornerRound)).EndInit();
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbMasterOpacity)).EndInit();
        // The tab control gets ResumeLayout(false) without PerformLayout. Its pages are arranged
        // on its next layout pass.
        this.tabControl.ResumeLayout(false);
        // tabWorldMap3 and fcPanel2 also resume without an immediate PerformLayout. The docking of
        // the tree and banner worked out above takes effect on the next layout pass.
        this.tabWorldMap3.ResumeLayout(false);
        this.fcPanel2.ResumeLayout(false);
        this.fcPanel1.ResumeLayout(false);
        // This pass lays out the docked textBox1 so that it fills fcPanel1's 627 by 57 area.
        this.fcPanel1.PerformLayout();
        this.tabTaskbar.ResumeLayout(false);
        this.tabTaskbar.PerformLayout();
        this.gbTaskbar.ResumeLayout(false);
        // The pass on gbTaskbar places its six children, including the two checkboxes that overlap
        // group box edges.
        this.gbTaskbar.PerformLayout();
        this.groupBox17.ResumeLayout(false);
        this.panel63.ResumeLayout(false);
        this.panel63.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudTaskbarTooltipDispTime)).EndInit();
        this.groupBox13.ResumeLayout(false);
        this.panel64.ResumeLayout(false);
        this.panel64.PerformLayout();
        this.gbTBUseBGColor.ResumeLayout(false);
        this.panel67.ResumeLayout(false);
        this.panel67.PerformLayout();
        this.groupBox11.ResumeLayout(false);
        this.panel61.ResumeLayout(false);
        this.panel61.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudTaskbarLineHeight)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudTaskbarVertPos)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudTaskbarClockWidth)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudTaskbarClockHeight)).EndInit();
        this.groupBox9.ResumeLayout(false);
        this.panel60.ResumeLayout(false);
        this.panel60.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudTaskbarFontSize)).EndInit();
        // The last call resumes the form's own layout without forcing a pass. The form's direct
        // children are arranged on the next layout event, such as when the form is first shown.
        this.ResumeLayout(false);
    }
    }
}
