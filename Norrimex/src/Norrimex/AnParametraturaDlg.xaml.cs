/*
 * WPF dialog that reads two step values and a cross length from text boxes and exposes them
 * through properties. OK converts the text with AnUtility.ConvertToDouble and closes with
 * DialogResult true only when both steps are positive. Cancel closes with false.
 */
using System.Windows;

using Autodesk.AutoCAD.DatabaseServices;

namespace Norrimex
{
    public partial class AnParametraturaDlg : Window
    {
        private double m_dPassoX;
        private double m_dPassoY;
        private double m_dLenCroci;

        public double PassoX
        {
            set { m_dPassoX = value; }
            get { return m_dPassoX; }
        }
        public double PassoY
        {
            set { m_dPassoY = value; }
            get { return m_dPassoY; }
        }
        public double LenCroci
        {
            set { m_dLenCroci = value; }
            get { return m_dLenCroci; }
        }

        public AnParametraturaDlg()
        {
            InitializeComponent();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The fields are written before validation, so after a rejected OK the properties
            // already hold the rejected values.
            m_dPassoX = AnUtility.ConvertToDouble(m_txtPassoX.Text);
            m_dPassoY = AnUtility.ConvertToDouble(m_txtPassoY.Text);
            m_dLenCroci = AnUtility.ConvertToDouble(m_txtLenCroci.Text);

            // Only the two steps are checked, so a zero or negative cross length is accepted. An X
            // step of "0" shows the message and returns without closing, so the user can correct
            // it.
            if (m_dPassoX <= 0 || m_dPassoY <= 0)
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgInvalidParam);
                return;
            }

            this.DialogResult = true;
            this.Close();
        }
    }
}
