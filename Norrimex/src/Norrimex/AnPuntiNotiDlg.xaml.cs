/*
 * Grid dialog for viewing and editing a list of known points, each with geographic coordinates,
 * planar north/east, elevation and an attached PDF monograph. The collection passed to the
 * constructor is kept by reference, so every load, capture or monograph change alters the caller's
 * list directly, and Cancel does not undo them. In selection mode the dialog also acts as a
 * picker: Ok only closes once at least one point is selected and all selected points have
 * coordinates. After edits to item properties the grid is refreshed so the rows show the new
 * values.
 */
using Norrimex.LanguageRes;
using DalneRex;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPuntiNotiDlg.xaml
    /// </summary>
    public partial class AnPuntiNotiDlg : Window
    {
        ObservableCollection<AnPuntoNoto> m_cPuntiNotiList; // Lista punti noti
        bool m_bSelect;

        // Proprietà
        public ObservableCollection<AnPuntoNoto> PuntiNoti { get { return m_cPuntiNotiList; } set { m_cPuntiNotiList = value; } }

        public AnPuntiNotiDlg(ObservableCollection<AnPuntoNoto> cPuntiNotiList, bool bSel)
        {
            InitializeComponent();

            // Selection mode reveals the first grid column and relabels Ok as a select action;
            // otherwise Ok just closes the dialog.
            if (bSel) 
            {
                m_dgCodici.Columns[0].Visibility = System.Windows.Visibility.Visible;
                m_btnOk.Content = LanguageRes.Language.Select;
                m_bSelect = true;
            }
            ////////////////////////////////////////////////////////////
            m_cPuntiNotiList = cPuntiNotiList;
            m_dgCodici.ItemsSource = m_cPuntiNotiList;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (m_bSelect) 
            {
                bool bSel = false;
                // Verifica se il punto è selezionato e per tutti quelli selezionati, se latitudine e longitudine sono valorizzate 
                foreach (var item in m_cPuntiNotiList)
                {
                    if (item.IsSelected) 
                    {
                        // A coordinate of exactly zero counts as missing, so a selected point with
                        // Latitudine 0 and Longitudine 12 is rejected and the dialog stays open.
                        if (item.Latitudine == 0 || item.Longitudine == 0) 
                        {
                            Program.MessageBox(LanguageRes.Language.msgInsLatLong);
                            return;
                        }
                    }
                    if (item.IsSelected)
                        bSel = true;
                }
                // Reached only when no selected point failed the check above; with nothing
                // selected the dialog still stays open.
                if (!bSel) 
                {
                    Program.MessageBox(LanguageRes.Language.msgNoPointSel);
                    return;
                }
            }
            //////////////////////////////
            DialogResult = true;
            this.Close();
        }

        // Monografia
        private void OnHyperlinkClick(Object sender, RoutedEventArgs e)
        {
            // The clicked link's DataContext is the row's point, so the monograph is attached to
            // that row.
            AnPuntoNoto cPuntoNoto = (e.OriginalSource as System.Windows.Documents.Hyperlink).DataContext as AnPuntoNoto;

            System.Windows.Forms.OpenFileDialog cFile = new System.Windows.Forms.OpenFileDialog();
            cFile.Filter = "Monografia Pdf (*.pdf)|*.pdf";
            if (cFile.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;
            //////////////////////
            string csDocumentPath = "";
            // The stored path is the one returned by the manager, not the file name picked in the
            // dialog.
            AnPuntiNotiMng.SaveFileMonografia(cFile.FileName, ref csDocumentPath);
            cPuntoNoto.Monografia = csDocumentPath;
            m_dgCodici.Items.Refresh();
        }

        private void m_btnLoadFile_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog cFile = new Microsoft.Win32.OpenFileDialog();
            cFile.Filter = "Txt files|*.txt|Dat files|*.dat|Csv files|*.csv|All files|*.*";
            // ShowDialog returns false on cancel, so nothing is loaded.
            if (!cFile.ShowDialog().Value)
                return;
            /////////////////////////////////////////
            ObservableCollection<AnPuntoNoto> cPuntiNotiList;
            // Loaded points are appended after the existing ones rather than replacing them.
            AnPuntiNotiMng.LoadPuntiNoti(cFile.FileName, out cPuntiNotiList);
            foreach (var item in cPuntiNotiList)
                m_cPuntiNotiList.Add(item);
            m_dgCodici.Items.Refresh();
        }

        private void m_btnSaveFile_Click(object sender, RoutedEventArgs e)
        {
            // An empty list is refused before any save dialog opens.
            if (m_cPuntiNotiList.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoPointFound);
                return;
            }
            ////////////////////////
            Microsoft.Win32.SaveFileDialog cFile = new Microsoft.Win32.SaveFileDialog();
            cFile.Filter = "Dat files|*.dat|All files|*.*";
            cFile.FileName = "punti_noti";
            if (!cFile.ShowDialog().Value)
                return;
            /////////////////////////////////////////
            AnPuntiNotiMng.SavePuntiNoti(cFile.FileName, m_cPuntiNotiList);
        }

        private void m_btnViewMono_Click(object sender, RoutedEventArgs e)
        {
            // Only the first selected row's monograph is opened, even when several rows are
            // selected.
            if (m_dgCodici.SelectedItems.Count == 0) 
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            //////////////////////
            AnPuntiNotiMng.ViewMonografia(m_dgCodici.SelectedItems[0] as AnPuntoNoto);
        }

        private void m_btnDelMono_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgCodici.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            if (!Program.MessageBox(LanguageRes.Language.msgSureDelMonogr, true))
                return;
            // Each selected row gets its Monografia reset to the localized Select text, which then
            // shows in place of a document path.
            for (int i = 0; i < m_dgCodici.SelectedItems.Count; i++)
            {
                (m_dgCodici.SelectedItems[i] as AnPuntoNoto).Monografia = LanguageRes.Language.Select;
            }
            m_dgCodici.Items.Refresh();
        }

        private void m_btnCatchCoord_Click(object sender, RoutedEventArgs e)
        {
            // Latitude and longitude start from the selected point so the capture can begin there,
            // but elevation always starts at zero and is replaced by the captured value.
            double dLat = 0.0, dLon = 0.0, dQuo = 0.0;
            AnPuntoNoto cPP = null;
            bool bNew = false;
            // With no point selected a new point is created, and it joins the list only if the
            // capture succeeds.
            if (m_dgCodici.SelectedItems.Count != 0 && m_dgCodici.SelectedItems[0] is AnPuntoNoto)
            {
                cPP = m_dgCodici.SelectedItems[0] as AnPuntoNoto;
                dLat = cPP.Latitudine;
                dLon = cPP.Longitudine;                
            }
            else 
            {
                bNew = true;
                cPP = new AnPuntoNoto();
            }
            ///////////////////////////
            if (!AnWgs84CoordMng.CatchCoordFromGE(ref dLat, ref dLon, ref dQuo))
                return;
            cPP.Latitudine = dLat;
            cPP.Longitudine = dLon;
            cPP.Quota = dQuo;
            if (bNew)
                m_cPuntiNotiList.Add(cPP);
            m_dgCodici.ItemsSource = m_cPuntiNotiList;
            m_dgCodici.Items.Refresh();
        }

        private void m_btnCatchGraphic_Click(object sender, RoutedEventArgs e)
        {
            AnPuntoNoto cPP = null;
            bool bNew = false;
            if (m_dgCodici.SelectedItems.Count != 0 && m_dgCodici.SelectedItems[0] is AnPuntoNoto)
            {
                cPP = m_dgCodici.SelectedItems[0] as AnPuntoNoto;
            }
            else
            {
                bNew = true;
                cPP = new AnPuntoNoto();
            }
            /////////////////////
            AnPoint3d cPt;
            // A nonzero return aborts without changing or adding any point.
            if (Program.PromptMng.SelectPoint(LanguageRes.Language.msgSelPoint + ":", false, null, out cPt) != 0)
                return;
            // The picked point's Y maps to north and X to east; geographic coordinates are left as
            // they were.
            cPP.Nord = cPt.Y;
            cPP.Est = cPt.X;
            cPP.Quota = cPt.Z;
            // A new point is appended; an existing selection has already been edited in place
            // through cPP.
            if (bNew)
                m_cPuntiNotiList.Add(cPP);
            else
                m_dgCodici.SelectedItems[0] = cPP;
            /////////////////////////////////////////////////
            m_dgCodici.ItemsSource = m_cPuntiNotiList;
            m_dgCodici.Items.Refresh();          
        }
    }
}
