/*
 * A modal dialog that asks for an area below a given maximum and, optionally, for a station picked
 * from a list the caller passes in. After the dialog closes with DialogResult true, the caller
 * reads AreaSel, IsCreaPoints and StationSel. On OK the typed text is converted to a number and
 * refused with a message unless it is below the maximum. When the checkbox is ticked, a station
 * must also be selected.
 */
using System.Collections.Generic;
using System.Windows;

using DalneRex;

namespace Norrimex
{
	/// <summary>
	/// Interaction logic for AnFrazAreaDlg.xaml
	/// </summary>
	public partial class AnFrazAreaDlg : Window
	{
		private double m_dAreaSel;
		public double AreaSel { get { return m_dAreaSel; } set { m_dAreaSel = value; } }
		private bool m_bCreaPoints;
		public bool IsCreaPoints { get { return m_bCreaPoints; } set { m_bCreaPoints = value; } }
		private AnData m_cStationSel;
		public AnData StationSel { get { return m_cStationSel; } set { m_cStationSel = value; } }
		private double m_dAreaMax;

		public AnFrazAreaDlg(double dAreaMax, List<AnData> cStationsList)
		{
			this.InitializeComponent();
			m_dAreaMax = dAreaMax;
			m_lblAreaMax.Content = "Area Massima Particella: " + m_dAreaMax.ToString("f2")+ " mq";
			
			// Insert code required on object creation below this point.
			m_cmbStations.DisplayMemberPath = "Name";
			m_cmbStations.ItemsSource = cStationsList;

			if (m_cmbStations.Items.Count > 0)
			{
				m_cmbStations.SelectedIndex = 0;
			}
		}

		private void m_btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void m_ckElabPianoQ_Checked(object sender, RoutedEventArgs e)
		{
			m_cmbStations.IsEnabled = m_ckElabPianoQ.IsChecked.Value;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			m_txtArea.Focus();
			m_txtArea.SelectAll();
		}

		private void m_btnOk_Click(object sender, RoutedEventArgs e)
		{
			m_dAreaSel = AnUtility.ConvertToDouble(m_txtArea.Text);
			// The test is >=, so a value equal to the maximum is refused: with a maximum of
			// 120.00, typing 120 shows the message and leaves the dialog open.
			if (m_dAreaSel >= m_dAreaMax)
			{
				Program.MessageBox(LanguageRes.Language.msgValueAreaMax + " " +m_dAreaMax.ToString("f2"));
				return;
			}

			m_bCreaPoints = m_ckElabPianoQ.IsChecked.Value;
			if (m_bCreaPoints)
			{
				if (m_cmbStations.SelectedIndex == -1)
				{
					Program.MessageBox(LanguageRes.Language.msgNoStationSel);
					return;
				}
				// StationSel is set only when the checkbox is ticked; otherwise it keeps whatever
				// value it had before.
				m_cStationSel = m_cmbStations.SelectedItem as AnData;
			}

			this.DialogResult = true;
			this.Close();

		}

	}
}
