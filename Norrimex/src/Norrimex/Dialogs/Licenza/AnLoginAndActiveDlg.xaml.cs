/*
 * Collects an account email and password, activates the license through the support library's
 * license manager, and reports the outcome through DialogResult. The constructor prefills any
 * email saved by an earlier successful login. The login handler validates the form, runs the
 * activation, and only on success saves the email and closes with true. The license dialogs open
 * this window modally after resetting the saved license, and close as successful when it returns
 * true.
 */
using System.Windows;
using System.Diagnostics;

namespace Norrimex.Dialogs.Licenza
{
    /// <summary>
    /// Finestra per il Login & Active
    /// </summary>
    public partial class AnLoginAndActiveDlg
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        public AnLoginAndActiveDlg()
        {
            InitializeComponent();

            m_txtProgramName.Content = "MELBELIX 2023";

            // With no saved email the cursor starts in the empty email field; otherwise the email
            // is filled in and focus moves to the password, so a returning user only types the
            // password.
            string csEmail = SupportLibrary.License2020Mngr.RegGetEmail();
            if (string.IsNullOrEmpty(csEmail))
            {
                m_csEmail.SelectAll();
                m_csEmail.Focus();
            }
            else
            {
                m_csEmail.Text = csEmail;
                m_csPassword.SelectAll();
                m_csPassword.Focus();
            }
        }
        string m_csRegisterLinkIT = "https://www.vendorsite.example/it/register?return=L2l0Lw==";
        string m_csRegisterLinkEN = "https://www.vendorsite.example/en/register?return=L2l0Lw==";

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
        /// Evento Click per il login e l'attivazione della licenza
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btmLogin_Click(object sender, RoutedEventArgs e)
        {
            string csErrorMessage = string.Empty;
            // When validation fails nothing else happens: the error labels set by ValidateForm
            // stay visible and the dialog remains open.
            if (ValidateForm())
            {
                // Activation counts as failed only when the status is not Success and the message
                // is also not "Success", so either signal alone lets the login proceed; on failure
                // the returned message is shown and the dialog stays open.
                if (SupportLibrary.License2020Mngr.ActiveMelbelix(m_csEmail.Text.Trim(), m_csPassword.Password.Trim(), out csErrorMessage) != LicUtility.PelvaRia.StatuseStatus.Success && (csErrorMessage != "Success"))
                {
                    MessageBox.Show(csErrorMessage, "Melbelix", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The email is stored only after a successful activation, so the constructor can
                // prefill it the next time.
                SupportLibrary.License2020Mngr.RegSaveEmail(m_csEmail.Text.Trim());
                DialogResult = true;
                Close();
           }

        }

        /// <summary>
        /// Valida i campi email e password che non siano vuoti
        /// </summary>
        /// <returns></returns>
        private bool ValidateForm()
        {
            // Every call first resets both fields to a slate-gray 1-pixel border with an empty,
            // hidden label, so errors from an earlier attempt vanish before the new checks.
            bool eResult = true;
            bool eEmail = true;
            bool ePassord = true;
            //Email
            m_LblEmailError.Content = "";
            m_LblEmailError.Visibility = System.Windows.Visibility.Hidden;
            m_cBorderEmail.BorderBrush = System.Windows.Media.Brushes.SlateGray;
            m_cBorderEmail.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
            //Password
            m_LblPasswordError.Content = "";
            m_LblPasswordError.Visibility = System.Windows.Visibility.Hidden;
            m_cBorderPassword.BorderBrush = System.Windows.Media.Brushes.SlateGray;
            m_cBorderPassword.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);

            // An empty email and one rejected by IsValidEmail get the same red 2-pixel border;
            // only the label text differs.
            if (string.IsNullOrEmpty(m_csEmail.Text.Trim()))
            {
                m_cBorderEmail.BorderBrush = System.Windows.Media.Brushes.Red;
                m_cBorderEmail.BorderThickness = new System.Windows.Thickness(2, 2, 2, 2);
                m_csEmail.SelectAll();
                m_csEmail.Focus();
                m_LblEmailError.Content = "Insert email!";
                m_LblEmailError.Visibility = System.Windows.Visibility.Visible;
                eEmail = false;
            }
            else
            {
                if (!Class.Utility.Utilities.IsValidEmail(m_csEmail.Text.Trim()))
                {
                    m_cBorderEmail.BorderBrush = System.Windows.Media.Brushes.Red;
                    m_cBorderEmail.BorderThickness = new System.Windows.Thickness(2, 2, 2, 2);
                    m_csEmail.SelectAll();
                    m_csEmail.Focus();
                    m_LblEmailError.Content = "Insert a valid email!";
                    m_LblEmailError.Visibility = System.Windows.Visibility.Visible;
                    eEmail = false;
                }
            }

            if (string.IsNullOrEmpty(m_csPassword.Password.Trim()))
            {
                m_cBorderPassword.BorderBrush = System.Windows.Media.Brushes.Red;
                m_cBorderPassword.BorderThickness = new System.Windows.Thickness(2, 2, 2, 2);
                m_csPassword.SelectAll();
                m_csPassword.Focus();
                m_LblPasswordError.Content = "Insert Password!";
                m_LblPasswordError.Visibility = System.Windows.Visibility.Visible;
                ePassord = false;
            }
            // The password check runs last and takes focus, so this block refocuses the email when
            // it failed; with both fields empty the cursor ends in the email box. eResult never
            // changes, so reaching the return means both fields passed.
            if (eEmail == false || ePassord == false)
            {
                if (eEmail == false)
                {
                    m_csEmail.SelectAll();
                    m_csEmail.Focus();
                    return false;
                }
                else if (ePassord == false)
                {
                    m_csPassword.SelectAll();
                    m_csPassword.Focus();
                    return false;
                }

            }
            return eResult;
        }
        #endregion

        /// <summary>
        /// Apre la pagina di registrazione al sito
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnCreateAccount_Click(object sender, RoutedEventArgs e)
        {
            // The dialog stays open, so a user can log in after registering.
            Process.Start(m_csRegisterLinkEN);
        }
    }
}
