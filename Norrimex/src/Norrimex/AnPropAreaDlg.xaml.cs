/*
 * Dialog that asks for the name of a new area, filled in with the given name; NameSel holds the
 * accepted name when DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPropAreaDlg.xaml
    /// </summary>
    public partial class AnPropAreaDlg : Window
    {
        private string m_csNameSel;

        public string NameSel
        {
            get { return m_csNameSel; }
            set { m_csNameSel = value; }
        }

        public AnPropAreaDlg(string csAreaName)
        {
            InitializeComponent();
            this.m_txtAreaName.Text = csAreaName;
            m_btnOk.Focus();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        /// <summary>
        /// The dialog stays open on an empty name or on a name for which ExistAreaPropostaName
        /// reports true, so an accepted name is never empty.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            m_csNameSel = this.m_txtAreaName.Text;
            if (String.IsNullOrEmpty(m_csNameSel))
            {
                Program.MessageBox("Attenzione il campo Nome Area è obbligatorio.");
                return;
            }
            if (Program.EngineMng.ExistAreaPropostaName(m_csNameSel))
            {
                Program.MessageBox("Attenzione Nome Area già presente. Digitare un Nome differente.");
                return;
            }
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Runs after the constructor, so focus ends on the name box with its text selected rather
        /// than on OK.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.m_txtAreaName.Focus();
            this.m_txtAreaName.SelectAll();
        }
    }
}
