/*
 * Gives menu buttons for the proposal and utility commands. Each handler hands off to Program, its
 * engine manager, the proposal palette, AnMenuController or AnPregeoMng. The extract and code
 * commands refresh the program's controls afterwards.
 */
using Microsoft.Win32;
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPropUtilityMnuDlg.xaml
    /// </summary>
    public partial class AnPropUtilityMnuDlg : Window
    {
        #region Constructors (1) 

        public AnPropUtilityMnuDlg()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (5) 

        // Private Methods (5) 

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void m_btnZoomEstratto_Click(object sender, RoutedEventArgs e)
        {
            Program.EngineMng.ZoomEstratto();
        }

        private void m_btnZoomLib_Click(object sender, RoutedEventArgs e)
        {
            Program.EngineMng.ZoomLibretto();
        }

        private void m_btnProperty_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.Proprieta();
        }

        private void m_btnParticelle_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.ViewParticelleEstratto();
        }

        #endregion Methods 

        private void m_btnEstratto_Click(object sender, RoutedEventArgs e)
        {
            // Controls are reinitialised only when the extract command reports success. On false
            // nothing else happens.
            if (!AnMenuController.StralcioEstratto())
                return;

            Program.InitializeControls();
        }

        private void m_btnOrienta_Click(object sender, RoutedEventArgs e)
        {
            // These three buttons act on the shared proposal palette held by Program, so that
            // palette must exist before they are pressed.
            Program.m_cPropostaPalette.SelectOrientaPoints();
            
        }

        private void m_btnAdatta_Click(object sender, RoutedEventArgs e)
        {
            Program.m_cPropostaPalette.Adatta();
        }

        private void m_btnElabora_Click(object sender, RoutedEventArgs e)
        {
            Program.m_cPropostaPalette.ElaboraProposta();
        }

        private void m_btnCodici_Click(object sender, RoutedEventArgs e)
        {
            // The controls are refreshed after the code handling whatever its outcome, since the
            // call returns no status here.
            AnPregeoMng.PropostaCodiciMng();
            Program.InitializeControls();
        }
    }
}
