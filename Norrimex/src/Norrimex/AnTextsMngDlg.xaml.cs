/*
 * Tool window whose buttons forward actions and stay open. OK passes the height and angle to
 * AnMenuController.ChangeTextsProp, Move calls MoveTexts, and two buttons send AutoCAD commands.
 */
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnTextsMngDlg.xaml
    /// </summary>
    public partial class AnTextsMngDlg : Window
    {
        public AnTextsMngDlg()
        {
            InitializeComponent();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            double dAngle = AnUtility.ConvertToDouble(m_txtHAngle.Text);
            // DialogResult is not set and Close is not called, so the window stays open for
            // repeated edits.
            AnMenuController.ChangeTextsProp(AnUtility.ConvertToDouble(m_txtHText.Text), dAngle);
        }

        private void m_btnMove_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.MoveTexts();
        }

        private void m_btnFont_Click(object sender, RoutedEventArgs e)
        {
            // The "._" prefix asks AutoCAD for the built-in, English-named command, and the
            // trailing space acts as Enter.
            Program.PromptMng.SendCommand("._style ");
        }

        private void m_btnU_Click(object sender, RoutedEventArgs e)
        {
            // Sends AutoCAD's U command, which undoes the most recent operation.
            Program.PromptMng.SendCommand("._u ");
        }
    }
}
