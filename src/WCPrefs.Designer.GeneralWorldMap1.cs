/*
 * Sets the layout and starting state of the General and World Map 1 tabs of the WCPrefs
 * preferences window, and of the tab strip that holds every page. Each control is a field of the
 * partial class; the method only assigns properties, adds children to containers and attaches
 * handlers, and constructs no control itself, so every referenced field must already exist before
 * it runs or the first access throws a NullReferenceException. The order in which siblings are
 * added to a container fixes their z-order and dock order, and several layouts depend on it.
 * Interaction goes to shared handlers such as trackbar_ValueChanged, trackbar_KeyDown,
 * panColor_Click and label_Click, which get the sender and so serve many controls at once.
 * Trackbars and their value labels carry each other's Name in Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using NodaTime;
using Microsoft.Identity.Client;
using Microsoft.Win32;


namespace WorldClock
{
    public partial class WCPrefs : Form
    {
         #region InitializeComponent...no need to examine this code here:

        /// <summary>
        /// Runs straight through with no branches and reads no saved settings, so the checked radio
        /// buttons, trackbar positions, picker times and check states it assigns are only the
        /// values the controls hold right after it returns. Any code that later applies stored
        /// preferences overwrites them. Parents get their children through Controls.Add before the
        /// children's own properties are set; WinForms accepts property changes in any order, so
        /// this sequence only matters where a comment below says so.
        /// </summary>
        private void InitializeGeneralWorldMap1Tabs() {
            // 
            // cbLocationPanelUseFlagAsBackground
            // 
            this.cbLocationPanelUseFlagAsBackground.AutoSize = true;
            // Coordinates are in pixels relative to the container that holds this checkbox, not to
            // the form, so moving the container moves the checkbox with it.
            this.cbLocationPanelUseFlagAsBackground.Location = new System.Drawing.Point(23, 155);
            this.cbLocationPanelUseFlagAsBackground.Name = "cbLocationPanelUseFlagAsBackground";
            // With AutoSize true, WinForms recomputes this 216x21 size from Text and Font, so
            // changing the caption changes the width and can push it into neighbours.
            this.cbLocationPanelUseFlagAsBackground.Size = new System.Drawing.Size(216, 21);
            // TabIndex only orders controls that share the same parent; a value of 70 has no
            // meaning against controls in other containers.
            this.cbLocationPanelUseFlagAsBackground.TabIndex = 70;
            this.cbLocationPanelUseFlagAsBackground.Text = "Use Country Flag as Background";
            this.cbLocationPanelUseFlagAsBackground.UseVisualStyleBackColor = true;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.tbLocationPanelScale);
            // Segoe UI at 9.75 points with GDI charset 0. Setting Font on a container makes it the
            // ambient font for children that do not set their own, so controls inside this panel
            // inherit regular weight even if an outer group box is bold.
            this.panel15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel15.Location = new System.Drawing.Point(202, 93);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(200, 35);
            this.panel15.TabIndex = 50;
            // 
            // tbLocationPanelScale
            // 
            this.tbLocationPanelScale.BackColor = System.Drawing.SystemColors.Window;
            // LargeChange of 10 is the step for Page Up, Page Down and clicks on the track; the
            // arrow keys use SmallChange, which keeps its default here.
            this.tbLocationPanelScale.LargeChange = 10;
            this.tbLocationPanelScale.Location = new System.Drawing.Point(0, 3);
            // The range runs from -100 to 100, so zero sits in the middle of the slider. With
            // TickFrequency 10 that gives 21 tick marks: (100 − (−100)) / 10 + 1 = 21. Value is
            // never assigned, so the slider starts at the TrackBar default of 0, the centre
            // position.
            this.tbLocationPanelScale.Maximum = 100;
            this.tbLocationPanelScale.Minimum = -100;
            this.tbLocationPanelScale.Name = "tbLocationPanelScale";
            // The trackbar is 45 px high at y=3 inside a 35 px panel, so its lowest 13 px (3 + 45
            // − 35) fall outside the panel and are clipped.
            this.tbLocationPanelScale.Size = new System.Drawing.Size(200, 45);
            this.tbLocationPanelScale.TabIndex = 10;
            // Tag holds the Name of a value label as a plain string. The shared
            // trackbar_ValueChanged handler gets only the sender, so this string is the
            // per-trackbar data that tells trackbars apart here; it must match the label's Name
            // exactly, including case.
            this.tbLocationPanelScale.Tag = "labLocationPanelScaling";
            this.tbLocationPanelScale.TickFrequency = 10;
            // Every trackbar in this method is wired to these same two handlers, so a change to
            // either handler affects the location-panel scale, night-shadow opacity, master
            // opacity and corner roundness sliders together.
            this.tbLocationPanelScale.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
            this.tbLocationPanelScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
            // 
            // panNightShadow
            // 
            this.panNightShadow.Controls.Add(this.panNightShadowTint);
            this.panNightShadow.Controls.Add(this.label14);
            this.panNightShadow.Controls.Add(this.labNightShadowOpacityValue);
            this.panNightShadow.Controls.Add(this.label15);
            this.panNightShadow.Controls.Add(this.panel6);
            // Fill takes whatever part of panel5 the Top and Bottom siblings leave. The 612x92
            // size at y=39 matches that remainder: 170 − 39 (top strip) − 39 (bottom strip) = 92.
            this.panNightShadow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panNightShadow.Location = new System.Drawing.Point(0, 39);
            this.panNightShadow.Name = "panNightShadow";
            this.panNightShadow.Size = new System.Drawing.Size(612, 92);
            this.panNightShadow.TabIndex = 20;
            // 
            // panNightShadowTint
            // 
            this.panNightShadowTint.BackColor = System.Drawing.Color.Black;
            this.panNightShadowTint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panNightShadowTint.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panNightShadowTint.ForeColor = System.Drawing.Color.Black;
            // The swatch starts at x=237, the same left edge as the opacity slider's frame panel6
            // above it, so the two value rows line up in one column.
            this.panNightShadowTint.Location = new System.Drawing.Point(237, 54);
            this.panNightShadowTint.Name = "panNightShadowTint";
            this.panNightShadowTint.Size = new System.Drawing.Size(200, 25);
            this.panNightShadowTint.TabIndex = 20;
            // panColor_Click is shared by all seven colour swatches in this method (night-shadow
            // tint, world lines, and the five master panel colours); the sender tells the handler
            // which swatch was clicked.
            this.panNightShadowTint.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The caption's right edge is 141 + 90 = 231, six pixels left of the swatch at x=237,
            // so the caption reads as that swatch's label.
            this.label14.Location = new System.Drawing.Point(141, 57);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(90, 17);
            this.label14.TabIndex = 41;
            this.label14.Text = "Shadow Color";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labNightShadowOpacityValue
            // 
            this.labNightShadowOpacityValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labNightShadowOpacityValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The value readout sits at x=436, just past the right edge of panel6 (237 + 200 =
            // 437), so it overlaps the slider frame's border by one pixel and sits directly beside
            // it.
            this.labNightShadowOpacityValue.Location = new System.Drawing.Point(436, 14);
            this.labNightShadowOpacityValue.Name = "labNightShadowOpacityValue";
            this.labNightShadowOpacityValue.Size = new System.Drawing.Size(45, 35);
            this.labNightShadowOpacityValue.TabIndex = 15;
            // Tag points back at the trackbar by Name, the reverse of the trackbar's own Tag, so
            // either control's Tag leads to the other.
            this.labNightShadowOpacityValue.Tag = "tbNightShadowOpacity";
            // "50%" is written here by hand because the trackbar's Value is set to 50 before its
            // ValueChanged handler is attached, so that handler does not run for the starting
            // value and cannot fill the label in.
            this.labNightShadowOpacityValue.Text = "50%";
            this.labNightShadowOpacityValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label_Click is attached to this readout and to labMasterOpacityValue; the handler
            // gets the clicked label as sender.
            this.labNightShadowOpacityValue.Click += new System.EventHandler(this.label_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            // Transparent lets the parent's background show through behind the caption text.
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(129, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(102, 17);
            this.label15.TabIndex = 39;
            this.label15.Text = "Shadow Opacity";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.tbNightShadowOpacity);
            this.panel6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel6.Location = new System.Drawing.Point(237, 14);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(200, 35);
            this.panel6.TabIndex = 38;
            // 
            // tbNightShadowOpacity
            // 
            this.tbNightShadowOpacity.BackColor = System.Drawing.SystemColors.Window;
            this.tbNightShadowOpacity.LargeChange = 10;
            // x=-1 shifts the trackbar one pixel left, so its left edge sits under the panel's
            // one-pixel border rather than just inside it.
            this.tbNightShadowOpacity.Location = new System.Drawing.Point(-1, 3);
            // Minimum is left at the TrackBar default of 0, so opacity runs from 0 to 100 in steps
            // of 10 for Page keys and track clicks.
            this.tbNightShadowOpacity.Maximum = 100;
            this.tbNightShadowOpacity.Name = "tbNightShadowOpacity";
            this.tbNightShadowOpacity.Size = new System.Drawing.Size(200, 45);
            this.tbNightShadowOpacity.TabIndex = 10;
            this.tbNightShadowOpacity.Tag = "labNightShadowOpacityValue";
            this.tbNightShadowOpacity.TickFrequency = 10;
            // Value is assigned before the ValueChanged subscription on the next line, so the
            // handler is not called for this starting value; moving the subscription above this
            // line would make it run during setup.
            this.tbNightShadowOpacity.Value = 50;
            this.tbNightShadowOpacity.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
            this.tbNightShadowOpacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
            // 
            // panNightType
            // 
            this.panNightType.Controls.Add(this.rbNightShading);
            this.panNightType.Controls.Add(this.rbNightLights);
            // Top docking stretches this strip across the full 612 px width of panel5 and keeps
            // its 39 px height.
            this.panNightType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panNightType.Location = new System.Drawing.Point(0, 0);
            this.panNightType.Name = "panNightType";
            this.panNightType.Size = new System.Drawing.Size(612, 39);
            this.panNightType.TabIndex = 10;
            // 
            // rbNightShading
            // 
            this.rbNightShading.AutoSize = true;
            this.rbNightShading.Location = new System.Drawing.Point(338, 9);
            this.rbNightShading.Name = "rbNightShading";
            this.rbNightShading.Size = new System.Drawing.Size(72, 21);
            this.rbNightShading.TabIndex = 20;
            this.rbNightShading.Text = "Shadow";
            this.rbNightShading.UseVisualStyleBackColor = true;
            // Both night-type buttons use Click, not CheckedChanged. Click fires once for the
            // button the user pressed, while CheckedChanged would fire for both the newly checked
            // and the newly unchecked button and also on changes made in code.
            this.rbNightShading.Click += new System.EventHandler(this.panNightType_Click);
            // 
            // rbNightLights
            // 
            this.rbNightLights.AutoSize = true;
            // Only one button per group should start checked; here Earth Night Lights is the
            // starting choice and Shadow starts unchecked.
            this.rbNightLights.Checked = true;
            this.rbNightLights.Location = new System.Drawing.Point(202, 9);
            this.rbNightLights.Name = "rbNightLights";
            this.rbNightLights.Size = new System.Drawing.Size(130, 21);
            this.rbNightLights.TabIndex = 10;
            this.rbNightLights.TabStop = true;
            this.rbNightLights.Text = "Earth Night Lights";
            this.rbNightLights.UseVisualStyleBackColor = true;
            this.rbNightLights.Click += new System.EventHandler(this.panNightType_Click);
            // 
            // panTerminator
            // 
            this.panTerminator.Controls.Add(this.rbNightEdgeSharp);
            this.panTerminator.Controls.Add(this.rbNightEdgeGradual);
            // Bottom docking pins this 39 px strip to the bottom of panel5; its y of 131 matches
            // 170 − 39.
            this.panTerminator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panTerminator.Location = new System.Drawing.Point(0, 131);
            this.panTerminator.Name = "panTerminator";
            this.panTerminator.Size = new System.Drawing.Size(612, 39);
            this.panTerminator.TabIndex = 30;
            // 
            // rbNightEdgeSharp
            // 
            this.rbNightEdgeSharp.AutoSize = true;
            // No handler is attached to either edge-style button, so the chosen edge style is only
            // available by reading their Checked state.
            this.rbNightEdgeSharp.Location = new System.Drawing.Point(312, 9);
            this.rbNightEdgeSharp.Name = "rbNightEdgeSharp";
            this.rbNightEdgeSharp.Size = new System.Drawing.Size(160, 21);
            this.rbNightEdgeSharp.TabIndex = 20;
            this.rbNightEdgeSharp.Text = "Sharp Demarcator Line";
            this.rbNightEdgeSharp.UseVisualStyleBackColor = true;
            // 
            // rbNightEdgeGradual
            // 
            this.rbNightEdgeGradual.AutoSize = true;
            // Gradual Transition Zone is the starting choice of the two edge styles.
            this.rbNightEdgeGradual.Checked = true;
            this.rbNightEdgeGradual.Location = new System.Drawing.Point(141, 9);
            this.rbNightEdgeGradual.Name = "rbNightEdgeGradual";
            this.rbNightEdgeGradual.Size = new System.Drawing.Size(165, 21);
            this.rbNightEdgeGradual.TabIndex = 10;
            this.rbNightEdgeGradual.TabStop = true;
            this.rbNightEdgeGradual.Text = "Gradual Transition Zone";
            this.rbNightEdgeGradual.UseVisualStyleBackColor = true;
            // 
            // gbWorldMapGeneral
            // 
            this.gbWorldMapGeneral.Controls.Add(this.panel4);
            // The bold font here only reaches the group caption, because the docked panel4 inside
            // sets a regular font that its children inherit.
            this.gbWorldMapGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWorldMapGeneral.Location = new System.Drawing.Point(6, 8);
            this.gbWorldMapGeneral.Name = "gbWorldMapGeneral";
            this.gbWorldMapGeneral.Size = new System.Drawing.Size(618, 158);
            this.gbWorldMapGeneral.TabIndex = 0;
            this.gbWorldMapGeneral.TabStop = false;
            this.gbWorldMapGeneral.Text = "General Settings";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cbDrawEcliptic);
            this.panel4.Controls.Add(this.cbDrawTropics);
            this.panel4.Controls.Add(this.cbUseSunIconFromWeatherIconSet);
            this.panel4.Controls.Add(this.panWorldLinesColor);
            this.panel4.Controls.Add(this.label114);
            this.panel4.Controls.Add(this.cbMapShowClouds);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.nudMoonRadius);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.nudSunRadius);
            this.panel4.Controls.Add(this.cbMapCenter);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.cbMapSingleMonitor);
            this.panel4.Controls.Add(this.cbShowMoonPos);
            this.panel4.Controls.Add(this.cbShowSunPos);
            this.panel4.Controls.Add(this.cbDrawEquator);
            // Fill inside the group box leaves room for the caption and border: group 618x158 with
            // the panel at (3,21) gives 618 − 3 − 3 = 612 wide and 158 − 21 − 3 = 134 high, the
            // size set below.
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel4.Location = new System.Drawing.Point(3, 21);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(612, 134);
            this.panel4.TabIndex = 0;
            // 
            // cbDrawEcliptic
            // 
            this.cbDrawEcliptic.AutoSize = true;
            // The first row at y=18 holds three checkboxes side by side: Equator at x=17, Tropics
            // at x=217 and Ecliptic at x=320, with the world-lines colour control to their right.
            this.cbDrawEcliptic.Location = new System.Drawing.Point(320, 18);
            this.cbDrawEcliptic.Name = "cbDrawEcliptic";
            this.cbDrawEcliptic.Size = new System.Drawing.Size(101, 21);
            this.cbDrawEcliptic.TabIndex = 83;
            this.cbDrawEcliptic.Text = "Draw Ecliptic";
            this.cbDrawEcliptic.UseVisualStyleBackColor = true;
            // 
            // cbDrawTropics
            // 
            this.cbDrawTropics.AutoSize = true;
            this.cbDrawTropics.Location = new System.Drawing.Point(217, 18);
            this.cbDrawTropics.Name = "cbDrawTropics";
            this.cbDrawTropics.Size = new System.Drawing.Size(103, 21);
            this.cbDrawTropics.TabIndex = 82;
            this.cbDrawTropics.Text = "Draw Tropics";
            this.cbDrawTropics.UseVisualStyleBackColor = true;
            // 
            // cbUseSunIconFromWeatherIconSet
            // 
            this.cbUseSunIconFromWeatherIconSet.AutoSize = true;
            // This checkbox sits at x=320 on the sun row (y=45), to the right of the Sun Icon Size
            // box.
            this.cbUseSunIconFromWeatherIconSet.Location = new System.Drawing.Point(320, 45);
            this.cbUseSunIconFromWeatherIconSet.Name = "cbUseSunIconFromWeatherIconSet";
            this.cbUseSunIconFromWeatherIconSet.Size = new System.Drawing.Size(236, 21);
            this.cbUseSunIconFromWeatherIconSet.TabIndex = 81;
            this.cbUseSunIconFromWeatherIconSet.Text = "Use Sun Icon from Weather Icon Set";
            this.cbUseSunIconFromWeatherIconSet.UseVisualStyleBackColor = true;
            // 
            // panWorldLinesColor
            // 
            this.panWorldLinesColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.panWorldLinesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panWorldLinesColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panWorldLinesColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.panWorldLinesColor.Location = new System.Drawing.Point(533, 16);
            this.panWorldLinesColor.Name = "panWorldLinesColor";
            this.panWorldLinesColor.Size = new System.Drawing.Size(62, 25);
            this.panWorldLinesColor.TabIndex = 10;
            // Same shared colour handler as the other swatches; this one is 62 px wide, narrower
            // than the 200 px master swatches.
            this.panWorldLinesColor.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label114
            // 
            this.label114.AutoSize = true;
            this.label114.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label114.Location = new System.Drawing.Point(421, 19);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(112, 17);
            this.label114.TabIndex = 43;
            this.label114.Text = "World Lines Color";
            this.label114.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbMapShowClouds
            // 
            this.cbMapShowClouds.AutoSize = true;
            this.cbMapShowClouds.Location = new System.Drawing.Point(320, 72);
            this.cbMapShowClouds.Name = "cbMapShowClouds";
            this.cbMapShowClouds.Size = new System.Drawing.Size(122, 21);
            this.cbMapShowClouds.TabIndex = 60;
            this.cbMapShowClouds.Text = "Show Clouds (X)";
            this.cbMapShowClouds.UseVisualStyleBackColor = true;
            // This checkbox starts hidden. A hidden control still keeps its Checked state, so code
            // that reads it gets a value even though the user cannot change it here.
            this.cbMapShowClouds.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(162, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(98, 17);
            this.label11.TabIndex = 21;
            this.label11.Text = "Moon Icon Size";
            // 
            // nudMoonRadius
            // 
            this.nudMoonRadius.Location = new System.Drawing.Point(266, 71);
            // The decimal(int[]) constructor takes the low, middle and high 32 bits of the value
            // followed by a flags word whose scale here is 0, so {128, 0, 0, 0} is exactly 128.
            this.nudMoonRadius.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            // Minimum 20 and Maximum 128 set the allowed icon size. Typing a number outside that
            // range is clamped when the value is committed.
            this.nudMoonRadius.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudMoonRadius.Name = "nudMoonRadius";
            this.nudMoonRadius.Size = new System.Drawing.Size(42, 25);
            this.nudMoonRadius.TabIndex = 50;
            this.nudMoonRadius.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Value is set after Maximum and Minimum, so each assignment falls inside the range in
            // force at that moment. NumericUpDown throws ArgumentOutOfRangeException for a Value
            // outside Minimum..Maximum, so reordering these lines with other numbers could fail.
            // The starting value 20 equals the minimum.
            this.nudMoonRadius.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            // Caption at x=176, 84 px wide, ends at 260, six pixels before the numeric box at
            // x=266, matching the label-to-input gap used elsewhere.
            this.label10.Location = new System.Drawing.Point(176, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 17);
            this.label10.TabIndex = 19;
            this.label10.Text = "Sun Icon Size";
            // 
            // nudSunRadius
            // 
            this.nudSunRadius.Location = new System.Drawing.Point(266, 44);
            // Same 20 to 128 range as the moon icon box, built from the same decimal(int[]) form.
            this.nudSunRadius.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.nudSunRadius.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudSunRadius.Name = "nudSunRadius";
            this.nudSunRadius.Size = new System.Drawing.Size(42, 25);
            this.nudSunRadius.TabIndex = 30;
            this.nudSunRadius.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudSunRadius.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // cbMapCenter
            // 
            this.cbMapCenter.FormattingEnabled = true;
            // Eight entries, indexes 0 to 7. "Standard" at index 0 is also the starting Text.
            this.cbMapCenter.Items.AddRange(new object[] {
            "Standard",
            "Americas",
            "Europe && Africa",
            "Asia",
            "Noon",
            "Midnight",
            "Sunrise",
            "Sunset"});
            this.cbMapCenter.Location = new System.Drawing.Point(416, 95);
            this.cbMapCenter.Name = "cbMapCenter";
            this.cbMapCenter.Size = new System.Drawing.Size(179, 25);
            this.cbMapCenter.TabIndex = 80;
            this.cbMapCenter.Text = "Standard";
            // The combo box and its caption label9 both start hidden; Visible=false on each is
            // needed because they are siblings, not parent and child.
            this.cbMapCenter.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(333, 98);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 17);
            this.label9.TabIndex = 16;
            this.label9.Text = "Map Center";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Visible = false;
            // 
            // cbMapSingleMonitor
            // 
            this.cbMapSingleMonitor.AutoSize = true;
            this.cbMapSingleMonitor.Location = new System.Drawing.Point(17, 99);
            this.cbMapSingleMonitor.Name = "cbMapSingleMonitor";
            this.cbMapSingleMonitor.Size = new System.Drawing.Size(246, 21);
            this.cbMapSingleMonitor.TabIndex = 70;
            this.cbMapSingleMonitor.Text = "Restrict World Map to Single Monitor";
            this.cbMapSingleMonitor.UseVisualStyleBackColor = true;
            // Also starts hidden; like the other hidden controls here it keeps its Checked state.
            this.cbMapSingleMonitor.Visible = false;
            // 
            // cbShowMoonPos
            // 
            this.cbShowMoonPos.AutoSize = true;
            this.cbShowMoonPos.Location = new System.Drawing.Point(17, 72);
            this.cbShowMoonPos.Name = "cbShowMoonPos";
            this.cbShowMoonPos.Size = new System.Drawing.Size(147, 21);
            this.cbShowMoonPos.TabIndex = 40;
            this.cbShowMoonPos.Text = "Show Moon Position";
            this.cbShowMoonPos.UseVisualStyleBackColor = true;
            // Each of the Show Sun and Show Moon checkboxes has its own Click handler rather than
            // a shared one.
            this.cbShowMoonPos.Click += new System.EventHandler(this.cbShowMoonPos_Click);
            // 
            // cbShowSunPos
            // 
            this.cbShowSunPos.AutoSize = true;
            this.cbShowSunPos.Location = new System.Drawing.Point(17, 45);
            this.cbShowSunPos.Name = "cbShowSunPos";
            this.cbShowSunPos.Size = new System.Drawing.Size(133, 21);
            this.cbShowSunPos.TabIndex = 20;
            this.cbShowSunPos.Text = "Show Sun Position";
            this.cbShowSunPos.UseVisualStyleBackColor = true;
            // The Show Sun checkbox sits at y=45, level with the Sun Icon Size box at y=44, so the
            // checkbox and its size setting read as one row; the moon pair follows the same
            // pattern at y=72 and 71.
            this.cbShowSunPos.Click += new System.EventHandler(this.cbShowSunPos_Click);
            // 
            // cbDrawEquator
            // 
            this.cbDrawEquator.AutoSize = true;
            this.cbDrawEquator.Location = new System.Drawing.Point(17, 18);
            this.cbDrawEquator.Name = "cbDrawEquator";
            this.cbDrawEquator.Size = new System.Drawing.Size(201, 21);
            this.cbDrawEquator.TabIndex = 2;
            this.cbDrawEquator.Text = "Draw Equator/Prime Meridian";
            this.cbDrawEquator.UseVisualStyleBackColor = true;
            // 
            // gbMultiClocks
            // 
            this.gbMultiClocks.Controls.Add(this.panel49);
            // Bold applies to the group caption only; panel49 inside resets the font to regular
            // for the four checkboxes.
            this.gbMultiClocks.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMultiClocks.Location = new System.Drawing.Point(444, 277);
            this.gbMultiClocks.Name = "gbMultiClocks";
            this.gbMultiClocks.Size = new System.Drawing.Size(180, 116);
            this.gbMultiClocks.TabIndex = 42;
            this.gbMultiClocks.TabStop = false;
            this.gbMultiClocks.Text = "Multiple-Clock Display";
            // 
            // panel49
            // 
            this.panel49.Controls.Add(this.cbMClocksDrawBorder);
            this.panel49.Controls.Add(this.cbMClocksDrawOuterRim);
            this.panel49.Controls.Add(this.cbMClocksTransparentTheme);
            this.panel49.Controls.Add(this.cbMClocksDrawSecondsHand);
            this.panel49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel49.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel49.Location = new System.Drawing.Point(3, 21);
            this.panel49.Name = "panel49";
            this.panel49.Size = new System.Drawing.Size(174, 92);
            this.panel49.TabIndex = 0;
            // 
            // cbMClocksDrawBorder
            // 
            this.cbMClocksDrawBorder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMClocksDrawBorder.Location = new System.Drawing.Point(11, 46);
            this.cbMClocksDrawBorder.Name = "cbMClocksDrawBorder";
            this.cbMClocksDrawBorder.Size = new System.Drawing.Size(152, 21);
            // Tab order follows TabIndex (Seconds Hand 2, Outer Rim 6, Transparent Theme 10, Draw
            // Border 11), so Tab reaches Transparent Theme before Draw Border even though Draw
            // Border is higher on screen.
            this.cbMClocksDrawBorder.TabIndex = 11;
            this.cbMClocksDrawBorder.Text = "Draw Border";
            this.cbMClocksDrawBorder.UseVisualStyleBackColor = true;
            // 
            // cbMClocksDrawOuterRim
            // 
            this.cbMClocksDrawOuterRim.Checked = true;
            this.cbMClocksDrawOuterRim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMClocksDrawOuterRim.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMClocksDrawOuterRim.Location = new System.Drawing.Point(11, 25);
            this.cbMClocksDrawOuterRim.Name = "cbMClocksDrawOuterRim";
            this.cbMClocksDrawOuterRim.Size = new System.Drawing.Size(152, 21);
            this.cbMClocksDrawOuterRim.TabIndex = 6;
            this.cbMClocksDrawOuterRim.Text = "Draw Outer Rim";
            this.cbMClocksDrawOuterRim.UseVisualStyleBackColor = true;
            // 
            // cbMClocksTransparentTheme
            // 
            this.cbMClocksTransparentTheme.BackColor = System.Drawing.Color.Transparent;
            this.cbMClocksTransparentTheme.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMClocksTransparentTheme.Location = new System.Drawing.Point(11, 67);
            this.cbMClocksTransparentTheme.Name = "cbMClocksTransparentTheme";
            this.cbMClocksTransparentTheme.Size = new System.Drawing.Size(152, 21);
            this.cbMClocksTransparentTheme.TabIndex = 10;
            this.cbMClocksTransparentTheme.Text = "Transparent Theme";
            this.cbMClocksTransparentTheme.UseVisualStyleBackColor = false;
            // 
            // cbMClocksDrawSecondsHand
            // 
            this.cbMClocksDrawSecondsHand.Checked = true;
            this.cbMClocksDrawSecondsHand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMClocksDrawSecondsHand.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMClocksDrawSecondsHand.Location = new System.Drawing.Point(11, 4);
            this.cbMClocksDrawSecondsHand.Name = "cbMClocksDrawSecondsHand";
            this.cbMClocksDrawSecondsHand.Size = new System.Drawing.Size(152, 21);
            this.cbMClocksDrawSecondsHand.TabIndex = 2;
            this.cbMClocksDrawSecondsHand.Text = "Draw Seconds Hand";
            this.cbMClocksDrawSecondsHand.UseVisualStyleBackColor = true;
            // 
            // cbPlayHourlySounds
            // 
            this.cbPlayHourlySounds.AutoSize = true;
            // An opaque Window back colour is used here, and UseVisualStyleBackColor is false
            // below so that colour is painted.
            this.cbPlayHourlySounds.BackColor = System.Drawing.SystemColors.Window;
            this.cbPlayHourlySounds.Checked = true;
            this.cbPlayHourlySounds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPlayHourlySounds.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The checkbox sits at (22,140), just over the top edge of gbPlayHourlySounds at
            // (6,141). That group has no Text, so this checkbox acts as its heading.
            this.cbPlayHourlySounds.Location = new System.Drawing.Point(22, 140);
            this.cbPlayHourlySounds.Name = "cbPlayHourlySounds";
            this.cbPlayHourlySounds.Size = new System.Drawing.Size(148, 21);
            this.cbPlayHourlySounds.TabIndex = 1;
            this.cbPlayHourlySounds.Text = "Play Hourly Sounds";
            // The two string pieces are joined into one tooltip; the split across lines does not
            // put a line break into the displayed text.
            this.toolTip1.SetToolTip(this.cbPlayHourlySounds, "Note that this checkbox is intended as a temporary \"mute\" and will be re-enabled" +
        " the next time you run WorldClock");
            this.cbPlayHourlySounds.UseVisualStyleBackColor = false;
            // CheckedChanged fires on every change of Checked, including changes made in code,
            // unlike the Click handlers used for the sun and moon checkboxes.
            this.cbPlayHourlySounds.CheckedChanged += new System.EventHandler(this.cbPlayHourlySounds_CheckedChanged);
            // 
            // labSSNote
            // 
            this.labSSNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labSSNote.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Firebrick red text marks this label as a notice rather than a setting.
            this.labSSNote.ForeColor = System.Drawing.Color.Firebrick;
            // The note covers (448,286) to (624,392), almost the same area as gbMultiClocks at
            // (444,277) to (624,393). Both are children of tabGeneral, and gbMultiClocks, added
            // earlier, is higher in z-order, so it is drawn over the note wherever they overlap.
            this.labSSNote.Location = new System.Drawing.Point(448, 286);
            this.labSSNote.Name = "labSSNote";
            this.labSSNote.Size = new System.Drawing.Size(176, 106);
            this.labSSNote.TabIndex = 41;
            this.labSSNote.Text = "Note: Some items are disabled because they are only used by the main WorldClock.N" +
    "et program and do not apply to the screen saver.";
            this.labSSNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The note starts hidden; nothing in this method shows it.
            this.labSSNote.Visible = false;
            // 
            // gbPlayHourlySounds
            // 
            this.gbPlayHourlySounds.Controls.Add(this.panel43);
            this.gbPlayHourlySounds.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPlayHourlySounds.Location = new System.Drawing.Point(6, 141);
            this.gbPlayHourlySounds.Name = "gbPlayHourlySounds";
            // At 225x252 from y=141, the group reaches y=393, the same bottom edge as gbMisc and
            // gbMultiClocks.
            this.gbPlayHourlySounds.Size = new System.Drawing.Size(225, 252);
            this.gbPlayHourlySounds.TabIndex = 30;
            this.gbPlayHourlySounds.TabStop = false;
            // 
            // panel43
            // 
            this.panel43.Controls.Add(this.cbQuietTime);
            this.panel43.Controls.Add(this.rbHourlyTollTollAndBigBen);
            this.panel43.Controls.Add(this.gbQuietTime);
            this.panel43.Controls.Add(this.cbQuarterHourChimes);
            this.panel43.Controls.Add(this.rbHourlyTollToll);
            this.panel43.Controls.Add(this.rbHourlyTollBigBen);
            this.panel43.Controls.Add(this.rbHourlyTollNone);
            this.panel43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel43.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel43.Location = new System.Drawing.Point(3, 21);
            this.panel43.Name = "panel43";
            this.panel43.Size = new System.Drawing.Size(219, 228);
            this.panel43.TabIndex = 0;
            // 
            // cbQuietTime
            // 
            this.cbQuietTime.AutoSize = true;
            this.cbQuietTime.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The checkbox at (23,127) lies on the top edge of gbQuietTime at (7,127). That group
            // has no Text, so this checkbox serves as its heading.
            this.cbQuietTime.Location = new System.Drawing.Point(23, 127);
            this.cbQuietTime.Name = "cbQuietTime";
            this.cbQuietTime.Size = new System.Drawing.Size(96, 21);
            this.cbQuietTime.TabIndex = 30;
            this.cbQuietTime.Text = "Quiet Time";
            this.cbQuietTime.UseVisualStyleBackColor = true;
            // CheckedChanged reports every change of the Quiet Time box, whether from the user or
            // from code.
            this.cbQuietTime.CheckedChanged += new System.EventHandler(this.cbQuietTime_CheckedChanged);
            // 
            // rbHourlyTollTollAndBigBen
            // 
            this.rbHourlyTollTollAndBigBen.AutoSize = true;
            // The four toll radio buttons share panel43, so they form one exclusive group; the
            // Quarterly Hour Chime checkbox beside them is independent.
            this.rbHourlyTollTollAndBigBen.Location = new System.Drawing.Point(14, 73);
            this.rbHourlyTollTollAndBigBen.Name = "rbHourlyTollTollAndBigBen";
            this.rbHourlyTollTollAndBigBen.Size = new System.Drawing.Size(108, 21);
            this.rbHourlyTollTollAndBigBen.TabIndex = 10;
            this.rbHourlyTollTollAndBigBen.TabStop = true;
            this.rbHourlyTollTollAndBigBen.Text = "\"Big Ben\"+Toll";
            this.rbHourlyTollTollAndBigBen.UseVisualStyleBackColor = true;
            // 
            // gbQuietTime
            // 
            this.gbQuietTime.Controls.Add(this.panel33);
            // Enabled=false on a container disables everything inside it, so both time pickers in
            // panel33 start disabled along with the group.
            this.gbQuietTime.Enabled = false;
            this.gbQuietTime.Location = new System.Drawing.Point(7, 127);
            this.gbQuietTime.Name = "gbQuietTime";
            this.gbQuietTime.Size = new System.Drawing.Size(205, 94);
            this.gbQuietTime.TabIndex = 35;
            this.gbQuietTime.TabStop = false;
            // 
            // panel33
            // 
            this.panel33.Controls.Add(this.label113);
            this.panel33.Controls.Add(this.dtpQuietEnd);
            this.panel33.Controls.Add(this.label106);
            this.panel33.Controls.Add(this.dtpQuietStart);
            this.panel33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel33.Location = new System.Drawing.Point(3, 21);
            this.panel33.Name = "panel33";
            this.panel33.Size = new System.Drawing.Size(199, 70);
            this.panel33.TabIndex = 0;
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label113.Location = new System.Drawing.Point(24, 40);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(68, 17);
            this.label113.TabIndex = 57;
            this.label113.Text = "Time Ends";
            this.label113.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpQuietEnd
            // 
            this.dtpQuietEnd.CustomFormat = "hh:mm tt";
            this.dtpQuietEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpQuietEnd.Location = new System.Drawing.Point(95, 36);
            this.dtpQuietEnd.Name = "dtpQuietEnd";
            // ShowUpDown replaces the drop-down calendar with spin buttons, so the user edits the
            // hour, minute and AM/PM fields directly.
            this.dtpQuietEnd.ShowUpDown = true;
            this.dtpQuietEnd.Size = new System.Drawing.Size(85, 25);
            this.dtpQuietEnd.TabIndex = 20;
            this.dtpQuietEnd.Value = new System.DateTime(2020, 4, 25, 7, 0, 0, 0);
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label106.Location = new System.Drawing.Point(19, 12);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(73, 17);
            this.label106.TabIndex = 55;
            this.label106.Text = "Time Starts";
            this.label106.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpQuietStart
            // 
            this.dtpQuietStart.CustomFormat = "hh:mm tt";
            this.dtpQuietStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpQuietStart.Location = new System.Drawing.Point(95, 9);
            this.dtpQuietStart.Name = "dtpQuietStart";
            this.dtpQuietStart.ShowUpDown = true;
            this.dtpQuietStart.Size = new System.Drawing.Size(85, 25);
            this.dtpQuietStart.TabIndex = 10;
            // Start is 23:00, shown as "11:00 PM", which is later in the day than the 07:00 end,
            // so the starting quiet period runs across midnight.
            this.dtpQuietStart.Value = new System.DateTime(2020, 4, 25, 23, 0, 0, 0);
            // 
            // cbQuarterHourChimes
            // 
            this.cbQuarterHourChimes.AutoSize = true;
            // Unlike the toll buttons, this checkbox sets its own regular font, though it would
            // inherit the same font from panel43 anyway.
            this.cbQuarterHourChimes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbQuarterHourChimes.Location = new System.Drawing.Point(14, 100);
            this.cbQuarterHourChimes.Name = "cbQuarterHourChimes";
            this.cbQuarterHourChimes.Size = new System.Drawing.Size(154, 21);
            this.cbQuarterHourChimes.TabIndex = 20;
            this.cbQuarterHourChimes.Text = "Quarterly Hour Chime";
            this.cbQuarterHourChimes.UseVisualStyleBackColor = true;
            // 
            // rbHourlyTollToll
            // 
            this.rbHourlyTollToll.AutoSize = true;
            this.rbHourlyTollToll.Location = new System.Drawing.Point(14, 51);
            this.rbHourlyTollToll.Name = "rbHourlyTollToll";
            this.rbHourlyTollToll.Size = new System.Drawing.Size(46, 21);
            this.rbHourlyTollToll.TabIndex = 7;
            this.rbHourlyTollToll.TabStop = true;
            this.rbHourlyTollToll.Text = "Toll";
            this.rbHourlyTollToll.UseVisualStyleBackColor = true;
            // 
            // rbHourlyTollBigBen
            // 
            this.rbHourlyTollBigBen.AutoSize = true;
            this.rbHourlyTollBigBen.Location = new System.Drawing.Point(14, 29);
            this.rbHourlyTollBigBen.Name = "rbHourlyTollBigBen";
            this.rbHourlyTollBigBen.Size = new System.Drawing.Size(79, 21);
            this.rbHourlyTollBigBen.TabIndex = 5;
            this.rbHourlyTollBigBen.TabStop = true;
            this.rbHourlyTollBigBen.Text = "\"Big Ben\"";
            this.rbHourlyTollBigBen.UseVisualStyleBackColor = true;
            // 
            // rbHourlyTollNone
            // 
            this.rbHourlyTollNone.AutoSize = true;
            // None is the starting toll choice; with one button checked the other three start
            // cleared.
            this.rbHourlyTollNone.Checked = true;
            this.rbHourlyTollNone.Location = new System.Drawing.Point(14, 7);
            this.rbHourlyTollNone.Name = "rbHourlyTollNone";
            this.rbHourlyTollNone.Size = new System.Drawing.Size(58, 21);
            this.rbHourlyTollNone.TabIndex = 0;
            this.rbHourlyTollNone.TabStop = true;
            this.rbHourlyTollNone.Text = "None";
            this.rbHourlyTollNone.UseVisualStyleBackColor = true;
            // 
            // gbMisc
            // 
            this.gbMisc.Controls.Add(this.panel28);
            this.gbMisc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // gbMisc at (237,277) sits below gbMasterPanel, which ends at 6 + 271 = 277, so the
            // two groups stack with no gap.
            this.gbMisc.Location = new System.Drawing.Point(237, 277);
            this.gbMisc.Name = "gbMisc";
            this.gbMisc.Size = new System.Drawing.Size(201, 116);
            this.gbMisc.TabIndex = 40;
            this.gbMisc.TabStop = false;
            this.gbMisc.Text = "Miscellaneous Settings";
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.cbInternetCheck);
            this.panel28.Controls.Add(this.cb24Hour);
            this.panel28.Controls.Add(this.cbMinToTray);
            this.panel28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel28.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel28.Location = new System.Drawing.Point(3, 21);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(195, 92);
            this.panel28.TabIndex = 0;
            // 
            // cbInternetCheck
            // 
            this.cbInternetCheck.Checked = true;
            this.cbInternetCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbInternetCheck.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbInternetCheck.Location = new System.Drawing.Point(12, 63);
            this.cbInternetCheck.Name = "cbInternetCheck";
            this.cbInternetCheck.Size = new System.Drawing.Size(170, 21);
            this.cbInternetCheck.TabIndex = 8;
            this.cbInternetCheck.Text = "Enable Internet Check";
            this.toolTip1.SetToolTip(this.cbInternetCheck, "By default WorldClock checks whether your internet connection is active...this di" +
        "sables this check");
            this.cbInternetCheck.UseVisualStyleBackColor = true;
            // 
            // cb24Hour
            // 
            this.cb24Hour.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // With AutoSize left off, the checkbox keeps its 170x21 size whatever its text length.
            this.cb24Hour.Location = new System.Drawing.Point(12, 36);
            this.cb24Hour.Name = "cb24Hour";
            this.cb24Hour.Size = new System.Drawing.Size(170, 21);
            this.cb24Hour.TabIndex = 4;
            this.cb24Hour.Text = "24-Hour Time Format";
            this.cb24Hour.UseVisualStyleBackColor = true;
            // 
            // cbMinToTray
            // 
            this.cbMinToTray.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMinToTray.Location = new System.Drawing.Point(12, 9);
            this.cbMinToTray.Name = "cbMinToTray";
            this.cbMinToTray.Size = new System.Drawing.Size(170, 21);
            this.cbMinToTray.TabIndex = 2;
            this.cbMinToTray.Text = "Minimize To System Tray";
            // The tooltip text attached here is shown as written; toolTip1 is the one ToolTip
            // instance shared by every tooltip in this method.
            this.toolTip1.SetToolTip(this.cbMinToTray, "This option is for use by those in the Southern Hemisphere");
            this.cbMinToTray.UseVisualStyleBackColor = true;
            // 
            // gbStartupOptions
            // 
            this.gbStartupOptions.Controls.Add(this.panel37);
            // The startup group occupies the top-left of the General tab, from (6,6) to (231,138),
            // above the hourly-sounds group starting at y=141.
            this.gbStartupOptions.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbStartupOptions.Location = new System.Drawing.Point(6, 6);
            this.gbStartupOptions.Name = "gbStartupOptions";
            this.gbStartupOptions.Size = new System.Drawing.Size(225, 132);
            this.gbStartupOptions.TabIndex = 10;
            this.gbStartupOptions.TabStop = false;
            this.gbStartupOptions.Text = "Startup Settings";
            // 
            // panel37
            // 
            this.panel37.Controls.Add(this.cbLaunchOnStartup);
            this.panel37.Controls.Add(this.rbStartupCustom);
            this.panel37.Controls.Add(this.cbStartupMonitor);
            this.panel37.Controls.Add(this.labStartupMonitor);
            this.panel37.Controls.Add(this.rbStartupNormal);
            this.panel37.Controls.Add(this.rbStartupMaximized);
            this.panel37.Controls.Add(this.rbStartupFullScreen);
            this.panel37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel37.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel37.Location = new System.Drawing.Point(3, 21);
            this.panel37.Name = "panel37";
            this.panel37.Size = new System.Drawing.Size(219, 108);
            this.panel37.TabIndex = 0;
            // 
            // cbLaunchOnStartup
            // 
            this.cbLaunchOnStartup.AutoSize = true;
            this.cbLaunchOnStartup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLaunchOnStartup.Location = new System.Drawing.Point(14, 51);
            this.cbLaunchOnStartup.Name = "cbLaunchOnStartup";
            this.cbLaunchOnStartup.Size = new System.Drawing.Size(189, 21);
            this.cbLaunchOnStartup.TabIndex = 50;
            this.cbLaunchOnStartup.Text = "Launch on Windows Startup";
            this.cbLaunchOnStartup.UseVisualStyleBackColor = true;
            // 
            // rbStartupCustom
            // 
            this.rbStartupCustom.AutoSize = true;
            this.rbStartupCustom.Location = new System.Drawing.Point(120, 29);
            this.rbStartupCustom.Name = "rbStartupCustom";
            this.rbStartupCustom.Size = new System.Drawing.Size(70, 21);
            this.rbStartupCustom.TabIndex = 40;
            this.rbStartupCustom.TabStop = true;
            // Tag holds a string, not a number, so any code that uses it as a number has to parse
            // it.
            this.rbStartupCustom.Tag = "0";
            this.rbStartupCustom.Text = "Custom";
            this.toolTip1.SetToolTip(this.rbStartupCustom, "Start with window location and size \r\nset to those of your last session");
            this.rbStartupCustom.UseVisualStyleBackColor = true;
            // CheckedChanged fires both when Custom becomes checked and when it becomes unchecked
            // because another startup button was picked, so the handler sees both changes.
            this.rbStartupCustom.CheckedChanged += new System.EventHandler(this.rbStartupCustom_CheckedChanged);
            // 
            // cbStartupMonitor
            // 
            this.cbStartupMonitor.Enabled = false;
            this.cbStartupMonitor.FormattingEnabled = true;
            this.cbStartupMonitor.Location = new System.Drawing.Point(60, 76);
            this.cbStartupMonitor.Name = "cbStartupMonitor";
            this.cbStartupMonitor.Size = new System.Drawing.Size(153, 25);
            this.cbStartupMonitor.TabIndex = 60;
            // 
            // labStartupMonitor
            // 
            this.labStartupMonitor.AutoSize = true;
            this.labStartupMonitor.Enabled = false;
            this.labStartupMonitor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labStartupMonitor.Location = new System.Drawing.Point(4, 79);
            this.labStartupMonitor.Name = "labStartupMonitor";
            this.labStartupMonitor.Size = new System.Drawing.Size(55, 17);
            this.labStartupMonitor.TabIndex = 31;
            this.labStartupMonitor.Text = "Monitor";
            this.labStartupMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbStartupNormal
            // 
            this.rbStartupNormal.AutoSize = true;
            // Normal is the starting choice of the four startup modes.
            this.rbStartupNormal.Checked = true;
            this.rbStartupNormal.Location = new System.Drawing.Point(14, 7);
            this.rbStartupNormal.Name = "rbStartupNormal";
            this.rbStartupNormal.Size = new System.Drawing.Size(70, 21);
            this.rbStartupNormal.TabIndex = 10;
            this.rbStartupNormal.TabStop = true;
            this.rbStartupNormal.Tag = "2";
            this.rbStartupNormal.Text = "Normal";
            this.toolTip1.SetToolTip(this.rbStartupNormal, "Start with window on the selected monitor \r\nwith normal aspect ratio and centered" +
        "");
            this.rbStartupNormal.UseVisualStyleBackColor = true;
            // 
            // rbStartupMaximized
            // 
            this.rbStartupMaximized.AutoSize = true;
            this.rbStartupMaximized.Location = new System.Drawing.Point(120, 7);
            this.rbStartupMaximized.Name = "rbStartupMaximized";
            this.rbStartupMaximized.Size = new System.Drawing.Size(89, 21);
            this.rbStartupMaximized.TabIndex = 20;
            this.rbStartupMaximized.TabStop = true;
            this.rbStartupMaximized.Tag = "1";
            this.rbStartupMaximized.Text = "Maximized";
            this.toolTip1.SetToolTip(this.rbStartupMaximized, "Start with window maximized \r\non the selected monitor");
            this.rbStartupMaximized.UseVisualStyleBackColor = true;
            // 
            // rbStartupFullScreen
            // 
            this.rbStartupFullScreen.AutoSize = true;
            this.rbStartupFullScreen.Location = new System.Drawing.Point(14, 29);
            this.rbStartupFullScreen.Name = "rbStartupFullScreen";
            this.rbStartupFullScreen.Size = new System.Drawing.Size(88, 21);
            this.rbStartupFullScreen.TabIndex = 30;
            this.rbStartupFullScreen.TabStop = true;
            this.rbStartupFullScreen.Tag = "0";
            this.rbStartupFullScreen.Text = "Full Screen";
            this.toolTip1.SetToolTip(this.rbStartupFullScreen, "Start with window in full screen mode \r\non the selected monitor");
            this.rbStartupFullScreen.UseVisualStyleBackColor = true;
            // 
            // gbMasterPanel
            // 
            this.gbMasterPanel.Controls.Add(this.panel2);
            this.gbMasterPanel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The master group starts at x=237, next to the 225 px startup group ending at 231,
            // and runs to 237 + 387 = 624.
            this.gbMasterPanel.Location = new System.Drawing.Point(237, 6);
            this.gbMasterPanel.Name = "gbMasterPanel";
            this.gbMasterPanel.Size = new System.Drawing.Size(387, 271);
            this.gbMasterPanel.TabIndex = 20;
            this.gbMasterPanel.TabStop = false;
            this.gbMasterPanel.Text = "Master Display Settings for Information Panels";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labMasterCornerRoundValue);
            this.panel2.Controls.Add(this.panel65);
            this.panel2.Controls.Add(this.label43);
            this.panel2.Controls.Add(this.panMasterPanelHeaderColor);
            this.panel2.Controls.Add(this.label37);
            this.panel2.Controls.Add(this.btnMasterPanelReset);
            this.panel2.Controls.Add(this.labMasterOpacityValue);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.panMasterPanelOutlineColor);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.panMasterPanelTintColor);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.panMasterFontShadowColor);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.panMasterFontColor);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.cbMasterFontName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(3, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(381, 247);
            this.panel2.TabIndex = 0;
            // 
            // labMasterCornerRoundValue
            // 
            this.labMasterCornerRoundValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labMasterCornerRoundValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMasterCornerRoundValue.Location = new System.Drawing.Point(331, 206);
            this.labMasterCornerRoundValue.Name = "labMasterCornerRoundValue";
            this.labMasterCornerRoundValue.Size = new System.Drawing.Size(45, 35);
            this.labMasterCornerRoundValue.TabIndex = 39;
            // Tag names the corner roundness trackbar, matching that trackbar's Tag, which names
            // this label.
            this.labMasterCornerRoundValue.Tag = "tbMasterCornerRound";
            // "20%" matches the trackbar's starting Value of 20; as with the opacity slider, Value
            // is set before ValueChanged is attached, so the handler does not run for the starting
            // value and cannot update this text.
            this.labMasterCornerRoundValue.Text = "20%";
            this.labMasterCornerRoundValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel65
            // 
            this.panel65.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel65.Controls.Add(this.tbMasterCornerRound);
            this.panel65.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel65.Location = new System.Drawing.Point(133, 206);
            this.panel65.Name = "panel65";
            this.panel65.Size = new System.Drawing.Size(200, 35);
            this.panel65.TabIndex = 38;
            // 
            // tbMasterCornerRound
            // 
            this.tbMasterCornerRound.BackColor = System.Drawing.SystemColors.Window;
            this.tbMasterCornerRound.LargeChange = 10;
            this.tbMasterCornerRound.Location = new System.Drawing.Point(0, 4);
            // Range 0 to 100 with ticks every 10, giving 11 tick marks; Minimum stays at its
            // default of 0.
            this.tbMasterCornerRound.Maximum = 100;
            this.tbMasterCornerRound.Name = "tbMasterCornerRound";
            this.tbMasterCornerRound.Size = new System.Drawing.Size(200, 45);
            this.tbMasterCornerRound.TabIndex = 26;
            this.tbMasterCornerRound.Tag = "labMasterCornerRoundValue";
            this.tbMasterCornerRound.TickFrequency = 10;
            // Assigned before the handler subscription on the next line, for the same reason as
            // the opacity sliders.
            this.tbMasterCornerRound.Value = 20;
            this.tbMasterCornerRound.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
            this.tbMasterCornerRound.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(10, 211);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(116, 17);
            this.label43.TabIndex = 37;
            this.label43.Text = "Corner Roundness";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panMasterPanelHeaderColor
            // 
            this.panMasterPanelHeaderColor.BackColor = System.Drawing.Color.Orange;
            this.panMasterPanelHeaderColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMasterPanelHeaderColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panMasterPanelHeaderColor.ForeColor = System.Drawing.Color.Orange;
            this.panMasterPanelHeaderColor.Location = new System.Drawing.Point(132, 142);
            this.panMasterPanelHeaderColor.Name = "panMasterPanelHeaderColor";
            this.panMasterPanelHeaderColor.Size = new System.Drawing.Size(200, 25);
            this.panMasterPanelHeaderColor.TabIndex = 23;
            // TabStop is set on each of the five master colour swatches, so they take part in the
            // panel's tab order.
            this.panMasterPanelHeaderColor.TabStop = true;
            this.panMasterPanelHeaderColor.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(39, 145);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(87, 17);
            this.label37.TabIndex = 36;
            this.label37.Text = "Header Color";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnMasterPanelReset
            // 
            this.btnMasterPanelReset.BackgroundImage = global::WorldClock.Properties.Resources.Reset_icon;
            this.btnMasterPanelReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            // A flat style with zero border width leaves only the icon visible, with no button
            // frame.
            this.btnMasterPanelReset.FlatAppearance.BorderSize = 0;
            this.btnMasterPanelReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMasterPanelReset.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMasterPanelReset.Location = new System.Drawing.Point(341, 3);
            this.btnMasterPanelReset.Name = "btnMasterPanelReset";
            this.btnMasterPanelReset.Size = new System.Drawing.Size(32, 32);
            this.btnMasterPanelReset.TabIndex = 35;
            this.toolTip1.SetToolTip(this.btnMasterPanelReset, "Reset all display settings to default values");
            this.btnMasterPanelReset.UseVisualStyleBackColor = true;
            // This is the only button in the method, and its tooltip describes it as a reset to
            // defaults.
            this.btnMasterPanelReset.Click += new System.EventHandler(this.btnMasterPanelReset_Click);
            // 
            // labMasterOpacityValue
            // 
            this.labMasterOpacityValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labMasterOpacityValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMasterOpacityValue.Location = new System.Drawing.Point(331, 169);
            this.labMasterOpacityValue.Name = "labMasterOpacityValue";
            this.labMasterOpacityValue.Size = new System.Drawing.Size(45, 35);
            this.labMasterOpacityValue.TabIndex = 30;
            // Tag names tbMasterOpacity, which in turn names this label, forming the same two-way
            // pair as the other sliders.
            this.labMasterOpacityValue.Tag = "tbMasterOpacity";
            // "50%" matches the starting Value of 50 set on tbMasterOpacity before its handler is
            // attached.
            this.labMasterOpacityValue.Text = "50%";
            this.labMasterOpacityValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labMasterOpacityValue.Click += new System.EventHandler(this.label_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // panel3 frames the opacity slider; the 45 px trackbar at y=4 is clipped to the
            // panel's 35 px height.
            this.panel3.Controls.Add(this.tbMasterOpacity);
            this.panel3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(132, 169);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 35);
            this.panel3.TabIndex = 26;
            // 
            // tbMasterOpacity
            // 
            this.tbMasterOpacity.BackColor = System.Drawing.SystemColors.Window;
            this.tbMasterOpacity.LargeChange = 10;
            this.tbMasterOpacity.Location = new System.Drawing.Point(0, 4);
            this.tbMasterOpacity.Maximum = 100;
            this.tbMasterOpacity.Name = "tbMasterOpacity";
            this.tbMasterOpacity.Size = new System.Drawing.Size(200, 45);
            this.tbMasterOpacity.TabIndex = 25;
            this.tbMasterOpacity.Tag = "labMasterOpacityValue";
            this.tbMasterOpacity.TickFrequency = 10;
            // Set before the ValueChanged subscription, so the starting value does not run the
            // shared handler.
            this.tbMasterOpacity.Value = 50;
            this.tbMasterOpacity.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
            this.tbMasterOpacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(74, 174);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 17);
            this.label8.TabIndex = 24;
            this.label8.Text = "Opacity";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panMasterPanelOutlineColor
            // 
            this.panMasterPanelOutlineColor.BackColor = System.Drawing.Color.Gray;
            this.panMasterPanelOutlineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMasterPanelOutlineColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panMasterPanelOutlineColor.ForeColor = System.Drawing.Color.Gray;
            this.panMasterPanelOutlineColor.Location = new System.Drawing.Point(132, 115);
            this.panMasterPanelOutlineColor.Name = "panMasterPanelOutlineColor";
            this.panMasterPanelOutlineColor.Size = new System.Drawing.Size(200, 25);
            this.panMasterPanelOutlineColor.TabIndex = 20;
            this.panMasterPanelOutlineColor.TabStop = true;
            this.panMasterPanelOutlineColor.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Captions sit about 3 px lower than their swatches (37 against 34 here) so the 17 px
            // text lines up with the middle of the 25 px swatch.
            this.label7.Location = new System.Drawing.Point(57, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 17);
            this.label7.TabIndex = 22;
            this.label7.Text = "Font Color";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panMasterPanelTintColor
            // 
            this.panMasterPanelTintColor.BackColor = System.Drawing.Color.Black;
            this.panMasterPanelTintColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMasterPanelTintColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panMasterPanelTintColor.ForeColor = System.Drawing.Color.Black;
            this.panMasterPanelTintColor.Location = new System.Drawing.Point(132, 88);
            this.panMasterPanelTintColor.Name = "panMasterPanelTintColor";
            this.panMasterPanelTintColor.Size = new System.Drawing.Size(200, 25);
            this.panMasterPanelTintColor.TabIndex = 15;
            this.panMasterPanelTintColor.TabStop = true;
            this.panMasterPanelTintColor.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // At 119 px this caption starts at x=7 so it ends at 126, like the other right-aligned
            // captions in the column.
            this.label6.Location = new System.Drawing.Point(7, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 17);
            this.label6.TabIndex = 20;
            this.label6.Text = "Font Shadow Color";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panMasterFontShadowColor
            // 
            this.panMasterFontShadowColor.BackColor = System.Drawing.Color.Black;
            this.panMasterFontShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMasterFontShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panMasterFontShadowColor.ForeColor = System.Drawing.Color.Black;
            this.panMasterFontShadowColor.Location = new System.Drawing.Point(132, 61);
            this.panMasterFontShadowColor.Name = "panMasterFontShadowColor";
            this.panMasterFontShadowColor.Size = new System.Drawing.Size(200, 25);
            this.panMasterFontShadowColor.TabIndex = 10;
            this.panMasterFontShadowColor.TabStop = true;
            this.panMasterFontShadowColor.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(41, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 17);
            this.label5.TabIndex = 18;
            this.label5.Text = "Outline Color";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panMasterFontColor
            // 
            this.panMasterFontColor.BackColor = System.Drawing.Color.White;
            this.panMasterFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMasterFontColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panMasterFontColor.ForeColor = System.Drawing.Color.White;
            this.panMasterFontColor.Location = new System.Drawing.Point(132, 34);
            this.panMasterFontColor.Name = "panMasterFontColor";
            this.panMasterFontColor.Size = new System.Drawing.Size(200, 25);
            this.panMasterFontColor.TabIndex = 5;
            this.panMasterFontColor.TabStop = true;
            this.panMasterFontColor.Click += new System.EventHandler(this.panColor_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(61, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 17);
            this.label4.TabIndex = 16;
            this.label4.Text = "Tint Color";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(93, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 17);
            this.label3.TabIndex = 15;
            this.label3.Text = "Font";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbMasterFontName
            // 
            this.cbMasterFontName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // No items are added to this combo box here, so its list is empty when this method
            // returns.
            this.cbMasterFontName.FormattingEnabled = true;
            this.cbMasterFontName.Location = new System.Drawing.Point(132, 7);
            this.cbMasterFontName.Name = "cbMasterFontName";
            this.cbMasterFontName.Size = new System.Drawing.Size(200, 25);
            this.cbMasterFontName.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabWorldMap1);
            this.tabControl.Controls.Add(this.tabWorldMap2);
            this.tabControl.Controls.Add(this.tabWorldMap3);
            this.tabControl.Controls.Add(this.tabClock);
            this.tabControl.Controls.Add(this.tabWeather1);
            this.tabControl.Controls.Add(this.tabWeather2);
            this.tabControl.Controls.Add(this.tabCalendar1);
            this.tabControl.Controls.Add(this.tabCalendar2);
            this.tabControl.Controls.Add(this.tabEvents);
            this.tabControl.Controls.Add(this.tabSunMoon);
            this.tabControl.Controls.Add(this.tabNetLoc);
            this.tabControl.Controls.Add(this.tabTaskbar);
            this.tabControl.Controls.Add(this.tabAbout);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HotTrack = true;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            // Multiline lets the 14 tab headers wrap into rows instead of scrolling. That is why
            // each page starts at y=48: the 452 px control minus 48 for headers minus 4 for the
            // border leaves the 400 px page height, and 641 − 8 gives the 633 px width.
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            // Index 0 is tabGeneral, the first page added, so the window opens on the General tab.
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(641, 452);
            this.tabControl.TabIndex = 0;
            // Fires each time the user switches tabs, including through the keyboard.
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabWorldMap1
            // 
            this.tabWorldMap1.Controls.Add(this.cbNightShadow);
            this.tabWorldMap1.Controls.Add(this.gbNightShadow);
            this.tabWorldMap1.Controls.Add(this.gbWorldMapGeneral);
            this.tabWorldMap1.Location = new System.Drawing.Point(4, 48);
            this.tabWorldMap1.Name = "tabWorldMap1";
            this.tabWorldMap1.Padding = new System.Windows.Forms.Padding(3);
            this.tabWorldMap1.Size = new System.Drawing.Size(633, 400);
            this.tabWorldMap1.TabIndex = 2;
            this.tabWorldMap1.Text = "World Map 1";
            this.tabWorldMap1.UseVisualStyleBackColor = true;
            // 
            // cbNightShadow
            // 
            this.cbNightShadow.AutoSize = true;
            this.cbNightShadow.Checked = true;
            this.cbNightShadow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNightShadow.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNightShadow.Location = new System.Drawing.Point(23, 198);
            this.cbNightShadow.Name = "cbNightShadow";
            this.cbNightShadow.Size = new System.Drawing.Size(164, 21);
            this.cbNightShadow.TabIndex = 4;
            this.cbNightShadow.Text = "Display Night Shadow";
            this.cbNightShadow.UseVisualStyleBackColor = true;
            // CheckedChanged fires on any change to Checked, including changes made by code that
            // loads settings.
            this.cbNightShadow.CheckedChanged += new System.EventHandler(this.cbNightShadow_CheckedChanged);
            // 
            // gbNightShadow
            // 
            this.gbNightShadow.Controls.Add(this.panel5);
            this.gbNightShadow.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbNightShadow.Location = new System.Drawing.Point(6, 198);
            this.gbNightShadow.Name = "gbNightShadow";
            // The group runs from y=198 to 392, inside the 400 px page, below gbWorldMapGeneral
            // which ends at 8 + 158 = 166.
            this.gbNightShadow.Size = new System.Drawing.Size(618, 194);
            this.gbNightShadow.TabIndex = 6;
            this.gbNightShadow.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panNightShadow);
            this.panel5.Controls.Add(this.panNightType);
            this.panel5.Controls.Add(this.panTerminator);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel5.Location = new System.Drawing.Point(3, 21);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(612, 170);
            this.panel5.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.gbMultiClocks);
            this.tabGeneral.Controls.Add(this.cbPlayHourlySounds);
            this.tabGeneral.Controls.Add(this.labSSNote);
            this.tabGeneral.Controls.Add(this.gbPlayHourlySounds);
            this.tabGeneral.Controls.Add(this.gbMisc);
            this.tabGeneral.Controls.Add(this.gbStartupOptions);
            this.tabGeneral.Controls.Add(this.gbMasterPanel);
            // The tab page's regular font is inherited by children that set no font; the group
            // boxes override it with bold for their captions.
            this.tabGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabGeneral.Location = new System.Drawing.Point(4, 48);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(633, 400);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = " General ";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // tabWorldMap3
            // 
            this.tabWorldMap3.Controls.Add(this.fcPanel2);
            this.tabWorldMap3.Controls.Add(this.lbSelectedLocations);
        }

        #endregion InitializeComponent...no need to examine this code
    }
}
