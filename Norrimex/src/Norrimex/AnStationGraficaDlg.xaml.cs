/*
 * Collects a station name, a station chosen from a combo of AnData, an elevation and an instrument
 * height, which callers read through properties after OK. The name is checked against the supplied
 * libretto points; a duplicate needs confirmation, and ExistPntName reports the outcome. Quota and
 * HStrum are parsed only on OK, so they stay 0 when the dialog is cancelled. When bIsPianoQuot is
 * false the elevation panel is hidden and the window shrinks to fit.
 */
using System.Collections.Generic;
using Windows = System.Windows;
using WindowsInput = System.Windows.Input;
using WindowsControls = System.Windows.Controls;
using WindowsMedia = System.Windows.Media;

namespace Norrimex
{
	public partial class AnStationGraficaDlg : Windows.Window
	{
		private AnData m_cStationSel;
		double m_dQuotaStaz;
		double m_dHStrum;
		bool m_bExistPntName;
		List<AnGlobalPoint> m_cPointsLib;

		public AnData StationSel
		{
			get { return m_cStationSel; }
			set { m_cStationSel = value; }
		}

		public string StationName
		{
			get { return m_txtNomeStazione.Text; }
		}

		public double QuotaStazione
		{
			get
			{
				return m_dQuotaStaz;
			}
		}

		public double HStrum
		{
			get
			{
				return m_dHStrum;
			}
		}

		public bool ExistPntName
		{
			get { return m_bExistPntName; }
			set { m_bExistPntName = value; }
		}

		public AnStationGraficaDlg(string csStationName, double dQuotaStaz, List<AnData> cStationsList, bool bIsPianoQuot, List<AnGlobalPoint> cPointsLib)
		{
			InitializeComponent();
			m_txtNomeStazione.Text = csStationName;
			// Shown with two decimals, e.g. 12.3 appears as "12.30".
			m_txtQuotaStaz.Text = dQuotaStaz.ToString("f2");
			m_cmbStations.DisplayMemberPath = "Name";
			m_cmbStations.ItemsSource = cStationsList;
			if (m_cmbStations.Items.Count > 0)
			{
				// The first station is preselected, so OK works without an explicit choice
				// whenever the list is non-empty.
				m_cmbStations.SelectedIndex = 0;
			}
			if (!bIsPianoQuot)
			{
				m_pnlQuota.Visibility = Windows.Visibility.Collapsed;
				// The window loses a fixed 55 units of height along with the collapsed panel.
				this.Height -= 55;
			}
			m_cPointsLib = cPointsLib;
		}

		private void m_btnCancel_Click(object sender, Windows.RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void m_btnOk_Click(object sender, Windows.RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(m_txtNomeStazione.Text))
			{
				Program.MessageBox(Norrimex.LanguageRes.Language.msgStationNameReq);
				return;
			}
			if (m_cmbStations.SelectedItem == null)
			{
				Program.MessageBox(Norrimex.LanguageRes.Language.msgNoStationSel);
				return;
			}
			//Controllo se il nome esiste gia in libretto
			m_bExistPntName = false;
			string csPointName = m_txtNomeStazione.Text;
			foreach (AnGlobalPoint cGlobalPoint in m_cPointsLib)
			{
				// The comparison is exact and case-sensitive, so "S1" and "s1" count as different
				// names.
				if (cGlobalPoint.Nome == csPointName)
				{
					m_bExistPntName = true;
					break;
				}
			}
			if (m_bExistPntName)
			{
				if (!Program.MessageBox(Norrimex.LanguageRes.Language.msgPointAlredyInblocket, true))
					return;
			}
			m_cStationSel = m_cmbStations.SelectedItem as AnData;
			// The box is parsed even when the panel is hidden, in which case it returns dQuotaStaz
			// rounded to two decimals.
			m_dQuotaStaz = AnUtility.ConvertToDouble(m_txtQuotaStaz.Text);
			m_dHStrum = AnUtility.ConvertToDouble(m_txtHStrum.Text);
			this.DialogResult = true;
			this.Close();
		}

		private void Window_Loaded(object sender, Windows.RoutedEventArgs e)
		{
			// Selecting the text before focusing it makes typing replace the preset elevation.
			m_txtQuotaStaz.SelectAll();
			m_txtQuotaStaz.Focus();
		}
	}
}
