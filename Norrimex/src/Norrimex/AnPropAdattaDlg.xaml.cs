/*
 * Shows the adapted points, loaded from the database into a grid, and lets the user adapt all
 * points within a maximum radius, adapt one point by double-click, or undo every adaptation. The
 * list that is current when the window closes is written back to the database.
 */
using DalneRex;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPropAdattaDlg.xaml
    /// </summary>
    public partial class AnPropAdattaDlg : Window
    {
        ObservableCollection<AnGlobalPoint> m_cPointsList;

        public AnPropAdattaDlg()
        {
            InitializeComponent();
            Program.Database.GetAdattaPointsEsl(out m_cPointsList);
            this.m_dgPoints.ItemsSource = m_cPointsList;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// AdattaAuto returns a new list, which replaces the grid source and is the list saved on
        /// closing.
        /// </summary>
        private void m_btnAdatta_Click(object sender, RoutedEventArgs e)
        {
            AnPregeoMng.AdattaAuto(AnUtility.ConvertToDouble(m_txtRadiusMax.Text), out m_cPointsList);
            this.m_dgPoints.ItemsSource = m_cPointsList;
        }

        /// <summary>
        /// Clamps the radius while typing: values above 2 become 2 and negative values become 0.1.
        /// </summary>
        private void m_txthStrum_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            double dValue = AnUtility.ConvertToDouble(m_txtRadiusMax.Text);
            if (dValue > 2)
                m_txtRadiusMax.Text = "2";
            else if (dValue < 0)
                m_txtRadiusMax.Text = "0.1";
        }

        /// <summary>
        /// Cancels the active command and saves the current list, including the empty list left
        /// after a restore.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Program.PromptMng.EscCommand();
            Program.Database.SetAdattaPointsEsl(m_cPointsList);
        }

        /// <summary>
        /// A radius of zero is replaced with 0.1.
        /// </summary>
        private void m_txtRadiusMax_LostFocus(object sender, RoutedEventArgs e)
        {
            double dVal = AnUtility.ConvertToDouble(m_txtRadiusMax.Text);
            if (dVal == 0)
            {
                this.m_txtRadiusMax.Text = "0.1";
            }
        }

        /// <summary>
        /// After the user confirms, the stored adaptations are cleared, the drawing is redrawn and
        /// the grid is emptied.
        /// </summary>
        private void m_btnRipristina_Click(object sender, RoutedEventArgs e)
        {
            if (!Program.MessageBox("Sicuro di ripristinare le coordinate originali di tutti i punti Adattati?", true))
                return;
            Program.Database.ClearAdattaPoints();
            Program.EngineMng.DrawLibretto(true, true,false);
            m_cPointsList = new ObservableCollection<AnGlobalPoint>();
            this.m_dgPoints.ItemsSource = m_cPointsList;
        }

        /// <summary>
        /// Only the first selected row is used; the point must exist in the drawing, and the list
        /// is reloaded from the database only when the adaptation succeeds.
        /// </summary>
        private void m_dgPoints_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.m_dgPoints.SelectedItems.Count == 0)
                return;
            AnGlobalPoint cPointAdatta = this.m_dgPoints.SelectedItems[0] as AnGlobalPoint;
            if (!Program.EngineMng.FindPoint(cPointAdatta.Nome))
            {
                Program.MessageBox("Attenzione punto " + cPointAdatta.Nome + " non trovato nel disegno.");
                return;
            }
            if (AnPregeoMng.AdattaPoint(cPointAdatta.Nome))
            {
                Program.Database.GetAdattaPointsEsl(out m_cPointsList);
                this.m_dgPoints.ItemsSource = m_cPointsList;
            }
        }
    }
}
