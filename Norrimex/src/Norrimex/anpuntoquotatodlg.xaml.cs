/*
 * Dialog for editing a point's name, Quota, HPrisma and comment. On OK it writes the parsed values
 * into its public fields and returns true, and the caller reads them afterwards. Numbers are shown
 * with three decimals, e.g. 12.34567 appears as 12.346, so an unedited value comes back rounded.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnPuntoQuotatoDlg.xaml
    /// </summary>
    public partial class AnPuntoQuotatoDlg : Window
    {
        public string PointName;
        public string Commento;

        public double Quota;
        public double HPrisma;

        public AnPuntoQuotatoDlg(string csName, double dQuota, bool bIsGPS, double dHPrisma, string csCommento)
        {
            InitializeComponent();

            m_txtName.Text = csName;
            m_txtQuota.Text = dQuota.ToString("f3");
            m_txtHPrisma.Text = dHPrisma.ToString("f3");
            m_txtComm.Text = csCommento;

            // For a GPS point the HPrisma box is labelled H Antenna; the value is stored in
            // HPrisma either way.
            if (bIsGPS)
            {
                m_lblHPrisma.Content = "H Antenna";
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            PointName = m_txtName.Text;
            Quota = AnUtility.ConvertToDouble(m_txtQuota.Text);
            Commento = m_txtComm.Text;
            HPrisma = AnUtility.ConvertToDouble(m_txtHPrisma.Text);

            DialogResult = true;
            Close();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Focuses the Quota box and selects its text, so typing replaces the current value.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_txtQuota.Focus();
            m_txtQuota.SelectAll();
        }
    }
}
