/*
 * Reads an angle offset from the text box. OK parses it into VarAngle and closes with DialogResult
 * true, while Cancel closes with false.
 */
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Asks the value (gon) added to the angles of the selected points.
    /// </summary>
    public partial class AnVarAngleDlg : Window
    {
        public double VarAngle { get; set; }

        public AnVarAngleDlg()
        {
            InitializeComponent();
            m_txtVarAngle.Focus();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Non-numeric text shows a warning and keeps the dialog open, because ConvertToDouble
            // would silently read it as 0.
            if (!AnUtility.IsNumeric(m_txtVarAngle.Text))
            {
                Program.MessageBox("Attenzione, valore non numerico.");
                return;
            }
            VarAngle = AnUtility.ConvertToDouble(m_txtVarAngle.Text);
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
