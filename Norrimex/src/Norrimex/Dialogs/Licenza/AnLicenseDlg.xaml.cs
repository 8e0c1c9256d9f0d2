using System.Windows;
using System.Diagnostics;
using System.Windows.Media;

namespace Norrimex.Dialogs.Licenza
{
    /// <summary>
    /// Finestra per il CheckLicense
    /// </summary>
    public partial class AnLicenseDlg
    {
        private double m_dDayLeft;
        private bool m_isSubscription;
        /// <summary>
        /// Costruttore
        /// </summary>
        public AnLicenseDlg()
        {
            InitializeComponent();
            m_txtProgramName.Content = "MELBELIX 2023";

        }

        /// <summary>
        /// Costruttore
        /// </summary>
        public AnLicenseDlg(double dDayLeft, bool isSubscription)
        {
            // The fields are set before InitializeComponent, and the controls are used only after
            // it, once they exist.
            m_dDayLeft = dDayLeft;
            m_isSubscription = isSubscription;
            InitializeComponent();

            m_txtProgramName.Content = "MELBELIX 2023";

            if(m_isSubscription)
            {
                // The "0" format rounds to a whole number, so 4.6 days shows as 5 and 0.4 shows as
                // 0.
                m_txtDayAreMissing.Content = LanguageRes.Language.DayLeft.Replace("<N>", m_dDayLeft.ToString("0"));
                // The two thresholds overlap: at 0 days or less the text is red and Continue is
                // also hidden, so the only ways out are Exit, Login or Buy.
                if (m_dDayLeft <= 5)
                    m_txtDayAreMissing.Foreground = Brushes.Red;
                if (m_dDayLeft <= 0)
                    m_btnContinue.Visibility = Visibility.Hidden;
            }
            else
            {
                // Unlike AnLicense2021Dlg, no subscription hides the Buy button too. Hidden keeps
                // the layout space, so the rows do not move.
                m_bBuyBorder.Visibility = Visibility.Hidden;
                m_bDayLeft.Visibility = Visibility.Hidden;
            }
        }

        string m_csBuyLinkIT = "https://www.vendorsite.example/it/store/cart?add_id=52&qadd=1";
        string m_csBuyLinkEN = "https://www.vendorsite.example/en/store/cart?add_id=52&qadd=1";
        string m_csHelpLinkIT = "https://www.vendorsite.example/it/supporto";
        string m_csHelpLinkEN = "https://www.vendorsite.example/en/contacts";
        string m_csLearnLinkIT = "https://blog.vendorsite.example/cloud-topografia-e-catasto/";
        string m_csLearnLinkEN = "https://blog.vendorsite.example/en/topography-software/";
        string m_csYoutube = "https://www.youtube.com/user/VendorChannel/featured";

        #region Eventi
        /// <summary>
        /// Evento Click sul pulsante di uscita
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnExit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        /// <summary>
        /// Aprie la web page per fare l'acquisto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_licenseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the English links are used; the Italian fields are kept but never read.
            Process.Start(m_csBuyLinkEN);
        }
        /// <summary>
        /// Apre la web page di supporto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_HelpButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(m_csHelpLinkEN);
        }
        /// <summary>
        /// Evento Click per continuare
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnContinue_Click(object sender, RoutedEventArgs e)
        {
                DialogResult = true;
                Close();
        }

        /// <summary>
        /// Evento Click fatto pulire i dati della precedente licenza e fare il ogin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_LoginButton_Click(object sender, RoutedEventArgs e)
        {
            // Answering No leaves the stored licence untouched. Answering Yes resets it before the
            // login dialog opens.
            if (MessageBox.Show(LanguageRes.Language.NewLicenseWarning, "Melbelix", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;
            // A failed reset only shows a message, and the login dialog still opens.
            if (!Class.LicenseMngr.ResetLicense())
                MessageBox.Show("Error on getting new Melbelix License", "Melbelix");
            //Elimino la licenza salvata per farne una nuova
            AnLoginAndActiveDlg f = new AnLoginAndActiveDlg();
            // Modal, so the code below runs only after the login dialog has closed.
            f.ShowDialog();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // Only a successful login closes this dialog with true. Cancelling keeps it open, but
            // the licence has already been reset.
            if (f.DialogResult == true)
            {
                DialogResult = true;
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Evento Click sul link di apprendimento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_lnkMelbelixLearn_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Apre il canale YouTube
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_lnkMelbelixYoutube_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(m_csYoutube);
        }
    }
}
