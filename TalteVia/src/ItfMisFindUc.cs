/*
 * Searches the measured distances between fiducial points, the ItfDist records of a province's DIS
 * file, and shows them in a read-only grid. Choosing a province loads its comuni and its distance
 * list into m_cDistList. The comune, foglio and PF name then narrow that list through
 * ItfTAFManagement.FindDist, and every result goes through ShowList, which keeps it as
 * DistSelectedList. Two FillGriglia overloads let the host fill the grid directly: one from the PF
 * chosen in the PF search, the other from surveyed distances compared with the archive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// user control di ricerca delle misurate (distanze tra PF del file DIS)
    /// </summary>
    public class ItfMisFindUc : ItfBaseUc
    {
        ItfMainFrm m_cMainFrm;
        /// <summary>
        /// Holds every distance of the loaded province. The filters work on this list, and each
        /// province load replaces it.
        /// </summary>
        List<ItfDist> m_cDistList = new List<ItfDist>();
        /// <summary>
        /// Holds the rows currently shown in the grid, exposed through DistSelectedList.
        /// </summary>
        List<ItfDist> m_cDistSelectedList = new List<ItfDist>();
        /// <summary>
        /// LoadDist resets this to false, and nothing else in this control sets it.
        /// </summary>
        bool m_bIsLoadAnalist;
        private Label m_lblTitolo;
        private ComboBox m_cmbProvince;
        private ComboBox m_cmbComuni;
        private ComboBox m_cmbFogli;
        private TextBox m_txtPFName;
        private LinkLabel m_linkUpdate;
        private DataGridView m_dgDist;
        private Label m_lblResult;

        /// <summary>
        /// true quando la griglia è stata riempita dall'host o dalla ricerca PF
        /// </summary>
        public bool IsLoadAnalist
        {
            get { return m_bIsLoadAnalist; }
            set { m_bIsLoadAnalist = value; }
        }

        internal List<ItfDist> DistSelectedList
        {
            get { return m_cDistSelectedList; }
        }

        public ItfMisFindUc(ItfMainFrm cMainFrm)
        {
            m_cMainFrm = cMainFrm;
            m_lblTitolo = new Label { Location = new Point(12, 46), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12.75f), ForeColor = Color.DimGray, Text = "DIS - Ricerca Misurate tra Punti Fiduciali" };
            m_cmbProvince = new ComboBox { Name = "m_cmbProvince", Location = new Point(80, 90), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            m_cmbComuni = new ComboBox { Name = "m_cmbComuni", Location = new Point(80, 120), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            m_cmbFogli = new ComboBox { Name = "m_cmbFogli", Location = new Point(360, 120), Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
            m_txtPFName = new TextBox { Name = "m_txtPFName", Location = new Point(520, 120), Width = 80 };
            m_linkUpdate = new LinkLabel { Text = "Aggiorna file DIS", Location = new Point(300, 93), AutoSize = true };
            m_lblResult = new Label { Location = new Point(13, 160), AutoSize = true };
            m_dgDist = new DataGridView { Name = "m_dgDist", Location = new Point(13, 185), Size = new Size(775, 400), AutoGenerateColumns = false, ReadOnly = true,
                                          AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = Color.WhiteSmoke };
            // Each pair gives the ItfDist property a column binds to and its header text.
            // AutoGenerateColumns is off, so only these six columns appear.
            foreach (string[] c in new[] { new[] { "NamePF1", "PF 1" }, new[] { "NamePF2", "PF 2" }, new[] { "Protocollo", "Protocollo" },
                                           new[] { "Distanza", "Distanza" }, new[] { "Scarto", "Scarto" }, new[] { "DistRilevata", "Dist. Rilevata" } })
                m_dgDist.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = c[0], HeaderText = c[1], Width = 120 });
            Controls.AddRange(new Control[] { m_lblTitolo,
                new Label { Text = "Provincia", Location = new Point(13, 93), AutoSize = true }, m_cmbProvince, m_linkUpdate,
                new Label { Text = "Comune", Location = new Point(13, 123), AutoSize = true }, m_cmbComuni,
                new Label { Text = "Foglio", Location = new Point(300, 123), AutoSize = true }, m_cmbFogli,
                new Label { Text = "Nome PF", Location = new Point(460, 123), AutoSize = true }, m_txtPFName, m_lblResult, m_dgDist });

            List<ItfProvince> cProvince;
            // If the province list cannot be read, the combo stays empty and LoadDist returns
            // false at once.
            if (new ItfDbManagement().GetProvince(out cProvince))
            {
                m_cmbProvince.DataSource = cProvince;
                m_cmbProvince.DisplayMember = "Name";
                m_cmbProvince.ValueMember = "Sigla";
                // No province starts selected, so nothing loads until the user picks one.
                m_cmbProvince.SelectedIndex = -1;
            }
            // SelectionChangeCommitted is raised only by user choices, so SelectProvince changes
            // the combo without triggering a load.
            m_cmbProvince.SelectionChangeCommitted += delegate { LoadDist(true); };
            // A new comune changes which fogli are available, so the fogli are refilled before the
            // grid.
            m_cmbComuni.SelectionChangeCommitted += delegate { FillFogli(); FillGriglia(); };
            m_cmbFogli.SelectionChangeCommitted += delegate { FillGriglia(); };
            m_txtPFName.TextChanged += delegate { FillGriglia(); };
            m_linkUpdate.LinkClicked += m_linkUpdate_LinkClicked;
        }

        /// <summary>
        /// carica il file DIS della provincia scelta e i suoi comuni
        /// </summary>
        public bool LoadDist(bool bDownloadAut)
        {
            ItfProvince cProv = m_cmbProvince.SelectedItem as ItfProvince;
            // With no province selected, nothing is reloaded and false is returned.
            if (cProv == null)
                return false;
            m_bIsLoadAnalist = false;
            List<ItfComuni> cComuni;
            // Loads only the comuni of the chosen province, keyed by Code through ValueMember.
            new ItfDbManagement().GetComuni(cProv.Sigla, out cComuni);
            m_cmbComuni.DataSource = cComuni.OrderBy(c => c.Description).ToList();
            m_cmbComuni.DisplayMember = "Description";
            m_cmbComuni.ValueMember = "Code";
            // No comune is selected after loading, so FillFogli and FillGriglia below work on the
            // whole province.
            m_cmbComuni.SelectedIndex = -1;
            bool bExistFile;
            // bDownloadAut is passed through unchanged. The returned flag becomes this method's
            // result, but the grid is refilled whatever its value.
            bool bResult = new ItfTAFManagement().LoadDist(cProv.Name, bDownloadAut, out m_cDistList, out bExistFile);
            FillFogli();
            FillGriglia();
            return bResult;
        }

        private void FillFogli()
        {
            // SelectedValue is the comune Code. With no selection, the empty string is passed.
            string csComune = m_cmbComuni.SelectedIndex == -1 ? "" : m_cmbComuni.SelectedValue.ToString();
            m_cmbFogli.DataSource = new ItfTAFManagement().GetFogli(m_cDistList, csComune);
        }

        private void FillGriglia()
        {
            string csComune = m_cmbComuni.SelectedIndex == -1 ? "" : m_cmbComuni.SelectedValue.ToString();
            // With no foglio selected, "Tutti" is sent in its place.
            string csFoglio = m_cmbFogli.SelectedIndex == -1 ? "Tutti" : m_cmbFogli.SelectedValue.ToString();
            string csPFName = m_txtPFName.Text;
            // A single typed character is padded to two digits, so "7" becomes "07". Empty or
            // longer text passes unchanged.
            if (csPFName.Length == 1)
                csPFName = "0" + csPFName;
            ShowList(new ItfTAFManagement().FindDist(csComune, csFoglio, csPFName, m_cDistList));
        }

        private void ShowList(List<ItfDist> cList)
        {
            m_cDistSelectedList = cList;
            // Clearing DataSource first makes the grid rebind even when the same list instance is
            // shown again.
            m_dgDist.DataSource = null;
            m_dgDist.DataSource = m_cDistSelectedList;
            m_lblResult.Text = m_cDistSelectedList.Count.ToString() + " Misurate trovate";
            // The count is shown in red when there are no results and in green otherwise.
            m_lblResult.ForeColor = m_cDistSelectedList.Count == 0 ? Color.Red : Color.Green;
        }

        private void SelectProvince(string csSigla)
        {
            // Matches by Sigla. If nothing matches, the current selection is left as it is.
            foreach (ItfProvince cItem in m_cmbProvince.Items)
                if (cItem.Sigla == csSigla)
                    m_cmbProvince.SelectedItem = cItem;
        }

        /// <summary>
        /// misurate dell'archivio DIS tra le PF scelte nella ricerca PF
        /// </summary>
        public void FillGriglia(string csSiglaProv, string csProvincia, List<ItfTAF> cTAFList)
        {
            // Only the combo selection changes here; m_cDistList and the comune and foglio filters
            // are left untouched.
            SelectProvince(csSiglaProv);
            List<ItfDist> cDistList;
            // The distances come from GetMisurateFromPF for the given TAF list, not from
            // m_cDistList.
            new ItfTAFManagement().GetMisurateFromPF(cTAFList, out cDistList);
            ShowList(cDistList);
        }

        /// <summary>
        /// misurate rilevate passate dall'host (PF1$PF2 e distanza) confrontate con quelle dell'archivio DIS
        /// </summary>
        public void FillGriglia(List<string> cTAFList, List<ItfDist> cDisList)
        {
            ItfDbManagement cDbMng = new ItfDbManagement();
            ItfTAFManagement cMng = new ItfTAFManagement();
            List<string> csProvince = new List<string>();
            List<ItfDist> cArchivio = new List<ItfDist>();
            foreach (string csName in cTAFList)
            {
                // Each name is split on '/', and only names with exactly three parts are used. The
                // third part is used to look up the province, and names whose comune has no
                // province are skipped.
                string[] csParts = csName.Split('/');
                ItfProvince cProv;
                // csProvince records the province names already handled, so each province's DIS
                // file is loaded only once however many names refer to it.
                if (csParts.Length != 3 || !cDbMng.GetProvinciaFromComune(csParts[2], out cProv) || cProv == null || csProvince.Contains(cProv.Name))
                    continue;
                csProvince.Add(cProv.Name);
                // The combo ends on the last province that was newly loaded.
                SelectProvince(cProv.Sigla);
                List<ItfDist> cTemp;
                bool bExistFile;
                // Download is allowed here, and cTemp is added to the archive whatever the
                // returned flag.
                cMng.LoadDist(cProv.Name, true, out cTemp, out bExistFile);
                cArchivio.AddRange(cTemp);
            }
            foreach (ItfDist cMis in cDisList)
            {
                // A pair matches in either order: surveyed A-B finds archived A-B or B-A. The
                // first match wins.
                ItfDist cArc = cArchivio.FirstOrDefault(d => (d.NamePF1 == cMis.NamePF1 && d.NamePF2 == cMis.NamePF2) ||
                                                             (d.NamePF1 == cMis.NamePF2 && d.NamePF2 == cMis.NamePF1));
                // Surveyed rows with no archived pair stay in the grid with only their own values.
                if (cArc == null)
                    continue;
                // Only Protocollo, Distanza and Scarto are copied from the archive. Every other
                // property keeps what the caller set.
                cMis.Protocollo = cArc.Protocollo;
                cMis.Distanza = cArc.Distanza;
                cMis.Scarto = cArc.Scarto;
            }
            // The caller's list, changed in place, is shown and becomes DistSelectedList.
            ShowList(cDisList);
        }

        private void m_linkUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ItfProvince cProv = m_cmbProvince.SelectedItem as ItfProvince;
            if (cProv == null)
            {
                MessageBox.Show("Attenzione nessuna Provincia selezionata");
                return;
            }
            // The folder and file name come from the province name with apostrophes and spaces
            // removed, then the first letter upper-cased and the rest lower-cased. For example,
            // "La Spezia" gives DistFolder\Laspezia\Laspezia.dis.
            string csProv = cProv.Name.Replace("'", "").Replace(" ", "");
            csProv = csProv.Substring(0, 1).ToUpper() + csProv.Substring(1).ToLower();
            string csDisPath = ItfCommon.DistFolder + "\\" + csProv + "\\" + csProv + ".dis";
            this.Cursor = Cursors.WaitCursor;
            bool bResult = new ItfTAFManagement().UpdateDist(cProv.Name, csDisPath);
            this.Cursor = Cursors.Default;
            // After a successful update, the list is reloaded from the new file without another
            // automatic download.
            if (bResult)
                LoadDist(false);
        }
    }
}
