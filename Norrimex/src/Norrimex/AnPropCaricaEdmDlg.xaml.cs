/*
 * Lists the entries returned by AnPregeoMng.GetEstrattiFromPregeo in m_dgEstratti, shows a preview
 * image of the selected row, and hands the chosen AnData back in m_cFileSelected when DialogResult
 * is true. A selection change sets CsPath from the row's Value, and the CsPath setter rebuilds the
 * bitmap and raises change notifications for both CsPath and CImg. DataContext is the window
 * itself, so those notifications refresh the bound preview. A second route copies a file through
 * AnMenuController.CopyEdmInPregeo and then either returns it at once or reloads the list.
 */
using System;
using System.Collections.Generic;
using Windows = System.Windows;
using WindowsMedia = System.Windows.Media;
using WindowsControls = System.Windows.Controls;
using WindowsInput = System.Windows.Input;
using WindowsMediaImaging = System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Controls;

namespace Norrimex
{
	public partial class AnPropCaricaEdmDlg : Windows.Window, INotifyPropertyChanged
	{
		#region Binding Variables

		private WindowsMediaImaging.BitmapImage m_cImg;
		private string m_csPath = "";

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public string CsPath
		{
			get
			{
				return m_csPath;
			}
			set
			{
				m_csPath = value;
				NotifyPropertyChanged("CsPath");
				// An empty or null path clears the preview instead of building a Uri, since a Uri
				// cannot be built from an empty string.
				if (string.IsNullOrEmpty(CsPath))
					m_cImg = null;
				else
					m_cImg = new WindowsMediaImaging.BitmapImage(new Uri(CsPath, UriKind.RelativeOrAbsolute));
				// CImg must be notified here because the setter writes m_cImg directly and never
				// goes through the CImg property.
				NotifyPropertyChanged("CImg");
			}
		}

		public WindowsMediaImaging.BitmapImage CImg
		{
			get
			{
				return m_cImg;
			}
			set
			{
				m_cImg = value;
				NotifyPropertyChanged("CImg");
			}
		}

		#endregion

		public AnData m_cFileSelected;

		#region Methods

		public AnPropCaricaEdmDlg()
		{
			InitializeComponent();
			this.DataContext = this;
			List<AnData> cList = AnPregeoMng.GetEstrattiFromPregeo();
			m_dgEstratti.ItemsSource = null;
			m_dgEstratti.ItemsSource = cList;
		}

		private void m_btnCancel_Click(object sender, Windows.RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void Window_Loaded(object sender, Windows.RoutedEventArgs e)
		{

		}

		private void m_btnOk_Click(object sender, Windows.RoutedEventArgs e)
		{
			if (m_dgEstratti.SelectedItems.Count == 0)
			{
				Program.MessageBox("Attenzione nessun file selezionato.");
				return;
			}
			// Only the first selected row is returned, even when several rows are selected.
			m_cFileSelected = m_dgEstratti.SelectedItems[0] as AnData;
			this.DialogResult = true;
			this.Close();
		}

		private void m_dgEstratti_MouseDoubleClick(object sender, Windows.Input.MouseButtonEventArgs e)
		{
			// Double-click reuses the OK logic, including the empty-selection message; the null
			// arguments are never read by that handler.
			m_btnOk_Click(null, null);
		}

		private void m_btnLoadEdnInPregeo_Click(object sender, Windows.RoutedEventArgs e)
		{
			AnData cDataFileSel;
			// When CopyEdmInPregeo returns false nothing changes and the dialog stays open.
			if (!AnMenuController.CopyEdmInPregeo(out cDataFileSel))
				return;
			if (Program.MessageBox("Inserire l'estratto di Mappa selezionato nel disegno?", true))
			{
				m_cFileSelected = cDataFileSel;
				this.DialogResult = true;
				this.Close();
			}
			else
			{
				// Declining reloads the list from AnPregeoMng, so the grid shows the current state
				// after the copy.
				List<AnData> cList = AnPregeoMng.GetEstrattiFromPregeo();
				m_dgEstratti.ItemsSource = null;
				m_dgEstratti.ItemsSource = cList;
			}
		}

		private void m_dgEstratti_SelectionChanged(object sender, Windows.Controls.SelectionChangedEventArgs e)
		{
			if (m_dgEstratti.SelectedItem == null)
			{
				CsPath = "";
				return;
			}
			AnData cCurData = m_dgEstratti.SelectedItem as AnData;
			// The row's Value is turned into a string and used as the preview path, so the CsPath
			// setter builds the BitmapImage from it.
			CsPath = cCurData.Value.ToString();
		}

		#endregion
	}
}
