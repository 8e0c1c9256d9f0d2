/*
 * Modal dialog that shows the comment found and collects its replacement text, which is handed
 * back through Replace.
 */
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Shows the comment searched for and asks the text that replaces it.
    /// </summary>
    public partial class AnCommentoFRDlg : Window
    {
        /// <summary>
        /// Set only on OK; after Cancel it keeps its previous value.
        /// </summary>
        public string Replace { get; set; }

        public AnCommentoFRDlg(string csFind, string csReplace)
        {
            InitializeComponent();
            m_txtFind.Text = csFind;
            m_txtReplace.Text = csReplace;
            // The focus starts on the replacement field so the user can type straight away.
            m_txtReplace.Focus();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            Replace = m_txtReplace.Text;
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
