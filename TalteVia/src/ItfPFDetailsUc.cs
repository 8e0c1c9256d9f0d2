/*
 * A read-only view of every field of one TAF record, shown as name-value rows in a list.
 * InitializeControls fills the list and keeps the record. The Modifica Monografia link hands that
 * record to the main form for editing, and the other link returns to the TAF search view.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// user control di dettaglio di una PF (tutti i campi del record TAF)
    /// </summary>
    public class ItfPFDetailsUc : ItfBaseUc
    {
        ItfMainFrm m_cMainFrm;
        /// <summary>
        /// The record last shown. It stays null until InitializeControls runs, and until then the
        /// edit link does nothing.
        /// </summary>
        ItfTAF m_cTAF;
        private Label m_lblTitolo;
        private ListView m_lsvDetails;
        private LinkLabel m_linkBack;
        private LinkLabel m_linkMonografia;

        public ItfPFDetailsUc(ItfMainFrm cMainFrm)
        {
            m_cMainFrm = cMainFrm;
            m_lblTitolo = new Label { Location = new Point(12, 46), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12.75f), ForeColor = Color.DimGray, Text = "Dettagli Punto Fiduciale" };
            m_lsvDetails = new ListView { Name = "m_lsvDetails", Location = new Point(13, 90), Size = new Size(775, 420), View = View.Details, FullRowSelect = true, GridLines = true };
            m_lsvDetails.Columns.Add("Campo", 220);
            m_lsvDetails.Columns.Add("Valore", 530);
            m_linkBack = new LinkLabel { Text = "Torna alla ricerca", Location = new Point(13, 520), AutoSize = true };
            m_linkBack.LinkClicked += delegate { m_cMainFrm.GoToTafView(); };
            m_linkMonografia = new LinkLabel { Text = "Modifica Monografia", Location = new Point(160, 520), AutoSize = true };
            m_linkMonografia.LinkClicked += delegate { if (m_cTAF != null) m_cMainFrm.ModifyMonografia(m_cTAF); };
            Controls.AddRange(new Control[] { m_lblTitolo, m_lsvDetails, m_linkBack, m_linkMonografia });
        }

        public void InitializeControls(ItfTAF cTAF)
        {
            // cTAF must not be null, because its Name is read at once.
            m_cTAF = cTAF;
            m_lblTitolo.Text = "Dettagli Punto Fiduciale " + cTAF.Name;
            // Rows from a previously shown record are cleared first.
            m_lsvDetails.Items.Clear();
            // Each row pairs a label with its value. Some values join two fields: the comune code
            // followed by the section, and the original foglio followed by its allegato.
            string[,] csFields = {
                { "Nome PF", cTAF.Name },
                { "Codice Comune", cTAF.CsCode + cTAF.CsCodSez },
                { "Foglio", cTAF.NFoglio.ToString() },
                { "Allegato", cTAF.CsAllegato },
                { "Numero PF", cTAF.NFiduciale.ToString() },
                { "Mappali", cTAF.CsParticella },
                { "Rif. Plan.", cTAF.CsMonPlan },
                { "Nord", cTAF.DNord.ToString("f3") },
                { "Est", cTAF.DEst.ToString("f3") },
                { "Attendibilità Plan.", cTAF.NAttend.ToString() },
                { "Foglio Origine", cTAF.NFoglioOrg.ToString() + cTAF.CsAllFoglioOrg },
                { "PF Origine", cTAF.NFidOrg.ToString() },
                { "Data Aggiornamento", cTAF.GetDataAgg() },
                { "Causale Aggiornamento", cTAF.CsCausAgg },
                { "Rif. Alt.", cTAF.CsMonAlt },
                { "Attendibilità Alt.", cTAF.NAttAlt.ToString() },
                { "Quota", cTAF.DQuota.ToString("f3") } };
            // Null strings are shown as empty cells.
            for (int i = 0; i < csFields.GetLength(0); i++)
                m_lsvDetails.Items.Add(new ListViewItem(new string[] { csFields[i, 0], csFields[i, 1] ?? "" }));
        }
    }
}
