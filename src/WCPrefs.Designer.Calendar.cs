/*
 * Builds the Calendar 1 and Calendar 2 preference tabs of the WCPrefs form and a group of
 * schedule-panel controls. Each control gets its position, size, default value and parent, then
 * event handlers. A few handlers are shared by many controls: button_Click, trackbar_ValueChanged,
 * trackbar_KeyDown, label_Click and panColor_Click. The Tag strings set here link each trackbar,
 * its percentage label and its reset button by Name. Each container is filled with Controls.Add in
 * a fixed order, and that order also sets which sibling is drawn on top.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using HtmlAgilityPack;

namespace WorldClock {
	// Class to save/read preferences and display the main Prefs screen
	public partial class WCPrefs: Form {
		/// <summary>
		/// Only configures existing instances: every control field is used without a null check, so
		/// calling this before those fields are constructed throws NullReferenceException. Where a
		/// control gets a starting value, such as Value = 50 on the opacity trackbars, that
		/// assignment comes before its handler is attached. The handler therefore does not run for
		/// the starting value, and the matching label text is written by hand instead.
		/// </summary>
		private void InitializeCalendarTabs() {
			//
			// rbSchedulePanelPos3
			//
			rbSchedulePanelPos3.Name = "rbSchedulePanelPos3";
			// A 14 by 13 size with no Text leaves only the round radio glyph, so these position
			// buttons are told apart by where they sit in the layout, not by a caption.
			rbSchedulePanelPos3.Size = new System.Drawing.Size(14, 13);
			rbSchedulePanelPos3.TabIndex = 50;
			// Tag holds the position index as text, not as a number, so anything that reads it
			// must convert it. Across the five schedule-panel position buttons the values are the
			// unique strings "0" to "4".
			rbSchedulePanelPos3.Tag = "3";
			rbSchedulePanelPos3.UseVisualStyleBackColor = true;

			//
			// rbSchedulePanelPos4
			//
			rbSchedulePanelPos4.AutoSize = true;
			// Pos4 sits at the centre of the other buttons. Its x is (15 + 75) / 2 = 45, between
			// the Pos0 and Pos1 columns, and its y is (14 + 64) / 2 = 39, between the top row at
			// 14 and the Pos2 row at 64.
			rbSchedulePanelPos4.Location = new System.Drawing.Point(45, 39);
			rbSchedulePanelPos4.Name = "rbSchedulePanelPos4";
			rbSchedulePanelPos4.Size = new System.Drawing.Size(14, 13);
			// Tab order follows TabIndex among siblings. The values here give Pos0 10, Pos1 20,
			// Pos4 30, Pos2 40 and Pos3 50, so Tab goes top left, top right, centre, bottom left,
			// then Pos3.
			rbSchedulePanelPos4.TabIndex = 30;
			rbSchedulePanelPos4.Tag = "4";
			rbSchedulePanelPos4.UseVisualStyleBackColor = true;

			//
			// rbSchedulePanelPos2
			//
			rbSchedulePanelPos2.AutoSize = true;
			// Pos2 is the default selection of the schedule-panel position buttons; none of the
			// other four sets Checked in this method.
			rbSchedulePanelPos2.Checked = true;
			rbSchedulePanelPos2.Location = new System.Drawing.Point(15, 64);
			rbSchedulePanelPos2.Name = "rbSchedulePanelPos2";
			rbSchedulePanelPos2.Size = new System.Drawing.Size(14, 13);
			rbSchedulePanelPos2.TabIndex = 40;
			// A checked radio button keeps TabStop true so that Tab lands on the selected choice
			// of the group; the unchecked ones are reached with the arrow keys.
			rbSchedulePanelPos2.TabStop = true;
			rbSchedulePanelPos2.Tag = "2";
			rbSchedulePanelPos2.UseVisualStyleBackColor = true;

			//
			// rbSchedulePanelPos1
			//
			rbSchedulePanelPos1.AutoSize = true;
			// Pos1 shares the top row (y 14) with Pos0 and sits 60 pixels to its right, giving the
			// two columns used by the centre calculation for Pos4.
			rbSchedulePanelPos1.Location = new System.Drawing.Point(75, 14);
			rbSchedulePanelPos1.Name = "rbSchedulePanelPos1";
			rbSchedulePanelPos1.Size = new System.Drawing.Size(14, 13);
			rbSchedulePanelPos1.TabIndex = 20;
			rbSchedulePanelPos1.Tag = "1";
			rbSchedulePanelPos1.UseVisualStyleBackColor = true;

			//
			// rbSchedulePanelPos0
			//
			rbSchedulePanelPos0.AutoSize = true;
			rbSchedulePanelPos0.Location = new System.Drawing.Point(15, 14);
			rbSchedulePanelPos0.Name = "rbSchedulePanelPos0";
			rbSchedulePanelPos0.Size = new System.Drawing.Size(14, 13);
			rbSchedulePanelPos0.TabIndex = 10;
			rbSchedulePanelPos0.Tag = "0";
			rbSchedulePanelPos0.UseVisualStyleBackColor = true;

			//
			// btnSchedulePanelSizeReset
			//
			btnSchedulePanelSizeReset.Location = new System.Drawing.Point(529, 144);
			btnSchedulePanelSizeReset.Name = "btnSchedulePanelSizeReset";
			btnSchedulePanelSizeReset.Size = new System.Drawing.Size(75, 37);
			btnSchedulePanelSizeReset.TabIndex = 100;
			// Both reset buttons in this method use button_Click, and each keeps the Name of its
			// own trackbar in Tag. Renaming tbSchedulePanelScale therefore means editing this
			// string as well, or the button no longer names any existing control.
			btnSchedulePanelSizeReset.Tag = "tbSchedulePanelScale";
			btnSchedulePanelSizeReset.Text = "Reset";
			btnSchedulePanelSizeReset.UseVisualStyleBackColor = true;
			btnSchedulePanelSizeReset.Click += new EventHandler(button_Click);

			//
			// label89
			//
			label89.AutoSize = true;
			// Each control sets its own Segoe UI 9.75 point font because a control without its own
			// Font takes its parent's. The parents here include bold group boxes and a 12 point
			// tab page, so the explicit fonts keep the sizes and styles fixed wherever a control
			// is placed.
			label89.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label89.Location = new System.Drawing.Point(312, 125);
			label89.Name = "label89";
			label89.Size = new System.Drawing.Size(129, 17);
			label89.TabIndex = 44;
			label89.Text = "Schedule Panel Scale";
			label89.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panel56
			//
			panel56.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// The bordered panel is 158 by 35, while the trackbar inside it is 163 by 45 and
			// placed at (-4, 3). The panel therefore clips the trackbar's left edge and the part
			// below the panel's height, leaving the track and thumb inside a single border.
			panel56.Controls.Add(tbSchedulePanelScale);
			panel56.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel56.Location = new System.Drawing.Point(315, 145);
			panel56.Name = "panel56";
			panel56.Size = new System.Drawing.Size(158, 35);
			panel56.TabIndex = 90;

			//
			// tbSchedulePanelScale
			//
			tbSchedulePanelScale.BackColor = System.Drawing.SystemColors.Window;
			// Scale runs from -100 to 100. With TickFrequency 10 that is 21 tick marks, and
			// LargeChange 10 moves the thumb one tick per PageUp, PageDown or click on the track.
			// Value is never set, so it stays at 0, the middle of the range.
			tbSchedulePanelScale.LargeChange = 10;
			tbSchedulePanelScale.Location = new System.Drawing.Point(-4, 3);
			// Maximum is raised before Minimum is lowered. Each step keeps Minimum at or below
			// Maximum: the default 0 to 10 becomes 0 to 100, then -100 to 100.
			tbSchedulePanelScale.Maximum = 100;
			tbSchedulePanelScale.Minimum = -100;
			tbSchedulePanelScale.Name = "tbSchedulePanelScale";
			tbSchedulePanelScale.Size = new System.Drawing.Size(163, 45);
			tbSchedulePanelScale.TabIndex = 30;
			// Tag names the label that displays this trackbar's value. The trackbars differ only
			// in their Tag and range, since they share their handlers.
			tbSchedulePanelScale.Tag = "labSchedulePanelScaling";
			tbSchedulePanelScale.TickFrequency = 10;
			// All four trackbars built in this method attach these same two handlers, so the
			// handlers can tell them apart only through the sender argument and its Tag.
			tbSchedulePanelScale.ValueChanged += new EventHandler(trackbar_ValueChanged);
			tbSchedulePanelScale.KeyDown += new KeyEventHandler(trackbar_KeyDown);

			//
			// pbICalLinked
			//
			pbICalLinked.ErrorImage = null;
			pbICalLinked.InitialImage = null;
			pbICalLinked.Location = new System.Drawing.Point(536, 100);
			pbICalLinked.Name = "pbICalLinked";
			pbICalLinked.Size = new System.Drawing.Size(32, 32);
			// StretchImage scales whatever image is assigned to exactly 32 by 32 pixels, ignoring
			// its aspect ratio.
			pbICalLinked.SizeMode = PictureBoxSizeMode.StretchImage;
			pbICalLinked.TabIndex = 79;
			pbICalLinked.TabStop = false;

			//
			// pbICalUnlinked
			//
			pbICalUnlinked.ErrorImage = null;
			pbICalUnlinked.InitialImage = null;
			// The unlinked indicator sits on the same row (y 100) as the linked one. The linked
			// box ends at 536 + 32 = 568, leaving a 6-pixel gap before 574.
			pbICalUnlinked.Location = new System.Drawing.Point(574, 100);
			pbICalUnlinked.Name = "pbICalUnlinked";
			pbICalUnlinked.Size = new System.Drawing.Size(32, 32);
			pbICalUnlinked.SizeMode = PictureBoxSizeMode.StretchImage;
			pbICalUnlinked.TabIndex = 78;
			pbICalUnlinked.TabStop = false;

			//
			// rbO2013
			//
			rbO2013.AutoSize = true;
			rbO2013.Location = new System.Drawing.Point(310, 109);
			rbO2013.Name = "rbO2013";
			rbO2013.Size = new System.Drawing.Size(14, 13);
			rbO2013.TabIndex = 76;
			// Tag "0" identifies this choice to rbCalendar_CheckedChanged. CheckedChanged fires
			// both when the button becomes checked and when it becomes unchecked, so any work tied
			// to selection has to test Checked.
			rbO2013.Tag = "0";
			rbO2013.UseVisualStyleBackColor = true;
			rbO2013.CheckedChanged += new EventHandler(rbCalendar_CheckedChanged);

			//
			// btnOCal2013
			//
			btnOCal2013.AutoSize = true;
			// The radio button beside it has no Text. This button starts at x 329, 5 pixels past
			// the radio's right edge at 310 + 14 = 324, and its text serves as the caption for
			// that choice.
			btnOCal2013.Location = new System.Drawing.Point(329, 102);
			btnOCal2013.Name = "btnOCal2013";
			btnOCal2013.Size = new System.Drawing.Size(204, 29);
			btnOCal2013.TabIndex = 77;
			btnOCal2013.Text = "Outlook (Local) Setup";
			btnOCal2013.UseVisualStyleBackColor = true;
			btnOCal2013.Click += new EventHandler(btnOCal2013_Click);

			//
			// panel44
			//
			panel44.Controls.Add(cbEPOverride);
			panel44.Controls.Add(gbEPOverride);
			// Docking to the bottom lets layout replace the Location given below and stretch the
			// width to the parent's. Only the height of 364 is kept from the Size.
			panel44.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel44.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel44.Location = new System.Drawing.Point(3, 21);
			panel44.Name = "panel44";
			panel44.Size = new System.Drawing.Size(612, 364);
			panel44.TabIndex = 1;

			//
			// cbEPOverride
			//
			cbEPOverride.AutoSize = true;
			cbEPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cbEPOverride.Location = new System.Drawing.Point(16, 202);
			cbEPOverride.Name = "cbEPOverride";
			cbEPOverride.Size = new System.Drawing.Size(268, 21);
			cbEPOverride.TabIndex = 20;
			// gbEPOverride is given no Text, so this bold check box, placed on the group's top
			// edge 13 pixels in from its left side, serves as the group's caption.
			cbEPOverride.Text = "Override Master Panel Display Settings";
			cbEPOverride.UseVisualStyleBackColor = true;
			// Toggling the override fires cbEPOverride_CheckedChanged.
			cbEPOverride.CheckedChanged += new EventHandler(cbEPOverride_CheckedChanged);

			//
			// gbEPOverride
			//
			gbEPOverride.Controls.Add(panel57);
			gbEPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// The group starts at y 202 and is 159 tall, so it ends at 361, inside panel44's
			// height of 364.
			gbEPOverride.Location = new System.Drawing.Point(3, 202);
			gbEPOverride.Name = "gbEPOverride";
			gbEPOverride.Size = new System.Drawing.Size(607, 159);
			gbEPOverride.TabIndex = 30;
			gbEPOverride.TabStop = false;

			//
			// panel57
			//
			panel57.Controls.Add(label90);
			panel57.Controls.Add(label91);
			panel57.Controls.Add(panSchedulePanelFontShadowColor);
			panel57.Controls.Add(panSchedulePanelFontColor);
			panel57.Controls.Add(labSchedulePanelOpacity);
			panel57.Controls.Add(panel62);
			panel57.Controls.Add(label93);
			panel57.Controls.Add(panSchedulePanelOutlineColor);
			panel57.Controls.Add(panSchedulePanelTintColor);
			panel57.Controls.Add(label94);
			panel57.Controls.Add(label95);
			panel57.Controls.Add(label96);
			panel57.Controls.Add(cbSchedulePanelFontName);
			// Fill docking sizes the panel to the group box's display area. The Location and Size
			// reflect that area: 3 + 601 + 3 = 607 wide and 21 + 135 + 3 = 159 tall, matching
			// gbEPOverride. If the group box is resized, the panel follows it.
			panel57.Dock = System.Windows.Forms.DockStyle.Fill;
			// The Regular font is set explicitly here because otherwise this panel, and any child
			// without its own Font, would take the bold font of gbEPOverride.
			panel57.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel57.Location = new System.Drawing.Point(3, 21);
			panel57.Name = "panel57";
			panel57.Size = new System.Drawing.Size(601, 135);
			panel57.TabIndex = 1;

			//
			// label90
			//
			label90.AutoSize = true;
			label90.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// The left-column labels are sized so that each right edge lands at x 179, 6 pixels
			// before the controls at x 185. For example, 83 + 96, 92 + 87, 79 + 100 and 146 + 33
			// all equal 179. A changed caption needs a new x to keep that edge.
			label90.Location = new System.Drawing.Point(83, 40);
			label90.Name = "label90";
			label90.Size = new System.Drawing.Size(96, 17);
			label90.TabIndex = 30;
			label90.Text = "Font Text Color";
			label90.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label91
			//
			label91.AutoSize = true;
			label91.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// The right-column labels end at 293 + 146 = 439 and 319 + 120 = 439, leaving 8 pixels
			// before the swatches at x 447.
			label91.Location = new System.Drawing.Point(293, 40);
			label91.Name = "label91";
			label91.Size = new System.Drawing.Size(146, 17);
			label91.TabIndex = 29;
			label91.Text = "Font Text Shadow Color";
			label91.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panSchedulePanelFontShadowColor
			//
			panSchedulePanelFontShadowColor.BackColor = System.Drawing.Color.Black;
			panSchedulePanelFontShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panSchedulePanelFontShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panSchedulePanelFontShadowColor.ForeColor = System.Drawing.Color.Black;
			panSchedulePanelFontShadowColor.Location = new System.Drawing.Point(447, 37);
			panSchedulePanelFontShadowColor.Name = "panSchedulePanelFontShadowColor";
			panSchedulePanelFontShadowColor.Size = new System.Drawing.Size(100, 25);
			panSchedulePanelFontShadowColor.TabIndex = 30;
			// panColor_Click is attached to all twelve swatch panels in this method: four
			// schedule-panel swatches, four calendar-panel swatches, the two highlight swatches
			// and the two week-text swatches. The handler can tell them apart only by its sender.
			panSchedulePanelFontShadowColor.Click += new EventHandler(panColor_Click);

			//
			// panSchedulePanelFontColor
			//
			panSchedulePanelFontColor.BackColor = System.Drawing.Color.White;
			panSchedulePanelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panSchedulePanelFontColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panSchedulePanelFontColor.ForeColor = System.Drawing.Color.White;
			panSchedulePanelFontColor.Location = new System.Drawing.Point(185, 37);
			panSchedulePanelFontColor.Name = "panSchedulePanelFontColor";
			panSchedulePanelFontColor.Size = new System.Drawing.Size(100, 25);
			panSchedulePanelFontColor.TabIndex = 20;
			panSchedulePanelFontColor.Click += new EventHandler(panColor_Click);

			//
			// labSchedulePanelOpacity
			//
			labSchedulePanelOpacity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labSchedulePanelOpacity.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labSchedulePanelOpacity.Location = new System.Drawing.Point(384, 95);
			labSchedulePanelOpacity.Name = "labSchedulePanelOpacity";
			labSchedulePanelOpacity.Size = new System.Drawing.Size(45, 35);
			labSchedulePanelOpacity.TabIndex = 25;
			// Tag points back to the trackbar whose value this label shows, the reverse of the
			// trackbar's own Tag. label_Click is shared by the three value labels in this method,
			// so the link rests on these strings matching the Names exactly.
			labSchedulePanelOpacity.Tag = "tbSchedulePanelOpacity";
			// The text "50%" is written by hand to match the trackbar's starting Value of 50. The
			// ValueChanged handler is attached after that Value is set, so it does not update the
			// label at start-up, and changing one default means changing the other.
			labSchedulePanelOpacity.Text = "50%";
			labSchedulePanelOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labSchedulePanelOpacity.Click += new EventHandler(label_Click);

			//
			// panel62
			//
			panel62.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// This panel is 200 by 35, while its trackbar is 200 by 45 and placed at (-1, 2), so
			// only the top part of the trackbar shows inside the border.
			panel62.Controls.Add(tbSchedulePanelOpacity);
			panel62.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel62.Location = new System.Drawing.Point(185, 95);
			panel62.Name = "panel62";
			panel62.Size = new System.Drawing.Size(200, 35);
			panel62.TabIndex = 60;

			//
			// tbSchedulePanelOpacity
			//
			tbSchedulePanelOpacity.BackColor = System.Drawing.SystemColors.Window;
			tbSchedulePanelOpacity.LargeChange = 10;
			tbSchedulePanelOpacity.Location = new System.Drawing.Point(-1, 2);
			// Opacity runs from the default Minimum of 0 up to 100. With TickFrequency 10 that
			// gives 11 tick marks.
			tbSchedulePanelOpacity.Maximum = 100;
			tbSchedulePanelOpacity.Name = "tbSchedulePanelOpacity";
			tbSchedulePanelOpacity.Size = new System.Drawing.Size(200, 45);
			tbSchedulePanelOpacity.TabIndex = 11;
			tbSchedulePanelOpacity.Tag = "labSchedulePanelOpacity";
			tbSchedulePanelOpacity.TickFrequency = 10;
			// Value is set only after Maximum has become 100. TrackBar.Value throws
			// ArgumentOutOfRangeException outside Minimum to Maximum, and the default Maximum is
			// 10, so setting 50 before the Maximum line would fail.
			tbSchedulePanelOpacity.Value = 50;
			tbSchedulePanelOpacity.ValueChanged += new EventHandler(trackbar_ValueChanged);
			tbSchedulePanelOpacity.KeyDown += new KeyEventHandler(trackbar_KeyDown);

			//
			// label93
			//
			label93.AutoSize = true;
			label93.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label93.Location = new System.Drawing.Point(92, 98);
			label93.Name = "label93";
			label93.Size = new System.Drawing.Size(87, 17);
			label93.TabIndex = 24;
			label93.Text = "Panel Opacity";
			label93.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panSchedulePanelOutlineColor
			//
			panSchedulePanelOutlineColor.BackColor = System.Drawing.Color.Gray;
			panSchedulePanelOutlineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panSchedulePanelOutlineColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panSchedulePanelOutlineColor.ForeColor = System.Drawing.Color.Gray;
			panSchedulePanelOutlineColor.Location = new System.Drawing.Point(447, 66);
			panSchedulePanelOutlineColor.Name = "panSchedulePanelOutlineColor";
			panSchedulePanelOutlineColor.Size = new System.Drawing.Size(100, 25);
			panSchedulePanelOutlineColor.TabIndex = 50;
			panSchedulePanelOutlineColor.Click += new EventHandler(panColor_Click);

			//
			// panSchedulePanelTintColor
			//
			panSchedulePanelTintColor.BackColor = System.Drawing.Color.Black;
			panSchedulePanelTintColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panSchedulePanelTintColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panSchedulePanelTintColor.ForeColor = System.Drawing.Color.Black;
			panSchedulePanelTintColor.Location = new System.Drawing.Point(185, 66);
			panSchedulePanelTintColor.Name = "panSchedulePanelTintColor";
			panSchedulePanelTintColor.Size = new System.Drawing.Size(100, 25);
			panSchedulePanelTintColor.TabIndex = 40;
			panSchedulePanelTintColor.Click += new EventHandler(panColor_Click);

			//
			// label94
			//
			label94.AutoSize = true;
			label94.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label94.Location = new System.Drawing.Point(319, 69);
			label94.Name = "label94";
			label94.Size = new System.Drawing.Size(120, 17);
			label94.TabIndex = 18;
			label94.Text = "Panel Outline Color";
			label94.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label95
			//
			label95.AutoSize = true;
			label95.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label95.Location = new System.Drawing.Point(79, 69);
			label95.Name = "label95";
			label95.Size = new System.Drawing.Size(100, 17);
			label95.TabIndex = 16;
			label95.Text = "Panel Tint Color";
			label95.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label96
			//
			label96.AutoSize = true;
			label96.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label96.Location = new System.Drawing.Point(146, 11);
			label96.Name = "label96";
			label96.Size = new System.Drawing.Size(33, 17);
			label96.TabIndex = 15;
			label96.Text = "Font";
			label96.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// cbSchedulePanelFontName
			//
			cbSchedulePanelFontName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// No items are added to the font list here. The default DropDown style also accepts
			// typed text, so its text may not match any list item.
			cbSchedulePanelFontName.FormattingEnabled = true;
			cbSchedulePanelFontName.Location = new System.Drawing.Point(185, 8);
			cbSchedulePanelFontName.Name = "cbSchedulePanelFontName";
			cbSchedulePanelFontName.Size = new System.Drawing.Size(200, 25);
			cbSchedulePanelFontName.TabIndex = 10;

			//
			// tabCalendar2
			//
			tabCalendar2.Controls.Add(cbCPOverride);
			tabCalendar2.Controls.Add(gbCPOverride);
			tabCalendar2.Controls.Add(gbShowCalendar2);
			tabCalendar2.Location = new System.Drawing.Point(4, 48);
			tabCalendar2.Name = "tabCalendar2";
			// Both calendar tab pages use the same 633 by 400 size. The groups on this page end at
			// 224 + 169 = 393, leaving 7 pixels at the bottom.
			tabCalendar2.Size = new System.Drawing.Size(633, 400);
			tabCalendar2.TabIndex = 8;
			tabCalendar2.Text = "Calendar 2";
			tabCalendar2.UseVisualStyleBackColor = true;

			//
			// cbCPOverride
			//
			cbCPOverride.AutoSize = true;
			cbCPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// The check box sits 14 pixels right of gbCPOverride's left edge at x 6 and on the
			// same y, acting as the caption of a group that has no Text of its own.
			cbCPOverride.Location = new System.Drawing.Point(20, 224);
			cbCPOverride.Name = "cbCPOverride";
			cbCPOverride.Size = new System.Drawing.Size(268, 21);
			cbCPOverride.TabIndex = 10;
			cbCPOverride.Text = "Override Master Panel Display Settings";
			cbCPOverride.UseVisualStyleBackColor = true;
			cbCPOverride.CheckedChanged += new EventHandler(cbCPOverride_CheckedChanged);

			//
			// gbCPOverride
			//
			gbCPOverride.Controls.Add(panel9);
			gbCPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbCPOverride.Location = new System.Drawing.Point(6, 224);
			gbCPOverride.Name = "gbCPOverride";
			gbCPOverride.Size = new System.Drawing.Size(618, 169);
			gbCPOverride.TabIndex = 20;
			gbCPOverride.TabStop = false;

			//
			// panel9
			//
			panel9.Controls.Add(label52);
			panel9.Controls.Add(label60);
			panel9.Controls.Add(panCalendarPanelFontShadowColor);
			panel9.Controls.Add(panCalendarPanelFontColor);
			panel9.Controls.Add(labCalendarPanelOpacity);
			panel9.Controls.Add(panel27);
			panel9.Controls.Add(label77);
			panel9.Controls.Add(panCalendarPanelOutlineColor);
			panel9.Controls.Add(panCalendarPanelTintColor);
			panel9.Controls.Add(label78);
			panel9.Controls.Add(label79);
			panel9.Controls.Add(label80);
			panel9.Controls.Add(cbCalendarPanelFontName);
			panel9.Dock = System.Windows.Forms.DockStyle.Fill;
			panel9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel9.Location = new System.Drawing.Point(3, 21);
			panel9.Name = "panel9";
			// The docked size matches gbCPOverride's display area: 3 + 612 + 3 = 618 wide and 21 +
			// 145 + 3 = 169 tall.
			panel9.Size = new System.Drawing.Size(612, 145);
			panel9.TabIndex = 1;

			//
			// label52
			//
			label52.AutoSize = true;
			label52.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// These labels end at x 171: 75 + 96, 84 + 87, 71 + 100 and 138 + 33 each equal 171.
			// The right-column labels end at 431, and the controls start at about 177 and 439.
			label52.Location = new System.Drawing.Point(75, 42);
			label52.Name = "label52";
			label52.Size = new System.Drawing.Size(96, 17);
			label52.TabIndex = 30;
			label52.Text = "Font Text Color";
			label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label60
			//
			label60.AutoSize = true;
			label60.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label60.Location = new System.Drawing.Point(285, 42);
			label60.Name = "label60";
			label60.Size = new System.Drawing.Size(146, 17);
			label60.TabIndex = 29;
			label60.Text = "Font Text Shadow Color";
			label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panCalendarPanelFontShadowColor
			//
			panCalendarPanelFontShadowColor.BackColor = System.Drawing.Color.Black;
			panCalendarPanelFontShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCalendarPanelFontShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCalendarPanelFontShadowColor.ForeColor = System.Drawing.Color.Black;
			panCalendarPanelFontShadowColor.Location = new System.Drawing.Point(439, 39);
			panCalendarPanelFontShadowColor.Name = "panCalendarPanelFontShadowColor";
			panCalendarPanelFontShadowColor.Size = new System.Drawing.Size(100, 25);
			panCalendarPanelFontShadowColor.TabIndex = 30;
			// The calendar-panel swatches share panColor_Click with the schedule-panel swatches
			// above.
			panCalendarPanelFontShadowColor.Click += new EventHandler(panColor_Click);

			//
			// panCalendarPanelFontColor
			//
			panCalendarPanelFontColor.BackColor = System.Drawing.Color.White;
			panCalendarPanelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCalendarPanelFontColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCalendarPanelFontColor.ForeColor = System.Drawing.Color.White;
			panCalendarPanelFontColor.Location = new System.Drawing.Point(178, 39);
			panCalendarPanelFontColor.Name = "panCalendarPanelFontColor";
			panCalendarPanelFontColor.Size = new System.Drawing.Size(100, 25);
			panCalendarPanelFontColor.TabIndex = 20;
			panCalendarPanelFontColor.Click += new EventHandler(panColor_Click);

			//
			// labCalendarPanelOpacity
			//
			labCalendarPanelOpacity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labCalendarPanelOpacity.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labCalendarPanelOpacity.Location = new System.Drawing.Point(377, 101);
			labCalendarPanelOpacity.Name = "labCalendarPanelOpacity";
			labCalendarPanelOpacity.Size = new System.Drawing.Size(45, 35);
			labCalendarPanelOpacity.TabIndex = 70;
			// Tag links this label to tbCalendarPanelOpacity, and the trackbar's own Tag links
			// back. The hand-written "50%" matches that trackbar's starting Value of 50.
			labCalendarPanelOpacity.Tag = "tbCalendarPanelOpacity";
			labCalendarPanelOpacity.Text = "50%";
			labCalendarPanelOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labCalendarPanelOpacity.Click += new EventHandler(label_Click);

			//
			// panel27
			//
			panel27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel27.Controls.Add(tbCalendarPanelOpacity);
			panel27.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel27.Location = new System.Drawing.Point(178, 101);
			panel27.Name = "panel27";
			panel27.Size = new System.Drawing.Size(200, 35);
			panel27.TabIndex = 60;

			//
			// tbCalendarPanelOpacity
			//
			tbCalendarPanelOpacity.BackColor = System.Drawing.SystemColors.Window;
			tbCalendarPanelOpacity.LargeChange = 10;
			// Unlike the schedule opacity trackbar at (-1, 2), this one starts at (0, 3) in its
			// 200 by 35 panel. Only its lower part is clipped.
			tbCalendarPanelOpacity.Location = new System.Drawing.Point(0, 3);
			tbCalendarPanelOpacity.Maximum = 100;
			tbCalendarPanelOpacity.Name = "tbCalendarPanelOpacity";
			tbCalendarPanelOpacity.Size = new System.Drawing.Size(200, 45);
			tbCalendarPanelOpacity.TabIndex = 60;
			tbCalendarPanelOpacity.Tag = "labCalendarPanelOpacity";
			tbCalendarPanelOpacity.TickFrequency = 10;
			// As with the schedule opacity trackbar, Maximum must already be 100 when Value is set
			// to 50, or the assignment throws.
			tbCalendarPanelOpacity.Value = 50;
			tbCalendarPanelOpacity.ValueChanged += new EventHandler(trackbar_ValueChanged);
			tbCalendarPanelOpacity.KeyDown += new KeyEventHandler(trackbar_KeyDown);

			//
			// label77
			//
			label77.AutoSize = true;
			label77.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label77.Location = new System.Drawing.Point(84, 105);
			label77.Name = "label77";
			label77.Size = new System.Drawing.Size(87, 17);
			label77.TabIndex = 24;
			label77.Text = "Panel Opacity";
			label77.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panCalendarPanelOutlineColor
			//
			panCalendarPanelOutlineColor.BackColor = System.Drawing.Color.Gray;
			panCalendarPanelOutlineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCalendarPanelOutlineColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCalendarPanelOutlineColor.ForeColor = System.Drawing.Color.Gray;
			panCalendarPanelOutlineColor.Location = new System.Drawing.Point(439, 70);
			panCalendarPanelOutlineColor.Name = "panCalendarPanelOutlineColor";
			panCalendarPanelOutlineColor.Size = new System.Drawing.Size(100, 25);
			panCalendarPanelOutlineColor.TabIndex = 50;
			panCalendarPanelOutlineColor.Click += new EventHandler(panColor_Click);

			//
			// panCalendarPanelTintColor
			//
			panCalendarPanelTintColor.BackColor = System.Drawing.Color.Black;
			panCalendarPanelTintColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCalendarPanelTintColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCalendarPanelTintColor.ForeColor = System.Drawing.Color.Black;
			panCalendarPanelTintColor.Location = new System.Drawing.Point(177, 70);
			panCalendarPanelTintColor.Name = "panCalendarPanelTintColor";
			panCalendarPanelTintColor.Size = new System.Drawing.Size(100, 25);
			panCalendarPanelTintColor.TabIndex = 40;
			panCalendarPanelTintColor.Click += new EventHandler(panColor_Click);

			//
			// label78
			//
			label78.AutoSize = true;
			label78.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label78.Location = new System.Drawing.Point(311, 73);
			label78.Name = "label78";
			label78.Size = new System.Drawing.Size(120, 17);
			label78.TabIndex = 18;
			label78.Text = "Panel Outline Color";
			label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label79
			//
			label79.AutoSize = true;
			label79.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label79.Location = new System.Drawing.Point(71, 73);
			label79.Name = "label79";
			label79.Size = new System.Drawing.Size(100, 17);
			label79.TabIndex = 16;
			label79.Text = "Panel Tint Color";
			label79.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label80
			//
			label80.AutoSize = true;
			label80.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label80.Location = new System.Drawing.Point(138, 11);
			label80.Name = "label80";
			label80.Size = new System.Drawing.Size(33, 17);
			label80.TabIndex = 15;
			label80.Text = "Font";

			//
			// cbCalendarPanelFontName
			//
			cbCalendarPanelFontName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cbCalendarPanelFontName.FormattingEnabled = true;
			cbCalendarPanelFontName.Location = new System.Drawing.Point(177, 8);
			cbCalendarPanelFontName.Name = "cbCalendarPanelFontName";
			cbCalendarPanelFontName.Size = new System.Drawing.Size(200, 25);
			cbCalendarPanelFontName.TabIndex = 10;

			//
			// gbShowCalendar2
			//
			gbShowCalendar2.Controls.Add(panel10);
			// Unlike the override groups, this group has its own bold caption, so it needs no
			// check box on its edge.
			gbShowCalendar2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbShowCalendar2.Location = new System.Drawing.Point(6, 5);
			gbShowCalendar2.Name = "gbShowCalendar2";
			gbShowCalendar2.Size = new System.Drawing.Size(618, 215);
			gbShowCalendar2.TabIndex = 0;
			gbShowCalendar2.TabStop = false;
			gbShowCalendar2.Text = "Calendar Panel Settings";

			//
			// panel10
			//
			panel10.Controls.Add(labCalendarPanelScaling);
			panel10.Controls.Add(btnCalendarPanelSizeReset);
			panel10.Controls.Add(label36);
			panel10.Controls.Add(panel18);
			panel10.Controls.Add(gbCalendarPanelPosition);
			panel10.Dock = System.Windows.Forms.DockStyle.Fill;
			panel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel10.Location = new System.Drawing.Point(3, 21);
			panel10.Name = "panel10";
			panel10.Size = new System.Drawing.Size(612, 191);
			panel10.TabIndex = 0;

			//
			// labCalendarPanelScaling
			//
			labCalendarPanelScaling.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			labCalendarPanelScaling.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labCalendarPanelScaling.Location = new System.Drawing.Point(403, 144);
			labCalendarPanelScaling.Name = "labCalendarPanelScaling";
			labCalendarPanelScaling.Size = new System.Drawing.Size(55, 35);
			labCalendarPanelScaling.TabIndex = 76;
			labCalendarPanelScaling.Tag = "tbCalendarPanelScale";
			// The text "0%" matches the starting Value of tbCalendarPanelScale, which stays at 0
			// because only its range is set. The range -100 to 100 puts 0 in the middle.
			labCalendarPanelScaling.Text = "0%";
			labCalendarPanelScaling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labCalendarPanelScaling.Click += new EventHandler(label_Click);

			//
			// btnCalendarPanelSizeReset
			//
			btnCalendarPanelSizeReset.Location = new System.Drawing.Point(464, 143);
			btnCalendarPanelSizeReset.Name = "btnCalendarPanelSizeReset";
			btnCalendarPanelSizeReset.Size = new System.Drawing.Size(75, 37);
			btnCalendarPanelSizeReset.TabIndex = 20;
			// Tag is the Name of the trackbar this button resets; it matches the Tag on
			// labCalendarPanelScaling, which points to the same trackbar.
			btnCalendarPanelSizeReset.Tag = "tbCalendarPanelScale";
			btnCalendarPanelSizeReset.Text = "Reset";
			btnCalendarPanelSizeReset.UseVisualStyleBackColor = true;
			btnCalendarPanelSizeReset.Click += new EventHandler(button_Click);

			//
			// label36
			//
			label36.AutoSize = true;
			label36.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label36.Location = new System.Drawing.Point(67, 148);
			label36.Name = "label36";
			label36.Size = new System.Drawing.Size(129, 17);
			label36.TabIndex = 67;
			label36.Text = "Calendar Panel Scale";
			label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panel18
			//
			panel18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel18.Controls.Add(tbCalendarPanelScale);
			panel18.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel18.Location = new System.Drawing.Point(204, 144);
			panel18.Name = "panel18";
			panel18.Size = new System.Drawing.Size(200, 35);
			panel18.TabIndex = 20;

			//
			// tbCalendarPanelScale
			//
			tbCalendarPanelScale.BackColor = System.Drawing.SystemColors.Window;
			// Scale runs from -100 to 100 with 21 tick marks, the same range as the schedule-panel
			// scale trackbar. Maximum is set before Minimum, and Value is left at 0.
			tbCalendarPanelScale.LargeChange = 10;
			tbCalendarPanelScale.Location = new System.Drawing.Point(0, 3);
			tbCalendarPanelScale.Maximum = 100;
			tbCalendarPanelScale.Minimum = -100;
			tbCalendarPanelScale.Name = "tbCalendarPanelScale";
			tbCalendarPanelScale.Size = new System.Drawing.Size(200, 45);
			tbCalendarPanelScale.TabIndex = 10;
			tbCalendarPanelScale.Tag = "labCalendarPanelScaling";
			tbCalendarPanelScale.TickFrequency = 10;
			tbCalendarPanelScale.ValueChanged += new EventHandler(trackbar_ValueChanged);
			tbCalendarPanelScale.KeyDown += new KeyEventHandler(trackbar_KeyDown);

			//
			// gbCalendarPanelPosition
			//
			gbCalendarPanelPosition.Controls.Add(panel16);
			gbCalendarPanelPosition.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbCalendarPanelPosition.Location = new System.Drawing.Point(5, 4);
			gbCalendarPanelPosition.Name = "gbCalendarPanelPosition";
			gbCalendarPanelPosition.Size = new System.Drawing.Size(603, 131);
			gbCalendarPanelPosition.TabIndex = 10;
			gbCalendarPanelPosition.TabStop = false;
			gbCalendarPanelPosition.Text = "Screen Position";

			//
			// panel16
			//
			panel16.Controls.Add(label12);
			panel16.Controls.Add(nudCalendarPanelYOffset);
			panel16.Controls.Add(label16);
			panel16.Controls.Add(nudCalendarPanelXOffset);
			panel16.Controls.Add(rbCalendarPanelPos3);
			panel16.Controls.Add(rbCalendarPanelPos2);
			panel16.Controls.Add(rbCalendarPanelPos1);
			panel16.Controls.Add(rbCalendarPanelPos0);
			panel16.Dock = System.Windows.Forms.DockStyle.Fill;
			panel16.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel16.Location = new System.Drawing.Point(3, 21);
			panel16.Name = "panel16";
			panel16.Size = new System.Drawing.Size(597, 107);
			panel16.TabIndex = 0;

			//
			// label12
			//
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(273, 66);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(104, 17);
			label12.TabIndex = 62;
			label12.Text = "Y Position Offset";

			//
			// nudCalendarPanelYOffset
			//
			nudCalendarPanelYOffset.Location = new System.Drawing.Point(383, 64);
			// The decimal is built from its four-int form: the low, middle and high 32-bit words
			// of the magnitude, then a flags word. {1000, 0, 0, 0} is 1000. In the Minimum the
			// flags word -2147483648 has only bit 31, the sign bit, set and a scale of 0, so it is
			// -1000. The Y offset therefore ranges from -1000 to 1000.
			nudCalendarPanelYOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			nudCalendarPanelYOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			nudCalendarPanelYOffset.Name = "nudCalendarPanelYOffset";
			nudCalendarPanelYOffset.Size = new System.Drawing.Size(60, 25);
			nudCalendarPanelYOffset.TabIndex = 60;
			nudCalendarPanelYOffset.TextAlign = HorizontalAlignment.Center;

			//
			// label16
			//
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(272, 20);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(105, 17);
			label16.TabIndex = 60;
			label16.Text = "X Position Offset";

			//
			// nudCalendarPanelXOffset
			//
			nudCalendarPanelXOffset.Location = new System.Drawing.Point(383, 18);
			// Same encoding as the Y offset: the X offset also runs from 1000 down to -1000, the
			// sign coming from the flags word of the Minimum.
			nudCalendarPanelXOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			nudCalendarPanelXOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			nudCalendarPanelXOffset.Name = "nudCalendarPanelXOffset";
			nudCalendarPanelXOffset.Size = new System.Drawing.Size(60, 25);
			nudCalendarPanelXOffset.TabIndex = 50;
			nudCalendarPanelXOffset.TextAlign = HorizontalAlignment.Center;

			//
			// rbCalendarPanelPos3
			//
			rbCalendarPanelPos3.AutoSize = true;
			// The four calendar-panel radio buttons form a two-by-two grid at x 154 and 214 and y
			// 22 and 72. Tag 0 is top left, 1 top right, 2 bottom left and 3 bottom right, and
			// TabIndex rises in the same order.
			rbCalendarPanelPos3.Location = new System.Drawing.Point(214, 72);
			rbCalendarPanelPos3.Name = "rbCalendarPanelPos3";
			rbCalendarPanelPos3.Size = new System.Drawing.Size(14, 13);
			rbCalendarPanelPos3.TabIndex = 40;
			rbCalendarPanelPos3.Tag = "3";
			rbCalendarPanelPos3.UseVisualStyleBackColor = true;

			//
			// rbCalendarPanelPos2
			//
			rbCalendarPanelPos2.AutoSize = true;
			rbCalendarPanelPos2.Location = new System.Drawing.Point(154, 72);
			rbCalendarPanelPos2.Name = "rbCalendarPanelPos2";
			rbCalendarPanelPos2.Size = new System.Drawing.Size(14, 13);
			rbCalendarPanelPos2.TabIndex = 30;
			rbCalendarPanelPos2.Tag = "2";
			rbCalendarPanelPos2.UseVisualStyleBackColor = true;

			//
			// rbCalendarPanelPos1
			//
			rbCalendarPanelPos1.AutoSize = true;
			rbCalendarPanelPos1.Location = new System.Drawing.Point(214, 22);
			rbCalendarPanelPos1.Name = "rbCalendarPanelPos1";
			rbCalendarPanelPos1.Size = new System.Drawing.Size(14, 13);
			rbCalendarPanelPos1.TabIndex = 20;
			rbCalendarPanelPos1.Tag = "1";
			rbCalendarPanelPos1.UseVisualStyleBackColor = true;

			//
			// rbCalendarPanelPos0
			//
			rbCalendarPanelPos0.AutoSize = true;
			// Pos0, the top-left choice, is the default. It is the only calendar-panel position
			// button with Checked set, so it also keeps TabStop.
			rbCalendarPanelPos0.Checked = true;
			rbCalendarPanelPos0.Location = new System.Drawing.Point(154, 22);
			rbCalendarPanelPos0.Name = "rbCalendarPanelPos0";
			rbCalendarPanelPos0.Size = new System.Drawing.Size(14, 13);
			rbCalendarPanelPos0.TabIndex = 10;
			rbCalendarPanelPos0.TabStop = true;
			rbCalendarPanelPos0.Tag = "0";
			rbCalendarPanelPos0.UseVisualStyleBackColor = true;

			//
			// tabCalendar1
			//
			tabCalendar1.Controls.Add(cbShowCalendar);
			tabCalendar1.Controls.Add(gbShowCalendar1);
			// This tab page uses a 12 point font. Its children set 9.75 point explicitly, and any
			// control added here without its own Font would take the 12 point size.
			tabCalendar1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tabCalendar1.Location = new System.Drawing.Point(4, 48);
			tabCalendar1.Name = "tabCalendar1";
			tabCalendar1.Size = new System.Drawing.Size(633, 400);
			tabCalendar1.TabIndex = 7;
			tabCalendar1.Text = "Calendar 1";
			tabCalendar1.UseVisualStyleBackColor = true;

			//
			// cbShowCalendar
			//
			cbShowCalendar.AutoSize = true;
			// With UseVisualStyleBackColor false, the Window BackColor is painted behind the text.
			// This opaque background covers the group box frame line running under the check box.
			cbShowCalendar.BackColor = System.Drawing.SystemColors.Window;
			cbShowCalendar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cbShowCalendar.Location = new System.Drawing.Point(17, 8);
			cbShowCalendar.Name = "cbShowCalendar";
			cbShowCalendar.Size = new System.Drawing.Size(118, 21);
			cbShowCalendar.TabIndex = 0;
			cbShowCalendar.Text = "Show Calendar";
			cbShowCalendar.UseVisualStyleBackColor = false;
			// Showing or hiding the calendar fires cbShowCalendar_CheckedChanged.
			cbShowCalendar.CheckedChanged += new EventHandler(cbShowCalendar_CheckedChanged);

			//
			// gbShowCalendar1
			//
			gbShowCalendar1.Controls.Add(panel22);
			gbShowCalendar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbShowCalendar1.Location = new System.Drawing.Point(8, 8);
			gbShowCalendar1.Name = "gbShowCalendar1";
			// The group is 614 by 383 at (8, 8), so it nearly fills the 633 by 400 tab page.
			gbShowCalendar1.Size = new System.Drawing.Size(614, 383);
			gbShowCalendar1.TabIndex = 10;
			gbShowCalendar1.TabStop = false;

			//
			// panel22
			//
			panel22.Controls.Add(cbHolidaysRectangleEnabled);
			panel22.Controls.Add(gbHighlightHolidays);
			panel22.Controls.Add(cbCircleTodayEnabled);
			panel22.Controls.Add(gbCircleTodayEnabled);
			panel22.Controls.Add(gbGeneralSettings);
			panel22.Controls.Add(gbNumberOfMonths);
			panel22.Controls.Add(gbCalendarStyle);
			panel22.Dock = System.Windows.Forms.DockStyle.Fill;
			panel22.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel22.Location = new System.Drawing.Point(3, 21);
			panel22.Name = "panel22";
			panel22.Size = new System.Drawing.Size(608, 359);
			panel22.TabIndex = 0;

			//
			// cbHolidaysRectangleEnabled
			//
			cbHolidaysRectangleEnabled.AutoSize = true;
			cbHolidaysRectangleEnabled.BackColor = System.Drawing.SystemColors.Window;
			cbHolidaysRectangleEnabled.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cbHolidaysRectangleEnabled.Location = new System.Drawing.Point(330, 185);
			cbHolidaysRectangleEnabled.Name = "cbHolidaysRectangleEnabled";
			cbHolidaysRectangleEnabled.Size = new System.Drawing.Size(231, 21);
			cbHolidaysRectangleEnabled.TabIndex = 60;
			cbHolidaysRectangleEnabled.Text = "Draw Rectangle Around Holidays";
			cbHolidaysRectangleEnabled.UseVisualStyleBackColor = false;
			// This box subscribes to CheckStateChanged, not CheckedChanged. For a two-state check
			// box like this one, both change together on each toggle.
			cbHolidaysRectangleEnabled.CheckStateChanged += new EventHandler(cbHighlightHolidays_CheckStateChanged);

			//
			// gbHighlightHolidays
			//
			gbHighlightHolidays.Controls.Add(panel23);
			gbHighlightHolidays.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbHighlightHolidays.Location = new System.Drawing.Point(313, 185);
			gbHighlightHolidays.Name = "gbHighlightHolidays";
			// The group is 290 by 168 from y 185, so it ends at y 353, level with
			// gbGeneralSettings beside it.
			gbHighlightHolidays.Size = new System.Drawing.Size(290, 168);
			gbHighlightHolidays.TabIndex = 70;
			gbHighlightHolidays.TabStop = false;

			//
			// panel23
			//
			panel23.Controls.Add(cbRectangleFilled);
			panel23.Controls.Add(label1);
			panel23.Controls.Add(cbUseEnglishHolidayName);
			panel23.Controls.Add(label2);
			panel23.Controls.Add(nudRectangleYOffset);
			panel23.Controls.Add(label104);
			panel23.Controls.Add(nudRectangleXOffset);
			panel23.Controls.Add(label54);
			panel23.Controls.Add(cbHolidayCounties);
			panel23.Controls.Add(cbHolidayCountries);
			panel23.Controls.Add(label53);
			panel23.Controls.Add(panRectangleColor);
			panel23.Dock = System.Windows.Forms.DockStyle.Fill;
			panel23.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel23.Location = new System.Drawing.Point(3, 21);
			panel23.Name = "panel23";
			panel23.Size = new System.Drawing.Size(284, 144);
			panel23.TabIndex = 0;

			//
			// cbRectangleFilled
			//
			cbRectangleFilled.AutoSize = true;
			cbRectangleFilled.Checked = true;
			// Checked and CheckState both state the same default, so fill is on at start-up. For a
			// two-state check box they mirror each other, so a changed default must change both
			// lines.
			cbRectangleFilled.CheckState = System.Windows.Forms.CheckState.Checked;
			cbRectangleFilled.Location = new System.Drawing.Point(172, 117);
			cbRectangleFilled.Name = "cbRectangleFilled";
			cbRectangleFilled.Size = new System.Drawing.Size(103, 21);
			cbRectangleFilled.TabIndex = 70;
			cbRectangleFilled.Text = "Fill Rectangle";
			// toolTip1 is one component shared by the controls given tips here. SetToolTip stores
			// the text per control, and it is shown when the pointer rests on that control.
			toolTip1.SetToolTip(cbRectangleFilled, "Fill rectangle with solid Rectangle Color");
			cbRectangleFilled.UseVisualStyleBackColor = true;

			//
			// label1
			//
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point(8, 61);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(101, 17);
			label1.TabIndex = 69;
			label1.Text = "Rectangle Color";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// cbUseEnglishHolidayName
			//
			cbUseEnglishHolidayName.AutoSize = true;
			cbUseEnglishHolidayName.Checked = true;
			cbUseEnglishHolidayName.CheckState = System.Windows.Forms.CheckState.Checked;
			cbUseEnglishHolidayName.Location = new System.Drawing.Point(11, 117);
			cbUseEnglishHolidayName.Name = "cbUseEnglishHolidayName";
			cbUseEnglishHolidayName.Size = new System.Drawing.Size(133, 21);
			cbUseEnglishHolidayName.TabIndex = 60;
			cbUseEnglishHolidayName.Text = "Use English Name";
			// This tip describes the two naming choices: English when checked, the local language
			// when cleared.
			toolTip1.SetToolTip(cbUseEnglishHolidayName, "If checked use English name otherwise use local language name");
			cbUseEnglishHolidayName.UseVisualStyleBackColor = true;

			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(151, 91);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(83, 17);
			label2.TabIndex = 81;
			label2.Text = "Rect Y Offset";
			label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// nudRectangleYOffset
			//
			nudRectangleYOffset.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			nudRectangleYOffset.Location = new System.Drawing.Point(235, 89);
			// Only Minimum is set, to -100 via the sign bit in the flags word. Maximum keeps the
			// NumericUpDown default of 100, so the offset runs from -100 to 100.
			nudRectangleYOffset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			nudRectangleYOffset.Name = "nudRectangleYOffset";
			nudRectangleYOffset.Size = new System.Drawing.Size(40, 25);
			nudRectangleYOffset.TabIndex = 50;
			nudRectangleYOffset.TextAlign = HorizontalAlignment.Center;

			//
			// label104
			//
			label104.AutoSize = true;
			label104.Location = new System.Drawing.Point(19, 91);
			label104.Name = "label104";
			label104.Size = new System.Drawing.Size(84, 17);
			label104.TabIndex = 80;
			label104.Text = "Rect X Offset";
			label104.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// nudRectangleXOffset
			//
			nudRectangleXOffset.Location = new System.Drawing.Point(105, 89);
			// As with the Y offset, the X offset runs from -100 to the default Maximum of 100.
			nudRectangleXOffset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			nudRectangleXOffset.Name = "nudRectangleXOffset";
			nudRectangleXOffset.Size = new System.Drawing.Size(40, 25);
			nudRectangleXOffset.TabIndex = 40;
			nudRectangleXOffset.TextAlign = HorizontalAlignment.Center;

			//
			// label54
			//
			label54.AutoSize = true;
			label54.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label54.Location = new System.Drawing.Point(18, 34);
			label54.Name = "label54";
			label54.Size = new System.Drawing.Size(91, 17);
			label54.TabIndex = 76;
			label54.Text = "State/Province";
			label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// cbHolidayCounties
			//
			cbHolidayCounties.DropDownWidth = 166;
			cbHolidayCounties.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cbHolidayCounties.FormattingEnabled = true;
			cbHolidayCounties.Location = new System.Drawing.Point(115, 31);
			cbHolidayCounties.Name = "cbHolidayCounties";
			cbHolidayCounties.Size = new System.Drawing.Size(160, 25);
			cbHolidayCounties.TabIndex = 20;

			//
			// cbHolidayCountries
			//
			cbHolidayCountries.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// Country has TabIndex 10 and state/province 20, so Tab reaches the country list
			// first.
			cbHolidayCountries.FormattingEnabled = true;
			cbHolidayCountries.Location = new System.Drawing.Point(115, 4);
			cbHolidayCountries.Name = "cbHolidayCountries";
			cbHolidayCountries.Size = new System.Drawing.Size(160, 25);
			cbHolidayCountries.TabIndex = 10;
			// SelectedIndexChanged fires whenever the selected index changes, including when code
			// assigns SelectedIndex, and with -1 when the selection is cleared. The state/province
			// list attaches no handler here.
			cbHolidayCountries.SelectedIndexChanged += new EventHandler(cbHolidayCountries_SelectedIndexChanged);

			//
			// label53
			//
			label53.AutoSize = true;
			label53.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label53.Location = new System.Drawing.Point(56, 7);
			label53.Name = "label53";
			label53.Size = new System.Drawing.Size(53, 17);
			label53.TabIndex = 72;
			label53.Text = "Country";
			label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panRectangleColor
			//
			panRectangleColor.BackColor = System.Drawing.Color.DodgerBlue;
			panRectangleColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panRectangleColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panRectangleColor.ForeColor = System.Drawing.Color.DodgerBlue;
			panRectangleColor.Location = new System.Drawing.Point(115, 58);
			panRectangleColor.Name = "panRectangleColor";
			panRectangleColor.Size = new System.Drawing.Size(160, 25);
			panRectangleColor.TabIndex = 30;
			panRectangleColor.Click += new EventHandler(panColor_Click);

			//
			// cbCircleTodayEnabled
			//
			cbCircleTodayEnabled.AutoSize = true;
			cbCircleTodayEnabled.BackColor = System.Drawing.SystemColors.Window;
			cbCircleTodayEnabled.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// This check box is drawn over gbCircleTodayEnabled's top edge at y 5, 17 pixels right
			// of the group's left edge at x 313. It acts as the group's caption.
			cbCircleTodayEnabled.Location = new System.Drawing.Point(330, 5);
			cbCircleTodayEnabled.Name = "cbCircleTodayEnabled";
			cbCircleTodayEnabled.Size = new System.Drawing.Size(214, 21);
			cbCircleTodayEnabled.TabIndex = 30;
			cbCircleTodayEnabled.Text = "Draw Rectangle Around Today";
			cbCircleTodayEnabled.UseVisualStyleBackColor = false;
			// Toggling the today highlight fires cbCircleTodayEnabled_CheckedChanged.
			cbCircleTodayEnabled.CheckedChanged += new EventHandler(cbCircleTodayEnabled_CheckedChanged);

			//
			// gbCircleTodayEnabled
			//
			gbCircleTodayEnabled.Controls.Add(panel20);
			gbCircleTodayEnabled.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbCircleTodayEnabled.Location = new System.Drawing.Point(313, 5);
			gbCircleTodayEnabled.Name = "gbCircleTodayEnabled";
			gbCircleTodayEnabled.Size = new System.Drawing.Size(290, 179);
			gbCircleTodayEnabled.TabIndex = 40;
			gbCircleTodayEnabled.TabStop = false;

			//
			// panel20
			//
			panel20.Controls.Add(cbCircleFilled);
			panel20.Controls.Add(label82);
			panel20.Controls.Add(panCircleColor);
			panel20.Controls.Add(label70);
			panel20.Controls.Add(nudCircleYOffset);
			panel20.Controls.Add(label81);
			panel20.Controls.Add(nudCircleXOffset);
			panel20.Dock = System.Windows.Forms.DockStyle.Fill;
			panel20.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel20.Location = new System.Drawing.Point(3, 21);
			panel20.Name = "panel20";
			panel20.Size = new System.Drawing.Size(284, 155);
			panel20.TabIndex = 0;

			//
			// cbCircleFilled
			//
			cbCircleFilled.AutoSize = true;
			cbCircleFilled.Checked = true;
			// Fill starts on; Checked and CheckState are set to the same state.
			cbCircleFilled.CheckState = System.Windows.Forms.CheckState.Checked;
			cbCircleFilled.Location = new System.Drawing.Point(11, 122);
			cbCircleFilled.Name = "cbCircleFilled";
			cbCircleFilled.Size = new System.Drawing.Size(230, 21);
			cbCircleFilled.TabIndex = 40;
			cbCircleFilled.Text = "Fill Rectangle With Rectangle Color";
			cbCircleFilled.UseVisualStyleBackColor = true;

			//
			// label82
			//
			label82.AutoSize = true;
			label82.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label82.Location = new System.Drawing.Point(8, 16);
			label82.Name = "label82";
			label82.Size = new System.Drawing.Size(101, 17);
			label82.TabIndex = 68;
			label82.Text = "Rectangle Color";
			label82.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panCircleColor
			//
			panCircleColor.BackColor = System.Drawing.Color.Maroon;
			panCircleColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCircleColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCircleColor.ForeColor = System.Drawing.Color.Maroon;
			panCircleColor.Location = new System.Drawing.Point(115, 13);
			panCircleColor.Name = "panCircleColor";
			panCircleColor.Size = new System.Drawing.Size(160, 25);
			panCircleColor.TabIndex = 10;
			panCircleColor.Tag = "Yellow";
			panCircleColor.Click += new EventHandler(panColor_Click);

			//
			// label70
			//
			label70.AutoSize = true;
			label70.Location = new System.Drawing.Point(8, 85);
			label70.Name = "label70";
			label70.Size = new System.Drawing.Size(115, 17);
			label70.TabIndex = 66;
			label70.Text = "Rectangle Y Offset";
			label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// nudCircleYOffset
			//
			nudCircleYOffset.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			nudCircleYOffset.Location = new System.Drawing.Point(130, 83);
			// The Y offset runs from -100 (sign bit in the flags word) to the default Maximum of
			// 100.
			nudCircleYOffset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			nudCircleYOffset.Name = "nudCircleYOffset";
			nudCircleYOffset.Size = new System.Drawing.Size(40, 25);
			nudCircleYOffset.TabIndex = 30;
			nudCircleYOffset.TextAlign = HorizontalAlignment.Center;

			//
			// label81
			//
			label81.AutoSize = true;
			// The X offset row (y 54) sits above the Y offset row (y 85), and both boxes line up
			// at x 130.
			label81.Location = new System.Drawing.Point(8, 54);
			label81.Name = "label81";
			label81.Size = new System.Drawing.Size(116, 17);
			label81.TabIndex = 64;
			label81.Text = "Rectangle X Offset";
			label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// nudCircleXOffset
			//
			nudCircleXOffset.Location = new System.Drawing.Point(130, 52);
			// The X offset has the same -100 to 100 range as the Y offset.
			nudCircleXOffset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			nudCircleXOffset.Name = "nudCircleXOffset";
			nudCircleXOffset.Size = new System.Drawing.Size(40, 25);
			nudCircleXOffset.TabIndex = 20;
			nudCircleXOffset.TextAlign = HorizontalAlignment.Center;

			//
			// gbGeneralSettings
			//
			gbGeneralSettings.Controls.Add(panel19);
			gbGeneralSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbGeneralSettings.Location = new System.Drawing.Point(4, 185);
			gbGeneralSettings.Name = "gbGeneralSettings";
			// The group is 306 by 168 at (4, 185), so it ends at x 310, 3 pixels before the
			// right-column groups at x 313.
			gbGeneralSettings.Size = new System.Drawing.Size(306, 168);
			gbGeneralSettings.TabIndex = 50;
			gbGeneralSettings.TabStop = false;
			gbGeneralSettings.Text = "Miscellaneous Settings";

			//
			// panel19
			//
			panel19.Controls.Add(label83);
			panel19.Controls.Add(label84);
			panel19.Controls.Add(panCalendarPanelColorSW);
			panel19.Controls.Add(panCalendarPanelColorTW);
			panel19.Controls.Add(cbCalendarPanelFirstDayOfWeekIsMonday);
			panel19.Controls.Add(cbCalendarPanelShowWeekNos);
			panel19.Controls.Add(label116);
			panel19.Controls.Add(label115);
			panel19.Controls.Add(nudTooltipDisplayTime);
			panel19.Dock = System.Windows.Forms.DockStyle.Fill;
			panel19.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel19.Location = new System.Drawing.Point(3, 21);
			panel19.Name = "panel19";
			panel19.Size = new System.Drawing.Size(300, 144);
			panel19.TabIndex = 0;

			//
			// label83
			//
			label83.AutoSize = true;
			label83.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// Both color labels end at x 182 (10 + 172 and 65 + 117), 4 pixels before the swatches
			// at x 186.
			label83.Location = new System.Drawing.Point(10, 18);
			label83.Name = "label83";
			label83.Size = new System.Drawing.Size(172, 17);
			label83.TabIndex = 34;
			label83.Text = "Weekend/Week # Text Color";
			label83.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// label84
			//
			label84.AutoSize = true;
			label84.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label84.Location = new System.Drawing.Point(65, 48);
			label84.Name = "label84";
			label84.Size = new System.Drawing.Size(117, 17);
			label84.TabIndex = 33;
			label84.Text = "Text Shadow Color";
			label84.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			//
			// panCalendarPanelColorSW
			//
			panCalendarPanelColorSW.BackColor = System.Drawing.Color.Black;
			panCalendarPanelColorSW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCalendarPanelColorSW.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCalendarPanelColorSW.ForeColor = System.Drawing.Color.Black;
			panCalendarPanelColorSW.Location = new System.Drawing.Point(186, 45);
			panCalendarPanelColorSW.Name = "panCalendarPanelColorSW";
			panCalendarPanelColorSW.Size = new System.Drawing.Size(100, 25);
			panCalendarPanelColorSW.TabIndex = 20;
			panCalendarPanelColorSW.Click += new EventHandler(panColor_Click);

			//
			// panCalendarPanelColorTW
			//
			panCalendarPanelColorTW.BackColor = System.Drawing.Color.Yellow;
			// The text swatch starts Yellow and sits on the upper row (y 15); the shadow swatch
			// starts Black on the row below (y 45).
			panCalendarPanelColorTW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panCalendarPanelColorTW.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panCalendarPanelColorTW.ForeColor = System.Drawing.Color.Yellow;
			panCalendarPanelColorTW.Location = new System.Drawing.Point(186, 15);
			panCalendarPanelColorTW.Name = "panCalendarPanelColorTW";
			panCalendarPanelColorTW.Size = new System.Drawing.Size(100, 25);
			panCalendarPanelColorTW.TabIndex = 10;
			panCalendarPanelColorTW.Click += new EventHandler(panColor_Click);

			//
			// cbCalendarPanelFirstDayOfWeekIsMonday
			//
			cbCalendarPanelFirstDayOfWeekIsMonday.AutoSize = true;
			// The first-day check box sits at y 108, below both color rows of panel19.
			cbCalendarPanelFirstDayOfWeekIsMonday.Location = new System.Drawing.Point(17, 108);
		}
	}
}
