using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Shows one code of the codes list: name, value and the drawing of its block.
    /// </summary>
    public partial class AnCodeDlg : Window
    {
        public AnCodeDlg(AnCode cCode)
        {
            InitializeComponent();
            if (cCode == null)
                return;
            m_txtName.Text = cCode.Name;
            m_txtValue.Text = cCode.Value == null ? "" : cCode.Value.ToString();
            m_txtPathDwg.Text = cCode.PathDwg;
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
