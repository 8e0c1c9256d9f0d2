/*
 * A window for live measuring built around a combo of existing stations loaded from EngineMng,
 * plus boxes for point name, comment and prism height. The measure, polygon and polyline buttons
 * first pass through InitMeasure, which may start a new job and must yield a selected station.
 * They then forward the name, comment, height and station to ComunicationPortManager. The selected
 * station and prism height are shared through Program.StationCurrent and Program.HPrismaCurrent,
 * which the selection and text-changed handlers keep updated. The remaining buttons hand off to
 * AnMenuController, open other dialogs or send view commands through PromptMng.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using DalneRex;

namespace Norrimex
{
	/// <summary>
	/// Interaction logic for AnStationMeasureDlg.xaml
	/// </summary>
	public partial class AnStationMeasureDlg : Window
	{
		/// <summary>
		/// Each InitializeControls call replaces this list through the out parameter of
		/// GetStationsList. It is also handed to InsertStationCelEmpty when a new station is added.
		/// </summary>
		private List<AnData> m_cStationsList = new List<AnData>();

		public AnStationMeasureDlg()
		{
			this.InitializeComponent();

			// Insert code required on object creation below this point.
			InitializeControls();
		}
		public void InitializeControls()
		{
			// The current station is read before the combo is rebound, because
			// m_cmbStations_SelectionChanged overwrites Program.StationCurrent whenever the
			// selection moves.
			AnData cStationCurr = null;
			if (Program.StationCurrent != null)
				cStationCurr = Program.StationCurrent;

			//carica le stazioni esistenti
			bool oSolostation = true;
			bool oSoloChiuse = false;
			Program.EngineMng.GetStationsList(out m_cStationsList, oSolostation, oSoloChiuse);

			//carica comabox stazioni
			m_cmbStations.DisplayMemberPath = "Name";
			m_cmbStations.ItemsSource = m_cStationsList;

			if (m_cmbStations.Items.Count > 0)
			{
				// Index 0 is selected first so that something is selected even when the remembered
				// station is not in the list. SetPointName runs only inside this branch because it
				// reads the selected item.
				m_cmbStations.SelectedIndex = 0;
				if (cStationCurr != null)
					SelectStation(cStationCurr.Name);
				SetPointName();
			}
			//Altezza prisma
			m_txtHPrisma.Text = Program.HPrismaCurrent.ToString("f3");

		}

		/// <summary>
		/// A linear search by Name in which the first match wins. When nothing matches, the current
		/// selection is left as it was.
		/// </summary>
		private void SelectStation(string csStationName)
		{
			foreach (AnData cStationCel in m_cmbStations.Items)
			{
				if (cStationCel.Name == csStationName)
				{
					m_cmbStations.SelectedItem = cStationCel;
					break;
				}
			}
		}
		/// <summary>
		/// Setta il nome del punto a prioritá
		/// se = 0 assegna nome a partire dalla stazione
		/// se diverso da 0 e il punto esiste assegna il valore successivo
		///  </summary>
		private void SetPointName()
		{
			// Tracing the cases: text converting to 0 is replaced by the next name the engine
			// gives for the selected station. For "15" when point 15 exists, the text becomes
			// "16". The int cast truncates, so "15.7" for an existing point 15 also becomes "16",
			// and if 15 does not exist the text stays "15.7". The increment is applied once,
			// without checking the new name.
			String csName = m_txtNomePunto.Text;
			int nName = (int)AnUtility.ConvertToDouble(csName);
			if (nName == 0)
			{
				AnData cStationCurr = m_cmbStations.SelectedItem as AnData;
				csName = Program.EngineMng.GetNextPointName(cStationCurr.Name);
			}
			else if (Program.EngineMng.ExistPoint(csName))
			{
				nName++;
				csName = nName.ToString();
			}
			m_txtNomePunto.Text = csName;
		}
		private void m_btnStartPoly_Click(object sender, RoutedEventArgs e)
		{
			AnStationCel cStationCel; 
			// InitMeasure returns false when the user declines a new job or no station is
			// selected, and then nothing is sent.
			if (!InitMeasure(out cStationCel))
				return;

			 
			String NameFromViewForm = m_txtNomePunto.Text;
			String sComment = m_txtComm.Text;

			double HPrismaCurrent = AnUtility.ConvertToDouble(m_txtHPrisma.Text);
			Program.ComunicationPortManager.StartDrawPoly(NameFromViewForm, sComment, HPrismaCurrent, cStationCel);
		}

		private void m_btnPolyline_Click(object sender, RoutedEventArgs e)
		{
			AnStationCel cStationCel;
			if (!InitMeasure(out cStationCel))
				return;

			String NameFromViewForm = m_txtNomePunto.Text;
			String sComment = m_txtComm.Text;

			double HPrismaCurrent = AnUtility.ConvertToDouble(m_txtHPrisma.Text);
			Program.ComunicationPortManager.DrawPolyline(NameFromViewForm, sComment, HPrismaCurrent, cStationCel);
		}
		private void m_btnClosePoly_Click(object sender, RoutedEventArgs e)
		{
			// Closing needs no station, so it skips InitMeasure.
			Program.ComunicationPortManager.ClosePolyline();
		}

		private void m_btnMeasure_Click(object sender, RoutedEventArgs e)
		{
			AnStationCel cStationCel;
			if (!InitMeasure(out cStationCel))
				return;

			String NameFromViewForm = m_txtNomePunto.Text;
			String sComment = m_txtComm.Text;

			double HPrismaCurrent = AnUtility.ConvertToDouble(m_txtHPrisma.Text);
			Program.ComunicationPortManager.StartMeasure(NameFromViewForm, sComment, HPrismaCurrent, cStationCel);
		}

		private void m_btnNewStation_Click(object sender, RoutedEventArgs e)
		{
			// Without a libretto, a new job is started instead and no station is added in this
			// click.
			if (!Program.EngineMng.ExistLibretto())
			{
				Program.ComunicationPortManager.NewLavoro();
				return;
			}
			String csStationName;
			if (AnMenuController.InsertStationCelEmpty(m_cStationsList, out csStationName))
			{
				Program.InitializeControls();
				// After a station is inserted, the window switches to the first tab and selects
				// the new station by the name returned.
				m_tbRealTime.SelectedIndex = 0;
				SelectStation(csStationName);
			}
		}
		private bool InitMeasure(out AnStationCel cStationCel)
		{
			cStationCel = null;
			// A missing libretto and an empty station list are handled alike. After a successful
			// NewLavoro, the list is reloaded so that the selection check below sees the new
			// stations.
			if (!Program.EngineMng.ExistLibretto() || m_cmbStations.Items.Count == 0)
			{
				if (!Program.ComunicationPortManager.NewLavoro())
					return false;
				InitializeControls();
			}

			if (m_cmbStations.SelectedItem == null)
			{
				Program.MessageBox(LanguageRes.Language.msgNoStationSel);
				return false;
			}
			// The as cast gives null when Value2 is not an AnStationCel, and that null is still
			// returned together with true.
			cStationCel = ((AnData)m_cmbStations.SelectedItem).Value2 as AnStationCel;
			return true;
		}


		private void m_cmbStations_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (m_cmbStations.SelectedItem == null)
				return;

			Program.StationCurrent = m_cmbStations.SelectedItem as AnData;
			// Each change of station overwrites the point name with that station's next name,
			// discarding what the user had typed.
			m_txtNomePunto.Text = Program.EngineMng.GetNextPointName(Program.StationCurrent.Name);
		}

		private void m_txtHPrisma_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{
			// Every keystroke updates the shared height, and InitializeControls reads it back when
			// the window is set up again.
			Program.HPrismaCurrent = AnUtility.ConvertToDouble(m_txtHPrisma.Text);
		}


  


		private void m_btnNew_Click(object sender, RoutedEventArgs e)
		{
			// The result of NewLavoro is not checked here, so Program.InitializeControls runs
			// either way.
			Program.ComunicationPortManager.NewLavoro();
			Program.InitializeControls();
		}

		private void m_btnImport_Click(object sender, RoutedEventArgs e)
		{
			AnMenuController.ImportData(false);

		}

		private void m_btnOpen_Click(object sender, RoutedEventArgs e)
		{
			AnMenuController.ImportData(true);
		}

		private void m_btnPregeo_Click(object sender, RoutedEventArgs e)
		{
			AnMenuController.ImportFilePregeo(false);
		}

		private void m_btnConfig_Click(object sender, RoutedEventArgs e)
		{
			AnRTConfigDlg cDlg = new AnRTConfigDlg();
			Program.ShowDialog(cDlg);
		}
 
		private void m_btnProperty_Click(object sender, RoutedEventArgs e)
		{
			AnMenuController.Proprieta();
		}

		private void m_btnSavePregeo_Click(object sender, RoutedEventArgs e)
		{
			AnMenuController.SaveFilePregeo(false);
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// One handler serves all view buttons and dispatches on the button Tag. A tag matching
			// no branch sends nothing.
			System.Windows.Controls.Button cButton = sender as System.Windows.Controls.Button;
			if (cButton == null)
				return;
			String csTag = cButton.Tag.ToString();

			if (csTag == "TOP")
				Program.PromptMng.SendCommand("_-view _top ");

			else if (csTag == "BOTTOM")
				Program.PromptMng.SendCommand("_-view _bottom ");

			else if (csTag == "LEFT")
				Program.PromptMng.SendCommand("_-view _left ");

			else if (csTag == "RIGHT")
				Program.PromptMng.SendCommand("_-view _right ");

			else if (csTag == "FRONT")
				Program.PromptMng.SendCommand("_-view _front ");

			else if (csTag == "SW")
				Program.PromptMng.SendCommand("_-view _swiso ");

			else if (csTag == "SE")
				Program.PromptMng.SendCommand("_-view _seiso ");

			else if (csTag == "NE")
				Program.PromptMng.SendCommand("_-view _neiso ");

			else if (csTag == "NW")
				Program.PromptMng.SendCommand("_-view _nwiso ");

		}

		private void m_txtHPrisma_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
		{
			// Selecting all on mouse capture lets a single click and typing replace the whole
			// value.
			m_txtHPrisma.SelectAll();
		}

		private void m_txtNomePunto_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
		{
			m_txtNomePunto.SelectAll();
		}

		private void m_txtComm_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
		{
			m_txtComm.SelectAll();
		}

		private void OnFocusWin(System.Windows.Point cPoint)
		{
		}

		private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
		}


		private void Window_Closing(object sender, CancelEventArgs e)
		{
		}


		private void Window_LostFocus(object sender, RoutedEventArgs e)
		{
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
		}

		private void Window_Closed(object sender, EventArgs e)
		{

		}

		private void m_StatioCelView_Click(object sender, RoutedEventArgs e)
		{
			if (m_cmbStations.SelectedItem == null)
				return;
			// ModifyStationCel is called only when a station is selected, and the program controls
			// refresh only when it returns true.
			AnStationCel cStationCel = (m_cmbStations.SelectedItem as AnData).Value2 as AnStationCel;
			if (!AnMenuController.ModifyStationCel(cStationCel))
				return;
			Program.InitializeControls();
		}

		private void m_linkCodici_Click(object sender, RoutedEventArgs e)
		{
			String csFilePath = AnCommon.GestCodiciFilePath;
			System.Collections.ObjectModel.ObservableCollection<AnCode> cCodeSource;
			AnCodiciMng.LoadCodici(csFilePath, out cCodeSource);
			AnGestCodiciDlg cDlg = new AnGestCodiciDlg(cCodeSource, true);
			if (!Program.ShowDialog(cDlg))
				return;

			// The comment box changes only when the dialog is confirmed and a non-empty code was
			// chosen.
			if (!String.IsNullOrEmpty(cDlg.CodeSelected))
				m_txtComm.Text = cDlg.CodeSelected;
		}

		private void m_btnStation_Click(object sender, RoutedEventArgs e)
		{
			this.m_tbRealTime.SelectedIndex = 0;
		}
	}

}
