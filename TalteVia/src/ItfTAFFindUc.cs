/*
 * A WinForms user control for finding fiducial points (ItfTAF) by province, municipality, sheet
 * and two-character name, and for acting on the points picked in its grid. Closing the province
 * drop-down, pressing Enter in it or clicking the find button runs LoadTAF. LoadTAF reads that
 * province's points into m_cTAFList, rebinds the municipality combo and calls FillGriglia. The
 * municipality, sheet and name controls then filter m_cTAFList through ItfTAFManagement.FindTAF
 * into m_cTAFSelectedList, which the grid is bound to, and every grid action maps a selected row
 * to that list by row index. The chosen province and municipality are saved in the application
 * settings; the Load event restores the province unless IsLoadMelbelix is set, in which case the
 * caller supplies its own points through the list-based LoadTAF.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using netDxf.Tables;
using netDxf;
using netDxf.Entities;
using netDxf.Header;

namespace TalteVia
{
    /// <summary>
    /// Hosted by ItfMainFrm, which it calls back to show point details, measured points, favourites
    /// and monograph edits; the controls it uses are declared and laid out at the end of the class.
    /// </summary>
    public class ItfTAFFindUc : ItfBaseUc
    {

        #region VARIABILI LOCALI

        /// <summary>
        /// Classe TAFList relativa alla provincia selezionata
        /// </summary>
        List<ItfTAF> m_cTAFList = new List<ItfTAF>();
        /// <summary>
        /// The full point list of the loaded province, which every search filters. LoadTAF(bool)
        /// replaces it by reading the province file, and the list-based LoadTAF takes the caller's
        /// list. Setting it here does not refresh the grid.
        /// </summary>
        public List<ItfTAF> TAFList
        {
            get { return m_cTAFList; }
            set { m_cTAFList = value; }
        }

        /// <summary>
        /// Classe TAFSelectedList è la lista dei Punti Fiduciali selezionati dall'utente attraverso le combobox
        /// </summary>
        List<ItfTAF> m_cTAFSelectedList = new List<ItfTAF>();
        /// <summary>
        /// The list the grid is bound to, replaced by each search. Setting it through this property
        /// does not rebind the grid, while every grid action indexes this list by grid row.
        /// </summary>
        public List<ItfTAF> TAFSelectedList
        {
            get
            {
                return m_cTAFSelectedList;
            }
            set
            {
                m_cTAFSelectedList = value;
            }
        }

        /// <summary>
        /// Puntatore a classe MainForm
        /// </summary>
        ItfMainFrm m_cMainFrm;

        /// <summary>
        /// Flag indica se c'è stata una richiesta da parte di un'altra procedura, in questo caso il programma 
        /// riceve una lista di TAF e l'elenco delle rispettive province. Il programma carica solo le province
        /// specificate ed effettua la lettura dei TAF dall'archivio, senza eseguire il download dal sito 
        /// dell'Agenzia del Territorio.
        /// </summary>
        bool m_bIsLoadMelbelix;
        /// <summary>
        /// Read by the Load event and by the list-based LoadTAF, so a caller has to set it before
        /// the control loads for the saved province to be skipped.
        /// </summary>
        public bool IsLoadMelbelix
        {
            get { return m_bIsLoadMelbelix; }
            set { m_bIsLoadMelbelix = value; }
        }

        /// <summary>
        /// Set by DropDownClosed after its load, and cleared by the next province
        /// SelectedIndexChanged, which it tells to skip its reset.
        /// </summary>
        bool m_bDropDown;
        /// <summary>
        /// True only while the Enter-key handler runs LoadTAF; LoadTAF reads it to decide whether
        /// to clear m_bLoadTAF.
        /// </summary>
        bool m_bComboEnter;
        #endregion

        /// <summary>
        /// Toggles Enabled, not Visible, of m_cPanelSearch, the gradient panel that takes the
        /// grid's place when a search finds nothing; the filter panel m_pnlSearch is not touched.
        /// </summary>
        public void SetPanelSearchVisible(bool bValue)
        {
            m_cPanelSearch.Enabled = bValue;
        }

        #region COSTRUTTORE
        /// <summary>
        /// InitializeComponent must run first, because InitializeControl binds the province combo
        /// that it creates. m_cMainFrm is stored last; the province change handler that binding
        /// fires does not use it.
        /// </summary>
        public ItfTAFFindUc(ItfMainFrm cMainFrm)
        {
            InitializeComponent();
            InitializeControl();
            m_cMainFrm = cMainFrm;
        }
        #endregion

        #region EVENTI
        /// <summary>
        /// When another procedure has requested the load (IsLoadMelbelix), it supplies its own
        /// points through the list-based LoadTAF, so the saved province is not restored here.
        /// </summary>
        private void ItfTAFFindUc_Load(object sender, EventArgs e)
        {
            if(m_bIsLoadMelbelix)
                return;
            // The progress window is owned by the main form, and DoEvents lets it paint before the
            // blocking load starts.
            ItfProgressBar2 cProgressBar = new ItfProgressBar2("Ricerca Punti Fiduciali", "Ricerca Punti Fiduciali in corso ...");
            cProgressBar.Show(m_cMainFrm);
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            try 
            {             
                // Restores the province saved by LoadTAF or by a province change, and loads its
                // points without an automatic download (LoadTAF(false)).
                string csProvincia = TalteVia.Properties.Settings.Default.g_csProvincia;
                // An empty setting means no province was saved yet, so the combo stays unselected
                // and the filter panel stays disabled from the reset run at construction.
                if (!String.IsNullOrEmpty(csProvincia))
                {
                    // Items are matched by display Name, the same value the settings store.
                    foreach (ItfProvince cItem in m_cmbProvince.Items)
                    {
                        if (cItem.Name == csProvincia)
                        {
                            // Setting SelectedItem fires the province change handler, which clears
                            // the combos and grid and saves the same name again before LoadTAF
                            // refills them.
                            m_cmbProvince.SelectedItem = cItem;
                            // Success enables the search panel; failure keeps the selection but
                            // leaves the panel as it is.
                            if (LoadTAF(false))
                            {
                                m_pnlSearch.Enabled = true;
                            }
                            // This path closes the progress window and restores the cursor itself,
                            // because the return skips the shared cleanup at the end.
                            cProgressBar.Close();
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
            }
            catch { }
            // Reached when no province is saved, when none matches, or after an exception in the
            // restore; exceptions are ignored.
            cProgressBar.Close();
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region FUNZIONI LOCALI
        /// <summary>
        /// Inizializza i controlli della form
        /// </summary>
        private void InitializeControl()
        {
            ItfDbManagement cDbManagement = new ItfDbManagement();
            List<ItfProvince> cResults;
            // If the province list cannot be read, the combo stays empty and every action that
            // needs a province stops at its SelectedIndex == -1 check.
            if (!cDbManagement.GetProvince(out cResults))
                return;
            // The handler is detached while the data source is bound, because binding selects the
            // first item and would otherwise run the reset and save that province as the user's
            // choice.
            m_cmbProvince.SelectedIndexChanged -= new EventHandler(m_cmbProvince_SelectedIndexChanged);
            // ItfProvince items show Name and use Sigla as value; the rest of the class matches
            // settings by Name and queries municipalities by Sigla.
            m_cmbProvince.DataSource = cResults;
            m_cmbProvince.DisplayMember = "Name";
            m_cmbProvince.ValueMember = "Sigla";
            m_cmbProvince.SelectedIndexChanged += new EventHandler(m_cmbProvince_SelectedIndexChanged);
            // Set after the handler is back on, so the reset runs once with no province: the
            // search panel is disabled and nothing is saved, since SelectedItem is null.
            m_cmbProvince.SelectedIndex = -1;
            // Columns are built by InitGriglia. Their order fixes the indices 7 (details) and 8
            // (monograph) used in m_dgTAF_CellClick.
            m_dgTAF.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Inizializza la griglia contenente i risultati della ricerca dei TAF, in base ai parametri settati dall'utente
        /// </summary>
        private void InitGriglia()
        {
            // Called after every DataSource change and again at the end of each fill. Each call
            // clears and rebuilds all nine columns, so widths or order changed by the user do not
            // survive a search.
            DataGridViewTextBoxColumn cColumn = new DataGridViewTextBoxColumn();
            // DataPropertyName binds each text column to the ItfTAF property of that name, here
            // Name, then CsParticella, CsMonPlan, CsMonAlt, DNord, DEst and DQuota.
            cColumn.DataPropertyName = "Name";
            cColumn.Width = 120;
            cColumn.ReadOnly = true;
            cColumn.HeaderText = "Nome PF";
            // Only the name column is marked for programmatic sorting, and no sort is applied
            // here. Row indices therefore stay aligned with m_cTAFSelectedList, which every action
            // that reads the selection relies on.
            cColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            cColumn.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);
            cColumn.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                
            DataGridViewTextBoxColumn cColumn1 = new DataGridViewTextBoxColumn();
            cColumn1.DataPropertyName = "CsParticella";
            cColumn1.Width = 50;
            cColumn1.ReadOnly = true;
            cColumn1.HeaderText = "Mappali";
            cColumn1.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            DataGridViewTextBoxColumn cColumn2 = new DataGridViewTextBoxColumn();
            cColumn2.DataPropertyName = "CsMonPlan";
            cColumn2.Width = 120;
            cColumn2.ReadOnly = true;
            cColumn2.HeaderText = "Rif. Plan.";
            cColumn2.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            DataGridViewTextBoxColumn cColumn3 = new DataGridViewTextBoxColumn();
            cColumn3.DataPropertyName = "CsMonAlt";
            cColumn3.Width = 110;
            cColumn3.ReadOnly = true;
            cColumn3.HeaderText = "Rif. Alt.";
            cColumn3.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            DataGridViewTextBoxColumn cColumn4 = new DataGridViewTextBoxColumn();
            cColumn4.DataPropertyName = "DNord";
            cColumn4.Width = 70;
            cColumn4.ReadOnly = true;
            cColumn4.HeaderText = "Nord";
            cColumn4.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            DataGridViewTextBoxColumn cColumn5 = new DataGridViewTextBoxColumn();
            cColumn5.DataPropertyName = "DEst";
            cColumn5.Width = 70;
            cColumn5.ReadOnly = true;
            cColumn5.HeaderText = "Est";
            cColumn5.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            DataGridViewTextBoxColumn cColumn6 = new DataGridViewTextBoxColumn();
            cColumn6.DataPropertyName = "DQuota";
            cColumn6.Width = 50;
            cColumn6.ReadOnly = true;
            cColumn6.HeaderText = "Quota";
            cColumn6.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            // No DataPropertyName: the image and link columns are unbound, so every row shows the
            // same icon or text, and clicks on them are told apart by column index.
            DataGridViewImageColumn cColumn7 = new DataGridViewImageColumn();
            cColumn7.Width = 55;
            cColumn7.HeaderText = "Dettagli";
            cColumn7.Image = ItfResource.find;
            cColumn7.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            DataGridViewLinkColumn cColumn8 = new DataGridViewLinkColumn();
            cColumn8.Width = 70;
            cColumn8.HeaderText = "Monografia";
            cColumn8.DefaultCellStyle.ForeColor = Color.FromArgb(75, 75, 75);

            // Image column 7 and link column 8 must stay at these positions, because
            // m_dgTAF_CellClick tests ColumnIndex 7 and 8.
            m_dgTAF.Columns.Clear();
            m_dgTAF.Columns.Add(cColumn);
            m_dgTAF.Columns.Add(cColumn1);
            m_dgTAF.Columns.Add(cColumn2);
            m_dgTAF.Columns.Add(cColumn3);
            m_dgTAF.Columns.Add(cColumn4);
            m_dgTAF.Columns.Add(cColumn5);
            m_dgTAF.Columns.Add(cColumn6);
            m_dgTAF.Columns.Add(cColumn7);
            m_dgTAF.Columns.Add(cColumn8);
            // set once the column is in the grid (Mono's link column needs its grid for these)
            cColumn8.UseColumnTextForLinkValue = true;
            // With UseColumnTextForLinkValue set, every link cell shows this Text instead of a
            // cell value.
            cColumn8.Text = "Download";
            cColumn8.LinkColor = Color.FromArgb(102, 129, 231);
        }

        /// <summary>
        /// Popola la griglia di ricerca. La griglia contiene i punti fiduciali cercati.
        /// </summary>
        public void FillGriglia(List<ItfTAF> cTAFList)
        {
            // The caller's list becomes the selection list itself. Grid row i is element i of that
            // list.
            m_cTAFSelectedList = cTAFList;
            // Because AutoGenerateColumns is false, binding alone shows no columns until
            // InitGriglia adds them.
            m_dgTAF.DataSource = m_cTAFSelectedList;
            InitGriglia();
            m_dgTAF.Refresh();
            // For example, 12 points give "12 Punti Fiduciali trovati" in green, and an empty list
            // gives "0 Punti Fiduciali trovati" in red.
            m_lblResult.Text = m_cTAFSelectedList.Count.ToString() + " Punti Fiduciali trovati";
            if (m_cTAFSelectedList.Count == 0)
            {
                m_lblResult.ForeColor = Color.Red;
            }
            else
            {
                m_lblResult.ForeColor = Color.Green;
            }
            // An empty result hides the grid and shows the placeholder panel in the same area.
            if (m_cTAFSelectedList.Count == 0)
            {
                m_dgTAF.Visible = false;
                m_cPanelSearch.Visible = true;
            }
            else
            {
                m_dgTAF.Visible = true;
                m_cPanelSearch.Visible = false;
            }
            InitGriglia();
        }

        /// <summary>
        /// Popola la griglia di ricerca. La griglia contiene i punti fiduciali cercati.
        /// </summary>
        private void FillGriglia()
        {
            // An empty code means no municipality filter. "Tutti" is the sheet value that means
            // all sheets.
            string csComune = "";
            // SelectedValue is the municipality Code, set as ValueMember when LoadTAF binds the
            // combo.
            if (m_cmbComuni.SelectedIndex != -1)
            {
                csComune = (m_cmbComuni.SelectedValue).ToString();
            }
            string csFoglio = "Tutti";
            if (m_cmbFogli.SelectedIndex != -1)
            {
                // The sheet combo is bound to the plain list of strings from GetFogli, so
                // SelectedValue is the sheet text itself.
                csFoglio = m_cmbFogli.SelectedValue.ToString();
            }
            string csPFName = m_txtPFName.Text;
            // The name box allows at most two characters. A single character is left-padded with
            // "0" to match two-digit point names, e.g. "5" becomes "05".
            if (csPFName.Length == 1)
            {
                csPFName = "0" + csPFName;
            }
            
            ItfTAFManagement cMng = new ItfTAFManagement();
            // Filters the full province list m_cTAFList. The result replaces the selection list
            // that the grid is bound to.
            m_cTAFSelectedList = cMng.FindTAF(csComune, csFoglio, csPFName, m_cTAFList);
            m_dgTAF.DataSource = m_cTAFSelectedList;
            InitGriglia();
            m_dgTAF.Refresh();
            m_lblResult.Text = m_cTAFSelectedList.Count.ToString() + " Punti Fiduciali trovati";
            if (m_cTAFSelectedList.Count == 0)
            {
                m_lblResult.ForeColor = Color.Red;
            }
            else
            {
                m_lblResult.ForeColor = Color.Green;
            }
            if (m_cTAFSelectedList.Count == 0)
            {
                m_dgTAF.Visible = false;
                m_cPanelSearch.Visible = true;
            }
            else
            {
                m_dgTAF.Visible = true;
                m_cPanelSearch.Visible = false;
            }
            InitGriglia();
        }

        /// <summary>
        /// In base alla provincia, ricerca i TAF o richiede il download del TAF per quella provincia
        /// Restituisce TRUE se ha caricato il TAF correttamente, FALSE altrimenti
        /// </summary>
        public bool LoadTAF(bool bDownloadAut)
        {
            //ricarico i TAF
            if (m_cmbProvince.SelectedIndex == -1)
                return false;
            // SelectedIndex is not -1 here, so SelectedItem is the bound ItfProvince.
            ItfProvince cItemProv = m_cmbProvince.SelectedItem as ItfProvince;
            string csProvincia = cItemProv.Sigla;
            string csProvinciaDesc = cItemProv.Name;
            // Apostrophes are removed from the name used to locate the province file. The settings
            // still keep the name with apostrophes.
            csProvinciaDesc = csProvinciaDesc.Replace("'", "");
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            // A failed GetComuni returns false before the municipality combo or m_cTAFList is
            // touched.
            ItfDbManagement cDbManagement = new ItfDbManagement();
            List<ItfComuni> cResults;
            if (!cDbManagement.GetComuni(csProvincia, out cResults))
            {
                this.Cursor = Cursors.Default;
                return false;
            }
            // Detached while rebinding so that refilling the municipalities does not run the grid
            // refresh and the setting save for an item the user never chose.
            m_cmbComuni.SelectedIndexChanged -= new EventHandler(m_cmbComuni_SelectedIndexChanged);
            // Sorted by Description so the combo lists municipalities alphabetically; its Code is
            // what the searches filter on.
            List<ItfComuni> cResultsOrd = cResults.OrderBy(c => c.Description).ToList();
            m_cmbComuni.DataSource = cResultsOrd;
            m_cmbComuni.DisplayMember = "Description";
            m_cmbComuni.ValueMember = "Code";
            m_cmbComuni.SelectedIndex = -1;
            m_cmbComuni.SelectedIndexChanged += new EventHandler(m_cmbComuni_SelectedIndexChanged);

            // Sheets belong to the previous municipality, so they are cleared until a new
            // municipality is chosen.
            m_cmbFogli.DataSource = null;
            m_cmbFogli.SelectedIndex = -1;
            string csPFName = m_txtPFName.Text;
            if (csPFName.Length == 1)
            {
                csPFName = "0" + csPFName;
            }
            // The manager's LoadTAF receives the province name with only apostrophes removed and
            // fills m_cTAFList through its out parameter.
            ItfTAFManagement cMng = new ItfTAFManagement();
            bool bFilePresent;
            // bDownloadAut lets the manager download the file when it is missing. bFilePresent
            // reports whether a local file existed.
            bool bResult = cMng.LoadTAF(csProvinciaDesc, bDownloadAut, out m_cTAFList, out bFilePresent);
            // Runs even when loading failed, so the grid shows the result of whatever is now in
            // m_cTAFList.
            FillGriglia();
            // This save also covers a pick from the drop-down, because the m_bDropDown flag makes
            // the change event that follows skip its own save.
            if (bResult)
            {
                //salvo la provincia per la prossima volta
                TalteVia.Properties.Settings.Default.g_csProvincia = cItemProv.Name;
                TalteVia.Properties.Settings.Default.Save();
            }
            else if(!bFilePresent && m_bComboEnter)
            {
                // Reached only for a failed Enter-key load with no local file. The next Enter
                // KeyUp in the province combo then only re-arms m_bLoadTAF instead of loading
                // again.
                m_bLoadTAF = false;
            }
            this.Cursor = Cursors.Default;
            return bResult;
        }

        /// <summary>
        /// Starts true. LoadTAF clears it in the case above, and the next Enter press sets it back
        /// and returns without loading.
        /// </summary>
        bool m_bLoadTAF = true;
        /// <summary>
        /// Carico i punti fiduciali per la provincia, il comune e il foglio specificati. Il metodo è chiamato
        /// anche da procedure esterne.
        /// </summary>
        public void LoadTAF(List<ItfTAF> cTAFList, List<ItfTAF> cSelectedFid, List<string> cCodeComuni, List<string> cProvince)
        {
            //seleziono la provincia nella combobox
            for (int i = 0; i < cProvince.Count; i++)
            {
                // bSel records whether this entry matched a combo item, so the outer loop can
                // stop.
                bool bSel = false;
                // The incoming name is only upper-cased, so it has to arrive already without
                // spaces and apostrophes to match.
                string csProv = cProvince[i].ToUpper();
                for (int j = 0; j < m_cmbProvince.Items.Count; j++)
                {
                    // The combo name is upper-cased and stripped of apostrophes and spaces. For
                    // example, "Monte Alto" becomes "MONTEALTO", which an incoming "montealto"
                    // matches but "monte alto" does not.
                    string csProvincia = (m_cmbProvince.Items[j] as ItfProvince).Name.ToUpper();
                    csProvincia = csProvincia.Replace("'", "");
                    csProvincia = csProvincia.Replace(" ", "");                  
                    if (csProv == csProvincia)
                    {
                        // Setting SelectedIndex runs the province reset, which clears the lists
                        // and disables the panel. The panel is enabled again below.
                        m_cmbProvince.SelectedIndex = j;
                        bSel = true;
                        // The municipalities are read by the matched item's Sigla, as in
                        // LoadTAF(bool).
                        ItfDbManagement cDbManagement = new ItfDbManagement();
                        List<ItfComuni> cResults;
                        // The incoming province name, not its sigla, is passed to GetComuni here.
                        if (!cDbManagement.GetComuni((m_cmbProvince.Items[j] as ItfProvince).Sigla, out cResults))
                        {
                            // A failed read returns before the caller's lists are stored, leaving
                            // the empty selection and disabled panel set by the province reset.
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        // This is the same rebinding as in LoadTAF(bool), with the handler
                        // detached so that no search runs.
                        m_cmbComuni.SelectedIndexChanged -= new EventHandler(m_cmbComuni_SelectedIndexChanged);
                        List<ItfComuni> cResultsOrd = cResults.OrderBy(c => c.Description).ToList();
                        m_cmbComuni.DataSource = cResultsOrd;
                        m_cmbComuni.DisplayMember = "Description";
                        m_cmbComuni.ValueMember = "Code";
                        m_cmbComuni.SelectedIndex = -1;
                        m_cmbComuni.SelectedIndexChanged += new EventHandler(m_cmbComuni_SelectedIndexChanged);
                        break;
                    }
                }
                // Only the first entry of cProvince that matches a combo item is selected; later
                // entries are not looked at.
                if (bSel)
                    break;
            }
            // Takes the caller's lists as they are, without reading any province file. The grid is
            // filled only for an IsLoadMelbelix request.
            m_pnlSearch.Enabled = true;
            // Assigned after the province selection because the change handler replaces
            // m_cTAFSelectedList with an empty list; assigning earlier would lose the caller's
            // selection.
            m_cTAFList = cTAFList;
            m_cTAFSelectedList = cSelectedFid;
            // Without the flag the lists are stored, but the grid keeps its current binding.
            if (m_bIsLoadMelbelix)
            {
                FillGriglia(cSelectedFid);
            }
        }
        #endregion

        #region EVENTI
        /// <summary>
        /// Comune cambiato: aggiorna la griglia e l'elenco dei fogli
        /// </summary>
        private void m_cmbComuni_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Detached while the sheets are cleared and rebound so that neither runs a second grid
            // refresh.
            m_cmbFogli.SelectedIndexChanged -= new EventHandler(m_cmbFogli_SelectedIndexChanged);
            // Refreshes the grid first, because the sheet list is built from the selection this
            // produces; the previous municipality's sheet is cleared so it does not filter it.
            m_cmbFogli.DataSource = null;
            // FillGriglia rereads the combos. With the sheet source cleared, the sheet
            // SelectedIndex is -1 and the search uses "Tutti".
            FillGriglia();
            // Clears the accumulated sheet list used by the Ricerca button, since those sheets
            // belonged to the previous municipality.
            m_lblFogli.Text = "";
            ItfTAFManagement cMng = new ItfTAFManagement();
            // Sheets come from the points just filtered for the municipality. The boolean argument
            // is passed through to GetFogli unchanged.
            List<string> cFogli = cMng.GetFogli(m_cTAFSelectedList, true);
            InitGriglia();
            // Any selection made by this binding starts no search, because the handler is attached
            // again only on the next line.
            m_cmbFogli.DataSource = cFogli;
            m_cmbFogli.SelectedIndexChanged += new EventHandler(m_cmbFogli_SelectedIndexChanged);
            // When the municipality is cleared, only the grid and sheets refresh, and the code
            // label keeps its last text.
            if (m_cmbComuni.SelectedIndex != -1)
            {
                string csComune = m_cmbComuni.SelectedValue.ToString();
                m_lblCodeComune.Text = "Codice Comune: " + csComune;
                // The municipality code is saved only when one is selected. Clearing the
                // municipality keeps the previous saved value.
                TalteVia.Properties.Settings.Default.g_csComune = csComune;
                TalteVia.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Foglio cambiato
        /// </summary>
        private void m_cmbFogli_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each sheet change runs the filter again with the current municipality, sheet and
            // name.
            FillGriglia();
        }

        /// <summary>
        /// Fa il download automatico dal sito dell'Agenzia del Territorio
        /// </summary>
        private void m_linkUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {            
            if (m_cmbProvince.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna Provincia selezionata");
                return;
            }
            // A null here ends the handler without a message.
            ItfProvince cItemProv = m_cmbProvince.SelectedItem as ItfProvince;
            if (cItemProv == null)
            {
                return;
            }
            string csProvincia = cItemProv.Sigla;
            string csProvinciaDesc = cItemProv.Name;
            // Apostrophes and spaces are removed, so the file sits at TAFFolder\Name\Name.taf; for
            // example, a province named "La Spezia" maps to "LaSpezia\LaSpezia.taf".
            csProvinciaDesc = csProvinciaDesc.Replace("'", "");
            csProvinciaDesc = csProvinciaDesc.Replace(" ", "");
            // same case as ItfTAFManagement gives the folder and file (file names are case-sensitive off Windows)
            csProvinciaDesc = csProvinciaDesc.Substring(0, 1).ToUpper() + csProvinciaDesc.Substring(1).ToLower();
            // For the name "Monte Alto", the steps above give "MonteAlto" and then "Montealto", so
            // the path ends in Montealto\Montealto.taf.
            string csTafPath = ItfCommon.TAFFolder + "\\" + csProvinciaDesc + "\\" + csProvinciaDesc + ".taf";
            // An existing file asks for confirmation; No keeps the local file and skips the
            // download.
            if (File.Exists(csTafPath))
            {
                if (MessageBox.Show("Attenzione file " + csProvinciaDesc + ".taf già presente. Eseguire comunque il download automatico dal sito dell'Agenzia del Territorio?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }
            this.Cursor = Cursors.WaitCursor;
            ItfTAFManagement cTAFMng = new ItfTAFManagement();
            // UpdateTAF gets the normalised name and the local path; when it returns false, the
            // handler returns without a message or reload.
            bool bResult = cTAFMng.UpdateTAF(csProvinciaDesc, csTafPath);
            this.Cursor = Cursors.Default;
            if (!bResult)
                return;
            // The reload uses the current province selection, which is the one just updated.
            MessageBox.Show("Aggiornamento eseguito con successo!");
            // Reloads the now-updated file without a further automatic download.
            LoadTAF(false);
        }

        /// <summary>
        /// Fa l'import da disco rigido del file TAF
        /// </summary>
        private void m_linkInport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cmbProvince.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna Provincia selezionata");
                return;
            }
            ItfProvince cItemProv = m_cmbProvince.SelectedItem as ItfProvince;
            if (cItemProv == null)
            {
                return;
            }
            string csProvincia = cItemProv.Sigla;
            string csProvinciaDesc = cItemProv.Name;
            csProvinciaDesc = csProvinciaDesc.Replace("'", "");
            csProvinciaDesc = csProvinciaDesc.Replace(" ", "");
            // same case as ItfTAFManagement gives the folder and file (file names are case-sensitive off Windows)
            csProvinciaDesc = csProvinciaDesc.Substring(0, 1).ToUpper() + csProvinciaDesc.Substring(1).ToLower();
            string csTafPath = ItfCommon.TAFFolder + "\\" + csProvinciaDesc + "\\" + csProvinciaDesc + ".taf";
            // The confirmation comes before the file dialog, so declining leaves the local file
            // untouched.
            if (File.Exists(csTafPath))
            {
                if (MessageBox.Show("Attenzione file " + csProvinciaDesc + ".taf già presente. Eseguire comunque l'importazione?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }             
            if (m_opFileDlg.ShowDialog() == DialogResult.Cancel)
                return;
            string csFilePathTaf = m_opFileDlg.FileName;    
            this.Cursor = Cursors.WaitCursor;
            //Cancello il TAF
            string csProvDir = ItfCommon.TAFFolder + "\\" + csProvinciaDesc;
            // The province folder may not exist yet on first import.
            if (!Directory.Exists(csProvDir))
                Directory.CreateDirectory(csProvDir);
            // File.Copy without overwrite throws when the target exists, so the old file is
            // deleted first.
            if (File.Exists(csTafPath))
                File.Delete(csTafPath);
            // The chosen file is copied under the normalised name whatever its own name was, so it
            // lands at the same path the update link checks.
            File.Copy(csFilePathTaf, csTafPath);
            this.Cursor = Cursors.Default;
            MessageBox.Show("Aggiornamento eseguito con successo!");
            // Reloads without automatic download, reading the file just copied.
            LoadTAF(false);
        }

        /// <summary>
        /// Fa il download di un file TAF, e permette di decidere dove salvarlo
        /// </summary>
        private void m_linkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {            
            if (m_cmbProvince.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna Provincia selezionata");
                return;
            }
            // Any exception from the dialog or from DownloadTAF is shown as its message.
            try
            {
                ItfProvince cItemProv = m_cmbProvince.SelectedItem as ItfProvince;
                if (cItemProv == null)
                {
                    return;
                }
                string csProvincia = cItemProv.Sigla;
                string csProvinciaDesc = cItemProv.Name;
                // Here the suggested file name keeps the province name unchanged, including any
                // apostrophes and spaces.
                m_SaveFileDlg.FileName = csProvinciaDesc + ".taf";
                // Unlike update and import, the target here is wherever the user saves it, and no
                // reload follows.
                if (m_SaveFileDlg.ShowDialog() == DialogResult.Cancel)
                    return;
                this.Cursor = Cursors.WaitCursor;
                ItfTAFManagement cTAFMng = new ItfTAFManagement();
                if (cTAFMng.DownloadTAF(csProvinciaDesc, m_SaveFileDlg.FileName))
                {
                    MessageBox.Show("Download eseguito con successo!");
                }
                this.Cursor = Cursors.Default;                
            }
            catch(Exception csEx)
            {
                MessageBox.Show(csEx.Message);
            }
        }

        /// <summary>
        /// Richiama il modulo web per la visualizzazione dei punti fiduciali su Google
        /// </summary>
        private void m_linkTalteVia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // csPfCor collects the names that have coordinates, and csPfNotCor those that do not.
            string csPfCor = "";
            string csPfNotCor = "";
            double dX, dY;
            List<DataGridViewRow> cList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in m_dgTAF.SelectedRows)
            {
                cList.Add(row);
            }
            // SelectedRows comes in selection order. Sorting by row index keeps the map list in
            // grid order.
            cList.Sort((cSect1, cSect2) => cSect1.Index.CompareTo(cSect2.Index));
            if (cList.Count == 0)
            {
                MessageBox.Show("Attenzione nessun PF selezionato!");
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            ItfTAFManagement cTAFMng = new ItfTAFManagement();
            for (int i = 0; i < cList.Count; i++)
            {
                // At most 100 points are sent to the map.
                if (i == 100)//al massimo 100 punti
                    break;
                DataGridViewRow row = cList[i];
                // Rows beyond the end of m_cTAFSelectedList are skipped rather than read.
                if (m_cTAFSelectedList.Count > row.Index)
                {
                    ItfTAF cTAF = m_cTAFSelectedList[row.Index];
                    // GetLatLongByName fills dX and dY by point name; only whether both are zero
                    // is tested here.
                    cTAFMng.GetLatLongByName(cTAF.Name, out dX, out dY);
                    // Coordinates of (0, 0) mean the archive has no WGS84 position. Those names
                    // are collected to be reported instead of shown.
                    if (dY == 0 && dX == 0)
                    {
                        // Each missing name is prefixed by a space, so two misses give for example
                        // " 01 02", which is appended straight after the colon in the warning.
                        csPfNotCor += " " + cTAF.Name;
                    }
                    else
                    {
                        // Names are joined with "|" and no leading separator: "01", then "01|02".
                        if (String.IsNullOrEmpty(csPfCor))
                        {
                            csPfCor += cTAF.Name;
                        }    
                        else
                            csPfCor = csPfCor + "|" + cTAF.Name;
                    }
                }
            }
            this.Cursor = Cursors.Arrow;
            if (String.IsNullOrEmpty(csPfCor))
            {
                MessageBox.Show("Attenzione coordinate WGS84 non presenti nell'archivio per i PF selezionati!", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (!String.IsNullOrEmpty(csPfCor) && !String.IsNullOrEmpty(csPfNotCor))
            {
                // Partial results still open the map after a warning lists the points that were
                // left out.
                MessageBox.Show("Attenzione coordinate WGS84 non presenti nell'archivio per i seguenti PF:" + csPfNotCor, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            string csGeoMedPath = "";
            // EscapeDataString percent-encodes the joined names, so "01|02" becomes "01%7C02",
            // before they are appended to the MappaPFUrl setting.
            csGeoMedPath = Properties.Settings.Default.MappaPFUrl + Uri.EscapeDataString(csPfCor);
            // The address is opened in the browser ("explorer" on Windows, xdg-open elsewhere).
            ItfUtil.OpenUrl(csGeoMedPath);
        }

        /// <summary>
        /// Visualizzazione PF misurati sulla carta raster
        /// </summary>
        private void m_linkViewMis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cTAFSelectedList == null)
                return;
            if (m_dgTAF.SelectedRows.Count == 0)
            {
                MessageBox.Show("Attenzione nessun PF selezionato!");
                return;
            }
            // Collects the selected points, in the order the reverse walk below visits them, for
            // the main form.
            List<ItfTAF> cTAFList = new List<ItfTAF>();
            DataGridViewSelectedRowCollection cList = m_dgTAF.SelectedRows;
            this.Cursor = Cursors.WaitCursor;
            // Walks the selection backwards. Rows whose index falls outside the selection list are
            // skipped.
            for (int i = cList.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = cList[i];
                if (m_cTAFSelectedList.Count > row.Index)
                {
                    ItfTAF cTAF = m_cTAFSelectedList[row.Index];
                    cTAFList.Add(cTAF);
                }
            }
            if (cTAFList.Count == 0)
                return;
            ItfProvince cItemProv = m_cmbProvince.SelectedItem as ItfProvince;
            if (cItemProv == null)
            {
                return;
            }
            string csProvincia = cItemProv.Sigla;
            string csProvinciaDesc = cItemProv.Name;
            // The province sigla and name are both handed on with the chosen points.
            m_cMainFrm.ViewMisurate(csProvincia, csProvinciaDesc, cTAFList);
            // The cursor goes back to the arrow only after the main form has returned.
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Visualizzazione Schede Monografiche e schemi grafici di un PF selezionato
        /// </summary>
        private void m_linkDraw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Anteprima di stampa in RTF dei PF selezionati
        /// </summary>
        private void m_LinkPrint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Returns without a message when there is no selection list, but warns when no row is
            // selected.
            if (m_cTAFSelectedList == null)
                return;
            if (m_dgTAF.SelectedRows.Count == 0)
            {
                MessageBox.Show("Attenzione nessun PF selezionato!");
                return;
            }


            // The seven columns follow the grid's text columns in the same order.
            DataSet cDataSet = new DataSet();
            // The table name and column order form the layout the RTF template reads from
            // Tables.xml.
            DataTable cDt = new DataTable("@Table1$");
            cDt.Columns.Add("NomePF");
            cDt.Columns.Add("Mappali");
            cDt.Columns.Add("Rif.Plan");
            cDt.Columns.Add("Rif.Alt");
            cDt.Columns.Add("Nord");
            cDt.Columns.Add("Est");
            cDt.Columns.Add("Quota");
            cDataSet.Tables.Add(cDt);
            List<DataGridViewRow> cList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in m_dgTAF.SelectedRows)
            {
                cList.Add(row);
            }
            // Rows are written in grid order, not selection order.
            cList.Sort((cSect1, cSect2) => cSect1.Index.CompareTo(cSect2.Index));
            
            this.Cursor = Cursors.WaitCursor;
            // Every selected row is printed; unlike the map and favourites actions, there is no
            // 100-point cap.
            for (int i = 0; i < cList.Count; i++)
            {
                DataGridViewRow row = cList[i];
                if (m_cTAFSelectedList.Count > row.Index)
                {
                    ItfTAF cTAF = m_cTAFSelectedList[row.Index];
                    DataRow cRow = cDt.NewRow();
                    // Text fields are copied as they are; only the three coordinates are rounded.
                    cRow[0] = cTAF.Name;
                    cRow[1] = cTAF.CsParticella;
                    cRow[2] = cTAF.CsMonPlan;
                    cRow[3] = cTAF.CsMonAlt;
                    // Coordinates are rounded to two decimals, e.g. 1234.5678 becomes "1234.57",
                    // formatted with the current culture.
                    cRow[4] = Math.Round(cTAF.DNord, 2).ToString();
                    cRow[5] = Math.Round(cTAF.DEst, 2).ToString();
                    cRow[6] = Math.Round(cTAF.DQuota,2).ToString();
                    cDt.Rows.Add(cRow);
                }
            }
            // DoEvents lets the restored cursor show before the file work starts.
            this.Cursor = Cursors.Default;
            Application.DoEvents();
            try
            {
                // The template path is built from the folder of the running assembly.
                string csWordTemplate = ItfCommon.ExecutingAssemblyFolderPath + "\\ElencoPFTemplate.rtf";
                // The working folder under LocalFolderPathAG is created on first print.
                if (!Directory.Exists(ItfCommon.LocalFolderPathAG + "\\ANTextControl"))
                    Directory.CreateDirectory(ItfCommon.LocalFolderPathAG + "\\ANTextControl");
                // The data is written to a fixed file that is overwritten on each print, and the
                // editor then opens the template.
                cDataSet.WriteXml(ItfCommon.LocalFolderPathAG + "\\ANTextControl\\Tables.xml");
                // ANTextWordPath is the configured editor executable, used as it is when that file
                // exists.
                string csWordTemplatePath = ItfCommon.ANTextWordPath;
                // If the configured editor path is missing, the editor's path is read from its App
                // Paths registry entry, whose default value is the executable path.
                if (!File.Exists(ItfCommon.ANTextWordPath))
                {
                    Microsoft.Win32.RegistryKey cRegKey = null;
                    cRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\ANTextControl.exe");
                    // With no registry entry, the user may start the setup download in the
                    // browser; either answer ends the print here without opening the editor.
                    if (cRegKey == null)
                    {
                        if (MessageBox.Show("Attenzione programma ANWord non installato. Eseguire il download automatico dal sito www.softwarehouse.example?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                        Process.Start("https://www.softwarehouse.example/Download/ANWord_setup.exe");
                        return;
                    }
                    else
                    {
                        csWordTemplatePath = (string)cRegKey.GetValue("");
                    }
                }

                // UseShellExecute false starts the executable directly, with the template path as
                // its only argument, quoted so a folder with spaces stays one argument.
                ProcessStartInfo cProcInfo = new ProcessStartInfo();
                cProcInfo.CreateNoWindow = false;
                cProcInfo.UseShellExecute = false;
                cProcInfo.FileName = csWordTemplatePath;
                cProcInfo.WindowStyle = ProcessWindowStyle.Hidden;
                cProcInfo.Arguments = "\""+csWordTemplate+"\"";
                // The using block only releases the process handle; it does not wait for the
                // editor to exit.
                using (Process cProcess = Process.Start(cProcInfo))
                {

                }
            }
            catch (Exception cEx)
            {
                // Errors from writing the XML, reading the registry or starting the process are
                // shown as their message.
                MessageBox.Show(cEx.Message);
                return;
            }
        }

        /// <summary>
        /// Ricerca PF in base a provincia, comune e foglio selezionato
        /// </summary>
        private void m_btnFind_Click(object sender, EventArgs e)
        {
            // An explicit search allows the automatic download when the province file is missing.
            if (LoadTAF(true))
            {
                // The filter panel is enabled only after a successful load; otherwise it stays as
                // the province reset left it.
                m_pnlSearch.Enabled = true;
            }
        }

        /// <summary>
        /// Controllo su tasto invio premuto per la combobox della provincia
        /// </summary>
        private void m_cmbProvince_KeyUp(object sender, KeyEventArgs e)
        {
            // Key code 13 is Enter.
            if (e.KeyValue == 13)
            {
                // A false flag means the previous Enter load found no file, so this press only
                // restores the flag.
                if (!m_bLoadTAF)
                {
                    m_bLoadTAF = true;
                    return;
                }
                // Marks this load as started from the Enter key, so that LoadTAF can arm the skip
                // flag when no file is present.
                m_bComboEnter = true;
                if (LoadTAF(true))
                {
                    m_pnlSearch.Enabled = true;
                }
                // Cleared right after, so loads from the button or the drop-down never clear
                // m_bLoadTAF.
                m_bComboEnter = false;
            }
        }

        /// <summary>
        /// Evento scatenato nel momento in cui finisce la dropdown della combo provincia
        /// </summary>
        private void m_cmbProvince_DropDownClosed(object sender, EventArgs e)
        {
            // Runs on every drop-down close, even when the same province is chosen again.
            if (LoadTAF(true))
            {
                m_pnlSearch.Enabled = true;
            }
            // Set after loading, so that the SelectedIndexChanged that follows the close skips its
            // reset and does not clear the grid just filled.
            m_bDropDown = true;
        }

        /// <summary>
        /// Provincia cambiata
        /// </summary>
        private void m_cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is consumed by a single change event and then cleared.
            if (m_bDropDown)
            {
                m_bDropDown = false;
                return;
            }
            //reset
            m_cmbComuni.DataSource = null;
            // Both dependent combos are unbound because their items belong to the previous
            // province.
            m_cmbFogli.DataSource = null;
            // A new province starts with an empty selection. The full list m_cTAFList is replaced
            // only when LoadTAF runs.
            m_cTAFSelectedList = new List<ItfTAF>();
            // Binding the new empty list empties the grid at once, and its columns stay as
            // InitGriglia last built them.
            m_dgTAF.DataSource = m_cTAFSelectedList;
            m_lblCodeComune.Text = "Codice Comune:";
            // The filter panel stays disabled until a load succeeds.
            m_pnlSearch.Enabled = false;
            ItfProvince cItemProv = m_cmbProvince.SelectedItem as ItfProvince;
            if (cItemProv != null)
            {
                // The name is saved on every change, even before the province file is loaded; the
                // null item left by SelectedIndex = -1 saves nothing.
                TalteVia.Properties.Settings.Default.g_csProvincia = cItemProv.Name;
                TalteVia.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Nome PF fiduciale cambiato, effettuo la ricerca on-line senza attendere il pulsante Leggi PF
        /// </summary>
        private void m_txtPFName_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke filters again, with the single-character padding applied.
            FillGriglia();
        }
        #endregion

        #region EVENTI MENU' CONTESTUALE
        /// <summary>
        /// Accoda punti al preferiti
        /// </summary>
        private void accodaPuntiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows are gathered and sorted by index as in the map action, so favourites follow
            // grid order.
            List<DataGridViewRow> cList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in m_dgTAF.SelectedRows)
            {
                cList.Add(row);
            }
            cList.Sort((cSect1, cSect2) => cSect1.Index.CompareTo(cSect2.Index));
            if (cList.Count == 0)
            {
                MessageBox.Show("Attenzione nessun PF selezionato!");
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            double dY, dX;
            ItfTAFManagement cTAFMng = new ItfTAFManagement();
            
            List<CPointsNote> cListPuntiNoti = new List<CPointsNote>();
            for (int i = 0; i <  cList.Count; i++)
            {
                // At most 100 points are added to the favourites in one action.
                if (i == 100)//al massimo 100 punti
                    break;
                DataGridViewRow row = cList[i];
                if (m_cTAFSelectedList.Count > row.Index)
                {
                    ItfTAF cTAF = m_cTAFSelectedList[row.Index];
                    // Coordinates are looked up by point name and stored on the point object
                    // itself before it is wrapped.
                    cTAFMng.GetLatLongByName(cTAF.Name, out dY, out dX);
                    // The first out value of GetLatLongByName is stored as DLatitudine and the
                    // second as DLongitudine, on the ItfTAF held by the selection list.
                    cTAF.DLatitudine = dY;
                    cTAF.DLongitudine = dX;
                    cListPuntiNoti.Add(new CPointsNote(cTAF));
                }
            }

            this.Cursor = Cursors.Default;
            // The main form receives all wrapped points as one list.
            m_cMainFrm.ViewPuntiNoti(cListPuntiNoti);
        }

        /// <summary>
        /// Anteprima di stampa
        /// </summary>       
        private void anteprimaDiStampaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handlers called by these menu items do not read sender or the event arguments,
            // so passing null is enough.
            m_LinkPrint_LinkClicked(null, null);
        }

        /// <summary>
        /// Misurati
        /// </summary>
        private void visualizzaMisurateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_linkViewMis_LinkClicked(null, null);
        }

        /// <summary>
        /// Google Maps
        /// </summary>
        private void visualizzaInGoogleMapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_linkTalteVia_LinkClicked(null, null);
        }

        /// <summary>
        /// Esporta dxf
        /// </summary>
        private void esportaDxfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_LinkDxf_LinkClicked(null, null);
        }
        #endregion

        /// <summary>
        /// Metodo di ignizione del metodo precedente
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link in the action bar and the context menu item share the favourites code.
            accodaPuntiToolStripMenuItem_Click(null, null);
        }
        
        /// <summary>
        /// Visualizzazione dettaglio di un TAF
        /// </summary>
        private void m_dgTAF_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row.
            int iRow = e.RowIndex;
            if (iRow == -1)
                return;
            if (m_cTAFSelectedList == null)
                return;
            // Ignores a click on a row that the current list does not have.
            if (m_cTAFSelectedList.Count <= iRow)
                return;
            ItfTAF cTAF = m_cTAFSelectedList[iRow];

            // Column 7 is the details image column added by InitGriglia.
            if (e.ColumnIndex == 7)
            {
                this.Cursor = Cursors.WaitCursor;
                // The details view receives the point object from the selection list.
                m_cMainFrm.ViewDetailsPF(cTAF);
                this.Cursor = Cursors.Default;
                return;
            }

            // Column 8 is the monograph link column.
            if (e.ColumnIndex == 8)
            {
                ItfTAFManagement cTafMng = new ItfTAFManagement();
                this.Cursor = Cursors.WaitCursor;
                string csUrl;
                // GetMonografiaUrl reports availability through its return value, and csUrl is
                // used only when it returns true.
                bool bResult = cTafMng.GetMonografiaUrl(cTAF, out csUrl);
                this.Cursor = Cursors.Default;
                if (!bResult)
                {
                    MessageBox.Show("La Monografia del " + cTAF.Name + " non è disponibile.");
                    return;
                }
                string csFilePath = "";
                csFilePath = csUrl;
                //chiamata esplicita a browser
                // Double quotes inside the address are encoded as %22 so they cannot end the
                // quoted argument early; a null address becomes "".
                ItfUtil.OpenUrl((csFilePath ?? "").Replace("\"", "%22"));
            }
        }

        /// <summary>
        /// Writes the selected points to a DXF file chosen by the user. Each point becomes a red
        /// point entity on layer PUNTI at (Est, Nord, Quota), with its name and planimetric
        /// reference as text on layers NOME and DESCRIZIONE.
        /// </summary>
        private void m_LinkDxf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cTAFSelectedList == null)
                return;
            if (m_dgTAF.SelectedRows.Count == 0)
            {
                MessageBox.Show("Attenzione nessun PF selezionato!");
                return;
            }
            // The suggested file name is fixed, and the dialog filter offers only .Dxf files.
            m_SaveFileDxfDlg.FileName = "elenco_fiduciali.dxf";
            if (m_SaveFileDxfDlg.ShowDialog() == DialogResult.Cancel)
                return;
            string csFileName = m_SaveFileDxfDlg.FileName;

            List<DataGridViewRow> cList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in m_dgTAF.SelectedRows)
            {
                cList.Add(row);
            }
            cList.Sort((cSect1, cSect2) => cSect1.Index.CompareTo(cSect2.Index));

            this.Cursor = Cursors.WaitCursor;
            // No 100-point cap applies: every selected row that maps into the list is exported, in
            // grid order.
            DxfDocument cDocDxf = new DxfDocument();
            for (int i = 0; i < cList.Count; i++)
            {                
                DataGridViewRow row = cList[i];
                if (m_cTAFSelectedList.Count > row.Index)
                {
                    ItfTAF cTAF = m_cTAFSelectedList[row.Index];
                    //PUNTO
                    netDxf.Vector3f cV = new netDxf.Vector3f((float)cTAF.DEst, (float)cTAF.DNord, (float)cTAF.DQuota);
                    netDxf.Entities.Point cPoint = new netDxf.Entities.Point(cV);
                    cPoint.Layer = new netDxf.Tables.Layer("PUNTI");
                    cPoint.Color = new netDxf.AciColor(System.Drawing.Color.Red);
                    cDocDxf.AddEntity(cPoint);

                    //NOME
                    cV = new netDxf.Vector3f((float)(cTAF.DEst + 0.3), (float)(cTAF.DNord + 1), 0);
                    // Text height 2, placed 0.3 east and 1 north of the point. A point at Est
                    // 1000, Nord 2000 gets its name at (1000.3, 2001) on plane Z 0.
                    Text cText = new Text(cTAF.Name, cV, 2);
                    cText.Layer = new netDxf.Tables.Layer("NOME");
                    cText.Color = new netDxf.AciColor(System.Drawing.Color.Red);
                    cDocDxf.AddEntity(cText);

                    //DESCRIZIONE
                    cV = new netDxf.Vector3f((float)(cTAF.DEst + 0.3), (float)(cTAF.DNord - 2), 0);
                    // The description goes 2 below the point, at (1000.3, 1998) for the same
                    // example, and no colour is set for it.
                    cText = new Text(cTAF.CsMonPlan, cV, 2);
                    cText.Layer = new netDxf.Tables.Layer("DESCRIZIONE");
                    cDocDxf.AddEntity(cText);

                }
            }
            try
            {
                // Saved as DXF for AutoCAD 2000. Any write error is reported only as a generic
                // message.
                cDocDxf.Save(csFileName, netDxf.Header.DxfVersion.AutoCad2000);
            }
            catch
            {
                MessageBox.Show("Errore nella creazione del file Dxf!", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The cursor goes back to the arrow whether the save succeeded or not.
            this.Cursor = Cursors.Arrow;
        }

        private void m_btnCodeComune_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // ItfComuniDlg exposes the chosen municipality in ComuneSel once it closes with
            // anything other than Cancel.
            ItfComuniDlg cComuniDlg = new ItfComuniDlg();
            if (cComuniDlg.ShowDialog(this) == DialogResult.Cancel)
            {
                this.Cursor = Cursors.Arrow;
                return;
            }
            this.Cursor = Cursors.Arrow;
            // Selecting the matching code runs the municipality change handler, which refreshes
            // the grid and the sheets.
            foreach (ItfComuni cItem in m_cmbComuni.Items)
            {
                // If the code is not in the current combo, for example one from another province,
                // the selection is left unchanged.
                if (cItem.Code == cComuniDlg.ComuneSel.Code)
                {
                    m_cmbComuni.SelectedItem = cItem;
                }
            }            
            m_cmbComuni.Refresh();
        }

        private void m_linkMonografia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cTAFSelectedList == null)
                return;
            if (m_dgTAF.SelectedRows.Count == 0)
            {
                MessageBox.Show("Attenzione nessun PF selezionato!");
                return;
            }
            // Only the first selected row is used.
            DataGridViewRow row = m_dgTAF.SelectedRows[0];
            // The index of that row picks the point from the selection list, the same mapping the
            // other actions use.
            ItfTAF cTAF = m_cTAFSelectedList[row.Index];
            // The main form receives the point itself for the monograph edit.
            m_cMainFrm.ModifyMonografia(cTAF);
        }

        private void m_btnAddFoglio_Click(object sender, EventArgs e)
        {
            if (m_cmbFogli.SelectedIndex == -1)
            {
                return;
            }
            // The sheet combo holds strings, so SelectedValue is the sheet text.
            string csFoglio = m_cmbFogli.SelectedValue.ToString();
            // "Tutti" means all sheets, so it is not added to the list.
            if (csFoglio == "Tutti")
                return;
            if (m_lblFogli.Text == "")
            {
                m_lblFogli.Text = csFoglio;
            }
            else
            {
                // Builds a comma-separated sheet list, e.g. "12,15". The same sheet can be added
                // twice.
                m_lblFogli.Text += "," + csFoglio;
            }
        }

        /// <summary>
        /// Runs the same search and display steps as FillGriglia, except that the sheet filter
        /// comes from the list accumulated in m_lblFogli.
        /// </summary>
        private void m_btnFindTot_Click(object sender, EventArgs e)
        {
            string csComune = "";
            if (m_cmbComuni.SelectedIndex != -1)
            {
                csComune = (m_cmbComuni.SelectedValue).ToString();
            }
            // Searches with the accumulated sheet list instead of the single sheet in the combo.
            // An empty label passes an empty sheet filter.
            string csFogli = m_lblFogli.Text;
            string csPFName = m_txtPFName.Text;
            if (csPFName.Length == 1)
            {
                csPFName = "0" + csPFName;
            }

            ItfTAFManagement cMng = new ItfTAFManagement();
            m_cTAFSelectedList = cMng.FindTAF(csComune, csFogli, csPFName, m_cTAFList);
            m_dgTAF.DataSource = m_cTAFSelectedList;
            InitGriglia();
            m_dgTAF.Refresh();
            // The result label, grid visibility and columns are then updated exactly as in
            // FillGriglia.
            m_lblResult.Text = m_cTAFSelectedList.Count.ToString() + " Punti Fiduciali trovati";
            if (m_cTAFSelectedList.Count == 0)
            {
                m_lblResult.ForeColor = Color.Red;
            }
            else
            {
                m_lblResult.ForeColor = Color.Green;
            }
            if (m_cTAFSelectedList.Count == 0)
            {
                m_dgTAF.Visible = false;
                m_cPanelSearch.Visible = true;
            }
            else
            {
                m_dgTAF.Visible = true;
                m_cPanelSearch.Visible = false;
            }
            InitGriglia();
        }

        #region CONTROLLI
        /// <summary>
        /// Container for the tooltip and the context menu, released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblResult;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label m_lblTitolo;
        private System.Windows.Forms.DataGridView m_dgTAF;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cmbProvince;
        private System.Windows.Forms.ComboBox m_cmbFogli;
        private System.Windows.Forms.ComboBox m_cmbComuni;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private GradientPanel m_cPanelSearch;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button m_btnCodeComune;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private GradientPanel gradientPanel1;
        private System.Windows.Forms.LinkLabel m_linkUpdate;
        private System.Windows.Forms.LinkLabel m_linkDownload;
        private System.Windows.Forms.LinkLabel m_linkInport;
        private System.Windows.Forms.OpenFileDialog m_opFileDlg;
        private System.Windows.Forms.SaveFileDialog m_SaveFileDlg;
        private System.Windows.Forms.LinkLabel m_linkViewMis;
        private System.Windows.Forms.LinkLabel m_linkTalteVia;
        private System.Windows.Forms.LinkLabel m_LinkPrint;
        private System.Windows.Forms.Button m_btnFind;
        private System.Windows.Forms.Panel m_pnlSearch;
        private System.Windows.Forms.Label m_lblCodeComune;
        private System.Windows.Forms.TextBox m_txtPFName;
        private System.Windows.Forms.LinkLabel m_LinkDxf;
        private System.Windows.Forms.SaveFileDialog m_SaveFileDxfDlg;
        private System.Windows.Forms.ContextMenuStrip m_mnuFiducialiMng;
        private System.Windows.Forms.ToolStripMenuItem accodaPuntiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anteprimaDiStampaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizzaMisurateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizzaInGoogleMapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem esportaDxfToolStripMenuItem;
        private GradientPanel gradientPanel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.LinkLabel m_linkMonografia;
        private System.Windows.Forms.Label m_lblFogli;
        private System.Windows.Forms.Button m_btnAddFoglio;
        private System.Windows.Forms.Button m_btnFindTot;
        #endregion

        /// <summary>
        /// Disposes the designer container before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires its events. The grid starts hidden and
        /// shares its location (13, 287) with m_cPanelSearch, which is why the fills switch between
        /// them. The name box takes at most 2 characters, and the grid's context menu offers the
        /// same actions as the link bar.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle cHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cRowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cRowsStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItfTAFFindUc));
            m_lblResult = new Label();
            panel5 = new Panel();
            label4 = new Label();
            m_lblTitolo = new Label();
            m_dgTAF = new DataGridView();
            m_mnuFiducialiMng = new ContextMenuStrip(components);
            accodaPuntiToolStripMenuItem = new ToolStripMenuItem();
            anteprimaDiStampaToolStripMenuItem = new ToolStripMenuItem();
            visualizzaMisurateToolStripMenuItem = new ToolStripMenuItem();
            visualizzaInGoogleMapsToolStripMenuItem = new ToolStripMenuItem();
            esportaDxfToolStripMenuItem = new ToolStripMenuItem();
            groupBox1 = new GroupBox();
            m_pnlSearch = new Panel();
            m_lblFogli = new Label();
            m_btnAddFoglio = new Button();
            m_txtPFName = new TextBox();
            m_lblCodeComune = new Label();
            label2 = new Label();
            m_btnCodeComune = new Button();
            label3 = new Label();
            m_cmbComuni = new ComboBox();
            m_cmbFogli = new ComboBox();
            label6 = new Label();
            m_btnFind = new Button();
            label1 = new Label();
            m_cmbProvince = new ComboBox();
            m_cPanelSearch = new GradientPanel();
            toolTip1 = new ToolTip(components);
            m_linkDownload = new LinkLabel();
            m_linkInport = new LinkLabel();
            m_linkUpdate = new LinkLabel();
            panel1 = new Panel();
            panel2 = new Panel();
            gradientPanel1 = new GradientPanel();
            m_opFileDlg = new OpenFileDialog();
            m_SaveFileDlg = new SaveFileDialog();
            m_linkViewMis = new LinkLabel();
            m_linkTalteVia = new LinkLabel();
            m_LinkPrint = new LinkLabel();
            m_LinkDxf = new LinkLabel();
            m_SaveFileDxfDlg = new SaveFileDialog();
            gradientPanel2 = new GradientPanel();
            panel8 = new Panel();
            m_linkMonografia = new LinkLabel();
            linkLabel1 = new LinkLabel();
            panel7 = new Panel();
            panel6 = new Panel();
            panel3 = new Panel();
            panel4 = new Panel();
            m_btnFindTot = new Button();
            ((System.ComponentModel.ISupportInitialize)(m_dgTAF)).BeginInit();
            m_mnuFiducialiMng.SuspendLayout();
            groupBox1.SuspendLayout();
            m_pnlSearch.SuspendLayout();
            gradientPanel1.SuspendLayout();
            gradientPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblResult
            // 
            m_lblResult.AutoSize = true;
            m_lblResult.ForeColor = Color.DimGray;
            m_lblResult.Location = new System.Drawing.Point(150, 231);
            m_lblResult.Name = "m_lblResult";
            m_lblResult.Size = new Size(0, 13);
            m_lblResult.TabIndex = 241;
            // 
            // panel5
            // 
            panel5.BackColor = Color.Gainsboro;
            panel5.Location = new System.Drawing.Point(15, 250);
            panel5.Name = "panel5";
            panel5.Size = new Size(775, 1);
            panel5.TabIndex = 240;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = Color.FromArgb(0, 118, 177);
            label4.Location = new System.Drawing.Point(13, 231);
            label4.Name = "label4";
            label4.Size = new Size(131, 13);
            label4.TabIndex = 239;
            label4.Text = "Elenco dei Punti Fiduciali: ";
            // 
            // m_lblTitolo
            // 
            m_lblTitolo.AutoSize = true;
            m_lblTitolo.Font = new Font("Microsoft Sans Serif", 12.75f);
            m_lblTitolo.ForeColor = Color.DimGray;
            m_lblTitolo.ImeMode = ImeMode.NoControl;
            m_lblTitolo.Location = new System.Drawing.Point(12, 46);
            m_lblTitolo.Name = "m_lblTitolo";
            m_lblTitolo.Size = new Size(405, 20);
            m_lblTitolo.TabIndex = 238;
            m_lblTitolo.Text = "TAF - Ricerca Punti Fiduciali e Schede Monografiche";
            // 
            // m_dgTAF
            // 
            m_dgTAF.BackgroundColor = Color.WhiteSmoke;
            m_dgTAF.BorderStyle = BorderStyle.Fixed3D;
            m_dgTAF.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            cHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cHeaderStyle.BackColor = SystemColors.Control;
            cHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cHeaderStyle.ForeColor = SystemColors.WindowText;
            cHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            cHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            cHeaderStyle.WrapMode = DataGridViewTriState.True;
            m_dgTAF.ColumnHeadersDefaultCellStyle = cHeaderStyle;
            m_dgTAF.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_dgTAF.ContextMenuStrip = m_mnuFiducialiMng;
            m_dgTAF.GridColor = Color.Gainsboro;
            m_dgTAF.Location = new System.Drawing.Point(13, 287);
            m_dgTAF.Name = "m_dgTAF";
            m_dgTAF.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            cRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cRowHeaderStyle.BackColor = SystemColors.Control;
            cRowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cRowHeaderStyle.ForeColor = SystemColors.WindowText;
            cRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            cRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            cRowHeaderStyle.WrapMode = DataGridViewTriState.True;
            m_dgTAF.RowHeadersDefaultCellStyle = cRowHeaderStyle;
            cRowsStyle.ForeColor = Color.DimGray;
            m_dgTAF.RowsDefaultCellStyle = cRowsStyle;
            m_dgTAF.RowTemplate.Resizable = DataGridViewTriState.False;
            m_dgTAF.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_dgTAF.Size = new Size(775, 307);
            m_dgTAF.TabIndex = 237;
            m_dgTAF.Visible = false;
            m_dgTAF.CellClick += new DataGridViewCellEventHandler(m_dgTAF_CellClick);
            // 
            // m_mnuFiducialiMng
            // 
            m_mnuFiducialiMng.Items.AddRange(new ToolStripItem[] {
                accodaPuntiToolStripMenuItem,
                anteprimaDiStampaToolStripMenuItem,
                visualizzaMisurateToolStripMenuItem,
                visualizzaInGoogleMapsToolStripMenuItem,
                esportaDxfToolStripMenuItem});
            m_mnuFiducialiMng.Name = "m_mnuFiducialiMng";
            m_mnuFiducialiMng.Size = new Size(211, 114);
            // 
            // accodaPuntiToolStripMenuItem
            // 
            accodaPuntiToolStripMenuItem.Name = "accodaPuntiToolStripMenuItem";
            accodaPuntiToolStripMenuItem.Size = new Size(210, 22);
            accodaPuntiToolStripMenuItem.Text = "Aggiungi a Preferiti";
            accodaPuntiToolStripMenuItem.Click += new EventHandler(accodaPuntiToolStripMenuItem_Click);
            // 
            // anteprimaDiStampaToolStripMenuItem
            // 
            anteprimaDiStampaToolStripMenuItem.Name = "anteprimaDiStampaToolStripMenuItem";
            anteprimaDiStampaToolStripMenuItem.Size = new Size(210, 22);
            anteprimaDiStampaToolStripMenuItem.Text = "Anteprima di Stampa";
            anteprimaDiStampaToolStripMenuItem.Click += new EventHandler(anteprimaDiStampaToolStripMenuItem_Click);
            // 
            // visualizzaMisurateToolStripMenuItem
            // 
            visualizzaMisurateToolStripMenuItem.Name = "visualizzaMisurateToolStripMenuItem";
            visualizzaMisurateToolStripMenuItem.Size = new Size(210, 22);
            visualizzaMisurateToolStripMenuItem.Text = "Visualizza Misurate";
            visualizzaMisurateToolStripMenuItem.Click += new EventHandler(visualizzaMisurateToolStripMenuItem_Click);
            // 
            // visualizzaInGoogleMapsToolStripMenuItem
            // 
            visualizzaInGoogleMapsToolStripMenuItem.Name = "visualizzaInGoogleMapsToolStripMenuItem";
            visualizzaInGoogleMapsToolStripMenuItem.Size = new Size(210, 22);
            visualizzaInGoogleMapsToolStripMenuItem.Text = "Visualizza in Google Maps";
            visualizzaInGoogleMapsToolStripMenuItem.Click += new EventHandler(visualizzaInGoogleMapsToolStripMenuItem_Click);
            // 
            // esportaDxfToolStripMenuItem
            // 
            esportaDxfToolStripMenuItem.Name = "esportaDxfToolStripMenuItem";
            esportaDxfToolStripMenuItem.Size = new Size(210, 22);
            esportaDxfToolStripMenuItem.Text = "Esporta Dxf";
            esportaDxfToolStripMenuItem.Click += new EventHandler(esportaDxfToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(m_pnlSearch);
            groupBox1.Controls.Add(m_btnFind);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(m_cmbProvince);
            groupBox1.Location = new System.Drawing.Point(13, 79);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(777, 130);
            groupBox1.TabIndex = 236;
            groupBox1.TabStop = false;
            groupBox1.Text = "Ricerca PF";
            // 
            // m_pnlSearch
            // 
            m_pnlSearch.Controls.Add(m_btnFindTot);
            m_pnlSearch.Controls.Add(m_lblFogli);
            m_pnlSearch.Controls.Add(m_btnAddFoglio);
            m_pnlSearch.Controls.Add(m_txtPFName);
            m_pnlSearch.Controls.Add(m_lblCodeComune);
            m_pnlSearch.Controls.Add(label2);
            m_pnlSearch.Controls.Add(m_btnCodeComune);
            m_pnlSearch.Controls.Add(label3);
            m_pnlSearch.Controls.Add(m_cmbComuni);
            m_pnlSearch.Controls.Add(m_cmbFogli);
            m_pnlSearch.Controls.Add(label6);
            m_pnlSearch.Location = new System.Drawing.Point(3, 44);
            m_pnlSearch.Name = "m_pnlSearch";
            m_pnlSearch.Size = new Size(473, 81);
            m_pnlSearch.TabIndex = 178;
            // 
            // m_lblFogli
            // 
            m_lblFogli.AutoSize = true;
            m_lblFogli.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lblFogli.ForeColor = Color.Black;
            m_lblFogli.Location = new System.Drawing.Point(169, 54);
            m_lblFogli.Name = "m_lblFogli";
            m_lblFogli.Size = new Size(0, 12);
            m_lblFogli.TabIndex = 183;
            // 
            // m_btnAddFoglio
            // 
            m_btnAddFoglio.Image = ((Image)(resources.GetObject("m_btnAddFoglio.Image")));
            m_btnAddFoglio.ImeMode = ImeMode.NoControl;
            m_btnAddFoglio.Location = new System.Drawing.Point(139, 49);
            m_btnAddFoglio.Name = "m_btnAddFoglio";
            m_btnAddFoglio.Size = new Size(22, 22);
            m_btnAddFoglio.TabIndex = 182;
            m_btnAddFoglio.Tag = "";
            m_btnAddFoglio.UseVisualStyleBackColor = true;
            m_btnAddFoglio.Click += new EventHandler(m_btnAddFoglio_Click);
            // 
            // m_txtPFName
            // 
            m_txtPFName.BackColor = Color.WhiteSmoke;
            m_txtPFName.Location = new System.Drawing.Point(291, 50);
            m_txtPFName.MaxLength = 2;
            m_txtPFName.Name = "m_txtPFName";
            m_txtPFName.Size = new Size(61, 20);
            m_txtPFName.TabIndex = 181;
            m_txtPFName.TextChanged += new EventHandler(m_txtPFName_TextChanged);
            // 
            // m_lblCodeComune
            // 
            m_lblCodeComune.AutoSize = true;
            m_lblCodeComune.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lblCodeComune.ForeColor = Color.Gray;
            m_lblCodeComune.Location = new System.Drawing.Point(58, 30);
            m_lblCodeComune.Name = "m_lblCodeComune";
            m_lblCodeComune.Size = new Size(76, 12);
            m_lblCodeComune.TabIndex = 180;
            m_lblCodeComune.Text = "Codice Comune: ";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = Color.DimGray;
            label2.Location = new System.Drawing.Point(3, 8);
            label2.Name = "label2";
            label2.Size = new Size(46, 13);
            label2.TabIndex = 4;
            label2.Text = "Comune";
            // 
            // m_btnCodeComune
            // 
            m_btnCodeComune.Image = ((Image)(resources.GetObject("m_btnCodeComune.Image")));
            m_btnCodeComune.ImeMode = ImeMode.NoControl;
            m_btnCodeComune.Location = new System.Drawing.Point(358, 5);
            m_btnCodeComune.Name = "m_btnCodeComune";
            m_btnCodeComune.Size = new Size(22, 22);
            m_btnCodeComune.TabIndex = 175;
            m_btnCodeComune.Tag = "";
            toolTip1.SetToolTip(m_btnCodeComune, "Comuni");
            m_btnCodeComune.UseVisualStyleBackColor = true;
            m_btnCodeComune.Click += new EventHandler(m_btnCodeComune_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = Color.DimGray;
            label3.Location = new System.Drawing.Point(3, 53);
            label3.Name = "label3";
            label3.Size = new Size(35, 13);
            label3.TabIndex = 5;
            label3.Text = "Foglio";
            // 
            // m_cmbComuni
            // 
            m_cmbComuni.BackColor = Color.WhiteSmoke;
            m_cmbComuni.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbComuni.FormattingEnabled = true;
            m_cmbComuni.Location = new System.Drawing.Point(60, 5);
            m_cmbComuni.Name = "m_cmbComuni";
            m_cmbComuni.Size = new Size(292, 21);
            m_cmbComuni.TabIndex = 2;
            m_cmbComuni.SelectedIndexChanged += new EventHandler(m_cmbComuni_SelectedIndexChanged);
            // 
            // m_cmbFogli
            // 
            m_cmbFogli.BackColor = Color.WhiteSmoke;
            m_cmbFogli.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbFogli.FormattingEnabled = true;
            m_cmbFogli.Location = new System.Drawing.Point(60, 50);
            m_cmbFogli.Name = "m_cmbFogli";
            m_cmbFogli.Size = new Size(74, 21);
            m_cmbFogli.TabIndex = 6;
            m_cmbFogli.SelectedIndexChanged += new EventHandler(m_cmbFogli_SelectedIndexChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = Color.DimGray;
            label6.Location = new System.Drawing.Point(234, 53);
            label6.Name = "label6";
            label6.Size = new Size(51, 13);
            label6.TabIndex = 7;
            label6.Text = "Nome PF";
            // 
            // m_btnFind
            // 
            m_btnFind.BackColor = Color.FromArgb(241, 245, 247);
            m_btnFind.FlatStyle = FlatStyle.Popup;
            m_btnFind.ForeColor = Color.DimGray;
            m_btnFind.Location = new System.Drawing.Point(361, 21);
            m_btnFind.Name = "m_btnFind";
            m_btnFind.Size = new Size(99, 21);
            m_btnFind.TabIndex = 177;
            m_btnFind.Text = "Leggi Fiduciali";
            m_btnFind.UseVisualStyleBackColor = false;
            m_btnFind.Click += new EventHandler(m_btnFind_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.DimGray;
            label1.Location = new System.Drawing.Point(6, 24);
            label1.Name = "label1";
            label1.Size = new Size(51, 13);
            label1.TabIndex = 3;
            label1.Text = "Provincia";
            // 
            // m_cmbProvince
            // 
            m_cmbProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbProvince.FormattingEnabled = true;
            m_cmbProvince.Location = new System.Drawing.Point(63, 21);
            m_cmbProvince.Name = "m_cmbProvince";
            m_cmbProvince.Size = new Size(292, 21);
            m_cmbProvince.TabIndex = 1;
            m_cmbProvince.SelectedIndexChanged += new EventHandler(m_cmbProvince_SelectedIndexChanged);
            m_cmbProvince.KeyUp += new KeyEventHandler(m_cmbProvince_KeyUp);
            m_cmbProvince.DropDownClosed += new EventHandler(m_cmbProvince_DropDownClosed);
            // 
            // m_cPanelSearch
            // 
            m_cPanelSearch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_cPanelSearch.BackColor = Color.LightGray;
            m_cPanelSearch.BackgroundImageLayout = ImageLayout.Center;
            m_cPanelSearch.BorderColor = Color.FromArgb(127, 157, 185);
            m_cPanelSearch.BorderStyle = BorderStyle.FixedSingle;
            m_cPanelSearch.BorderWidth = 1;
            m_cPanelSearch.ColorA = Color.FromArgb(235, 235, 235);
            m_cPanelSearch.ColorB = Color.White;
            m_cPanelSearch.GradientFillStyle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            m_cPanelSearch.Location = new System.Drawing.Point(13, 287);
            m_cPanelSearch.Name = "m_cPanelSearch";
            m_cPanelSearch.Size = new Size(777, 313);
            m_cPanelSearch.TabIndex = 242;
            // 
            // toolTip1
            // 
            toolTip1.BackColor = Color.FromArgb(241, 245, 247);
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            // 
            // m_linkDownload
            // 
            m_linkDownload.AutoSize = true;
            m_linkDownload.DisabledLinkColor = Color.DimGray;
            m_linkDownload.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_linkDownload.ForeColor = Color.DimGray;
            m_linkDownload.LinkBehavior = LinkBehavior.HoverUnderline;
            m_linkDownload.LinkColor = Color.DimGray;
            m_linkDownload.Location = new System.Drawing.Point(218, 5);
            m_linkDownload.Name = "m_linkDownload";
            m_linkDownload.Size = new Size(106, 13);
            m_linkDownload.TabIndex = 250;
            m_linkDownload.TabStop = true;
            m_linkDownload.Text = "DOWNLOAD TAF";
            toolTip1.SetToolTip(m_linkDownload, "Download File TAF in tempo reale dal sito dell'Agenzia del Territorio");
            m_linkDownload.LinkClicked += new LinkLabelLinkClickedEventHandler(m_linkDownload_LinkClicked);
            // 
            // m_linkInport
            // 
            m_linkInport.AutoSize = true;
            m_linkInport.DisabledLinkColor = Color.DimGray;
            m_linkInport.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_linkInport.ForeColor = Color.DimGray;
            m_linkInport.LinkBehavior = LinkBehavior.HoverUnderline;
            m_linkInport.LinkColor = Color.DimGray;
            m_linkInport.Location = new System.Drawing.Point(115, 5);
            m_linkInport.Name = "m_linkInport";
            m_linkInport.Size = new Size(90, 13);
            m_linkInport.TabIndex = 249;
            m_linkInport.TabStop = true;
            m_linkInport.Text = "IMPORTA TAF";
            toolTip1.SetToolTip(m_linkInport, "Importa File TAF");
            m_linkInport.LinkClicked += new LinkLabelLinkClickedEventHandler(m_linkInport_LinkClicked);
            // 
            // m_linkUpdate
            // 
            m_linkUpdate.AutoSize = true;
            m_linkUpdate.DisabledLinkColor = Color.DimGray;
            m_linkUpdate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_linkUpdate.ForeColor = Color.DimGray;
            m_linkUpdate.LinkBehavior = LinkBehavior.HoverUnderline;
            m_linkUpdate.LinkColor = Color.DimGray;
            m_linkUpdate.Location = new System.Drawing.Point(3, 5);
            m_linkUpdate.Name = "m_linkUpdate";
            m_linkUpdate.Size = new Size(99, 13);
            m_linkUpdate.TabIndex = 246;
            m_linkUpdate.TabStop = true;
            m_linkUpdate.Text = "AGGIORNA TAF";
            toolTip1.SetToolTip(m_linkUpdate, "Aggiorna TAF in tempo reale dal sito dell'Agenzia del Territorio");
            m_linkUpdate.LinkClicked += new LinkLabelLinkClickedEventHandler(m_linkUpdate_LinkClicked);
            // 
            // panel1
            // 
            panel1.BackColor = Color.Gray;
            panel1.Location = new System.Drawing.Point(108, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(1, 16);
            panel1.TabIndex = 241;
            // 
            // panel2
            // 
            panel2.BackColor = Color.Gray;
            panel2.Location = new System.Drawing.Point(211, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(1, 16);
            panel2.TabIndex = 242;
            // 
            // gradientPanel1
            // 
            gradientPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanel1.BackColor = Color.FromArgb(255, 250, 200);
            gradientPanel1.BorderColor = Color.FromArgb(247, 202, 47);
            gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel1.BorderWidth = 1;
            gradientPanel1.ColorA = Color.FromArgb(255, 250, 200);
            gradientPanel1.ColorB = Color.FromArgb(255, 250, 200);
            gradientPanel1.Controls.Add(m_linkDownload);
            gradientPanel1.Controls.Add(m_linkInport);
            gradientPanel1.Controls.Add(m_linkUpdate);
            gradientPanel1.Controls.Add(panel1);
            gradientPanel1.Controls.Add(panel2);
            gradientPanel1.GradientFillStyle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            gradientPanel1.Location = new System.Drawing.Point(13, 9);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(777, 24);
            gradientPanel1.TabIndex = 243;
            // 
            // m_opFileDlg
            // 
            m_opFileDlg.Filter = "Taf files|*.taf";
            // 
            // m_SaveFileDlg
            // 
            m_SaveFileDlg.Filter = "Taf files|*.taf";
            // 
            // m_linkViewMis
            // 
            m_linkViewMis.ActiveLinkColor = Color.Gray;
            m_linkViewMis.AutoSize = true;
            m_linkViewMis.BackColor = Color.Transparent;
            m_linkViewMis.LinkColor = Color.FromArgb(0, 118, 177);
            m_linkViewMis.Location = new System.Drawing.Point(260, 3);
            m_linkViewMis.Name = "m_linkViewMis";
            m_linkViewMis.Size = new Size(96, 13);
            m_linkViewMis.TabIndex = 247;
            m_linkViewMis.TabStop = true;
            m_linkViewMis.Text = "Visualizza Misurate";
            m_linkViewMis.LinkClicked += new LinkLabelLinkClickedEventHandler(m_linkViewMis_LinkClicked);
            // 
            // m_linkTalteVia
            // 
            m_linkTalteVia.ActiveLinkColor = Color.Gray;
            m_linkTalteVia.AutoSize = true;
            m_linkTalteVia.BackColor = Color.Transparent;
            m_linkTalteVia.LinkColor = Color.FromArgb(0, 118, 177);
            m_linkTalteVia.Location = new System.Drawing.Point(113, 3);
            m_linkTalteVia.Name = "m_linkTalteVia";
            m_linkTalteVia.Size = new Size(134, 13);
            m_linkTalteVia.TabIndex = 248;
            m_linkTalteVia.TabStop = true;
            m_linkTalteVia.Text = "Visualizza In Google Maps ";
            m_linkTalteVia.LinkClicked += new LinkLabelLinkClickedEventHandler(m_linkTalteVia_LinkClicked);
            // 
            // m_LinkPrint
            // 
            m_LinkPrint.ActiveLinkColor = Color.Gray;
            m_LinkPrint.AutoSize = true;
            m_LinkPrint.BackColor = Color.Transparent;
            m_LinkPrint.LinkColor = Color.FromArgb(0, 118, 177);
            m_LinkPrint.Location = new System.Drawing.Point(371, 3);
            m_LinkPrint.Name = "m_LinkPrint";
            m_LinkPrint.Size = new Size(104, 13);
            m_LinkPrint.TabIndex = 249;
            m_LinkPrint.TabStop = true;
            m_LinkPrint.Text = "Anteprima di Stampa";
            m_LinkPrint.LinkClicked += new LinkLabelLinkClickedEventHandler(m_LinkPrint_LinkClicked);
            // 
            // m_LinkDxf
            // 
            m_LinkDxf.ActiveLinkColor = Color.Gray;
            m_LinkDxf.AutoSize = true;
            m_LinkDxf.BackColor = Color.Transparent;
            m_LinkDxf.LinkColor = Color.FromArgb(0, 118, 177);
            m_LinkDxf.Location = new System.Drawing.Point(488, 3);
            m_LinkDxf.Name = "m_LinkDxf";
            m_LinkDxf.Size = new Size(62, 13);
            m_LinkDxf.TabIndex = 250;
            m_LinkDxf.TabStop = true;
            m_LinkDxf.Text = "Esporta Dxf";
            m_LinkDxf.LinkClicked += new LinkLabelLinkClickedEventHandler(m_LinkDxf_LinkClicked);
            // 
            // m_SaveFileDxfDlg
            // 
            m_SaveFileDxfDlg.Filter = "Dxf files|*.Dxf";
            // 
            // gradientPanel2
            // 
            gradientPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanel2.BackColor = Color.FromArgb(224, 224, 224);
            gradientPanel2.BorderColor = Color.Silver;
            gradientPanel2.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel2.BorderWidth = 1;
            gradientPanel2.ColorA = Color.WhiteSmoke;
            gradientPanel2.ColorB = Color.WhiteSmoke;
            gradientPanel2.Controls.Add(panel8);
            gradientPanel2.Controls.Add(m_linkMonografia);
            gradientPanel2.Controls.Add(linkLabel1);
            gradientPanel2.Controls.Add(panel7);
            gradientPanel2.Controls.Add(panel6);
            gradientPanel2.Controls.Add(panel3);
            gradientPanel2.Controls.Add(m_linkViewMis);
            gradientPanel2.Controls.Add(panel4);
            gradientPanel2.Controls.Add(m_linkTalteVia);
            gradientPanel2.Controls.Add(m_LinkDxf);
            gradientPanel2.Controls.Add(m_LinkPrint);
            gradientPanel2.GradientFillStyle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            gradientPanel2.Location = new System.Drawing.Point(13, 257);
            gradientPanel2.Name = "gradientPanel2";
            gradientPanel2.Size = new Size(777, 24);
            gradientPanel2.TabIndex = 251;
            // 
            // panel8
            // 
            panel8.BackColor = Color.Gray;
            panel8.Location = new System.Drawing.Point(556, 3);
            panel8.Name = "panel8";
            panel8.Size = new Size(1, 16);
            panel8.TabIndex = 251;
            // 
            // m_linkMonografia
            // 
            m_linkMonografia.ActiveLinkColor = Color.Gray;
            m_linkMonografia.AutoSize = true;
            m_linkMonografia.BackColor = Color.Transparent;
            m_linkMonografia.LinkColor = Color.FromArgb(0, 118, 177);
            m_linkMonografia.Location = new System.Drawing.Point(563, 3);
            m_linkMonografia.Name = "m_linkMonografia";
            m_linkMonografia.Size = new Size(87, 13);
            m_linkMonografia.TabIndex = 252;
            m_linkMonografia.TabStop = true;
            m_linkMonografia.Text = "Mod. Monografia";
            m_linkMonografia.LinkClicked += new LinkLabelLinkClickedEventHandler(m_linkMonografia_LinkClicked);
            // 
            // linkLabel1
            // 
            linkLabel1.ActiveLinkColor = Color.Gray;
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = Color.Transparent;
            linkLabel1.LinkBehavior = LinkBehavior.AlwaysUnderline;
            linkLabel1.LinkColor = Color.FromArgb(0, 118, 177);
            linkLabel1.Location = new System.Drawing.Point(5, 3);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(95, 13);
            linkLabel1.TabIndex = 251;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Aggiungi a Preferiti";
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
            // 
            // panel7
            // 
            panel7.BackColor = Color.Gray;
            panel7.Location = new System.Drawing.Point(481, 3);
            panel7.Name = "panel7";
            panel7.Size = new Size(1, 16);
            panel7.TabIndex = 244;
            // 
            // panel6
            // 
            panel6.BackColor = Color.Gray;
            panel6.Location = new System.Drawing.Point(106, 3);
            panel6.Name = "panel6";
            panel6.Size = new Size(1, 16);
            panel6.TabIndex = 243;
            // 
            // panel3
            // 
            panel3.BackColor = Color.Gray;
            panel3.Location = new System.Drawing.Point(253, 4);
            panel3.Name = "panel3";
            panel3.Size = new Size(1, 16);
            panel3.TabIndex = 241;
            // 
            // panel4
            // 
            panel4.BackColor = Color.Gray;
            panel4.Location = new System.Drawing.Point(364, 4);
            panel4.Name = "panel4";
            panel4.Size = new Size(1, 16);
            panel4.TabIndex = 242;
            // 
            // m_btnFindTot
            // 
            m_btnFindTot.BackColor = Color.FromArgb(241, 245, 247);
            m_btnFindTot.FlatStyle = FlatStyle.Popup;
            m_btnFindTot.ForeColor = Color.DimGray;
            m_btnFindTot.Location = new System.Drawing.Point(358, 49);
            m_btnFindTot.Name = "m_btnFindTot";
            m_btnFindTot.Size = new Size(99, 21);
            m_btnFindTot.TabIndex = 179;
            m_btnFindTot.Text = "Ricerca";
            m_btnFindTot.UseVisualStyleBackColor = false;
            m_btnFindTot.Click += new EventHandler(m_btnFindTot_Click);
            // 
            // ItfTAFFindUc
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(gradientPanel2);
            this.Controls.Add(gradientPanel1);
            this.Controls.Add(m_cPanelSearch);
            this.Controls.Add(m_lblResult);
            this.Controls.Add(panel5);
            this.Controls.Add(label4);
            this.Controls.Add(m_lblTitolo);
            this.Controls.Add(m_dgTAF);
            this.Controls.Add(groupBox1);
            this.Name = "ItfTAFFindUc";
            this.Load += new EventHandler(ItfTAFFindUc_Load);
            ((System.ComponentModel.ISupportInitialize)(m_dgTAF)).EndInit();
            m_mnuFiducialiMng.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            m_pnlSearch.ResumeLayout(false);
            m_pnlSearch.PerformLayout();
            gradientPanel1.ResumeLayout(false);
            gradientPanel1.PerformLayout();
            gradientPanel2.ResumeLayout(false);
            gradientPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }    
}
