/*
 * Shows a caller-supplied collection of AnGlobalPoint items in the m_dgPoints grid, bound to that
 * same collection instance, so changes the caller makes to it show up in the grid.
 */
using System.Collections.ObjectModel;
using Windows = System.Windows;
using WindowsInput = System.Windows.Input;
using WindowsControls = System.Windows.Controls;
using WindowsMedia = System.Windows.Media;
using System.Windows.Controls;

namespace Norrimex
{
	public partial class AnAllAltFiliMediDlg : Windows.Window
	{
		private ObservableCollection<AnGlobalPoint> m_cPointsList;

		public AnAllAltFiliMediDlg(ref ObservableCollection<AnGlobalPoint> cPointsList)
		{
			InitializeComponent();
			m_cPointsList =cPointsList;
			m_dgPoints.ItemsSource = m_cPointsList;
		}

		/// <summary>
		/// Cancel closes with DialogResult false; no handler here sets it to true.
		/// </summary>
		private void m_btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}
	}
}
