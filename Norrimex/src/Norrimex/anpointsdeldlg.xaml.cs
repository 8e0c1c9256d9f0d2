/*
 * Dialog that collects point names picked one after another and then deletes all those points
 * together on OK. The list starts empty and is bound to m_dgPoints. Each pick adds an
 * AnGlobalPoint built from the name and an empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;


namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnPointsDelDlg.xaml
    /// </summary>
    public partial class AnPointsDelDlg : Window
    {
        ObservableCollection<AnGlobalPoint> m_cPointsList;

        public AnPointsDelDlg()
        {
            InitializeComponent();

            m_cPointsList = new ObservableCollection<AnGlobalPoint>();
            m_dgPoints.ItemsSource = m_cPointsList;
        }

        //-----------------------------------------------------------------------
        private void m_btnCampiona_Click(object sender, RoutedEventArgs e)
        {
            // Keeps asking for points until SelectPointName returns a value above zero, which ends
            // picking without adding a point; a name picked twice is listed twice.
            while (true)
            {
                string csPointName;
                if (AnMenuController.SelectPointName(out csPointName) > 0) break;
                AnGlobalPoint cGlobalPoint = new AnGlobalPoint(csPointName, "");
                m_cPointsList.Add(cGlobalPoint);
            }

            m_dgPoints.ItemsSource = m_cPointsList;
            m_dgPoints.Items.Refresh();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // An empty list shows a message and keeps the dialog open.
            if (m_cPointsList.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoPointSel);
                return;
            }
            // The undo mark is set before the first DeletePoint, and the drawing is rebuilt once
            // after all deletions rather than once per point.
            Program.Database.AddUndoMark();
            foreach (AnGlobalPoint cPoint in m_cPointsList)
                Program.EngineMng.DeletePoint(cPoint.Nome);
            Program.EngineMng.DrawLibretto(true, true, true);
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
