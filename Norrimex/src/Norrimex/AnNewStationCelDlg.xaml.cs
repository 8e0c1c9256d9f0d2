/*
 * Dialog that asks for a new station's name, comment and instrument height, filled in with the
 * given name and the current shared height. The caller reads the three properties after
 * DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnNewStationCelDlg.xaml
    /// </summary>
    public partial class AnNewStationCelDlg : Window
    {
        private string m_csStationName;
        private string m_csCommento;
        private double m_dHStrum;
        public string StationName
        {
            get { return m_csStationName; }
            set { m_csStationName = value; }
        }

        public string Commento
        {
            get { return m_csCommento; }
            set { m_csCommento = value; }
        }

        public double HStrum
        {
            get { return m_dHStrum; }
            set { m_dHStrum = value; }
        }

        public AnNewStationCelDlg(string csStationName)
        {
            InitializeComponent();

            this.m_txtNomeStazione.Text = csStationName;
            this.m_txthStrum.Text = Program.HStrumCurrent.ToString("f3");
        }

        /// <summary>
        /// The height is written to Program.HStrumCurrent before the name is checked, so it is kept
        /// even when an empty name leaves the dialog open.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            m_csStationName = this.m_txtNomeStazione.Text;
            m_csCommento=this.m_txtCommStazione.Text;
            m_dHStrum = AnUtility.ConvertToDouble(this.m_txthStrum.Text);
            Program.HStrumCurrent = m_dHStrum;
            if (String.IsNullOrEmpty(m_csStationName))
            {
                Program.MessageBox(LanguageRes.Language.msgStationNameReq);
                return;
            }
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Cancel ends with DialogResult false, and the properties are then not meant to be read.
        /// </summary>
        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }
    }
}
