/*
 * Edits the caller's point collection in a grid. The user can add blank rows with the Insert key
 * or add points chosen through AnMenuController. The same collection object is shared with the
 * caller, so both OK and Cancel leave every change in it. Only the dialog result differs.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPoligonaleDlg.xaml
    /// </summary>
    public partial class AnPoligonaleDlg : Window
    {
        private ObservableCollection<AnGlobalPoint> m_cPointsList;

        public AnPoligonaleDlg(ref ObservableCollection<AnGlobalPoint> cPointsList)
        {
            InitializeComponent();
            m_cPointsList = cPointsList;
            m_dgPoints.ItemsSource = null;
            m_dgPoints.ItemsSource = m_cPointsList;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void m_dgPoints_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // With no row selected the key is ignored, so Insert needs a selection.
            int nSelectedIndex = m_dgPoints.SelectedIndex;
            if (nSelectedIndex == -1)
            {
                return;
            }

            if (e.Key == Key.Insert)
            {
                AnGlobalPoint trg1Point = new AnGlobalPoint();
                // A blank point goes in at the selected index, which pushes the selected row down.
                // On the last row it is appended instead, so selecting row 2 of 3 inserts at index
                // 2, and selecting row 3 appends a fourth.
                if (nSelectedIndex < m_cPointsList.Count - 1)
                {
                    m_cPointsList.Insert(nSelectedIndex, trg1Point);
                }
                else
                {
                    m_cPointsList.Add(trg1Point);
                }
                m_dgPoints.Items.Refresh();
            }
        }

        private void m_btnCampiona_Click(object sender, RoutedEventArgs e)
        {
            // Keeps asking for point names while SelectPointName returns zero or less, adding one
            // point per name. A positive return ends the loop without adding a point.
            while (AnMenuController.SelectPointName(out string csNomePunto) <= 0)
            {
                AnGlobalPoint trg1Point = new AnGlobalPoint(csNomePunto, "");
                m_cPointsList.Add(trg1Point);
            }

            // The grid is refreshed so it shows the appended points.
            m_dgPoints.ItemsSource = m_cPointsList;

            m_dgPoints.Items.Refresh();
        }

    }
}
