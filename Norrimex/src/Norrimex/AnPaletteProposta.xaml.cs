/*
 * A WPF side palette that drives the proposal workflow through four step panels: Estratto,
 * Orienta, Adatta and Proposta. It fills its data grids with areas and points from
 * Program.EngineMng and Program.Database, and forwards menu links and buttons to AnMenuController,
 * AnPregeoMng, AnDrawMng and Program. FillGrigliaAree is the shared refresh, rerun after each
 * operation that changes areas. The orientation point collection is shared by its grid, the
 * point-picking loop, row deletion and point replacement, and the engine's orientation is
 * recomputed from it after each change. The m_bIsInitialize flag keeps the layer checkboxes from
 * redrawing while they are set in code, and many handlers pause the listener with
 * Program.StopListner and resume it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;


namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPaletteProposta.xaml
    /// </summary>
    public partial class AnPaletteProposta : UserControl
    {
        /// <summary>
        /// Gates the layer checkbox handlers, which return without redrawing while it is false.
        /// Only m_ckViewLibretto_Checked turns it on, on the first call it receives.
        /// m_ckViewEstratto_Checked also clears it while it sets the other boxes in code.
        /// </summary>
        private bool m_bIsInitialize = false;

        /// <summary>
        /// Bound to m_dgOrientaPoints. FillGrigliaAree replaces it with the engine's list, and the
        /// selection, deletion and replacement handlers then change it in place before passing it
        /// back to Program.EngineMng.Orienta.
        /// </summary>
        private ObservableCollection<AnOrientaPoint> m_cOrientaPointsList = new ObservableCollection<AnOrientaPoint>();
        /// <summary>
        /// Points listed in m_dgAdattaPoints. FillGrigliaAree and UpdateAdattaPointsGrid reload it
        /// from the database, Adatta replaces it with the list returned by AnPregeoMng.AdattaAuto,
        /// and the restore handler empties it.
        /// </summary>
        private ObservableCollection<AnGlobalPoint> m_cAdattaPointsList = new ObservableCollection<AnGlobalPoint>();

        // Particelle su DA IMPATTARE
        private ObservableCollection<AnGlobalArea> m_cAreePropListElab = new ObservableCollection<AnGlobalArea>();

        //+++++++++++++++++++++++++++++++++++++++++++++
        public AnPaletteProposta()
        {
            // Builds the controls declared in the XAML. No data is loaded until InitializeControls
            // or FillGrigliaAree runs.
            InitializeComponent();
        }
        //+++++++++++++++++++++++++++++++++++++++++++++
        public void InitializeControls()
        {
            // Only boxes that are currently off are switched on, because WPF raises Checked only
            // when IsChecked actually changes. With m_bIsInitialize still false, these sets reach
            // handlers that return at once, except the Libretto one, which arms the flag. The
            // (bool) casts assume the boxes are never in the indeterminate null state.
            if (!(bool)m_ckParticelleView.IsChecked)
                m_ckParticelleView.IsChecked = true;

            if (!(bool)m_ckPuntiView.IsChecked)
                m_ckPuntiView.IsChecked = true;

            if (!(bool)m_ckLineeView.IsChecked)
                m_ckLineeView.IsChecked = true;

            if (!(bool)m_ckFabbricatiView.IsChecked)
                m_ckFabbricatiView.IsChecked = true;

            if (!(bool)m_ckTestiView.IsChecked)
                m_ckTestiView.IsChecked = true;

            if (!(bool)m_ckLabelView.IsChecked)
                m_ckLabelView.IsChecked = true;

            if (!(bool)m_ckRasterView.IsChecked)
                m_ckRasterView.IsChecked = true;

            if (!(bool)m_ckPropostaView.IsChecked)
                m_ckPropostaView.IsChecked = true;

            if (!(bool)m_ckViewLibretto.IsChecked)
                m_ckViewLibretto.IsChecked = true;

            // With all view boxes on, the grids are loaded so that the panel matches the freshly
            // loaded data.
            FillGrigliaAree();
        }

        //+++++++++++++++++++++++++++
        public void FillGrigliaAree()
        {
            List<AnGlobalArea> cListTmp;

            // The excerpt's areas arrive through the out parameter. Each one is followed in the
            // grid by its annexed areas, so a parent with two annexes takes three consecutive
            // rows.
            Program.EngineMng.GetEstrattoStralcioAree(out cListTmp);

            List<AnGlobalArea> cAreaGriglia = new List<AnGlobalArea>();

            foreach (AnGlobalArea cArea in cListTmp)
            {
                cAreaGriglia.Add(cArea);
                cAreaGriglia.AddRange(cArea.AreeAnnesse);
            }

            // Clearing ItemsSource before assigning the new list makes the grid rebind even if the
            // same instance were assigned again. Refresh then regenerates the rows.
            m_dgAree.ItemsSource = null;
            m_dgAree.ItemsSource = cAreaGriglia;
            m_dgAree.Items.Refresh();

            //+++++++++ Aggiorna la grigliaa area proposta

            List<AnGlobalArea> cAreePropListTmp;
            // Only the top-level proposal areas are ordered by Name. Annexes are not sorted among
            // themselves and stay directly under their parent in their original order.
            Program.EngineMng.GetPropostaParticelle(true, out cAreePropListTmp);
            cAreePropListTmp = cAreePropListTmp.OrderBy(x => x.Name).ToList();

            ObservableCollection<AnGlobalArea> cAreaPropList = new ObservableCollection<AnGlobalArea>();

            foreach (AnGlobalArea cArea in cAreePropListTmp)
            {
                cAreaPropList.Add(cArea);

                // Annexes get a suffix on their Name, "-" for type "Foro" and "+" for any other
                // type. The suffix is written into the area object itself, not into a copy.
                // Example: parents B and A, where A has a Foro annex X and another annex Y, give
                // the rows A, X-, Y+, B.
                foreach (AnGlobalArea cAreaAnn in cArea.AreeAnnesse)
                {
                    if (cAreaAnn.Type == "Foro")
                    {
                        cAreaAnn.Name += "-";
                    }
                    else
                    {
                        cAreaAnn.Name += "+";
                    }

                    cAreaPropList.Add(cAreaAnn);
                }
            }

            m_dgAreeProp.ItemsSource = null;
            m_dgAreeProp.ItemsSource = cAreaPropList;
            m_dgAreeProp.Items.Refresh();

            //+++++++++ Aggiorna la grigliaa area proposta 2, DA IMPATTARE

            m_cAreePropListElab = new ObservableCollection<AnGlobalArea>();

            // The elaboration grid gets only the sorted top-level areas, without annexes. It is a
            // new collection on each call, so assigning it as ItemsSource rebinds the grid without
            // an explicit Refresh.
            foreach (AnGlobalArea cArea in cAreePropListTmp)
            {
                m_cAreePropListElab.Add(cArea);
            }

            //+++++++++++++++++++++++++++++++++++++++++++++++++++++++

            m_dgParticelleElab.ItemsSource = m_cAreePropListElab;

            //+++++++++ Aggiorna la grigliaa punti di orientamento.
            Program.EngineMng.GetOrientaPoints(out m_cOrientaPointsList);

            //++ Aggiorna la griglia punti di orient.
            m_dgOrientaPoints.ItemsSource = null;
            // GetOrientaPoints has just replaced m_cOrientaPointsList with a new instance. The
            // null reset and Refresh make the grid show that new instance.
            m_dgOrientaPoints.ItemsSource = m_cOrientaPointsList;
            m_dgOrientaPoints.Items.Refresh();

            // The points to adapt come from the database rather than the engine, and they also
            // replace the field.
            Program.Database.GetAdattaPointsEsl(out m_cAdattaPointsList);

            m_dgAdattaPoints.ItemsSource = null;
            m_dgAdattaPoints.ItemsSource = m_cAdattaPointsList;
            m_dgAdattaPoints.Items.Refresh();
        }

        #region MENU FILE
        //--------------------------------------------
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        //------------------------------------------
        private void m_linkNewFile_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The file links call the controller directly and do not pause the listener the way
            // the panel's buttons do.
            AnMenuController.FileNew();
        }

        //----------------------------------------
        private void m_linkOpenFilePregeo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnMenuController.OpenFilePregeo();
        }

        //------------------------------------------------
        private void m_linkImportFilePregeo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The boolean arguments are passed through to AnMenuController unchanged, and their
            // meaning is defined there.
            AnMenuController.ImportFilePregeo(true);
        }

        //------------------------------------------
        private void m_linkExportFilePregeo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnMenuController.ExportFilePregeo(true, true);
        }

        private void m_linkCaricaEdmPregeo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnData cData;
            // The AnData filled in by the copy is not used by this handler.
            AnMenuController.CopyEdmInPregeo(out cData);
        }

        #endregion
        #region MENU PROPOSTA
        //-------------------------------------------
        private void m_linkCaricaEstratto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The whole panel is reinitialised only when the excerpt was actually loaded. A failed
            // or cancelled load leaves the grids as they were.
            if (AnMenuController.LoadEstrattoFromPregeo())
                InitializeControls();
        }

        //--------------------------------------------
        private void m_linkStralcioEstratto_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A failed stralcio stops here. Otherwise the grids are refilled and the Orienta panel
            // is opened as the next step.
            if (!AnMenuController.StralcioEstratto())
                return;

            FillGrigliaAree();
            // Passing null sender and args is enough because m_btnOrienta_Click uses neither. It
            // pauses the listener and calls ViewOrientaPanel.
            m_btnOrienta_Click(null, null);
        }

        #region ORIENTA
        //-------------------------------------------
        private void m_linkOrienta_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The orientation points of the panel, edited in a window of their own.
            Program.ShowDialog(new AnPropOrientaDlg(m_cOrientaPointsList));
            // The dialog edits the same collection instance the grid is bound to, so a Refresh is
            // enough to show its changes.
            m_dgOrientaPoints.Items.Refresh();
        }
        #endregion
        #region ADATTA
        //-----------------------------------------
        private void m_linkAdattaAuto_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The window saves the excluded points when it closes; the panel's grid rereads them.
            Program.ShowDialog(new AnPropAdattaDlg());
            UpdateAdattaPointsGrid();
        }

        //-----------------------------------------
        private void m_linkAdattaManuale_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // After a manual adaptation the grid is reloaded from the database through
            // UpdateAdattaPointsGrid.
            AnPregeoMng.AdattaManuale();
            UpdateAdattaPointsGrid();
        }
        #endregion
        #region CALCOLA
        //-------------------------------------------
        public void ElaboraProposta()
        {
            // The Proposta panel is requested first, which can prompt the user to load an excerpt.
            // Its result is not checked, so the elaboration below runs either way.
            ViewPropostaPanel();

            // The auto-name checkbox decides the naming mode passed to the controller. A false
            // return skips the layer switch, the refresh and the success message.
            if (!AnMenuController.ElaboraProposta((bool)m_ChkAutoName.IsChecked))
                return;

            // The proposal layer is switched on so the result is visible. This raises Checked only
            // when the box was off.
            if (!(bool)m_ckPropostaView.IsChecked)
                m_ckPropostaView.IsChecked = true;

            // The grids are refilled before the success message appears, so they already show the
            // elaborated areas.
            FillGrigliaAree();
            Program.MessageBox("Elaborazione eseguita con successo!");
        }

        //-----------------------------------------
        private void m_linkElabora_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ElaboraProposta();
        }
        #endregion
        #region EDITA
        //--------------------------------------------
        private void m_linkAccorpa_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The EDITA links run the same AnPregeoMng edits as the LayerM buttons below, but
            // without pausing the listener.
            AnPregeoMng.Accorpa();
            FillGrigliaAree();
        }

        //----------------------------------------
        private void m_linkEliminaArea_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnPregeoMng.AreaDelete();
            FillGrigliaAree();
        }
        //------------------------------------------
        private void m_linkmodificaAree_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnPregeoMng.PropostaCodiciMng();
            FillGrigliaAree();
        }
        //--------------------------------------------
        private void m_linkTrasformaInFabbr_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnPregeoMng.TrasfInFabbricato();
            FillGrigliaAree();
        }

        //-------------------------------------------
        private void m_linkAnnettiFabbr_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AnPregeoMng.AnnettiFabbricato();
            FillGrigliaAree();
        }

        #endregion
        #endregion

        #region EDITA - LayerM
        //------------------------------------------
        private void m_btnAccorpa_Click(object sender, RoutedEventArgs e)
        {
            // Each LayerM button pauses the listener around its edit and grid refresh. The finally
            // block restarts it even if the edit or FillGrigliaAree throws.
            try
            {
                Program.StopListner();
                AnPregeoMng.Accorpa();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_btnCodici_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnPregeoMng.PropostaCodiciMng();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }
        //--------------------------------------------
        private void m_btnFabbricati_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnPregeoMng.TrasfInFabbricato();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //-------------------------------------------
        private void m_btnAnnetti_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnPregeoMng.AnnettiFabbricato();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }
        #endregion
        #region Visualizza

        //-------------------------------------------
        private void m_ckViewEstratto_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                // An early return still passes through finally, so the listener is restarted.
                if (!m_bIsInitialize)
                    return;

                // The flag is cleared so that the sub-checkbox changes below do not each redraw
                // their own layer. One LayersEstrattoView call redraws them all instead.
                m_bIsInitialize = false;

                // The master box copies its state to the seven excerpt layer boxes. The Proposta
                // and Libretto boxes are left untouched.
                bool bVal = (bool)m_ckViewEstratto.IsChecked;

                m_ckParticelleView.IsChecked = bVal;
                m_ckPuntiView.IsChecked = bVal;
                m_ckTestiView.IsChecked = bVal;
                m_ckLabelView.IsChecked = bVal;
                m_ckFabbricatiView.IsChecked = bVal;
                m_ckLineeView.IsChecked = bVal;
                m_ckRasterView.IsChecked = bVal;

                AnDrawMng.LayersEstrattoView(bVal, true);

                // The flag is turned back on only after the cascade, so later user clicks on
                // individual boxes redraw their layers again.
                m_bIsInitialize = true;
            }
            finally
            {
                Program.StartListner();
            }
        }

        private void m_btnViewParticelle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();

                // A preset that shows only plots, texts and buildings. It does not check
                // m_bIsInitialize, so each box that actually changes reaches its own handler as
                // well.
                m_ckParticelleView.IsChecked = true;
                m_ckPuntiView.IsChecked = false;
                m_ckTestiView.IsChecked = true;
                m_ckLabelView.IsChecked = false;
                m_ckFabbricatiView.IsChecked = true;
                m_ckLineeView.IsChecked = false;
                m_ckRasterView.IsChecked = false;

                // The plots layer is redrawn explicitly, here with a single argument, after the
                // boxes are set.
                AnDrawMng.LayersEstrattoParticelleView(true);
            }
            finally
            {
                Program.StartListner();
            }
        }

        //-------------------------------------------
        private void m_ckParticelleView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                // This pattern repeats in each layer checkbox handler below. While the flag is
                // off, the box changes but the drawing is not updated. Otherwise the matching
                // AnDrawMng method receives the box state.
                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoParticelleView((bool)m_ckParticelleView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }

        //-------------------------------------------
        private void m_ckPuntiView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoPuntiView((bool)m_ckPuntiView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_ckTestiView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoTestiView((bool)m_ckTestiView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //------------------------------------------
        private void m_ckLabelView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoLabelView((bool)m_ckLabelView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //-------------------------------------------
        private void m_ckFabbricatiView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoFabbricatiView((bool)m_ckFabbricatiView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //--------------------------------------------
        private void m_ckLineeView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoLineeView((bool)m_ckLineeView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //--------------------------------------------
        private void m_ckRasterView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersEstrattoRasterView((bool)m_ckRasterView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //--------------------------------------------
        private void m_ckPropostaView_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (!m_bIsInitialize)
                    return;

                AnDrawMng.LayersPropostaView((bool)m_ckPropostaView.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }

        //check Libretto
        private void m_ckViewLibretto_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                // The first call to this handler while the flag is off only arms the flag and does
                // not redraw the survey layer. From then on every layer handler redraws.
                if (!m_bIsInitialize)
                {
                    m_bIsInitialize = true;
                    return;
                }

                AnDrawMng.LayersRilievoView((bool)m_ckViewLibretto.IsChecked, true);
            }
            finally
            {
                Program.StartListner();
            }
        }

        #endregion
        #region VISUALIZZA PANNELLI

        //------------------------------
        private void DisablePanels()
        {
            // Used by the View*Panel methods: all four step panels are hidden and their buttons
            // whitened before the chosen one is shown and tinted LightSteelBlue.
            m_pnlEstratto.Visibility = Visibility.Hidden;
            m_pnlOrienta.Visibility = Visibility.Hidden;
            m_pnlAdatta.Visibility = Visibility.Hidden;
            m_pnlProposta.Visibility = Visibility.Hidden;

            m_btnEstratto.Background = System.Windows.Media.Brushes.White;
            m_btnOrienta.Background = System.Windows.Media.Brushes.White;
            m_btnAdatta.Background = System.Windows.Media.Brushes.White;
            m_btnProposta.Background = System.Windows.Media.Brushes.White;
        }

        //--------------------------------
        private bool IsEstrattoLoad()
        {
            // Returns true when the excerpt already has areas. When it has none, the user is asked
            // whether to load it, and the method returns true only if they accept and the load
            // succeeds.
            try
            {
                Program.StopListner();
                List<AnGlobalArea> cAreaList;
                Program.EngineMng.GetEstrattoAree(out cAreaList);

                if (cAreaList.Count == 0)
                {
                    if (!Program.MessageBox("Attenzione, nessuna Particella trovata, eseguire l'inserimento dell'Estratto?", true))
                        return false;

                    // The excerpt is loaded here, but the grids are not refilled. That happens
                    // when the load goes through m_linkCaricaEstratto instead.
                    if (!AnMenuController.LoadEstrattoFromPregeo())
                        return false;
                }

                return true;
            }
            finally
            {
                Program.StartListner();
            }
        }

        //-------------------------------
        private void m_btnEstratto_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                ViewEstrattoPanel();
            }
            finally
            {
                Program.StartListner();
            }
        }
        //-------------------------------
        private void m_btnOrienta_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                ViewOrientaPanel();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //-------------------------------
        private void m_btnAdatta_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                ViewAdattaPanel();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------
        private void m_btnProposta_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                ViewPropostaPanel();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //+++++++++++++++
        private void ViewEstrattoPanel()
        {
            DisablePanels();

            m_pnlEstratto.Visibility = Visibility.Visible;
            m_btnEstratto.Background = System.Windows.Media.Brushes.LightSteelBlue;
        }

        //+++++++++++++++
        private void ViewOrientaPanel()
        {
            // Orienta, Adatta and Proposta require an excerpt. A failed or refused check leaves
            // the current panel showing.
            if (!IsEstrattoLoad())
                return;

            // This pause has no matching restart here. Both callers in this class,
            // m_btnOrienta_Click and SelectOrientaPoints, restart the listener in their finally
            // blocks.
            Program.StopListner();

            DisablePanels();

            m_pnlOrienta.Visibility = Visibility.Visible;
            m_btnOrienta.Background = System.Windows.Media.Brushes.LightSteelBlue;
        }

        //+++++++++++++++
        private void ViewAdattaPanel()
        {
            // Same excerpt check as Orienta, but without its own listener pause.
            if (!IsEstrattoLoad())
                return;

            DisablePanels();

            m_pnlAdatta.Visibility = Visibility.Visible;
            m_btnAdatta.Background = System.Windows.Media.Brushes.LightSteelBlue;
        }

        //++++++++++++++
        private void ViewPropostaPanel()
        {
            if (!IsEstrattoLoad())
                return;

            DisablePanels();

            m_pnlProposta.Visibility = Visibility.Visible;
            m_btnProposta.Background = System.Windows.Media.Brushes.LightSteelBlue;
        }
        #endregion

        //-------------------------------------
        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Focus();
        }

        //----------------------------------------------
        private void m_linkFile_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The section toggles swap the arrow icon with the state: go_up while expanded and
            // go_down while collapsed. These first two test for Visible, so a Hidden panel counts
            // as closed and gets expanded.
            if (m_pnlFileMng.Visibility == Visibility.Visible)
            {
                m_imgFile.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
                m_pnlFileMng.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_imgFile.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
                m_pnlFileMng.Visibility = Visibility.Visible;
            }

        }

        private void m_linkProposta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (m_pnlPropostaMng.Visibility == Visibility.Visible)
            {
                m_imgProposta.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
                m_pnlPropostaMng.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_imgProposta.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
                m_pnlPropostaMng.Visibility = Visibility.Visible;
            }

        }

        private void m_linkVisualizza_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // These toggles test for not Collapsed, so a Hidden panel counts as open and gets
            // collapsed.
            if (m_pnlVisualizza.Visibility != Visibility.Collapsed)
            {
                m_imgView.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
                m_pnlVisualizza.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_imgView.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
                m_pnlVisualizza.Visibility = Visibility.Visible;
            }

        }

        private void m_imgVisualizza_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (m_pnlEstrattoSub.Visibility != Visibility.Collapsed)
            {
                m_imgVisualizza.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
                m_pnlEstrattoSub.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_imgVisualizza.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
                m_pnlEstrattoSub.Visibility = Visibility.Visible;
            }
        }

        private void m_imgUtility_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        //----------------------------------------------
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        #region PARTICELLE SU PROPOSTA
        //-------------------------------------------
        private void m_dgAree_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            // Despite the handler's name, it reads the selection of the proposal grid m_dgAreeProp
            // and zooms on that area's centroid.
            if (m_dgAreeProp.SelectedItems.Count == 0)
                return;

            // The zoom setting is a double and is truncated by the int cast below, so for example
            // 150.7 becomes 150.
            double dPerScal = Norrimex.Properties.Settings.Default.ZoomParticelle;

            AnGlobalArea cArea = m_dgAreeProp.SelectedItems[0] as AnGlobalArea;
            Program.PromptMng.ZoomCenter(cArea.Baricentro.X, cArea.Baricentro.Y, (int)dPerScal);

        }

        //--------------------------------------
        private void m_dgAree_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Zooms on the area selected in the excerpt grid m_dgAree, using the same zoom
            // setting.
            if (m_dgAree.SelectedItems.Count == 0)
                return;

            double dPerScal = Norrimex.Properties.Settings.Default.ZoomParticelle;

            AnGlobalArea cArea = m_dgAree.SelectedItems[0] as AnGlobalArea;
            Program.PromptMng.ZoomCenter(cArea.Baricentro.X, cArea.Baricentro.Y, (int)dPerScal);
        }
        #endregion

        #region ORIENTA
        //------------------------------------
        private void m_btnSelectPoints_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();
                SelectOrientaPoints();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------
        public void SelectOrientaPoints()
        {
            // This pause nests inside the one taken by m_btnSelectPoints_Click when it is the
            // caller.
            try
            {
                Program.StopListner();

                // The stored adapted points are cleared before a new orientation is picked. The
                // adaptation grid is not reloaded here.
                Program.Database.ClearAdattaPoints();
                ViewOrientaPanel();

                // New picks are appended to the current list, so points picked earlier stay in it.
                m_dgOrientaPoints.ItemsSource = m_cOrientaPointsList;
                //---
                AnOrientaPoint cOrientaPoint;
                // Each pick is appended and the orientation is recomputed from all points so far,
                // so with three picks Orienta runs with 1, 2 and then 3 points. The loop ends when
                // SelectPointOrienta returns false.
                while (AnMenuController.SelectPointOrienta(out cOrientaPoint))
                {
                    m_cOrientaPointsList.Add(cOrientaPoint);

                    Program.EngineMng.Orienta(m_cOrientaPointsList, true);
                }

                // Ends the pending drawing command once picking stops.
                Program.PromptMng.EscCommand();
            }
            finally
            {
                Program.StartListner();
            }
        }

        #endregion

        //-----------------------------------
        private void m_linkAreeList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (m_pnlAreeTotal.Visibility != Visibility.Collapsed)
            {
                m_imgAree2.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_down.png", UriKind.Relative));
                m_pnlAreeTotal.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_imgAree2.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Norrimex;component/Images/go_up.png", UriKind.Relative));
                m_pnlAreeTotal.Visibility = Visibility.Visible;
            }
        }

        #region ORIENTA
        //-----------------------------------
        private void m_btnOrientaClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_pnlOrienta.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
        #region ADATTA
        //---------------------------
        private void m_btnAdattaClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_pnlAdatta.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
        #region ORIENTA
        //--------------------------------------
        private void m_btnOrientaLib_Click(object sender, RoutedEventArgs e)
        {
            // An empty list is reported to the user instead of being passed to Orienta.
            if (m_cOrientaPointsList.Count == 0)
            {
                Program.MessageBox(Norrimex.LanguageRes.Language.msgNoPointFound);
                return;
            }

            Program.EngineMng.Orienta(m_cOrientaPointsList, true);
        }

        //--------------------------------------
        private void m_btnRipristina_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                // Every point is deselected. Writing the element back through the indexer makes
                // the ObservableCollection raise a Replace notification for it.
                for (int i = 0; i < m_cOrientaPointsList.Count; i++)
                {
                    AnOrientaPoint cPointAd = m_cOrientaPointsList[i];
                    cPointAd.IsSelected = false;
                    m_cOrientaPointsList[i] = cPointAd;
                }

                m_dgOrientaPoints.ItemsSource = m_cOrientaPointsList;
                m_dgOrientaPoints.Items.Refresh();
                // The orientation is cleared in the engine, while the points stay in the list for
                // later use.
                Program.EngineMng.OrientaClear(true);
            }
            finally
            {
                Program.StartListner();
            }
        }

        //----------------------------------------
        private void m_dgPoints_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                Program.StopListner();

                // Any key other than Delete is ignored once a selection exists.
                if (m_dgOrientaPoints.SelectedItems.Count == 0)
                    return;

                if (e.Key == Key.Delete)
                {
                    // The count is taken first and the loop always reads SelectedItems[0], because
                    // removing a bound item from the collection also drops it from the grid's
                    // selection. With three rows selected, three passes each remove the current
                    // first one.
                    int iCount = m_dgOrientaPoints.SelectedItems.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        AnOrientaPoint cPointAd = m_dgOrientaPoints.SelectedItems[0] as AnOrientaPoint;
                        m_cOrientaPointsList.Remove(cPointAd);
                    }

                    // With no points left, the orientation is cleared rather than computed.
                    // Otherwise it is recomputed from the remaining points.
                    if (m_cOrientaPointsList.Count == 0)
                    {
                        Program.EngineMng.OrientaClear(true);
                        return;
                    }

                    Program.EngineMng.Orienta(m_cOrientaPointsList, true);
                }
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();

                // The orientation is recomputed from the whole list, but only when a grid row is
                // selected.
                if (m_dgOrientaPoints.SelectedItems.Count == 0)
                    return;

                Program.EngineMng.Orienta(m_cOrientaPointsList, true);
            }
            finally
            {
                Program.StartListner();
            }
        }
        #endregion
        #region PARTICELLA SU PROPOSTA
        //-----------------------------------------
        private void m_linkListaAree_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion
        #region ADATTA
        //---------------------------------------
        public void Adatta()
        {

            try
            {
                Program.StopListner();
                // The text is parsed as the maximum radius. AdattaAuto replaces the field with its
                // returned list, and the count of that list is reported below as the points not
                // adapted.
                AnPregeoMng.AdattaAuto(AnUtility.ConvertToDouble(m_txtRadiusMax.Text), out m_cAdattaPointsList);

                // No points returned means the adaptation succeeded, and the user may go on
                // directly to elaborating the proposal areas.
                if (m_cAdattaPointsList.Count == 0)
                {
                    if (Program.MessageBox("Adattamento eseguito con successo.\nEseguire l'elaborazione delle Aree della Proposta?", true))
                    {
                        // Runs ElaboraProposta, which also tries to show the Proposta panel, then
                        // requests that panel again.
                        m_linkElabora_MouseDown(null, null);
                        ViewPropostaPanel();
                    }
                }
                else
                {
                    Program.MessageBox("Attenzione " + m_cAdattaPointsList.Count.ToString() + " punti non adattati.");
                }

                //Forza l'aggiornamento delle informazioni
                m_dgAdattaPoints.ItemsSource = m_cAdattaPointsList;
                Program.PromptMng.EscCommand();
                // This runs last on every path, so when the excerpt check passes the Adatta panel
                // is the one left visible, even after the proposal branch.
                ViewAdattaPanel();
            }
            finally
            {
                Program.StartListner();
            }
        }
        //----------------------------------------
        private void m_btnAdattaLib_Click(object sender, RoutedEventArgs e)
        {
            Adatta();
        }
        //-------------------------------------
        private void m_btnRipristinaAdatta_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Program.StopListner();
                // Declining the confirmation returns before anything is cleared, and finally
                // restarts the listener.
                if (!Program.MessageBox("Sicuro di ripristinare le coordinate originali di tutti i punti Adattati?", true))
                    return;

                // The stored adaptations are deleted and the survey is redrawn, then the grid is
                // bound to a new empty collection.
                Program.Database.ClearAdattaPoints();
                Program.EngineMng.DrawLibretto(false, true, false);

                m_cAdattaPointsList = new ObservableCollection<AnGlobalPoint>();
                m_dgAdattaPoints.ItemsSource = m_cAdattaPointsList;
            }
            finally
            {
                Program.StartListner();
            }
        }
        //--------------------------------------
        private void m_txthStrum_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Clamps the radius while the user types: above 2 becomes "2" and below 0 becomes
            // "0.1". For example 3.5 shows "2" and -1 shows "0.1", while 0 is left for the
            // LostFocus handler.
            double dVal = AnUtility.ConvertToDouble(m_txtRadiusMax.Text);

            if (dVal > 2)
            {
                m_txtRadiusMax.Text = "2";
            }
            else if (dVal < 0)
            {
                m_txtRadiusMax.Text = "0.1";
            }
        }
        //
        private void m_txtRadiusMax_LostFocus(object sender, RoutedEventArgs e)
        {
            // A radius that parses as 0 is replaced with "0.1" when the box loses focus.
            if (AnUtility.ConvertToDouble(m_txtRadiusMax.Text) == 0)
                m_txtRadiusMax.Text = "0.1";
        }

        //---------------------------------------------
        private void m_dgOrientaPoints_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (m_dgOrientaPoints.SelectedItems.Count == 0)
                    return;

                // The drawing gets focus before the point is looked up by its PointNameEmp.
                Program.PromptMng.SetFocusToActiveDocument();

                AnOrientaPoint cPointAd;
                cPointAd = m_dgOrientaPoints.SelectedItems[0] as AnOrientaPoint;

                Program.EngineMng.FindPoint(cPointAd.PointNameEmp);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //----------------------------------------
        //Gestisce l'aggiornemento del dgAdattaPoints
        public void UpdateAdattaPointsGrid()
        {
            try
            {
                Program.StopListner();
                Program.Database.GetAdattaPointsEsl(out m_cAdattaPointsList);

                m_dgAdattaPoints.ItemsSource = m_cAdattaPointsList;
                m_dgAdattaPoints.Items.Refresh();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_dgAdattaPoints_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (m_dgAdattaPoints.SelectedItems.Count == 0)
                    return;

                AnGlobalPoint cPointAd;
                cPointAd = m_dgAdattaPoints.SelectedItems[0] as AnGlobalPoint;

                // A point missing from the drawing is reported and skipped. In that case
                // EscCommand below does not run.
                if (!Program.EngineMng.FindPoint(cPointAd.Nome))
                {
                    Program.MessageBox("Attenzione punto " + cPointAd.Nome + " non trovato nel disegno.");
                    return;
                }

                // The grid is reloaded from the database only when the single-point adaptation
                // reports success.
                if (AnPregeoMng.AdattaPoint(cPointAd.Nome))
                    UpdateAdattaPointsGrid();

                Program.PromptMng.EscCommand();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //----------------------------------
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (m_dgOrientaPoints.SelectedItems.Count == 0)
                    return;

                // The selected point is located by its position in the list, so the new pick can
                // replace it in place. When it is not found, the method returns.
                int iIndexSel = GetSelectedIndex(m_dgOrientaPoints.SelectedItems[0] as AnOrientaPoint);

                if (iIndexSel == -1)
                    return;

                AnOrientaPoint cPoint;
                // If no new point is picked, the list stays unchanged.
                if (!AnMenuController.SelectPointOrienta(out cPoint))
                    return;

                // The replacement keeps the row order. The orientation is then recomputed and the
                // grid refreshed to show the new point.
                m_cOrientaPointsList[iIndexSel] = cPoint;

                Program.EngineMng.Orienta(m_cOrientaPointsList, true);
                m_dgOrientaPoints.Items.Refresh();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //--------------------------------------------------
        private int GetSelectedIndex(AnOrientaPoint cPntOrient)
        {

            // Linear search with ==, returning the first matching index, or -1 when the point is
            // not in the list.
            for (int i = 0; i < m_cOrientaPointsList.Count; i++)
            {
                if (m_cOrientaPointsList[i] == cPntOrient)
                    return i;
            }

            return -1;
        }

        #endregion

        //------------------------------------------
        private void m_linkModCens_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnMenuController.CreateModCensuario();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //----------------------------------------------
        private void m_linkTipoAgg_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        //-----------------------------------------------
        private void m_linkZoomEstratto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                Program.EngineMng.ZoomEstratto();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //----------------------------------------------
        private void m_linkZoomLib_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                Program.EngineMng.ZoomLibretto();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_linkProprieta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnMenuController.Proprieta();
            }
            finally
            {
                Program.StartListner();
            }
        }
        //--------------------------------
        private void Image_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (m_dgParticelleElab.SelectedItems.Count == 0)
                    return;

                // Zooms on the area selected in the elaboration grid, then hands focus back to the
                // drawing.
                double dPerScal = Norrimex.Properties.Settings.Default.ZoomParticelle;

                AnGlobalArea cArea = m_dgParticelleElab.SelectedItems[0] as AnGlobalArea;
                Program.PromptMng.ZoomCenter(cArea.Baricentro.X, cArea.Baricentro.Y, (int)dPerScal);

                Program.PromptMng.SetFocusToActiveDocument();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //---------------------------------
        private void m_dgParticelleElab_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (m_dgParticelleElab.SelectedItems.Count == 0)
                    return;

                AnGlobalArea cArea = m_dgParticelleElab.SelectedItems[0] as AnGlobalArea;
                // The area's code is edited and then all grids are refilled, which also rebuilds
                // this grid's collection.
                AnPregeoMng.ModifyCodiceArea(cArea);

                FillGrigliaAree();

            }
            finally
            {
                Program.StartListner();
            }
        }

        #region PALETTE
        //------------------------------------------
        private void m_linkPaletteLibretto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                // The palette links hand over to the matching Program view method.
                Program.ViewLibretto();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_linkPaletteProposta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                Program.ViewProposta();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_linkPaletteInDocfa_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                Program.ViewInDocfa();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //------------------------------------------
        private void m_linkPaletteInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                Program.ViewUtility();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //+++++++++++++++++++++++++++++++++++++++++
        private void m_linkPregeoStart_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pregeo is launched from AnPregeoMng.PathPregeoExe only when AnPregeoMng.ExistPregeo
            // confirms it.
            if (!AnPregeoMng.ExistPregeo())
                return;

            Process.Start(AnPregeoMng.PathPregeoExe);
        }
        #endregion

        //++++++++++++++++++++++++++++++++++++++++++
        private void m_linkEliminaProp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                // Each deletion link refills the grids afterwards so that removed areas disappear
                // from them.
                AnMenuController.ElimnaProposta();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //++++++++++++++++++++++++++++
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // Focus returns to the drawing when the pointer leaves the palette, matching the Focus
            // call on MouseEnter.
            Program.PromptMng.SetFocusToActiveDocument();
        }

        //+++++++++++++++++++++++++++
        private void m_linkPropPart_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnPregeoMng.PropostaPropParticelleMng();
            }
            finally
            {
                Program.StartListner();
            }
        }


        //++++++++++++++++++++++++
        private void m_dgAreeProp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Program.StopListner();

                if (m_dgAreeProp.SelectedItems.Count == 0)
                    return;

                // Selecting a proposal row selects in the drawing the polygon at the area's
                // centroid, on the layer named by the LayerCATProposta setting.
                DalneRex.AnPoint3d cPnt = (m_dgAreeProp.SelectedItems[0] as AnGlobalArea).Baricentro;

                Program.PromptMng.SelectionSinglePoly(cPnt, Norrimex.Properties.Settings.Default.LayerCATProposta, false);
            }
            finally
            {
                Program.StartListner();
            }
        }
        //++++++++++++++++++++++++++++
        private void m_linkDelEstratto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnMenuController.ElimnaEstrattoProposta();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //+++++++++++++++++++++++++++++++++++++++++
        private void m_linkPropUtility_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                Program.StartPropostaMenuDialog();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //+++++++++++++++++++++++++
        private void m_linkEliminaPartProp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnMenuController.ElimnaAreeProposta();
                FillGrigliaAree();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //+++++++++++++++++++++++
        private void m_linkViewParticelle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Program.StopListner();
                AnMenuController.ViewParticelleEstratto();
            }
            finally
            {
                Program.StartListner();
            }
        }

        //+++++++++++++++++++++++++++++++
        private void M_linkImparaAdUsare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Runs AnCommon.DoLearnMelbelix without pausing the listener.
            AnCommon.DoLearnMelbelix();
        }

    }
}
