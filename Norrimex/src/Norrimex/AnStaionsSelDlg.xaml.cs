/*
 * Shows the caller's station list in a grid and, on Ok, collects the stations whose IsSelected is
 * true into StationsSeList. It also reads the checkbox into DelBasiGps, which defaults to true. Ok
 * needs at least one selected station.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Norrimex
{
	/// <summary>
	/// Interaction logic for AnStationsSelDlg.xaml
	/// </summary>
	public partial class AnStaionsSelDlg : Window
	{
		private List<AnGlobalStationGPS> m_cStationsList;
		private List<AnGlobalStationGPS> m_cStationsSeList;

		public List<AnGlobalStationGPS> StationsSeList
		{
			get	{ return m_cStationsSeList;	}
			set	{ m_cStationsSeList = value; }
		}

		public bool DelBasiGps
		{
			get { return m_bDelBasiGps; }
			set { m_bDelBasiGps = value; }
		}

		private bool	m_bDelBasiGps = true;

		public AnStaionsSelDlg(List<AnGlobalStationGPS> cStationsList)
		{
			this.InitializeComponent();

			m_cStationsList = cStationsList;

			// The grid shows the caller's own objects, so any change to IsSelected lands on them.
			m_dgStations.ItemsSource = m_cStationsList;
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void m_btnOk_Click(object sender, RoutedEventArgs e)
		{
			// A new list is built on every Ok, so a failed attempt leaves StationsSeList empty and
			// not null.
			m_cStationsSeList = new List<AnGlobalStationGPS>();
			bool bAle = false;
			foreach (AnGlobalStationGPS stazione in m_cStationsList)
			{
				if(stazione.IsSelected)
				{
					bAle = true;
					m_cStationsSeList.Add(stazione);
				}
			}

			// The checkbox is read before the selection check, so DelBasiGps changes even when the
			// dialog stays open.
			m_bDelBasiGps = m_ckDelBasi.IsChecked.Value;

			if(!bAle)
			{
				Program.MessageBox(LanguageRes.Language.msgSelOneStation);
				return;
			}

			DialogResult = true;
			Close();
		}
	}
}
