/*
 * Shows text lines in an editable grid and returns the edited lines after the user confirms. Each
 * line is wrapped as the Name of an AnData row. Saving reads the Names back in order into
 * LinesOut.
 */
using System.Collections.Generic;
using System.Windows;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnFilePregeoDlg.xaml
    /// </summary>
    public partial class AnFilePregeoDlg : Window
    {
        /// <summary>
        /// Stays null unless Save is confirmed, so callers should read it only after a true dialog
        /// result.
        /// </summary>
        public List<string> LinesOut;
        private List<AnData> m_cLinesData;

        public AnFilePregeoDlg(List<string> cLinesList)
        {
            InitializeComponent();
            m_cLinesData = new List<AnData>();
            foreach (string csLine in cLinesList)
            {
                AnData trg1Data = new AnData(csLine, "");
                m_cLinesData.Add(trg1Data);
            }
            m_dgLines.ItemsSource = m_cLinesData;
        }

        private void m_btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Declining the confirmation leaves the dialog open and LinesOut unchanged.
            if(!Program.MessageBox("Attenzione, sicuro di aggiornare il Libretto in base alle modifiche effettuate?", true))
            {
                return;
            }
            LinesOut = new List<string>();
            foreach (AnData trgData in m_cLinesData)
            {
                // Row order and count follow m_cLinesData, so the output has one line for each
                // input line.
                LinesOut.Add(trgData.Name);
            }

            DialogResult = true;
            Close();
        }
    }
}
