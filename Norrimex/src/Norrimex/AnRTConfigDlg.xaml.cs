/*
 * Dialog for editing the serial port settings kept in the real-time settings. The choices come
 * from the serial manager's current lists and the two enums, and are then preselected from the
 * saved values. OK validates, saves and closes. The port itself is reconfigured only when a
 * measurement next applies the saved settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DalneRex;
using System.IO.Ports;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnRTConfigDlg.xaml
    /// </summary>
    public partial class AnRTConfigDlg : Window
    {
        public AnRTConfigDlg()
        {
            InitializeComponent();

            AnSerialSettings cSettings = Program.ComunicationPortManager.SerialPortManager.CurrentSerialSettings;
            this.m_cmbPortName.ItemsSource = cSettings.PortNameCollection;            
            this.m_cmbBoundRate.ItemsSource = cSettings.BaudRateCollection;
            this.m_cmbDataBits.ItemsSource = cSettings.DataBitsCollection;
            this.m_cmbBitsStop.ItemsSource = Enum.GetValues(typeof(AnStopBits));
            this.m_cmbParity.ItemsSource = Enum.GetValues(typeof(AnParity));
            // The port name is set through Text rather than SelectedItem, and OK reads it back
            // from Text.
            this.m_cmbPortName.Text = Properties.RealTimeSettings.Default.g_csPortName;
            this.m_cmbBoundRate.SelectedItem = Properties.RealTimeSettings.Default.g_nBoundRate;
            this.m_cmbDataBits.SelectedItem = Properties.RealTimeSettings.Default.g_nDataBits;
            this.m_cmbBitsStop.SelectedItem = (AnStopBits)Properties.RealTimeSettings.Default.g_nStopBits;
            this.m_cmbParity.SelectedItem = (AnParity)Properties.RealTimeSettings.Default.g_nParity;
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and keeps the dialog open;
        /// the port must be one the serial manager lists.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            string csPortName = this.m_cmbPortName.Text;
            if (string.IsNullOrEmpty(csPortName))
            {
                MessageBox.Show(LanguageRes.Language.msgPortaSel);
                return;
            }
            if (!Program.ComunicationPortManager.ExistPortName(csPortName))
            {
                MessageBox.Show(LanguageRes.Language.msgPorta1 + csPortName + LanguageRes.Language.msgPorta2);
                return;
            }
            if (m_cmbBoundRate.SelectedItem == null)
            {
                MessageBox.Show(LanguageRes.Language.msgVel);
                return;
            }
            if (m_cmbBitsStop.SelectedItem == null)
            {
                MessageBox.Show(LanguageRes.Language.msgBitStop);
                return;
            }
            if (m_cmbParity.SelectedItem == null)
            {
                MessageBox.Show(LanguageRes.Language.msgPar);
                return;
            }
            if (m_cmbDataBits.SelectedItem == null)
            {
                MessageBox.Show(LanguageRes.Language.msgLunSel);
                return;
            }
            // Only the input port and line parameters are written, so the saved output port is
            // left unchanged; the enum selections are stored as integers, matching the casts used
            // when loading.
            Properties.RealTimeSettings.Default.g_csPortName = csPortName;
            Properties.RealTimeSettings.Default.g_nBoundRate=(int)m_cmbBoundRate.SelectedItem;
            Properties.RealTimeSettings.Default.g_nStopBits = (int)m_cmbBitsStop.SelectedItem;
            Properties.RealTimeSettings.Default.g_nDataBits = (int)m_cmbDataBits.SelectedItem;
            Properties.RealTimeSettings.Default.g_nParity = (int)m_cmbParity.SelectedItem;
            Properties.RealTimeSettings.Default.Save();
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Cancel saves nothing.
        /// </summary>
        private void m_btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        private void m_cmbPortName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
