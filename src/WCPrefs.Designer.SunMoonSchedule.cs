/*
 * Sets the layout, text, starting values and event wiring for controls on several preference pages
 * of the WCPrefs form. These include an SMTP sign-in group, a location group that turns a typed
 * address into latitude and longitude, a proxy group, the Sun/Moon tab and the Schedule tab.
 * Controls nest as group box, then a docked panel, then the inputs. A bold checkbox placed over an
 * optional group box serves as that group's caption. Many controls share handlers such as
 * panColor_Click, label_Click, trackbar_ValueChanged and button_Click, and paired controls point
 * at each other by name strings stored in Tag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.XPath;
using System.Globalization;
using Microsoft.Win32;

namespace WorldClock
{
	public partial class WCPrefs : System.Windows.Forms.Form
	{

		/// <summary>
		/// Made only of straight-line property assignments with no branching or reading of stored
		/// settings, so every Checked, Value and Text assigned here is just the state the controls
		/// start in. All referenced fields must already hold constructed controls, because each
		/// assignment dereferences them. Handlers are attached as it goes, so a property set after
		/// its handler is attached raises that event, and one set before does not.
		/// </summary>
		private void InitializeSunMoonScheduleTabs()
		{
			// The inner panel sets a regular 9.75 pt font so the controls inside do not inherit
			// the bold font of the group box around it, since WinForms children take their
			// parent's Font unless they set their own. The same pattern is repeated for the other
			// inner panels below.
			this.panel34.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel34.Location = new System.Drawing.Point(3, 21);
			this.panel34.Name = "panel34";
			this.panel34.Size = new System.Drawing.Size(350, 182);
			this.panel34.TabIndex = 0;
			// Bold like the group captions. Its location (24,60) lines up with the top edge of
			// gbSMTPSignIn at (10,61), which has no caption text of its own, so this checkbox
			// reads as that group's title.
			this.cbSMTPSecure.AutoSize = true;
			this.cbSMTPSecure.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cbSMTPSecure.Location = new System.Drawing.Point(24, 60);
			this.cbSMTPSecure.Name = "cbSMTPSecure";
			this.cbSMTPSecure.Size = new System.Drawing.Size(215, 21);
			this.cbSMTPSecure.TabIndex = 30;
			this.cbSMTPSecure.Text = "SMTP Requires Authentication";
			this.cbSMTPSecure.UseVisualStyleBackColor = true;
			// The sign-in group below starts disabled, and this CheckedChanged subscription is the
			// only event wired to the checkbox that heads it. Toggling the box is therefore the
			// point where the group's enabled state can be made to follow the checkbox.
			this.cbSMTPSecure.CheckedChanged += new System.EventHandler(this.cbSMTPSignIn_CheckedChanged);
			// 
			// gbSMTPSignIn
			// 
			this.gbSMTPSignIn.Controls.Add(this.btnHelpSMTPAuth);
			this.gbSMTPSignIn.Controls.Add(this.cbSMTPEnableSSL);
			this.gbSMTPSignIn.Controls.Add(this.tbSMTPPort);
			this.gbSMTPSignIn.Controls.Add(this.label119);
			this.gbSMTPSignIn.Controls.Add(this.tbSMTPPassword);
			this.gbSMTPSignIn.Controls.Add(this.tbSMTPUsername);
			this.gbSMTPSignIn.Controls.Add(this.label117);
			this.gbSMTPSignIn.Controls.Add(this.label118);
			// A disabled container makes all of its children unusable whatever their own Enabled
			// value is. While this is false, the username, password, port, SSL and help controls
			// added above cannot take input.
			this.gbSMTPSignIn.Enabled = false;
			this.gbSMTPSignIn.Location = new System.Drawing.Point(10, 61);
			this.gbSMTPSignIn.Name = "gbSMTPSignIn";
			this.gbSMTPSignIn.Size = new System.Drawing.Size(332, 114);
			this.gbSMTPSignIn.TabIndex = 40;
			this.gbSMTPSignIn.TabStop = false;
			// 
			// btnHelpSMTPAuth
			// 
			this.btnHelpSMTPAuth.BackColor = SystemColors.Window;
			// The 18x18 button shows only the stretched Question resource image. With a flat
			// style, a zero border, and the normal, hover and pressed colors all set to Window,
			// hovering or clicking produces no visible change.
			this.btnHelpSMTPAuth.BackgroundImage = global::WorldClock.Properties.Resources.Question;
			this.btnHelpSMTPAuth.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnHelpSMTPAuth.FlatAppearance.BorderColor = SystemColors.Window;
			this.btnHelpSMTPAuth.FlatAppearance.BorderSize = 0;
			this.btnHelpSMTPAuth.FlatAppearance.MouseDownBackColor = SystemColors.Window;
			this.btnHelpSMTPAuth.FlatAppearance.MouseOverBackColor = SystemColors.Window;
			this.btnHelpSMTPAuth.FlatStyle = FlatStyle.Flat;
			this.btnHelpSMTPAuth.Location = new System.Drawing.Point(309, 13);
			this.btnHelpSMTPAuth.Margin = new Padding(0);
			this.btnHelpSMTPAuth.Name = "btnHelpSMTPAuth";
			this.btnHelpSMTPAuth.Size = new System.Drawing.Size(18, 18);
			this.btnHelpSMTPAuth.TabIndex = 44;
			this.btnHelpSMTPAuth.UseVisualStyleBackColor = false;
			// Starts hidden, as do the SSL checkbox, the port box and the port label below. Hiding
			// a control does not clear its Checked or Text, so checked SSL and port 587 stay in
			// place as values even while unseen.
			this.btnHelpSMTPAuth.Visible = false;
			this.btnHelpSMTPAuth.Click += new System.EventHandler(this.btnHelpSMTPAuth_Click);
			// 
			// cbSMTPEnableSSL
			// 
			this.cbSMTPEnableSSL.AutoSize = true;
			// For a two-state checkbox, Checked and CheckState describe the same thing, and
			// setting either one updates the other. Assigning both here only repeats the checked
			// state.
			this.cbSMTPEnableSSL.Checked = true;
			this.cbSMTPEnableSSL.CheckState = CheckState.Checked;
			this.cbSMTPEnableSSL.Location = new System.Drawing.Point(168, 80);
			this.cbSMTPEnableSSL.Name = "cbSMTPEnableSSL";
			this.cbSMTPEnableSSL.Size = new System.Drawing.Size(90, 21);
			this.cbSMTPEnableSSL.TabIndex = 40;
			this.cbSMTPEnableSSL.Text = "Enable SSL";
			this.cbSMTPEnableSSL.UseVisualStyleBackColor = true;
			this.cbSMTPEnableSSL.Visible = false;
			// 
			// tbSMTPPort
			// 
			this.tbSMTPPort.Location = new System.Drawing.Point(35, 78);
			this.tbSMTPPort.Name = "tbSMTPPort";
			this.tbSMTPPort.Size = new System.Drawing.Size(54, 25);
			this.tbSMTPPort.TabIndex = 30;
			// The port is a free-text box. Nothing here restricts it to digits, so whatever reads
			// it has to turn Text into a number itself.
			this.tbSMTPPort.Text = "587";
			this.tbSMTPPort.TextAlign = HorizontalAlignment.Center;
			this.tbSMTPPort.Visible = false;
			// 
			// label119
			// 
			this.label119.AutoSize = true;
			this.label119.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label119.Location = new System.Drawing.Point(3, 81);
			this.label119.Name = "label119";
			this.label119.Size = new System.Drawing.Size(32, 17);
			this.label119.TabIndex = 43;
			this.label119.Text = "Port";
			this.label119.TextAlign = ContentAlignment.MiddleRight;
			this.label119.Visible = false;
			// 
			// tbSMTPPassword
			// 
			this.tbSMTPPassword.Location = new System.Drawing.Point(168, 43);
			this.tbSMTPPassword.Name = "tbSMTPPassword";
			// PasswordChar only changes what is drawn. Text still returns the typed password
			// unchanged.
			this.tbSMTPPassword.PasswordChar = '*';
			this.tbSMTPPassword.Size = new System.Drawing.Size(157, 25);
			this.tbSMTPPassword.TabIndex = 20;
			// 
			// tbSMTPUsername
			// 
			this.tbSMTPUsername.Location = new System.Drawing.Point(6, 43);
			this.tbSMTPUsername.Name = "tbSMTPUsername";
			this.tbSMTPUsername.Size = new System.Drawing.Size(157, 25);
			// Username has TabIndex 10 and password has 20, so Tab moves from the left box to the
			// right one inside the group. The server and reply-address boxes below use the same 10
			// then 20 pairing in their own row.
			this.tbSMTPUsername.TabIndex = 10;
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label117.Location = new System.Drawing.Point(173, 23);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(64, 17);
			this.label117.TabIndex = 40;
			this.label117.Text = "Password";
			this.label117.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label118
			// 
			this.label118.AutoSize = true;
			this.label118.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label118.Location = new System.Drawing.Point(11, 23);
			this.label118.Name = "label118";
			this.label118.Size = new System.Drawing.Size(67, 17);
			this.label118.TabIndex = 39;
			this.label118.Text = "Username";
			this.label118.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tbSMTPReplyAddress
			// 
			this.tbSMTPReplyAddress.Location = new System.Drawing.Point(178, 27);
			this.tbSMTPReplyAddress.Name = "tbSMTPReplyAddress";
			this.tbSMTPReplyAddress.Size = new System.Drawing.Size(157, 25);
			this.tbSMTPReplyAddress.TabIndex = 20;
			// 
			// labSMTPReplyAddress
			// 
			this.labSMTPReplyAddress.AutoSize = true;
			this.labSMTPReplyAddress.Location = new System.Drawing.Point(183, 6);
			this.labSMTPReplyAddress.Name = "labSMTPReplyAddress";
			this.labSMTPReplyAddress.Size = new System.Drawing.Size(92, 17);
			this.labSMTPReplyAddress.TabIndex = 12;
			this.labSMTPReplyAddress.Text = "Reply Address";
			// 
			// tbSMTPServer
			// 
			this.tbSMTPServer.Location = new System.Drawing.Point(16, 26);
			this.tbSMTPServer.Name = "tbSMTPServer";
			this.tbSMTPServer.Size = new System.Drawing.Size(157, 25);
			this.tbSMTPServer.TabIndex = 10;
			// 
			// labSMTPServer
			// 
			this.labSMTPServer.AutoSize = true;
			this.labSMTPServer.Location = new System.Drawing.Point(21, 6);
			this.labSMTPServer.Name = "labSMTPServer";
			this.labSMTPServer.Size = new System.Drawing.Size(82, 17);
			this.labSMTPServer.TabIndex = 11;
			this.labSMTPServer.Text = "SMTP Server";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.panel36);
			this.groupBox12.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.groupBox12.Location = new System.Drawing.Point(364, 6);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(265, 386);
			this.groupBox12.TabIndex = 30;
			this.groupBox12.TabStop = false;
			// The bold font set just above applies to this caption. panel36 switches its inputs
			// back to regular weight.
			this.groupBox12.Text = "Your Geographic Location";
			// 
			// panel36
			// 
			this.panel36.Controls.Add(this.tbLongitude);
			this.panel36.Controls.Add(this.tbLatitude);
			this.panel36.Controls.Add(this.label48);
			this.panel36.Controls.Add(this.lbGeocodeResults);
			this.panel36.Controls.Add(this.btnGeocode);
			this.panel36.Controls.Add(this.tbGeoCodeAddress);
			this.panel36.Controls.Add(this.label47);
			// With Dock Fill the panel takes the whole display area of the group box once layout
			// runs, so the Location and Size that follow serve only as the starting bounds.
			this.panel36.Dock = DockStyle.Fill;
			this.panel36.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel36.Location = new System.Drawing.Point(3, 21);
			this.panel36.Name = "panel36";
			this.panel36.Size = new System.Drawing.Size(259, 362);
			this.panel36.TabIndex = 0;
			// 
			// tbLongitude
			// 
			this.tbLongitude.Location = new System.Drawing.Point(3, 333);
			this.tbLongitude.Name = "tbLongitude";
			this.tbLongitude.Size = new System.Drawing.Size(253, 25);
			this.tbLongitude.TabIndex = 50;
			// 
			// tbLatitude
			// 
			this.tbLatitude.Location = new System.Drawing.Point(3, 305);
			this.tbLatitude.Name = "tbLatitude";
			this.tbLatitude.Size = new System.Drawing.Size(253, 25);
			this.tbLatitude.TabIndex = 40;
			// 
			// label48
			// 
			this.label48.BackColor = SystemColors.ButtonFace;
			this.label48.BorderStyle = BorderStyle.FixedSingle;
			this.label48.Location = new System.Drawing.Point(2, 277);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(253, 25);
			this.label48.TabIndex = 40;
			this.label48.Text = "Your Latitude/Longitude";
			this.label48.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lbGeocodeResults
			// 
			this.lbGeocodeResults.FormattingEnabled = true;
			// At 17 pixels per item, the 89-pixel-high list has room for five whole rows (85
			// pixels) plus its border. Any further results are reached by scrolling.
			this.lbGeocodeResults.ItemHeight = 17;
			this.lbGeocodeResults.Location = new System.Drawing.Point(3, 134);
			this.lbGeocodeResults.Name = "lbGeocodeResults";
			this.lbGeocodeResults.Size = new System.Drawing.Size(253, 89);
			this.lbGeocodeResults.TabIndex = 30;
			// Two handlers are attached to the result list: one for a change of selection and one
			// for mouse movement over it. According to the instruction label's text, picking an
			// entry is what fills the latitude and longitude boxes.
			this.lbGeocodeResults.SelectedIndexChanged += new System.EventHandler(this.lbGeocodeResults_SelectedIndexChanged);
			this.lbGeocodeResults.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbGeocodeResults_MouseMove);
			// 
			// btnGeocode
			// 
			this.btnGeocode.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnGeocode.Location = new System.Drawing.Point(3, 105);
			this.btnGeocode.Name = "btnGeocode";
			this.btnGeocode.Size = new System.Drawing.Size(253, 27);
			this.btnGeocode.TabIndex = 20;
			this.btnGeocode.Text = "GEOCODE";
			this.btnGeocode.UseVisualStyleBackColor = true;
			// Clicking the button runs btnGeocode_Click, which starts the lookup for the address
			// typed into tbGeoCodeAddress just above it.
			this.btnGeocode.Click += new System.EventHandler(this.btnGeocode_Click);
			// 
			// tbGeoCodeAddress
			// 
			this.tbGeoCodeAddress.Location = new System.Drawing.Point(3, 78);
			this.tbGeoCodeAddress.Name = "tbGeoCodeAddress";
			this.tbGeoCodeAddress.Size = new System.Drawing.Size(253, 25);
			this.tbGeoCodeAddress.TabIndex = 10;
			// 
			// label47
			// 
			this.label47.BackColor = SystemColors.ButtonFace;
			this.label47.BorderStyle = BorderStyle.FixedSingle;
			// Uses 9 pt instead of the 9.75 pt used by its neighbours, and is a fixed 252x75 box
			// with AutoSize off. Longer instruction text is therefore cut off rather than growing
			// the label.
			this.label47.Font = new System.Drawing.Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label47.Location = new System.Drawing.Point(3, 0);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(252, 75);
			this.label47.TabIndex = 11;
			this.label47.Text = "Enter your address below and then click the Geocode button. Selecting an address from the list will then populate the lat/long boxes below.";
			this.label47.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// cbUseProxy
			// 
			this.cbUseProxy.AutoSize = true;
			// Bold to match the group captions. Its location (17,223) sits on the top edge of
			// gbUseProxy at (4,223), so the checkbox serves as the caption of the proxy group.
			this.cbUseProxy.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cbUseProxy.Location = new System.Drawing.Point(17, 223);
			this.cbUseProxy.Name = "cbUseProxy";
			this.cbUseProxy.Size = new System.Drawing.Size(222, 21);
			this.cbUseProxy.TabIndex = 10;
			this.cbUseProxy.Text = "Use Proxy for Internet Requests";
			this.cbUseProxy.UseVisualStyleBackColor = true;
			// cbUseProxy_CheckedChanged is the event wired to this checkbox, so turning proxy use
			// on or off is handled there.
			this.cbUseProxy.CheckedChanged += new System.EventHandler(this.cbUseProxy_CheckedChanged);
			// 
			// gbUseProxy
			// 
			this.gbUseProxy.Controls.Add(this.panel35);
			this.gbUseProxy.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.gbUseProxy.Location = new System.Drawing.Point(4, 223);
			this.gbUseProxy.Name = "gbUseProxy";
			this.gbUseProxy.Size = new System.Drawing.Size(356, 169);
			// The checkbox has TabIndex 10 and this group has 20, so keyboard focus moves from the
			// checkbox into the proxy fields.
			this.gbUseProxy.TabIndex = 20;
			this.gbUseProxy.TabStop = false;
			// 
			// panel35
			// 
			this.panel35.Controls.Add(this.tbProxyPort);
			this.panel35.Controls.Add(this.tbProxyPW);
			this.panel35.Controls.Add(this.tbProxyID);
			this.panel35.Controls.Add(this.tbProxyName);
			this.panel35.Controls.Add(this.label45);
			this.panel35.Controls.Add(this.label46);
			this.panel35.Controls.Add(this.label49);
			this.panel35.Controls.Add(this.label50);
			this.panel35.Controls.Add(this.label51);
			// Tab order inside the proxy panel is type 10, address 20, port 30, username 40 and
			// password 50. This follows the visual layout: top row, then address and port on the
			// second row, then the two credential rows.
			this.panel35.Controls.Add(this.cbProxyType);
			this.panel35.Dock = DockStyle.Fill;
			this.panel35.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel35.Location = new System.Drawing.Point(3, 21);
			this.panel35.Name = "panel35";
			this.panel35.Size = new System.Drawing.Size(350, 145);
			this.panel35.TabIndex = 1;
			// 
			// tbProxyPort
			// 
			this.tbProxyPort.Location = new System.Drawing.Point(288, 47);
			this.tbProxyPort.Name = "tbProxyPort";
			this.tbProxyPort.Size = new System.Drawing.Size(54, 25);
			this.tbProxyPort.TabIndex = 30;
			// Default proxy port text. As with the SMTP port, it is free text rather than a
			// numeric control.
			this.tbProxyPort.Text = "8080";
			this.tbProxyPort.TextAlign = HorizontalAlignment.Center;
			// 
			// tbProxyPW
			// 
			this.tbProxyPW.Location = new System.Drawing.Point(81, 109);
			this.tbProxyPW.Name = "tbProxyPW";
			// Masked on screen only. Text holds the password as typed.
			this.tbProxyPW.PasswordChar = '*';
			this.tbProxyPW.Size = new System.Drawing.Size(201, 25);
			this.tbProxyPW.TabIndex = 50;
			// 
			// tbProxyID
			// 
			this.tbProxyID.Location = new System.Drawing.Point(81, 78);
			this.tbProxyID.Name = "tbProxyID";
			this.tbProxyID.Size = new System.Drawing.Size(201, 25);
			this.tbProxyID.TabIndex = 40;
			// 
			// tbProxyName
			// 
			this.tbProxyName.Location = new System.Drawing.Point(81, 47);
			this.tbProxyName.Name = "tbProxyName";
			this.tbProxyName.Size = new System.Drawing.Size(201, 25);
			this.tbProxyName.TabIndex = 20;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label45.Location = new System.Drawing.Point(19, 50);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(56, 17);
			this.label45.TabIndex = 30;
			this.label45.Text = "Address";
			this.label45.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label46.Location = new System.Drawing.Point(11, 112);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(64, 17);
			this.label46.TabIndex = 29;
			this.label46.Text = "Password";
			this.label46.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label49.Location = new System.Drawing.Point(298, 28);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(32, 17);
			this.label49.TabIndex = 18;
			this.label49.Text = "Port";
			this.label49.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label50.Location = new System.Drawing.Point(8, 81);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(67, 17);
			this.label50.TabIndex = 16;
			this.label50.Text = "Username";
			this.label50.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label51.Location = new System.Drawing.Point(40, 19);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(35, 17);
			this.label51.TabIndex = 15;
			this.label51.Text = "Type";
			// 
			// cbProxyType
			// 
			this.cbProxyType.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cbProxyType.FormattingEnabled = true;
			// The three entries are fixed at design time. Code reading the choice sees either
			// these exact strings or their indexes 0, 1 and 2, so inserting or reordering entries
			// shifts those indexes.
			this.cbProxyType.Items.AddRange(new object[] {
            "HTTP Proxy",
            "SOCKS4 Firewall",
            "SOCKS5 Firewall"});
			this.cbProxyType.Location = new System.Drawing.Point(81, 16);
			this.cbProxyType.Name = "cbProxyType";
			this.cbProxyType.Size = new System.Drawing.Size(200, 25);
			this.cbProxyType.TabIndex = 10;
			// Sets Text rather than SelectedIndex. With the default DropDown style, the box also
			// accepts typed text that matches none of the three entries.
			this.cbProxyType.Text = "HTTP Proxy";
			// 
			// tabSunMoon
			// 
			this.tabSunMoon.Controls.Add(this.cbShowMoon);
			this.tabSunMoon.Controls.Add(this.gbShowMoon);
			this.tabSunMoon.Location = new System.Drawing.Point(4, 48);
			this.tabSunMoon.Name = "tabSunMoon";
			this.tabSunMoon.Size = new System.Drawing.Size(633, 400);
			this.tabSunMoon.TabIndex = 10;
			this.tabSunMoon.Text = "Sun/Moon";
			this.tabSunMoon.UseVisualStyleBackColor = true;
			// 
			// cbShowMoon
			// 
			this.cbShowMoon.AutoSize = true;
			// An opaque Window background, together with UseVisualStyleBackColor false, paints
			// over the group box border line behind the checkbox text, so the checkbox looks like
			// the group's caption.
			this.cbShowMoon.BackColor = SystemColors.Window;
			this.cbShowMoon.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cbShowMoon.Location = new System.Drawing.Point(22, 5);
			this.cbShowMoon.Name = "cbShowMoon";
			this.cbShowMoon.Size = new System.Drawing.Size(129, 21);
			this.cbShowMoon.TabIndex = 0;
			this.cbShowMoon.Text = "Show Sun/Moon";
			this.cbShowMoon.UseVisualStyleBackColor = false;
			// cbShowMoon_CheckedChanged is the only event wired to the checkbox heading the whole
			// Sun/Moon group.
			this.cbShowMoon.CheckedChanged += new System.EventHandler(this.cbShowMoon_CheckedChanged);
			// 
			// gbShowMoon
			// 
			this.gbShowMoon.Controls.Add(this.panel38);
			this.gbShowMoon.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.gbShowMoon.Location = new System.Drawing.Point(8, 5);
			this.gbShowMoon.Name = "gbShowMoon";
			this.gbShowMoon.Size = new System.Drawing.Size(618, 388);
			this.gbShowMoon.TabIndex = 10;
			this.gbShowMoon.TabStop = false;
			// 
			// panel38
			// 
			this.panel38.Controls.Add(this.groupBox14);
			// cbMPOverride is added before gbMPOverride, so it sits in front in z-order and covers
			// the top edge of that group box at the same y of 198, using the same caption trick as
			// the other optional groups.
			this.panel38.Controls.Add(this.cbMPOverride);
			this.panel38.Controls.Add(this.gbMPOverride);
			this.panel38.Dock = DockStyle.Fill;
			this.panel38.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel38.Location = new System.Drawing.Point(3, 21);
			this.panel38.Name = "panel38";
			this.panel38.Size = new System.Drawing.Size(612, 364);
			this.panel38.TabIndex = 1;
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.panel39);
			this.groupBox14.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			// The negative location shifts this captionless group box up and left inside panel38.
			// Its top border and caption strip fall outside the visible area, so the group shows
			// no frame. panel39 docks inside it at (3,21), which puts the content at (-3+3,
			// -21+21) = (0,0) in panel38.
			this.groupBox14.Location = new System.Drawing.Point(-3, -21);
			this.groupBox14.Name = "groupBox14";
			// At 618 pixels wide, starting at x -3, the box spans -3 to 615 inside the 612-wide
			// panel38, so its side borders are clipped by 3 pixels on each side.
			this.groupBox14.Size = new System.Drawing.Size(618, 215);
			this.groupBox14.TabIndex = 11;
			this.groupBox14.TabStop = false;
			// 
			// panel39
			// 
			this.panel39.Controls.Add(this.groupBox5);
			this.panel39.Controls.Add(this.labMoonPanelScaling);
			this.panel39.Controls.Add(this.groupBox15);
			this.panel39.Controls.Add(this.btnSunMoonPanelSizeReset);
			this.panel39.Controls.Add(this.label57);
			this.panel39.Controls.Add(this.panel41);
			this.panel39.Dock = DockStyle.Fill;
			this.panel39.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel39.Location = new System.Drawing.Point(3, 21);
			this.panel39.Name = "panel39";
			this.panel39.Size = new System.Drawing.Size(612, 191);
			this.panel39.TabIndex = 0;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.panel54);
			this.groupBox5.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			// Placed at x 335 with width 273, it ends at 608 inside the 612-wide panel39.
			// groupBox15 ends at 2+330 = 332, leaving a 3-pixel gap between the two boxes.
			this.groupBox5.Location = new System.Drawing.Point(335, 3);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(273, 131);
			this.groupBox5.TabIndex = 20;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Miscellaneous Settings";
			// 
			// panel54
			// 
			this.panel54.Controls.Add(this.cbInvertMoon);
			this.panel54.Controls.Add(this.label44);
			this.panel54.Controls.Add(this.panSunMoonPhaseTextShadowColor);
			this.panel54.Controls.Add(this.label121);
			this.panel54.Controls.Add(this.panSunMoonPhaseTextColor);
			this.panel54.Dock = DockStyle.Fill;
			this.panel54.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel54.Location = new System.Drawing.Point(3, 21);
			this.panel54.Name = "panel54";
			this.panel54.Size = new System.Drawing.Size(267, 107);
			this.panel54.TabIndex = 0;
			// 
			// cbInvertMoon
			// 
			this.cbInvertMoon.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			// AutoSize is left off, so the checkbox keeps a fixed 170x21 size. Longer text would
			// be cut off rather than widening the control.
			this.cbInvertMoon.Location = new System.Drawing.Point(48, 76);
			this.cbInvertMoon.Name = "cbInvertMoon";
			this.cbInvertMoon.Size = new System.Drawing.Size(170, 21);
			this.cbInvertMoon.TabIndex = 37;
			this.cbInvertMoon.Text = "Invert Moon Images";
			// The tooltip comes from the shared toolTip1 component. It appears on hover and needs
			// no handler of its own.
			this.toolTip1.SetToolTip(this.cbInvertMoon, "This option is for use by those in the Southern Hemisphere");
			this.cbInvertMoon.UseVisualStyleBackColor = true;
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label44.Location = new System.Drawing.Point(27, 45);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(117, 17);
			this.label44.TabIndex = 36;
			this.label44.Text = "Text Shadow Color";
			this.label44.TextAlign = ContentAlignment.MiddleRight;
			// 
			// panSunMoonPhaseTextShadowColor
			// 
			this.panSunMoonPhaseTextShadowColor.BackColor = System.Drawing.Color.Black;
			this.panSunMoonPhaseTextShadowColor.BorderStyle = BorderStyle.FixedSingle;
			this.panSunMoonPhaseTextShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panSunMoonPhaseTextShadowColor.ForeColor = System.Drawing.Color.Black;
			this.panSunMoonPhaseTextShadowColor.Location = new System.Drawing.Point(150, 42);
			this.panSunMoonPhaseTextShadowColor.Name = "panSunMoonPhaseTextShadowColor";
			this.panSunMoonPhaseTextShadowColor.Size = new System.Drawing.Size(100, 25);
			this.panSunMoonPhaseTextShadowColor.TabIndex = 35;
			// Five swatches in this method share panColor_Click. The handler therefore has to work
			// out which swatch was clicked from its sender, since no swatch has its own method.
			this.panSunMoonPhaseTextShadowColor.Click += new System.EventHandler(this.panColor_Click);
			// 
			// label121
			// 
			this.label121.AutoSize = true;
			this.label121.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label121.Location = new System.Drawing.Point(17, 14);
			this.label121.Name = "label121";
			this.label121.Size = new System.Drawing.Size(127, 17);
			this.label121.TabIndex = 34;
			this.label121.Text = "Key Items Text Color";
			this.label121.TextAlign = ContentAlignment.MiddleRight;
			// 
			// panSunMoonPhaseTextColor
			// 
			this.panSunMoonPhaseTextColor.BackColor = System.Drawing.Color.Yellow;
			this.panSunMoonPhaseTextColor.BorderStyle = BorderStyle.FixedSingle;
			this.panSunMoonPhaseTextColor.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panSunMoonPhaseTextColor.ForeColor = System.Drawing.Color.Yellow;
			this.panSunMoonPhaseTextColor.Location = new System.Drawing.Point(150, 10);
			this.panSunMoonPhaseTextColor.Name = "panSunMoonPhaseTextColor";
			this.panSunMoonPhaseTextColor.Size = new System.Drawing.Size(100, 25);
			this.panSunMoonPhaseTextColor.TabIndex = 10;
			this.panSunMoonPhaseTextColor.Click += new System.EventHandler(this.panColor_Click);
			// 
			// labMoonPanelScaling
			// 
			this.labMoonPanelScaling.BorderStyle = BorderStyle.FixedSingle;
			this.labMoonPanelScaling.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labMoonPanelScaling.Location = new System.Drawing.Point(352, 145);
			this.labMoonPanelScaling.Name = "labMoonPanelScaling";
			this.labMoonPanelScaling.Size = new System.Drawing.Size(55, 35);
			this.labMoonPanelScaling.TabIndex = 71;
			// The Tag holds the Name of the paired trackbar. labMoonPanelOpacity and
			// labSchedulePanelScaling share the same label_Click handler and differ only in this
			// string, so it must match the trackbar's Name exactly, and renaming the trackbar
			// means editing this Tag as well.
			this.labMoonPanelScaling.Tag = "tbSunMoonPanelScale";
			// Matches tbSunMoonPanelScale's starting Value of 0. That trackbar's value is never
			// assigned here, so no ValueChanged fires during setup to rewrite this text.
			this.labMoonPanelScaling.Text = "0%";
			this.labMoonPanelScaling.TextAlign = ContentAlignment.MiddleCenter;
			this.labMoonPanelScaling.Click += new System.EventHandler(this.label_Click);
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.panel40);
			this.groupBox15.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.groupBox15.Location = new System.Drawing.Point(2, 3);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(330, 131);
			this.groupBox15.TabIndex = 10;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Screen Position";
			// 
			// panel40
			// 
			this.panel40.Controls.Add(this.label55);
			this.panel40.Controls.Add(this.nudMoonPanelYOffset);
			this.panel40.Controls.Add(this.label56);
			this.panel40.Controls.Add(this.nudMoonPanelXOffset);
			this.panel40.Controls.Add(this.rbMoonPanelPos3);
			this.panel40.Controls.Add(this.rbMoonPanelPos4);
			this.panel40.Controls.Add(this.rbMoonPanelPos2);
			this.panel40.Controls.Add(this.rbMoonPanelPos1);
			this.panel40.Controls.Add(this.rbMoonPanelPos0);
			this.panel40.Dock = DockStyle.Fill;
			this.panel40.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel40.Location = new System.Drawing.Point(3, 21);
			this.panel40.Name = "panel40";
			this.panel40.Size = new System.Drawing.Size(324, 107);
			this.panel40.TabIndex = 0;
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(145, 66);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(104, 17);
			this.label55.TabIndex = 62;
			this.label55.Text = "Y Position Offset";
			// 
			// nudMoonPanelYOffset
			// 
			this.nudMoonPanelYOffset.Location = new System.Drawing.Point(255, 64);
			// The offset spinners accept whole steps from -1000 to 1000 and start at the
			// NumericUpDown default of 0.
			this.nudMoonPanelYOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// In the decimal(int[]) constructor the fourth element is the flags word. Only its
			// sign bit is set here, so this minimum is -1000. It is assigned after Maximum, so the
			// range is never inverted during setup.
			this.nudMoonPanelYOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.nudMoonPanelYOffset.Name = "nudMoonPanelYOffset";
			this.nudMoonPanelYOffset.Size = new System.Drawing.Size(60, 25);
			this.nudMoonPanelYOffset.TabIndex = 61;
			this.nudMoonPanelYOffset.TextAlign = HorizontalAlignment.Center;
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(144, 20);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(105, 17);
			this.label56.TabIndex = 60;
			this.label56.Text = "X Position Offset";
			// 
			// nudMoonPanelXOffset
			// 
			this.nudMoonPanelXOffset.Location = new System.Drawing.Point(255, 18);
			this.nudMoonPanelXOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudMoonPanelXOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.nudMoonPanelXOffset.Name = "nudMoonPanelXOffset";
			this.nudMoonPanelXOffset.Size = new System.Drawing.Size(60, 25);
			this.nudMoonPanelXOffset.TabIndex = 59;
			this.nudMoonPanelXOffset.TextAlign = HorizontalAlignment.Center;
			// 
			// rbMoonPanelPos3
			// 
			this.rbMoonPanelPos3.AutoSize = true;
			// Coordinates lay the five buttons out as a grid: Pos0 at (15,22) top left, Pos1 at
			// (85,22) top right, Pos2 at (15,72) bottom left, Pos3 at (85,72) bottom right, and
			// Pos4 at (50,47) in the centre. The buttons have no text, so their 14x13 size is just
			// the round glyph.
			this.rbMoonPanelPos3.Location = new System.Drawing.Point(85, 72);
			this.rbMoonPanelPos3.Name = "rbMoonPanelPos3";
			this.rbMoonPanelPos3.Size = new System.Drawing.Size(14, 13);
			this.rbMoonPanelPos3.TabIndex = 58;
			// Tag stores the position index as a string. Code reading it receives "3", not the
			// integer 3, and has to parse it.
			this.rbMoonPanelPos3.Tag = "3";
			this.rbMoonPanelPos3.UseVisualStyleBackColor = true;
			// 
			// rbMoonPanelPos4
			// 
			this.rbMoonPanelPos4.AutoSize = true;
			this.rbMoonPanelPos4.Location = new System.Drawing.Point(50, 47);
			this.rbMoonPanelPos4.Name = "rbMoonPanelPos4";
			this.rbMoonPanelPos4.Size = new System.Drawing.Size(14, 13);
			this.rbMoonPanelPos4.TabIndex = 57;
			this.rbMoonPanelPos4.Tag = "4";
			this.rbMoonPanelPos4.UseVisualStyleBackColor = true;
			// 
			// rbMoonPanelPos2
			// 
			this.rbMoonPanelPos2.AutoSize = true;
			this.rbMoonPanelPos2.Location = new System.Drawing.Point(15, 72);
			this.rbMoonPanelPos2.Name = "rbMoonPanelPos2";
			this.rbMoonPanelPos2.Size = new System.Drawing.Size(14, 13);
			this.rbMoonPanelPos2.TabIndex = 56;
			this.rbMoonPanelPos2.Tag = "2";
			this.rbMoonPanelPos2.UseVisualStyleBackColor = true;
			// 
			// rbMoonPanelPos1
			// 
			this.rbMoonPanelPos1.AutoSize = true;
			this.rbMoonPanelPos1.Location = new System.Drawing.Point(85, 22);
			this.rbMoonPanelPos1.Name = "rbMoonPanelPos1";
			this.rbMoonPanelPos1.Size = new System.Drawing.Size(14, 13);
			this.rbMoonPanelPos1.TabIndex = 55;
			this.rbMoonPanelPos1.Tag = "1";
			this.rbMoonPanelPos1.UseVisualStyleBackColor = true;
			// 
			// rbMoonPanelPos0
			// 
			this.rbMoonPanelPos0.AutoSize = true;
			// Pos0 starts checked and is the only one of the five with TabStop set. Within a radio
			// group, Tab lands on the checked button.
			this.rbMoonPanelPos0.Checked = true;
			this.rbMoonPanelPos0.Location = new System.Drawing.Point(15, 22);
			this.rbMoonPanelPos0.Name = "rbMoonPanelPos0";
			this.rbMoonPanelPos0.Size = new System.Drawing.Size(14, 13);
			this.rbMoonPanelPos0.TabIndex = 54;
			this.rbMoonPanelPos0.TabStop = true;
			this.rbMoonPanelPos0.Tag = "0";
			this.rbMoonPanelPos0.UseVisualStyleBackColor = true;
			// 
			// btnSunMoonPanelSizeReset
			// 
			this.btnSunMoonPanelSizeReset.Location = new System.Drawing.Point(413, 144);
			this.btnSunMoonPanelSizeReset.Name = "btnSunMoonPanelSizeReset";
			this.btnSunMoonPanelSizeReset.Size = new System.Drawing.Size(75, 37);
			this.btnSunMoonPanelSizeReset.TabIndex = 30;
			// The Reset button's Tag names the same trackbar as labMoonPanelScaling. button_Click
			// is shared, so this string is the only thing tying the button to tbSunMoonPanelScale.
			this.btnSunMoonPanelSizeReset.Tag = "tbSunMoonPanelScale";
			this.btnSunMoonPanelSizeReset.Text = "Reset";
			this.btnSunMoonPanelSizeReset.UseVisualStyleBackColor = true;
			this.btnSunMoonPanelSizeReset.Click += new System.EventHandler(this.button_Click);
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label57.Location = new System.Drawing.Point(9, 149);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(138, 17);
			this.label57.TabIndex = 44;
			this.label57.Text = "Sun/Moon Panel Scale";
			this.label57.TextAlign = ContentAlignment.MiddleRight;
			// 
			// panel41
			// 
			this.panel41.BorderStyle = BorderStyle.FixedSingle;
			this.panel41.Controls.Add(this.tbSunMoonPanelScale);
			this.panel41.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel41.Location = new System.Drawing.Point(153, 145);
			this.panel41.Name = "panel41";
			this.panel41.Size = new System.Drawing.Size(200, 35);
			// The host panel is 35 pixels high, but the trackbar inside is 45 high at y 3. Its
			// bottom edge lands at 48, so the lowest 13 pixels of the trackbar are clipped by the
			// panel.
			this.panel41.TabIndex = 30;
			// 
			// tbSunMoonPanelScale
			// 
			this.tbSunMoonPanelScale.BackColor = SystemColors.Window;
			// Over the range -100 to 100, PageUp and PageDown move 10. With TickFrequency 10 this
			// draws 21 tick marks, and twenty large steps cross the full range.
			this.tbSunMoonPanelScale.LargeChange = 10;
			this.tbSunMoonPanelScale.Location = new System.Drawing.Point(0, 3);
			this.tbSunMoonPanelScale.Maximum = 100;
			this.tbSunMoonPanelScale.Minimum = -100;
			this.tbSunMoonPanelScale.Name = "tbSunMoonPanelScale";
			this.tbSunMoonPanelScale.Size = new System.Drawing.Size(200, 45);
			this.tbSunMoonPanelScale.TabIndex = 20;
			// Points back to the percentage label by name, mirroring the label's own Tag. The
			// shared trackbar_ValueChanged can then find the label to update.
			this.tbSunMoonPanelScale.Tag = "labMoonPanelScaling";
			this.tbSunMoonPanelScale.TickFrequency = 10;
			// Both handlers are attached after Minimum and Maximum are set and no Value is
			// assigned. The trackbar stays at 0 without raising ValueChanged during setup.
			this.tbSunMoonPanelScale.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
			this.tbSunMoonPanelScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
			// 
			// cbMPOverride
			// 
			this.cbMPOverride.AutoSize = true;
			this.cbMPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cbMPOverride.Location = new System.Drawing.Point(11, 198);
			this.cbMPOverride.Name = "cbMPOverride";
			this.cbMPOverride.Size = new System.Drawing.Size(268, 21);
			this.cbMPOverride.TabIndex = 10;
			this.cbMPOverride.Text = "Override Master Panel Display Settings";
			this.cbMPOverride.UseVisualStyleBackColor = true;
			// cbMPOverride_CheckedChanged is the event wired to the checkbox that heads the
			// override settings group.
			this.cbMPOverride.CheckedChanged += new System.EventHandler(this.cbMPOverride_CheckedChanged);
			// 
			// gbMPOverride
			// 
			this.gbMPOverride.Controls.Add(this.panel42);
			this.gbMPOverride.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.gbMPOverride.Location = new System.Drawing.Point(1, 198);
			this.gbMPOverride.Name = "gbMPOverride";
			this.gbMPOverride.Size = new System.Drawing.Size(610, 164);
			this.gbMPOverride.TabIndex = 20;
			this.gbMPOverride.TabStop = false;
			// 
			// panel42
			// 
			this.panel42.Controls.Add(this.label58);
			this.panel42.Controls.Add(this.label59);
			this.panel42.Controls.Add(this.panMoonPanelFontShadowColor);
			this.panel42.Controls.Add(this.panMoonPanelFontColor);
			this.panel42.Controls.Add(this.labMoonPanelOpacity);
			this.panel42.Controls.Add(this.panel45);
			this.panel42.Controls.Add(this.label61);
			this.panel42.Controls.Add(this.panMoonPanelOutlineColor);
			this.panel42.Controls.Add(this.panMoonPanelTintColor);
			this.panel42.Controls.Add(this.label62);
			this.panel42.Controls.Add(this.label63);
			this.panel42.Controls.Add(this.label64);
			this.panel42.Controls.Add(this.cbMoonPanelFontName);
			this.panel42.Dock = DockStyle.Fill;
			this.panel42.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel42.Location = new System.Drawing.Point(3, 21);
			this.panel42.Name = "panel42";
			this.panel42.Size = new System.Drawing.Size(604, 140);
			this.panel42.TabIndex = 1;
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label58.Location = new System.Drawing.Point(83, 42);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(96, 17);
			this.label58.TabIndex = 30;
			this.label58.Text = "Font Text Color";
			this.label58.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label59.Location = new System.Drawing.Point(293, 42);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(146, 17);
			this.label59.TabIndex = 29;
			this.label59.Text = "Font Text Shadow Color";
			this.label59.TextAlign = ContentAlignment.MiddleRight;
			// 
			// panMoonPanelFontShadowColor
			// 
			this.panMoonPanelFontShadowColor.BackColor = System.Drawing.Color.Black;
			this.panMoonPanelFontShadowColor.BorderStyle = BorderStyle.FixedSingle;
			this.panMoonPanelFontShadowColor.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panMoonPanelFontShadowColor.ForeColor = System.Drawing.Color.Black;
			this.panMoonPanelFontShadowColor.Location = new System.Drawing.Point(447, 39);
			this.panMoonPanelFontShadowColor.Name = "panMoonPanelFontShadowColor";
			this.panMoonPanelFontShadowColor.Size = new System.Drawing.Size(100, 25);
			this.panMoonPanelFontShadowColor.TabIndex = 30;
			this.panMoonPanelFontShadowColor.Click += new System.EventHandler(this.panColor_Click);
			// 
			// panMoonPanelFontColor
			// 
			this.panMoonPanelFontColor.BackColor = System.Drawing.Color.White;
			this.panMoonPanelFontColor.BorderStyle = BorderStyle.FixedSingle;
			this.panMoonPanelFontColor.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panMoonPanelFontColor.ForeColor = System.Drawing.Color.White;
			this.panMoonPanelFontColor.Location = new System.Drawing.Point(185, 39);
			this.panMoonPanelFontColor.Name = "panMoonPanelFontColor";
			this.panMoonPanelFontColor.Size = new System.Drawing.Size(100, 25);
			this.panMoonPanelFontColor.TabIndex = 20;
			this.panMoonPanelFontColor.Click += new System.EventHandler(this.panColor_Click);
			// 
			// labMoonPanelOpacity
			// 
			this.labMoonPanelOpacity.BorderStyle = BorderStyle.FixedSingle;
			this.labMoonPanelOpacity.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labMoonPanelOpacity.Location = new System.Drawing.Point(384, 101);
			this.labMoonPanelOpacity.Name = "labMoonPanelOpacity";
			this.labMoonPanelOpacity.Size = new System.Drawing.Size(45, 35);
			this.labMoonPanelOpacity.TabIndex = 70;
			this.labMoonPanelOpacity.Tag = "tbMoonPanelOpacity";
			// Written out by hand as 50% because the opacity trackbar's Value of 50 is set before
			// its ValueChanged handler is attached. The handler never produces this first text, so
			// the two must be changed together.
			this.labMoonPanelOpacity.Text = "50%";
			this.labMoonPanelOpacity.TextAlign = ContentAlignment.MiddleCenter;
			this.labMoonPanelOpacity.Click += new System.EventHandler(this.label_Click);
			// 
			// panel45
			// 
			this.panel45.BorderStyle = BorderStyle.FixedSingle;
			this.panel45.Controls.Add(this.tbMoonPanelOpacity);
			this.panel45.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel45.Location = new System.Drawing.Point(185, 101);
			this.panel45.Name = "panel45";
			this.panel45.Size = new System.Drawing.Size(200, 35);
			this.panel45.TabIndex = 26;
			// 
			// tbMoonPanelOpacity
			// 
			this.tbMoonPanelOpacity.BackColor = SystemColors.Window;
			this.tbMoonPanelOpacity.LargeChange = 10;
			this.tbMoonPanelOpacity.Location = new System.Drawing.Point(0, 3);
			this.tbMoonPanelOpacity.Maximum = 100;
			// Only Maximum is set. Minimum stays at the TrackBar default of 0, giving a 0 to 100
			// range that fits the percentage shown in the label.
			this.tbMoonPanelOpacity.Name = "tbMoonPanelOpacity";
			this.tbMoonPanelOpacity.Size = new System.Drawing.Size(200, 45);
			this.tbMoonPanelOpacity.TabIndex = 60;
			this.tbMoonPanelOpacity.Tag = "labMoonPanelOpacity";
			this.tbMoonPanelOpacity.TickFrequency = 10;
			// Assigned one line before the ValueChanged subscription. Moving this after the
			// handler line would make trackbar_ValueChanged run during setup.
			this.tbMoonPanelOpacity.Value = 50;
			this.tbMoonPanelOpacity.ValueChanged += new System.EventHandler(this.trackbar_ValueChanged);
			this.tbMoonPanelOpacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyDown);
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label61.Location = new System.Drawing.Point(92, 105);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(87, 17);
			this.label61.TabIndex = 24;
			this.label61.Text = "Panel Opacity";
			this.label61.TextAlign = ContentAlignment.MiddleRight;
			// 
			// panMoonPanelOutlineColor
			// 
			this.panMoonPanelOutlineColor.BackColor = System.Drawing.Color.Gray;
			this.panMoonPanelOutlineColor.BorderStyle = BorderStyle.FixedSingle;
			this.panMoonPanelOutlineColor.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panMoonPanelOutlineColor.ForeColor = System.Drawing.Color.Gray;
			this.panMoonPanelOutlineColor.Location = new System.Drawing.Point(447, 70);
			this.panMoonPanelOutlineColor.Name = "panMoonPanelOutlineColor";
			this.panMoonPanelOutlineColor.Size = new System.Drawing.Size(100, 25);
			this.panMoonPanelOutlineColor.TabIndex = 50;
			this.panMoonPanelOutlineColor.Click += new System.EventHandler(this.panColor_Click);
			// 
			// panMoonPanelTintColor
			// 
			this.panMoonPanelTintColor.BackColor = System.Drawing.Color.Black;
			this.panMoonPanelTintColor.BorderStyle = BorderStyle.FixedSingle;
			this.panMoonPanelTintColor.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panMoonPanelTintColor.ForeColor = System.Drawing.Color.Black;
			this.panMoonPanelTintColor.Location = new System.Drawing.Point(185, 70);
			this.panMoonPanelTintColor.Name = "panMoonPanelTintColor";
			this.panMoonPanelTintColor.Size = new System.Drawing.Size(100, 25);
			this.panMoonPanelTintColor.TabIndex = 40;
			this.panMoonPanelTintColor.Click += new System.EventHandler(this.panColor_Click);
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label62.Location = new System.Drawing.Point(319, 73);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(120, 17);
			this.label62.TabIndex = 18;
			this.label62.Text = "Panel Outline Color";
			this.label62.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label63.Location = new System.Drawing.Point(79, 73);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(100, 17);
			this.label63.TabIndex = 16;
			this.label63.Text = "Panel Tint Color";
			this.label63.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label64.Location = new System.Drawing.Point(146, 11);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(33, 17);
			this.label64.TabIndex = 15;
			this.label64.Text = "Font";
			// 
			// cbMoonPanelFontName
			// 
			this.cbMoonPanelFontName.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			// No items are added here, so the font list starts empty and has to be filled before
			// it offers any choice.
			this.cbMoonPanelFontName.FormattingEnabled = true;
			this.cbMoonPanelFontName.Location = new System.Drawing.Point(185, 8);
			this.cbMoonPanelFontName.Name = "cbMoonPanelFontName";
			this.cbMoonPanelFontName.Size = new System.Drawing.Size(200, 25);
			this.cbMoonPanelFontName.TabIndex = 10;
			// 
			// tabEvents
			// 
			this.tabEvents.Controls.Add(this.pbGCalLinked);
			this.tabEvents.Controls.Add(this.pbGCalUnlinked);
			this.tabEvents.Controls.Add(this.rbGCalendar);
			this.tabEvents.Controls.Add(this.btnGCalAuthorize);
			this.tabEvents.Controls.Add(this.rbO365);
			this.tabEvents.Controls.Add(this.btnOCalAuthorize);
			this.tabEvents.Controls.Add(this.pbOCalLinked);
			this.tabEvents.Controls.Add(this.pbOCalUnlinked);
			this.tabEvents.Controls.Add(this.cbShowSchedule);
			this.tabEvents.Controls.Add(this.gbShowSchedule);
			this.tabEvents.Location = new System.Drawing.Point(4, 48);
			this.tabEvents.Name = "tabEvents";
			this.tabEvents.Padding = new Padding(3);
			this.tabEvents.Size = new System.Drawing.Size(633, 400);
			this.tabEvents.TabIndex = 12;
			this.tabEvents.Text = "Schedule";
			this.tabEvents.UseVisualStyleBackColor = true;
			// 
			// pbGCalLinked
			// 
			this.pbGCalLinked.ErrorImage = null;
			this.pbGCalLinked.InitialImage = null;
			this.pbGCalLinked.Location = new System.Drawing.Point(242, 40);
			this.pbGCalLinked.Name = "pbGCalLinked";
			this.pbGCalLinked.Size = new System.Drawing.Size(32, 29);
			this.pbGCalLinked.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbGCalLinked.TabIndex = 68;
			this.pbGCalLinked.TabStop = false;
			// 
			// pbGCalUnlinked
			// 
			this.pbGCalUnlinked.ErrorImage = null;
			this.pbGCalUnlinked.InitialImage = null;
			this.pbGCalUnlinked.Location = new System.Drawing.Point(280, 40);
			this.pbGCalUnlinked.Name = "pbGCalUnlinked";
			this.pbGCalUnlinked.Size = new System.Drawing.Size(32, 29);
			this.pbGCalUnlinked.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbGCalUnlinked.TabIndex = 67;
			this.pbGCalUnlinked.TabStop = false;
			// 
			// rbGCalendar
			// 
			this.rbGCalendar.AutoSize = true;
			// rbGCalendar starts checked and rbO365 does not. Both share
			// rbCalendar_CheckedChanged, and WinForms raises CheckedChanged on the button being
			// unchecked as well as on the one being checked, so a single switch runs the handler
			// twice.
			this.rbGCalendar.Checked = true;
			this.rbGCalendar.Location = new System.Drawing.Point(16, 50);
			this.rbGCalendar.Name = "rbGCalendar";
			this.rbGCalendar.Size = new System.Drawing.Size(14, 13);
			this.rbGCalendar.TabIndex = 10;
			this.rbGCalendar.TabStop = true;
			this.rbGCalendar.Tag = "0";
			this.rbGCalendar.UseVisualStyleBackColor = true;
			this.rbGCalendar.CheckedChanged += new System.EventHandler(this.rbCalendar_CheckedChanged);
			// 
			// btnGCalAuthorize
			// 
			this.btnGCalAuthorize.AutoSize = true;
			this.btnGCalAuthorize.Location = new System.Drawing.Point(35, 42);
			this.btnGCalAuthorize.Name = "btnGCalAuthorize";
			this.btnGCalAuthorize.Size = new System.Drawing.Size(203, 27);
			this.btnGCalAuthorize.TabIndex = 20;
			this.btnGCalAuthorize.Text = "Google Calendar Setup";
			this.btnGCalAuthorize.UseVisualStyleBackColor = true;
			this.btnGCalAuthorize.Click += new System.EventHandler(this.btnGCalAuthorize_Click);
			// 
			// rbO365
			// 
			this.rbO365.AutoSize = true;
			this.rbO365.Location = new System.Drawing.Point(16, 85);
			this.rbO365.Name = "rbO365";
			this.rbO365.Size = new System.Drawing.Size(14, 13);
			this.rbO365.TabIndex = 72;
			this.rbO365.Tag = "0";
			this.rbO365.UseVisualStyleBackColor = true;
			this.rbO365.CheckedChanged += new System.EventHandler(this.rbCalendar_CheckedChanged);
			// 
			// btnOCalAuthorize
			// 
			this.btnOCalAuthorize.AutoSize = true;
			this.btnOCalAuthorize.Location = new System.Drawing.Point(35, 77);
			this.btnOCalAuthorize.Name = "btnOCalAuthorize";
			this.btnOCalAuthorize.Size = new System.Drawing.Size(203, 27);
			this.btnOCalAuthorize.TabIndex = 40;
			this.btnOCalAuthorize.Text = "Outlook 365 Setup";
			this.btnOCalAuthorize.UseVisualStyleBackColor = true;
			this.btnOCalAuthorize.Click += new System.EventHandler(this.btnOCalAuthorize_Click);
			// 
			// pbOCalLinked
			// 
			this.pbOCalLinked.ErrorImage = null;
			this.pbOCalLinked.InitialImage = null;
			this.pbOCalLinked.Location = new System.Drawing.Point(242, 75);
			this.pbOCalLinked.Name = "pbOCalLinked";
			this.pbOCalLinked.Size = new System.Drawing.Size(32, 29);
			this.pbOCalLinked.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbOCalLinked.TabIndex = 70;
			this.pbOCalLinked.TabStop = false;
			// Of the four link-status pictures, only pbOCalLinked has an event wired: a
			// double-click.
			this.pbOCalLinked.DoubleClick += new System.EventHandler(this.pbOCalLinked_DoubleClick);
			// 
			// pbOCalUnlinked
			// 
			this.pbOCalUnlinked.ErrorImage = null;
			this.pbOCalUnlinked.InitialImage = null;
			this.pbOCalUnlinked.Location = new System.Drawing.Point(280, 75);
			this.pbOCalUnlinked.Name = "pbOCalUnlinked";
			this.pbOCalUnlinked.Size = new System.Drawing.Size(32, 29);
			this.pbOCalUnlinked.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbOCalUnlinked.TabIndex = 69;
			this.pbOCalUnlinked.TabStop = false;
			// 
			// cbShowSchedule
			// 
			this.cbShowSchedule.AutoSize = true;
			// Same caption technique as cbShowMoon: an opaque Window background over
			// gbShowSchedule's top edge at nearly the same position, with the checkbox added to
			// tabEvents before the group so it is drawn in front.
			this.cbShowSchedule.BackColor = SystemColors.Window;
			this.cbShowSchedule.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.cbShowSchedule.Location = new System.Drawing.Point(17, 5);
			this.cbShowSchedule.Name = "cbShowSchedule";
			this.cbShowSchedule.Size = new System.Drawing.Size(119, 21);
			this.cbShowSchedule.TabIndex = 0;
			this.cbShowSchedule.Text = "Show Schedule";
			this.cbShowSchedule.UseVisualStyleBackColor = false;
			this.cbShowSchedule.CheckedChanged += new System.EventHandler(this.cbShowSchedule_CheckedChanged);
			// 
			// gbShowSchedule
			// 
			this.gbShowSchedule.Controls.Add(this.panel46);
			// panel46 is docked to the top at 191 pixels high. panel44, added after it, is the
			// group's second content area.
			this.gbShowSchedule.Controls.Add(this.panel44);
			this.gbShowSchedule.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.gbShowSchedule.Location = new System.Drawing.Point(7, 5);
			this.gbShowSchedule.Name = "gbShowSchedule";
			this.gbShowSchedule.Size = new System.Drawing.Size(618, 388);
			this.gbShowSchedule.TabIndex = 10;
			this.gbShowSchedule.TabStop = false;
			// 
			// panel46
			// 
			this.panel46.Controls.Add(this.label120);
			this.panel46.Controls.Add(this.label122);
			this.panel46.Controls.Add(this.nudEventsCacheExpiry);
			this.panel46.Controls.Add(this.labSchedulePanelScaling);
			this.panel46.Controls.Add(this.label112);
			this.panel46.Controls.Add(this.label111);
			this.panel46.Controls.Add(this.nudScheduleLookahead);
			this.panel46.Controls.Add(this.label110);
			this.panel46.Controls.Add(this.nudMaxSchedule);
			this.panel46.Controls.Add(this.groupBox8);
			this.panel46.Controls.Add(this.btnSchedulePanelSizeReset);
			this.panel46.Controls.Add(this.label89);
			this.panel46.Controls.Add(this.panel56);
			this.panel46.Controls.Add(this.pbICalLinked);
			this.panel46.Controls.Add(this.pbICalUnlinked);
			this.panel46.Controls.Add(this.rbO2013);
			this.panel46.Controls.Add(this.btnOCal2013);
			this.panel46.Dock = DockStyle.Top;
			this.panel46.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel46.Location = new System.Drawing.Point(3, 21);
			this.panel46.Name = "panel46";
			this.panel46.Size = new System.Drawing.Size(612, 191);
			this.panel46.TabIndex = 30;
			// 
			// label120
			// 
			this.label120.AutoSize = true;
			this.label120.Location = new System.Drawing.Point(178, 161);
			this.label120.Name = "label120";
			this.label120.Size = new System.Drawing.Size(54, 17);
			this.label120.TabIndex = 78;
			this.label120.Text = "Minutes";
			// 
			// label122
			// 
			this.label122.AutoSize = true;
			this.label122.Location = new System.Drawing.Point(32, 161);
			this.label122.Name = "label122";
			this.label122.Size = new System.Drawing.Size(98, 17);
			this.label122.TabIndex = 77;
			this.label122.Text = "Refresh Interval";
			// 
			// nudEventsCacheExpiry
			// 
			this.nudEventsCacheExpiry.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// The arrow buttons step by 5 within 10 to 90. From the starting value of 30, twelve
			// steps up reach 90 and four steps down reach 10. A typed value such as 12 is still
			// accepted, because the increment does not limit typed values.
			this.nudEventsCacheExpiry.Location = new System.Drawing.Point(136, 159);
			this.nudEventsCacheExpiry.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			// Raising Minimum above the current Value of 0 lifts Value to 10 at this point, before
			// the assignment below sets it to 30.
			this.nudEventsCacheExpiry.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudEventsCacheExpiry.Name = "nudEventsCacheExpiry";
			this.nudEventsCacheExpiry.Size = new System.Drawing.Size(36, 25);
			this.nudEventsCacheExpiry.TabIndex = 70;
			this.nudEventsCacheExpiry.TextAlign = HorizontalAlignment.Center;
			// Value is set only after Minimum and Maximum. The NumericUpDown Value setter throws
			// ArgumentOutOfRangeException for numbers outside the current range, so this order
			// keeps the starting value valid.
			this.nudEventsCacheExpiry.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// labSchedulePanelScaling
			// 
			this.labSchedulePanelScaling.BorderStyle = BorderStyle.FixedSingle;
			this.labSchedulePanelScaling.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labSchedulePanelScaling.Location = new System.Drawing.Point(472, 145);
			this.labSchedulePanelScaling.Name = "labSchedulePanelScaling";
			this.labSchedulePanelScaling.Size = new System.Drawing.Size(55, 35);
			this.labSchedulePanelScaling.TabIndex = 75;
			// Names tbSchedulePanelScale for the shared label_Click handler, in the same pairing
			// scheme as labMoonPanelScaling. The 0% text assumes that trackbar starts at 0.
			this.labSchedulePanelScaling.Tag = "tbSchedulePanelScale";
			this.labSchedulePanelScaling.Text = "0%";
			this.labSchedulePanelScaling.TextAlign = ContentAlignment.MiddleCenter;
			this.labSchedulePanelScaling.Click += new System.EventHandler(this.label_Click);
			// 
			// label112
			// 
			this.label112.AutoSize = true;
			this.label112.Location = new System.Drawing.Point(178, 130);
			this.label112.Name = "label112";
			this.label112.Size = new System.Drawing.Size(60, 17);
			this.label112.TabIndex = 65;
			this.label112.Text = "Month(s)";
			// 
			// label111
			// 
			this.label111.AutoSize = true;
			this.label111.Location = new System.Drawing.Point(12, 130);
			this.label111.Name = "label111";
			this.label111.Size = new System.Drawing.Size(118, 17);
			this.label111.TabIndex = 64;
			this.label111.Text = "Extended Schedule";
			// 
			// nudScheduleLookahead
			// 
			this.nudScheduleLookahead.Location = new System.Drawing.Point(136, 128);
			// The lookahead accepts 1 to 12 and starts at 1. The label pair "Extended Schedule"
			// and "Month(s)" gives the unit.
			this.nudScheduleLookahead.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.nudScheduleLookahead.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudScheduleLookahead.Name = "nudScheduleLookahead";
			this.nudScheduleLookahead.Size = new System.Drawing.Size(36, 25);
			this.nudScheduleLookahead.TabIndex = 60;
			this.nudScheduleLookahead.TextAlign = HorizontalAlignment.Center;
			this.nudScheduleLookahead.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label110
			// 
			this.label110.AutoSize = true;
			this.label110.Location = new System.Drawing.Point(44, 99);
			this.label110.Name = "label110";
			this.label110.Size = new System.Drawing.Size(86, 17);
			this.label110.TabIndex = 62;
			this.label110.Text = "Max # Events";
			// 
			// nudMaxSchedule
			// 
			this.nudMaxSchedule.Location = new System.Drawing.Point(136, 97);
			// Limits the number of events to between 1 and 64, starting at 5. As with the other
			// spinners, Minimum and Maximum are assigned before Value.
			this.nudMaxSchedule.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
			this.nudMaxSchedule.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaxSchedule.Name = "nudMaxSchedule";
			this.nudMaxSchedule.Size = new System.Drawing.Size(36, 25);
			this.nudMaxSchedule.TabIndex = 50;
			this.nudMaxSchedule.TextAlign = HorizontalAlignment.Center;
			this.nudMaxSchedule.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.panel53);
			this.groupBox8.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			// At x 311 with width 296, the group ends at 607 inside the 612-wide panel46. The
			// spinners and their labels occupy the area to its left.
			this.groupBox8.Location = new System.Drawing.Point(311, 3);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(296, 115);
			this.groupBox8.TabIndex = 80;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Screen Position";
			// 
			// panel53
			// 
			this.panel53.Controls.Add(this.rbSchedulePanelPos6);
			this.panel53.Controls.Add(this.rbSchedulePanelPos5);
			this.panel53.Controls.Add(this.label87);
			this.panel53.Controls.Add(this.nudSchedulePanelYOffset);
			this.panel53.Controls.Add(this.label88);
			this.panel53.Controls.Add(this.nudSchedulePanelXOffset);
			this.panel53.Controls.Add(this.rbSchedulePanelPos3);
			this.panel53.Controls.Add(this.rbSchedulePanelPos4);
			this.panel53.Controls.Add(this.rbSchedulePanelPos2);
			this.panel53.Controls.Add(this.rbSchedulePanelPos1);
			this.panel53.Controls.Add(this.rbSchedulePanelPos0);
			this.panel53.Dock = DockStyle.Fill;
			this.panel53.Font = new System.Drawing.Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel53.Location = new System.Drawing.Point(3, 21);
			this.panel53.Name = "panel53";
			this.panel53.Size = new System.Drawing.Size(290, 91);
			this.panel53.TabIndex = 0;
			// 
			// rbSchedulePanelPos6
			// 
			this.rbSchedulePanelPos6.AutoSize = true;
			// Pos6 at (45,64) and Pos5 at (45,14) sit in a middle column of the position grid, on
			// the bottom and top rows respectively.
			this.rbSchedulePanelPos6.Location = new System.Drawing.Point(45, 64);
			this.rbSchedulePanelPos6.Name = "rbSchedulePanelPos6";
			this.rbSchedulePanelPos6.Size = new System.Drawing.Size(14, 13);
			this.rbSchedulePanelPos6.TabIndex = 74;
			this.rbSchedulePanelPos6.Tag = "4";
			this.rbSchedulePanelPos6.UseVisualStyleBackColor = true;
			// 
			// rbSchedulePanelPos5
			// 
			this.rbSchedulePanelPos5.AutoSize = true;
			this.rbSchedulePanelPos5.Location = new System.Drawing.Point(45, 14);
			this.rbSchedulePanelPos5.Name = "rbSchedulePanelPos5";
			this.rbSchedulePanelPos5.Size = new System.Drawing.Size(14, 13);
			this.rbSchedulePanelPos5.TabIndex = 73;
			this.rbSchedulePanelPos5.Tag = "4";
			this.rbSchedulePanelPos5.UseVisualStyleBackColor = true;
			// 
			// label87
			// 
			this.label87.AutoSize = true;
			this.label87.Location = new System.Drawing.Point(106, 58);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(104, 17);
			this.label87.TabIndex = 62;
			this.label87.Text = "Y Position Offset";
			this.label87.TextAlign = ContentAlignment.MiddleRight;
			// 
			// nudSchedulePanelYOffset
			// 
			this.nudSchedulePanelYOffset.Location = new System.Drawing.Point(216, 56);
			this.nudSchedulePanelYOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// Sign bit in the flags word again, so this is -1000. The schedule offsets use the
			// same range as the Sun/Moon offsets.
			this.nudSchedulePanelYOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.nudSchedulePanelYOffset.Name = "nudSchedulePanelYOffset";
			this.nudSchedulePanelYOffset.Size = new System.Drawing.Size(60, 25);
			this.nudSchedulePanelYOffset.TabIndex = 70;
			this.nudSchedulePanelYOffset.TextAlign = HorizontalAlignment.Center;
			// 
			// label88
			// 
			this.label88.AutoSize = true;
			this.label88.Location = new System.Drawing.Point(105, 12);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(105, 17);
			this.label88.TabIndex = 60;
			this.label88.Text = "X Position Offset";
			this.label88.TextAlign = ContentAlignment.MiddleRight;
			// 
			// nudSchedulePanelXOffset
			// 
			this.nudSchedulePanelXOffset.Location = new System.Drawing.Point(216, 10);
			this.nudSchedulePanelXOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudSchedulePanelXOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.nudSchedulePanelXOffset.Name = "nudSchedulePanelXOffset";
			this.nudSchedulePanelXOffset.Size = new System.Drawing.Size(60, 25);
			this.nudSchedulePanelXOffset.TabIndex = 60;
			this.nudSchedulePanelXOffset.TextAlign = HorizontalAlignment.Center;
			// 
			// rbSchedulePanelPos3
			// 
			this.rbSchedulePanelPos3.AutoSize = true;
			// Pos3 at (75,64) shares the bottom row with Pos6 at (45,64), 30 pixels to its right.
			this.rbSchedulePanelPos3.Location = new System.Drawing.Point(75, 64);
		}
	}
}
