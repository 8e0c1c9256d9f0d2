/*
 * Edits one comment string in a text box and returns it through Commento when OK is accepted.
 * Opened as a point comment, the dialog takes its title from msgCommPoint and accepts empty text.
 * Otherwise, OK with empty text shows msgCommReq and keeps the dialog open.
 */
using System.Windows;
using System.Windows.Controls;
using LanguageRes = Norrimex.LanguageRes;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnCommentoDlg.xaml
    /// </summary>
    public partial class AnCommentoDlg : Window
    {
        private string m_csCommento;
        private bool m_bIsCommPoint;

        public AnCommentoDlg(string csCommento, bool bIsCommPoint = false)
        {
            InitializeComponent();

            if (bIsCommPoint == true)
                this.Title = Norrimex.LanguageRes.Language.msgCommPoint;

            m_txtCommento.Text = csCommento;
            // Focus plus SelectAll lets typing replace the prefilled comment at once.
            m_txtCommento.Focus();
            m_txtCommento.SelectAll();

            m_bIsCommPoint = bIsCommPoint;

        }

        public string Commento
        {
            get { return m_csCommento; }
            set { m_csCommento = value; }
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Commento is filled only here, so before OK it returns null unless a caller has set
            // it.
            m_csCommento = m_txtCommento.Text;
            if (string.IsNullOrEmpty(m_csCommento) && !m_bIsCommPoint)
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgCommReq);
                return;
            }
            DialogResult = true;
            Close();
        }
    }
}
