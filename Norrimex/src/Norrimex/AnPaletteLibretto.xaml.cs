/*
 * Code-behind for the field-book panel, where each link's MouseDown handler is one command. File
 * commands go to AnMenuController, and the others read data from Program.EngineMng, open a dialog
 * through Program.ShowDialog, and on OK set an undo mark in Program.Database before writing the
 * result back to the engine. Most then call Redraw, which refreshes the program's controls through
 * Program.InitializeControls. The station combo is shared state: the station-based commands read
 * it through StationSel. The undo count shown by InitUndoMenu follows the marks that the commands
 * add.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// The field-book panel of the main palette: file, header rows, stations, survey objects and
    /// undo. Each entry opens its dialog and hands the result to the engine manager.
    /// </summary>
    public partial class AnPaletteLibretto : UserControl
    {
        public AnPaletteLibretto()
        {
            InitializeComponent();
        }

        //---------------------------------------------
        /// <summary>
        /// Refills the station list (keeping the selection by name) and the undo entry.
        /// </summary>
        internal void InitializeControls()
        {
            // Read before ItemsSource is replaced. The new list may hold new objects, so the old
            // selection is found again below by comparing Name, not by reference.
            AnData cSel = m_cmbStations.SelectedItem as AnData;
            List<AnData> cStationsList;
            Program.EngineMng.GetStationsList(out cStationsList);
            m_cmbStations.ItemsSource = cStationsList;
            // The first station is the default. If the old name is still in the list it overrides
            // this, and if several items share that name the last one wins. An empty list leaves
            // nothing selected.
            if (cStationsList.Count > 0)
                m_cmbStations.SelectedIndex = 0;
            if (cSel != null)
            {
                foreach (AnData cItem in cStationsList)
                {
                    if (cItem.Name == cSel.Name)
                        m_cmbStations.SelectedItem = cItem;
                }
            }
            InitUndoMenu();
        }
        //---------------------------------------------
        /// <summary>
        /// The undo entry shows how many steps are kept and is enabled only when there is one.
        /// </summary>
        internal void InitUndoMenu()
        {
            // For example, three stored marks give "Annulla (3)" with the link enabled, and zero
            // marks give "Annulla (0)" with it disabled.
            int nCount = Program.Database.GetUndoMarkCount();
            m_linkUndo.Text = "Annulla (" + nCount + ")";
            m_linkUndo.IsEnabled = nCount > 0;
        }
        //---------------------------------------------
        private AnData StationSel
        {
            get
            {
                // When nothing is selected this shows a message and returns null, so every caller
                // must check for null and stop.
                AnData cStation = m_cmbStations.SelectedItem as AnData;
                if (cStation == null)
                    Program.MessageBox(LanguageRes.Language.msgNoStationSel);
                return cStation;
            }
        }
        //---------------------------------------------
        private void Redraw()
        {
            // Refreshes the program's controls as a whole, not only this panel.
            Program.InitializeControls();
        }

        #region File
        private void m_linkNew_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.FileNew();
        }

        private void m_linkOpen_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.OpenFilePregeo();
        }

        private void m_linkImport_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.ImportFilePregeo(true);
        }

        /// <summary>
        /// Save and Save As differ only in the flag passed to SaveFilePregeo.
        /// </summary>
        private void m_linkSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.SaveFilePregeo(false);
        }

        private void m_linkSaveAs_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.SaveFilePregeo(true);
        }

        /// <summary>
        /// The book as PREGEO text, edited by hand and read back into the engine.
        /// </summary>
        private void m_linkFilePregeo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            List<string> cLines;
            // Reading and writing both use the argument 1, so the edited text goes back into the
            // same stream it was read from.
            Program.EngineMng.StreamRead(out cLines, 1);
            AnFilePregeoDlg cDlg = new AnFilePregeoDlg(cLines);
            if (!Program.ShowDialog(cDlg))
                return;
            // The mark is set only after OK, so a cancelled edit leaves the undo count unchanged.
            // It is set before StreamWrite so that undo returns to the text as it was before the
            // edit.
            Program.Database.AddUndoMark();
            Program.EngineMng.StreamWrite(cDlg.LinesOut, false, 1);
            // The book is redrawn explicitly after its text is replaced, before the controls are
            // refreshed.
            Program.EngineMng.DrawLibretto(true, true, true);
            Redraw();
        }

        private void m_linkVerifica_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.VerificaLibretto(false);
        }

        private void m_linkProprieta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.Proprieta();
        }
        #endregion

        #region Intestazione
        private void m_linkRiga0_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnRiga0 cRiga0;
            // The dialog edits cRiga0 in place through ref, and SetRiga0 is reached only on OK.
            // This handler calls no Redraw.
            Program.EngineMng.GetRiga0(out cRiga0);
            if (!Program.ShowDialog(new AnRiga0Dlg(ref cRiga0)))
                return;
            Program.Database.AddUndoMark();
            Program.EngineMng.SetRiga0(cRiga0);
        }

        private void m_linkRiga9_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnRiga0 cRiga0;
            Program.EngineMng.GetRiga0(out cRiga0);
            AnRiga9 cRiga9;
            Program.EngineMng.GetRiga9(out cRiga9);
            // Row 9 is the one being edited, but row 0 is still read first because the dialog
            // needs its Categoria.
            if (!Program.ShowDialog(new AnRiga9Dlg(ref cRiga9, cRiga0.Categoria)))
                return;
            Program.Database.AddUndoMark();
            Program.EngineMng.SetRiga9(cRiga9);
        }

        private void m_linkRelazione_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnRelazione cRelazione;
            Program.EngineMng.GetRelazione(out cRelazione);
            // With no relazione yet, the dialog starts from an empty name, and ModifyRelazione
            // then receives the null old object together with the new text.
            AnRelazioneDlg cDlg = new AnRelazioneDlg(cRelazione == null ? "" : cRelazione.Name);
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            Program.EngineMng.ModifyRelazione(cRelazione, cDlg.Relazione);
        }

        private void m_linkCommento_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Always inserts a new comment and starts from empty text; no existing comment is
            // edited here.
            AnCommentoDlg cDlg = new AnCommentoDlg("");
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            Program.EngineMng.InsertCommento(cDlg.Commento);
        }
        #endregion

        #region Stazioni
        private void m_linkNewStationCel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string csName;
            // The empty list is passed as given, and the panel is refreshed only when the insert
            // reports success.
            if (AnMenuController.InsertStationCelEmpty(new List<AnData>(), out csName))
                Redraw();
        }

        private void m_linkNewStationGps_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The new GPS station takes the engine's next free station name. The other GPS
            // stations are listed and handed to the dialog.
            AnGlobalStationGPS cStation = new AnGlobalStationGPS(Program.EngineMng.GetNextStationName());
            List<AnGlobalStationGPS> cOthers;
            Program.EngineMng.GetStationsGpsList(out cOthers, System.UIntPtr.Zero);
            AnStationGPSDlg cDlg = new AnStationGPSDlg(cStation, cOthers);
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            AnStationGPS cStGps;
            Program.EngineMng.InsertStationGps(cDlg.StationGps, out cStGps);
            Redraw();
        }

        /// <summary>
        /// A station placed by a pick in the drawing: measured as a point from the station chosen
        /// in the dialog, then opened as a new total-station station.
        /// </summary>
        private void m_linkStationGrafica_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnPoint3d cPnt;
            // A non-zero return means no point was picked, so nothing changes. The picked Z is
            // offered as the station height in the dialog.
            if (Program.PromptMng.SelectPoint("Selezionare la posizione della stazione:", false, null, out cPnt) != 0)
                return;
            List<AnData> cStationsList;
            Program.EngineMng.GetStationsList(out cStationsList);
            ObservableCollection<AnGlobalPoint> cPointsLib;
            Program.EngineMng.GetPointsCel(out cPointsLib);
            AnStationGraficaDlg cDlg = new AnStationGraficaDlg(Program.EngineMng.GetNextStationName(), cPnt.Z, cStationsList,
                Properties.Settings.Default.IsElabPianoQ, new List<AnGlobalPoint>(cPointsLib));
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            string csName = cDlg.StationName;
            // The kind of the chosen station is decided by its Value read as text. The position is
            // first measured as a point from that station, and csName is passed by ref so that any
            // name the measure call sets on return is the one used for the new station.
            if (cDlg.StationSel.Value.ToString() == "GPS")
                Program.EngineMng.MeasureGPS(cDlg.StationSel.Name, ref csName, "", cPnt.X, cPnt.Y, cDlg.QuotaStazione, Program.HPrismaCurrent, true);
            else
                Program.EngineMng.MeasureCEL(cDlg.StationSel.Name, ref csName, "", cPnt.X, cPnt.Y, cDlg.QuotaStazione, Program.HPrismaCurrent, true);
            // The station opened here carries the name of the point just measured, with the
            // instrument height taken from the dialog.
            Program.EngineMng.Survey.AddStationCel(csName, "", cDlg.HStrum);
            Program.EngineMng.DrawLibretto(true, true, true);
            Redraw();
        }

        /// <summary>
        /// A total-station station standing on a point, oriented on a second one: the orientation
        /// is its first measured point.
        /// </summary>
        private void m_linkStationCelInGps_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnStationCelInGpsDlg cDlg = new AnStationCelInGpsDlg();
            if (!Program.ShowDialog(cDlg))
                return;
            // The orientation point is checked before anything changes, so a missing point leaves
            // no undo mark and no new station.
            if (!Program.EngineMng.ExistPoint(cDlg.PuntoOrient))
            {
                Program.MessageBox("Attenzione, punto " + cDlg.PuntoOrient + " non trovato nel libretto.");
                return;
            }
            Program.Database.AddUndoMark();
            // The station is added before its dialog opens. If the dialog is cancelled the empty
            // station stays and the book is only redrawn; the mark set just above lets the user
            // undo it.
            AnStationCel cStation = Program.EngineMng.Survey.AddStationCel(cDlg.NomeStazione, "", Program.HStrumCurrent);
            AnGlobalStation cGlStation = new AnGlobalStation(cDlg.NomeStazione, "", Program.HStrumCurrent, new ObservableCollection<AnGlobalPoint>());
            // The orientation point is put first in the list, as the station's first measured
            // point.
            cGlStation.PointsList.Add(new AnGlobalPoint(cDlg.PuntoOrient, ""));
            if (Program.ShowDialog(new AnStationCelDlg(ref cGlStation)))
                Program.EngineMng.ModifyStation(cStation, cGlStation);
            else
                Program.EngineMng.DrawLibretto(true, true, true);
            Redraw();
        }

        private void m_linkModifyStation_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnData cStation = StationSel;
            if (cStation == null)
                return;
            // Value2 holds the engine station object. An AnStationGPS goes to the GPS editor, and
            // any other value goes to the total-station editor as AnStationCel.
            bool bModified = cStation.Value2 is AnStationGPS
                ? AnMenuController.ModifyStationGps(cStation.Value2 as AnStationGPS)
                : AnMenuController.ModifyStationCel(cStation.Value2 as AnStationCel);
            if (bModified)
                Redraw();
        }

        /// <summary>
        /// A point picked in the drawing, measured from the selected station with the height
        /// given in the dialog.
        /// </summary>
        private void m_linkPuntoQuotato_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnData cStation = StationSel;
            if (cStation == null)
                return;
            AnPoint3d cPnt;
            if (Program.PromptMng.SelectPoint("Selezionare il punto quotato:", false, null, out cPnt) != 0)
                return;
            // The same "GPS" text test as in the graphic station decides which measure call is
            // used.
            bool bIsGps = cStation.Value.ToString() == "GPS";
            // Defaults offered to the dialog: the station's next point name, the picked Z and the
            // current prism height. The values from the dialog then replace them in the measure
            // call.
            AnPuntoQuotatoDlg cDlg = new AnPuntoQuotatoDlg(Program.EngineMng.GetNextPointName(cStation.Name), cPnt.Z, bIsGps, Program.HPrismaCurrent, "");
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            string csName = cDlg.PointName;
            if (bIsGps)
                Program.EngineMng.MeasureGPS(cStation.Name, ref csName, cDlg.Commento, cPnt.X, cPnt.Y, cDlg.Quota, cDlg.HPrisma, true);
            else
                Program.EngineMng.MeasureCEL(cStation.Name, ref csName, cDlg.Commento, cPnt.X, cPnt.Y, cDlg.Quota, cDlg.HPrisma, true);
            Redraw();
        }

        private void m_linkFiliMedi_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnData cStation = StationSel;
            if (cStation == null)
                return;
            ObservableCollection<AnGlobalPoint> cPointsList;
            // The station's points are loaded for the dialog. This handler sets no undo mark,
            // calls no Redraw and writes nothing back itself.
            Program.EngineMng.GetStationPoints(cStation.Value2 as AnObject, out cPointsList);
            Program.ShowDialog(new AnAllAltFiliMediDlg(ref cPointsList));
        }
        #endregion

        #region Rilievo
        private void m_linkFiduciali_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnStationPF cFiduciali;
            ObservableCollection<AnGlobalPF> cPointsList;
            Program.EngineMng.GetFiduciali(out cFiduciali, out cPointsList);
            // The mark is set before the dialog opens because the dialog applies its changes
            // itself.
            Program.Database.AddUndoMark();
            // The dialog writes the set back (ModifyFiduciali) when OK passes its checks.
            if (Program.ShowDialog(new AnFiducialiDlg(cFiduciali, ref cPointsList)))
                Redraw();
        }

        private void m_linkAllineamento_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog starts with an empty point list and returns the points it collects in
            // PointsList.
            AnAllineamentoDlg cDlg = new AnAllineamentoDlg(new ObservableCollection<AnGlobalPoint>());
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            Program.EngineMng.InsertAllineamento(cDlg.PuntoOrig, cDlg.PuntoOrient, cDlg.Angolo, cDlg.Commento, cDlg.IsAux, cDlg.PointsList);
            Redraw();
        }

        /// <summary>
        /// A levelling station: its readings go in as a total-station station.
        /// </summary>
        private void m_linkAllineamentoAlt_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ObservableCollection<AnGlobalPoint> cPointsList = new ObservableCollection<AnGlobalPoint>();
            AnAllineamentoAltDlg cDlg = new AnAllineamentoAltDlg(ref cPointsList);
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            // The levelling station is first created empty and then filled through ModifyStation
            // with the readings entered in the dialog.
            AnStationCel cStation = Program.EngineMng.Survey.AddStationCel(cDlg.Stazione, cDlg.Commento, cDlg.HStrum);
            Program.EngineMng.ModifyStation(cStation, new AnGlobalStation(cDlg.Stazione, cDlg.Commento, cDlg.HStrum, cPointsList));
            Redraw();
        }

        private void m_linkPoligonale_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ObservableCollection<AnGlobalPoint> cPointsList = new ObservableCollection<AnGlobalPoint>();
            if (!Program.ShowDialog(new AnPoligonaleDlg(ref cPointsList)))
                return;
            Program.Database.AddUndoMark();
            // The dialog has filled cPointsList through ref, and the whole traverse goes in as one
            // insert.
            Program.EngineMng.InsertPoligonale(cPointsList);
            Redraw();
        }

        private void m_linkContorno_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ObservableCollection<AnGlobalPoint> cPointsList = new ObservableCollection<AnGlobalPoint>();
            // As with the fiduciali, the mark comes before the dialog, since the dialog writes the
            // contour.
            Program.Database.AddUndoMark();
            // The dialog draws the new contour itself (DrawContorno) on OK.
            if (Program.ShowDialog(new AnContornoDlg(null, ref cPointsList, "", "", 0, 0, true)))
                Redraw();
        }

        private void m_linkPV_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnPVDlg cDlg = new AnPVDlg();
            if (!Program.ShowDialog(cDlg))
                return;
            Program.Database.AddUndoMark();
            // IsDirection from the dialog is passed as given with the point name.
            Program.EngineMng.InsertPV(cDlg.PuntoName, cDlg.IsDirection);
            Redraw();
        }

        /// <summary>
        /// No undo mark is set in this handler before the dialog deletes the points.
        /// </summary>
        private void m_linkPointsDel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog deletes the points on OK.
            if (Program.ShowDialog(new AnPointsDelDlg()))
                Redraw();
        }

        private void m_linkZoomLib_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only changes the view, so it sets no undo mark and calls no redraw.
            Program.EngineMng.ZoomLibretto();
        }
        #endregion

        private void m_linkUndo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // False means nothing was restored. On success only the undo entry is refreshed here,
            // not the station list.
            if (!Program.Database.RestoreUndoMark())
                return;
            InitUndoMenu();
        }
    }
}
