/*
 * Edits the colour indexes of nine field-book layers: the boxes start from the user settings, and
 * OK checks each box in turn, stopping at the first invalid one with a message and the focus on
 * it. The settings themselves are not written here; a caller reads the public fields after a true
 * DialogResult.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// The colour indexes of the field-book layers, shown from the settings; the caller stores
    /// what OK leaves in the fields.
    /// </summary>
    public partial class AnLayersColorMngDlg : Window
    {
        /// <summary>
        /// Filled only by OK; every field holds a checked value only when the dialog ended with
        /// true, since the check stops at the first bad box.
        /// </summary>
        public int m_nCerchiStazioni;
        public int m_nNomiStazioni;
        public int m_nCerchiPunti;
        public int m_nNomiPunti;
        public int m_nQuote;
        public int m_nCommenti;
        public int m_nFiduciali;
        public int m_nCollFid;
        public int m_nCollStazioni;

        public AnLayersColorMngDlg()
        {
            InitializeComponent();
            Properties.Settings cSet = Properties.Settings.Default;
            m_txtCerchiStazioni.Text = cSet.LayerCerchiStazioniColorIndex.ToString();
            m_txtNomiStazioni.Text = cSet.LayerTestiStazioniColorIndex.ToString();
            m_txtCerchiPunti.Text = cSet.LayerCerchiPuntiColorIndex.ToString();
            m_txtNomiPunti.Text = cSet.LayerTestiPuntiColorIndex.ToString();
            m_txtQuote.Text = cSet.LayerPianoQuotatoColorIndex.ToString();
            m_txtCommenti.Text = cSet.LayerCommentiColorIndex.ToString();
            m_txtFiduciali.Text = cSet.LayerRILFiducialiColorIndex.ToString();
            m_txtCollFid.Text = cSet.LayerCollFiducialiColorIndex.ToString();
            m_txtCollStazioni.Text = cSet.LayerReteRilievoColorIndex.ToString();
        }

        /// <summary>
        /// An AutoCAD colour index (1-255) read from the box, or false.
        /// </summary>
        private static bool GetColor(TextBox cBox, out int nColor)
        {
            nColor = 0;
            // TryParse fails on empty or non-numeric text; 0, 256 and negative numbers are refused
            // as well, while " 7 " passes as 7 after the trim.
            if (!int.TryParse(cBox.Text.Trim(), out nColor) || nColor < 1 || nColor > 255)
            {
                Program.MessageBox("Attenzione, indice colore non valido (1-255): " + cBox.Text);
                cBox.Focus();
                return false;
            }
            return true;
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The || chain stops at the first failing box, so the later fields keep their old
            // values and the dialog stays open.
            if (!GetColor(m_txtCerchiStazioni, out m_nCerchiStazioni) || !GetColor(m_txtNomiStazioni, out m_nNomiStazioni) ||
                !GetColor(m_txtCerchiPunti, out m_nCerchiPunti) || !GetColor(m_txtNomiPunti, out m_nNomiPunti) ||
                !GetColor(m_txtQuote, out m_nQuote) || !GetColor(m_txtCommenti, out m_nCommenti) ||
                !GetColor(m_txtFiduciali, out m_nFiduciali) || !GetColor(m_txtCollFid, out m_nCollFid) ||
                !GetColor(m_txtCollStazioni, out m_nCollStazioni))
                return;
            DialogResult = true;
            Close();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
