/*
 * Edits a census model in a WPF dialog that holds three row collections, FRAZIONAMENTO, MAPPALE
 * and AUSILIARIO, each shown in its own grid. Rows can be appended, inserted after the selection,
 * edited or deleted, or all three collections can be regenerated through Program.EngineMng. Each
 * new row goes through AnModCensuarioRowDlg, which is offered only the operations that GetNewRow
 * allows after the preceding row. The window is its own DataContext, so CsPath and CImg drive a
 * preview image chosen from the selected type. Band colours are reset by FillGriglie and advanced
 * row by row by the LoadingRow handler.
 */
using Norrimex.LanguageRes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnModCensuarioDlg.xaml
    /// </summary>
    public partial class AnModCensuarioDlg : Window, INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name so bindings on this window re-read that
        /// property; does nothing when no handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Setting the path also builds a new BitmapImage from it and raises CImg, so a single
        /// assignment refreshes both the bound path and the bound image.
        /// </summary>
        public string CsPath
        {
            get { return m_csPath; }
            set
            {
                m_csPath = value;
                NotifyPropertyChanged("CsPath");
                // The field is set directly rather than through the CImg setter, so the explicit
                // notification on the next line is what updates the image binding.
                m_cImg = new BitmapImage(new Uri(CsPath, UriKind.RelativeOrAbsolute));
                NotifyPropertyChanged("CImg");
            }
        }

        /// <summary>
        /// Image bound by the window; normally replaced as a side effect of setting CsPath.
        /// </summary>
        public BitmapImage CImg
        {
            get { return m_cImg; }
            set
            {
                m_cImg = value;
                NotifyPropertyChanged("CImg");
            }
        }

        private string m_csPath = "";
        private BitmapImage m_cImg;
        /// <summary>
        /// Stays true until Window_Loaded runs, so CheckBox_Checked ignores the checks that fire
        /// while the window is still being built.
        /// </summary>
        private bool m_bIsFirst = true;
        /// <summary>
        /// Public row collections, one per schema grid. They start as the caller's own collections,
        /// so inserts and deletes change those same objects, but m_btnRigen_Click swaps in new
        /// collections.
        /// </summary>
        public ObservableCollection<AnModCensRow> m_cFrazionamentoRows;
        public ObservableCollection<AnModCensRow> m_cMappaleRows;
        public ObservableCollection<AnModCensRow> m_cAusiliarioRows;
        /// <summary>
        /// The lists and collections are stored as given, not copied. The order of steps matters:
        /// the schema list and row fields must be set before FillGriglie binds the grids to them.
        /// </summary>
        public AnModCensuarioDlg(List<AnGlobalArea> cAreeEstrattoList, List<AnGlobalArea> cAreePropList, List<AnData> cModelsList, AnData cTipologiaSel, ObservableCollection<AnModCensRow> cFrazionamentoRows, ObservableCollection<AnModCensRow> cMappaleRows, ObservableCollection<AnModCensRow> cAusiliarioRows)
        {
            InitializeComponent();
            DataContext = this;
            m_cSchemasList = cModelsList;
            m_cAreeEstrattoList = cAreeEstrattoList;
            m_cAreePropList = cAreePropList;
            m_dgAreeProp.ItemsSource = m_cAreePropList;
            m_cFrazionamentoRows = cFrazionamentoRows;
            m_cMappaleRows = cMappaleRows;
            m_cAusiliarioRows = cAusiliarioRows;

            // An empty model list is replaced by a new list holding the three default schemas, so
            // in that case the caller's list is no longer shared.
            if (cModelsList.Count == 0)
            {
                FillSchemasList();
            }
            FillGriglie();
            m_cTipologiaSel = cTipologiaSel;
            if (m_cTipologiaSel != null)
            {
                m_lblTipologia.Content = cTipologiaSel.Name;

                // The preview file name comes from the type's value. For example, "05" gives
                // Schede_Img\image005b.png, while "01" alone uses a .jpg, giving image001b.jpg. If
                // the file does not exist, CsPath and the image keep their previous values.
                string csVal = m_cTipologiaSel.Value.ToString();
                string csFile = AnCommon.ExecutingAssemblyFolderPath + "\\Schede_Img\\image0" + csVal + "b.png";
                if (csVal == "01") csFile = AnCommon.ExecutingAssemblyFolderPath + "\\Schede_Img\\image0" + csVal + "b.jpg";
                if (System.IO.File.Exists(csFile))
                {
                    CsPath = csFile;
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Builds the default schema list in the order FRAZIONAMENTO, MAPPALE, AUSILIARIO, with
        /// each name also used as its value.
        /// </summary>
        private void FillSchemasList()
        {
            m_cSchemasList = new List<AnData>();
            m_cSchemasList.Add(new AnData("FRAZIONAMENTO", "FRAZIONAMENTO"));
            m_cSchemasList.Add(new AnData("MAPPALE", "MAPPALE"));
            m_cSchemasList.Add(new AnData("AUSILIARIO", "AUSILIARIO"));
        }

        /// <summary>
        /// First hides and deselects the three schema tabs, then shows one tab for each schema name
        /// found in the list. MAPPALE takes the selection whenever it is present. FRAZIONAMENTO
        /// takes it only if MAPPALE is not already selected at that point in the loop. AUSILIARIO
        /// takes it only when it is the sole schema.
        /// </summary>
        private void ViewSchemas()
        {
            m_tbMappale.Visibility = Visibility.Collapsed;
            m_tbFrazionamento.Visibility = Visibility.Collapsed;
            m_tbAusiliario.Visibility = Visibility.Collapsed;
            m_tbMappale.IsSelected = false;
            m_tbFrazionamento.IsSelected = false;
            m_tbAusiliario.IsSelected = false;
            if (m_cSchemasList == null) return;
            foreach (AnData cData in m_cSchemasList)
            {
                if (cData.Name == "MAPPALE")
                {
                    m_tbMappale.Visibility = Visibility.Visible;
                    m_tbMappale.IsSelected = true;
                }
                else if (cData.Name == "FRAZIONAMENTO")
                {
                    m_tbFrazionamento.Visibility = Visibility.Visible;
                    if (!m_tbMappale.IsSelected) m_tbFrazionamento.IsSelected = true;
                }
                else if (cData.Name == "AUSILIARIO")
                {
                    m_tbAusiliario.Visibility = Visibility.Visible;
                    if (m_cSchemasList.Count == 1) m_tbAusiliario.IsSelected = true;                    
                }
            }
            m_dgSchemaOrder.ItemsSource = m_cSchemasList;
            m_dgSchemaOrder.Items.Refresh();
        }

        /// <summary>
        /// Name of the PartEstrattoMadre seen on the last loaded row, and the brush now in use.
        /// Together they carry the banding state from one LoadingRow call to the next.
        /// </summary>
        private string m_csParEstrattoPrec = "";
        private SolidColorBrush m_cColorBrush = Brushes.DarkGray;
        /// <summary>
        /// Resets the banding state before rebinding, so every rebuild starts from DarkGray with an
        /// empty previous name. Items.Refresh then makes each grid reload its rows and run
        /// LoadingRow again.
        /// </summary>
        private void FillGriglie()
        {
            m_csParEstrattoPrec = "";
            m_cColorBrush = Brushes.DarkGray;

            m_dgFrazionamentoLines.ItemsSource = m_cFrazionamentoRows;
            m_dgMappaleLines.ItemsSource = m_cMappaleRows;
            m_dgSchAusilarioLines.ItemsSource = m_cAusiliarioRows;

            m_dgFrazionamentoLines.Items.Refresh();
            m_dgMappaleLines.Items.Refresh();
            m_dgSchAusilarioLines.Items.Refresh();
        }

        #endregion

        #region Events

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (m_bIsFirst) return; //Give eventargs null error in Start App
            // Walks every proposed area and applies its Visible flag to the matching rows in all
            // three collections, then rebuilds the grids to show the new values.
            foreach (AnGlobalArea cArea in m_cAreePropList)
            {
                ReplaceLotti(cArea.Name, cArea.Visible, ref m_cFrazionamentoRows);
                ReplaceLotti(cArea.Name, cArea.Visible, ref m_cMappaleRows);
                ReplaceLotti(cArea.Name, cArea.Visible, ref m_cAusiliarioRows);
            }
            FillGriglie();
        }

        /// <summary>
        /// Rows whose PartProposta equals the area name get LottiProvv set to the name's first
        /// character in upper case and LottiDef set to the full name. If the area is hidden, both
        /// are cleared instead. The area name must be non-empty, because its first character is
        /// read. Example: area "b12" visible gives LottiProvv "B" and LottiDef "b12". Rows are
        /// changed in place, since AnModCensRow is a reference type.
        /// </summary>
        private void ReplaceLotti(string csAreaPropName, bool bView, ref ObservableCollection<AnModCensRow> cRows)
        {
            for (int i = 0; i < cRows.Count; i++)
            {
                AnModCensRow cRow = cRows[i];
                if (cRow.PartProposta == csAreaPropName && bView)
                {
                    cRow.LottiProvv = csAreaPropName[0].ToString().ToUpper();
                    cRow.LottiDef = csAreaPropName;
                }
                else if (cRow.PartProposta == csAreaPropName && !bView)
                {
                    cRow.LottiProvv = "";
                    cRow.LottiDef = "";
                    cRows[i] = cRow;
                }
            }
        }

        private void m_ColumnViewPartEstratto_Checked(object sender, RoutedEventArgs e)
        {
            FillGriglie();
        }

        /// <summary>
        /// Alternates the row background whenever PartEstrattoMadre differs from the previously
        /// loaded row, so consecutive rows with the same parent share one colour. Example after a
        /// reset: rows A, A, B get White, White, DarkGray, because A differs from the empty start
        /// value. Rows whose value is empty at the start stay DarkGray.
        /// </summary>
        private void m_dgLines_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            AnModCensRow cRow = e.Row.DataContext as AnModCensRow;
            if (cRow == null) return;
            if (cRow.PartEstrattoMadre != m_csParEstrattoPrec)
            {
                if (m_cColorBrush == Brushes.DarkGray)
                {
                    m_cColorBrush = Brushes.White;
                }
                else
                {
                    m_cColorBrush = Brushes.DarkGray;
                }
            }
            e.Row.Background = m_cColorBrush;
            m_csParEstrattoPrec = cRow.PartEstrattoMadre;
        }

        /// <summary>
        /// From this point on, checkbox changes come from the user and are processed.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_bIsFirst = false;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// With no selection, or with the last row selected, this delegates to the append handler.
        /// Otherwise the new row is built from the selected row and inserted right after it.
        /// Example: with row 2 of 5 selected, row 2 is the preceding row and the new row goes to
        /// index 3. If the user cancels the row dialog, nothing is inserted.
        /// </summary>
        private void m_btnMappaleNewRow_Click(object sender, RoutedEventArgs e)
        {
            int nRow = m_dgMappaleLines.SelectedIndex;
            if (nRow == -1 || nRow == m_dgMappaleLines.Items.Count - 1)
            {
                m_btnInserisci_Click(null, null);
                return;
            }
            if (m_dgMappaleLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRowPrec = m_dgMappaleLines.SelectedItems[0] as AnModCensRow;
            GetNewRow(cRowPrec, nRow + 1, out AnModCensRow cRow, out List<AnData> cOperazList);
            AnModCensuarioRowDlg cNewRowDlg = new AnModCensuarioRowDlg(0, cOperazList, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cNewRowDlg)) return;
            m_cMappaleRows.Insert(nRow + 1, cRow);
            m_dgMappaleLines.Items.Refresh();
        }

        /// <summary>
        /// Same flow as the MAPPALE insert, applied to the FRAZIONAMENTO grid and collection.
        /// </summary>
        private void m_btnFrazNewRow_Click(object sender, RoutedEventArgs e)
        {
            int nRow = m_dgFrazionamentoLines.SelectedIndex;
            if (nRow == -1 || nRow == m_dgFrazionamentoLines.Items.Count - 1)
            {
                m_btnFrazInserisci_Click(null, null);
                return;
            }
            if (m_dgFrazionamentoLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRowPrec = m_dgFrazionamentoLines.SelectedItems[0] as AnModCensRow;
            GetNewRow(cRowPrec, nRow + 1, out AnModCensRow cRow, out List<AnData> cOperazList);
            AnModCensuarioRowDlg cNewRowDlg = new AnModCensuarioRowDlg(0, cOperazList, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cNewRowDlg)) return;
            m_cFrazionamentoRows.Insert(nRow + 1, cRow);
            m_dgFrazionamentoLines.Items.Refresh();
        }

        /// <summary>
        /// Same flow as the MAPPALE insert, applied to the AUSILIARIO grid and collection.
        /// </summary>
        private void m_btnAusNewRow_Click(object sender, RoutedEventArgs e)
        {
            int nRow = m_dgSchAusilarioLines.SelectedIndex;
            if (nRow == -1 || nRow == m_dgSchAusilarioLines.Items.Count - 1)
            {
                m_btnAusInserisci_Click(null, null);
                return;
            }
            if (m_dgSchAusilarioLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRowPrec = m_dgSchAusilarioLines.SelectedItems[0] as AnModCensRow;
            GetNewRow(cRowPrec, nRow + 1, out AnModCensRow cRow, out List<AnData> cOperazList);
            AnModCensuarioRowDlg cNewRowDlg = new AnModCensuarioRowDlg(0, cOperazList, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cNewRowDlg)) return;
            m_cAusiliarioRows.Insert(nRow + 1, cRow);
            m_dgSchAusilarioLines.Items.Refresh();
        }

        /// <summary>
        /// Appends to MAPPALE, using the last row as the preceding row. The row count is passed so
        /// that an empty collection gets only the "O" operation.
        /// </summary>
        private void m_btnInserisci_Click(object sender, RoutedEventArgs e)
        {
            AnModCensRow cRowPrec = null;
            if (m_cMappaleRows.Count > 0) cRowPrec = m_cMappaleRows[m_cMappaleRows.Count - 1];
            int nRows = m_cMappaleRows.Count;
            GetNewRow(cRowPrec, nRows, out AnModCensRow cRow, out List<AnData> cOperazList);
            AnModCensuarioRowDlg cNewRowDlg = new AnModCensuarioRowDlg(0, cOperazList, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cNewRowDlg)) return;
            m_cMappaleRows.Add(cRow);
            m_dgMappaleLines.Items.Refresh();
        }

        /// <summary>
        /// Appends to FRAZIONAMENTO, using the last row as the preceding row and its count to
        /// detect the first row.
        /// </summary>
        private void m_btnFrazInserisci_Click(object sender, RoutedEventArgs e)
        {
            AnModCensRow cRowPrec = null;
            if (m_cFrazionamentoRows.Count > 0) cRowPrec = m_cFrazionamentoRows[m_cFrazionamentoRows.Count - 1];
            int nRows = m_cFrazionamentoRows.Count;
            GetNewRow(cRowPrec, nRows, out AnModCensRow cRow, out List<AnData> cOperazList);
            AnModCensuarioRowDlg cNewRowDlg = new AnModCensuarioRowDlg(0, cOperazList, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cNewRowDlg)) return;
            m_cFrazionamentoRows.Add(cRow);
            m_dgFrazionamentoLines.Items.Refresh();
        }

        /// <summary>
        /// Appends to AUSILIARIO, using the last row as the preceding row and its count to detect
        /// the first row.
        /// </summary>
        private void m_btnAusInserisci_Click(object sender, RoutedEventArgs e)
        {
            AnModCensRow cRowPrec = null;
            if (m_cAusiliarioRows.Count > 0) cRowPrec = m_cAusiliarioRows[m_cAusiliarioRows.Count - 1];
            int nRows = m_cAusiliarioRows.Count;
            GetNewRow(cRowPrec, nRows, out AnModCensRow cRow, out List<AnData> cOperazList);
            AnModCensuarioRowDlg cNewRowDlg = new AnModCensuarioRowDlg(0, cOperazList, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cNewRowDlg)) return;
            m_cAusiliarioRows.Add(cRow);
            m_dgSchAusilarioLines.Items.Refresh();
        }

        /// <summary>
        /// Creates an empty row and the list of operations allowed after the preceding one. The
        /// first row (count 0) may only be "O". After "O" the choices are "S" or "V", and OrigPrinc
        /// and OrigSub are carried over. After "S" the only choice is "C". After "V" the choices
        /// are "C" or "O". After "C" the choices are "O" or "C". Any other previous operation
        /// yields an empty list. Every row except the first inherits PartEstrattoMadre from the
        /// preceding row.
        /// </summary>
        private void GetNewRow(AnModCensRow cRowPrec, int nRowsPrec, out AnModCensRow cRow, out List<AnData> cOperazList)
        {
            cRow = new AnModCensRow("");
            cOperazList = new List<AnData>();
            string csParEstratto = "";
            string csOperazionePrec = "";
            string csOrigPrincPrec = "";
            string csOrigSubPrec = "";
            if (cRowPrec != null)
            {
                csParEstratto = cRowPrec.PartEstrattoMadre;
                csOperazionePrec = cRowPrec.Operazione;
                csOrigPrincPrec = cRowPrec.OrigPrinc;
                csOrigSubPrec = cRowPrec.OrigSub;
            }

            if (nRowsPrec == 0)
            {
                cOperazList.Add(new AnData("O", "O"));
            }
            else
            {
                cRow.PartEstrattoMadre = csParEstratto;
                if (csOperazionePrec == "O")
                {
                    cOperazList.Add(new AnData("S", "S"));
                    cOperazList.Add(new AnData("V", "V"));
                    cRow.OrigPrinc = csOrigPrincPrec;
                    cRow.OrigSub = csOrigSubPrec;
                }
                else if (csOperazionePrec == "S")
                {
                    cOperazList.Add(new AnData("C", "C"));
                }
                else if (csOperazionePrec == "V")
                {
                    cOperazList.Add(new AnData("C", "C"));
                    cOperazList.Add(new AnData("O", "O"));
                }
                else if (csOperazionePrec == "C")
                {
                    cOperazList.Add(new AnData("O", "O"));
                    cOperazList.Add(new AnData("C", "C"));
                }
            }
        }

        /// <summary>
        /// Edits the selected MAPPALE row, offering only its current operation, so the operation
        /// cannot change. The row is edited in place; rebinding and refreshing make the grid show
        /// the new values.
        /// </summary>
        private void m_btnModifica_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgMappaleLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRow = m_dgMappaleLines.SelectedItems[0] as AnModCensRow;
            List<AnData> cListOper = new List<AnData>();
            cListOper.Add(new AnData(cRow.Operazione, cRow.Operazione));
            AnModCensuarioRowDlg cDlg = new AnModCensuarioRowDlg(0, cListOper, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cDlg)) return;
            m_dgMappaleLines.ItemsSource = m_cMappaleRows;
            m_dgMappaleLines.Items.Refresh();
            m_dgMappaleLines.UpdateLayout();
        }

        /// <summary>
        /// Removes the first selected MAPPALE row from the collection; later rows move up one
        /// index.
        /// </summary>
        private void m_btnElimina_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgMappaleLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRow = m_dgMappaleLines.SelectedItems[0] as AnModCensRow;
            m_cMappaleRows.Remove(cRow);
            m_dgMappaleLines.Items.Refresh();
        }

        private void m_dgMappaleLines_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Edits the selected FRAZIONAMENTO row, keeping its current operation as the only choice.
        /// </summary>
        private void m_btnFrazModifica_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgFrazionamentoLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRow = m_dgFrazionamentoLines.SelectedItems[0] as AnModCensRow;
            List<AnData> cListOper = new List<AnData>();
            cListOper.Add(new AnData(cRow.Operazione, cRow.Operazione));
            AnModCensuarioRowDlg cDlg = new AnModCensuarioRowDlg(0, cListOper, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cDlg)) return;
            m_dgFrazionamentoLines.ItemsSource = m_cFrazionamentoRows;
            m_dgFrazionamentoLines.Items.Refresh();
            m_dgFrazionamentoLines.UpdateLayout();
        }

        /// <summary>
        /// Removes the first selected FRAZIONAMENTO row.
        /// </summary>
        private void m_btnFrazElimina_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgFrazionamentoLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRow = m_dgFrazionamentoLines.SelectedItems[0] as AnModCensRow;
            m_cFrazionamentoRows.Remove(cRow);
            m_dgFrazionamentoLines.Items.Refresh();
        }

        /// <summary>
        /// Edits the selected AUSILIARIO row, keeping its current operation as the only choice.
        /// </summary>
        private void m_btnAusModifica_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgSchAusilarioLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRow = m_dgSchAusilarioLines.SelectedItems[0] as AnModCensRow;
            List<AnData> cListOper = new List<AnData>();
            cListOper.Add(new AnData(cRow.Operazione, cRow.Operazione));
            AnModCensuarioRowDlg cDlg = new AnModCensuarioRowDlg(0, cListOper, m_cAreeEstrattoList, ref cRow);
            if (!Program.ShowDialog(cDlg)) return;
            m_dgSchAusilarioLines.ItemsSource = m_cAusiliarioRows;
            m_dgSchAusilarioLines.Items.Refresh();
            m_dgSchAusilarioLines.UpdateLayout();
        }

        /// <summary>
        /// Removes the first selected AUSILIARIO row.
        /// </summary>
        private void m_btnAusElimina_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgSchAusilarioLines.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }
            AnModCensRow cRow = m_dgSchAusilarioLines.SelectedItems[0] as AnModCensRow;
            m_cAusiliarioRows.Remove(cRow);
            m_dgSchAusilarioLines.Items.Refresh();
        }

        /// <summary>
        /// At most three schemas are allowed. The insert dialog receives the current list, and its
        /// selected schema is appended to the end of the order grid.
        /// </summary>
        private void m_btnInsModello_Click(object sender, RoutedEventArgs e)
        {
            if (m_cSchemasList.Count == 3)
            {
                Program.MessageBox("Attenzione impossibile inserire un nuovo Modello.");
                return;
            }
            AnSchemaInsertDlg cDlg = new AnSchemaInsertDlg(m_cSchemasList);
            if (!Program.ShowDialog(cDlg)) return;

            m_cSchemasList.Add(cDlg.m_cSchemaSel);
            m_dgSchemaOrder.ItemsSource = m_cSchemasList;
            m_dgSchemaOrder.Items.Refresh();            
        }

        /// <summary>
        /// Ordered schema list bound to m_dgSchemaOrder. Insert, remove and swap act on this
        /// object, which is the caller's list unless the constructor or m_btnRigen_Click replaced
        /// it.
        /// </summary>
        public List<AnData> m_cSchemasList;
        private AnData m_cTipologiaSel;
        /// <summary>
        /// Starts from the engine's current type of act and lets the user choose another one. On
        /// confirmation it updates the label and the preview image, then regenerates the model;
        /// that step asks before overwriting existing rows.
        /// </summary>
        private void m_btnTipologia_Click(object sender, RoutedEventArgs e)
        {
            Program.EngineMng.GetTipoAttoAgg(out AnData cData, out bool bTypeSelected);
            if (AnMenuController.SelectTipologiaPropAgg(ref cData, ref bTypeSelected))
            {
                m_lblTipologia.Content = cData.Name;
                m_cTipologiaSel = cData;

                string csVal = m_cTipologiaSel.Value.ToString();
                string csFile = AnCommon.ExecutingAssemblyFolderPath + "\\Schede_Img\\image0" + csVal + "b.png";
                if (csVal == "01") csFile = AnCommon.ExecutingAssemblyFolderPath + "\\Schede_Img\\image0" + csVal + "b.jpg";
                if (System.IO.File.Exists(csFile))
                {
                    CsPath = csFile;
                }

                m_btnRigen_Click(null, null);
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Asks before discarding any existing rows. It then reads the type of act, the lot map and
        /// the schema list from the engine, and returns early with a message if no type is
        /// selected. If generation succeeds, all three collections are replaced by new ones, so the
        /// collections passed to the constructor no longer receive changes. If the engine call
        /// fails while a type is selected, it returns without a message and without changing the
        /// rows.
        /// </summary>
        private void m_btnRigen_Click(object sender, RoutedEventArgs e)
        {
            if (m_cMappaleRows.Count != 0 || m_cFrazionamentoRows.Count != 0 || m_cAusiliarioRows.Count != 0)
            {
                if (!Program.MessageBox("Attenzione, Modello Censuario già presente, se si decide di continuare verrà sovrascitto. Continuare?", true))
                    return;
            }

            if (!Program.EngineMng.GetTipoAttoAgg(out AnData cTipoAtto, out bool bIsSelected, out Hashtable cHTLottoMap, out List<AnData> cListSchemas) || !bIsSelected)
            {
                if (!bIsSelected)
                {
                    Program.MessageBox("Attenzione nessun Tipo Atto di Aggiornamento selezionato.", false);
                }
                return;
            }
            // The schema list is replaced before generation, so it takes the engine's list even if
            // generation then fails.
            m_cSchemasList = cListSchemas;

            if (!Program.EngineMng.GenerateModelloCensuario(cTipoAtto, m_cAreeEstrattoList, m_cAreePropList, cListSchemas,
                cHTLottoMap, out ObservableCollection<AnModCensRow> cFrazRows, out ObservableCollection<AnModCensRow> cMappRows, out ObservableCollection<AnModCensRow> cAusRows))
                return;
            m_cFrazionamentoRows = cFrazRows;
            m_cMappaleRows = cMappRows;
            m_cAusiliarioRows = cAusRows;
            FillGriglie();
        }

        /// <summary>
        /// Removes the selected schema from the order list and refreshes the grid; selecting
        /// nothing is ignored.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgSchemaOrder.SelectedItems.Count == 0) return;
            AnData cData = (AnData)m_dgSchemaOrder.SelectedItems[0];
            m_cSchemasList.Remove(cData);
            m_dgSchemaOrder.ItemsSource = m_cSchemasList;
            m_dgSchemaOrder.Items.Refresh();
        }

        private void m_btnCalcolatrice_Click(object sender, RoutedEventArgs e)
        {
            AnCalcolatriceDlg cDlg = new AnCalcolatriceDlg();
            Program.ShowDialog(cDlg);
        }

        /// <summary>
        /// Swaps the selected schema with the one above it by writing both list slots, read through
        /// the grid's Items, whose indexes follow the bound list. Example: index 1 selected puts
        /// the old item 1 at index 0 and the old item 0 at index 1. The top row, or no selection
        /// (index -1), is ignored.
        /// </summary>
        private void m_btnSpostaSu_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgSchemaOrder.SelectedIndex <= 0) return;
            object cdg =  m_dgSchemaOrder.Items[m_dgSchemaOrder.SelectedIndex ];
            object cdg2 = m_dgSchemaOrder.Items[m_dgSchemaOrder.SelectedIndex - 1];
            m_cSchemasList[m_dgSchemaOrder.SelectedIndex - 1] = cdg as AnData;
            m_cSchemasList[m_dgSchemaOrder.SelectedIndex] = cdg2 as AnData;
            m_dgSchemaOrder.ItemsSource = m_cSchemasList;
            m_dgSchemaOrder.Items.Refresh();
        }

        /// <summary>
        /// Swaps the selected schema with the one below it; no selection and the last row are
        /// ignored.
        /// </summary>
        private void m_btnSpostaGiu_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgSchemaOrder.SelectedIndex == -1) return;
            if (m_dgSchemaOrder.SelectedIndex >= m_dgSchemaOrder.Items.Count - 1) return;
            object cdg = m_dgSchemaOrder.Items[m_dgSchemaOrder.SelectedIndex];
            object cdg2 = m_dgSchemaOrder.Items[m_dgSchemaOrder.SelectedIndex + 1];
            m_cSchemasList[m_dgSchemaOrder.SelectedIndex + 1] = cdg as AnData;
            m_cSchemasList[m_dgSchemaOrder.SelectedIndex] = cdg2 as AnData;
            m_dgSchemaOrder.ItemsSource = m_cSchemasList;
            m_dgSchemaOrder.Items.Refresh();
        }

        /// <summary>
        /// Extract areas passed to every row dialog, and proposed areas shown in m_dgAreeProp and
        /// read by CheckBox_Checked.
        /// </summary>
        List<AnGlobalArea> m_cAreeEstrattoList;
        List<AnGlobalArea> m_cAreePropList;
        /// <summary>
        /// The code dialog is shown before the selection is checked, so a chosen code is dropped if
        /// no MAPPALE row is selected. Otherwise the chosen code's value is written into Qualita
        /// and the grid is refreshed.
        /// </summary>
        private void m_btnCodePregeo_Click(object sender, RoutedEventArgs e)
        {
            AnCodiciPregeoDlg cDlg = new AnCodiciPregeoDlg(Program.QualitaList);
            if (!Program.ShowDialog(cDlg)) return;
            if (m_dgMappaleLines.SelectedItems.Count == 0) return;
            AnModCensRow cRow = m_dgMappaleLines.SelectedItems[0] as AnModCensRow;
            cRow.Qualita = cDlg.CodeSel.Value.ToString();

            m_dgMappaleLines.ItemsSource = m_cMappaleRows;
            m_dgMappaleLines.Items.Refresh();
            m_dgMappaleLines.UpdateLayout();
        }

        /// <summary>
        /// Same as the MAPPALE code picker: writes the chosen code into Qualita of the selected
        /// FRAZIONAMENTO row.
        /// </summary>
        private void m_btnFrazCodePregeo_Click(object sender, RoutedEventArgs e)
        {
            AnCodiciPregeoDlg cDlg = new AnCodiciPregeoDlg(Program.QualitaList);
            if (!Program.ShowDialog(cDlg)) return;
            if (m_dgFrazionamentoLines.SelectedItems.Count == 0) return;
            AnModCensRow cRow = m_dgFrazionamentoLines.SelectedItems[0] as AnModCensRow;
            cRow.Qualita = cDlg.CodeSel.Value.ToString();

            m_dgFrazionamentoLines.ItemsSource = m_cFrazionamentoRows;
            m_dgFrazionamentoLines.Items.Refresh();
            m_dgFrazionamentoLines.UpdateLayout();
        }

        /// <summary>
        /// Same as the MAPPALE code picker: writes the chosen code into Qualita of the selected
        /// AUSILIARIO row.
        /// </summary>
        private void m_btnAusCodePregeo_Click(object sender, RoutedEventArgs e)
        {
            AnCodiciPregeoDlg cDlg = new AnCodiciPregeoDlg(Program.QualitaList);
            if (!Program.ShowDialog(cDlg)) return;
            if (m_dgSchAusilarioLines.SelectedItems.Count == 0) return;
            AnModCensRow cRow = m_dgSchAusilarioLines.SelectedItems[0] as AnModCensRow;
            cRow.Qualita = cDlg.CodeSel.Value.ToString();

            m_dgSchAusilarioLines.ItemsSource = m_cAusiliarioRows;
            m_dgSchAusilarioLines.Items.Refresh();
            m_dgSchAusilarioLines.UpdateLayout();
        }
        #endregion
    }
}
