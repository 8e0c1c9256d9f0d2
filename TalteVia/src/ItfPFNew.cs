/*
 * A form for entering a new PF record field by field, with the comune chosen from every comune.
 * Save checks the required fields, builds an ItfTAF from the inputs and calls the static
 * SaveToTAF, which the monograph editor also uses. SaveToTAF finds the province from the comune
 * code plus section and reads that province's TAF file. It then looks for a line with the same PF
 * name and either replaces that line or appends a new one, depending on the mode and on whether
 * the name was found.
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
    /// user control per l'immissione dati di una nuova PF: la riga TAF (ItfTAF.CreateLine) viene
    /// aggiunta al file TAF della provincia del comune (ItfTAFManagement.AddPFToFIle)
    /// </summary>
    public class ItfPFNew : ItfBaseUc
    {
        ItfMainFrm m_cMainFrm;
        private Label m_lblTitolo;
        private ComboBox m_cmbComuni;
        private TextBox m_txtCodSez, m_txtFoglio, m_txtAllegato, m_txtNumero, m_txtParticella, m_txtMonPlan, m_txtNord, m_txtEst, m_txtAttend, m_txtMonAlt, m_txtAttAlt, m_txtQuota;
        private Button m_btnSave;
        private Label m_lblResult;

        public ItfPFNew(ItfMainFrm cMainFrm)
        {
            m_cMainFrm = cMainFrm;
            m_lblTitolo = new Label { Location = new Point(12, 46), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12.75f), ForeColor = Color.DimGray, Text = "Nuovo Punto Fiduciale" };
            Controls.Add(m_lblTitolo);
            m_cmbComuni = new ComboBox { Name = "m_cmbComuni", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
            int y = 90;
            // Fields stack downward from y 90, each row 28 pixels below the one before. The button
            // and the result label go under the last row.
            AddField("Comune", m_cmbComuni, ref y);
            m_txtCodSez = AddText("Sezione", "m_txtCodSez", 30, ref y);
            m_txtFoglio = AddText("Foglio", "m_txtFoglio", 60, ref y);
            m_txtAllegato = AddText("Allegato", "m_txtAllegato", 30, ref y);
            m_txtNumero = AddText("Numero PF", "m_txtNumero", 60, ref y);
            m_txtParticella = AddText("Mappali", "m_txtParticella", 120, ref y);
            m_txtMonPlan = AddText("Rif. Plan.", "m_txtMonPlan", 450, ref y);
            m_txtNord = AddText("Nord", "m_txtNord", 120, ref y);
            m_txtEst = AddText("Est", "m_txtEst", 120, ref y);
            m_txtAttend = AddText("Attendibilità Plan.", "m_txtAttend", 30, ref y);
            m_txtMonAlt = AddText("Rif. Alt.", "m_txtMonAlt", 450, ref y);
            m_txtAttAlt = AddText("Attendibilità Alt.", "m_txtAttAlt", 30, ref y);
            m_txtQuota = AddText("Quota", "m_txtQuota", 120, ref y);
            m_btnSave = new Button { Name = "m_btnSave", Text = "Salva", Location = new Point(150, y + 5) };
            m_btnSave.Click += m_btnSave_Click;
            m_lblResult = new Label { Name = "m_lblResult", Location = new Point(240, y + 10), AutoSize = true };
            Controls.Add(m_btnSave);
            Controls.Add(m_lblResult);
        }

        /// <summary>
        /// azzera i campi e carica l'elenco dei comuni
        /// </summary>
        public void SetParams()
        {
            List<ItfComuni> cComuni;
            // A null argument loads every comune, and the list is then sorted for the drop-down.
            new ItfDbManagement().GetComuni(null, out cComuni);
            m_cmbComuni.DataSource = cComuni.OrderBy(c => c.Description).ToList();
            m_cmbComuni.DisplayMember = "Description";
            m_cmbComuni.ValueMember = "Code";
            // No comune is preselected, so Save refuses until one is chosen.
            m_cmbComuni.SelectedIndex = -1;
            // Every text box is a direct child of this control, so this loop empties the whole
            // form.
            foreach (Control cCtrl in Controls)
                if (cCtrl is TextBox)
                    cCtrl.Text = "";
            m_lblResult.Text = "";
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
            ItfComuni cComune = m_cmbComuni.SelectedItem as ItfComuni;
            int nFoglio, nNumero, nAttend, nAttAlt;
            // Foglio and number must be integers, with the number above zero. Nord and Est must be
            // numeric, and Rif. Plan. must not be empty.
            if (cComune == null || !int.TryParse(m_txtFoglio.Text, out nFoglio) || !int.TryParse(m_txtNumero.Text, out nNumero) || nNumero <= 0 ||
                !ItfUtil.IsNumeric(m_txtNord.Text) || !ItfUtil.IsNumeric(m_txtEst.Text) || m_txtMonPlan.Text.Trim() == "")
            {
                SetResult("Attenzione: comune, foglio, numero PF, Rif. Plan., Nord ed Est sono obbligatori", Color.Red);
                return;
            }
            // The reliability fields are optional, and text that does not parse gives 0.
            int.TryParse(m_txtAttend.Text, out nAttend);
            int.TryParse(m_txtAttAlt.Text, out nAttAlt);
            ItfTAF cTAF = new ItfTAF();
            cTAF.CsCode = cComune.Code;
            // Section and allegato are trimmed and stored upper-case.
            cTAF.CsCodSez = m_txtCodSez.Text.Trim().ToUpper();
            cTAF.NFoglio = nFoglio;
            cTAF.CsAllegato = m_txtAllegato.Text.Trim().ToUpper();
            cTAF.NFiduciale = nNumero;
            cTAF.CsParticella = m_txtParticella.Text.Trim();
            cTAF.CsMonPlan = m_txtMonPlan.Text.Trim();
            cTAF.DNord = ItfUtil.ConvertToDouble(m_txtNord.Text);
            cTAF.DEst = ItfUtil.ConvertToDouble(m_txtEst.Text);
            cTAF.NAttend = nAttend;
            cTAF.CsMonAlt = m_txtMonAlt.Text.Trim();
            cTAF.NAttAlt = nAttAlt;
            cTAF.DQuota = ItfUtil.ConvertToDouble(m_txtQuota.Text);
            string csFile;
            // Add mode fails if a PF with the same name is already in the file or if the comune
            // has no province.
            if (!SaveToTAF(cTAF, false, out csFile))
            {
                SetResult("Attenzione: " + cTAF.Name + " già presente o comune senza provincia", Color.Red);
                return;
            }
            // Only the file name is shown, not its folder.
            SetResult(cTAF.Name + " aggiunto a " + Path.GetFileName(csFile), Color.Green);
        }

        private void SetResult(string csText, Color cColor)
        {
            m_lblResult.Text = csText;
            m_lblResult.ForeColor = cColor;
        }

        /// <summary>
        /// Scrive la PF nel file TAF della sua provincia: bReplace sostituisce la riga della PF con lo
        /// stesso nome, altrimenti la riga viene aggiunta (e una PF già presente non viene duplicata).
        /// </summary>
        internal static bool SaveToTAF(ItfTAF cTAF, bool bReplace, out string csFile)
        {
            // csFile stays empty when the province cannot be found.
            csFile = "";
            ItfProvince cProv;
            // The province lookup uses the comune code joined with the section.
            if (!new ItfDbManagement().GetProvinciaFromComune(cTAF.CsCode + cTAF.CsCodSez, out cProv) || cProv == null)
                return false;
            ItfTAFManagement cMng = new ItfTAFManagement();
            bool bExist = cMng.ExistFileTAF(cProv.Name, out csFile);
            // A missing file is treated as empty, so the first PF of a province creates the file.
            List<string> csLines = bExist ? File.ReadAllLines(csFile).ToList() : new List<string>();
            // Only lines exactly 251 characters long are parsed as records. Any other line never
            // matches and is kept in the file unchanged.
            int nIndex = csLines.FindIndex(l =>
            {
                if (l.Length != 251) return false;
                ItfTAF cOld = new ItfTAF();
                cOld.Fill(l);
                return cOld.Name == cTAF.Name;
            });
            // The search result must agree with the mode: replacing needs a match and adding needs
            // none. So replacing a name that is not in the file returns false, and so does adding
            // one that is already there.
            if (bReplace != (nIndex != -1))
                return false;
            if (bReplace)
            {
                // CreateLine lascia vuote le colonne 129-164 (foglio e PF originali, data e causale di aggiornamento): restano quelle della riga sostituita
                csLines[nIndex] = cTAF.CreateLine().Remove(129, 36).Insert(129, csLines[nIndex].Substring(129, 36));
                // The matched line is 251 characters long, so its 36 characters from index 129
                // always exist. The whole file is rewritten with only that line changed.
                File.WriteAllLines(csFile, csLines);
                return true;
            }
            // The folder is created if it is missing before the line is appended.
            Directory.CreateDirectory(Path.GetDirectoryName(csFile));
            cMng.AddPFToFIle(cTAF.CreateLine(), csFile);
            return true;
        }
    }
}
