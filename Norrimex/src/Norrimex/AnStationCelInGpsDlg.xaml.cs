/*
 * A dialog that collects a station name and an orientation point. On load, the name box is
 * prefilled from EngineMng.GetNextStationName and focus moves to the orientation field. OK closes
 * with DialogResult true only when both boxes are filled in, and the caller then reads
 * NomeStazione and PuntoOrient.
 */
using System;
using System.Windows;

using DalneRex;

namespace Norrimex
{
	/// <summary>
	/// Interaction logic for AnStationCelInGpsDlg.xaml
	/// </summary>
	public partial class AnStationCelInGpsDlg : Window
	{
		private String m_csNomeStazione;
		public String NomeStazione { get { return m_csNomeStazione; } }
		private String m_csPuntoOrient;
		public String PuntoOrient { get { return m_csPuntoOrient; } }

		public AnStationCelInGpsDlg()
		{
			this.InitializeComponent();
		}


		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			//estrae nome punto
			string csStationNameSel = Program.EngineMng.GetNextStationName();
			m_txtNome.Text = csStationNameSel;
			m_txtPuntoOrient.Focus();

		}

		private void m_btnOk_Click(object sender, RoutedEventArgs e)
		{
			m_csNomeStazione = m_txtNome.Text;
			// String.IsNullOrEmpty does not reject text made only of spaces, so such a name passes
			// this check.
			if (String.IsNullOrEmpty(m_csNomeStazione))
			{
				Program.MessageBox(LanguageRes.Language.msgStationNameReq);
				return;
			}
			m_csPuntoOrient = m_txtPuntoOrient.Text;
			if (String.IsNullOrEmpty(m_csPuntoOrient))
			{
				Program.MessageBox(LanguageRes.Language.msgPointorientReq);
				return;
			}
			this.DialogResult = true;
			this.Close();
		}
		private void m_btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}
	}
}
