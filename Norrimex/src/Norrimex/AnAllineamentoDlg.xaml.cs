/*
 * Edits an orientation setup: origin point, orientation point, angle, height, comment, an
 * auxiliary-distance flag and the caller's list of observed points. One constructor fills the
 * fields from an existing entry, and the other starts with zeroed angle and height. On OK the
 * controls are copied into the properties and three checks run in order. Only when all pass does
 * the dialog close with a true result. The two instrument-check handlers keep a "*S* " prefix on
 * the comment in step with that checkbox.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DalneRex;


namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnAllineamentoDlg.xaml
    /// </summary>
    public partial class AnAllineamentoDlg : Window
    {
        /// <summary>
        /// Backing fields, set only by the OK handler and read by the caller through the
        /// properties.
        /// </summary>
        private string m_csPuntoOrig;
        private string m_csPuntoOrient;
        private double m_dAngolo;
        private string m_csCommento;
        private double m_dAltezza;
        private bool m_bIsAux;

        private ObservableCollection<AnGlobalPoint> m_cPointsList;

        public string PuntoOrig
        {
            get => m_csPuntoOrig;
            set => m_csPuntoOrig = value;
        }

        public string PuntoOrient
        {
            get => m_csPuntoOrient;
            set => m_csPuntoOrient = value;
        }

        public double Angolo
        {
            get => m_dAngolo;
            set => m_dAngolo = value;
        }

        public string Commento
        {
            get => m_csCommento;
            set => m_csCommento = value;
        }

        public double Altezza
        {
            get => m_dAltezza;
            set => m_dAltezza = value;
        }

        public bool IsAux
        {
            get => m_bIsAux;
            set => m_bIsAux = value;
        }

        /// <summary>
        /// Returns the same collection object the grid shows, so it holds any grid edits.
        /// </summary>
        public ObservableCollection<AnGlobalPoint> PointsList
        {
            get => m_cPointsList;
            set => m_cPointsList = value;
        }

        // Costruttore per Modifica
        public AnAllineamentoDlg(string csPuntoOrig, string csPuntoOrient, double dAngolo, string csCommento, double dAltezza, bool bIsAux, ObservableCollection<AnGlobalPoint> cPointsList)
        {
            InitializeComponent();
            m_txtName.Text = csPuntoOrig;
            m_txtPntOrient.Text = csPuntoOrient;
            m_txtCommento.Text = csCommento;
            // Angle and height are shown with two decimals, so 12.5 becomes 12.50.
            m_txtAngolo.Text = dAngolo.ToString("f2");
            m_txtHStation.Text = dAltezza.ToString("f2");
            m_ckDistAux.IsChecked = bIsAux;

            m_cPointsList = cPointsList;
            m_dgPoints.ItemsSource = null;
            m_dgPoints.ItemsSource = m_cPointsList;
        }

        // Costruttore per Inserimento
        public AnAllineamentoDlg(ObservableCollection<AnGlobalPoint> cPointsList)
        {
            InitializeComponent();
            // New entries start at zero so the OK handler always has numeric text to convert.
            m_txtAngolo.Text = "0.00";
            m_txtHStation.Text = "0.00";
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
            m_csPuntoOrig = m_txtName.Text;
            m_csPuntoOrient = m_txtPntOrient.Text;
            m_csCommento = m_txtCommento.Text;
            m_dAngolo = AnUtility.ConvertToDouble(m_txtAngolo.Text);
            m_dAltezza = AnUtility.ConvertToDouble(m_txtHStation.Text);
            m_bIsAux = m_ckDistAux.IsChecked.Value;

            // Checks run in this order: an origin point is required, then at least one observed
            // point, then a single observed point when the auxiliary-distance box is ticked. The
            // first check that fails shows its message and keeps the dialog open.
            if (string.IsNullOrEmpty(m_csPuntoOrig))
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgPointOrigReq);
                return;
            }

            if (m_cPointsList.Count == 0)
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgNoPointsOssInsert);
                return;
            }
            // With the auxiliary flag set, exactly one observed point is accepted, because the
            // empty-list case is already rejected above.
            if (m_bIsAux && m_cPointsList.Count > 1)
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgOnlyPointOssDistAux);
                return;
            }
            DialogResult = true;
            Close();
            #endregion
        }

        private void m_ckDistAux_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Both checked and unchecked go through SetAllStrum, which rebuilds the prefix from the
        /// current checkbox state.
        /// </summary>
        private void m_ckAllStrum_Unchecked(object sender, RoutedEventArgs e)
        {
            SetAllStrum();
        }

        private void m_ckAllStrum_Checked(object sender, RoutedEventArgs e)
        {
            SetAllStrum();
        }

        private void SetAllStrum()
        {
            string commento = m_txtCommento.Text;

            // Removing any existing prefix first stops it from doubling. For example, "wall"
            // becomes "*S* wall" when ticked and turns back into "wall" when unticked.
            if(commento.StartsWith("*S* "))
            {
                commento = commento.Substring(4);
            }

            if (m_ckAllStrum.IsChecked.Value)
            {
                commento = "*S* " + commento;
            }

            m_txtCommento.Text = commento;
        }
    }
}
