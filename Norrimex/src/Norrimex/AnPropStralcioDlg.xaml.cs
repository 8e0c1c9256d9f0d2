/*
 * Lets the user pick areas from a grid for an extract whose name is read from the database. It
 * closes with DialogResult true only when at least one area in the list has Visible set; otherwise
 * it warns and stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPropStralcioDlg.xaml
    /// </summary>
    public partial class AnPropStralcioDlg : Window
    {
        private List<AnGlobalArea> m_cAreeList;

        public AnPropStralcioDlg(ref List<AnGlobalArea> cAreeList)
        {
            InitializeComponent();
            m_cAreeList = cAreeList;
            m_dgAree.ItemsSource = null;
            // The grid is bound to the same list instance the caller passed, so the Visible flags
            // tested on OK are read from that list.
            m_dgAree.ItemsSource = m_cAreeList;

            String strEstName;
            Program.Database.GetEstrattoName(out strEstName);

            m_txtNomeEstratto.Text = strEstName;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool bSelected = false;
            // Stops at the first visible area; an empty list counts as nothing selected.
            foreach (AnGlobalArea cArea in m_cAreeList)
            {
                if (cArea.Visible)
                {
                    bSelected = true;
                    break;
                }
            }

            if (!bSelected)
            {
                Program.MessageBox("Attenzione nessuna Particella selezionata.");
                return;
            }

            this.DialogResult = true;
            this.Close();
        }
       
    }
}
