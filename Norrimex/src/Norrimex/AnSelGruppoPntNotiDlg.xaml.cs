/*
 * Shows the given group names in a combo box and preselects the first one when the list is not
 * empty. OK stores the selected name in GruppoSel and closes with DialogResult true, while Cancel
 * closes with false.
 */
using System.Collections.Generic;
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Picks one of the groups of the known points.
    /// </summary>
    public partial class AnSelGruppoPntNotiDlg : Window
    {
        public string GruppoSel { get; set; }

        public AnSelGruppoPntNotiDlg(List<string> cGruppi)
        {
            InitializeComponent();
            m_cmbGruppi.ItemsSource = cGruppi;
            if (cGruppi.Count > 0)
                m_cmbGruppi.SelectedIndex = 0;
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // With an empty list nothing is selected, so OK does nothing and the dialog stays
            // open.
            if (m_cmbGruppi.SelectedItem == null)
                return;
            GruppoSel = m_cmbGruppi.SelectedItem.ToString();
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
