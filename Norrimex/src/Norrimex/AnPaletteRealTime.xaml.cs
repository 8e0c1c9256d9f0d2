using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPaletteRealTime.xaml
    /// </summary>
    public partial class AnPaletteRealTime : UserControl
    {
        #region Constructors
        /// <summary>
        /// Palette that drives the total station: port setup, new job, data import and starting
        /// acquisition.
        /// </summary>
        public AnPaletteRealTime()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Kept empty; this palette has no state that depends on settings.
        /// </summary>
        public void InitializeControls()
        {
        }

        #region Events
        private void m_btnConfig_Click(object sender, RoutedEventArgs e)
        {
            Program.ShowDialog(new AnRTConfigDlg());
        }

        private void m_btnNew_Click(object sender, RoutedEventArgs e)
        {
            Program.ComunicationPortManager.NewLavoro();
            // Controls are re-initialized after a new job so the palettes reflect the new field
            // book.
            Program.InitializeControls();
        }

        private void m_btnImport_Click(object sender, RoutedEventArgs e)
        {
            // false and true select the two import modes offered by the palette buttons.
            AnMenuController.ImportData(false);
        }

        private void m_btnImportFile_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.ImportData(true);
        }

        private void m_btnProprieta_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.Proprieta();
        }

        private void m_btnStrum_Click(object sender, RoutedEventArgs e)
        {
            //verifico che ci sia la stazione totale
            string strPortName = Norrimex.Properties.RealTimeSettings.Default.g_csPortName.ToUpper();

            // The port name is upper-cased before the lookup, so the configured name is matched
            // regardless of the case it was saved in.
            if (!Program.ComunicationPortManager.ExistPortName(strPortName))
            {
                // When the configured port is missing the user is warned and offered the
                // configuration dialog; cancelling it aborts the start.
                Program.MessageBox(LanguageRes.Language.msgAttPortName + " " + strPortName + " " + LanguageRes.Language.msgNotFound);
                //faccio la configurazione
                if (!Program.ShowDialog(new AnRTConfigDlg()))
                    return;
            }

            //verifica che sia stato impostato il nome del libretto
            //in caso non lo sia apro la finestra di nuovo lavoro e imposto un nome per il libretto
            if (Program.EngineMng.ExistLibretto() == false)
            {
                // A field book name is required before acquisition; if the new-job step returns
                // false the station dialog is not opened.
                if (Program.ComunicationPortManager.NewLavoro() == false)
                    return;
                Program.InitializeControls();
            }

            //apro la video-finestra della stazione totale
            Program.StartStationDialog();
        }
        #endregion
    }
}
