/*
 * A modal picker over the full list of comuni, loaded once when the dialog is built. Each edit of
 * the search box rebinds the list to the entries whose Description contains the text, ignoring
 * case and sorted by Description. The caller reads ComuneSel after an OK result.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Ricerca di un comune per nome o codice catastale in tutto l'elenco
    /// </summary>
    internal class ItfComuniDlg : Form
    {
        private TextBox m_txtFind;
        private ListBox m_lstComuni;
        private List<ItfComuni> m_cComuni;

        public ItfComuni ComuneSel
        {
            // Null when nothing is selected, which includes the case where the filter leaves the
            // list empty.
            get { return m_lstComuni.SelectedItem as ItfComuni; }
        }

        public ItfComuniDlg()
        {
            Text = "Ricerca Comune";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 300);
            MinimizeBox = MaximizeBox = false;
            // A null argument loads every comune, not just those of one province.
            new ItfDbManagement().GetComuni(null, out m_cComuni);
            m_txtFind = new TextBox { Name = "m_txtFind", Location = new Point(10, 10), Width = 300 };
            m_lstComuni = new ListBox { Name = "m_lstComuni", Location = new Point(10, 40), Size = new Size(300, 215), DisplayMember = "Description" };
            Button cOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 265) };
            Button cCancel = new Button { Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(235, 265) };
            // Resetting DialogResult to None keeps the dialog open when OK is pressed with no
            // selection.
            cOk.Click += delegate { if (ComuneSel == null) DialogResult = DialogResult.None; };
            m_txtFind.TextChanged += delegate { Filter(); };
            // Double-clicking an item closes the dialog with OK, like the OK button.
            m_lstComuni.DoubleClick += delegate { if (ComuneSel != null) { DialogResult = DialogResult.OK; } };
            Controls.AddRange(new Control[] { m_txtFind, m_lstComuni, cOk, cCancel });
            AcceptButton = cOk;
            CancelButton = cCancel;
            // Fills the list when the dialog opens: an empty search text matches every comune.
            Filter();
        }

        private void Filter()
        {
            string csFind = m_txtFind.Text.Trim().ToUpper();
            // The input is trimmed and upper-cased and then compared with the upper-cased
            // Description, so " spe " finds every description that contains SPE.
            m_lstComuni.DataSource = m_cComuni.Where(c => csFind == "" || c.Description.ToUpper().Contains(csFind))
                                              .OrderBy(c => c.Description).ToList();
        }
    }
}
