/*
 * Shows a window with no data of its own; Cancel closes it with a false dialog result.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnCalcolatriceDlg.xaml
    /// </summary>
    public partial class AnCalcolatriceDlg : Window
    {
        public AnCalcolatriceDlg()
        {
            InitializeComponent();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
