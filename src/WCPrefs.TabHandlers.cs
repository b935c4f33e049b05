/*
 * Handles the controls on the preferences form's tabs. Most handlers just enable a group box or
 * panel while its checkbox or radio button is checked. The rest do more work: call web services
 * for address geocoding, weather city search and API key testing, fill or clear the four location
 * panel slots, hook or unhook the taskbar clock, and send a test e-mail. They share
 * WCMain.wcSettings, the current WCMain.wcWeatherHandler and the form's formShown flag. Several
 * handlers call one another directly, and some save a registry settings section at once instead of
 * waiting for Apply or OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;


using Microsoft.Win32;

using Newtonsoft.Json;
using Nager.Date;
using Nager.Date.Contract;

namespace WorldClock
{
	public partial class WCPrefs : Form
	{
		#region Form Event Routines

		#region Color Panels

		/// <summary>
		/// Shared click handler for the colour swatch panels: the panel's BackColor is the colour
		/// being edited, and it changes only when the dialog returns OK.
		/// </summary>
		private void panColor_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			cd.FullOpen = true;
			cd.Color = (sender as Panel).BackColor;

			if ((sender as Panel).Tag != null) {
			  // The custom colour slots are seeded with the panel's back and fore colours, plus
			  // the named colour held as a string in Tag when one is set. ToOle gives the integer
			  // form CustomColors takes.
			  cd.CustomColors = new int[] { System.Drawing.ColorTranslator.ToOle((sender as Panel).BackColor), System.Drawing.ColorTranslator.ToOle((sender as Panel).ForeColor), System.Drawing.ColorTranslator.ToOle(Color.FromName(((string)(sender as Panel).Tag))) };
			} else {
			  cd.CustomColors = new int[] { System.Drawing.ColorTranslator.ToOle((sender as Panel).BackColor), System.Drawing.ColorTranslator.ToOle((sender as Panel).ForeColor) };
			}

			// A changed colour only marks the form dirty through btnApply; nothing is saved here.
			if (cd.ShowDialog() == DialogResult.OK) {
				(sender as Panel).BackColor = cd.Color;
				btnApply.Enabled = true;
			}
		}

		#endregion

		#region Master Tab Events

	    /// <summary>
	    /// Restores the master panel defaults. The font is the first of four names, in a fixed
	    /// preference order, that is present in the combo box's items, with Arial as the last
	    /// resort.
	    /// </summary>
	    private void btnMasterPanelReset_Click(object sender, EventArgs e) {
			// IndexOf returns -1 for a missing item. For example, if "Roboto Condensed" is not
			// listed but "Trebuchet MS" is, the second branch picks Trebuchet MS.
			if (cbMasterFontName.Items.IndexOf("Roboto Condensed") >= 0) {
				cbMasterFontName.Text = "Roboto Condensed";
			} else if (cbMasterFontName.Items.IndexOf("Trebuchet MS") >= 0) {
				cbMasterFontName.Text = "Trebuchet MS";
			} else if (cbMasterFontName.Items.IndexOf("Segoe UI") >= 0) {
				cbMasterFontName.Text = "Segoe UI";
			} else {
				cbMasterFontName.Text = "Arial";
			}

			panMasterFontColor.BackColor = Color.White;
			panMasterFontShadowColor.BackColor = Color.Black;
			panMasterPanelTintColor.BackColor = Color.Black;
			panMasterPanelOutlineColor.BackColor = Color.Silver;
			panMasterPanelHeaderColor.BackColor = Color.Orange;

			// The track bars hold percentages, so the raw defaults pass through the same
			// conversion helpers the form uses elsewhere.
			tbMasterOpacity.Value = valueToPercentOpacity(102);

			tbMasterCornerRound.Value = valueToPercentRound(5);
		}

		#endregion

		#region WORLD MAP
		/// <summary>
		/// The night shadow panel applies only to the shading mode, so it follows that radio
		/// button.
		/// </summary>
		private void panNightType_Click(object sender, EventArgs e)
		{
			panNightShadow.Enabled = rbNightShading.Checked;
		}

		/// <summary>
		/// The sun radius and the sun icon option mean something only while the sun position is
		/// drawn.
		/// </summary>
		private void cbShowSunPos_Click(object sender, EventArgs e)
		{
			nudSunRadius.Enabled = cbShowSunPos.Checked;
			cbUseSunIconFromWeatherIconSet.Enabled = cbShowSunPos.Checked;

		}

		private void cbShowMoonPos_Click(object sender, EventArgs e)
		{
			nudMoonRadius.Enabled = cbShowMoonPos.Checked;
		}

		private void cbNightShadow_CheckedChanged(object sender, EventArgs e)
		{
			gbNightShadow.Enabled = cbNightShadow.Checked;
		}

		private void cbLPOverride_CheckedChanged(object sender, EventArgs e)
		{
			gbLPOverride.Enabled = cbLPOverride.Checked;
		}
		#endregion

		#region LOCATION
		private void btnLocationPanelSizeReset_Click(object sender, EventArgs e)
		{

		}
		#endregion

		#region SUN/MOON
		private void btnSunMoonPanelSizeReset_Click(object sender, EventArgs e)
		{

		}
		#endregion

		#region INTERNET
		/// <summary>
		/// Looks up the address in tbGeoCodeAddress through the geocoding API chosen in settings.
		/// The first match goes into the latitude and longitude boxes, and every match is listed in
		/// lbGeocodeResults for picking.
		/// </summary>
		private void btnGeocode_Click(object sender, EventArgs e)
		{
			// Without a connection the handler stops before building any request.
			if (!WCMain.wcSettings.InternetAvailable) {
				MessageBox.Show("Sorry, but the GeoCode feature is only available if you have an active internet connection.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (WCMain.wcSettings.GeocodeAPI == WCSettings.WCGeocodeAPI.Mapbox) {
				HttpResponseMessage hr;
				// The address is escaped with Uri.EscapeDataString so spaces and commas survive in
				// the URL path, and the request asks for up to 20 matches.
				string sjson = WH.GetHTTP("https://api.mapbox.com/geocoding/v5/mapbox.places/"+
					Uri.EscapeDataString(tbGeoCodeAddress.Text)+
					".json?limit=20&access_token=" + WCMain.wcSettings.GeocodeAPIKey, out hr);

				if (hr.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(sjson)) {
					GeocodeMapbox r = JsonConvert.DeserializeObject<GeocodeMapbox>(sjson);

					// Mapbox coordinates follow GeoJSON order, longitude first, so index 1 is the
					// latitude and index 0 the longitude.
					if (r.features.Length > 0) {
						tbLatitude.Text = r.features[0].geometry.coordinates[1].ToString();
						tbLongitude.Text = r.features[0].geometry.coordinates[0].ToString();

						lbGeocodeResults.DisplayMember = "FormattedAddress";
						lbGeocodeResults.ValueMember = "Latitude";
						lbGeocodeResults.Items.Clear();

						// The list is cleared before refilling, so it only ever shows the matches
						// of the latest search.
						for (int i=0; i<r.features.Length;i++) {
							lbGeocodeResults.Items.Add(new GeoCodeItem {
								FormattedAddress=r.features[i].place_name,
								Latitude=r.features[i].geometry.coordinates[1].ToString(),
								Longitude = r.features[i].geometry.coordinates[0].ToString()
							});
						}
					} else {
						MessageBox.Show("Sorry, but there were no matches for the address entered.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				} else {
					MessageBox.Show("Geocode call failed: " + hr.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} else if (WCMain.wcSettings.GeocodeAPI == WCSettings.WCGeocodeAPI.Google) {
				HttpResponseMessage hr;
				// The Google request sends the key and the escaped address as query parameters.
				// The reply is mapped onto the GoogleGeoCode classes at the end of this file.
				string sjson = WH.GetHTTP("https://maps.googleapis.com//maps/api/geocode/json?oe=utf8&sensor=false&key="+WCMain.wcSettings.GeocodeAPIKey+"&address=" + Uri.EscapeDataString(tbGeoCodeAddress.Text), out hr);

				if (hr.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(sjson)) {
					GoogleGeoCode g = JsonConvert.DeserializeObject<GoogleGeoCode>(sjson);

					// Any status other than OK, compared case-insensitively through ToUpper, is
					// reported the same way as an empty result list.
					if (g.status.ToUpper()=="OK" && g.results.Length>0) {
						// Location keeps lat and lng as strings, so they go straight into the text
						// boxes without number formatting.
						tbLatitude.Text = g.results[0].geometry.location.lat;
						tbLongitude.Text = g.results[0].geometry.location.lng;

						lbGeocodeResults.DisplayMember = "FormattedAddress";
						lbGeocodeResults.ValueMember = "Latitude";
						lbGeocodeResults.Items.Clear();

						for (int i = 0; i < g.results.Length; i++) {
							lbGeocodeResults.Items.Add(new GeoCodeItem {
								FormattedAddress = g.results[i].formatted_address,
								Latitude = g.results[i].geometry.location.lat,
								Longitude = g.results[i].geometry.location.lng
							});
						}
					} else {
						MessageBox.Show("Sorry, but there were no matches for the address entered.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				} else {
					MessageBox.Show("Geocode call failed: " + hr.ReasonPhrase, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} else if (WCMain.wcSettings.GeocodeAPI == WCSettings.WCGeocodeAPI.Bing) {

			}
		}

		/// <summary>
		/// Picking a geocode match copies its address and coordinates back into the input boxes. A
		/// null selection, such as after the list is cleared, is ignored.
		/// </summary>
		private void lbGeocodeResults_SelectedIndexChanged(object sender, EventArgs e) {
			GeoCodeItem g = (GeoCodeItem)lbGeocodeResults.SelectedItem;

			if (g == null) {
				return;
			}

			tbGeoCodeAddress.Text = g.FormattedAddress;
			tbLatitude.Text = g.Latitude;
			tbLongitude.Text = g.Longitude;
		}

		private void cbUseProxy_CheckedChanged(object sender, EventArgs e)
		{
			gbUseProxy.Enabled = cbUseProxy.Checked;
		}
		#endregion

		#region WEATHER 1
		private void cbWPOverride_CheckedChanged(object sender, EventArgs e)
		{
			gbWPOverride.Enabled = cbWPOverride.Checked;
		}

		private void cbKPOverride_CheckedChanged(object sender, EventArgs e)
		{
			gbKPOverride.Enabled = cbKPOverride.Checked;
			// rbClockStyle_Click is called with null arguments; it reads only the radio buttons,
			// so the clock style controls are re-evaluated when the override changes.
			rbClockStyle_Click(null, null);
		}

        private void cbMPOverride_CheckedChanged(object sender, EventArgs e) {
            gbMPOverride.Enabled = cbMPOverride.Checked;
        }
		#endregion

		#region WEATHER 2

		/// <summary>
		/// Searches the current weather provider for cities matching tbWeatherCitySearch, binds the
		/// results to lbWeatherCitySearch, and stores the first result at once.
		/// </summary>
		private void btnWeatherCitySearch_Click(object sender, EventArgs e) {
			// Enter is handed back to btnOk.
			AcceptButton = btnOk;

			// Do some checks first - some providers require an API key, so throw a fit if we don't have one
			if (WCMain.wcSettings.WeatherAPIKey.Length != 32 && (
				WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TomorrowIo ||
				WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.OpenWeatherMap ||
				WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeather ||
				WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.Weatherbit)) {

				if (WH.AskUserToGetWeatherAPIKey()) {
					tbWeatherAPIKey.Focus();
				}
				return;
			}


			// Then proceed with the search
			if (!string.IsNullOrEmpty(tbWeatherCitySearch.Text)) {
				// NameSearch fills wcWeatherHandler.SearchResults, which the code below reads.
				// With no results the list box keeps whatever it showed before.
				WCMain.wcWeatherHandler.NameSearch(tbWeatherCitySearch.Text);

				if (WCMain.wcWeatherHandler.SearchResults.SearchList.Count > 0) {
					var source = new Dictionary<string, string>();
					for (int j=0; j < WCMain.wcWeatherHandler.SearchResults.SearchList.Count; j++) {
						// Each result's Code becomes a dictionary key, so codes must be unique
						// within one search, since Dictionary.Add throws on a repeated key. The
						// name is what the list displays.
						source.Add(WCMain.wcWeatherHandler.SearchResults.SearchList[j].Code, WCMain.wcWeatherHandler.SearchResults.SearchList[j].Name);
					}

					lbWeatherCitySearch.DataSource = new BindingSource(source, null);
					lbWeatherCitySearch.DisplayMember = "Value";
					lbWeatherCitySearch.ValueMember = "Key";

					// Selecting index 0 and calling the click handler makes the first match the
					// stored weather city without a further click.
					lbWeatherCitySearch.SelectedIndex = 0;
					lbWeatherCitySearch_MouseClick(lbWeatherCitySearch, null);
				}
			} else {
				MessageBox.Show("You must specify a search string to perform this search!", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbWeatherCitySearch.Focus();
				return;
			}

		}

		/// <summary>
		/// Stores the selected search result as the weather city. Nothing is stored unless
		/// formShown is set and an item is selected.
		/// </summary>
		private void lbWeatherCitySearch_MouseClick(object sender, MouseEventArgs e) {
			if (formShown && lbWeatherCitySearch.SelectedIndex>=0) {
				// The list box index is used directly as an index into SearchList, so the bound
				// list must keep SearchList's order. Tooltips in lbWeatherCitySearch_MouseMove
				// rely on the same match.
				WCMain.wcSettings.WeatherCityName = WCMain.wcWeatherHandler.SearchResults.SearchList[lbWeatherCitySearch.SelectedIndex].Name.Trim();
				WCMain.wcSettings.WeatherCityCode = WCMain.wcWeatherHandler.SearchResults.SearchList[lbWeatherCitySearch.SelectedIndex].Code.Trim();

				WCMain.wcSettings.WeatherCityLatitude = WCMain.wcWeatherHandler.SearchResults.SearchList[lbWeatherCitySearch.SelectedIndex].Latitude;
				WCMain.wcSettings.WeatherCityLongitude = WCMain.wcWeatherHandler.SearchResults.SearchList[lbWeatherCitySearch.SelectedIndex].Longitude;
				WCMain.wcSettings.WeatherCityTimezone = WCMain.wcWeatherHandler.SearchResults.SearchList[lbWeatherCitySearch.SelectedIndex].Timezone.Trim();

				// When the provider gives no timezone, one is looked up from the coordinates. Any
				// failure of that lookup is swallowed and leaves the timezone empty.
				if (string.IsNullOrEmpty(WCMain.wcSettings.WeatherCityTimezone)) {
					try {
						WCMain.wcSettings.WeatherCityTimezone = WH.GetGeoNamesTimezone(WCMain.wcSettings.WeatherCityLatitude, WCMain.wcSettings.WeatherCityLongitude);
					} catch { }
				}

				// Cached weather belongs to the previous city, so the handler is told to refetch.
				// The weather section is then written to the registry at once.
				WCMain.wcWeatherHandler.FlushWeatherCache = true;

				WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPW);
			}
		}

		private void cbShowClock_CheckedChanged(object sender, EventArgs e)
		{
			gbShowClock.Enabled = cbShowClock.Checked;
		}

		private void cbShowDate_CheckedChanged(object sender, EventArgs e)
		{
			gbShowDate.Enabled = cbShowDate.Checked;
		}

		/// <summary>
		/// Ticking "Show Weather" after the form is shown is refused without a connection, or when
		/// one of the four key-requiring providers has no 32-character key.
		/// </summary>
		private void cbShowWeather_CheckedChanged(object sender, EventArgs e)
		{
			if (cbShowWeather.Checked && formShown) {
				if (!WCMain.wcSettings.InternetAvailable) {
					MessageBox.Show("Sorry, but the weather feature is only available if you have an active internet connection.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// Unchecking here fires this handler again with Checked false. The outer call
					// then carries on with the same false value.
					cbShowWeather.Checked=false;
				} else {
			        if (WCMain.wcSettings.WeatherAPIKey.Length != 32 && (
						WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TomorrowIo ||
				        WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.OpenWeatherMap ||
				        WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeather ||
				        WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.Weatherbit
				        )) {

				        cbShowWeather.Checked = false;
						if (WH.AskUserToGetWeatherAPIKey()) {
							tbWeatherAPIKey.Focus();
				        }
			        }
				}
			}

			// The weather panel settings and the override option follow the final state of the
			// checkbox. The override's own handler is run so its group box matches.
			gbWPSettings.Enabled = cbShowWeather.Checked;
			cbWPOverride.Enabled = cbShowWeather.Checked;
			cbWPOverride_CheckedChanged(sender, e);
		}

		/// <summary>
		/// Tests a newly typed API key against the current provider with one small request, and
		/// saves the key only if the service accepts it.
		/// </summary>
		private void tbWeatherAPIKey_TextChanged(object sender, EventArgs e) {
			string k = tbWeatherAPIKey.Text.Trim();

			// A test runs only for a trimmed key of exactly 32 characters that differs, ignoring
			// case, from the stored one. For example, pasting the already stored key in lower case
			// triggers no request.
			if (k.Length == 32 && !k.Equals( WCMain.wcSettings.WeatherAPIKey, StringComparison.InvariantCultureIgnoreCase)) {
				string surl = string.Empty;

				if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeather) {
					surl = "https://api.accuweather.com/currentconditions/v1/56186.json?metric=true&apikey=" + k;
				} else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.OpenWeatherMap) {
					surl = "https://api.openweathermap.org/data/2.5/weather?id=6077243&appid=" + k;
				} else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.Weatherbit) {
					surl = "https://api.weatherbit.io/v2.0/current?city=Montreal,CA&key=" + k;
				} else  if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherCompany) {
					surl = "https://api.weather.com/v3/wx/observations/current?geocode=45.5,-73.5&language=en-CA&units=m&format=json&apiKey=" + k;
				} else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherChannel) {
					// This provider has no test URL, so a key for it is neither tested nor saved
					// here.
					surl = "";
				} else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TomorrowIo) {
					surl = "https://api.tomorrow.io/v4/timelines?location=45.5,-73.5&fields=temperature&timesteps=1d&units=metric&apikey=" + k;
				} else {
					// Providers not listed return here, before the help button's visibility is
					// updated below.
					return;
				}

				if (!string.IsNullOrEmpty(surl)) {
					HttpResponseMessage hr;
					// Only the status code matters; the response body is discarded.
					WH.GetHTTP(surl,out hr);

					if (hr.IsSuccessStatusCode) {
						WCMain.wcSettings.WeatherAPIKey = k; // Now that it has been tested, save the key
						MessageBox.Show("Your API key tested successfully with the weather service." + Environment.NewLine + Environment.NewLine + "After you select your location via the SEARCH button on the left, don't forget to check the \"Show Weather\" checkbox in the \"Weather 2\" options to enable your weather panel display.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
					} else {
						if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.OpenWeatherMap) {
							MessageBox.Show("The API key you have entered does not seem be working. This can be due to one of two reasons:" + Environment.NewLine + Environment.NewLine + "1. The key has not been activated yet; please note that OpenWeatherMap may take up to two hours to activate your key so you might want to try again later." + Environment.NewLine + Environment.NewLine + "2. You may have entered the key incorrectly; you might want to try entering your key again.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						} else {
							MessageBox.Show("Sorry, but your API key has been rejected by the weather service. Are you sure you have entered it correctly?", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						// Clearing the box fires this handler again with an empty key. No test
						// runs then, and the help button is shown.
						tbWeatherAPIKey.Clear();
						tbWeatherAPIKey.Focus();
					}
				}
			}

			// This check uses the untrimmed text, unlike the test above.
			if (tbWeatherAPIKey.Text.Length!=32) {
				btnHelpWeatherAPI.Visible = true;
			} else {
				btnHelpWeatherAPI.Visible = false;
			}
		}

		/// <summary>
		/// Opens the current weather provider's home page. All three AccuWeather variants share one
		/// address.
		/// </summary>
		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string sURL = string.Empty;

	        if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeather || WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherF || WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.AccuWeatherS) {
		        sURL = "https://accuweather.com";
	        } else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.OpenWeatherMap) {
		        sURL = "https://openweathermap.org/";
	        } else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.Weatherbit) {
		        sURL = "https://weatherbit.io/";
	        } else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherChannel) {
		        sURL = "https://weather.com";
	        } else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TheWeatherCompany) {
		        sURL = "https://weather.com";
	        } else if (WCMain.wcSettings.WeatherAPI == WCSettings.WCWeatherAPI.TomorrowIo) {
		        sURL = "https://tomorrow.io";
	        }

			llWeatherProvider.LinkVisited = true;

			WH.OpenURL(sURL);
		}
		#endregion

		#region SUN/MOON INFO
		/// <summary>
		/// A latitude and longitude both equal to 0 is treated as no location entered, so sun/moon
		/// information cannot be switched on.
		/// </summary>
		private void cbShowMoon_CheckedChanged(object sender, EventArgs e)
		{
			if (cbShowMoon.Checked && WCMain.wcSettings.Latitude == 0 && WCMain.wcSettings.Longitude == 0) {
				cbShowMoon.Checked = false;
				MessageBox.Show("You have enabled the sun/moon information feature but you have not yet entered a valid latitude/longitude for your location. Please go to the Internet/Location tab and enter your location.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			gbShowMoon.Enabled = cbShowMoon.Checked;
		}
		#endregion

		#region CALENDAR PANEL
		/// <summary>
		/// The second calendar tab is enabled together with the first calendar group box.
		/// </summary>
		private void cbShowCalendar_CheckedChanged(object sender, EventArgs e)
		{
			gbShowCalendar1.Enabled = cbShowCalendar.Checked;
			tabCalendar2.Enabled = cbShowCalendar.Checked;
		}

		private void btnCalendarPanelSizeReset_Click(object sender, EventArgs e)
		{

		}

		private void cbCPOverride_CheckedChanged(object sender, EventArgs e)
		{
			gbCPOverride.Enabled = cbCPOverride.Checked;
		}

		private void cbCircleTodayEnabled_CheckedChanged(object sender, EventArgs e)
		{
			gbCircleTodayEnabled.Enabled = cbCircleTodayEnabled.Checked;
		}
		#endregion

		#region HIGHLIGHT HOLIDAYS
		private void cbHighlightHolidays_CheckStateChanged(object sender, EventArgs e)
		{
			gbHighlightHolidays.Enabled = cbHolidaysRectangleEnabled.Checked;
		}

		/// <summary>
		/// Fills the county combo for the selected holiday country. Only countries whose Nager.Date
		/// provider implements ICountyProvider get a county list.
		/// </summary>
		private void cbHolidayCountries_SelectedIndexChanged(object sender, EventArgs e) {
			CountryCode Code;
			// The selected item is a KeyValuePair whose key is expected to be a CountryCode enum
			// name.
			Enum.TryParse<CountryCode>(((KeyValuePair<string, string>)cbHolidayCountries.SelectedItem).Key, out Code);
			var _holidayApi = Nager.Date.DateSystem.GetPublicHolidayProvider(Code);

			if (_holidayApi is ICountyProvider) {
				var source = new Dictionary<string, string>();
				// "All" (the empty county code) is always entry 0, and the SelectedIndex = 0 below
				// relies on that.
				source.Add(string.Empty, "All");

				foreach (var county in (_holidayApi as ICountyProvider).GetCounties()) {
					source.Add(county.Key, county.Value);
				}

				cbHolidayCounties.Enabled = true;
				cbHolidayCounties.DataSource = new BindingSource(source, null);
				cbHolidayCounties.DisplayMember = "Value";
				cbHolidayCounties.ValueMember = "Key";
				cbHolidayCounties.SelectedIndex = 0;
			} else {
				// For countries without counties the combo is unbound and disabled.
				cbHolidayCounties.DataSource = null;
				cbHolidayCounties.Enabled = false;
			}
		}
		#endregion

		#region SCHEDULER PANEL
		/// <summary>
		/// After the authorisation dialog closes, the linked state is read from the static
		/// GCalendar: linked means an access token is present.
		/// </summary>
		private void btnGCalAuthorize_Click(object sender, EventArgs e)
		{
			using (WCGoogleAuth2 gform = new WCGoogleAuth2()) {
				gform.ShowDialog();

				pbGCalLinked.Visible = (WCGoogleEvents.GCalendar != null && !string.IsNullOrEmpty(WCGoogleEvents.GCalendar.GoogleOAuthData.AccessToken));
				pbGCalUnlinked.Visible = !pbGCalLinked.Visible;

				// Checking cbShowSchedule runs its handler, which can uncheck it again when there
				// is no internet connection.
				if (pbGCalLinked.Visible && !cbShowSchedule.Checked) {
					cbShowSchedule.Checked = true;
				}
			}
		}

		/// <summary>
		/// Same flow as the Google calendar, read from the static OCalendar, except that Apply is
		/// enabled afterwards whatever the result.
		/// </summary>
		private void btnOCalAuthorize_Click(object sender, EventArgs e)
		{
			using (WCOutlookOAuth2 gform = new WCOutlookOAuth2(this)) {
					gform.ShowDialog();

				pbOCalLinked.Visible = (WCOutlookEvents.OCalendar != null && !string.IsNullOrEmpty(WCOutlookEvents.OCalendar.OutlookOAuth2Data.AccessToken));
				pbOCalUnlinked.Visible = !pbOCalLinked.Visible;

				if (pbOCalLinked.Visible && !cbShowSchedule.Checked) {
						cbShowSchedule.Checked = true;
					}

				btnApply.Enabled = true;
			}
		}

		private void btnOCal2013_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Turning the schedule on is refused without a connection. The unchecking re-enters this
		/// handler, which then disables the group box.
		/// </summary>
		private void cbShowSchedule_CheckedChanged(object sender, EventArgs e)
		{
			if (cbShowSchedule.Checked && !WCMain.wcSettings.InternetAvailable) {
				MessageBox.Show("Sorry, but the schedule feature is only available if you have an active internet connection.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cbShowSchedule.Checked=false;
				return;
			}

			gbShowSchedule.Enabled = cbShowSchedule.Checked;
		}
		#endregion

		#region EXCHANGE PANEL
		private void cbEPOverride_CheckedChanged(object sender, EventArgs e)
		{
			gbEPOverride.Enabled = cbEPOverride.Checked;
		}
		#endregion

		#region CLOCK PANEL EVENTS
		/// <summary>
		/// Changing units invalidates cached weather: the handler is told to refetch, and matching
		/// cache files in the common app data Cache folder are deleted. Both happen only once
		/// formShown is set.
		/// </summary>
		private void rbWeatherUnits_Click(object sender, EventArgs e)
		{
	        // Recreate weather "general" cache when we change the weather units
			if (formShown) {
				WCMain.wcWeatherHandler.FlushWeatherCache = true;
				// Files named WeatherCache*.json are targeted, with the current city code wrapped
				// in dots passed as an extra filter.
				WH.DeleteFilesWithFilter(Path.Combine(WH.GetCommonAppDataPath(), "Cache"), "WeatherCache*.json", "." + WCMain.wcSettings.WeatherCityCode + ".");
			}
		}

		/// <summary>
		/// The panel style uses font and colour settings, while the other style uses clock hands.
		/// Each branch enables one set and disables the other. clockSettingsChanged is set in
		/// either case.
		/// </summary>
		private void rbClockStyle_Click(object sender, EventArgs e)
		{
			clockSettingsChanged = true;

			if (rbClockStylePanel.Checked) {
				panClockHands.Enabled = false;

				label74.Enabled=true;
				cbClockPanelFontName.Enabled=true;
				label68.Enabled=true;
				panClockPanelFontColor.Enabled=true;
				label69.Enabled=true;
				panClockPanelFontShadowColor.Enabled=true;
				label73.Enabled=true;
				panClockPanelTintColor.Enabled=true;
				label72.Enabled = true;
				panClockPanelOutlineColor.Enabled=true;
				cbShowAlarmIcon.Enabled = true;
			} else{
				panClockHands.Enabled = true;

				label74.Enabled=false;
				cbClockPanelFontName.Enabled=false;
				label68.Enabled=false;
				panClockPanelFontColor.Enabled=false;
				label69.Enabled=false;
				panClockPanelFontShadowColor.Enabled=false;
				label73.Enabled=false;
				panClockPanelTintColor.Enabled=false;
				label72.Enabled = false;
				panClockPanelOutlineColor.Enabled=false;
				cbShowAlarmIcon.Enabled = false;
			}

		}

		/// <summary>
		/// Marks the clock settings as changed, then lets the shared track bar handler do its usual
		/// update.
		/// </summary>
		private void tbClockPanelSize_ValueChanged(object sender, EventArgs e)
		{
			clockSettingsChanged = true;

			trackbar_ValueChanged(sender, e);

		}
		#endregion

		#region Location Panel Events

		/// <summary>
		/// Adds the clicked location to the first free location panel slot. Only leaf nodes are
		/// locations; clicking a node with children does nothing.
		/// </summary>
		private void tvLocations_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node.Nodes.Count == 0) {
				// Leaf nodes carry the location's WCID as an int in Tag.
				int wcid = (int)e.Node.Tag;

				WCMain.wcDatabase.SetLocationIdx(wcid);
				string city = WCMain.wcDatabase.GetLocationNameFormatted();

				// A location already in any slot is refused, with its formatted name in the
				// message.
				if (!(from item in WCMain.wcSettings.LocationPanelRecs
					  where item.LocationWCID == wcid
					  select item).Any()) {
					bool ffound = false;

					// Only the first four slots are searched, and a WCID of -1 marks a free one.
					// For example, slots [12, -1, 7, -1] put the new location in slot 1.
					for (int i = 0; i < 4; i++) {
						if (WCMain.wcSettings.LocationPanelRecs[i].LocationWCID == -1) {
							WCMain.wcSettings.LocationPanelRecs[i].LocationWCID = wcid;

							// The panel section is saved as soon as a slot is filled, not at
							// Apply.
							WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPM);

							ffound = true;
							break;
						}
					}

					if (ffound) {
						updateSelectedLocationsList();
						btnApply.Enabled = true;
					} else {
						MessageBox.Show("Could not add this location as you have already selected the maximum number of locations (4) for the trial version. Note that in the full version you can select up to 32 locations.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				} else {
					MessageBox.Show("This location (" + city + ") has already been selected. Please select another location.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Frees every slot holding one of the selected locations. The slot is set back to -1, and
		/// its latitude and longitude offsets are reset to 0.
		/// </summary>
		private void btnRemoveLocation_Click(object sender, EventArgs e)
		{
			if (lbSelectedLocations.SelectedIndices.Count > 0) {
				// Each selected item's WCID is matched against all four slots, so a location in
				// more than one slot is cleared everywhere.
				for (int d = 0; d < lbSelectedLocations.SelectedItems.Count; d++) {
					int wc = ((SelectedItem)lbSelectedLocations.SelectedItems[d]).WCID;

					for (int i = 0; i < 4; i++) {
						if (WCMain.wcSettings.LocationPanelRecs[i].LocationWCID == wc) {
							WCMain.wcSettings.LocationPanelRecs[i].LocationWCID = -1;
							WCMain.wcSettings.LocationPanelRecs[i].OffsetLon = 0;
							WCMain.wcSettings.LocationPanelRecs[i].OffsetLat = 0;
						}
					}
				}

				// The section is saved once, after all selected items are processed.
				WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPM);
				updateSelectedLocationsList();
			} else {
				MessageBox.Show("You have not selected any locations to be deleted in the selected location list. Note that you can select multiple locations by holding down the Ctrl or Shift keys as you click on the items.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void btnPositionPanels_Click(object sender, EventArgs e)
		{
			using (WCRelocatePanels wf = new WCRelocatePanels(this)) {
				wf.ShowDialog();
			}
		}
		#endregion

		#region TASKBAR EVENTS
		private void btnTaskbarFormatsHelp_Click(object sender, EventArgs e)
		{
			using (WCTBFormat wtb = new WCTBFormat()) {
				wtb.ShowDialog();
			}
		}

		/// <summary>
		/// Checking the option loads the taskbar hook if it isn't loaded. If loading leaves
		/// HookEnabled false, the checkbox and group box are turned back off. Unchecking unloads a
		/// loaded hook.
		/// </summary>
		private void cbTaskbar_Click(object sender, EventArgs e)
		{
			if (cbTaskbar.Enabled && cbTaskbar.Checked) {
				gbTaskbar.Enabled = true;

				if (WCMain.wcTaskbar != null && WCMain.wcTaskbar.HookEnabled == false) {
					WCMain.wcTaskbar.LoadTaskbarHook();

					if (WCMain.wcTaskbar.HookEnabled) {
						// TaskbarNoClock is reset to 0 and saved only after the hook has loaded.
						WCMain.wcSettings.TaskbarNoClock = 0;
						WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyT);
					} else {
						cbTaskbar.Checked = false;
						gbTaskbar.Enabled = false;
					}
				}
			   } else {
				gbTaskbar.Enabled = false;
				if (WCMain.wcTaskbar != null && WCMain.wcTaskbar.HookEnabled == true) {
					WCMain.wcTaskbar.UnloadTaskbarHook();
				}
			}
		}
		#endregion
		#endregion

		#region Tooltips Events
		/// <summary>
		/// Shows the full address of the geocode match under the pointer, since long addresses may
		/// not fit the list width.
		/// </summary>
		private void lbGeocodeResults_MouseMove(object sender, MouseEventArgs e) {
			int i = lbGeocodeResults.IndexFromPoint(e.Location);
			if (i > -1 && i < lbGeocodeResults.Items.Count) {
				GeoCodeItem content = (GeoCodeItem)(lbGeocodeResults.Items[i]);
				// The tooltip is reassigned only when the pointer reaches a different entry, not
				// on every mouse move.
				if (toolTip1.GetToolTip(lbGeocodeResults) != content.FormattedAddress) {
					toolTip1.SetToolTip(lbGeocodeResults, content.FormattedAddress);
				}
			}
		}

		private void lbWeatherCitySearch_MouseMove(object sender, MouseEventArgs e) {
			int i = lbWeatherCitySearch.IndexFromPoint(e.Location);
			if (i > -1 && i < lbWeatherCitySearch.Items.Count) {
				// The name is read from SearchList at the list box index, which assumes both keep
				// the same order.
				string content = WCMain.wcWeatherHandler.SearchResults.SearchList[i].Name;
				if (toolTip1.GetToolTip(lbWeatherCitySearch) != content) {
					toolTip1.SetToolTip(lbWeatherCitySearch, content);
				}
			}
		}

		/// <summary>
		/// After the group box follows the checkbox, the background colour combo's handler is
		/// re-run so its dependent state is refreshed.
		/// </summary>
		private void cbTBUseBGColor_CheckedChanged(object sender, EventArgs e)
		{
			gbTBUseBGColor.Enabled = cbTaskbarUseBGColor.Checked;
			cbClockBGColor2_SelectedIndexChanged(sender, e);
		}
		#endregion

		#region UPDATES, EMAIL AND PROVIDERS
		private void btnDBUpdate_Click(object sender, EventArgs e)
		{
			// The location database is the one in the data folder; a missing one is put back from
			// the copy the program ships before it is read again.
			double oldVersion = WCMain.wcDatabase.DatabaseVersion;
			int oldCount = WCMain.wcDatabase.LocationCount;

			// The shipped data files are copied first, so the reload below reads WorldClock.db
			// from the common app data folder.
			WCMain.CopyShippedDataFiles();
			WCMain.wcDatabase.LoadDatabaseFromDB(Path.Combine(WH.GetCommonAppDataPath(), "WorldClock.db"));

			// Child nodes under each top-level node are cleared before updateLocationList rebuilds
			// the tree.
			foreach (TreeNode n in tvLocations.Nodes) {
				n.Nodes.Clear();
			}
			updateLocationList();
			updateSelectedLocationsList();

			// The message depends on whether the database version and location count both match
			// their values from before the reload; a change in either counts as an update.
			if (WCMain.wcDatabase.DatabaseVersion == oldVersion && WCMain.wcDatabase.LocationCount == oldCount) {
				MessageBox.Show("You already have the latest location database (version " + WCMain.wcDatabase.DatabaseVersion + ", " + WCMain.wcDatabase.LocationCount + " locations).", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
			} else {
				MessageBox.Show("The location database was updated to version " + WCMain.wcDatabase.DatabaseVersion + " (" + WCMain.wcDatabase.LocationCount + " locations).", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void btnTZUpdate_Click(object sender, EventArgs e)
		{
			// SetupTZDBProvider tells the user what it found and keeps the old data on a failure.
			Cursor = Cursors.WaitCursor;
			WCMain.wcDatabase.SetupTZDBProvider(true);
			Cursor = Cursors.Default;
			// The main window is invalidated so it repaints with the refreshed timezone data.
			WCMain.wcMain.Invalidate();
		}

		private void btnEmail_Click(object sender, EventArgs e)
		{
			// A test message through the SMTP settings as they stand on the Internet tab, sent to
			// the reply address.
			string reply = tbSMTPReplyAddress.Text.Trim();
			int port;

			if (string.IsNullOrWhiteSpace(tbSMTPServer.Text) || reply.Length == 0) {
				MessageBox.Show("Please enter your SMTP server and your reply e-mail address on the Internet/Location tab first.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A port that doesn't parse falls back to 25; for example "587" gives 587, while "" or
			// "abc" gives 25.
			if (!int.TryParse(tbSMTPPort.Text, out port)) {
				port = 25;
			}

			Cursor = Cursors.WaitCursor;
			try {
				using (SmtpClient smtp = new SmtpClient(tbSMTPServer.Text.Trim(), port))
				using (MailMessage msg = new MailMessage(reply, reply, Text + ": test message", "This test message was sent by " + Text + " " + labVersion.Text + " with the e-mail settings of its preferences.")) {
					// Credentials and the SSL option are applied only when authentication is
					// ticked. Otherwise the SSL checkbox has no effect.
					if (cbSMTPSecure.Checked) {
						smtp.Credentials = new NetworkCredential(tbSMTPUsername.Text, tbSMTPPassword.Text);
						smtp.EnableSsl = cbSMTPEnableSSL.Checked;
					}
					smtp.Send(msg);
				}
				Cursor = Cursors.Default;
				MessageBox.Show("A test message was sent to " + reply + ".", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
			} catch (Exception ex) {
				Cursor = Cursors.Default;
				// The inner exception's message is shown when there is one, since it usually names
				// the underlying cause.
				MessageBox.Show("The test message could not be sent: " + (ex.InnerException ?? ex).Message, "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void labWebsite_Click(object sender, EventArgs e)
		{
			WH.OpenURL(labWebsite.Text);
		}

		private void labRegister_Click(object sender, EventArgs e)
		{
			// The licence is bought on the vendor's site.
			WH.OpenURL(labWebsite.Text);
		}

		private void pbTomorrow_Click(object sender, EventArgs e)
		{
			// The Tomorrow.io logo stands in for the provider link.
			linkLabel2_LinkClicked(sender, null);
		}

		private void panBottom_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The hidden provider switch: the provider list, its key and the button that applies
			// them.
			if (cbWeatherProvider.Items.Count == 0) {
				cbWeatherProvider.DropDownStyle = ComboBoxStyle.DropDownList;
				// The list is filled once with the enum names, and later double-clicks reuse it.
				cbWeatherProvider.Items.AddRange(Enum.GetNames(typeof(WCSettings.WCWeatherAPI)));
			}
			// The enum value is used as the list index. Enum.GetNames returns names in value
			// order, so this holds while WCWeatherAPI's values run 0, 1, 2, … without gaps.
			cbWeatherProvider.SelectedIndex = (int)WCMain.wcSettings.WeatherAPI;
			tbWKey.Text = WCMain.wcSettings.WeatherAPIKey;

			// The three controls are toggled together, so each double-click shows or hides the
			// whole switch.
			cbWeatherProvider.Visible = !cbWeatherProvider.Visible;
			tbWKey.Visible = cbWeatherProvider.Visible;
			btnRefreshWeatherProvider.Visible = cbWeatherProvider.Visible;
		}

		private void cbWProv_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A key belongs to its provider: the stored one is offered only for the current one.
			if (cbWeatherProvider.SelectedIndex >= 0) {
				tbWKey.Text = (cbWeatherProvider.SelectedIndex == (int)WCMain.wcSettings.WeatherAPI) ? WCMain.wcSettings.WeatherAPIKey : string.Empty;
			}
		}

		/// <summary>
		/// Switches the weather provider to the selected one with the key typed in tbWKey. The
		/// settings are saved, a new weather handler is created, and the main window is redrawn.
		/// </summary>
		private void btnRefreshWeatherProvider_Click(object sender, EventArgs e)
		{
			if (cbWeatherProvider.SelectedIndex < 0) {
				return;
			}

			// The index is cast straight back to the enum, relying on the same value order as
			// panBottom_MouseDoubleClick.
			WCSettings.WCWeatherAPI api = (WCSettings.WCWeatherAPI)cbWeatherProvider.SelectedIndex;

			WCMain.wcSettings.WeatherAPI = api;
			WCMain.wcSettings.WeatherAPIKey = tbWKey.Text.Trim();
			// The Weather tab's key box is saved at OK, so it takes the new key too.
			tbWeatherAPIKey.Text = WCMain.wcSettings.WeatherAPIKey;
			WCMain.wcSettings.SaveRegistrySettingsSection(WCMain.wcSettings.cRegBaseKeyPW);
			// The new API's unit controls, so that OK keeps the units the weather is fetched with.
			loadWeatherUnits();

			// The old handler is replaced only after the new provider and key have been saved, and
			// its cache is flushed so nothing fetched from the previous provider is shown.
			WCMain.wcWeatherHandler = WCMain.CreateWeatherHandler(api);
			WCMain.wcWeatherHandler.FlushWeatherCache = true;
			WCMain.wcMain.Invalidate();
		}

		private void cbSMTPSignIn_CheckedChanged(object sender, EventArgs e)
		{
			gbSMTPSignIn.Enabled = cbSMTPSecure.Checked;
		}

		private void btnHelpSMTPAuth_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Tick \"SMTP Requires Authentication\" when your mail server asks you to sign in before it sends mail, and enter the user name and password of your mail account.", "WorldClock.Net", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnHelpWeatherAPI_Click(object sender, EventArgs e)
		{
			if (WH.AskUserToGetWeatherAPIKey()) {
				tbWeatherAPIKey.Focus();
			}
		}
		#endregion

		#region Sub Classes

		/// <summary>
		/// Maps the geocoding JSON reply. Only status, results and each result's formatted_address
		/// and geometry.location are read by btnGeocode_Click.
		/// </summary>
		public class GoogleGeoCode
	    {
		    [JsonProperty("results")]
		    public Result[] results { get; set; }
		    [JsonProperty("status")]
		    public string status { get; set; }
		    [JsonProperty("error_message")]
		    public string error_message { get; set; }
	    }

	    /// <summary>
	    /// One geocoding match; of its fields, only formatted_address and geometry are used here.
	    /// </summary>
	    public class Result
	    {
		    [JsonProperty("address_components")]
		    public AddressComponent[] address_components { get; set; }
		    [JsonProperty("formatted_address")]
		    public string formatted_address { get; set; }
		    [JsonProperty("geometry")]
		    public Geometry geometry { get; set; }
		    [JsonProperty("partial_match")]
		    public bool partial_match { get; set; }
		    [JsonProperty("place_id")]
		    public string place_id { get; set; }
		    [JsonProperty("types")]
		    public string[] types { get; set; }
	    }

	    public class AddressComponent
	    {
		    [JsonProperty("long_name")]
		    public string long_name { get; set; }
		    [JsonProperty("short_name")]
		    public string short_name { get; set; }
		    [JsonProperty("types")]
		    public string[] types { get; set; }
	    }

	    /// <summary>
	    /// Holds the match's point in location, plus its location_type and viewport.
	    /// </summary>
	    public class Geometry
	    {
		    [JsonProperty("location")]
		    public Location location { get; set; }
		    [JsonProperty("location_type")]
		    public string location_type { get; set; }
		    [JsonProperty("viewport")]
		    public Viewport viewport { get; set; }
	    }

	    /// <summary>
	    /// Latitude and longitude are strings, and Json.NET converts the reply's numbers into them.
	    /// </summary>
	    public class Location
	    {
		    [JsonProperty("lat")]
		    public string lat { get; set; }
		    [JsonProperty("lng")]
		    public string lng { get; set; }
	    }

	    /// <summary>
	    /// The northeast and southwest corners of the match's viewport; neither is read in this
	    /// file.
	    /// </summary>
	    public class Viewport
	    {
		    [JsonProperty("northeast")]
		    public Northeast northeast { get; set; }
		    [JsonProperty("southwest")]
		    public Southwest southwest { get; set; }
	    }

	    public class Northeast
	    {
		    [JsonProperty("lat")]
		    public string lat { get; set; }
		    [JsonProperty("lng")]
		    public string lng { get; set; }
	    }

	    public class Southwest
	    {
		    [JsonProperty("lat")]
		    public string lat { get; set; }
		    [JsonProperty("lng")]
		    public string lng { get; set; }
	    }
		#endregion
	}
}
