/*
 * Navigates the embedded browser to the typed address. After each navigation it writes the reached
 * address back into the box, so links followed inside the page show there too.
 */
using System;
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// A plain browser window (the territorial web services), modeless beside the drawing.
    /// </summary>
    public partial class AnWebBrowserDlg : Window
    {
        public AnWebBrowserDlg()
        {
            InitializeComponent();
        }

        private void m_btnGo_Click(object sender, RoutedEventArgs e)
        {
            string csAddress = m_txtAddress.Text.Trim();
            if (csAddress.Length == 0)
                return;
            if (!csAddress.Contains("://"))
                csAddress = "http://" + csAddress;
            Uri cUri;
            if (!Uri.TryCreate(csAddress, UriKind.Absolute, out cUri))
            {
                Program.MessageBox("Attenzione, indirizzo non valido.");
                return;
            }
            m_cBrowser.Navigate(cUri);
        }

        private void m_cBrowser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            if (e.Uri != null)
                m_txtAddress.Text = e.Uri.ToString();
        }
    }
}
