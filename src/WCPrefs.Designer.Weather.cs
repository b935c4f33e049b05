/*
 * Sets up a calendar options group and two weather preference tabs: each control gets its parent,
 * position, size, caption, default value, tab order and, where needed, an event handler on the
 * form. The method only assigns properties and subscriptions to controls already held in the
 * form's fields, so those fields must be constructed before it runs. Nesting runs tab page, then
 * group box, then docked panel, then control, and radio buttons that share a parent form one
 * exclusive choice. Several controls name a partner control through a Tag string, and several
 * events share one handler, so each handler has to tell its sources apart by sender. In every
 * block that wires an event, the subscription comes after the defaults, so setting those defaults
 * here does not call any handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using HtmlAgilityPack;
using Microsoft.Identity.Client;
using Newtonsoft.Json.Linq;
using WorldClock.Properties;

namespace WorldClock
{
	public partial class WCPrefs : Form
	{
		/// <summary>
		/// Works only on existing field instances: every statement dereferences this.x without
		/// creating it, so a field that is still null throws NullReferenceException. Calling the
		/// method a second time would subscribe every handler again, because += adds to an event
		/// rather than replacing it, and each event would then reach its handler twice.
		/// </summary>
		private void InitializeWeatherTabs()
		{
			// TabIndex values on this page step in tens (10, 20, 30, 40, 50), which leaves room to
			// slot a new control between two others without renumbering.
			this.cbCalendarPanelFirstDayOfWeekIsMonday.Name = "cbCalendarPanelFirstDayOfWeekIsMonday";
			this.cbCalendarPanelFirstDayOfWeekIsMonday.Size = new System.Drawing.Size(197, 21);
			this.cbCalendarPanelFirstDayOfWeekIsMonday.TabIndex = 40;
			this.cbCalendarPanelFirstDayOfWeekIsMonday.Text = "First Day of Week is Monday ";
			this.cbCalendarPanelFirstDayOfWeekIsMonday.UseVisualStyleBackColor = true;
			//
			// cbCalendarPanelShowWeekNos
			//
			this.cbCalendarPanelShowWeekNos.AutoSize = true;
			// The week-number check box sits at y 78; the hidden tooltip row below sits at y 114
			// to 116, out of sight until it is made visible.
			this.cbCalendarPanelShowWeekNos.Location = new System.Drawing.Point(17, 78);
			this.cbCalendarPanelShowWeekNos.Name = "cbCalendarPanelShowWeekNos";
			this.cbCalendarPanelShowWeekNos.Size = new System.Drawing.Size(219, 21);
			this.cbCalendarPanelShowWeekNos.TabIndex = 30;
			// ISO 8601 week numbering starts weeks on Monday and makes week 1 the week that holds
			// the year's first Thursday; the caption promises that rule to the user.
			this.cbCalendarPanelShowWeekNos.Text = "Show Week Numbers (ISO 8601) ";
			this.cbCalendarPanelShowWeekNos.UseVisualStyleBackColor = true;
			//
			// label116
			//
			this.label116.AutoSize = true;
			this.label116.Location = new System.Drawing.Point(188, 116);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(57, 17);
			this.label116.TabIndex = 67;
			this.label116.Text = "Seconds";
			this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label116, label115 and nudTooltipDisplayTime are all created with Visible = false,
			// so the tooltip row is neither drawn nor reachable with Tab until something sets
			// Visible back to true.
			this.label116.Visible = false;
			//
			// label115
			//
			this.label115.AutoSize = true;
			this.label115.Location = new System.Drawing.Point(10, 116);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(126, 17);
			this.label115.TabIndex = 66;
			this.label115.Text = "Tooltip Display Time";
			this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label115.Visible = false;
			//
			// nudTooltipDisplayTime
			//
			this.nudTooltipDisplayTime.Location = new System.Drawing.Point(142, 114);
			// new decimal(int[]) takes {low, mid, high, flags}: the first three ints form a 96-bit
			// magnitude and flags holds the scale and sign, so {10, 0, 0, 0} is plain 10 and {2,
			// 0, 0, 0} below is 2.
			this.nudTooltipDisplayTime.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// The range 2 to 10 is set before Value, so the default of 5 is checked against the
			// final bounds rather than the control's initial 0 to 100.
			this.nudTooltipDisplayTime.Minimum = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.nudTooltipDisplayTime.Name = "nudTooltipDisplayTime";
			this.nudTooltipDisplayTime.Size = new System.Drawing.Size(40, 25);
			this.nudTooltipDisplayTime.TabIndex = 65;
			this.nudTooltipDisplayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// Value must lie within Minimum and Maximum when assigned, or NumericUpDown throws
			// ArgumentOutOfRangeException; assigning it last, after both bounds, keeps that
			// ordering safe if the bounds are ever moved.
			this.nudTooltipDisplayTime.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			// Hidden like its two labels; the 5-second default still applies to whatever reads
			// Value, since visibility does not change it.
			this.nudTooltipDisplayTime.Visible = false;
			//
			// gbNumberOfMonths
			//
			this.gbNumberOfMonths.Controls.Add(this.panel14);
			// Font is an ambient property: a child without its own Font takes its parent's. The
			// bold face here is meant for the caption, so panel14 sets Regular to stop the radio
			// buttons inside from inheriting bold.
			this.gbNumberOfMonths.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbNumberOfMonths.Location = new System.Drawing.Point(158, 5);
			this.gbNumberOfMonths.Name = "gbNumberOfMonths";
			this.gbNumberOfMonths.Size = new System.Drawing.Size(152, 179);
			this.gbNumberOfMonths.TabIndex = 20;
			this.gbNumberOfMonths.TabStop = false;
			this.gbNumberOfMonths.Text = "Number of Months";
			//
			// panel14
			//
			this.panel14.Controls.Add(this.rbCalendarMonths3LTN);
			// All five month radio buttons share panel14 as parent, so checking any one clears the
			// other four; moving one to another container would split it into its own group.
			this.panel14.Controls.Add(this.rbCalendarMonths3TNN);
			this.panel14.Controls.Add(this.rbCalendarMonths1);
			this.panel14.Controls.Add(this.rbCalendarMonths2TN);
			this.panel14.Controls.Add(this.rbCalendarMonths2LT);
			// With Dock = Fill the panel takes the group box's display area, so the Location and
			// Size below are what docking produces: 152 - 6 = 146 wide and 179 - 21 - 3 = 155
			// high, starting at (3, 21) under the caption.
			this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
			// Regular here overrides the bold inherited from gbNumberOfMonths, as described above.
			this.panel14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel14.Location = new System.Drawing.Point(3, 21);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(146, 155);
			this.panel14.TabIndex = 0;
			//
			// rbCalendarMonths3LTN
			//
			this.rbCalendarMonths3LTN.AutoSize = true;
			// The buttons stand top to bottom at y 12, 40, 68, 95 and 122, about 27 to 28 px
			// apart. They are added bottom-first, but Tab and arrow order follow TabIndex 10 to
			// 50, which runs top to bottom.
			this.rbCalendarMonths3LTN.Location = new System.Drawing.Point(25, 122);
			this.rbCalendarMonths3LTN.Name = "rbCalendarMonths3LTN";
			this.rbCalendarMonths3LTN.Size = new System.Drawing.Size(113, 21);
			this.rbCalendarMonths3LTN.TabIndex = 50;
			// Tags in this group are "2" for This Month, "1" for This, Next, and "0" for the other
			// three, so the Tag alone cannot tell the three "0" buttons apart; code that needs the
			// exact choice also has to check which button is Checked.
			this.rbCalendarMonths3LTN.Tag = "0";
			this.rbCalendarMonths3LTN.Text = "Last, This, Next";
			this.rbCalendarMonths3LTN.UseVisualStyleBackColor = true;
			//
			// rbCalendarMonths3TNN
			//
			this.rbCalendarMonths3TNN.AutoSize = true;
			this.rbCalendarMonths3TNN.Location = new System.Drawing.Point(25, 95);
			this.rbCalendarMonths3TNN.Name = "rbCalendarMonths3TNN";
			this.rbCalendarMonths3TNN.Size = new System.Drawing.Size(110, 21);
			this.rbCalendarMonths3TNN.TabIndex = 40;
			this.rbCalendarMonths3TNN.Tag = "0";
			this.rbCalendarMonths3TNN.Text = "This, Next Two";
			this.rbCalendarMonths3TNN.UseVisualStyleBackColor = true;
			//
			// rbCalendarMonths1
			//
			this.rbCalendarMonths1.AutoSize = true;
			// This Month is the default. As the checked button it also carries TabStop = true,
			// which makes it the one Tab lands on when entering the group.
			this.rbCalendarMonths1.Checked = true;
			this.rbCalendarMonths1.Location = new System.Drawing.Point(26, 12);
			this.rbCalendarMonths1.Name = "rbCalendarMonths1";
			this.rbCalendarMonths1.Size = new System.Drawing.Size(91, 21);
			this.rbCalendarMonths1.TabIndex = 10;
			this.rbCalendarMonths1.TabStop = true;
			// The only month option with Tag "2".
			this.rbCalendarMonths1.Tag = "2";
			this.rbCalendarMonths1.Text = "This Month";
			this.rbCalendarMonths1.UseVisualStyleBackColor = true;
			//
			// rbCalendarMonths2TN
			//
			this.rbCalendarMonths2TN.AutoSize = true;
			this.rbCalendarMonths2TN.Location = new System.Drawing.Point(26, 40);
			this.rbCalendarMonths2TN.Name = "rbCalendarMonths2TN";
			this.rbCalendarMonths2TN.Size = new System.Drawing.Size(83, 21);
			this.rbCalendarMonths2TN.TabIndex = 20;
			this.rbCalendarMonths2TN.Tag = "1";
			this.rbCalendarMonths2TN.Text = "This, Next";
			this.rbCalendarMonths2TN.UseVisualStyleBackColor = true;
			//
			// rbCalendarMonths2LT
			//
			this.rbCalendarMonths2LT.AutoSize = true;
			this.rbCalendarMonths2LT.Location = new System.Drawing.Point(26, 68);
			this.rbCalendarMonths2LT.Name = "rbCalendarMonths2LT";
			this.rbCalendarMonths2LT.Size = new System.Drawing.Size(79, 21);
			this.rbCalendarMonths2LT.TabIndex = 30;
			this.rbCalendarMonths2LT.Tag = "0";
			this.rbCalendarMonths2LT.Text = "Last, This";
			this.rbCalendarMonths2LT.UseVisualStyleBackColor = true;
			//
			// gbCalendarStyle
			//
			this.gbCalendarStyle.Controls.Add(this.panel17);
			// Same bold-caption pattern as gbNumberOfMonths; the two boxes stand side by side,
			// this one at x 4 with width 151 and the other at x 158, leaving a 3 px gap.
			this.gbCalendarStyle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbCalendarStyle.Location = new System.Drawing.Point(4, 5);
			this.gbCalendarStyle.Name = "gbCalendarStyle";
			this.gbCalendarStyle.Size = new System.Drawing.Size(151, 179);
			this.gbCalendarStyle.TabIndex = 10;
			this.gbCalendarStyle.TabStop = false;
			this.gbCalendarStyle.Text = "Calendar Style";
			//
			// panel17
			//
			this.panel17.Controls.Add(this.rbCalendarStyleColumn);
			this.panel17.Controls.Add(this.rbCalendarStyleRow);
			this.panel17.Controls.Add(this.rbCalendarStyleCorner);
			this.panel17.Dock = System.Windows.Forms.DockStyle.Fill;
			// Regular font so the three style buttons do not inherit the group box's bold.
			this.panel17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel17.Location = new System.Drawing.Point(3, 21);
			this.panel17.Name = "panel17";
			this.panel17.Size = new System.Drawing.Size(145, 155);
			this.panel17.TabIndex = 0;
			//
			// rbCalendarStyleColumn
			//
			this.rbCalendarStyleColumn.AutoSize = true;
			// Column is the default style. The Tags run "2", "1", "0" for Column, Row and Corner,
			// top to bottom at y 39, 67 and 95, 28 px apart.
			this.rbCalendarStyleColumn.Checked = true;
			this.rbCalendarStyleColumn.Location = new System.Drawing.Point(17, 39);
			this.rbCalendarStyleColumn.Name = "rbCalendarStyleColumn";
			this.rbCalendarStyleColumn.Size = new System.Drawing.Size(70, 21);
			this.rbCalendarStyleColumn.TabIndex = 10;
			this.rbCalendarStyleColumn.TabStop = true;
			// Unlike the month group, every style button has its own Tag value, so the Tag alone
			// identifies the choice.
			this.rbCalendarStyleColumn.Tag = "2";
			this.rbCalendarStyleColumn.Text = "Column";
			this.rbCalendarStyleColumn.UseVisualStyleBackColor = true;
			//
			// rbCalendarStyleRow
			//
			this.rbCalendarStyleRow.AutoSize = true;
			this.rbCalendarStyleRow.Location = new System.Drawing.Point(17, 67);
			this.rbCalendarStyleRow.Name = "rbCalendarStyleRow";
			this.rbCalendarStyleRow.Size = new System.Drawing.Size(51, 21);
			this.rbCalendarStyleRow.TabIndex = 20;
			this.rbCalendarStyleRow.Tag = "1";
			this.rbCalendarStyleRow.Text = "Row";
			this.rbCalendarStyleRow.UseVisualStyleBackColor = true;
			//
			// rbCalendarStyleCorner
			//
			this.rbCalendarStyleCorner.AutoSize = true;
			this.rbCalendarStyleCorner.Location = new System.Drawing.Point(17, 95);
			this.rbCalendarStyleCorner.Name = "rbCalendarStyleCorner";
			this.rbCalendarStyleCorner.Size = new System.Drawing.Size(66, 21);
			this.rbCalendarStyleCorner.TabIndex = 30;
			this.rbCalendarStyleCorner.Tag = "0";
			this.rbCalendarStyleCorner.Text = "Corner";
			this.rbCalendarStyleCorner.UseVisualStyleBackColor = true;
			//
			// tabWeather2
			//
			this.tabWeather2.Controls.Add(this.cbShowWeather);
			// cbShowWeather is added before gbWPSettings, which puts it earlier in the Controls
			// collection and so in front in z-order. It sits at y 4, the same top edge as the
			// untitled group box, so it is drawn over the frame where a caption would go.
			this.tabWeather2.Controls.Add(this.gbWPSettings);
			this.tabWeather2.Controls.Add(this.cbWPOverride);
			this.tabWeather2.Controls.Add(this.gbWPOverride);
			// TabIndex 4 places this page before tabWeather1 (TabIndex 5) when the page headers
			// are tabbed through, although its caption reads "Weather 2".
			this.tabWeather2.Location = new System.Drawing.Point(4, 48);
			this.tabWeather2.Name = "tabWeather2";
			this.tabWeather2.Size = new System.Drawing.Size(633, 400);
			this.tabWeather2.TabIndex = 4;
			this.tabWeather2.Text = "Weather 2";
			this.tabWeather2.UseVisualStyleBackColor = true;
			//
			// cbShowWeather
			//
			this.cbShowWeather.AutoSize = true;
			this.cbShowWeather.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.cbShowWeather.Location = new System.Drawing.Point(15, 4);
			this.cbShowWeather.Name = "cbShowWeather";
			this.cbShowWeather.Size = new System.Drawing.Size(116, 21);
			this.cbShowWeather.TabIndex = 21;
			this.cbShowWeather.Text = "Show Weather";
			this.cbShowWeather.UseVisualStyleBackColor = true;
			// Checked is never assigned in this method, so the handler does not run during setup;
			// its first call comes when the box is toggled later.
			this.cbShowWeather.CheckedChanged += new System.EventHandler(this.cbShowWeather_CheckedChanged);
			//
			// gbWPSettings
			//
			this.gbWPSettings.Controls.Add(this.panel21);
			this.gbWPSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbWPSettings.Location = new System.Drawing.Point(6, 4);
			this.gbWPSettings.Name = "gbWPSettings";
			// The box spans y 4 to 4 + 215 = 219. gbWPOverride starts at 225, leaving a 6 px gap,
			// and cbWPOverride overlays its top edge at that same y.
			this.gbWPSettings.Size = new System.Drawing.Size(618, 215);
			this.gbWPSettings.TabIndex = 0;
			this.gbWPSettings.TabStop = false;
			//
			// panel21
			//
			this.panel21.Controls.Add(this.labWeatherPanelScaling);
			// panel21 holds the position group, the scale label, track bar panel and Reset button;
			// the scale row sits at y 145 to 149, below the position group, which ends at 3 + 131
			// = 134.
			this.panel21.Controls.Add(this.gbWeatherPanelPosition);
			this.panel21.Controls.Add(this.btnWeatherPanelSizeReset);
			this.panel21.Controls.Add(this.label33);
			this.panel21.Controls.Add(this.panel26);
			this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel21.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel21.Location = new System.Drawing.Point(3, 21);
			this.panel21.Name = "panel21";
			// 612 x 191 is the group's 618 x 215 minus 6 px of side borders and 21 + 3 px of top
			// and bottom, as produced by Dock = Fill.
			this.panel21.Size = new System.Drawing.Size(612, 191);
			this.panel21.TabIndex = 0;
			//
			// labWeatherPanelScaling
			//
			this.labWeatherPanelScaling.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// A bordered readout to the right of the scale track bar: the track bar panel ends at
			// x 202 + 200 = 402, and this label starts at 401, overlapping it by 1 px so the
			// borders meet.
			this.labWeatherPanelScaling.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labWeatherPanelScaling.Location = new System.Drawing.Point(401, 145);
			this.labWeatherPanelScaling.Name = "labWeatherPanelScaling";
			this.labWeatherPanelScaling.Size = new System.Drawing.Size(55, 35);
			this.labWeatherPanelScaling.TabIndex = 77;
			// The Tag holds the Name of the track bar this label reads out, and the track bar's
			// Tag holds this label's Name, so the two point at each other by string; renaming
			// either control without updating both Tags breaks the pairing.
			this.labWeatherPanelScaling.Tag = "tbWeatherPanelScale";
			// Text starts at "0%" to match the track bar's Value, which stays at its default 0
			// here; no ValueChanged occurs during setup to fill the label in.
			this.labWeatherPanelScaling.Text = "0%";
			this.labWeatherPanelScaling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// label_Click also serves labWeatherPanelOpacity, so it gets the clicked label as
			// sender and has only that label's Tag to find the track bar it belongs to.
			this.labWeatherPanelScaling.Click += new System.EventHandler(this.label_Click);
			//
			// gbWeatherPanelPosition
			//
			this.gbWeatherPanelPosition.Controls.Add(this.panel66);
			// Two bordered panels share this group, panel66 docked Right and panel24 docked Left.
			// The display width is 600 - 6 = 594, panel24 takes 342 and panel66 takes 246, and 594
			// - 342 - 246 = 6 px of gap is left between them.
			this.gbWeatherPanelPosition.Controls.Add(this.panel24);
			this.gbWeatherPanelPosition.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbWeatherPanelPosition.Location = new System.Drawing.Point(6, 3);
			this.gbWeatherPanelPosition.Name = "gbWeatherPanelPosition";
			// The Locations below follow from docking: panel24 at x 3, and panel66 at x 351 = 3 +
			// 342 + 6, ending at 351 + 246 = 597 = 600 - 3.
			this.gbWeatherPanelPosition.Size = new System.Drawing.Size(600, 131);
			this.gbWeatherPanelPosition.TabIndex = 10;
			this.gbWeatherPanelPosition.TabStop = false;
			this.gbWeatherPanelPosition.Text = "Positioning";
			//
			// panel66
			//
			this.panel66.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel66.Controls.Add(this.label123);
			this.panel66.Controls.Add(this.nudWSpeedYOffset);
			this.panel66.Controls.Add(this.label124);
			this.panel66.Controls.Add(this.nudWSpeedXOffset);
			// Dock = Right keeps this panel against the group's right border if the group is
			// resized; the Location on the next line is only what docking produced at this size.
			this.panel66.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel66.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel66.Location = new System.Drawing.Point(351, 21);
			this.panel66.Name = "panel66";
			this.panel66.Size = new System.Drawing.Size(246, 107);
			this.panel66.TabIndex = 1;
			//
			// label123
			//
			this.label123.AutoSize = true;
			this.label123.Location = new System.Drawing.Point(29, 66);
			this.label123.Name = "label123";
			this.label123.Size = new System.Drawing.Size(129, 17);
			this.label123.TabIndex = 66;
			this.label123.Text = "Wind Speed Y Offset";
			this.label123.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// nudWSpeedYOffset
			//
			this.nudWSpeedYOffset.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nudWSpeedYOffset.Location = new System.Drawing.Point(164, 64);
			// The flags int -2147483648 is 0x80000000, the sign bit, so this Minimum is -100.
			// Maximum is not set, so it keeps NumericUpDown's default 100, giving -100 to 100 with
			// Value at its default 0.
			this.nudWSpeedYOffset.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.nudWSpeedYOffset.Name = "nudWSpeedYOffset";
			this.nudWSpeedYOffset.Size = new System.Drawing.Size(40, 25);
			this.nudWSpeedYOffset.TabIndex = 30;
			this.nudWSpeedYOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// label124
			//
			this.label124.AutoSize = true;
			this.label124.Location = new System.Drawing.Point(28, 20);
			this.label124.Name = "label124";
			this.label124.Size = new System.Drawing.Size(130, 17);
			this.label124.TabIndex = 64;
			this.label124.Text = "Wind Speed X Offset";
			this.label124.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// nudWSpeedXOffset
			//
			this.nudWSpeedXOffset.Location = new System.Drawing.Point(164, 18);
			// Same -100 Minimum as the Y offset; the X box sets no Font of its own, so it inherits
			// Regular from panel66.
			this.nudWSpeedXOffset.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.nudWSpeedXOffset.Name = "nudWSpeedXOffset";
			this.nudWSpeedXOffset.Size = new System.Drawing.Size(40, 25);
			this.nudWSpeedXOffset.TabIndex = 20;
			this.nudWSpeedXOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// panel24
			//
			this.panel24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel24.Controls.Add(this.label31);
			// panel24 holds both panel-offset spinners and all five position radio buttons;
			// because the five buttons share this parent they form one exclusive group.
			this.panel24.Controls.Add(this.nudWeatherPanelYOffset);
			this.panel24.Controls.Add(this.label32);
			this.panel24.Controls.Add(this.nudWeatherPanelXOffset);
			this.panel24.Controls.Add(this.rbWeatherPanelPos3);
			this.panel24.Controls.Add(this.rbWeatherPanelPos4);
			this.panel24.Controls.Add(this.rbWeatherPanelPos2);
			this.panel24.Controls.Add(this.rbWeatherPanelPos1);
			this.panel24.Controls.Add(this.rbWeatherPanelPos0);
			// Dock = Left pins this panel to the group's left border; its 342 px width leaves the
			// remaining space for panel66 on the right.
			this.panel24.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel24.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel24.Location = new System.Drawing.Point(3, 21);
			this.panel24.Name = "panel24";
			this.panel24.Size = new System.Drawing.Size(342, 107);
			this.panel24.TabIndex = 0;
			//
			// label31
			//
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(124, 66);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(139, 17);
			this.label31.TabIndex = 62;
			this.label31.Text = "Panel Y Position Offset";
			//
			// nudWeatherPanelYOffset
			//
			this.nudWeatherPanelYOffset.Location = new System.Drawing.Point(265, 64);
			// Bounds of ±1000: {1000, 0, 0, 0} is 1000, and the same magnitude with the sign bit
			// in flags is -1000.
			this.nudWeatherPanelYOffset.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.nudWeatherPanelYOffset.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			-2147483648});
			this.nudWeatherPanelYOffset.Name = "nudWeatherPanelYOffset";
			// 60 px wide, against 40 for the ±100 spinners, so a value such as -1000 (five
			// characters) fits.
			this.nudWeatherPanelYOffset.Size = new System.Drawing.Size(60, 25);
			this.nudWeatherPanelYOffset.TabIndex = 70;
			this.nudWeatherPanelYOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// label32
			//
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(123, 20);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(140, 17);
			this.label32.TabIndex = 60;
			this.label32.Text = "Panel X Position Offset";
			//
			// nudWeatherPanelXOffset
			//
			this.nudWeatherPanelXOffset.Location = new System.Drawing.Point(265, 18);
			this.nudWeatherPanelXOffset.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.nudWeatherPanelXOffset.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			-2147483648});
			this.nudWeatherPanelXOffset.Name = "nudWeatherPanelXOffset";
			this.nudWeatherPanelXOffset.Size = new System.Drawing.Size(60, 25);
			this.nudWeatherPanelXOffset.TabIndex = 60;
			this.nudWeatherPanelXOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// rbWeatherPanelPos3
			//
			this.rbWeatherPanelPos3.AutoSize = true;
			// The five position buttons have no Text and are 14 x 13, drawn as bare dots in a
			// grid: Pos0 (24,22) and Pos1 (90,22) on the top row, Pos2 (24,72) and Pos3 (90,72) on
			// the bottom row, and Pos4 at (57,47), the midpoint, since 57 = (24 + 90) / 2 and 47 =
			// (22 + 72) / 2.
			this.rbWeatherPanelPos3.Location = new System.Drawing.Point(90, 72);
			this.rbWeatherPanelPos3.Name = "rbWeatherPanelPos3";
			this.rbWeatherPanelPos3.Size = new System.Drawing.Size(14, 13);
			this.rbWeatherPanelPos3.TabIndex = 50;
			// Each Tag is the digit in the button's Name plus one: Pos3 has "4", and across the
			// group the Tags run "1" to "5", never "0".
			this.rbWeatherPanelPos3.Tag = "4";
			this.rbWeatherPanelPos3.UseVisualStyleBackColor = true;
			//
			// rbWeatherPanelPos4
			//
			this.rbWeatherPanelPos4.AutoSize = true;
			this.rbWeatherPanelPos4.Location = new System.Drawing.Point(57, 47);
			this.rbWeatherPanelPos4.Name = "rbWeatherPanelPos4";
			this.rbWeatherPanelPos4.Size = new System.Drawing.Size(14, 13);
			// TabIndex puts the centre button (30) between the top row (10, 20) and the bottom row
			// (40, 50), so keyboard order reads top, centre, bottom.
			this.rbWeatherPanelPos4.TabIndex = 30;
			this.rbWeatherPanelPos4.Tag = "5";
			this.rbWeatherPanelPos4.UseVisualStyleBackColor = true;
			//
			// rbWeatherPanelPos2
			//
			this.rbWeatherPanelPos2.AutoSize = true;
			this.rbWeatherPanelPos2.Location = new System.Drawing.Point(24, 72);
			this.rbWeatherPanelPos2.Name = "rbWeatherPanelPos2";
			this.rbWeatherPanelPos2.Size = new System.Drawing.Size(14, 13);
			this.rbWeatherPanelPos2.TabIndex = 40;
			this.rbWeatherPanelPos2.Tag = "3";
			this.rbWeatherPanelPos2.UseVisualStyleBackColor = true;
			//
			// rbWeatherPanelPos1
			//
			this.rbWeatherPanelPos1.AutoSize = true;
			this.rbWeatherPanelPos1.Location = new System.Drawing.Point(90, 22);
			this.rbWeatherPanelPos1.Name = "rbWeatherPanelPos1";
			this.rbWeatherPanelPos1.Size = new System.Drawing.Size(14, 13);
			this.rbWeatherPanelPos1.TabIndex = 20;
			this.rbWeatherPanelPos1.Tag = "2";
			this.rbWeatherPanelPos1.UseVisualStyleBackColor = true;
			//
			// rbWeatherPanelPos0
			//
			this.rbWeatherPanelPos0.AutoSize = true;
			// Pos0, the top-left dot with Tag "1", is the default.
			this.rbWeatherPanelPos0.Checked = true;
			this.rbWeatherPanelPos0.Location = new System.Drawing.Point(24, 22);
			this.rbWeatherPanelPos0.Name = "rbWeatherPanelPos0";
			this.rbWeatherPanelPos0.Size = new System.Drawing.Size(14, 13);
			this.rbWeatherPanelPos0.TabIndex = 10;
			this.rbWeatherPanelPos0.TabStop = true;
			// Tag "1" is the lowest value in the position group.
			this.rbWeatherPanelPos0.Tag = "1";
			this.rbWeatherPanelPos0.UseVisualStyleBackColor = true;
			//
			// btnWeatherPanelSizeReset
			//
			this.btnWeatherPanelSizeReset.Location = new System.Drawing.Point(462, 144);
			this.btnWeatherPanelSizeReset.Name = "btnWeatherPanelSizeReset";
			this.btnWeatherPanelSizeReset.Size = new System.Drawing.Size(75, 37);
			this.btnWeatherPanelSizeReset.TabIndex = 48;
			// Same Tag value as labWeatherPanelScaling: the Reset button names the scale track bar
			// it acts on, by Name.
			this.btnWeatherPanelSizeReset.Tag = "tbWeatherPanelScale";
			this.btnWeatherPanelSizeReset.Text = "Reset";
			this.btnWeatherPanelSizeReset.UseVisualStyleBackColor = true;
			// button_Click is a shared handler, so it receives this button as sender and has only
			// the Tag string above to find the track bar.
			this.btnWeatherPanelSizeReset.Click += new System.EventHandler(this.button_Click);
			//
			// label33
			//
			this.label33.AutoSize = true;
			this.label33.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			// The right-aligned caption at x 67 ends near 67 + 125 = 192, just left of the track
			// bar panel at x 202.
			this.label33.Location = new System.Drawing.Point(67, 149);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(125, 17);
			this.label33.TabIndex = 44;
			this.label33.Text = "Weather Panel Scale";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// panel26
			//
			this.panel26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// The panel is 35 px high but the track bar inside is 45 px at y 3, so 3 + 45 - 35 =
			// 13 px of the track bar's bottom falls outside the panel and is clipped, since a
			// panel draws only within its own bounds.
			this.panel26.Controls.Add(this.tbWeatherPanelScale);
			this.panel26.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel26.Location = new System.Drawing.Point(202, 145);
			this.panel26.Name = "panel26";
			this.panel26.Size = new System.Drawing.Size(200, 35);
			this.panel26.TabIndex = 20;
			//
			// tbWeatherPanelScale
			//
			this.tbWeatherPanelScale.BackColor = System.Drawing.SystemColors.Window;
			// LargeChange 10 equals TickFrequency 10, so PageUp, PageDown or a click in the
			// channel moves exactly one tick interval from a tick value.
			this.tbWeatherPanelScale.LargeChange = 10;
			this.tbWeatherPanelScale.Location = new System.Drawing.Point(0, 3);
			this.tbWeatherPanelScale.Maximum = 100;
			// Minimum -100 and Maximum 100 give 200 / 10 + 1 = 21 tick marks, with the default
			// Value 0 at the centre; there is no Value assignment, so the bar starts at 0.
			this.tbWeatherPanelScale.Minimum = -100;
			this.tbWeatherPanelScale.Name = "tbWeatherPanelScale";
			this.tbWeatherPanelScale.Size = new System.Drawing.Size(200, 45);
			this.tbWeatherPanelScale.TabIndex = 11;
			// Points back to the readout label by Name, the other half of the pairing on
			// labWeatherPanelScaling.
			this.tbWeatherPanelScale.Tag = "labWeatherPanelScaling";
			this.tbWeatherPanelScale.TickFrequency = 10;
			// ValueChanged and KeyDown are the same handlers the opacity track bar uses, so both
			// must work out from the sender's Tag which label to update.
			this.tbWeatherPanelScale.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
			this.tbWeatherPanelScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
			//
			// cbWPOverride
			//
			this.cbWPOverride.AutoSize = true;
			this.cbWPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			// The check box sits at (20, 225) on the top edge of gbWPOverride at (6, 225). It was
			// added to the page before the group box, so it is drawn in front and takes the
			// caption spot of the untitled group.
			this.cbWPOverride.Location = new System.Drawing.Point(20, 225);
			this.cbWPOverride.Name = "cbWPOverride";
			this.cbWPOverride.Size = new System.Drawing.Size(268, 21);
			this.cbWPOverride.TabIndex = 10;
			this.cbWPOverride.Text = "Override Master Panel Display Settings";
			this.cbWPOverride.UseVisualStyleBackColor = true;
			// Like cbShowWeather, Checked is not set here, so the handler first runs on a later
			// toggle.
			this.cbWPOverride.CheckedChanged += new System.EventHandler(this.cbWPOverride_CheckedChanged);
			//
			// gbWPOverride
			//
			this.gbWPOverride.Controls.Add(this.panel11);
			this.gbWPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbWPOverride.Location = new System.Drawing.Point(6, 225);
			this.gbWPOverride.Name = "gbWPOverride";
			// From y 225 the box is 169 high and ends at 394, inside the page's 400 px height.
			this.gbWPOverride.Size = new System.Drawing.Size(618, 169);
			this.gbWPOverride.TabIndex = 20;
			this.gbWPOverride.TabStop = false;
			//
			// panel11
			//
			this.panel11.Controls.Add(this.label29);
			// panel11 lays its controls out in four rows: font name near y 8 to 11, text and
			// shadow colours at y 39 to 42, tint and outline colours at y 70 to 73, and opacity at
			// y 101 to 105, each label about 3 px lower than its control.
			this.panel11.Controls.Add(this.label30);
			this.panel11.Controls.Add(this.panWeatherPanelFontShadowColor);
			this.panel11.Controls.Add(this.panWeatherPanelFontColor);
			this.panel11.Controls.Add(this.labWeatherPanelOpacity);
			this.panel11.Controls.Add(this.panel12);
			this.panel11.Controls.Add(this.label22);
			this.panel11.Controls.Add(this.panWeatherPanelOutlineColor);
			this.panel11.Controls.Add(this.panWeatherPanelTintColor);
			this.panel11.Controls.Add(this.label26);
			this.panel11.Controls.Add(this.label27);
			this.panel11.Controls.Add(this.label28);
			this.panel11.Controls.Add(this.cbWeatherPanelFontName);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel11.Location = new System.Drawing.Point(3, 21);
			this.panel11.Name = "panel11";
			// 612 x 145 is the group's 618 x 169 less borders and caption (6 px wide, 21 + 3 px
			// high).
			this.panel11.Size = new System.Drawing.Size(612, 145);
			this.panel11.TabIndex = 1;
			//
			// label29
			//
			this.label29.AutoSize = true;
			this.label29.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			// Labels in the left column are right-aligned and end near x 171, just before the
			// controls at x 177.
			this.label29.Location = new System.Drawing.Point(75, 42);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(96, 17);
			this.label29.TabIndex = 30;
			this.label29.Text = "Font Text Color";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label30
			//
			this.label30.AutoSize = true;
			this.label30.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label30.Location = new System.Drawing.Point(285, 42);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(146, 17);
			this.label30.TabIndex = 29;
			this.label30.Text = "Font Text Shadow Color";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// panWeatherPanelFontShadowColor
			//
			this.panWeatherPanelFontShadowColor.BackColor = System.Drawing.Color.Black;
			// A colour swatch: an empty bordered panel whose BackColor is the colour shown.
			// ForeColor is set to the same value.
			this.panWeatherPanelFontShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panWeatherPanelFontShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panWeatherPanelFontShadowColor.ForeColor = System.Drawing.Color.Black;
			this.panWeatherPanelFontShadowColor.Location = new System.Drawing.Point(439, 39);
			this.panWeatherPanelFontShadowColor.Name = "panWeatherPanelFontShadowColor";
			this.panWeatherPanelFontShadowColor.Size = new System.Drawing.Size(100, 25);
			this.panWeatherPanelFontShadowColor.TabIndex = 30;
			// Four swatches in this panel and two in the key-items group share panColor_Click, so
			// the handler sees only the clicked panel as sender.
			this.panWeatherPanelFontShadowColor.Click += new System.EventHandler(this.panColor_Click);
			//
			// panWeatherPanelFontColor
			//
			this.panWeatherPanelFontColor.BackColor = System.Drawing.Color.White;
			this.panWeatherPanelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panWeatherPanelFontColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panWeatherPanelFontColor.ForeColor = System.Drawing.Color.White;
			this.panWeatherPanelFontColor.Location = new System.Drawing.Point(177, 39);
			this.panWeatherPanelFontColor.Name = "panWeatherPanelFontColor";
			this.panWeatherPanelFontColor.Size = new System.Drawing.Size(100, 25);
			this.panWeatherPanelFontColor.TabIndex = 20;
			this.panWeatherPanelFontColor.Click += new System.EventHandler(this.panColor_Click);
			//
			// labWeatherPanelOpacity
			//
			this.labWeatherPanelOpacity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labWeatherPanelOpacity.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labWeatherPanelOpacity.Location = new System.Drawing.Point(376, 101);
			this.labWeatherPanelOpacity.Name = "labWeatherPanelOpacity";
			this.labWeatherPanelOpacity.Size = new System.Drawing.Size(45, 35);
			this.labWeatherPanelOpacity.TabIndex = 90;
			this.labWeatherPanelOpacity.Tag = "tbWeatherPanelOpacity";
			// "50%" matches the opacity track bar's Value of 50, set below; the label has to be
			// written here because that track bar's ValueChanged handler is attached only after
			// its Value is set.
			this.labWeatherPanelOpacity.Text = "50%";
			this.labWeatherPanelOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// Same shared handler as labWeatherPanelScaling; this label's Tag names
			// tbWeatherPanelOpacity.
			this.labWeatherPanelOpacity.Click += new System.EventHandler(this.label_Click);
			//
			// panel12
			//
			this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// As with the scale bar, this 35 px panel clips the lower 13 px of the 45 px track bar
			// at y 3.
			this.panel12.Controls.Add(this.tbWeatherPanelOpacity);
			this.panel12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel12.Location = new System.Drawing.Point(177, 101);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(200, 35);
			this.panel12.TabIndex = 80;
			//
			// tbWeatherPanelOpacity
			//
			this.tbWeatherPanelOpacity.BackColor = System.Drawing.SystemColors.Window;
			this.tbWeatherPanelOpacity.LargeChange = 10;
			this.tbWeatherPanelOpacity.Location = new System.Drawing.Point(0, 3);
			// Maximum 100 with the default Minimum 0 gives 0 to 100 and 100 / 10 + 1 = 11 ticks.
			this.tbWeatherPanelOpacity.Maximum = 100;
			this.tbWeatherPanelOpacity.Name = "tbWeatherPanelOpacity";
			this.tbWeatherPanelOpacity.Size = new System.Drawing.Size(200, 45);
			this.tbWeatherPanelOpacity.TabIndex = 80;
			this.tbWeatherPanelOpacity.Tag = "labWeatherPanelOpacity";
			this.tbWeatherPanelOpacity.TickFrequency = 10;
			// Moving Value from the default 0 to 50 would raise ValueChanged, but no handler is
			// attached yet at this point, so nothing runs; moving this line below the subscription
			// would run trackbar_ValueChanged during setup.
			this.tbWeatherPanelOpacity.Value = 50;
			// The subscription comes after Value on purpose, as explained above.
			this.tbWeatherPanelOpacity.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
			this.tbWeatherPanelOpacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
			//
			// label22
			//
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label22.Location = new System.Drawing.Point(84, 105);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(87, 17);
			this.label22.TabIndex = 24;
			this.label22.Text = "Panel Opacity";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// panWeatherPanelOutlineColor
			//
			this.panWeatherPanelOutlineColor.BackColor = System.Drawing.Color.Gray;
			this.panWeatherPanelOutlineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panWeatherPanelOutlineColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panWeatherPanelOutlineColor.ForeColor = System.Drawing.Color.Gray;
			// The outline swatch, grey by default, sits in the right column at x 439, the same x
			// as the shadow swatch above it.
			this.panWeatherPanelOutlineColor.Location = new System.Drawing.Point(439, 70);
			this.panWeatherPanelOutlineColor.Name = "panWeatherPanelOutlineColor";
			this.panWeatherPanelOutlineColor.Size = new System.Drawing.Size(100, 25);
			this.panWeatherPanelOutlineColor.TabIndex = 70;
			this.panWeatherPanelOutlineColor.Click += new System.EventHandler(this.panColor_Click);
			//
			// panWeatherPanelTintColor
			//
			this.panWeatherPanelTintColor.BackColor = System.Drawing.Color.Black;
			this.panWeatherPanelTintColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panWeatherPanelTintColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panWeatherPanelTintColor.ForeColor = System.Drawing.Color.Black;
			this.panWeatherPanelTintColor.Location = new System.Drawing.Point(177, 70);
			this.panWeatherPanelTintColor.Name = "panWeatherPanelTintColor";
			this.panWeatherPanelTintColor.Size = new System.Drawing.Size(100, 25);
			this.panWeatherPanelTintColor.TabIndex = 60;
			this.panWeatherPanelTintColor.Click += new System.EventHandler(this.panColor_Click);
			//
			// label26
			//
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label26.Location = new System.Drawing.Point(311, 73);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(120, 17);
			this.label26.TabIndex = 18;
			this.label26.Text = "Panel Outline Color";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label27
			//
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label27.Location = new System.Drawing.Point(71, 73);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 17);
			this.label27.TabIndex = 16;
			this.label27.Text = "Panel Tint Color";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label28
			//
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label28.Location = new System.Drawing.Point(138, 11);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(33, 17);
			this.label28.TabIndex = 15;
			this.label28.Text = "Font";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// cbWeatherPanelFontName
			//
			this.cbWeatherPanelFontName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			// No items are added to this combo box in this method; the font list has to be filled
			// before a font can be picked from it.
			this.cbWeatherPanelFontName.FormattingEnabled = true;
			this.cbWeatherPanelFontName.Location = new System.Drawing.Point(177, 8);
			this.cbWeatherPanelFontName.Name = "cbWeatherPanelFontName";
			this.cbWeatherPanelFontName.Size = new System.Drawing.Size(200, 25);
			this.cbWeatherPanelFontName.TabIndex = 10;
			//
			// tabWeather1
			//
			this.tabWeather1.Controls.Add(this.gbWeatherAPI);
			// gbWeatherAPI is added before gbShowWeather, so it is drawn in front although its
			// bounds (415, 275, 200 x 54) lie inside the larger box at (6, 7, 618 x 388).
			this.tabWeather1.Controls.Add(this.gbShowWeather);
			this.tabWeather1.Location = new System.Drawing.Point(4, 48);
			this.tabWeather1.Name = "tabWeather1";
			this.tabWeather1.Size = new System.Drawing.Size(633, 400);
			this.tabWeather1.TabIndex = 5;
			this.tabWeather1.Text = "Weather 1";
			this.tabWeather1.UseVisualStyleBackColor = true;
			//
			// gbWeatherAPI
			//
			this.gbWeatherAPI.Controls.Add(this.btnHelpWeatherAPI);
			this.gbWeatherAPI.Controls.Add(this.tbWeatherAPIKey);
			this.gbWeatherAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			// In panel25 coordinates this is (415 - 6 - 3, 275 - 7 - 21) = (406, 247): the x of
			// gbWindIconStyle, 6 px below that box's bottom at 187 + 54 = 241, and level with
			// groupBox2 at y 247.
			this.gbWeatherAPI.Location = new System.Drawing.Point(415, 275);
			this.gbWeatherAPI.Name = "gbWeatherAPI";
			this.gbWeatherAPI.Size = new System.Drawing.Size(200, 54);
			this.gbWeatherAPI.TabIndex = 110;
			this.gbWeatherAPI.TabStop = false;
			this.gbWeatherAPI.Text = "Weather Service API Key";
			//
			// btnHelpWeatherAPI
			//
			this.btnHelpWeatherAPI.BackColor = System.Drawing.SystemColors.Window;
			// The help button shows the Question image from the resources, stretched over its 18 x
			// 18 area.
			this.btnHelpWeatherAPI.BackgroundImage = global::WorldClock.Properties.Resources.Question;
			this.btnHelpWeatherAPI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnHelpWeatherAPI.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.btnHelpWeatherAPI.FlatAppearance.BorderSize = 0;
			this.btnHelpWeatherAPI.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Window;
			this.btnHelpWeatherAPI.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Window;
			// With a Flat style, no border and every flat colour set to the Window colour, the
			// button shows no frame and no hover or press tint, only the image.
			this.btnHelpWeatherAPI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			// At (182, 1) and 18 px wide, the button ends at x 200, the group box's right edge, in
			// the caption row.
			this.btnHelpWeatherAPI.Location = new System.Drawing.Point(182, 1);
			this.btnHelpWeatherAPI.Margin = new System.Windows.Forms.Padding(0);
			this.btnHelpWeatherAPI.Name = "btnHelpWeatherAPI";
			this.btnHelpWeatherAPI.Size = new System.Drawing.Size(18, 18);
			this.btnHelpWeatherAPI.TabIndex = 111;
			this.btnHelpWeatherAPI.UseVisualStyleBackColor = false;
			// The help button is the only control on this page wired to btnHelpWeatherAPI_Click.
			this.btnHelpWeatherAPI.Click += new System.EventHandler(this.btnHelpWeatherAPI_Click);
			//
			// tbWeatherAPIKey
			//
			this.tbWeatherAPIKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbWeatherAPIKey.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbWeatherAPIKey.Location = new System.Drawing.Point(11, 23);
			this.tbWeatherAPIKey.Name = "tbWeatherAPIKey";
			// PasswordChar '*' shows each typed character as an asterisk; Text still holds the
			// real characters.
			this.tbWeatherAPIKey.PasswordChar = '*';
			this.tbWeatherAPIKey.Size = new System.Drawing.Size(179, 25);
			this.tbWeatherAPIKey.TabIndex = 134;
			// TextChanged fires on every edit, including each keystroke, and also whenever Text is
			// assigned from code.
			this.tbWeatherAPIKey.TextChanged += new System.EventHandler(this.tbWeatherAPIKey_TextChanged);
			//
			// gbShowWeather
			//
			this.gbShowWeather.Controls.Add(this.panel25);
			this.gbShowWeather.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbShowWeather.Location = new System.Drawing.Point(6, 7);
			this.gbShowWeather.Name = "gbShowWeather";
			// From y 7 and 388 high, the box ends at 395 on the 400 px page.
			this.gbShowWeather.Size = new System.Drawing.Size(618, 388);
			this.gbShowWeather.TabIndex = 10;
			this.gbShowWeather.TabStop = false;
			//
			// panel25
			//
			this.panel25.Controls.Add(this.pbTomorrow);
			// panel25 holds sixteen controls in two areas: a left column at x 11 for the location
			// search, and option groups from x 166 or 169 rightward.
			this.panel25.Controls.Add(this.gbWindIconStyle);
			this.panel25.Controls.Add(this.groupBox2);
			this.panel25.Controls.Add(this.llWeatherProvider);
			this.panel25.Controls.Add(this.gbWeatherDegreeStyle);
			this.panel25.Controls.Add(this.cbWeatherNotifyOnUpdateError);
			this.panel25.Controls.Add(this.cbWeatherNotifyOnUpdate);
			this.panel25.Controls.Add(this.groupBox10);
			this.panel25.Controls.Add(this.gbWeatherWindIconColor);
			this.panel25.Controls.Add(this.gbWeatherUnits);
			this.panel25.Controls.Add(this.groupBox7);
			this.panel25.Controls.Add(this.tbWeatherCityDisplayName);
			this.panel25.Controls.Add(this.label39);
			this.panel25.Controls.Add(this.lbWeatherCitySearch);
			this.panel25.Controls.Add(this.btnWeatherCitySearch);
			this.panel25.Controls.Add(this.tbWeatherCitySearch);
			this.panel25.Controls.Add(this.label38);
			this.panel25.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel25.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel25.Location = new System.Drawing.Point(3, 21);
			this.panel25.Name = "panel25";
			// 612 x 364 is 618 x 388 minus 6 px of borders across and 21 + 3 px down, produced by
			// Dock = Fill.
			this.panel25.Size = new System.Drawing.Size(612, 364);
			this.panel25.TabIndex = 1;
			//
			// pbTomorrow
			//
			this.pbTomorrow.BackgroundImage = global::WorldClock.Properties.Resources.Powered_by_Tomorrow_Black;
			// Zoom scales the attribution image to fit 225 x 29 while keeping its aspect ratio.
			this.pbTomorrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			// The Hand cursor marks the picture as clickable; clicks go to pbTomorrow_Click.
			this.pbTomorrow.Cursor = System.Windows.Forms.Cursors.Hand;
			// The picture spans (381, 332) to (606, 361), and the hidden link label below spans
			// (391, 311) to (606, 358). They overlap, and the picture, added earlier, would be
			// drawn in front if the label were shown.
			this.pbTomorrow.Location = new System.Drawing.Point(381, 332);
			this.pbTomorrow.Name = "pbTomorrow";
			this.pbTomorrow.Size = new System.Drawing.Size(225, 29);
			this.pbTomorrow.TabIndex = 135;
			this.pbTomorrow.TabStop = false;
			this.pbTomorrow.Click += new System.EventHandler(this.pbTomorrow_Click);
			//
			// gbWindIconStyle
			//
			this.gbWindIconStyle.Controls.Add(this.panel29);
			this.gbWindIconStyle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			// Wind icon style sits right of groupBox10 (169 + 221 = 390) with a 16 px gap at x
			// 406, on the same row at y 187.
			this.gbWindIconStyle.Location = new System.Drawing.Point(406, 187);
			this.gbWindIconStyle.Name = "gbWindIconStyle";
			this.gbWindIconStyle.Size = new System.Drawing.Size(200, 54);
			this.gbWindIconStyle.TabIndex = 90;
			this.gbWindIconStyle.TabStop = false;
			this.gbWindIconStyle.Text = "Wind Icon Style";
			//
			// panel29
			//
			this.panel29.Controls.Add(this.rbWindIconStyleTo);
			// The two wind-style buttons share panel29 and exclude each other; neither has a Tag,
			// so the choice can only be read from Checked.
			this.panel29.Controls.Add(this.rbWindIconStyleFrom);
			this.panel29.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel29.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel29.Location = new System.Drawing.Point(3, 21);
			this.panel29.Name = "panel29";
			this.panel29.Size = new System.Drawing.Size(194, 30);
			this.panel29.TabIndex = 0;
			//
			// rbWindIconStyleTo
			//
			this.rbWindIconStyleTo.AutoSize = true;
			this.rbWindIconStyleTo.Location = new System.Drawing.Point(110, 2);
			this.rbWindIconStyleTo.Name = "rbWindIconStyleTo";
			this.rbWindIconStyleTo.Size = new System.Drawing.Size(81, 21);
			this.rbWindIconStyleTo.TabIndex = 1;
			this.rbWindIconStyleTo.Text = "Points TO";
			this.rbWindIconStyleTo.UseVisualStyleBackColor = true;
			//
			// rbWindIconStyleFrom
			//
			this.rbWindIconStyleFrom.AutoSize = true;
			// Points FROM is the default wind-icon style.
			this.rbWindIconStyleFrom.Checked = true;
			this.rbWindIconStyleFrom.Location = new System.Drawing.Point(8, 2);
			this.rbWindIconStyleFrom.Name = "rbWindIconStyleFrom";
			this.rbWindIconStyleFrom.Size = new System.Drawing.Size(101, 21);
			this.rbWindIconStyleFrom.TabIndex = 0;
			this.rbWindIconStyleFrom.TabStop = true;
			this.rbWindIconStyleFrom.Text = "Points FROM";
			this.rbWindIconStyleFrom.UseVisualStyleBackColor = true;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.rbWUpdFreq60);
			// These two radio buttons sit directly in the group box with no panel between, so the
			// group box is their shared parent and they exclude each other.
			this.groupBox2.Controls.Add(this.rbWUpdFreq30);
			this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.groupBox2.Location = new System.Drawing.Point(169, 247);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(221, 54);
			this.groupBox2.TabIndex = 100;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Forecast Update Interval";
			//
			// rbWUpdFreq60
			//
			this.rbWUpdFreq60.AutoSize = true;
			// 60 Minutes is the default interval.
			this.rbWUpdFreq60.Checked = true;
			// The group box is bold, and these buttons have no Regular panel around them, so each
			// sets Regular itself to avoid inheriting bold.
			this.rbWUpdFreq60.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rbWUpdFreq60.Location = new System.Drawing.Point(117, 23);
			this.rbWUpdFreq60.Name = "rbWUpdFreq60";
			this.rbWUpdFreq60.Size = new System.Drawing.Size(90, 21);
			this.rbWUpdFreq60.TabIndex = 5;
			this.rbWUpdFreq60.TabStop = true;
			this.rbWUpdFreq60.Text = "60 Minutes";
			this.rbWUpdFreq60.UseVisualStyleBackColor = true;
			//
			// rbWUpdFreq30
			//
			this.rbWUpdFreq30.AutoSize = true;
			this.rbWUpdFreq30.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rbWUpdFreq30.Location = new System.Drawing.Point(12, 23);
			this.rbWUpdFreq30.Name = "rbWUpdFreq30";
			this.rbWUpdFreq30.Size = new System.Drawing.Size(90, 21);
			this.rbWUpdFreq30.TabIndex = 4;
			this.rbWUpdFreq30.Text = "30 Minutes";
			this.rbWUpdFreq30.UseVisualStyleBackColor = true;
			//
			// llWeatherProvider
			//
			this.llWeatherProvider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.llWeatherProvider.Location = new System.Drawing.Point(391, 311);
			this.llWeatherProvider.Name = "llWeatherProvider";
			this.llWeatherProvider.Size = new System.Drawing.Size(215, 47);
			this.llWeatherProvider.TabIndex = 134;
			this.llWeatherProvider.TabStop = true;
			this.llWeatherProvider.Text = "Weather data provided by Tomorrow.io";
			this.llWeatherProvider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// The text link is hidden; only the picture attribution is visible in the same area.
			this.llWeatherProvider.Visible = false;
			// The link's handler name does not match this control's Name; it is bound here by
			// reference.
			this.llWeatherProvider.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			//
			// gbWeatherDegreeStyle
			//
			this.gbWeatherDegreeStyle.Controls.Add(this.panel47);
			this.gbWeatherDegreeStyle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbWeatherDegreeStyle.Location = new System.Drawing.Point(331, 118);
			this.gbWeatherDegreeStyle.Name = "gbWeatherDegreeStyle";
			this.gbWeatherDegreeStyle.Size = new System.Drawing.Size(136, 60);
			this.gbWeatherDegreeStyle.TabIndex = 60;
			this.gbWeatherDegreeStyle.TabStop = false;
			this.gbWeatherDegreeStyle.Text = "Degree Spacing";
			//
			// panel47
			//
			this.panel47.Controls.Add(this.rbWeatherDegreeStyleUK);
			this.panel47.Controls.Add(this.rbWeatherDegreeStyleUS);
			this.panel47.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel47.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel47.Location = new System.Drawing.Point(3, 21);
			this.panel47.Name = "panel47";
			this.panel47.Size = new System.Drawing.Size(130, 36);
			this.panel47.TabIndex = 0;
			//
			// rbWeatherDegreeStyleUK
			//
			this.rbWeatherDegreeStyleUK.AutoSize = true;
			this.rbWeatherDegreeStyleUK.Location = new System.Drawing.Point(78, 8);
			this.rbWeatherDegreeStyleUK.Name = "rbWeatherDegreeStyleUK";
			this.rbWeatherDegreeStyleUK.Size = new System.Drawing.Size(48, 21);
			this.rbWeatherDegreeStyleUK.TabIndex = 3;
			this.rbWeatherDegreeStyleUK.Text = "APA";
			this.rbWeatherDegreeStyleUK.UseVisualStyleBackColor = true;
			//
			// rbWeatherDegreeStyleUS
			//
			this.rbWeatherDegreeStyleUS.AutoSize = true;
			// The US-named button, captioned Chicago, is the default. The names (US, UK) and the
			// captions (Chicago, APA) differ, and code that reads the choice goes by Name.
			this.rbWeatherDegreeStyleUS.Checked = true;
			this.rbWeatherDegreeStyleUS.Location = new System.Drawing.Point(6, 8);
			this.rbWeatherDegreeStyleUS.Name = "rbWeatherDegreeStyleUS";
			this.rbWeatherDegreeStyleUS.Size = new System.Drawing.Size(73, 21);
			this.rbWeatherDegreeStyleUS.TabIndex = 2;
			this.rbWeatherDegreeStyleUS.TabStop = true;
			this.rbWeatherDegreeStyleUS.Text = "Chicago";
			this.rbWeatherDegreeStyleUS.UseVisualStyleBackColor = true;
			//
			// cbWeatherNotifyOnUpdateError
			//
			this.cbWeatherNotifyOnUpdateError.AutoSize = true;
			// The two notify boxes stand at y 311 and 337, 26 px apart, with TabIndex 120 and 130
			// after the interval group (100) and the API key group (110).
			this.cbWeatherNotifyOnUpdateError.Location = new System.Drawing.Point(169, 311);
			this.cbWeatherNotifyOnUpdateError.Name = "cbWeatherNotifyOnUpdateError";
			this.cbWeatherNotifyOnUpdateError.Size = new System.Drawing.Size(216, 21);
			this.cbWeatherNotifyOnUpdateError.TabIndex = 120;
			this.cbWeatherNotifyOnUpdateError.Text = "Notify on weather update errors";
			this.cbWeatherNotifyOnUpdateError.UseVisualStyleBackColor = true;
			//
			// cbWeatherNotifyOnUpdate
			//
			this.cbWeatherNotifyOnUpdate.AutoSize = true;
			this.cbWeatherNotifyOnUpdate.Location = new System.Drawing.Point(169, 337);
			this.cbWeatherNotifyOnUpdate.Name = "cbWeatherNotifyOnUpdate";
			this.cbWeatherNotifyOnUpdate.Size = new System.Drawing.Size(176, 21);
			this.cbWeatherNotifyOnUpdate.TabIndex = 130;
			this.cbWeatherNotifyOnUpdate.Text = "Notify on weather update";
			this.cbWeatherNotifyOnUpdate.UseVisualStyleBackColor = true;
			//
			// groupBox10
			//
			this.groupBox10.Controls.Add(this.cbWeatherIconSet);
			this.groupBox10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.groupBox10.Location = new System.Drawing.Point(169, 187);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(221, 54);
			this.groupBox10.TabIndex = 80;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Weather Icon Set";
			//
			// cbWeatherIconSet
			//
			this.cbWeatherIconSet.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.cbWeatherIconSet.FormattingEnabled = true;
			// Seven icon set names are listed; code that maps the selection to icons relies on
			// these exact strings or on their order.
			this.cbWeatherIconSet.Items.AddRange(new object[] {
			"Color",
			"Color2",
			"Gray",
			"Flat",
			"B&W",
			"V5",
			"Blue"});
			this.cbWeatherIconSet.Location = new System.Drawing.Point(6, 21);
			this.cbWeatherIconSet.Name = "cbWeatherIconSet";
			this.cbWeatherIconSet.Size = new System.Drawing.Size(209, 25);
			this.cbWeatherIconSet.TabIndex = 1;
			// "Color" equals the first item. The combo box keeps the default DropDown style, so
			// the user can also type text that is in no list entry.
			this.cbWeatherIconSet.Text = "Color";
			//
			// gbWeatherWindIconColor
			//
			this.gbWeatherWindIconColor.Controls.Add(this.panel32);
			this.gbWeatherWindIconColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbWeatherWindIconColor.Location = new System.Drawing.Point(471, 118);
			this.gbWeatherWindIconColor.Name = "gbWeatherWindIconColor";
			this.gbWeatherWindIconColor.Size = new System.Drawing.Size(135, 60);
			this.gbWeatherWindIconColor.TabIndex = 70;
			this.gbWeatherWindIconColor.TabStop = false;
			this.gbWeatherWindIconColor.Text = "Wind Icon Color";
			//
			// panel32
			//
			this.panel32.Controls.Add(this.rbWeatherWindIconColorB);
			// Black and White share panel32 and exclude each other.
			this.panel32.Controls.Add(this.rbWeatherWindIconColorW);
			this.panel32.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel32.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel32.Location = new System.Drawing.Point(3, 21);
			this.panel32.Name = "panel32";
			this.panel32.Size = new System.Drawing.Size(129, 36);
			this.panel32.TabIndex = 0;
			//
			// rbWeatherWindIconColorB
			//
			this.rbWeatherWindIconColorB.AutoSize = true;
			this.rbWeatherWindIconColorB.Location = new System.Drawing.Point(73, 8);
			this.rbWeatherWindIconColorB.Name = "rbWeatherWindIconColorB";
			this.rbWeatherWindIconColorB.Size = new System.Drawing.Size(55, 21);
			this.rbWeatherWindIconColorB.TabIndex = 3;
			this.rbWeatherWindIconColorB.Text = "Black";
			this.rbWeatherWindIconColorB.UseVisualStyleBackColor = true;
			//
			// rbWeatherWindIconColorW
			//
			this.rbWeatherWindIconColorW.AutoSize = true;
			// White is the default wind icon colour.
			this.rbWeatherWindIconColorW.Checked = true;
			this.rbWeatherWindIconColorW.Location = new System.Drawing.Point(8, 8);
			this.rbWeatherWindIconColorW.Name = "rbWeatherWindIconColorW";
			this.rbWeatherWindIconColorW.Size = new System.Drawing.Size(59, 21);
			this.rbWeatherWindIconColorW.TabIndex = 2;
			this.rbWeatherWindIconColorW.TabStop = true;
			this.rbWeatherWindIconColorW.Text = "White";
			this.rbWeatherWindIconColorW.UseVisualStyleBackColor = true;
			//
			// gbWeatherUnits
			//
			this.gbWeatherUnits.Controls.Add(this.panel31);
			this.gbWeatherUnits.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.gbWeatherUnits.Location = new System.Drawing.Point(169, 118);
			this.gbWeatherUnits.Name = "gbWeatherUnits";
			this.gbWeatherUnits.Size = new System.Drawing.Size(158, 60);
			this.gbWeatherUnits.TabIndex = 50;
			this.gbWeatherUnits.TabStop = false;
			this.gbWeatherUnits.Text = "Weather Units";
			//
			// panel31
			//
			this.panel31.Controls.Add(this.cbWeatherUnitsTWC);
			// The hidden combo box is added first, so it is in front of both radio buttons it
			// overlaps at (7, 6) if it is made visible.
			this.panel31.Controls.Add(this.rbWeatherUnitsM);
			this.panel31.Controls.Add(this.rbWeatherUnitsE);
			this.panel31.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel31.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel31.Location = new System.Drawing.Point(3, 21);
			this.panel31.Name = "panel31";
			this.panel31.Size = new System.Drawing.Size(152, 36);
			this.panel31.TabIndex = 0;
			//
			// cbWeatherUnitsTWC
			//
			this.cbWeatherUnitsTWC.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.cbWeatherUnitsTWC.FormattingEnabled = true;
			// Three unit choices, one more than the two radio buttons, with the third a UK mix;
			// the combo box is hidden by default.
			this.cbWeatherUnitsTWC.Items.AddRange(new object[] {
			"Imperial",
			"Metric",
			"Hybrid (UK)"});
			this.cbWeatherUnitsTWC.Location = new System.Drawing.Point(7, 6);
			this.cbWeatherUnitsTWC.Name = "cbWeatherUnitsTWC";
			this.cbWeatherUnitsTWC.Size = new System.Drawing.Size(139, 25);
			this.cbWeatherUnitsTWC.TabIndex = 11;
			this.cbWeatherUnitsTWC.Visible = false;
			// SelectedIndexChanged shares rbWeatherUnits_Click with both radio buttons' Click, so
			// the handler's sender can be a ComboBox or a RadioButton and it has to handle both.
			this.cbWeatherUnitsTWC.SelectedIndexChanged += new System.EventHandler(this.rbWeatherUnits_Click);
			//
			// rbWeatherUnitsM
			//
			this.rbWeatherUnitsM.AutoSize = true;
			// Metric is the default. RadioButton.Click fires on user interaction, not when Checked
			// is set from code, so this default does not call rbWeatherUnits_Click.
			this.rbWeatherUnitsM.Checked = true;
			this.rbWeatherUnitsM.Location = new System.Drawing.Point(81, 8);
			this.rbWeatherUnitsM.Name = "rbWeatherUnitsM";
			this.rbWeatherUnitsM.Size = new System.Drawing.Size(63, 21);
			this.rbWeatherUnitsM.TabIndex = 1;
			this.rbWeatherUnitsM.TabStop = true;
			this.rbWeatherUnitsM.Text = "Metric";
			this.rbWeatherUnitsM.UseVisualStyleBackColor = true;
			this.rbWeatherUnitsM.Click += new System.EventHandler(this.rbWeatherUnits_Click);
			//
			// rbWeatherUnitsE
			//
			this.rbWeatherUnitsE.AutoSize = true;
			this.rbWeatherUnitsE.Location = new System.Drawing.Point(8, 8);
			this.rbWeatherUnitsE.Name = "rbWeatherUnitsE";
			this.rbWeatherUnitsE.Size = new System.Drawing.Size(73, 21);
			this.rbWeatherUnitsE.TabIndex = 0;
			this.rbWeatherUnitsE.Text = "Imperial";
			// Of the two unit buttons, only Imperial sets TextAlign to MiddleCenter.
			this.rbWeatherUnitsE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rbWeatherUnitsE.UseVisualStyleBackColor = true;
			this.rbWeatherUnitsE.Click += new System.EventHandler(this.rbWeatherUnits_Click);
			//
			// groupBox7
			//
			this.groupBox7.Controls.Add(this.panel30);
			this.groupBox7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.groupBox7.Location = new System.Drawing.Point(166, 5);
			this.groupBox7.Name = "groupBox7";
			// The key-items group spans x 166 to 609 and y 5 to 109; the units and degree groups
			// start below it at y 118.
			this.groupBox7.Size = new System.Drawing.Size(443, 104);
			this.groupBox7.TabIndex = 40;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Key Weather Items Font Settings";
			//
			// panel30
			//
			this.panel30.Controls.Add(this.cbWeatherKeyItemFontUnderline);
			// Each style check box is drawn in the style it toggles, so the caption previews the
			// effect; their fonts are their own, not inherited.
			this.panel30.Controls.Add(this.cbWeatherKeyItemFontItalic);
			this.panel30.Controls.Add(this.cbWeatherKeyItemFontBold);
			this.panel30.Controls.Add(this.label34);
			this.panel30.Controls.Add(this.label35);
			this.panel30.Controls.Add(this.panWeatherKeyItemFontShadowColor);
			this.panel30.Controls.Add(this.panWeatherKeyItemFontTextColor);
			this.panel30.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel30.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panel30.Location = new System.Drawing.Point(3, 21);
			this.panel30.Name = "panel30";
			this.panel30.Size = new System.Drawing.Size(437, 80);
			this.panel30.TabIndex = 0;
			//
			// cbWeatherKeyItemFontUnderline
			//
			this.cbWeatherKeyItemFontUnderline.AutoSize = true;
			this.cbWeatherKeyItemFontUnderline.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			this.cbWeatherKeyItemFontUnderline.Location = new System.Drawing.Point(339, 51);
			this.cbWeatherKeyItemFontUnderline.Name = "cbWeatherKeyItemFontUnderline";
			this.cbWeatherKeyItemFontUnderline.Size = new System.Drawing.Size(83, 21);
			this.cbWeatherKeyItemFontUnderline.TabIndex = 50;
			this.cbWeatherKeyItemFontUnderline.Text = "Underline";
			this.cbWeatherKeyItemFontUnderline.UseVisualStyleBackColor = true;
			//
			// cbWeatherKeyItemFontItalic
			//
			this.cbWeatherKeyItemFontItalic.AutoSize = true;
			this.cbWeatherKeyItemFontItalic.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.cbWeatherKeyItemFontItalic.Location = new System.Drawing.Point(339, 30);
			this.cbWeatherKeyItemFontItalic.Name = "cbWeatherKeyItemFontItalic";
			this.cbWeatherKeyItemFontItalic.Size = new System.Drawing.Size(53, 21);
			this.cbWeatherKeyItemFontItalic.TabIndex = 40;
			this.cbWeatherKeyItemFontItalic.Text = "Italic";
			this.cbWeatherKeyItemFontItalic.UseVisualStyleBackColor = true;
			//
			// cbWeatherKeyItemFontBold
			//
			this.cbWeatherKeyItemFontBold.AutoSize = true;
			this.cbWeatherKeyItemFontBold.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			// Bold, Italic and Underline stand at y 9, 30 and 51, 21 px apart, equal to each box's
			// height, so they stack with no gap.
			this.cbWeatherKeyItemFontBold.Location = new System.Drawing.Point(339, 9);
			this.cbWeatherKeyItemFontBold.Name = "cbWeatherKeyItemFontBold";
			this.cbWeatherKeyItemFontBold.Size = new System.Drawing.Size(55, 21);
			this.cbWeatherKeyItemFontBold.TabIndex = 30;
			this.cbWeatherKeyItemFontBold.Text = "Bold";
			this.cbWeatherKeyItemFontBold.UseVisualStyleBackColor = true;
			//
			// label34
			//
			this.label34.AutoSize = true;
			this.label34.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label34.Location = new System.Drawing.Point(64, 15);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(67, 17);
			this.label34.TabIndex = 34;
			this.label34.Text = "Text Color";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label35
			//
			this.label35.AutoSize = true;
			this.label35.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label35.Location = new System.Drawing.Point(14, 46);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(117, 17);
			this.label35.TabIndex = 33;
			this.label35.Text = "Text Shadow Color";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// panWeatherKeyItemFontShadowColor
			//
			this.panWeatherKeyItemFontShadowColor.BackColor = System.Drawing.Color.Black;
			this.panWeatherKeyItemFontShadowColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panWeatherKeyItemFontShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panWeatherKeyItemFontShadowColor.ForeColor = System.Drawing.Color.Black;
			this.panWeatherKeyItemFontShadowColor.Location = new System.Drawing.Point(137, 43);
			this.panWeatherKeyItemFontShadowColor.Name = "panWeatherKeyItemFontShadowColor";
			this.panWeatherKeyItemFontShadowColor.Size = new System.Drawing.Size(150, 25);
			this.panWeatherKeyItemFontShadowColor.TabIndex = 20;
			this.panWeatherKeyItemFontShadowColor.Click += new System.EventHandler(this.panColor_Click);
			//
			// panWeatherKeyItemFontTextColor
			//
			this.panWeatherKeyItemFontTextColor.BackColor = System.Drawing.Color.Orange;
			// The text-colour swatch is orange with a white ForeColor; as with the other swatches,
			// BackColor is the colour the user sees.
			this.panWeatherKeyItemFontTextColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panWeatherKeyItemFontTextColor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.panWeatherKeyItemFontTextColor.ForeColor = System.Drawing.Color.White;
			this.panWeatherKeyItemFontTextColor.Location = new System.Drawing.Point(137, 12);
			this.panWeatherKeyItemFontTextColor.Name = "panWeatherKeyItemFontTextColor";
			this.panWeatherKeyItemFontTextColor.Size = new System.Drawing.Size(150, 25);
			this.panWeatherKeyItemFontTextColor.TabIndex = 10;
			this.panWeatherKeyItemFontTextColor.Click += new System.EventHandler(this.panColor_Click);
			//
			// tbWeatherCityDisplayName
			//
			this.tbWeatherCityDisplayName.Location = new System.Drawing.Point(11, 333);
			// The last control in the left column: below the label at y 304 + 25 = 329, it starts
			// at 333.
			this.tbWeatherCityDisplayName.Name = "tbWeatherCityDisplayName";
			this.tbWeatherCityDisplayName.Size = new System.Drawing.Size(145, 25);
			this.tbWeatherCityDisplayName.TabIndex = 40;
			//
			// label39
			//
			this.label39.BackColor = System.Drawing.SystemColors.ButtonFace;
			// A bordered label with the ButtonFace background serves as a caption bar over the
			// display-name box, at the same 145 px width.
			this.label39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label39.Location = new System.Drawing.Point(11, 304);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(145, 25);
			this.label39.TabIndex = 35;
			this.label39.Text = "Location Display Name";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// lbWeatherCitySearch
			//
			this.lbWeatherCitySearch.FormattingEnabled = true;
			// ItemHeight 17 and a 208 px height give 208 / 17 = 12 whole rows (12 x 17 = 204),
			// with the remainder taken by borders; ListBox's default IntegralHeight keeps the
			// height to whole rows.
			this.lbWeatherCitySearch.ItemHeight = 17;
			this.lbWeatherCitySearch.Location = new System.Drawing.Point(11, 92);
			this.lbWeatherCitySearch.Name = "lbWeatherCitySearch";
			// At y 92 with height 208 the list ends at 300, 4 px above the display-name label at y
			// 304.
			this.lbWeatherCitySearch.Size = new System.Drawing.Size(145, 208);
			this.lbWeatherCitySearch.TabIndex = 30;
			// Results are handled on MouseClick rather than on a selection-change event, so a
			// selection made with the keyboard does not reach lbWeatherCitySearch_MouseClick.
			this.lbWeatherCitySearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbWeatherCitySearch_MouseClick);
			// MouseMove fires repeatedly while the pointer moves over the list, so its handler
			// runs many times per second during movement.
			this.lbWeatherCitySearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbWeatherCitySearch_MouseMove);
			//
			// btnWeatherCitySearch
			//
			this.btnWeatherCitySearch.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			// The left column runs top to bottom at x 11: search text at y 35, this button at 62,
			// the results list at 92, the display-name label at 304 and its text box at 333.
			this.btnWeatherCitySearch.Location = new System.Drawing.Point(11, 62);
			this.btnWeatherCitySearch.Name = "btnWeatherCitySearch";
			this.btnWeatherCitySearch.Size = new System.Drawing.Size(145, 27);
			this.btnWeatherCitySearch.TabIndex = 10;
			this.btnWeatherCitySearch.Text = "SEARCH";
			this.btnWeatherCitySearch.UseVisualStyleBackColor = true;
			// The search button is the only control wired to btnWeatherCitySearch_Click; the
			// search text box above it has no handler attached in this method.
			this.btnWeatherCitySearch.Click += new System.EventHandler(this.btnWeatherCitySearch_Click);
			//
			// tbWeatherCitySearch
			//
			this.tbWeatherCitySearch.Location = new System.Drawing.Point(11, 35);
		}
	}
}
