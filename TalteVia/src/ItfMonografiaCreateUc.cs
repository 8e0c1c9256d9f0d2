/*
 * Save validates the form, copies the fields into a TAF record and passes it to
 * ItfPFNew.SaveToTAF. It asks for a replace when a record was given to SetParams and for an append
 * otherwise. A new record's identity comes only from parsing the typed name. After a successful
 * save the control keeps the saved record, so later saves replace that line instead of adding
 * another.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// user control per la creazione/modifica della monografia di una PF: i campi descrittivi del
    /// record TAF (mappali, riferimenti planimetrico e altimetrico, coordinate, quota). Con una PF
    /// (SetParams(cPF)) ne modifica la riga nel file TAF; senza (SetParams(null)) la PF va indicata
    /// per nome (PFnn/fffa/CCCC) ed è aggiunta al file TAF della sua provincia.
    /// </summary>
    public class ItfMonografiaCreateUc : ItfBaseUc
    {
        ItfMainFrm m_cMainFrm;
        /// <summary>
        /// The record being edited, or null while creating one. Save writes the form's values
        /// straight into this object.
        /// </summary>
        ItfTAF m_cPF;
        private Label m_lblTitolo;
        private TextBox m_txtName, m_txtParticella, m_txtMonPlan, m_txtMonAlt, m_txtNord, m_txtEst, m_txtQuota;
        private Button m_btnSave;
        private Label m_lblResult;

        public ItfMonografiaCreateUc(ItfMainFrm cMainFrm)
        {
            m_cMainFrm = cMainFrm;
            m_lblTitolo = new Label { Location = new Point(12, 46), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12.75f), ForeColor = Color.DimGray };
            Controls.Add(m_lblTitolo);
            int y = 90;
            m_txtName = AddText("Nome PF", "m_txtName", 150, ref y);
            m_txtParticella = AddText("Mappali", "m_txtParticella", 120, ref y);
            m_txtMonPlan = AddText("Rif. Plan.", "m_txtMonPlan", 450, ref y);
            m_txtMonAlt = AddText("Rif. Alt.", "m_txtMonAlt", 450, ref y);
            m_txtNord = AddText("Nord", "m_txtNord", 120, ref y);
            m_txtEst = AddText("Est", "m_txtEst", 120, ref y);
            m_txtQuota = AddText("Quota", "m_txtQuota", 120, ref y);
            m_btnSave = new Button { Name = "m_btnSave", Text = "Salva", Location = new Point(150, y + 5) };
            m_btnSave.Click += m_btnSave_Click;
            m_lblResult = new Label { Name = "m_lblResult", Location = new Point(240, y + 10), AutoSize = true };
            Controls.Add(m_btnSave);
            Controls.Add(m_lblResult);
        }

        public void SetParams(ItfTAF cPF)
        {
            m_cPF = cPF;
            m_lblTitolo.Text = cPF == null ? "Nuova Monografia" : "Modifica Monografia " + cPF.Name;
            // The name identifies which line to replace, so it cannot be edited for an existing
            // record.
            m_txtName.ReadOnly = cPF != null;
            m_txtName.Text = cPF == null ? "" : cPF.Name;
            m_txtParticella.Text = cPF == null ? "" : cPF.CsParticella;
            m_txtMonPlan.Text = cPF == null ? "" : cPF.CsMonPlan;
            m_txtMonAlt.Text = cPF == null ? "" : cPF.CsMonAlt;
            // Coordinates and elevation are shown with three decimals.
            m_txtNord.Text = cPF == null ? "" : cPF.DNord.ToString("f3");
            m_txtEst.Text = cPF == null ? "" : cPF.DEst.ToString("f3");
            m_txtQuota.Text = cPF == null ? "" : cPF.DQuota.ToString("f3");
            m_lblResult.Text = "";
        }

        private void m_btnSave_Click(object sender, EventArgs e)
        {
            ItfTAF cTAF = m_cPF;
            if (cTAF == null)
            {
                // il nome PF è nella forma usata da ItfDist.NamePF1 (PFnn/fffa/CCCC)
                ItfDist cName = new ItfDist();
                // Any exception from the NamePF1 setter is swallowed, which leaves the validity
                // check to Code1 and Fiduciale1 below.
                try { cName.NamePF1 = m_txtName.Text.Trim().ToUpper(); } catch { }
                // A name is accepted only when it yields a non-empty comune code and a PF number
                // above zero.
                if (string.IsNullOrEmpty(cName.Code1) || cName.Fiduciale1 <= 0)
                {
                    SetResult("Attenzione nome PF non valido (PFnn/fffa/CCCC)", Color.Red);
                    return;
                }
                cTAF = new ItfTAF();
                cTAF.CsCode = cName.Code1;
                // Section and allegato may be null after parsing, so they are stored as empty
                // strings.
                cTAF.CsCodSez = cName.CodSez1 ?? "";
                cTAF.NFoglio = cName.Foglio1;
                cTAF.CsAllegato = cName.Allegato1 ?? "";
                cTAF.NFiduciale = cName.Fiduciale1;
            }
            // Rif. Plan., Nord and Est are required, while Mappali, Rif. Alt. and Quota may be
            // left empty.
            if (m_txtMonPlan.Text.Trim() == "" || !ItfUtil.IsNumeric(m_txtNord.Text) || !ItfUtil.IsNumeric(m_txtEst.Text))
            {
                SetResult("Attenzione: Rif. Plan., Nord ed Est sono obbligatori", Color.Red);
                return;
            }
            cTAF.CsParticella = m_txtParticella.Text.Trim();
            cTAF.CsMonPlan = m_txtMonPlan.Text.Trim();
            cTAF.CsMonAlt = m_txtMonAlt.Text.Trim();
            cTAF.DNord = ItfUtil.ConvertToDouble(m_txtNord.Text);
            cTAF.DEst = ItfUtil.ConvertToDouble(m_txtEst.Text);
            cTAF.DQuota = ItfUtil.ConvertToDouble(m_txtQuota.Text);
            string csFile;
            // This is replace mode when a record was passed to SetParams and add mode otherwise.
            // False means the name was missing from the file in replace mode or already present in
            // add mode, or that the comune has no province.
            if (!ItfPFNew.SaveToTAF(cTAF, m_cPF != null, out csFile))
            {
                SetResult("Attenzione: " + cTAF.Name + (m_cPF != null ? " non trovato" : " già presente") + " nel file TAF", Color.Red);
                return;
            }
            // From here on, Save works in replace mode on this record, and later changes to the
            // name box are not read.
            m_cPF = cTAF;
            SetResult("Monografia di " + cTAF.Name + " salvata", Color.Green);
        }

        private void SetResult(string csText, Color cColor)
        {
            m_lblResult.Text = csText;
            m_lblResult.ForeColor = cColor;
        }
    }
}
