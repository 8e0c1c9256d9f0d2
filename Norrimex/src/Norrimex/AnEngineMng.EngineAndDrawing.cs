using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Engine, field book, header rows, drawing, orientation and areas: the members of the
    /// engine manager that the other parts call, over the DalneRex engine and Program.PromptMng.
    /// </summary>
    public partial class AnEngineMng
    {
        #region Engine
        /// <summary>Proposal names issued in the current run (AAA, AAB, ...).</summary>
        List<Class.AnDefinitivo> cDefinitivi = new List<Class.AnDefinitivo>();
        /// <summary>Fit points, refreshed from the drawing at every contour read.</summary>
        List<AnGlobalPoint> m_cAdattaPoints = new List<AnGlobalPoint>();

        /// <summary>Engine option: fiducial roto-translation on (1) or off (0).</summary>
        const int OPT_ROTOTRASLA = 200;
        /// <summary>Stream format of a PREGEO field book.</summary>
        const int FORMAT_PREGEO = 1;

        public AnSurvey Survey
        {
            get { return m_cSurvey; }
        }

        /// <summary>
        /// Creates the engine, its drawing host (on the AutoCAD main window) and the survey, then
        /// loads the processing options.
        /// </summary>
        public void Create()
        {
            m_hEngine = Melbelix.EngineCreate();
            m_hHandleHost = Melbelix.HostCreate(Program.MainWindowHandle, AnCommon.ExecutingAssemblyFolderPath + "\\SET1.SYM");
            m_cSurvey = Melbelix.GetSurvey(m_hEngine);
            InitProcLib();
        }

        /// <summary>Hands the user's processing settings to the engine.</summary>
        public void InitProcLib()
        {
            if (m_hEngine == UIntPtr.Zero)
                return;
            Melbelix.OptSet(m_hEngine, OPT_ROTOTRASLA, Properties.Settings.Default.RototraslaFiduciali ? 1.0 : 0.0);
        }

        /// <summary>Computes the coordinates of the book; false when the engine reports errors.</summary>
        public bool ProcessLib()
        {
            if (m_hEngine == UIntPtr.Zero)
                return false;
            InitProcLib();
            return Melbelix.EngineProcess(m_hEngine, m_hHandleHost) == 0;
        }

        public bool GetLibretto(out List<AnObject> cList)
        {
            cList = new List<AnObject>();
            if (m_cSurvey == null)
                return false;
            m_cSurvey.GetItems(0, cList);
            return cList.Count > 0;
        }

        public bool ExistLibretto()
        {
            List<AnObject> cList;
            return GetLibretto(out cList);
        }

        /// <summary>Coordinates of a point by name; nType 0 marks a point whose coordinates are known.</summary>
        public bool GetCoord(string csName, out double dX, out double dY, out double dZ, out int nType)
        {
            dX = dY = dZ = 0.0;
            nType = -1;
            if (m_hEngine == UIntPtr.Zero)
                return false;
            return Analist.CoordDicGet(m_hEngine, csName, out dX, out dY, out dZ, out nType);
        }

        /// <summary>Every computed point whose name starts with csFilter (all when empty).</summary>
        public void GetCoordinate(out List<AnGlobalPoint> cPointsList, string csFilter)
        {
            cPointsList = new List<AnGlobalPoint>();
            if (m_hEngine == UIntPtr.Zero)
                return;
            List<AnCoord> cCoords = new List<AnCoord>();
            Melbelix.GetCoords(m_hEngine, cCoords);
            foreach (AnCoord cCoord in cCoords)
            {
                string csName;
                double dX, dY, dZ;
                cCoord.GetData(out csName, out dX, out dY, out dZ);
                if (string.IsNullOrEmpty(csFilter) || csName.StartsWith(csFilter))
                    cPointsList.Add(new AnGlobalPoint(csName, new AnPoint3d(dX, dY, dZ)));
            }
        }

        /// <summary>
        /// The book as rows of the given format (undo snapshots, the PREGEO file): the engine
        /// streams it into the shared data stream, read back row by row.
        /// </summary>
        public void StreamRead(out List<string> cLines, int nFormat)
        {
            cLines = new List<string>();
            if (m_hEngine == UIntPtr.Zero)
                return;
            Melbelix.DataStreamReset();
            Melbelix.EngineStream(m_hEngine, nFormat);
            int nCount = Melbelix.DataStreamCount();
            for (int i = 0; i < nCount; i++)
            {
                string csLine;
                if (Melbelix.DataStreamGet(i, out csLine))
                    cLines.Add(csLine);
            }
            Melbelix.DataStreamReset();
        }

        /// <summary>
        /// Replaces the book with the rows (an undo snapshot), through the engine's import of a
        /// file of that format; processes it when asked.
        /// </summary>
        public void StreamWrite(List<string> cLines, bool bProcess, int nFormat)
        {
            if (m_hEngine == UIntPtr.Zero)
                this.Create();
            string csFile = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(csFile, cLines);
                Melbelix.EngineImport(m_hEngine, csFile, nFormat);
            }
            finally
            {
                File.Delete(csFile);
            }
            if (bProcess)
                ProcessLib();
        }
        #endregion

        #region Header rows
        public bool GetRiga0(out AnRiga0 cRiga0)
        {
            cRiga0 = new AnRiga0();
            if (m_cSurvey == null)
                return false;
            string csAnno, csProt, csCodCom, csFoglio, csMappale, csTecnico, csProf, csProv;
            m_cSurvey.GetRiga0(out csAnno, out csProt, out csCodCom, out csFoglio, out csMappale, out csTecnico, out csProf, out csProv);
            cRiga0.SetRiga0(csAnno, csProt, csCodCom, csFoglio, csMappale, csTecnico, csProf, csProv, cRiga0.Categoria);
            return true;
        }

        public bool SetRiga0(AnRiga0 cRiga0)
        {
            if (m_hEngine == UIntPtr.Zero)
                this.Create();
            return m_cSurvey.SetRiga0(cRiga0.Anno, cRiga0.Protocollo, cRiga0.CodeComune, cRiga0.Foglio, cRiga0.Mappale, cRiga0.Tecnico, cRiga0.Qualifica, cRiga0.Provincia);
        }

        public bool GetRiga9(out AnRiga9 cRiga9)
        {
            cRiga9 = new AnRiga9();
            if (m_cSurvey == null)
                return false;
            string csQuota, csPrecLin, csPrecAng, csEstMedia, csVer, csTipoAgg, csNote;
            m_cSurvey.GetRiga9(out csQuota, out csPrecLin, out csPrecAng, out csEstMedia, out csVer, out csTipoAgg, out csNote);
            // The update detail goes to the engine as row 9's extension, which it gives no way
            // to read back.
            cRiga9.SetRiga9(csQuota, csPrecLin, csPrecAng, csEstMedia, csVer, csTipoAgg, "", csNote);
            return true;
        }

        public bool SetRiga9(AnRiga9 cRiga9)
        {
            if (m_hEngine == UIntPtr.Zero)
                this.Create();
            if (!m_cSurvey.SetRiga9(cRiga9.Quota, cRiga9.PrecLin, cRiga9.PrecAng, cRiga9.EstMedia, cRiga9.Version, cRiga9.TipoAgg, cRiga9.Note))
                return false;
            return m_cSurvey.SetRiga9ex(cRiga9.TipoAttoAgg ?? "");
        }

        /// <summary>Mean east of the book's points (row 9); 0 without a book.</summary>
        public double GetEstMedia()
        {
            List<AnGlobalPoint> cPoints;
            GetCoordinate(out cPoints, "");
            if (cPoints.Count == 0)
                return 0.0;
            double dSum = 0.0;
            foreach (AnGlobalPoint cPoint in cPoints)
                dSum += cPoint.Position.X;
            return dSum / cPoints.Count;
        }

        /// <summary>
        /// The update type of row 9 among Program.TipoAggiornamenti; bSelected is false when row 9
        /// names none.
        /// </summary>
        public bool GetTipoAttoAgg(out AnData cTipoAtto, out bool bSelected)
        {
            cTipoAtto = null;
            bSelected = false;
            AnRiga9 cRiga9;
            if (!GetRiga9(out cRiga9) || Program.TipoAggiornamenti == null)
                return false;
            foreach (AnData cData in Program.TipoAggiornamenti)
            {
                if (cData.Value.ToString() == cRiga9.TipoAgg)
                {
                    cTipoAtto = cData;
                    bSelected = true;
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// As above, plus the census schemas the type needs, in order (FRAZIONAMENTO for FR and
        /// FM, MAPPALE for every other type, always AUSILIARIO), and for each schema its row
        /// operations: O (the original parcel, first extract parcel only), S (suppressed), C
        /// (constituted).
        /// </summary>
        public bool GetTipoAttoAgg(out AnData cTipoAtto, out bool bSelected, out Hashtable cHTLottoMap, out List<AnData> cListSchemas)
        {
            cHTLottoMap = new Hashtable();
            cListSchemas = new List<AnData>();
            if (!GetTipoAttoAgg(out cTipoAtto, out bSelected) || !bSelected)
                return false;
            string csTipo = cTipoAtto.Value.ToString();
            List<string> cNames = new List<string>();
            if (csTipo == "FR" || csTipo == "FM")
                cNames.Add(CENSUARIO_PREGEO.FRAZIONAMENTO);
            if (csTipo != "FR")
                cNames.Add(CENSUARIO_PREGEO.MAPPALE);
            cNames.Add(CENSUARIO_PREGEO.AUSILIARIO);
            foreach (string csSchema in new[] { CENSUARIO_PREGEO.FRAZIONAMENTO, CENSUARIO_PREGEO.MAPPALE, CENSUARIO_PREGEO.AUSILIARIO })
            {
                List<AnModCensOp> cOps = new List<AnModCensOp>();
                if (cNames.Contains(csSchema))
                {
                    cListSchemas.Add(new AnData(csSchema, csSchema));
                    cOps.Add(new AnModCensOp("O", "ORIG"));
                    cOps.Add(new AnModCensOp("S", ""));
                    cOps.Add(new AnModCensOp("C", ""));
                }
                cHTLottoMap[csSchema] = cOps;
            }
            return true;
        }
        #endregion

        #region Points and stations
        /// <summary>Removes the measured point of the name from whichever station holds it.</summary>
        public bool DeletePoint(string csPointName)
        {
            AnObject cPoint;
            string csStation;
            bool bIsGps;
            if (!GetPointByName(csPointName, out cPoint, out csStation, out bIsGps))
                return false;
            return m_cSurvey.DeleteItem(cPoint);
        }

        /// <summary>Loads the GPS station of the name (the new base) into cStGps.</summary>
        public void ChangeStationGPS(ref AnGlobalStationGPS cStGps, string csStationName)
        {
            AnObject cStation;
            if (!GetStationByName(csStationName, true, out cStation))
                return;
            GetGlobalStationGps(cStation as AnStationGPS, out cStGps);
        }

        /// <summary>
        /// Adds the points of the other GPS stations to cStGps (names already there are skipped)
        /// and, with bDelBasi, deletes those stations from the book.
        /// </summary>
        public void StationGpsUnion(ref AnGlobalStationGPS cStGps, List<AnGlobalStationGPS> cStationsList, bool bDelBasi)
        {
            foreach (AnGlobalStationGPS cOther in cStationsList)
            {
                foreach (AnGlobalStationGPS cPoint in cOther.PointsList)
                {
                    bool bExist = false;
                    foreach (AnGlobalStationGPS cOwn in cStGps.PointsList)
                        bExist |= cOwn.Name == cPoint.Name;
                    if (!bExist)
                        cStGps.PointsList.Add(new AnGlobalStationGPS(cPoint));
                }
                if (bDelBasi && cOther.AnPointGps != null)
                    m_cSurvey.DeleteItem(cOther.AnPointGps);
            }
            if (cStGps.AnPointGps is AnStationGPS)
                ModifyStationGps(cStGps.AnPointGps as AnStationGPS, cStGps);
        }

        /// <summary>
        /// Distances between each pair of fiducials: from their given coordinates (Calcolata)
        /// and from the book's computed ones (Rilevata).
        /// </summary>
        public void AnalisiFiduciali(ObservableCollection<AnGlobalPF> cPointsList, out ObservableCollection<AnGlobalAnalisiFid> cResList)
        {
            cResList = new ObservableCollection<AnGlobalAnalisiFid>();
            for (int i = 0; i < cPointsList.Count; i++)
            {
                for (int j = i + 1; j < cPointsList.Count; j++)
                {
                    AnGlobalPF cPF1 = cPointsList[i];
                    AnGlobalPF cPF2 = cPointsList[j];
                    double dX1, dY1, dZ1, dX2, dY2, dZ2;
                    int nType1, nType2;
                    if (!GetCoord(cPF1.Nome, out dX1, out dY1, out dZ1, out nType1) || !GetCoord(cPF2.Nome, out dX2, out dY2, out dZ2, out nType2))
                        continue;
                    double dCalc = AnUtility.GetDistance2d(cPF1.Est, cPF1.Nord, cPF2.Est, cPF2.Nord);
                    double dRil = AnUtility.GetDistance2d(dX1, dY1, dX2, dY2);
                    cResList.Add(new AnGlobalAnalisiFid(cPF1.Nome, cPF2.Nome, dCalc, dRil, dRil - dCalc));
                }
            }
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Redraws the field book: stations, measured points, fiducials and contours, on their
        /// layers; with bProcess the coordinates are computed first and, with bIsCheckError, the
        /// engine's errors are written on the command line.
        /// </summary>
        public void DrawLibretto(bool bProcess, bool bZoomExtents, bool bIsCheckError)
        {
            if (m_hEngine == UIntPtr.Zero)
                return;
            if (bProcess && !ProcessLib() && bIsCheckError)
            {
                int nErr = Melbelix.GetErrorCount(m_hEngine);
                for (int i = 0; i < nErr; i++)
                {
                    string csErr;
                    Melbelix.GetErrorAt(m_hEngine, i, out csErr);
                    Program.PromptMng.EditorWriteMessage(csErr);
                }
            }
            AnDrawMng.LayersLibrettoClear();
            List<AnObject> cList;
            GetLibretto(out cList);
            foreach (AnObject cObj in cList)
            {
                if (cObj is AnStationCel || cObj is AnStationGPS)
                {
                    string csName, csComm;
                    double dH;
                    GetStationData(cObj, out csName, out csComm, out dH);
                    AnDrawMng.DrawStation(csName, csComm);
                    if (cObj is AnStationCel)
                    {
                        List<AnPointCel> cPoints = new List<AnPointCel>();
                        (cObj as AnStationCel).GetItems(cPoints);
                        foreach (AnPointCel cPoint in cPoints)
                            DrawPointByName(cPoint.Name, GetCommentoPunto(cPoint), csName);
                    }
                    else
                    {
                        List<AnPointGPS> cPoints = new List<AnPointGPS>();
                        (cObj as AnStationGPS).GetItems(cPoints);
                        foreach (AnPointGPS cPoint in cPoints)
                            DrawPointByName(cPoint.Name, GetCommentoPunto(cPoint), csName);
                    }
                }
                else if (cObj is AnStationPF)
                {
                    ObservableCollection<AnGlobalPF> cPFList;
                    GetPFPoints(cObj as AnStationPF, out cPFList);
                    foreach (AnGlobalPF cPF in cPFList)
                        AnDrawMng.DrawFiduciale(cPF.Nome, cPF.Est, cPF.Nord);
                    AnDrawMng.TraceFiduciali(cPFList);
                }
                else if (cObj is AnPolygon)
                {
                    List<AnPoint3d> cPoints;
                    GetContornoPoints(cObj as AnPolygon, out cPoints);
                    AnDrawMng.DrawContornoPoints(cPoints, (cObj as AnPolygon).Closed);
                }
            }
            Program.PromptMng.Regen();
            if (bZoomExtents)
                ZoomLibretto();
        }

        void DrawPointByName(string csName, string csComm, string csStation)
        {
            double dX, dY, dZ;
            int nType;
            if (GetCoord(csName, out dX, out dY, out dZ, out nType))
                AnDrawMng.DrawPoint(csName, csComm, dX, dY, dZ, 0);
        }

        /// <summary>Redraws the book and then the fit points excluded from the adaptation.</summary>
        public void DrawLibrettoExclusePoints(bool bProcess, bool bZoomExtents)
        {
            DrawLibretto(bProcess, bZoomExtents, false);
            ObservableCollection<AnGlobalPoint> cEscl;
            Program.Database.GetAdattaPointsEsl(out cEscl);
            DrawAdattaPointsEscl(cEscl);
        }

        /// <summary>The excluded fit points, drawn in red over the book's points.</summary>
        public void DrawAdattaPointsEscl(ObservableCollection<AnGlobalPoint> cPoints)
        {
            AnDrawMng.LayerClear(AnDrawMng.LayerAdattaEscl);
            foreach (AnGlobalPoint cPnt in cPoints)
            {
                double dX, dY, dZ;
                int nType;
                if (!GetCoord(cPnt.Nome, out dX, out dY, out dZ, out nType))
                    continue;
                long nId;
                Program.PromptMng.AddCircle(dX, dY, dZ, Properties.Settings.Default.RadiusCerchiPunti * 2, AnDrawMng.LayerAdattaEscl, out nId);
                Program.PromptMng.SetEntityColor(nId, 1);
            }
        }

        /// <summary>The cadastral extract: its parcels of the cut (those not hidden) with their names.</summary>
        public void DrawEstratto(bool bZoomExtents)
        {
            AnDrawMng.LayerClear(AnDrawMng.LayerEstrattoParticelle);
            AnDrawMng.LayerClear(AnDrawMng.LayerEstrattoTesti);
            List<AnGlobalArea> cAree;
            GetEstrattoStralcioAree(out cAree);
            foreach (AnGlobalArea cArea in cAree)
            {
                double dArea;
                long nId;
                Program.PromptMng.AddPolyline(AnUtility.GetPoints3dList(cArea.PolyPoints), AnDrawMng.LayerEstrattoParticelle, true, out dArea, out nId);
                Program.PromptMng.AddText(cArea.Name, cArea.Baricentro.X, cArea.Baricentro.Y, 0.0, Properties.Settings.Default.HeightTestiEstratto, AnDrawMng.LayerEstrattoTesti, out nId);
            }
            if (bZoomExtents)
                ZoomEstratto();
        }

        /// <summary>The proposal's parcels (filled when DrawPropostaColor is set) and names.</summary>
        public void DrawProposta(bool bZoomExtents)
        {
            string csLayer = Properties.Settings.Default.LayerCATProposta;
            AnDrawMng.LayersPropostaClear();
            List<AnGlobalArea> cAree;
            GetPropostaAree(out cAree, false);
            short nColor = 1;
            foreach (AnGlobalArea cArea in cAree)
            {
                double dArea;
                long nId;
                Program.PromptMng.AddPolyline(AnUtility.GetPoints3dList(cArea.PolyPoints), csLayer, true, Properties.Settings.Default.DrawPropostaColor, nColor, out dArea, out nId);
                Program.PromptMng.AddText(cArea.Name, cArea.Baricentro.X, cArea.Baricentro.Y, 0.0, Properties.Settings.Default.HeightTestiEstratto, csLayer, out nId);
                nColor = (short)(nColor % 6 + 1);
            }
            if (bZoomExtents)
                ZoomEstratto();
        }

        /// <summary>Removes the proposal from the engine and from the drawing.</summary>
        public void DeleteProposta(bool bRegen)
        {
            if (m_cSurvey != null)
                m_cSurvey.PropostaClear();
            AnDrawMng.LayersPropostaClear();
            if (bRegen)
                Program.PromptMng.Regen();
        }

        public void ZoomLibretto()
        {
            List<AnGlobalPoint> cPoints;
            GetCoordinate(out cPoints, "");
            ZoomPoints(AnUtility.GetPoints3dList(cPoints));
        }

        public void ZoomEstratto()
        {
            List<AnGlobalArea> cAree;
            GetEstrattoAree(out cAree);
            List<AnPoint3d> cPoints = new List<AnPoint3d>();
            foreach (AnGlobalArea cArea in cAree)
                cPoints.AddRange(AnUtility.GetPoints3dList(cArea.PolyPoints));
            ZoomPoints(cPoints);
        }

        static void ZoomPoints(List<AnPoint3d> cPoints)
        {
            if (cPoints.Count == 0)
                return;
            double dXMin = double.MaxValue, dYMin = double.MaxValue, dXMax = double.MinValue, dYMax = double.MinValue;
            foreach (AnPoint3d cPt in cPoints)
            {
                dXMin = Math.Min(dXMin, cPt.X);
                dYMin = Math.Min(dYMin, cPt.Y);
                dXMax = Math.Max(dXMax, cPt.X);
                dYMax = Math.Max(dYMax, cPt.Y);
            }
            Program.PromptMng.ZoomWin(dXMin, dYMin, dXMax, dYMax);
        }
        #endregion

        #region Orientation
        /// <summary>
        /// Orients the extract on the book: each selected pair (book point, extract vertex)
        /// becomes an affine pair of the engine, the transformation is applied and, with bDraw,
        /// book and extract are redrawn.
        /// </summary>
        public void Orienta(ObservableCollection<AnOrientaPoint> cPointsList, bool bDraw)
        {
            Melbelix.AffineReset(m_hEngine);
            int nIndex = 0;
            foreach (AnOrientaPoint cPoint in cPointsList)
            {
                if (!cPoint.IsSelected)
                    continue;
                AnPoint3d cLib = new AnPoint3d();
                AnPoint3d cEmp = new AnPoint3d();
                if (!Melbelix.CoordDicGet(m_hEngine, cPoint.PointNameLib, cLib) || !Melbelix.CoordDicGet(m_hEngine, cPoint.PointNameEmp, cEmp))
                    continue;
                Melbelix.AffineSet(m_hEngine, nIndex++, cPoint.PointNameEmp, cEmp.Get2D(), cPoint.PointNameLib, cLib.Get2D());
            }
            Melbelix.AffineSetActive(m_hEngine, nIndex > 0 ? 1 : 0);
            Melbelix.AffineUpdate(m_hEngine);
            if (bDraw)
                DrawObjects(true, false, false);
        }

        public void OrientaClear(bool bDraw)
        {
            Melbelix.AffineReset(m_hEngine);
            Melbelix.AffineSetActive(m_hEngine, 0);
            if (bDraw)
                DrawObjects(true, false, false);
        }

        public void GetOrientaPoints(out ObservableCollection<AnOrientaPoint> cPointsList)
        {
            cPointsList = new ObservableCollection<AnOrientaPoint>();
            int nCount = Melbelix.AffineCount(m_hEngine);
            for (int i = 0; i < nCount; i++)
            {
                string csEmp, csLib;
                if (Melbelix.AffineGetAt(m_hEngine, i, out csEmp, new AnPoint2d(0, 0), out csLib, new AnPoint2d(0, 0)) == 0)
                    continue;
                cPointsList.Add(new AnOrientaPoint(csLib, csEmp));
            }
        }
        #endregion

        #region Areas
        AnGlobalArea GetGlobalArea(AnPolygon cPoly, bool bIsProposta)
        {
            AnGlobalArea cArea = new AnGlobalArea(cPoly.Name, cPoly.ParticellaMadre, Math.Abs(cPoly.Area));
            cArea.AnPolygon = cPoly;
            cArea.Particella = cPoly.Particella;
            cArea.IsProposta = bIsProposta;
            cArea.Visible = cPoly.Visible;
            cArea.PolyPoints = GetPolygonPoints(cPoly);
            AnPoint2d cBary = cPoly.GetBary();
            cArea.Baricentro = new AnPoint3d(cBary.X, cBary.Y, 0.0);
            return cArea;
        }

        public List<AnGlobalPoint> GetPolygonPoints(AnPolygon cPoly)
        {
            List<AnGlobalPoint> cPoints;
            GetContornoPoints(cPoly, out cPoints);
            return cPoints;
        }

        public List<AnPoint3d> GetPolygonPoints3d(AnPolygon cPoly)
        {
            List<AnPoint3d> cPoints;
            GetContornoPoints(cPoly, out cPoints);
            return cPoints;
        }

        public void GetEstrattoAree(out List<AnGlobalArea> cAreeList)
        {
            cAreeList = new List<AnGlobalArea>();
            if (m_cSurvey == null)
                return;
            List<AnObject> cList = new List<AnObject>();
            m_cSurvey.GetEstratto(cList);
            foreach (AnObject cObj in cList)
                cAreeList.Add(GetGlobalArea(cObj as AnPolygon, false));
        }

        /// <summary>
        /// The extract parcels of the cut (stralcio): those the cut left visible.
        /// </summary>
        public void GetEstrattoStralcioAree(out List<AnPolygon> cAreeList)
        {
            cAreeList = new List<AnPolygon>();
            List<AnGlobalArea> cAree;
            GetEstrattoStralcioAree(out cAree);
            foreach (AnGlobalArea cArea in cAree)
                cAreeList.Add(cArea.AnPolygon);
        }

        public void GetEstrattoStralcioAree(out List<AnGlobalArea> cAreeList)
        {
            GetEstrattoAree(out cAreeList);
            cAreeList = cAreeList.FindAll(cArea => cArea.Visible);
        }

        public bool GetEstrattoAreaFromName(string csName, out AnGlobalArea cArea)
        {
            List<AnGlobalArea> cAree;
            GetEstrattoAree(out cAree);
            cArea = cAree.Find(c => c.Name == csName);
            return cArea != null;
        }

        public void GetPropostaAree(out List<AnGlobalArea> cAreeList, bool bOnlyVisible)
        {
            cAreeList = new List<AnGlobalArea>();
            if (m_cSurvey == null)
                return;
            List<AnObject> cList = new List<AnObject>();
            m_cSurvey.GetProposta(cList);
            foreach (AnObject cObj in cList)
            {
                AnGlobalArea cArea = GetGlobalArea(cObj as AnPolygon, true);
                if (!bOnlyVisible || cArea.Visible)
                    cAreeList.Add(cArea);
            }
        }

        /// <summary>
        /// The proposal's parcels, each with the pieces it is made of (the drawing's list for its
        /// mother parcel) and, as annexed areas, the annexed buildings whose barycentre falls in
        /// it.
        /// </summary>
        public void GetPropostaParticelle(bool bOnlyVisible, out List<AnGlobalArea> cAreeList)
        {
            List<AnGlobalArea> cAll;
            GetPropostaAree(out cAll, bOnlyVisible);
            cAreeList = cAll.FindAll(c => c.AnPolygon.Type != (int)AN_POLYTYPES.FABBANN);
            foreach (AnGlobalArea cArea in cAreeList)
            {
                List<AnData> cParticelle;
                if (Program.Database.GetParticelleProposta(cArea.PartMadre, out cParticelle))
                    cArea.ParticellePropNames = cParticelle;
            }
            foreach (AnGlobalArea cAnnessa in cAll.FindAll(c => c.AnPolygon.Type == (int)AN_POLYTYPES.FABBANN))
            {
                AnGlobalArea cParent;
                cAnnessa.Type = "Fabbricato";
                if (FindArea(cAnnessa.Baricentro, cAreeList, out cParent))
                    cParent.AreeAnnesse.Add(cAnnessa);
            }
        }

        public bool GetParticellaPropostaFromName(string csName, out AnGlobalArea cArea)
        {
            List<AnGlobalArea> cAree;
            GetPropostaAree(out cAree, false);
            cArea = cAree.Find(c => c.Name == csName);
            return cArea != null;
        }

        public bool ExistAreaPropostaName(string csName)
        {
            AnGlobalArea cArea;
            return GetParticellaPropostaFromName(csName, out cArea);
        }

        /// <summary>The first area of the list that holds the point.</summary>
        public bool FindArea(AnPoint3d cPoint, List<AnGlobalArea> cAreeList, out AnGlobalArea cAreaOut)
        {
            cAreaOut = cAreeList.Find(c => AnUtility.IsPointInPolygon(cPoint, AnUtility.GetPoints3dList(c.PolyPoints)));
            return cAreaOut != null;
        }

        /// <summary>The first polygon of the list that holds the point.</summary>
        public bool FindArea(AnPoint3d cPoint, List<AnPolygon> cPolyList, out AnPolygon cPolyOut)
        {
            cPolyOut = cPolyList.Find(c => AnUtility.IsPointInPolygon(cPoint, GetPolygonPoints3d(c)));
            return cPolyOut != null;
        }

        /// <summary>As above, among the areas that come from the mother parcel csPartMadre.</summary>
        public bool FindArea(AnPoint3d cPoint, List<AnGlobalArea> cAreeList, string csPartMadre, out AnGlobalArea cAreaOut)
        {
            return FindArea(cPoint, cAreeList.FindAll(c => c.PartMadre == csPartMadre), out cAreaOut);
        }

        /// <summary>
        /// Checks every vertex of the polygon: false with the name of the first that has no
        /// coordinates, true when all are known.
        /// </summary>
        public bool IsVertex(AnPolygon cPoly, out string csPoint, out bool bIsVertex)
        {
            csPoint = "";
            bIsVertex = true;
            List<AnPolygonVertex> cVertices = new List<AnPolygonVertex>();
            cPoly.GetItems(cVertices);
            foreach (AnPolygonVertex cVertex in cVertices)
            {
                double dX, dY, dZ;
                int nType;
                if (!GetCoord(cVertex.Name, out dX, out dY, out dZ, out nType))
                {
                    csPoint = cVertex.Name;
                    bIsVertex = false;
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
