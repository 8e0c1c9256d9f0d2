/*
 * Offers only those of the three schema names MAPPALE, FRAZIONAMENTO and AUSILIARIO that are not
 * already in the given list. Matching is exact and case-sensitive on Name. For example, a list
 * containing only MAPPALE leaves FRAZIONAMENTO and AUSILIARIO, and the first of them is
 * preselected. OK stores the selected item in m_cSchemaSel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnModInsert.xaml
    /// </summary>
    public partial class AnSchemaInsertDlg : Window
    {
        public AnData m_cSchemaSel;

        public AnSchemaInsertDlg(List<AnData> cSchemasList)
        {
            InitializeComponent();

            bool bMappale = false;
            bool bFrazPart = false;
            bool bAuxiliario = false;

            foreach (AnData trgData in cSchemasList)
            {
                if (trgData.Name == "MAPPALE")
                {
                    bMappale = true;
                }
                else if (trgData.Name == "FRAZIONAMENTO")
                {
                    bFrazPart = true;
                }
                else if (trgData.Name == "AUSILIARIO")
                {
                    bAuxiliario = true;
                }
            }

            List<AnData> cSchemas = new List<AnData>();

            if (!bMappale)
            {
                cSchemas.Add(new AnData("MAPPALE", "MAPPALE"));
            }
            if (!bFrazPart)
            {
                cSchemas.Add(new AnData("FRAZIONAMENTO", "FRAZIONAMENTO"));
            }
            if (!bAuxiliario)
            {
                cSchemas.Add(new AnData("AUSILIARIO", "AUSILIARIO"));
            }

            // When all three names already exist, the combo box gets no items, so OK stores null
            // in m_cSchemaSel.
            if (cSchemas.Count == 0)
            {
                return;
            }

            m_cmbSchema.DisplayMemberPath = "Name";
            m_cmbSchema.ItemsSource = cSchemas;
            m_cmbSchema.SelectedIndex = 0;
        }

        private void m_btnOk_Click_1(object sender, RoutedEventArgs e)
        {
            // The cast gives null if nothing is selected, and the dialog still closes with a true
            // result.
            m_cSchemaSel = m_cmbSchema.SelectedItem as AnData;
            DialogResult = true;
            Close();
        }

        private void m_btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
