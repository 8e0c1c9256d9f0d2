/*
 * Collects the options for a WGS84 export: field separator, degree replacement text, UTM zone, one
 * of two GB zones and an ordered list of output columns. The last saved options are restored from
 * the application settings on load. The add and remove buttons keep a parallel list of column
 * identifiers and a set of grid header columns in step. OK validates the input, saves everything
 * back to the settings and builds an AnExportWgs84 from the same values for the caller to read
 * through ExportWgs84.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnExportWgs84Dlg.xaml
    /// </summary>
    public partial class AnExportWgs84Dlg : Window
    {

        #region Fields (2) 

        /// <summary>
        /// Set only when OK succeeds, so it stays null after a cancel.
        /// </summary>
        private AnExportWgs84 m_cExportWgs84;

        internal AnExportWgs84 ExportWgs84
        {
            get { return m_cExportWgs84; }
            set { m_cExportWgs84 = value; }
        }

        /// <summary>
        /// Column identifiers in output order. Entry i always matches grid column i, whose header
        /// is the label shown to the user.
        /// </summary>
        List<string> m_cColumns = new List<string>();

        #endregion Fields 

        #region Constructors (1) 

        public AnExportWgs84Dlg()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (5) 

        // Private Methods (5) 

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a stored value of 2 selects the east button. Any other value, including 1 or an
            // unset 0, selects west.
            if (Properties.Settings.Default.Wgs84FusoGB == 2)
                m_rbGBEst.IsChecked = true;

            else
                m_rbGBOvest.IsChecked = true;

            this.m_txtSep.Text = Properties.Settings.Default.Wgs84Separator;
            this.m_txtSostGradi.Text = Properties.Settings.Default.Wgs84SostGradi;
            this.m_txtFusoUTM.Text = Properties.Settings.Default.Wgs84FusoUTM.ToString();
            this.m_cmbColumns.SelectedIndex = 0;

            // The setting holds comma-separated "header@identifier" pairs, the format written by
            // OK. For example, "A@x,B@y" restores identifiers x and y under grid headers A and B.
            string strColumns = Properties.Settings.Default.Wgs84Columns;
            if (!String.IsNullOrEmpty(strColumns))
            {
                string[] vColumns = strColumns.Split(',');
                foreach (string strCol in vColumns)
                {
                    string[] v = strCol.Split('@');
                    m_cColumns.Add(v[1]);

                    System.Windows.Controls.DataGridTextColumn dgCol = new System.Windows.Controls.DataGridTextColumn();
                    dgCol.Header = v[0];
                    this.m_dgFileCol.Columns.Add(dgCol);
                }
            }
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {

            // OK is refused until at least one column has been chosen. The dialog stays open.
            if (m_cColumns.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoColSel);
                return;
            }

            string strSep = m_txtSep.Text;
            string strSostGradi = m_txtSostGradi.Text;
            // Non-numeric text keeps the dialog open with the zone box focused, before any setting is modified.
            int iFusoUTM;
            if (!int.TryParse(m_txtFusoUTM.Text, out iFusoUTM))
            {
                m_txtFusoUTM.Focus();
                m_txtFusoUTM.SelectAll();
                return;
            }
            // The east/west choice is stored as 2 or 1, matching the check made on load.
            int iFusoGB = 0;
            if (m_rbGBEst.IsChecked.Value == true)
            {
                Properties.Settings.Default.Wgs84FusoGB = 2;
                iFusoGB = 2;
            }
            else
            {
                Properties.Settings.Default.Wgs84FusoGB = 1;
                iFusoGB = 1;
            }
            Properties.Settings.Default.Wgs84FusoUTM = iFusoUTM;
            Properties.Settings.Default.Wgs84Separator = strSep;
            Properties.Settings.Default.Wgs84SostGradi = strSostGradi;

            // Rebuilds the "header@identifier" list from the grid headers and the identifiers by
            // index. This works because both lists always have the same length. With two columns
            // the loop adds a comma only after the first pair.
            string strColumns = "";
            for (int i = 0; i < m_cColumns.Count; i++)
            {
                string strCol = m_dgFileCol.Columns[i].Header?.ToString() + "@" + m_cColumns[i];
                strColumns += strCol;
                if (i != m_cColumns.Count - 1)
                    strColumns += ",";
            }
            Properties.Settings.Default.Wgs84Columns = strColumns;
            // Settings are saved before the export object is built, so the choices persist even if
            // the caller does nothing with the result.
            Properties.Settings.Default.Save();

            this.m_cExportWgs84 = new AnExportWgs84(strSep, strSostGradi, iFusoGB, iFusoUTM,  m_cColumns);
            this.DialogResult = true;
            this.Close();
        }

        private void m_btnAddCol_Click(object sender, RoutedEventArgs e)
        {
            if (m_cmbColumns.SelectedIndex == -1)
                return;

            ComboBoxItem item = m_cmbColumns.SelectedItem as ComboBoxItem;
            // The ComboBoxItem's Name serves as the column identifier passed to the export. Its
            // Content becomes the visible header.
            m_cColumns.Add(item.Name);   
            System.Windows.Controls.DataGridTextColumn dgCol = new System.Windows.Controls.DataGridTextColumn();
            dgCol.Header = item.Content;
            this.m_dgFileCol.Columns.Add(dgCol);
        }

        private void m_btnDelCol_Click(object sender, RoutedEventArgs e)
        {
            // The last entry is removed from both lists together, so they stay the same length.
            // Pressing the button with no columns does nothing.
            if (this.m_dgFileCol.Columns.Count > 0)
            {
                m_cColumns.RemoveAt(m_cColumns.Count - 1);
                this.m_dgFileCol.Columns.RemoveAt(this.m_dgFileCol.Columns.Count - 1);
            }
        }

        #endregion Methods 
    }
}
