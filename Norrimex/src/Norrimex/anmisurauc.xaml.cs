/*
 * Measuring panel built around a combo box of stations taken from the engine. InitializeControls
 * fills the list and keeps the user's earlier choice when a station with the same Name is still
 * present. Measure, sample and select buttons each need a selected station and pass it to
 * AnMenuController; sampling repeats until the controller returns false and then redraws and
 * refreshes the program's controls. A text box lets the user look up a point by name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnMisuraUc.xaml
    /// </summary>
    public partial class AnMisuraUc : System.Windows.Controls.UserControl
    {
        #region Costruttore

        public AnMisuraUc()
        {
            this.InitializeComponent();
        }

        public void InitializeControls()
        {
            List<AnObject> cLibList;
            // Stations are derived from the libretto objects, so the libretto is read first and
            // then passed to GetStationsList.
            Program.EngineMng.GetLibretto(out cLibList);

            List<AnData> cStationsList;
            Program.EngineMng.GetStationsList(cLibList, out cStationsList, false, false);

            this.InitializeControls(cStationsList);
        }


        public void InitializeControls(List<AnData> cStationsList)
        {
            // Salva record selez.
            AnData cStation = null;
            // The current choice is saved before ItemsSource is replaced, because rebinding the
            // list drops the selection.
            if (m_cmbStations.SelectedItem != null)
                cStation = m_cmbStations.SelectedItem as AnData;
            m_txtNomePunto.Text = "";

            // Re-popola la combobox con i risultati trovati.
            m_cmbStations.DisplayMemberPath = "Name";
            m_cmbStations.ItemsSource = cStationsList;

            // With an empty list the combo box is left with no selection, so the buttons below
            // report that no station is chosen.
            if (cStationsList.Count == 0)
                return;
            // Posiziona sul primo elemento
            try
            {
                if (m_cmbStations.Items.Count > 0)
                    m_cmbStations.SelectedIndex = 0;
            }
            catch { }

            // Posiziona su selezione precedente
            if (cStation != null)
            {
                // Matching is by Name, since the new list holds different objects; the first
                // station with that name is selected, and if none matches the first item stays
                // selected.
                foreach (AnData cItem in m_cmbStations.Items)
                {
                    if (cItem.Name == cStation.Name)
                    {
                        m_cmbStations.SelectedItem = cItem;
                        return;
                    }
                }
            }
        }


        
        #endregion


        #region Event Handler

        private void m_btnCampiona_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, including after an empty list was
            // loaded.
            if (m_cmbStations.SelectedIndex == -1)
            {
                Program.MessageBox(LanguageRes.Language.msgNoStationSel);
                return;
            }

            // Misura Combobox sel.
            AnData cStation = m_cmbStations.SelectedItem as AnData;

            // Misura
            while (AnMenuController.CampionaPolyline(cStation));

            // Rinfresca
            Program.PromptMng.Regen();
            // Redraw and control refresh run once, after the sampling loop has ended.
            Program.InitializeControls();
        }


        #endregion

        private void m_btnMisura_Click(object sender, RoutedEventArgs e)
        {
            if (m_cmbStations.SelectedIndex == -1)
            {
                Program.MessageBox(LanguageRes.Language.msgNoStationSel);
                return;
            }
            
            // Misura Combobox sel.
            AnData cStation = m_cmbStations.SelectedItem as AnData;

            // Misura
            string csName;
            AnMenuController.Misura(cStation, out csName);
            // Shows the point name that Misura returned through its out parameter.
            m_txtNomePunto.Text = csName;
        }

        private void m_btnFind_Click(object sender, RoutedEventArgs e)
        {
            FindPoint();
        }

        private void FindPoint()
        {
            string csPoint = m_txtPointName.Text;
            // An empty or null name starts no search.
            if (string.IsNullOrEmpty(csPoint))
               return;
            Program.EngineMng.FindPoint(csPoint);
        }

        private void m_txtPointName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Selecting the text lets the user type the next name straight over the previous
                // one.
                m_txtPointName.SelectAll();
                FindPoint();
            }
        }

        private void m_cmbStations_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each change of station sends a single control character (code 27) to the command
            // prompt.
            Program.PromptMng.SendCommand(((Char)27).ToString());
        }

        private void m_btnSeleziona_Click(object sender, RoutedEventArgs e)
        {
            if (m_cmbStations.SelectedIndex == -1)
            {
                Program.MessageBox(LanguageRes.Language.msgNoStationSel);
                return;
            }

            // Misura
            AnMenuController.SelectAndAddPoints(m_cmbStations.SelectedItem as AnData);
        }

    }
}
