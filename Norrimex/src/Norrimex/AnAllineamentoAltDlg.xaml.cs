/*
 * Two dialogs for entering a station: one fills the name, comment and instrument height for
 * editing, and the other leaves them empty for a new entry. Both show the caller's point
 * collection in the grid, so row edits change that same collection object. OK reads the three
 * fields back into the properties and closes only if a station name was entered.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnAllineamentoAltDlg.xaml
    /// </summary>
    public partial class AnAllineamentoAltDlg : Window
    {
        /// <summary>
        /// Filled only by the OK handler; before OK these hold nothing from the constructor
        /// arguments.
        /// </summary>
        private string m_csStazione;

        private double m_dHStrum;
        private string m_csCommento;

        private ObservableCollection<AnGlobalPoint> m_cPointsList;

        public string Stazione
        {
            get => m_csStazione;
            set => m_csStazione = value;
        }

        public double HStrum
        {
            get => m_dHStrum;
            set => m_dHStrum = value;
        }

        public string Commento
        {
            get => m_csCommento;
            set => m_csCommento = value;
        }

        public AnAllineamentoAltDlg(string csStazione, double dHStrum, string csCommento, ref ObservableCollection<AnGlobalPoint> cPointsList)
        {
            InitializeComponent();
            m_txtName.Text = csStazione;
            m_txtCommento.Text = csCommento;
            // Shown with three decimals, so a height of 1.5 appears as 1.500 in the current
            // culture's format.
            m_txtHStazione.Text = dHStrum.ToString("f3");
            m_cPointsList = cPointsList;
            m_dgPoints.ItemsSource = null;
            m_dgPoints.ItemsSource = m_cPointsList;
        }

        /// <summary>
        /// Used for a new entry; the text boxes keep whatever the XAML gives them.
        /// </summary>
        public AnAllineamentoAltDlg(ref ObservableCollection<AnGlobalPoint> cPointsList)
        {
            InitializeComponent();
            m_cPointsList = cPointsList;
            m_dgPoints.ItemsSource = null;
            m_dgPoints.ItemsSource = m_cPointsList;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            #region Ok button

            // These fields are written before validation, so a rejected OK still leaves the
            // properties changed while the dialog stays open.
            m_csStazione = m_txtName.Text;
            m_csCommento = m_txtCommento.Text;
            m_dHStrum = AnUtility.ConvertToDouble(m_txtHStazione.Text);

            // An empty name shows a message and returns without setting DialogResult, so the user
            // can correct it.
            if (string.IsNullOrEmpty(m_csStazione))
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgStationReq);
                return;
            }

            DialogResult = true;
            Close();
            #endregion
        }
    }
}
