/*
 * Lists the installed CAD versions in a grid and lets the user pick one. On load it reads a fixed
 * sequence of per-release registry keys, shows each product found, and preselects the saved
 * executable, or the first row when nothing has been saved yet. The button named m_btnCancel and a
 * double-click both go through StartAutocad. StartAutocad saves the chosen path and the intro
 * checkbox to the user settings, calls Program.StartAutocad unless the window is in info mode, and
 * then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Diagnostics;
using LaunchNorrimex;
using LaunchNorrimex.LanguageRes;
using LaunchNorrimex.Properties;

namespace Norrimex
{
    public partial class AnHelpPreviewDlg : Window
    {
        private bool m_bIsInfo;

        public AnHelpPreviewDlg(bool bIsInfo)
        {
            InitializeComponent();

            m_bIsInfo = bIsInfo;

            // In info mode the button that would start the program reads as the localized Close
            // text instead.
            if (bIsInfo)
            {
                m_btnCancel.Content = LaunchNorrimex.LanguageRes.Language.Close;
            }
        }
  
        private void m_linkVideo1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            bool bViewIntro = Settings.Default.ViewIntro;
            // When the box stays checked, the next start without arguments shows this window again
            // instead of starting directly.
            m_ckStartView.IsChecked = bViewIntro;
            
            InitDataGrid();
        }

        private void m_btnView_Click(object sender, RoutedEventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = "http://www.product-intro.example/intro";
            process.StartInfo.Verb = "Open";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            process.Start();
        }

        private void InitDataGrid()
        {
            // Rows keep the order of the keys below, so the first installation found under the
            // earliest key becomes the default selection.
            List<AnData> alData = new List<AnData>();

            List<AnData> alVer = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R18.0");
            alData.AddRange(alVer);
            
            List<AnData> alVer18_1 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R18.1");
            alData.AddRange(alVer18_1);
            
            List<AnData> alVer18_2 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R18.2");
            alData.AddRange(alVer18_2);
            
            List<AnData> alVer19 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R19.0");
            alData.AddRange(alVer19);

            List<AnData> alVer19_1 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R19.1");
            alData.AddRange(alVer19_1);

            List<AnData> alVer2021 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R20.0");
            alData.AddRange(alVer2021);

            List<AnData> alVer2021_1 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R20.1");
            alData.AddRange(alVer2021_1);

            List<AnData> alVer2022 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R21.0");
            alData.AddRange(alVer2022);

            List<AnData> alVer2023 = GetAutocadList("SOFTWARE\\Autodesk\\AutoCAD\\R22.0");
            alData.AddRange(alVer2023);

            m_dgAcad.ItemsSource = alData;

            string csDefAcadExe = Settings.Default.AcadPath;

            if (string.IsNullOrEmpty(csDefAcadExe))
            {
                if (alData.Count > 0)
                {
                    m_dgAcad.SelectedItem = alData[0];
                }
                return;
            }

            // The saved path is compared by exact, case-sensitive text. For example, Value C:\CAD
            // gives C:\CAD\acad.exe. If no row matches, nothing is selected; if several match, the
            // last one wins.
            foreach (AnData adata in m_dgAcad.Items)
            {
                if ((adata.Value + "\\acad.exe") == csDefAcadExe)
                {
                    m_dgAcad.SelectedItem = adata;
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the key is missing. Only child keys with a non-empty
        /// ProductName string become rows, and AcadLocation may be null.
        /// </summary>
        private List<AnData> GetAutocadList(string csAcadSubKeyName)
        {
            List<AnData> alData = new List<AnData>();

            RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(csAcadSubKeyName, false);

            if (reg != null)
            {
                string[] csSubKeyNames = reg.GetSubKeyNames();

                foreach (string name in csSubKeyNames)
                {
                    reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(csAcadSubKeyName + "\\" + name, false);

                    if (reg != null)
                    {
                        string csVersion = reg.GetValue("ProductName") as string;
                        if (!string.IsNullOrEmpty(csVersion))
                        {
                            string csLocation = reg.GetValue("AcadLocation") as string;
                            AnData adata = new AnData(csVersion, csLocation);
                            alData.Add(adata);
                        }
                    }
                }
            }
            return alData;
        }

        /// <summary>
        /// This button starts the selected program rather than cancelling.
        /// </summary>
        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            StartAutocad();
        }

        private void m_dgAcad_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            StartAutocad();
        }

        private void StartAutocad()
        {
            try
            {
                // Without a selection the window stays open after the message.
                if (m_dgAcad.SelectedIndex == -1)
                {
                    MessageBox.Show(LaunchNorrimex.LanguageRes.Language.NoAutocadSel);
                    return;
                }

                // The path is built the same way as in InitDataGrid, so the saved value reselects
                // this row next time. A row whose location is null throws here, and the catch
                // below shows the error.
                string csPath = (m_dgAcad.SelectedItems[0] as AnData).Value.ToString() + "\\acad.exe";
                bool bViewIntro = (bool) m_ckStartView.IsChecked.Value;
                Settings.Default.ViewIntro = bViewIntro;
                Settings.Default.AcadPath = csPath;
                // Saving persists both values for Main's next run, even when the start below then
                // fails.
                Settings.Default.Save();

                if (!m_bIsInfo)
                {
                    Program.StartAutocad(csPath);
                }

                // The window closes only when the start succeeded; on an exception it stays open
                // so another row can be tried.
                this.Close();
            }

            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
    }
}
