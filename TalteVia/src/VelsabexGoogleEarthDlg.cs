/*
 * Hosts a map page in a WebBrowser control and passes coordinates both ways between the form and
 * the page's script. On load the form makes itself the page's ObjectForScripting, so the page
 * calls the public methods geReady or IsReady, geEvent and geFailed. The ready callbacks set
 * m_geIsReady, which every outgoing InvokeScript call checks first. Latitude and longitude are
 * kept as strings that map position reports or the spinners update, and callers read them back
 * through CsLat and CsLong. CityOrLatLong decides whether the Go button searches the typed text or
 * recenters on the stored coordinates.
 */
using System;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;

using TalteVia;

namespace TalteVia
{
	[PermissionSetAttribute(SecurityAction.Demand, Name="FullTrust")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public partial class VelsabexGoogleEarthDlg : Form
	{
		/// <summary>
		/// Null or empty means no point yet, and the ready callbacks then search by name instead of
		/// centering on coordinates.
		/// </summary>
		private string m_csLat;
		private string m_csLong;
		private string m_csName;

		/// <summary>
		/// Calls to the page made before this is set are dropped, not queued.
		/// </summary>
		private bool m_geIsReady;

		//********************************
		public string CsLong
		{
			get { return m_csLong; }
		}
		//********************************
		public string CsLat
		{
			get { return m_csLat; }
		}
		//********************************
		private enum FLAGTYPE {CITY = 0, LAT_LONG}
		/// <summary>
		/// Typing in the location box switches this to CITY, a spinner change switches it back, and
		/// m_cBtnVai_Click branches on it.
		/// </summary>
		FLAGTYPE CityOrLatLong = FLAGTYPE.LAT_LONG;
		//========================================
		public VelsabexGoogleEarthDlg(string csLat, string csLong, string csName)
		{
			InitializeComponent();

      // A "0" for either coordinate leaves the fields null, so the ready callback falls back to
      // the location text or the default view.
      if (csLat == "0" || csLong == "0")
      { return; }

			m_csLat = csLat;
			m_csLong = csLong;
			m_csName = csName;		
		}

		//***********************************************
		public VelsabexGoogleEarthDlg(string csLat, string csLong, string csName, bool bViewPanelLeft)
		{
			InitializeComponent();

			// Only the left panel is disabled; the coordinate controls inside it stay visible,
			// while the title, description and assign button are hidden.
			m_pnlLeft.Enabled = bViewPanelLeft;
			m_lbltitle.Visible = bViewPanelLeft;
			m_lblDescription.Visible = bViewPanelLeft;
			m_cBtnAssignCoords.Visible = bViewPanelLeft;

			// Returning here leaves the coordinate fields unset.
			if (csLat == "0" || csLong == "0")
			{ return; }

			m_csLat = csLat;
			m_csLong = csLong;
			m_csName = csName;
		}

		//********************************
		public VelsabexGoogleEarthDlg(string csLocalita)
		{
			InitializeComponent();

			// Empty strings make m_cBtnVai_Click return early in LAT_LONG mode and make the ready
			// callback search m_txtLocation.
			m_csLat = ""; 
			m_csLong = "";
			// A non-empty name raises TextChanged, which switches CityOrLatLong to CITY, so the Go
			// button searches this name.
			m_txtLocation.Text = csLocalita;
		}

    //********************************
		public VelsabexGoogleEarthDlg(string csLocalita, bool bViewPanelLeft)
		{
			InitializeComponent();

			m_csLat = "";
			m_csLong = "";
			m_txtLocation.Text = csLocalita;

			m_pnlLeft.Enabled = bViewPanelLeft;
			m_lbltitle.Visible = bViewPanelLeft;
			m_lblDescription.Visible = bViewPanelLeft;
			m_cBtnAssignCoords.Visible = bViewPanelLeft;
		}

		//****************************************
		//funzione che richiama la funzione javascript
		private void invoke_javascript(string function, object[] args)
		{
			//invio una notifica allo script java,la funzione
			//viene eseguita correttamente una volta caricata la pagina
			//quando il plugin è pronto
			if (this.m_geIsReady == true )
			{
				// Arguments are matched by position to the named script function's parameters.
				m_cWebBrowserGe.Document.InvokeScript(function, args);
			}
		}

		//****************************************
		private void invoke_toggleGeOptions()
		{
			if (m_geIsReady == true)
			{
				// Positions 0, 1, 4 and 6 follow the menu checks; positions 2 and 3 are always
				// false and 5 always true, so the order must match the page's toggleGeOptions.
				object[] o = new object[7];
				o[0] = m_mnuStatusBar.Checked;
				o[1] = m_mnuGrid.Checked;
				o[2] = false;
				o[3] = false;
				o[4] = m_mnuAtmosph.Checked;
				o[5] = true;
				o[6] = m_mnuNavigation.Checked;
				m_cWebBrowserGe.Document.InvokeScript("toggleGeOptions", o);
			}
		}

		//****************************************
		private void invoke_toggleGeLayers()
		{
			if (m_geIsReady == true)
			{
				// The order is terrain, road, border, building, unlike the menu order, so a layer
				// is identified by its position here.
				object[] o = new object[4];
				o[0] = m_mnuTerr.Checked;
				o[1] = m_mnuRoad.Checked;
				o[2] = m_mnuBorder.Checked;
				o[3] = m_mnuBuild.Checked;
				m_cWebBrowserGe.Document.InvokeScript("toggleGeLayers", o);
			}
		}

		//****************************************
		private void invoke_loadNetworkLink(string uri)
		{
			if (m_geIsReady == true)
			{
				// A missing file is skipped without any message.
				if (File.Exists(uri) == false)
				{
					return;
				}

				StreamReader oSr = new StreamReader(uri);
				string csToLoad = oSr.ReadToEnd();
				oSr.Close();

				// The whole file text goes to the page; the file is then parsed again as XML for
				// its first longitude and latitude elements.
				m_cWebBrowserGe.Document.InvokeScript("parseKmlFromTextarea", new object[]{csToLoad});

				XmlDocument oDoc = new XmlDocument();
				// With no resolver, Load does not fetch external DTDs or entities referenced by
				// the file.
				oDoc.XmlResolver = null;
				oDoc.Load(uri);
				XmlNodeList oNodes = oDoc.GetElementsByTagName("longitude");
				string csLong = "", csLat = "";
				if (oNodes.Count > 0)
				{
					csLong = oNodes[0].InnerText;
				}

				oNodes = oDoc.GetElementsByTagName("latitude");
				if (oNodes.Count > 0)
				{
					csLat = oNodes[0].InnerText;
				}
			}
		}

		//***************************************************
		private void AnGetPointsDlg_Load(object sender, EventArgs e)
		{
			m_cWebBrowserGe.IsWebBrowserContextMenuEnabled = false;
			m_cWebBrowserGe.WebBrowserShortcutsEnabled = false;
			m_cWebBrowserGe.AllowWebBrowserDrop = false;
			// Set before Url so the page can call back into the form as soon as it loads; this is
			// why the class is ComVisible.
			m_cWebBrowserGe.ObjectForScripting = this;
			m_cWebBrowserGe.Url = new Uri(ItfCommon.FileGEPathNew);
			Focus();
			m_txtLocation.Focus();
		}

		public void IsReady(String status)
		{
			this.m_geIsReady = true;

			// Start-up choice: both coordinates set centers on them; otherwise non-empty text is
			// searched at zoom 950; otherwise "Italy" is shown at zoom 900000.
			if (string.IsNullOrEmpty(m_csLat) == true || string.IsNullOrEmpty(m_csLong) == true)
			{
				if (string.IsNullOrEmpty(m_txtLocation.Text) == true)
				{
					FindLocation("Italy", 900000);
				}
				else
				{
					FindLocation(m_txtLocation.Text, 950);
				}
			}
			else
			{
				double dLat = System.Convert.ToDouble(m_csLat);
				double dLong = System.Convert.ToDouble(m_csLong);

				// Setting Value raises ValueChanged and so UpdateCoordinates; a value beyond ±90
				// or ±180 throws ArgumentOutOfRangeException.
				m_NumLat.Value = System.Convert.ToDecimal(dLat);
				m_NumLong.Value = System.Convert.ToDecimal(dLong);

				m_cTxtLat.Text = ItfConvertAngle.DegToDms(dLat);
				m_cTxtLong.Text = ItfConvertAngle.DegToDms(dLong);

				FindLocation(dLat, dLong, m_csName);
			}
		}

		/// <summary>
		/// Function called by JavaScript at the end of the initialization of the GE-Plug In.
		/// </summary>
		public void geReady(String earthVersion, String pluginVersion, String apiVersion)
		{
			// The current menu checks are pushed first so the map starts with the options shown in
			// the menus.
			this.m_geIsReady = true;

			//mostro le impostazioni presenti sulla mappa
			this.invoke_toggleGeOptions();
			//aggiorno i livelli rispetto agli attuali impostati
			this.invoke_toggleGeLayers();

			if (string.IsNullOrEmpty(m_csLat) == true || string.IsNullOrEmpty(m_csLong) == true)
			{
				if (string.IsNullOrEmpty(m_txtLocation.Text) == true)
				{
					FindLocation("Italy", 900000);
				}
				else
				{
					FindLocation(m_txtLocation.Text, 950);
				}
			}
			else
			{
				double dLat = System.Convert.ToDouble(m_csLat);
				double dLong = System.Convert.ToDouble(m_csLong);
				
				m_NumLat.Value = System.Convert.ToDecimal(dLat);
				m_NumLong.Value = System.Convert.ToDecimal(dLong);

				m_cTxtLat.Text = ItfConvertAngle.DegToDms(dLat);
				m_cTxtLong.Text = ItfConvertAngle.DegToDms(dLong);

				FindLocation(dLat, dLong, m_csName);
			}
		}

		public void geFailed()
		{
			MessageBox.Show("The plug-in has failed to load, try pressing the refreh button", "Ge Error!");
		}

		/// <summary>
		/// Each option item resends the full set of options, not just its own flag.
		/// </summary>
		private void m_mnuStatusBar_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeOptions();
		}

		private void m_mnuGrid_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeOptions();
		}

		private void m_mnuAtmosph_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeOptions();
		}

		private void m_mnuNavigation_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeOptions();
		}

		private void m_mnuTerr_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeLayers();
		}

		private void m_mnuRoad_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeLayers();
		}

		private void m_mnuBuild_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeLayers();
		}

		private void m_mnuBorder_CheckStateChanged(object sender, EventArgs e)
		{
			this.invoke_toggleGeLayers();
		}

		/// <summary>
		/// Function that separates values of latitude, longitude and altitude contained in a string coordinate.
		/// </summary>
		/// <param name="csCoordinate">string that contains coordinates</param>
		/// <param name="dLatitude">Latitude value</param>
		/// <param name="dLong">Longitude value</param>
		/// <param name="dAltitude">Altitude value</param>
		private void GetLatLongAlt(string csCoordinate, out double dLatitude, out double dLong, out double dAltitude)
		{
			// Anything other than exactly three '|' parts leaves all zero: "45.1|9.2|120" gives
			// 45.1, 9.2, 120, while "45.1|9.2" gives 0, 0, 0.
			dLatitude = 0; dLong = 0; dAltitude = 0;
			string[] arrCoord = csCoordinate.Split('|');

			if (arrCoord.Length != 3)
			{ return; }

			dLatitude = ItfUtil.ConvertToDouble(arrCoord[0]);
			dLong = ItfUtil.ConvertToDouble(arrCoord[1]);
			dAltitude = ItfUtil.ConvertToDouble(arrCoord[2]);
		}

		private void m_txtLocation_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void FindLocation()
		{
			string csLocation = m_txtLocation.Text;
			if (string.IsNullOrEmpty(csLocation) == true)
			{ return; }

			if (this.m_geIsReady == true)
			{
				// Fixed zoom 950, the same one used for a typed location at start-up.
				object[] o = { csLocation, 950 };
				m_cWebBrowserGe.Document.InvokeScript("toggleGeLocation", o);
			}
		}

		private void FindLocation(string csLoc, int nZoom)
		{
			if (this.m_geIsReady == true)
			{
				object[] o = { csLoc, nZoom };
				m_cWebBrowserGe.Document.InvokeScript("toggleGeLocation2", o);
			}

		}

		private void FindLocation(double dLat, double dLong, string csName)
		{
			if (this.m_geIsReady == true)
			{
				object[] o = { dLat, dLong, csName };
				m_cWebBrowserGe.Document.InvokeScript("toggleGeLocation3", o);
			}
		}

		private void m_pnlLeft_MouseEnter(object sender, EventArgs e)
		{
		}

		private void VelsabexGoogleEarthDlg_MouseEnter(object sender, EventArgs e)
		{
		}

		private void m_cBtnVai_Click(object sender, EventArgs e)
		{
			// CITY after the user has typed; otherwise the map recenters on the last stored
			// coordinates.
			if (CityOrLatLong == FLAGTYPE.CITY)
			{
				FindLocation();
			}
			else
			{
				if (m_csLat == "" || m_csLong == "")
				{ return; }
				double dLatitude = Convert.ToDouble(m_csLat);
				double dLong = Convert.ToDouble(m_csLong);
				FindLocation(dLatitude, dLong, m_csName);
			}
		}

		public void geEvent(String screenLat, String screenLong, String screenAlt)
		{
			// Commas become dots before an invariant parse, so "12,5" and "12.5" both read 12.5.
			double dLong = Convert.ToDouble(screenLong.Replace(",", "."), CultureInfo.InvariantCulture);
			double dLat = Convert.ToDouble(screenLat.Replace(",", "."), CultureInfo.InvariantCulture);

			// Rounded to 10 places to match the spinners' DecimalPlaces.
			string csLat = Math.Round(dLat, 10).ToString();
			string csLong = Math.Round(dLong, 10).ToString();

			m_csLat = csLat;
			m_csLong = csLong;

			// If a value changes, UpdateCoordinates runs and overwrites m_csLat, m_csLong and the
			// location text.
			m_NumLat.Value = System.Convert.ToDecimal(dLat);
			m_NumLong.Value = System.Convert.ToDecimal(dLong);

			m_cTxtLat.Text = ItfConvertAngle.DegToDms(dLat);
			m_cTxtLong.Text = ItfConvertAngle.DegToDms(dLong);
		}

		private void m_txtLocation_KeyUp_1(object sender, KeyEventArgs e)
		{
			// Enter always searches the typed text, whatever CityOrLatLong holds.
			if (e.KeyCode == Keys.Return)
			{
				FindLocation();
			}
		}

		private void m_NumLat_ValueChanged(object sender, EventArgs e)
		{
			UpdateCoordinates();
		}

		private void m_NumLong_ValueChanged(object sender, EventArgs e)
		{
			UpdateCoordinates();
		}

		private void UpdateCoordinates()
		{
            // The assign button has DialogResult.OK, so after any coordinate change it can close
            // the dialog for the caller to read CsLat and CsLong.
            if (m_cBtnAssignCoords.Enabled == false)
            { m_cBtnAssignCoords.Enabled = true; }

			double dLat = (double)m_NumLat.Value;
			double dLong = (double)m_NumLong.Value;

			m_cTxtLat.Text = ItfConvertAngle.DegToDms(dLat);
			m_cTxtLong.Text = ItfConvertAngle.DegToDms(dLong);

			m_csLat = dLat.ToString();
			m_csLong = dLong.ToString();

			// Shows the position as text, for example both DMS strings separated by a space.
			m_txtLocation.Text = m_cTxtLat.Text + " " + m_cTxtLong.Text;

			// Must stay after the text assignment above, because that raises TextChanged, which
			// sets CITY.
			CityOrLatLong = FLAGTYPE.LAT_LONG;
		}

		private void m_txtLocation_TextChanged(object sender, EventArgs e)
		{
			// Also raised by code that sets the text, such as the constructors and
			// UpdateCoordinates.
			CityOrLatLong = FLAGTYPE.CITY;
		}

		private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{

		}
	}
}
