/*
 * Menu commands of an AutoCAD plug-in for a cadastral field book and its extract and proposal.
 * Each command first gathers its input: point or entity picks through Program.PromptMng, WPF file
 * dialogs, or the plug-in's own dialogs. It then calls the engine (Program.EngineMng), the
 * document store (Program.Database) or a manager class. Most commands that change the book call
 * Program.Database.AddUndoMark only after the input is complete and before the first change, so a
 * cancelled prompt leaves no undo step. They then redraw and refresh the palettes with
 * Program.InitializeControls. Pick loops repeat after a miss until something is hit or the prompt
 * is cancelled. The geometry they need comes from the helpers of this same partial class:
 * FindNearest, SelectAreaAt, ReadWorldFile, GetGridCrosses and the Div* dividing-line solvers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// The menu entries of the palettes and dialogs: each one asks the user what it needs (picks,
    /// files, dialogs) and hands the work to the managers.
    /// </summary>
    internal static partial class AnMenuController
    {
        #region Selezioni
        //---------------------------------------------
        /// <summary>
        /// Picks a point of the field book in the drawing. 0 = found, >0 = the user stopped.
        /// </summary>
        public static int SelectPointName(out string csName)
        {
            // The name starts empty so a cancelled first pick hands back an empty string; the
            // result codes are 0 for a hit and 1 for a cancelled pick, never anything else.
            csName = "";
            while (true)
            {
                AnPoint3d cPnt;
                if (Program.PromptMng.SelectPoint("Selezionare un punto del libretto:", false, null, out cPnt) != 0)
                    return 1;
                string csStation;
                AnObject cObj;
                // The lookup is tried twice, the second time with the extra true argument, and the
                // first that succeeds gives the name; both fill csName, so on a double miss csName
                // holds whatever the second call wrote.
                if (Program.EngineMng.GetPointByCoord(cPnt.X, cPnt.Y, out csName, out csStation, out cObj) ||
                    Program.EngineMng.GetPointByCoord(cPnt.X, cPnt.Y, out csName, out csStation, out cObj, true))
                    return 0;
                // After a miss the loop asks again rather than returning, so the only exits are a
                // found point or a cancelled prompt.
                Program.PromptMng.EditorWriteMessage("Nessun punto trovato.\n");
            }
        }
        //---------------------------------------------
        /// <summary>
        /// Pairs a point of the field book with the vertex of the extract it stands on.
        /// </summary>
        public static bool SelectPointOrienta(out AnOrientaPoint cOrientaPoint)
        {
            cOrientaPoint = null;
            string csPointLib;
            // Any positive code from SelectPointName means the user stopped, so the orientation
            // pair is abandoned before any vertex is asked for.
            if (SelectPointName(out csPointLib) > 0)
                return false;

            List<AnGlobalArea> cAreeList;
            // Vertices of every extract area go into one flat list; a vertex shared by
            // neighbouring parcels appears once per parcel, which is harmless because FindNearest
            // keeps only the closest one.
            Program.EngineMng.GetEstrattoAree(out cAreeList);
            List<AnGlobalPoint> cVertexList = new List<AnGlobalPoint>();
            foreach (AnGlobalArea cArea in cAreeList)
                cVertexList.AddRange(cArea.PolyPoints);

            while (true)
            {
                AnPoint3d cPnt;
                if (Program.PromptMng.SelectPoint("Selezionare il vertice dell'Estratto corrispondente al punto " + csPointLib + ":", false, null, out cPnt) != 0)
                    return false;
                // The tolerance is twice the drawn point-circle radius, so a click anywhere on the
                // circle around a vertex still finds it. FindNearest uses <=, so among equally
                // distant vertices the last one in the list wins.
                AnGlobalPoint cVertex = FindNearest(cVertexList, cPnt.X, cPnt.Y, Program.RadiusCerchiPunti * 2);
                if (cVertex != null)
                {
                    cOrientaPoint = new AnOrientaPoint(csPointLib, cVertex.Nome);
                    return true;
                }
                Program.PromptMng.EditorWriteMessage("Nessun vertice dell'Estratto trovato.\n");
            }
        }
        //---------------------------------------------
        /// <summary>
        /// The proposal areas holding the picked point; bParticella prefers parcels, otherwise
        /// buildings (a building lies inside its parcel, so both hold the point).
        /// </summary>
        private static bool PickPropostaArea(string csPrompt, out AnPoint3d cPnt)
        {
            // A null or empty prompt falls back to the parcel prompt, so callers can pass null.
            if (string.IsNullOrEmpty(csPrompt))
                csPrompt = "Selezionare un punto interno ad una Particella:";
            // Only a result code of 0 counts as a pick; every other code is treated as the user
            // stopping.
            return Program.PromptMng.SelectPoint(csPrompt, false, null, out cPnt) == 0;
        }
        //---------------------------------------------
        public static bool SelectPropostaArea(string csPrompt, bool bParticella, out AnPolygon cAreaSel)
        {
            cAreaSel = null;
            List<AnGlobalArea> cAreeList;
            // The proposal areas are read once before the loop, so every retry tests the same
            // snapshot of areas.
            Program.EngineMng.GetPropostaAree(out cAreeList, false);
            while (true)
            {
                AnPoint3d cPnt;
                if (!PickPropostaArea(csPrompt, out cPnt))
                    return false;
                // SelectAreaAt returns the first area holding the point whose building status is
                // the opposite of bParticella: a non-building for true, a building for false. It
                // falls back to the first area holding the point of either kind, and returns null
                // only when no area holds it.
                AnGlobalArea cArea = SelectAreaAt(cAreeList, cPnt, bParticella);
                if (cArea != null)
                {
                    // Only the polygon object is handed back; this overload drops the area wrapper
                    // that the int overload returns.
                    cAreaSel = cArea.AnPolygon;
                    return true;
                }
                Program.PromptMng.EditorWriteMessage("Nessuna Particella di Proposta trovata.\n");
            }
        }
        //---------------------------------------------
        /// <summary>
        /// 0 = selected, >0 = the user stopped.
        /// </summary>
        public static int SelectPropostaArea(string csPrompt, bool bParticella, out AnGlobalArea cAreaSel)
        {
            // Same loop as the bool overload, but with result codes 0 = selected and 1 = stopped,
            // and the whole AnGlobalArea is returned.
            List<AnGlobalArea> cAreeList;
            Program.EngineMng.GetPropostaAree(out cAreeList, false);
            while (true)
            {
                AnPoint3d cPnt;
                // cAreaSel is reset on every pass, so a cancelled prompt always leaves it null
                // even after earlier misses.
                cAreaSel = null;
                if (!PickPropostaArea(csPrompt, out cPnt))
                    return 1;
                cAreaSel = SelectAreaAt(cAreeList, cPnt, bParticella);
                if (cAreaSel != null)
                    return 0;
                Program.PromptMng.EditorWriteMessage("Nessuna Particella di Proposta trovata.\n");
            }
        }
        //---------------------------------------------
        /// <summary>
        /// A proposal parcel, or an extract parcel where there is none. 1 = selected, 0 = stopped.
        /// </summary>
        public static int SelectPropostaOrEstrattoArea(string csPrompt, out AnGlobalArea cAreaSel)
        {
            // Both area lists are read once, up front, for all the retries of the loop.
            List<AnGlobalArea> cPropList, cEstrList;
            Program.EngineMng.GetPropostaAree(out cPropList, false);
            Program.EngineMng.GetEstrattoAree(out cEstrList);
            while (true)
            {
                AnPoint3d cPnt;
                cAreaSel = null;
                // The codes here run the other way from the int overload above: 0 means the user
                // stopped and 1 means selected.
                if (!PickPropostaArea(csPrompt, out cPnt))
                    return 0;
                // Proposal parcels are tried first; the extract is searched only when no proposal
                // area holds the point. Both searches prefer non-building areas.
                cAreaSel = SelectAreaAt(cPropList, cPnt, true) ?? SelectAreaAt(cEstrList, cPnt, true);
                if (cAreaSel != null)
                    return 1;
                Program.PromptMng.EditorWriteMessage("Nessuna Particella trovata.\n");
            }
        }
        #endregion

        #region File Pregeo
        //---------------------------------------------
        /// <summary>
        /// Starts an empty field book named after the file the user gives.
        /// </summary>
        public static bool FileNew()
        {
            // The confirmation is asked only when a book already exists; an empty session goes
            // straight to the file dialog.
            if (Program.EngineMng.ExistLibretto() &&
                !Program.MessageBox("Attenzione, il libretto corrente verrà chiuso. Continuare?", true))
                return false;

            Microsoft.Win32.SaveFileDialog cFile = new Microsoft.Win32.SaveFileDialog();
            cFile.Filter = "Libretto Pregeo (*.dat)|*.dat|All files|*.*";
            cFile.FileName = "libretto";
            // ShowDialog returns a nullable bool, so both Cancel and null end the command here.
            if (cFile.ShowDialog() != true)
                return false;

            // The undo mark comes before both clears, so the old book can be restored after the
            // reset.
            Program.Database.AddUndoMark();
            Program.EngineMng.Survey.Clear();
            Program.Database.Clear();
            // Only the name is recorded here; no file is written until the book is saved.
            Program.Database.SetLibrettoName(cFile.FileName);
            Program.EngineMng.DrawObjects(true, false);
            Program.InitializeControls();
            return true;
        }
        //---------------------------------------------
        private static bool SelectPregeoFile(out string csFile)
        {
            csFile = "";
            Microsoft.Win32.OpenFileDialog cFile = new Microsoft.Win32.OpenFileDialog();
            cFile.Filter = "Libretto Pregeo (*.dat;*.pregeo)|*.dat;*.pregeo|All files|*.*";
            if (cFile.ShowDialog() != true)
                return false;
            csFile = cFile.FileName;
            return true;
        }
        //---------------------------------------------
        private static bool LoadPregeoFile(string csFile)
        {
            Program.Database.AddUndoMark();
            // A nonzero result from the engine import is a failure. The undo mark set just before
            // stays in place even when the import fails.
            if (DalneRex.Analist.EngineImport(Program.EngineMng.m_hEngine, csFile, Melbelix.ePregeo) != 0)
            {
                Program.MessageBox("Attenzione, impossibile leggere il file " + csFile);
                return false;
            }
            // The drawing is rebuilt and the palettes refreshed only after a successful import.
            Program.EngineMng.DrawObjects(true, true);
            Program.InitializeControls();
            return true;
        }
        //---------------------------------------------
        /// <summary>
        /// Opens a PREGEO book: it becomes the current book, saved back to the same file.
        /// </summary>
        public static bool OpenFilePregeo()
        {
            string csFile;
            if (!SelectPregeoFile(out csFile))
                return false;
            if (!LoadPregeoFile(csFile))
                return false;
            // The book name is set only after a successful load, so a failed open keeps the
            // previous name. ImportFilePregeo never sets it, so a later save still goes to the
            // earlier file.
            Program.Database.SetLibrettoName(csFile);
            return true;
        }
        //---------------------------------------------
        /// <summary>
        /// Reads a PREGEO book into the current one; bConfirm asks before replacing an existing
        /// book.
        /// </summary>
        public static bool ImportFilePregeo(bool bConfirm)
        {
            // Without bConfirm the current book is replaced with no question asked.
            if (bConfirm && Program.EngineMng.ExistLibretto() &&
                !Program.MessageBox("Attenzione, il libretto corrente verrà sostituito. Continuare?", true))
                return false;
            string csFile;
            if (!SelectPregeoFile(out csFile))
                return false;
            return LoadPregeoFile(csFile);
        }
        //---------------------------------------------
        /// <summary>
        /// Writes the book to its file; bSaveAs (or a book with no file yet) asks for the name.
        /// </summary>
        public static bool SaveFilePregeo(bool bSaveAs)
        {
            string csFile;
            // The save dialog opens for Save As, for a book with no stored name, or for a name
            // that is not an absolute path, as a name set by FileNew from the dialog normally is.
            // Otherwise the stored path is reused silently.
            if (bSaveAs || !Program.Database.GetLibrettoName(out csFile) || !Path.IsPathRooted(csFile))
            {
                Microsoft.Win32.SaveFileDialog cFile = new Microsoft.Win32.SaveFileDialog();
                cFile.Filter = "Libretto Pregeo (*.dat)|*.dat|All files|*.*";
                cFile.FileName = "libretto";
                if (cFile.ShowDialog() != true)
                    return false;
                csFile = cFile.FileName;
            }
            List<string> cLines;
            // The engine streams the book as text lines; the same lines are written to disk and
            // then stored in the drawing document as well.
            Program.EngineMng.StreamRead(out cLines, 1);
            File.WriteAllLines(csFile, cLines);
            // The name is recorded after the write, so a Save As switches the current book to the
            // new file for later saves.
            Program.Database.SetLibrettoName(csFile);
            Program.Database.SavePregeoFileInDocument(cLines);
            return true;
        }
        //---------------------------------------------
        /// <summary>
        /// Writes the book for PREGEO; bVerifica first runs the PREGEO rule check and shows what
        /// it finds.
        /// </summary>
        public static bool ExportFilePregeo(bool bVerifica, bool bSaveAs)
        {
            // The check runs in ask-to-continue mode, so the save goes ahead with no errors found
            // or when the user agrees to go on with errors.
            if (bVerifica && !VerificaLibretto(true))
                return false;
            return SaveFilePregeo(bSaveAs);
        }
        //---------------------------------------------
        /// <summary>
        /// PREGEO rule check. With bAskContinue, errors found ask whether to go on; the result is
        /// false when the user stops.
        /// </summary>
        public static bool VerificaLibretto(bool bAskContinue)
        {
            List<AnData> cErrorList;
            // Result table: no errors gives true, with a message only when bAskContinue is false;
            // errors always show the report, then give false without bAskContinue, or the user's
            // answer with it.
            AnPregeoMng.VerificaNormativaPregeo(out cErrorList);
            if (cErrorList.Count == 0)
            {
                if (!bAskContinue)
                    Program.MessageBox("Nessun errore trovato.");
                return true;
            }
            Program.ShowDialog(new AnReportErrorDlg(cErrorList));
            if (!bAskContinue)
                return false;
            return Program.MessageBox("Attenzione, il libretto contiene errori. Continuare?", true);
        }
        #endregion

        #region Stazioni e misure
        //---------------------------------------------
        /// <summary>
        /// Adds an empty total-station station; the new one is appended to cStationsList.
        /// </summary>
        public static bool InsertStationCelEmpty(List<AnData> cStationsList, out string csName)
        {
            // The engine proposes the next free station name; the user may overwrite it in the
            // dialog, so it is read back from the dialog afterwards.
            csName = Program.EngineMng.GetNextStationName();
            AnNewStationCelDlg cDlg = new AnNewStationCelDlg(csName);
            if (!Program.ShowDialog(cDlg))
                return false;
            csName = cDlg.StationName;
            // A duplicate is refused only when a point of that name exists and it is also a
            // station; a name used by a plain measured point is accepted.
            if (Program.EngineMng.ExistPoint(csName))
            {
                AnObject cOld;
                if (Program.EngineMng.GetStationByName(csName, false, out cOld))
                {
                    Program.MessageBox("Attenzione, stazione " + csName + " già presente.");
                    return false;
                }
            }
            // The undo mark is placed after every check and prompt, just before the station is
            // created.
            Program.Database.AddUndoMark();
            AnStationCel cStation = Program.EngineMng.Survey.AddStationCel(csName, cDlg.Commento, cDlg.HStrum);
            // The caller's list gets the new entry tagged "CEL"; MeasureAt treats any entry whose
            // Value is not "GPS" as a total-station one.
            cStationsList.Add(new AnData(csName, "CEL", cStation));
            // The field book view is redrawn so the empty station shows at once.
            Program.EngineMng.DrawLibretto(true, true, true);
            return true;
        }
        //---------------------------------------------
        public static bool ModifyStationCel(AnStationCel cStation)
        {
            // A null station ends the command before any dialog opens.
            if (cStation == null)
                return false;
            string csName, csComm;
            double dHStrum;
            Program.EngineMng.GetStationData(cStation, out csName, out csComm, out dHStrum);
            ObservableCollection<AnGlobalPoint> cPointsList;
            Program.EngineMng.GetStationPoints(cStation, out cPointsList);
            // The dialog edits a detached copy built from the engine's data, including the
            // visibility flag; the engine is changed only through ModifyStation after OK.
            AnGlobalStation cGlStation = new AnGlobalStation(csName, csComm, dHStrum, cPointsList);
            cGlStation.Show = cStation.Visible;
            AnStationCelDlg cDlg = new AnStationCelDlg(ref cGlStation);
            if (!Program.ShowDialog(cDlg))
                return false;
            // Cancel returns before this point, so an aborted edit leaves no undo step.
            Program.Database.AddUndoMark();
            Program.EngineMng.ModifyStation(cStation, cGlStation);
            return true;
        }
        //---------------------------------------------
        public static bool ModifyStationGps(AnStationGPS cStation)
        {
            AnGlobalStationGPS cGlStation;
            // The dialog gets the station's data plus the list from GetStationsGpsList called with
            // this station's handle.
            Program.EngineMng.GetGlobalStationGps(cStation, out cGlStation);
            List<AnGlobalStationGPS> cOthers;
            Program.EngineMng.GetStationsGpsList(out cOthers, cStation.Handle);
            AnStationGPSDlg cDlg = new AnStationGPSDlg(cGlStation, cOthers);
            if (!Program.ShowDialog(cDlg))
                return false;
            Program.Database.AddUndoMark();
            // The station is rewritten from the dialog's StationGps result, not from the
            // cGlStation copy passed in.
            Program.EngineMng.ModifyStationGps(cStation, cDlg.StationGps);
            return true;
        }
        //---------------------------------------------
        private static bool MeasureAt(AnData cStation, ref string csName, string csComm, double dX, double dY, double dZ)
        {
            // The station kind is read from the AnData's Value text: "GPS" goes to the GPS measure
            // with the current prism height, anything else to a total-station measure.
            if (cStation.Value.ToString() == "GPS")
                return Program.EngineMng.MeasureGPS(cStation.Name, ref csName, csComm, dX, dY, dZ, Program.HPrismaCurrent, true);
            Program.EngineMng.MeasureCEL(cStation.Name, ref csName, csComm, dX, dY, dZ, Program.HPrismaCurrent, true);
            // MeasureCEL gives false on every path: the point is there when the engine knows it.
            return Program.EngineMng.ExistPoint(csName);
        }
        //---------------------------------------------
        /// <summary>
        /// Measures one point picked in the drawing from the station.
        /// </summary>
        public static bool Misura(AnData cStation, out string csName)
        {
            // csName is empty unless a measure happens, since a cancelled pick returns before
            // MeasureAt.
            csName = "";
            AnPoint3d cPnt;
            if (Program.PromptMng.SelectPoint("Selezionare il punto da misurare:", false, null, out cPnt) != 0)
                return false;
            // The undo mark follows the pick, so a cancelled pick adds no undo step.
            Program.Database.AddUndoMark();
            return MeasureAt(cStation, ref csName, "", cPnt.X, cPnt.Y, cPnt.Z);
        }
        //---------------------------------------------
        /// <summary>
        /// Measures every vertex of a polyline picked in the drawing; false when the user stops.
        /// </summary>
        public static bool CampionaPolyline(AnData cStation)
        {
            List<AnPoint3d> cPolyPoints;
            // A cancelled selection and a null vertex list both end the command before any undo
            // mark.
            if (Program.PromptMng.SelectPolyline(out cPolyPoints) != 0 || cPolyPoints == null)
                return false;
            // One undo mark covers all the measures of the polyline, so one undo removes every
            // vertex.
            Program.Database.AddUndoMark();
            foreach (AnPoint3d cPnt in cPolyPoints)
            {
                // The name is reset for every vertex, because MeasureAt takes it by ref and a name
                // left by one measure would otherwise go into the next. The result of each measure
                // is ignored, and true is returned once the loop ends.
                string csName = "";
                MeasureAt(cStation, ref csName, "", cPnt.X, cPnt.Y, cPnt.Z);
            }
            return true;
        }
        //---------------------------------------------
        /// <summary>
        /// Measures the points picked one by one until the user stops.
        /// </summary>
        public static void SelectAndAddPoints(AnData cStation)
        {
            if (cStation == null)
                return;
            // A single undo mark is set before the loop, so the whole series of picks is undone in
            // one step.
            Program.Database.AddUndoMark();
            AnPoint3d cPnt;
            while (Program.PromptMng.SelectPoint("Selezionare un punto:", false, null, out cPnt) == 0)
            {
                string csName = "";
                MeasureAt(cStation, ref csName, "", cPnt.X, cPnt.Y, cPnt.Z);
            }
            // The palettes are refreshed once, after the user stops picking, not after each point.
            Program.InitializeControls();
        }
        //---------------------------------------------
        /// <summary>
        /// Reads coordinates (name,E,N,Q,code) from the total station's work file, or from a file
        /// the user picks, and adds them as measures of the current station.
        /// </summary>
        public static bool ImportData(bool bFromFile)
        {
            // Without bFromFile the total station's fixed work file is read; with it, the user's
            // file replaces that path.
            string csFile = AnCommon.WorkCoordPath;
            if (bFromFile)
            {
                Microsoft.Win32.OpenFileDialog cFile = new Microsoft.Win32.OpenFileDialog();
                cFile.Filter = "Coordinate (*.dat;*.txt;*.csv)|*.dat;*.txt;*.csv|All files|*.*";
                if (cFile.ShowDialog() != true)
                    return false;
                csFile = cFile.FileName;
            }
            // The file is checked before the station, so a missing file is reported even when no
            // station is selected.
            if (!File.Exists(csFile))
            {
                Program.MessageBox("Attenzione, file " + csFile + " non trovato.");
                return false;
            }
            if (Program.StationCurrent == null)
            {
                Program.MessageBox(LanguageRes.Language.msgNoStationSel);
                return false;
            }
            ObservableCollection<AnGlobalPoint> cPointsList;
            // The lines are parsed with ',' as separator; GeoCalc's file uses '|' through the same
            // loader.
            AnCoordMng.LoadFileCoordinate(csFile, ',', out cPointsList);
            Program.Database.AddUndoMark();
            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                // The name read from the file goes into MeasureAt by ref, so the point keeps its
                // file name unless the measure changes it.
                string csName = cPoint.Nome;
                MeasureAt(Program.StationCurrent, ref csName, cPoint.Commento, cPoint.Position.X, cPoint.Position.Y, cPoint.Position.Z);
            }
            Program.InitializeControls();
            return true;
        }
        //---------------------------------------------
        /// <summary>
        /// Starts the total-station program, when installed in a recent enough version.
        /// </summary>
        public static void RealTimeExecute()
        {
            string csPath = AnCommon.TotalStationExePath;
            // A null or empty path means the program was not found and the command does nothing.
            if (string.IsNullOrEmpty(csPath))
                return;
            AnUtility.ProcessStart(csPath, "", true);
        }
        //---------------------------------------------
        /// <summary>
        /// Known points: the archive file edited in the dialog and saved; with bSel, the points
        /// checked in it are returned.
        /// </summary>
        public static List<AnPuntoNoto> GestionePuntiNoti(bool bSel)
        {
            List<AnPuntoNoto> cSelList = new List<AnPuntoNoto>();
            ObservableCollection<AnPuntoNoto> cPuntiNotiList;
            // The archive is read from its fixed path each time, so the dialog always starts from
            // the saved state.
            AnPuntiNotiMng.LoadPuntiNoti(AnCommon.PuntiNotiFilePath, out cPuntiNotiList);
            AnPuntiNotiDlg cDlg = new AnPuntiNotiDlg(cPuntiNotiList, bSel);
            // On cancel nothing is saved and the empty list is returned.
            if (!Program.ShowDialog(cDlg))
                return cSelList;
            foreach (AnPuntoNoto cPunto in cDlg.PuntiNoti)
            {
                // Only with bSel are checked points collected; without it the result is always
                // empty. Every flag is then cleared, so selections are not saved into the archive.
                if (bSel && cPunto.IsSelected)
                    cSelList.Add(cPunto);
                cPunto.IsSelected = false;
            }
            AnPuntiNotiMng.SavePuntiNoti(AnCommon.PuntiNotiFilePath, cDlg.PuntiNoti);
            return cSelList;
        }
        #endregion

        #region Proposta
        //---------------------------------------------
        /// <summary>
        /// Copies an extract (.emp with its image) into PREGEO's ESTRATTI folder.
        /// </summary>
        public static bool CopyEdmInPregeo(out AnData cData)
        {
            cData = null;
            // Without PREGEO installed the command returns false silently, with cData null.
            if (!AnPregeoMng.ExistPregeo())
                return false;
            Microsoft.Win32.OpenFileDialog cFile = new Microsoft.Win32.OpenFileDialog();
            cFile.Filter = "Estratto di Mappa (*.emp)|*.emp";
            if (cFile.ShowDialog() != true)
                return false;
            // CreateDirectory does nothing when ESTRATTI already exists, so the copy can follow at
            // once.
            string csDir = AnPregeoMng.PathPregeo + @"\ESTRATTI";
            Directory.CreateDirectory(csDir);
            string csBase = Path.Combine(Path.GetDirectoryName(cFile.FileName), Path.GetFileNameWithoutExtension(cFile.FileName));
            string csImage = null;
            // The image must share the .emp file's base name in the same folder. Extensions are
            // tried in this order and the first existing file wins, so a .png is taken over a
            // .tif.
            foreach (string csExt in new string[] { ".png", ".tif", ".PNG", ".TIF" })
            {
                if (File.Exists(csBase + csExt))
                {
                    csImage = csBase + csExt;
                    break;
                }
            }
            if (csImage == null)
            {
                Program.MessageBox("Attenzione, immagine dell'Estratto (png o tif) non trovata.");
                return false;
            }
            // Both copies overwrite files of the same name already in ESTRATTI.
            File.Copy(cFile.FileName, csDir + "\\" + Path.GetFileName(cFile.FileName), true);
            string csImageDest = csDir + "\\" + Path.GetFileName(csImage);
            File.Copy(csImage, csImageDest, true);
            // The returned entry pairs the copied image's file name with its full path inside
            // ESTRATTI.
            cData = new AnData(Path.GetFileName(csImageDest), csImageDest);
            return true;
        }
        //---------------------------------------------
        public static bool LoadEstrattoFromPregeo()
        {
            AnPropCaricaEdmDlg cDlg = new AnPropCaricaEdmDlg();
            // Cancel and an OK with no file selected both end the command before any undo mark.
            if (!Program.ShowDialog(cDlg) || cDlg.m_cFileSelected == null)
                return false;
            Program.Database.AddUndoMark();
            // The undo mark above stays in place even when the load fails.
            if (!AnPregeoMng.LoadEstratto(cDlg.m_cFileSelected))
            {
                Program.MessageBox("Attenzione, file .emp dell'Estratto non trovato.");
                return false;
            }
            return true;
        }
        //---------------------------------------------
        /// <summary>
        /// The parcels of the extract kept for the proposal (the others are hidden).
        /// </summary>
        public static bool StralcioEstratto()
        {
            List<AnGlobalArea> cAreeList;
            Program.EngineMng.GetEstrattoAree(out cAreeList);
            // With no extract parcels the dialog is not opened at all.
            if (cAreeList.Count == 0)
            {
                Program.MessageBox("Attenzione, nessuna Particella dell'Estratto trovata.");
                return false;
            }
            // The dialog edits the Visible flag of the entries in cAreeList.
            AnPropStralcioDlg cDlg = new AnPropStralcioDlg(ref cAreeList);
            if (!Program.ShowDialog(cDlg))
                return false;
            Program.Database.AddUndoMark();
            // The edited flags are copied back onto the parcels' polygons, and the extract is
            // redrawn to show or hide them.
            foreach (AnGlobalArea cArea in cAreeList)
                cArea.AnPolygon.Visible = cArea.Visible;
            Program.EngineMng.DrawEstratto(true);
            Program.PromptMng.Regen();
            return true;
        }
        //---------------------------------------------
        public static bool ElaboraProposta(bool bNomiDefinitivi)
        {
            List<AnGlobalArea> cAreeList;
            Program.EngineMng.GetEstrattoAree(out cAreeList);
            // The proposal is worked out from the extract, so an empty extract stops the command
            // before any undo mark.
            if (cAreeList.Count == 0)
            {
                Program.MessageBox("Attenzione, nessuna Particella dell'Estratto trovata.");
                return false;
            }
            Program.Database.AddUndoMark();
            // bNomiDefinitivi is passed straight to the engine.
            Program.EngineMng.ElaboraProposta(bNomiDefinitivi);
            return true;
        }
        //---------------------------------------------
        public static void ElimnaProposta()
        {
            if (!Program.MessageBox("Eliminare la Proposta?", true))
                return;
            Program.Database.AddUndoMark();
            // The proposal data in the survey is cleared before its drawing is deleted.
            Program.EngineMng.Survey.PropostaClear();
            Program.EngineMng.DeleteProposta(true);
        }
        //---------------------------------------------
        public static void ElimnaEstrattoProposta()
        {
            if (!Program.MessageBox("Eliminare l'Estratto e la Proposta?", true))
                return;
            Program.Database.AddUndoMark();
            // Survey data, the stored extract name and the adaptation points are cleared before
            // the drawing is updated. The extract redraw then runs with the extract already empty.
            Program.EngineMng.Survey.PropostaClear();
            Program.EngineMng.Survey.EstrattoClear();
            Program.Database.SetAEstrattoName("");
            Program.Database.ClearAdattaPoints();
            Program.EngineMng.DeleteProposta(true);
            Program.EngineMng.DrawEstratto(true);
            Program.PromptMng.Regen();
        }
        //---------------------------------------------
        public static void ElimnaAreeProposta()
        {
            // Unlike the other deletions, this one asks for no confirmation.
            Program.Database.AddUndoMark();
            AnPregeoMng.AreaDelete();
        }
        //---------------------------------------------
        public static void ViewParticelleEstratto()
        {
            List<AnGlobalArea> cEstrList, cPropList;
            Program.EngineMng.GetEstrattoAree(out cEstrList);
            Program.EngineMng.GetPropostaAree(out cPropList, false);
            // Both lists are handed over as read here; the dialog is started through Program
            // rather than shown modally here.
            Program.StartPropListaAreeDialog(cEstrList, cPropList);
        }
        //---------------------------------------------
        public static void CreateModCensuario()
        {
            List<AnGlobalArea> cEstrList, cPropList;
            // The extract side uses the stralcio areas, the parcels kept by StralcioEstratto, not
            // the whole extract.
            Program.EngineMng.GetEstrattoStralcioAree(out cEstrList);
            Program.EngineMng.GetPropostaAree(out cPropList, false);
            // The census form needs proposal parcels, so the user is told to run the processing
            // first.
            if (cPropList.Count == 0)
            {
                Program.MessageBox("Attenzione, nessuna Particella di Proposta trovata: eseguire l'elaborazione.");
                return;
            }
            List<AnData> cModelsList;
            ObservableCollection<AnModCensRow> cFrazRows, cMappRows, cAusRows;
            Program.EngineMng.LoadModelloCensuario(out cModelsList, out cFrazRows, out cMappRows, out cAusRows);
            AnData cTipologia;
            bool bSelected;
            // The deed type and its selected flag are read but only the type is passed to the
            // dialog.
            Program.EngineMng.GetTipoAttoAgg(out cTipologia, out bSelected);
            AnModCensuarioDlg cDlg = new AnModCensuarioDlg(cEstrList, cPropList, cModelsList, cTipologia, cFrazRows, cMappRows, cAusRows);
            if (!Program.ShowDialog(cDlg))
                return;
            // When the dialog leaves m_cSchemasList null, the models loaded above are saved back
            // unchanged.
            Program.EngineMng.SaveModelloCensuario(cDlg.m_cSchemasList ?? cModelsList,
                cDlg.m_cFrazionamentoRows, cDlg.m_cMappaleRows, cDlg.m_cAusiliarioRows);
        }
        //---------------------------------------------
        /// <summary>
        /// Picks the update type of the deed; it goes to row 9 of the book.
        /// </summary>
        public static bool SelectTipologiaPropAgg(ref AnData cData, ref bool bTypeSelected)
        {
            AnPropTipogiaDlg cDlg = new AnPropTipogiaDlg(true, cData);
            // Cancel and OK with nothing chosen both leave cData and bTypeSelected untouched.
            if (!Program.ShowDialog(cDlg) || cDlg.TipologiaSel == null)
                return false;
            cData = cDlg.TipologiaSel;
            bTypeSelected = true;
            AnRiga9 cRiga9;
            // Row 9 is read, its type set, and written back, so the row's other fields are kept.
            Program.EngineMng.GetRiga9(out cRiga9);
            cRiga9.SetTipologia(cData);
            Program.EngineMng.SetRiga9(cRiga9);
            return true;
        }
        #endregion

        #region Proprieta'
        //---------------------------------------------
        /// <summary>
        /// The settings dialog saves its own values; the book is then redrawn with them.
        /// </summary>
        public static void Proprieta()
        {
            // Cancel skips the redraw; after OK the whole book is redrawn and the palettes
            // refreshed.
            if (!Program.ShowDialog(new AnPropertyDlg()))
                return;
            Program.EngineMng.DrawObjects(true, false);
            Program.InitializeControls();
        }
        #endregion

        #region Strumenti
        //---------------------------------------------
        private static IWin32Window MainWindow
        {
            // Control.FromHandle returns null when the handle does not belong to a Windows Forms
            // control, so the owner passed to GeoCalc can be null.
            get { return Control.FromHandle(Program.MainWindowHandle); }
        }
        //---------------------------------------------
        /// <summary>
        /// GeoCalc in host mode on the plug-in's work folder; the coordinates it hands back
        /// (coordinate.dat, name|E|N|Q|code) are drawn.
        /// </summary>
        public static void StartGeoCalc()
        {
            // The call blocks until GeoCalc ends; the coordinate file is looked for only
            // afterwards.
            GeoCalc.Program.StartGeoCalc(MainWindow, AnCommon.LocalFolderPath);
            if (!File.Exists(AnCommon.CoordFilePath))
                return;
            ObservableCollection<AnGlobalPoint> cPointsList;
            // Points read from GeoCalc's file are only drawn; they are not added to the field
            // book.
            AnCoordMng.LoadFileCoordinate(AnCommon.CoordFilePath, '|', out cPointsList);
            foreach (AnGlobalPoint cPoint in cPointsList)
                AnDrawMng.DrawPoint(cPoint.Nome, cPoint.Commento, cPoint.Position.X, cPoint.Position.Y, cPoint.Position.Z, 0);
            Program.PromptMng.Regen();
        }
        //---------------------------------------------
        public static void ImportCxfFile()
        {
            Microsoft.Win32.OpenFileDialog cFile = new Microsoft.Win32.OpenFileDialog();
            cFile.Filter = "Mappa catastale (*.cxf)|*.cxf";
            if (cFile.ShowDialog() != true)
                return;
            // A failed import shows the file name and skips the zoom.
            if (!AnCxfMng.ImportCxfFile(cFile.FileName))
            {
                Program.MessageBox("Attenzione, impossibile importare il file " + cFile.FileName);
                return;
            }
            Program.PromptMng.ZoomExtents();
        }
        //---------------------------------------------
        /// <summary>
        /// Inserts a raster placed by its world file (.tfw: pixel size X, rotations, pixel size
        /// Y, X and Y of the centre of the top-left pixel).
        /// </summary>
        public static void ImportTifTfwFile()
        {
            Microsoft.Win32.OpenFileDialog cFile = new Microsoft.Win32.OpenFileDialog();
            cFile.Filter = "Immagine georeferenziata (*.tif)|*.tif;*.tiff";
            if (cFile.ShowDialog() != true)
                return;
            double[] dTfw;
            // The world file must sit beside the image with the same base name. ReadWorldFile
            // accepts exactly six non-blank numeric lines with nonzero pixel sizes.
            if (!ReadWorldFile(Path.ChangeExtension(cFile.FileName, ".tfw"), out dTfw))
            {
                Program.MessageBox("Attenzione, file .tfw non trovato o non valido.");
                return;
            }
            // A compressed ortho-photo is rewritten uncompressed (GDAL), the original kept as a
            // numbered copy beside it.
            if (Program.MessageBox("Convertire l'immagine in formato non compresso?", true))
            {
                // Cancelling the conversion dialog ends the whole command, so no image is
                // inserted.
                AnOrthoPhotoUncDlg cDlg = new AnOrthoPhotoUncDlg();
                cDlg.ImageFile = cFile.FileName;
                if (!Program.ShowDialog(cDlg))
                    return;
            }
            long nImageId;
            // The world file places pixel centres, so half a pixel is taken off to reach the image
            // corner. With pixel sizes 0.5 and -0.5 and a first centre at 1000.25, 5000.75, the
            // corner is 1000.25 - 0.25 = 1000 and 5000.75 + 0.25 = 5001.
            AnPoint3d cTopLeft = new AnPoint3d(dTfw[4] - dTfw[0] / 2, dTfw[5] - dTfw[3] / 2, 0);
            // The Y pixel size is passed as its absolute value, since world files usually hold it
            // negative.
            Program.PromptMng.InsertRasterImage(cFile.FileName, cTopLeft, Properties.Settings.Default.LayerCATAutoallestitoRaster,
                dTfw[0], Math.Abs(dTfw[3]), out nImageId, true);
            Program.PromptMng.ZoomExtents();
        }
        //---------------------------------------------
        /// <summary>
        /// Scaling an image by reference is AutoCAD's own SCALE command.
        /// </summary>
        public static void ScaleImage()
        {
            // Only the command text is sent; the user answers its prompts.
            Program.PromptMng.SendCommand("_SCALE ");
        }
        //---------------------------------------------
        /// <summary>
        /// Sets height and rotation (gon) of the texts the user selects.
        /// </summary>
        public static void ChangeTextsProp(double dHeight, double dAngle)
        {
            // Without an active document there is nothing to select, so the command does nothing.
            Document doc = Program.PromptMng.ActiveDocument;
            if (doc == null)
                return;
            // The DXF start filter keeps only single-line TEXT entities; the DBText cast below
            // skips anything else that gets through.
            PromptSelectionResult cRes = doc.Editor.GetSelection(new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "TEXT") }));
            if (cRes.Status != PromptStatus.OK)
                return;
            // The document is locked because the change can start from a palette, outside a
            // command. All the texts change in one transaction, committed once.
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId cId in cRes.Value.GetObjectIds())
                {
                    DBText cText = tr.GetObject(cId, OpenMode.ForWrite) as DBText;
                    if (cText == null)
                        continue;
                    // A height of 0 or less keeps each text's own height; the rotation is always
                    // set.
                    if (dHeight > 0)
                        cText.Height = dHeight;
                    // The angle is in gon, 400 to a full turn: 100 gon gives 100 * π / 200 = π/2
                    // radians.
                    cText.Rotation = dAngle * Math.PI / 200.0;
                }
                tr.Commit();
            }
            Program.PromptMng.Regen();
        }
        //---------------------------------------------
        /// <summary>
        /// Moves texts one at a time to the point picked, until the user stops.
        /// </summary>
        public static void MoveTexts()
        {
            Document doc = Program.PromptMng.ActiveDocument;
            if (doc == null)
                return;
            long nTextId;
            // Each pass moves one text. A cancelled text pick ends the loop, and so does a
            // cancelled position pick.
            while (Program.PromptMng.SelectEntity("TEXT", "Selezionare il testo da spostare:", out nTextId) == 0)
            {
                AnPoint3d cPnt;
                if (Program.PromptMng.SelectPoint("Selezionare la nuova posizione:", false, null, out cPnt) != 0)
                    break;
                // Every move is committed in its own transaction, so moves made before the user
                // stops are kept.
                using (doc.LockDocument())
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    DBText cText = tr.GetObject(Program.PromptMng.GetObjectId(nTextId), OpenMode.ForWrite) as DBText;
                    if (cText != null)
                        cText.Position = new Autodesk.AutoCAD.Geometry.Point3d(cPnt.X, cPnt.Y, cPnt.Z);
                    tr.Commit();
                }
                Program.PromptMng.Regen();
            }
        }
        //---------------------------------------------
        /// <summary>
        /// Draws the map grid crosses (PassoX, PassoY, LenCroci of the dialog) in a window picked
        /// by two corners.
        /// </summary>
        public static void Parametratura()
        {
            AnParametraturaDlg cDlg = new AnParametraturaDlg();
            if (!Program.ShowDialog(cDlg))
                return;
            AnPoint3d cP1, cP2;
            if (Program.PromptMng.SelectPoint("Selezionare il primo angolo:", false, null, out cP1) != 0)
                return;
            if (Program.PromptMng.SelectPoint("Selezionare l'angolo opposto:", true, cP1, out cP2) != 0)
                return;
            // The crosses fall on the multiples of the steps inside the window. With X from 120 to
            // 480 and a step of 100 the columns are 200, 300 and 400. A step of 0 or less gives no
            // crosses.
            foreach (AnPoint3d cCross in GetGridCrosses(cP1, cP2, cDlg.PassoX, cDlg.PassoY))
            {
                long nId;
                // Each arm reaches half the cross length either side of the centre, so a cross is
                // two lines LenCroci long.
                double d = cDlg.LenCroci / 2;
                Program.PromptMng.AddLine(cCross.X - d, cCross.Y, 0, cCross.X + d, cCross.Y, 0, "PARAMETRATURA", out nId);
                Program.PromptMng.AddLine(cCross.X, cCross.Y - d, 0, cCross.X, cCross.Y + d, 0, "PARAMETRATURA", out nId);
            }
            Program.PromptMng.Regen();
        }
        //---------------------------------------------
        /// <summary>
        /// Writes the GPS points of the book with the columns, separator, degree sign and zones
        /// the export dialog saved in the settings.
        /// </summary>
        public static void ExpCoordWgs84()
        {
            // The dialog stores the export options in the settings that GetWgs84Line reads, so it
            // must be confirmed before any line is built.
            AnExportWgs84Dlg cDlg = new AnExportWgs84Dlg();
            if (!Program.ShowDialog(cDlg))
                return;
            Microsoft.Win32.SaveFileDialog cFile = new Microsoft.Win32.SaveFileDialog();
            cFile.Filter = "Txt files|*.txt|Csv files|*.csv|All files|*.*";
            if (cFile.ShowDialog() != true)
                return;
            List<AnGlobalStationGPS> cStationsList;
            Program.EngineMng.GetLibrettoGPS(out cStationsList);
            List<string> cLines = new List<string>();
            // Each station is written first, followed by its points. The message counts every
            // line, stations included.
            foreach (AnGlobalStationGPS cStation in cStationsList)
            {
                cLines.Add(GetWgs84Line(cStation));
                foreach (AnGlobalStationGPS cPoint in cStation.PointsList)
                    cLines.Add(GetWgs84Line(cPoint));
            }
            File.WriteAllLines(cFile.FileName, cLines);
            Program.MessageBox("Esportati " + cLines.Count + " punti in " + cFile.FileName);
        }
        //---------------------------------------------
        private static string GetWgs84Line(AnGlobalStationGPS cPoint)
        {
            Properties.Settings cSet = Properties.Settings.Default;
            string csSep = cSet.Wgs84Separator;
            string csLine = "";
            // Each column entry keeps the text after its first '@' as the key; an entry with no
            // '@' is used whole, because IndexOf gives -1 and +1 makes 0. Unknown keys give an
            // empty field, but the separator is still written.
            foreach (string csCol in cSet.Wgs84Columns.Split(','))
            {
                string csKey = csCol.Substring(csCol.IndexOf('@') + 1);
                string csVal = "";
                double dX, dY, dZ;
                switch (csKey)
                {
                    case "Name": csVal = cPoint.Name; break;
                    case "Comment": csVal = cPoint.Commento; break;
                    // Latitude and longitude are written in DMS with the degree sign replaced by
                    // the configured text.
                    case "Lat": csVal = AnConvertCoord.DegToDms(cPoint.Latitudine).Replace("°", cSet.Wgs84SostGradi); break;
                    case "Long": csVal = AnConvertCoord.DegToDms(cPoint.Longitudine).Replace("°", cSet.Wgs84SostGradi); break;
                    case "LatSess": csVal = cPoint.LatSess; break;
                    case "LongSess": csVal = cPoint.LongSess; break;
                    case "Alt": csVal = cPoint.Altitudine.ToString("f3"); break;
                    case "HAnt": csVal = cPoint.HAntenna.ToString("f3"); break;
                    case "NGauss":
                    case "EGauss":
                        // Both Gauss-Boaga keys run the same conversion in the configured zone;
                        // north takes the Y result and east the X result.
                        AnConvertCoord.ConvertWGS84ToGaussBoaga(cPoint.Longitudine, cPoint.Latitudine, cSet.Wgs84FusoGB, out dX, out dY);
                        csVal = (csKey == "NGauss" ? dY : dX).ToString("f3");
                        break;
                    case "NUTM":
                    case "EUTM":
                        AnConvertCoord.ConvertWGS84ToUTM(cPoint.Longitudine, cPoint.Latitudine, cSet.Wgs84FusoUTM, out dX, out dY);
                        csVal = (csKey == "NUTM" ? dY : dX).ToString("f3");
                        break;
                    case "XCart":
                    case "YCart":
                    case "ZCart":
                        // Cartesian coordinates need radians, so longitude and latitude are
                        // converted first; altitude is passed as it is.
                        AnConvertCoord.ConvertWGS84ToCartesiane(AnConvertCoord.GetRadianti(cPoint.Longitudine), AnConvertCoord.GetRadianti(cPoint.Latitudine),
                            cPoint.Altitudine, out dX, out dY, out dZ);
                        csVal = (csKey == "XCart" ? dX : csKey == "YCart" ? dY : dZ).ToString("f3");
                        break;
                }
                // The separator goes only between fields, so a line has no leading or trailing
                // separator.
                csLine += (csLine.Length > 0 ? csSep : "") + csVal;
            }
            return csLine;
        }
        #endregion

        #region Frazionamento
        //---------------------------------------------
        /// <summary>
        /// The polygon to divide and the area wanted (with the station measuring the new points).
        /// </summary>
        private static bool FrazInit(out List<AnPoint3d> cPoly, out AnFrazAreaDlg cDlg)
        {
            cDlg = null;
            Program.PromptMng.EditorWriteMessage("Selezionare la polilinea della particella da frazionare.\n");
            // A dividing line needs a real polygon, so fewer than three vertices ends the tool as
            // if cancelled.
            if (Program.PromptMng.SelectPolyline(out cPoly) != 0 || cPoly == null || cPoly.Count < 3)
                return false;
            List<AnData> cStationsList;
            Program.EngineMng.GetStationsList(out cStationsList);
            // The dialog gets the shoelace area of the picked polyline, so the area asked for can
            // be set against the whole.
            cDlg = new AnFrazAreaDlg(GetArea(cPoly), cStationsList);
            return Program.ShowDialog(cDlg);
        }
        //---------------------------------------------
        private static void FrazEnd(AnFrazAreaDlg cDlg, bool bFound, AnPoint3d cA, AnPoint3d cB)
        {
            if (!bFound)
            {
                Program.MessageBox("Attenzione, nessuna dividente trovata per l'area richiesta.");
                return;
            }
            long nId;
            // When found, the line runs between the two points where it crosses the polygon and
            // goes on the polygon layer.
            Program.PromptMng.AddLine(cA.X, cA.Y, 0, cB.X, cB.Y, 0, Properties.Settings.Default.LayerPoligoni, out nId);
            // New points are measured only when the dialog asks for them and a station is chosen.
            // Both ends are measured at Z 0 under one undo mark, each with an empty name.
            if (cDlg.IsCreaPoints && cDlg.StationSel != null)
            {
                Program.Database.AddUndoMark();
                string csName = "";
                MeasureAt(cDlg.StationSel, ref csName, "", cA.X, cA.Y, 0);
                csName = "";
                MeasureAt(cDlg.StationSel, ref csName, "", cB.X, cB.Y, 0);
                Program.InitializeControls();
            }
            Program.PromptMng.Regen();
        }
        //---------------------------------------------
        private static bool SelectSide(out AnPoint3d cP1, out AnPoint3d cP2)
        {
            cP2 = null;
            if (Program.PromptMng.SelectPoint("Selezionare il primo vertice del lato:", false, null, out cP1) != 0)
                return false;
            // The second pick gets the first point as its base. The side picked sets the direction
            // the solvers work from.
            return Program.PromptMng.SelectPoint("Selezionare il secondo vertice del lato:", true, cP1, out cP2) == 0;
        }
        //---------------------------------------------
        public static void FrazForDivParallel()
        {
            List<AnPoint3d> cPoly;
            AnFrazAreaDlg cDlg;
            AnPoint3d cP1, cP2, cA, cB;
            if (!FrazInit(out cPoly, out cDlg) || !SelectSide(out cP1, out cP2))
                return;
            // DivParallel offsets a line parallel to P1-P2 inwards and bisects the offset until
            // the strip holds the area. In a 10 by 10 square with side (0,0)-(10,0) and 30 asked,
            // the offset is 3 and the line runs (0,3)-(10,3). An area below 0 or above the whole
            // gives no line.
            FrazEnd(cDlg, DivParallel(cPoly, cP1, cP2, cDlg.AreaSel, out cA, out cB), cA, cB);
        }
        //---------------------------------------------
        public static void FrazPerpendSide()
        {
            List<AnPoint3d> cPoly;
            AnFrazAreaDlg cDlg;
            AnPoint3d cP1, cP2, cA, cB;
            if (!FrazInit(out cPoly, out cDlg) || !SelectSide(out cP1, out cP2))
                return;
            // DivPerpend moves a line square to P1-P2 from the polygon's nearest projection to its
            // farthest, keeping the area on P1's side. In the same square with 30 asked, the line
            // runs (3,0)-(3,10).
            FrazEnd(cDlg, DivPerpend(cPoly, cP1, cP2, cDlg.AreaSel, out cA, out cB), cA, cB);
        }
        //---------------------------------------------
        /// <summary>
        /// Dividing line through a point inside the parcel, or (bIsVertex) through one of its
        /// vertices, snapped to the nearest.
        /// </summary>
        public static void FrazForPointInternal(bool bIsVertex)
        {
            List<AnPoint3d> cPoly;
            AnFrazAreaDlg cDlg;
            AnPoint3d cP, cA, cB;
            if (!FrazInit(out cPoly, out cDlg))
                return;
            if (Program.PromptMng.SelectPoint(bIsVertex ? "Selezionare il vertice:" : "Selezionare il punto interno:", false, null, out cP) != 0)
                return;
            // The snap takes the vertex nearest to the pick however far it is; with <, the first
            // of equally near vertices is kept.
            if (bIsVertex)
            {
                AnPoint3d cNear = cPoly[0];
                foreach (AnPoint3d v in cPoly)
                    if (AnUtility.GetDistance2d(v.X, v.Y, cP.X, cP.Y) < AnUtility.GetDistance2d(cNear.X, cNear.Y, cP.X, cP.Y))
                        cNear = v;
                cP = cNear;
            }
            // DivByPoint turns the line in 5-degree steps, π/36, from 0 and bisects the first step
            // in which the left-hand area passes the value asked. When no step does, FrazEnd
            // reports that no dividing line was found.
            FrazEnd(cDlg, DivByPoint(cPoly, cP, cDlg.AreaSel, out cA, out cB), cA, cB);
        }
        #endregion

        #region Info
        //---------------------------------------------
        /// <summary>
        /// The introduction window with its video.
        /// </summary>
        public static void ShowVideo()
        {
            // The dialog's result is ignored.
            Program.ShowDialog(new AnHelpPreviewDlg());
        }
        #endregion
    }
}
