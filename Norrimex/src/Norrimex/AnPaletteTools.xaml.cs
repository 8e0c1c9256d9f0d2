/*
 * Code-behind for a WPF tool palette whose button-click and mouse-down handlers each forward one
 * user action to a static manager or to Program, covering WGS84 and map exports, parcel division,
 * raster imports, external tools and view switching. InitializeControls sets panel and button
 * visibility from the stored culture setting. The handlers share no fields, so the only order the
 * code needs is that the constructor has loaded the XAML before anything touches the named
 * elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPaletteTools.xaml
    /// </summary>
    public partial class AnPaletteTools : UserControl
    {
        #region Constructors
        public AnPaletteTools()
        {
            // Builds the elements from the XAML and assigns the m_ fields that InitializeControls
            // and the handlers use.
            this.InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets panel visibility from the culture string. The comparison is exact and
        /// case-sensitive, so only "en-US" hides the Pregeo panel. Any other value, including an
        /// empty one, shows both the Pregeo and cadastre panels. The en-US branch leaves
        /// m_pnlCatatsto in whatever state the XAML or an earlier call set.
        /// </summary>
        internal void InitializeControls()
        {
            if (Norrimex.Properties.Settings.Default.g_csCurrentCulture == "en-US")
            {
                m_pnlPregeo.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_pnlPregeo.Visibility = Visibility.Visible;
                m_pnlCatatsto.Visibility = Visibility.Visible;
            }

            //rendo visibili i bottoni 
            m_btnWMSCatasto.Visibility = Visibility.Collapsed;

            // This assignment overrides the line above, so the WMS cadastre button is visible
            // after every call, whatever the culture.
            m_btnWMSCatasto.Visibility = Visibility.Visible;
        }
        #endregion

        #region Events

        private void m_btnViewLibGE_Click(object sender, RoutedEventArgs e)
        {
            AnWgs84CoordMng.ViewLibInGE();
        }

        private void m_btnExpGE_Click(object sender, RoutedEventArgs e)
        {
            AnWgs84CoordMng.EsportaFileKmz();
        }

        private void m_btnTransfWgs84_Click(object sender, RoutedEventArgs e)
        {
            AnWgs84CoordMng.TransformCoordWgs84Libretto();
        }

        private void m_btnExpWgs84_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.ExpCoordWgs84();
        }

        private void m_btnGeoCalc_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.StartGeoCalc();
        }

        private void m_btnMonografia_Click(object sender, RoutedEventArgs e)
        {
            AnTAFMng.StartMonograf(Program.MainWindowHandle);
        }

        private void m_btnTalteVia_Click(object sender, RoutedEventArgs e)
        {
            AnTAFMng.StartTalteVia(Program.MainWindowHandle);
        }

        private void m_btnCxf_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.ImportCxfFile();
        }

        private void m_btnDivParallela_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.FrazForDivParallel();
        }

        private void m_btnDivPoint_Click(object sender, RoutedEventArgs e)
        {
            // Point and vertex division share one routine; this handler passes false and the
            // vertex handler below passes true.
            AnMenuController.FrazForPointInternal(false);
        }

        private void m_btnDivVertex_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.FrazForPointInternal(true);
        }

        private void m_btnDivPerpend_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.FrazPerpendSide();
        }

        private void m_btnPregeo_Click(object sender, RoutedEventArgs e)
        {

            // If ExistPregeo reports false, the handler returns without starting a process, so
            // Process.Start runs only after that check passes.
            if (!AnPregeoMng.ExistPregeo())
                return;

            // Starts the executable at the path AnPregeoMng exposes, as a separate process that
            // this control does not wait for or track.
            Process.Start(AnPregeoMng.PathPregeoExe);
        }

        private void m_btnParametratura_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.Parametratura();
        }

        private void m_linkPaletteLibretto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewLibretto();
        }

        private void m_linkPaletteProposta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewProposta();
        }

        private void m_linkPaletteInDocfa_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewInDocfa();
        }

        private void m_linkPaletteInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewUtility();
        }

        private void m_btnGeoRef_Click(object sender, RoutedEventArgs e)
        {
            // Sends the alignment command to the prompt manager as this exact string, including
            // the trailing space.
            Program.PromptMng.SendCommand("_ALIGN ");
        }

        private void m_btnImpLibGE_Click(object sender, RoutedEventArgs e)
        {
            AnWgs84CoordMng.ImportGoogleEarth();
        }

        private void m_btnTifTfw_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.ImportTifTfwFile();
        }

        private void m_btnScaleImg_Click(object sender, RoutedEventArgs e)
        {
            AnMenuController.ScaleImage();
        }

        private void m_btnSIT_Click(object sender, RoutedEventArgs e)
        {
            // Opens the window with ShowModeless rather than ShowDialog, so the palette stays
            // usable while it is open; the texts manager below opens the same way.
            Program.ShowModeless(new AnWebBrowserDlg());
        }

        private void m_btnTextsMng_Click(object sender, RoutedEventArgs e)
        {
            Program.ShowModeless(new AnTextsMngDlg());
        }

        private void m_btnTLeicaPhoto_Click(object sender, RoutedEventArgs e)
        {
            ///lancio l'applicazione tramite menu controller
            AnMenuController.RealTimeExecute();
        }

        private void m_btnWMSCatasto_Click(object sender, RoutedEventArgs e)
        {
            AnWgs84CoordMng.ImportImageCatasto();
        }

        private void m_btnSettingGoogleApi_Click(object sender, RoutedEventArgs e)
        {
            //Visualizzo finestra di setting API Google
            AnGoogleSettingDlg frmSetting = new AnGoogleSettingDlg();
            // Shows the Google API settings dialog modally and returns when it reports false;
            // nothing else in this handler depends on the result.
            if (!Program.ShowDialog(frmSetting))
                return;
        }

        private void M_linkImparaAdUsare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnCommon.DoLearnMelbelix();
        }
        #endregion
    }
}
