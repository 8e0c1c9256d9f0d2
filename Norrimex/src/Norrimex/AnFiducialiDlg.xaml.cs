/*
 * A WPF dialog for editing a list of AnGlobalPF points that belongs to a DalneRex.AnStationPF. The
 * constructor binds that one collection to the grid and to both combo boxes, so every handler that
 * refills it refreshes all three views. Points can come from the engine's LoadPF, from
 * FindPuntiNoti filtered by group, or from AnTAFMng.StartTalteVia, which receives this window's
 * Win32 handle. OK and Apply both run GetEndVerifyParams first, which fills the public
 * m_bIsRotoVinc, m_cPFOrig and m_cPFOrient fields; OK then closes with DialogResult true, while
 * Apply passes them to ModifyFiduciali and leaves the dialog open.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnFiducialiDlg.xaml
    /// </summary>
    public partial class AnFiducialiDlg : Window
    {
        /// <summary>
        /// Serves as ItemsSource for the grid and for both combo boxes, so a handler that changes
        /// it must call Items.Refresh on all three controls.
        /// </summary>
        ObservableCollection<AnGlobalPF> m_cPointsList;
        DalneRex.AnStationPF m_cFiduciali;
        /// <summary>
        /// Written only by GetEndVerifyParams; the two point fields below are read from the combos
        /// only when this flag is true, and otherwise keep their earlier values (null at first).
        /// </summary>
        public bool m_bIsRotoVinc;
        public AnGlobalPF m_cPFOrig;
        public AnGlobalPF m_cPFOrient;

        public AnFiducialiDlg(DalneRex.AnStationPF cFiduciali, ref ObservableCollection<AnGlobalPF> cPointsList)
        {
            InitializeComponent();

            m_cFiduciali = cFiduciali;
            m_cPointsList = cPointsList;
            m_dgPoints.ItemsSource = null;
            m_dgPoints.ItemsSource = m_cPointsList;

            // Both combos display each point's Nome and hold the same objects as the grid, so a
            // selected item is a reference to an entry of m_cPointsList.
            m_cmbOrig.DisplayMemberPath = "Nome";
            m_cmbOrig.ItemsSource = m_cPointsList;
            m_cmbOrient.DisplayMemberPath = "Nome";
            m_cmbOrient.ItemsSource = m_cPointsList;

            // With the en-US culture, the load, TalteVia and analysis buttons and their separators
            // are hidden.
            if (Norrimex.Properties.Settings.Default.g_csCurrentCulture == "en-US")
            {
                m_btnLoadPF.Visibility = Visibility.Collapsed;
                m_btnTalteVia.Visibility = Visibility.Collapsed;
                m_btnAnalisiFid.Visibility = Visibility.Collapsed;
                m_sep1.Visibility = Visibility.Collapsed;
                m_sep2.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_btnLoadPF.Visibility = Visibility.Visible;
                m_btnTalteVia.Visibility = Visibility.Visible;
                m_btnAnalisiFid.Visibility = Visibility.Visible;
                m_sep1.Visibility = Visibility.Visible;
                m_sep2.Visibility = Visibility.Visible;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every load of the window, after InitializeComponent has built the controls.
            Program.InitializeLanguage();
        }

        private void m_btnLoadPF_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            bool bFillAll;
            // LoadPF may change the list through ref; bFillAll comes back false when not every
            // point could be filled.
            Program.EngineMng.LoadPF(ref m_cPointsList, out bFillAll);
            m_dgPoints.Items.Refresh();
            m_cmbOrig.Items.Refresh();
            m_cmbOrient.Items.Refresh();
            if (!bFillAll)
            {
                Program.MessageBox("Warning, some GCP points were not found.");
                // WindowInteropHelper yields the native handle of this window; it is only non-zero
                // once the window exists, which holds inside a click handler.
                IntPtr windowHandle = new WindowInteropHelper(this).Handle;

                // Passes false here, then refreshes all three views again because StartTalteVia
                // may change the list.
                AnTAFMng.StartTalteVia(ref m_cPointsList, windowHandle, false);
                m_dgPoints.Items.Refresh();
                m_cmbOrig.Items.Refresh();
                m_cmbOrient.Items.Refresh();

            }
            else if (m_cPointsList.Count == 0)
            {
                Program.MessageBox("Warning.No GCP found");
            }
            this.Cursor = Cursors.Arrow;
        }

        private void m_btnTalteVia_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;

            IntPtr windowHandle = new WindowInteropHelper(this).Handle;

            // Unlike the load path, this passes true and does not refresh the views afterwards.
            AnTAFMng.StartTalteVia(ref m_cPointsList, windowHandle, true);
            this.Cursor = Cursors.Arrow;
        }

        private void m_btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnAnalisiFid_Click(object sender, RoutedEventArgs e)
        {
            if (m_cPointsList.Count == 0)
            {
                Program.MessageBox("Attenzione nessun Fiduciale trovato.");
                return;
            }

            ObservableCollection<AnGlobalAnalisiFid> cResList;
            // AnalisiFiduciali fills cResList, which is then shown in a modal child dialog owned
            // by this window.
            Program.EngineMng.AnalisiFiduciali(m_cPointsList, out cResList);

            AnAnalisiFiducialiDlg cAnalisiDlg = new AnAnalisiFiducialiDlg(cResList);
            cAnalisiDlg.Owner = this;
            cAnalisiDlg.ShowDialog();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            // The list is cleared before the group query, so the found points replace the old
            // ones; cancelling the group picker returns with the list already empty.
            m_cPointsList.Clear();
            string csFilePath = AnCommon.PuntiNotiFilePath;
            string csGruppoSel = "Tutti";
            List<string> cGruppi;
            AnPuntiNotiMng.GetGruppi(csFilePath, out cGruppi);
            // The picker appears only with two or more groups, with "Tutti" inserted at index 0;
            // for example groups A and B give Tutti, A, B. With zero or one group the default
            // "Tutti" is used.
            if(cGruppi.Count > 1)
            {
                cGruppi.Insert(0, "Tutti");
                AnSelGruppoPntNotiDlg cSelGruppoPntDlg = new AnSelGruppoPntNotiDlg(cGruppi);
                if (!Program.ShowDialog(cSelGruppoPntDlg))
                {
                    this.Cursor = Cursors.Arrow;
                    return;
                }
                csGruppoSel = cSelGruppoPntDlg.GruppoSel;
            }

            Program.EngineMng.FindPuntiNoti(ref m_cPointsList, csGruppoSel);
            m_dgPoints.Items.Refresh();
            m_cmbOrig.Items.Refresh();
            m_cmbOrient.Items.Refresh();
            // The cursor is reset before the message box so it isn't left in the wait state while
            // the message is open.
            this.Cursor = Cursors.Arrow;
            if (m_cPointsList.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgnoPointNoteFound);
                return;
            }
            Program.MessageBox(LanguageRes.Language.msgFounds + " " + m_cPointsList.Count.ToString() + " " + LanguageRes.Language.PointsNote + ".");
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.GestionePuntiNoti(false);
        }

        /// <summary>
        /// Returns false with a message when the checkbox is on and either combo has no selection
        /// or both point to the same object (a reference comparison); with the checkbox off it
        /// returns true and leaves both point fields unchanged.
        /// </summary>
        private bool GetEndVerifyParams()
        {
            m_bIsRotoVinc = (bool)m_ckRotoVinc.IsChecked;
            if(m_bIsRotoVinc)
            {
                m_cPFOrig = m_cmbOrig.SelectedItem as AnGlobalPF;
                m_cPFOrient = m_cmbOrient.SelectedItem as AnGlobalPF;

                if (m_cPFOrig == null || m_cPFOrient == null)
                {
                    Program.MessageBox(LanguageRes.Language.msgSelPointOrigAndOrient);
                    return false;
                }
                else if (m_cPFOrig == m_cPFOrient)
                {
                    Program.MessageBox(LanguageRes.Language.msgpOrigAndOrientNotEqual);
                    return false;
                }                
            }
            return true;
        }

        private void m_btnDrawFiduciali_Click(object sender, RoutedEventArgs e)
        {
            if (m_cPointsList.Count == 0)
            {
                Program.MessageBox("Attenzione nessun Fiduciale trovato.");
                return;
            }
            // After drawing, the dialog closes with DialogResult false, so the caller takes the
            // same path as Cancel.
            AnDrawMng.TraceFiduciali(m_cPointsList);
            DialogResult = false;
            Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!GetEndVerifyParams())
                return;
            // A caller that sees true can read m_bIsRotoVinc, m_cPFOrig and m_cPFOrient as checked
            // above.
            DialogResult = true;
            Close();
        }

        private void m_btnApply_Click(object sender, RoutedEventArgs e)
        {
            if (!GetEndVerifyParams())
                return;
            ObservableCollection<AnGlobalPF> cTmpSTList = (ObservableCollection<AnGlobalPF>)m_dgPoints.ItemsSource;
            ObservableCollection<AnGlobalPF> cList = new ObservableCollection<AnGlobalPF>();
            foreach (AnGlobalPF cST in cTmpSTList)
            {
                if (cST.IsSelected)
                    cList.Add(cST);
            }
            // ModifyFiduciali receives the station, the whole point list and the verified
            // parameters; since the window stays open, Apply can run again.
            Program.EngineMng.ModifyFiduciali(m_cFiduciali, m_cPointsList, m_bIsRotoVinc, m_cPFOrig, m_cPFOrient);
        }

        private void m_ckRotoVinc_Checked(object sender, RoutedEventArgs e)
        {
            bool bChecked = (bool)m_ckRotoVinc.IsChecked;
            // The group box holding the two combos is enabled to match the checkbox state.
            m_gbRotoVinc.IsEnabled = bChecked;
        }
    }
}
