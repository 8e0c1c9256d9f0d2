/*
 * Lets the user pick a province, then a comune, then a foglio, and lists the monographs read from
 * an address built from those choices; a double click opens the chosen one. Picking a province
 * fills the comuni combo from the database and loads that province's TAF records into m_cTAFList.
 * Picking a comune filters m_cTAFList into m_cTAFSelectedList to build the fogli list. Picking a
 * foglio fetches the monographs. Each combo's SelectedIndexChanged handler is detached while its
 * DataSource is swapped, so rebinding does not set off the next step, and m_cTAFProv records which
 * province's TAF list is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace TalteVia
{
    public partial class ItfMonografFindUc : ItfBaseUc
    {
        #region Variabili
        private ItfMainFrm m_cMainFrm;
        /// <summary>
        /// Replaced as a whole by LoadTAF through an out parameter; the comune handler only reads
        /// it, so it stays empty until a province's TAF has been loaded.
        /// </summary>
        List<ItfTAF>       m_cTAFList = new List<ItfTAF>();
        ItfProvince        m_cTAFProv;          // province whose TAF m_cTAFList holds
        /// <summary>
        /// Recomputed from m_cTAFList on every comune change; only the fogli list is built from it
        /// here.
        /// </summary>
        List<ItfTAF>       m_cTAFSelectedList = new List<ItfTAF>();
        ItfTAFManagement   m_cTafMng = new ItfTAFManagement();
        ItfDbManagement    m_cItfMng = new ItfDbManagement();
       
        #endregion

        #region Costruttore e Inizializzazione

        /// <summary>
        /// InitializeComponent has to run first, because InizializeControl binds the province combo
        /// it creates.
        /// </summary>
        public ItfMonografFindUc(ItfMainFrm cMainFrm)
        {
            InitializeComponent();
            m_cMainFrm = cMainFrm;
            InizializeControl();
        }

        private void InizializeControl()
        {
            List<ItfProvince> lstProvince = null;
            // On failure the province combo stays empty, and ItfMonografFindUc_VisibleChanged then
            // returns at its Items.Count check.
            if (false == m_cItfMng.GetProvince(out lstProvince))
                return;

            m_cmbProvince.SelectedIndexChanged  -= new EventHandler(m_cmbProvince_SelectedIndexChanged);
            m_cmbProvince.DataSource = lstProvince;
            m_cmbProvince.DisplayMember = "Name";
            m_cmbProvince.ValueMember = "Sigla";
            m_cmbProvince.SelectedIndexChanged += new EventHandler(m_cmbProvince_SelectedIndexChanged);
            // Runs with the handler attached; with no province selected, LoadControls returns at
            // once and the handler does not call LoadTAF.
            m_cmbProvince.SelectedIndex = -1;
        }

        /// <summary>
        /// Selects the province saved in settings by matching its Name. Because m_cTAFProv is set
        /// before SelectedItem, the change handler loads the comuni but does not call LoadTAF for
        /// this province.
        /// </summary>
        public void Inizialize()
        {
            if (!string.IsNullOrEmpty(Properties.Settings.Default.g_csProvincia))
            {
                foreach (ItfProvince cProv in m_cmbProvince.Items)
                {
                    if (cProv.Name == Properties.Settings.Default.g_csProvincia)
                    {
                        m_cTAFProv = cProv;
                        m_cmbProvince.SelectedItem = cProv;
                        break;
                    }
                }
            }
            m_lblResult.Text = "0 Monografie trovate";
        }

        private void m_cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadControls();
            // A change made without the drop-down open (keyboard or mouse wheel) raises no
            // DropDownClosed, so the TAF list is loaded here in that case; a pick from the list
            // has loaded it already in DropDownClosed, which can come first.
            if (!m_cmbProvince.DroppedDown && m_cmbProvince.SelectedItem != m_cTAFProv)
                LoadTAF();
        }
        #endregion

        #region Realizzo interfaccia utente
        /// <summary>
        /// Resets the comuni, fogli and monograph list for the selected province and rebinds the
        /// comuni sorted by Description; when GetComuni fails, the comuni and fogli combos are left
        /// unbound.
        /// </summary>
        private void LoadControls()
        {
            if (m_cmbProvince.SelectedIndex == -1)
                return;

            String csSiglaProvincia = (m_cmbProvince.SelectedItem as ItfProvince).Sigla;
            m_cmbComuni.DataSource  = null;
            m_cmbFogli.DataSource   = null;
            m_lvMonografie.Items.Clear();

            List<ItfComuni> lstComuni = null;
            if (false == m_cItfMng.GetComuni(csSiglaProvincia, out lstComuni))
                return;

            // Detached so that binding the new list and clearing the selection do not run the
            // comune handler against a TAF list that may belong to the previous province.
            m_cmbComuni.SelectedIndexChanged -= new EventHandler(m_cmbComuni_SelectedIndexChanged);
            List<ItfComuni> lstComuniOrdinati = lstComuni.OrderBy(o => o.Description).ToList();
            m_cmbComuni.DataSource = lstComuniOrdinati;
         
            m_cmbComuni.DisplayMember = "Description";
            m_cmbComuni.ValueMember = "Code";
            m_cmbComuni.SelectedIndex = -1;
            m_cmbComuni.SelectedIndexChanged += new EventHandler(m_cmbComuni_SelectedIndexChanged);
        }

        /// <summary>
        /// With no comune selected, an empty code is passed to FindTAF. The monograph list is
        /// cleared at the end, so the user has to pick a foglio again to see results.
        /// </summary>
        private void m_cmbComuni_SelectedIndexChanged(object sender, EventArgs e)
        {
            string csComuneSel = "";
            if ( m_cmbComuni.SelectedIndex != -1)
                csComuneSel = m_cmbComuni.SelectedValue.ToString();

            m_cTAFSelectedList = m_cTafMng.FindTAF(csComuneSel, "Tutti", "", m_cTAFList);
            List<string> lstFogli = m_cTafMng.GetFogli(m_cTAFSelectedList, false);
            m_cmbFogli.SelectedIndexChanged -= new EventHandler(m_cmbFogli_SelectedIndexChanged);
            // Bound with the foglio handler detached, so any item the combo selects on binding
            // does not start a fetch.
            m_cmbFogli.DataSource = lstFogli;
            m_cmbFogli.SelectedIndexChanged += new EventHandler(m_cmbFogli_SelectedIndexChanged);

            if ( m_cmbComuni.SelectedIndex != -1 )
                m_lblCodeComune.Text = "Codice Comune: " + m_cmbComuni.SelectedValue.ToString();

            m_lvMonografie.Items.Clear();
        }

        /// <summary>
        /// Clears the list first so that every early return leaves it empty. A province and a
        /// non-empty foglio are required; a comune is not, and without one the name and code are
        /// sent empty.
        /// </summary>
        private void m_cmbFogli_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_lvMonografie.Items.Clear();
            if (m_cmbProvince.SelectedIndex == -1)
                return;

            ItfProvince cProvincia = m_cmbProvince.SelectedItem as ItfProvince;
            string csSiglaProvincia = cProvincia.Sigla;
            string csComuneSel = "";
            string csCodeComuneSel = "";
            if (m_cmbComuni.SelectedIndex != -1)
            {
                csCodeComuneSel = m_cmbComuni.SelectedValue.ToString();
                csComuneSel = (m_cmbComuni.SelectedItem as ItfComuni).Name;
            }
            if (m_cmbFogli.SelectedIndex == -1)
                return;

            string cFoglio = m_cmbFogli.SelectedValue.ToString();
            if (string.IsNullOrEmpty(cFoglio))
                return;

            // The cursor is restored once GetTAFMonoFromFile returns, before the list is filled.
            this.Cursor = Cursors.WaitCursor;
            string csUrlFileMono = GetUrlFileMonografie( csComuneSel, csCodeComuneSel, cProvincia.Name, cFoglio);
            List<ItfTAFMono> lstTAFMono = null; 
            m_cTafMng.GetTAFMonoFromFile(csUrlFileMono, out lstTAFMono);
            this.Cursor = Cursors.Arrow;

            // Carico i TAF mono nella lista listview
            foreach (ItfTAFMono cTAFMono in lstTAFMono)
                m_lvMonografie.Items.Add(cTAFMono.Name).Tag = cTAFMono;

            // Red shows that nothing was found (count 0); any other count is shown in green.
            m_lblResult.Text = lstTAFMono.Count.ToString() + " Monografie trovate";
            if ( lstTAFMono.Count == 0)
                m_lblResult.ForeColor = Color.Red;
            else
                m_lblResult.ForeColor = Color.Green;
        }

        /// <summary>
        /// Joins the parts without changing code or foglio; province and comune are uppercased. For
        /// example "Pisa", "Calci", code "C1", foglio "5" give SitoAgenziaTerritorio +
        /// "/servizi/Monografie/risultato.php?provincia=PISA&amp;comune=CALCI&amp;co=C1&amp;foglio=5".
        /// </summary>
        public String GetUrlFileMonografie(string csComune, string csCodeComune, string csProvincia, string csFoglio)
        {
            String cUrl = ItfCommon.SitoAgenziaTerritorio + "/servizi/Monografie/risultato.php?provincia=";
            cUrl = cUrl + csProvincia.ToUpper() + "&comune=";
            cUrl = cUrl + csComune.ToUpper() + "&co="+ csCodeComune + "&foglio=" + csFoglio;
            return cUrl;
        }

        /// <summary>
        /// Caricamento dei TAF
        /// </summary>
        private void m_cmbProvince_DropDownClosed(object sender, EventArgs e)
        {
            LoadTAF();
        }

        /// <summary>
        /// Sets m_cTAFProv before loading, so the change handler treats this province as loaded
        /// even if a later step fails. Like LoadControls, it rebinds the comuni, and it also
        /// unbinds the fogli. It returns the result of the TAF load, or false when no province is
        /// selected or the comuni can't be read; bYearTAFError is discarded.
        /// </summary>
        private bool LoadTAF()
        {
            if (m_cmbProvince.SelectedIndex == -1)
                return false;

            ItfProvince cProv = m_cmbProvince.SelectedItem as ItfProvince;
            m_cTAFProv = cProv;
            string csSiglaProvincia = cProv.Sigla;
            string csNomeProvicia = cProv.Name;
            // The TAF is loaded by the province name with every apostrophe removed, while the
            // comuni are looked up by Sigla.
            csNomeProvicia = csNomeProvicia.Replace("'", "");
            this.Cursor = Cursors.WaitCursor;
            // Processes pending messages so that the wait cursor is shown before the blocking
            // loads.
            Application.DoEvents();

            // Carico elenco comuni
            ItfDbManagement cManagementDb = new ItfDbManagement();
            List<ItfComuni> lstComuni = null;
            if (false == cManagementDb.GetComuni(csSiglaProvincia, out lstComuni))
            {
                this.Cursor = Cursors.Arrow;
                return false;
            }

            m_cmbComuni.SelectedIndexChanged -= new EventHandler(m_cmbComuni_SelectedIndexChanged);
            List<ItfComuni> lstComuniOrdinati = lstComuni.OrderBy(o => o.Description).ToList();
            m_cmbComuni.DataSource = lstComuniOrdinati;
            m_cmbComuni.DisplayMember = "Description";
            m_cmbComuni.ValueMember = "Code";
            m_cmbComuni.SelectedIndex = -1;
            m_cmbComuni.SelectedIndexChanged += new EventHandler(m_cmbComuni_SelectedIndexChanged);

            m_cmbFogli.DataSource = null;
            m_cmbFogli.SelectedIndex = -1;

            // Carico il TAF alfanumerico
            ItfTAFManagement cTafManagement = new ItfTAFManagement();
            bool bYearTAFError;
            bool bRet = cTafManagement.LoadTAF(csNomeProvicia, true, out m_cTAFList, out bYearTAFError);
            this.Cursor = Cursors.Arrow;
            return bRet;
        }

        private void m_lvMonografie_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void m_lvMonografie_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected item is opened; its Tag holds the ItfTAFMono added by the
            // foglio handler.
            if (m_lvMonografie.SelectedItems.Count == 0)
                return;

            ItfTAFMono cTAFMono = m_lvMonografie.SelectedItems[0].Tag as ItfTAFMono;

            ItfUtil.OpenUrl(ItfCommon.SitoAgenziaTerritorio + "/" + cTAFMono.Url);
        }

        /// <summary>
        /// On OK, selects the comune chosen in the dialog by its Code. When that changes the
        /// selection, the comune handler runs and rebuilds the fogli; a code missing from the bound
        /// list is not selected.
        /// </summary>
        private void m_btnCodeComune_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ItfComuniDlg cComuniDlg = new ItfComuniDlg();
            if (DialogResult.Cancel == cComuniDlg.ShowDialog(this))
            {
                this.Cursor = Cursors.Arrow;
                return;
            }
            this.Cursor = Cursors.Arrow;
            m_cmbComuni.SelectedValue = cComuniDlg.ComuneSel.Code;
            m_cmbComuni.Refresh();
        }

        /// <summary>
        /// Runs each time the control is shown and reloads the comuni and the TAF for the saved
        /// province; it does nothing if no provinces are loaded or the saved name matches none.
        /// </summary>
        private void ItfMonografFindUc_VisibleChanged(object sender, EventArgs e)
        {
            if (false == this.Visible)
                return;

            if (m_cmbProvince.Items.Count == 0)
                return;

            if (!string.IsNullOrEmpty(Properties.Settings.Default.g_csProvincia))
            {
                foreach (ItfProvince cProv in m_cmbProvince.Items)
                {
                    if (cProv.Name == Properties.Settings.Default.g_csProvincia)
                    {
                        // Setting SelectedItem already runs LoadControls through
                        // SelectedIndexChanged. LoadTAF is called explicitly so that m_cTAFList is
                        // filled even when the saved province was already selected and no change
                        // event is raised.
                        m_cTAFProv = cProv;
                        m_cmbProvince.SelectedItem = cProv;
                        LoadControls();
                        LoadTAF();
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
            }
        }

        #endregion
    }
}
