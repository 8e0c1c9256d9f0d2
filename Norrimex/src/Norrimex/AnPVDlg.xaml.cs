/*
 * Modal dialog that asks for a point name and whether it is a vertex or a direction; callers
 * preset PuntoName and IsDirection, then read them back after a true DialogResult.
 */
using Norrimex.LanguageRes;
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPVDlg.xaml
    /// </summary>
    public partial class AnPVDlg : Window
    {
        // Proprietà
        string m_csPuntoName = "";
        bool m_bIsDirection;

        public string PuntoName { get { return m_csPuntoName; } set { m_csPuntoName = value; m_txtPointName.Text = value; } }
        /// <summary>
        /// Keeps both radio buttons consistent: vertex is checked exactly when the value is false.
        /// </summary>
        public bool IsDirection { get { return m_bIsDirection; } set { m_bIsDirection = value; m_rbIsVertex.IsChecked = !value; m_rbIsDirection.IsChecked = value; } }

        public AnPVDlg()
        {
            InitializeComponent();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void m_btnCampiona_Click(object sender, RoutedEventArgs e)
        {
            string csName;
            // A positive return from the point picker leaves the current text untouched.
            if (AnMenuController.SelectPointName(out csName) > 0)
                return;
            m_txtPointName.Text = csName;
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Fields are overwritten before validation, so an empty name still replaces the stored
            // values while the dialog stays open.
            m_csPuntoName = m_txtPointName.Text;
            m_bIsDirection = !m_rbIsVertex.IsChecked.Value;
            if (string.IsNullOrEmpty(m_csPuntoName))
            {
                Program.MessageBox(LanguageRes.Language.msgVertexReq);
                return;
            }
            //////////////////////////////////////////////
            DialogResult = true;
            this.Close();
        }
    }
}
