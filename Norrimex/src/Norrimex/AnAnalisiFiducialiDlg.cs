/*
 * Shows a list of AnGlobalAnalisiFid entries in a grid and, on OK, passes that same list and this
 * window's native handle to AnTAFMng.StartTalteViaMisurate under a wait cursor. The OK handler
 * does not close the dialog. Only Cancel closes it, with a false DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnAnalisiFiducialiDlg.xaml
    /// </summary>
    public partial class AnAnalisiFiducialiDlg : Window
    {
        private ObservableCollection<AnGlobalAnalisiFid> m_cAnalisiFidList;

        public AnAnalisiFiducialiDlg(ObservableCollection<AnGlobalAnalisiFid> cAnalisiFidList)
        {
            InitializeComponent();

            this.m_cAnalisiFidList = cAnalisiFidList;

            // Clearing ItemsSource first makes the grid drop any earlier binding before the list
            // is attached.
            this.m_dgPoints.ItemsSource = null;
            this.m_dgPoints.ItemsSource = cAnalisiFidList;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;

            System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr hwnd = wih.Handle;

            AnTAFMng.StartTalteViaMisurate(m_cAnalisiFidList, hwnd);
            this.Cursor = Cursors.Arrow;
        }
    }

   
}
