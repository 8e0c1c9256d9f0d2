/*
 * Shows two lists of AnGlobalArea in separate grids. Double-clicking a row in either grid zooms
 * the drawing view onto that area's Baricentro, using the ZoomParticelle setting as the zoom
 * level. The dialog returns no value, and Cancel closes it without setting DialogResult.
 */
using System.Collections.Generic;
using Windows = System.Windows;
using WindowsInput = System.Windows.Input;
using WindowsControls = System.Windows.Controls;
using WindowsMedia = System.Windows.Media;
using System.Windows.Controls;

namespace Norrimex
{
	public partial class AnPropListaAreeDlg : Windows.Window
	{
		#region Members

		List<AnGlobalArea> m_cAreeList;
		List<AnGlobalArea> m_ccAreePropList;

		#endregion
		#region Constructors

		public AnPropListaAreeDlg(List<AnGlobalArea> cAreeList, List<AnGlobalArea> cAreePropList)
		{
			InitializeComponent();
			m_cAreeList = cAreeList;
			m_dgAree.ItemsSource = null;
			m_dgAree.ItemsSource = m_cAreeList;
			m_ccAreePropList = cAreePropList;
			m_dgAreeProp.ItemsSource = null;
			m_dgAreeProp.ItemsSource = m_ccAreePropList;
		}

		#endregion
		#region Events

		private void m_btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.Close();
		}

		private void m_dgAree_MouseDoubleClick(object sender, Windows.Input.MouseButtonEventArgs e)
		{
			// With no selected row the double-click does nothing.
			if (m_dgAree.SelectedItems.Count == 0)
				return;

			// The setting is stored as a double but ZoomCenter takes an int, so the cast
			// truncates; for example, 2.7 becomes 2.
			double dZoomParticelle = Norrimex.Properties.Settings.Default.ZoomParticelle;
			AnGlobalArea item = m_dgAree.SelectedItems[0] as AnGlobalArea;

			Program.PromptMng.ZoomCenter(item.Baricentro.X, item.Baricentro.Y, (int)dZoomParticelle);
		}

		/// <summary>
		/// Same zoom behaviour as m_dgAree_MouseDoubleClick, but it reads the selection from the
		/// second grid.
		/// </summary>
		private void m_dgAreeProp_MouseDoubleClick(object sender, Windows.Input.MouseButtonEventArgs e)
		{
			if (m_dgAreeProp.SelectedItems.Count == 0)
				return;

			double dZoomParticelle = Norrimex.Properties.Settings.Default.ZoomParticelle;
			AnGlobalArea item = m_dgAreeProp.SelectedItems[0] as AnGlobalArea;
			Program.PromptMng.ZoomCenter(item.Baricentro.X, item.Baricentro.Y, (int)dZoomParticelle);
		}

		#endregion
	}
}
