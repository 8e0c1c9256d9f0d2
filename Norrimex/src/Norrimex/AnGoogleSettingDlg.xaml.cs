/*
 * Edits the Google API key held in the user settings: the box starts with the stored value, OK
 * writes the trimmed text back and saves, and Cancel closes with false.
 */
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// The Google API key, kept in the user settings.
    /// </summary>
    public partial class AnGoogleSettingDlg : Window
    {
        public AnGoogleSettingDlg()
        {
            InitializeComponent();
            m_txtApiKey.Text = Properties.Settings.Default.GoogleApiKey;
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Trimmed so spaces around a pasted key are not saved with it.
            Properties.Settings.Default.GoogleApiKey = m_txtApiKey.Text.Trim();
            Properties.Settings.Default.Save();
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
