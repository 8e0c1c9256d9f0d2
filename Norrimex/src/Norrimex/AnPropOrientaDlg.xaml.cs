/*
 * Edits a caller-shared collection of AnOrientaPoint items and applies them through
 * Program.EngineMng. Each change first calls Database.ClearAdattaPoints. After that, Orienta runs
 * when points remain, and OrientaClear runs when the list is empty or Ripristina is pressed.
 * Pressing Delete on selected rows removes them from the caller's collection and re-applies the
 * orientation at once. Closing the window sends EscCommand to the prompt manager.
 */
using Windows = System.Windows;
using WindowsInput = System.Windows.Input;
using WindowsControls = System.Windows.Controls;
using WindowsMedia = System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Norrimex
{
	public partial class AnPropOrientaDlg : Windows.Window
	{
		#region Members

		ObservableCollection<AnOrientaPoint> m_cPointsList;

		#endregion

		#region Constructors

		public AnPropOrientaDlg(ObservableCollection<AnOrientaPoint> cPointsList)
		{
			InitializeComponent();
			m_cPointsList = cPointsList;
			m_dgPoints.ItemsSource = null;
			m_dgPoints.ItemsSource = m_cPointsList;
		}

		#endregion

		#region Events

		private void m_btnCancel_Click(object sender, Windows.RoutedEventArgs e)
		{
			Close();
		}

		private void m_btnSelectPoints_Click(object sender, Windows.RoutedEventArgs e)
		{

		}

		private void m_btnOrienta_Click(object sender, Windows.RoutedEventArgs e)
		{
			// An empty list only shows a message and leaves the current orientation untouched.
			if (m_cPointsList.Count == 0)
			{
				Program.MessageBox(Norrimex.LanguageRes.Language.msgNoPointFound);
				return;
			}
			Program.Database.ClearAdattaPoints();
			Program.EngineMng.Orienta(m_cPointsList, true);
		}

		private void m_btnRipristina_Click(object sender, Windows.RoutedEventArgs e)
		{
			Program.Database.ClearAdattaPoints();
			Program.EngineMng.OrientaClear(true);
		}

		private void m_dgPoints_KeyUp(object sender, Windows.Input.KeyEventArgs e)
		{
			if (m_dgPoints.SelectedItems.Count == 0)
				return;
			if (e.Key == System.Windows.Input.Key.Delete)
			{
				int iCount = m_dgPoints.SelectedItems.Count;
				// iCount is captured first because SelectedItems shrinks as the grid drops each
				// removed point from its selection, so index 0 always yields the next point still
				// selected.
				for (int i = 0; i < iCount; i++)
				{
					AnOrientaPoint cOriPoint = m_dgPoints.SelectedItems[0] as AnOrientaPoint;
					m_cPointsList.Remove(cOriPoint);
				}
				Program.Database.ClearAdattaPoints();
				// Removing the last point resets the orientation instead of calling Orienta with
				// an empty list, the same rule m_btnOrienta_Click enforces.
				if (m_cPointsList.Count == 0)
				{
					Program.EngineMng.OrientaClear(true);
				}
				else
				{
					Program.EngineMng.Orienta(m_cPointsList, true);
				}
			}
		}

		private void AnPropOrientaDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Program.PromptMng.EscCommand();
		}

		#endregion
	}
}
