/*
 * Lists the given codes in a grid and lets the user pick one. On OK the selected entry is stored
 * in CodeSel and the dialog returns true; cancelling returns false.
 */
using System.Collections.Generic;

namespace Norrimex
{
    public partial class AnCodiciPregeoDlg : System.Windows.Window
    {
        /// <summary>
        /// Stays null unless OK is pressed with a row selected, so callers should read it only when
        /// ShowDialog returned true.
        /// </summary>
        public AnData CodeSel = null;
        
        public AnCodiciPregeoDlg(List<AnData> cCodesList)
        {
            InitializeComponent();
            m_dgCodici.ItemsSource = cCodesList;
            m_dgCodici.Items.Refresh();
        }

        private void m_btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no selection the dialog shows a warning and stays open, so CodeSel is never set
            // to null by OK.
            if (m_dgCodici.SelectedItem == null)
            {
                Program.MessageBox("Attenzione nesun Codice selezionato.");
                return;
            }
            CodeSel = m_dgCodici.SelectedItem as AnData;
            this.DialogResult = true;
            this.Close();
        }
    }
}
