/*
 * Dialog for browsing and editing a list of AnCode entries in the m_dgCodici grid. The grid is
 * bound to the very collection the caller passes in, so added codes and changed paths land in the
 * caller's list. Codes can be appended from a text file, saved to a file, linked to a DWG block
 * through a hyperlink in a row, or have their DWG link reset. When opened with bisSelected set, a
 * select button appears that returns the first selected code's value through CodeSelected with
 * DialogResult true. File work goes through AnCodiciMng, and each grid change ends with
 * Items.Refresh so the rows redraw.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnGestCodiciDlg.xaml
    /// </summary>
    public partial class AnGestCodiciDlg : Window
    {
        /// <summary>
        /// Shares the caller's collection instance and also serves as the grid's ItemsSource.
        /// </summary>
        ObservableCollection<AnCode> m_cCodiciList;

        /// <summary>
        /// Stays empty until m_btnSelectCode_Click fills it; the caller reads it through
        /// CodeSelected after the dialog closes with true.
        /// </summary>
        string m_csCodeSelected = "";

        
        public string CodeSelected
        {
            get { return m_csCodeSelected; }
            set { m_csCodeSelected = value; }
        }

        public ObservableCollection<AnCode> CodiciList
        {
            get { return m_cCodiciList; }
            set { m_cCodiciList = value; }
        }

        public AnGestCodiciDlg(ObservableCollection<AnCode> cCodiciList, bool bisSelected = false)
        {
            InitializeComponent();
            m_cCodiciList = cCodiciList;
            m_dgCodici.ItemsSource = m_cCodiciList;

            // The select button is made visible only in this mode; otherwise it keeps the
            // visibility the markup gives it.
            if(bisSelected) m_btnSelectCode.Visibility = Visibility.Visible;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Runs for a hyperlink inside a grid row, whose AnCode comes from the hyperlink's
        /// DataContext. Cancelling the file dialog leaves the code untouched. Otherwise
        /// AnCodiciMng.SaveFileDwg takes the chosen file and returns through csPathDwg the path
        /// that is stored on the code.
        /// </summary>
        private void OnHyperlinkClick(object sender, RoutedEventArgs e)
        {
            AnCode cSelCode = (e.OriginalSource as Hyperlink).DataContext as AnCode;

            System.Windows.Forms.OpenFileDialog cOpenDwgDialog = new System.Windows.Forms.OpenFileDialog();
            cOpenDwgDialog.Filter = "Blocco Dwg (*.dwg)|*.dwg";
            if (cOpenDwgDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;

            string csPathDwg = "";
            AnCodiciMng.SaveFileDwg(cOpenDwgDialog.FileName, ref csPathDwg);    
            
            cSelCode.PathDwg = csPathDwg;
            // Redraws the rows so the new PathDwg value shows.
            m_dgCodici.Items.Refresh();
        }
        

        /// <summary>
        /// Adds the codes read by AnCodiciMng.LoadCodici to the existing list instead of replacing
        /// it, so loading the same file twice lists its entries twice.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Txt files|*.txt|Dat files|*.dat|Csv files|*.csv|All files|*.*";
            if (openFileDialog.ShowDialog() != true) return;

            ObservableCollection<AnCode> cCodiciList;
            AnCodiciMng.LoadCodici(openFileDialog.FileName, out cCodiciList);
            foreach (AnCode cCode in cCodiciList)
            {
                m_cCodiciList.Add(cCode);
            }
            m_dgCodici.Items.Refresh();
        }

        private void m_btnSaveCodes_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Dat files|*.dat|All files|*.*";
            // Suggests the name codici; the whole list is written, not only the selected rows.
            saveFileDialog.FileName = "codici";
            if (saveFileDialog.ShowDialog() != true) return;

            AnCodiciMng.SaveCodici(saveFileDialog.FileName, m_cCodiciList);
        }

        /// <summary>
        /// With no row selected, shows a message and stops. After confirmation, it clears the DWG
        /// link of every selected row by setting PathDwg to the localized Select text.
        /// </summary>
        private void m_btnDelBlocks_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgCodici.SelectedItems.Count == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgNoRowSel, false);
                return;
            }

            if (!Program.MessageBox(LanguageRes.Language.msgSureRemoveBlocks, true))
                return;

            for (int i = 0; i < m_dgCodici.SelectedItems.Count; i++)
            {
                AnCode cCode = m_dgCodici.SelectedItems[i] as AnCode;
                cCode.PathDwg = LanguageRes.Language.Select;
            }
            m_dgCodici.Items.Refresh();
        }

        /// <summary>
        /// Uses only the first selected row, even when several are selected; with none selected the
        /// click does nothing and the dialog stays open.
        /// </summary>
        private void m_btnSelectCode_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgCodici.SelectedItems.Count == 0) return;

            AnCode cCode = m_dgCodici.SelectedItems[0] as AnCode;
            
            m_csCodeSelected = cCode.Value.ToString();

            DialogResult = true;

            Close();
        }

        private void m_btnViewCode_Click(object sender, RoutedEventArgs e)
        {
            if (m_dgCodici.SelectedItems.Count == 0) return;

            // Opens AnCodeDlg on the first selected code; that dialog's result is not used.
            AnCodeDlg cDlg = new AnCodeDlg(m_dgCodici.SelectedItems[0] as AnCode);
            Program.ShowDialog(cDlg);
        }
    }
}
