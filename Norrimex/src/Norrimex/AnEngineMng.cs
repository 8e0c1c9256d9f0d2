/*
 * Keeps the survey record (the "libretto") in step with the editing forms. It copies edited form
 * objects (AnGlobal… types) back into survey objects, and reads survey objects back out as form
 * objects. Most edit methods first clear the target object, rebuild it item by item, and then call
 * DrawLibretto or DrawObjects to redraw. Comments pass through the list of codes loaded from
 * AnCommon.GestCodiciFilePath: when a comment matches a code, the code's Value replaces it, and a
 * non-empty tipologia is added after an "@". Contours store vertex colour and line style as
 * numbers, which Addvertex and GetContornoPoints convert to and from the letters N/R and C/T/P.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalneRex;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Norrimex
{
    public partial class AnEngineMng
    {
        internal void InsertStationGps(AnGlobalStationGPS cStOrigGps, out AnStationGPS cStGps)
        {
            // Creates the station from the name, antenna height, coordinates and comment.
            // ModifyStationGps then clears it and rewrites all its data, its points and the
            // redraw, so the comment here is replaced by the coded comment with its tipologia.
            cStGps = Survey.AddStationGps(cStOrigGps.Name, cStOrigGps.HAntenna, cStOrigGps.VertexBX, cStOrigGps.VertexBY, cStOrigGps.VertexBZ, cStOrigGps.Commento);
            this.ModifyStationGps(cStGps, cStOrigGps);
        }

        /// <summary>
        /// Writes comments from the form objects back onto the survey GPS objects that they hold in
        /// AnPointGps. The comment is reset from the form value before any suffix is added, so
        /// calling this twice gives the same result rather than "Confine@PF@PF".
        /// </summary>
        public void ReplaceLibrettoPointsTipologia(List<AnGlobalStationGPS> cStationsGPS, bool bAddTipologia)
        {
            foreach (AnGlobalStationGPS cStGPS in cStationsGPS)
            {
                AnStationGPS cSt = cStGPS.AnPointGps as AnStationGPS;
                cSt.Commento = cStGPS.Commento;
                if (bAddTipologia)
                {
                    if (!string.IsNullOrEmpty(cStGPS.Tipologia))
                    {
                        // Example: comment "Confine" with tipologia "PF" becomes "Confine@PF". An
                        // empty or null tipologia leaves the bare comment.
                        cSt.Commento = cSt.Commento + "@" + cStGPS.Tipologia;
                    }
                }
                foreach (AnGlobalStationGPS cGPS in cStGPS.PointsList)
                {
                    // The cast relies on each child in PointsList holding an AnPointGPS. Any other
                    // object gives null here, and the next line then throws.
                    AnPointGPS cPt = cGPS.AnPointGps as AnPointGPS;
                    cPt.Commento = cGPS.Commento;
                    if (bAddTipologia)
                    {
                        if (!string.IsNullOrEmpty(cGPS.Tipologia))
                        {
                            cPt.Commento = cPt.Commento + "@" + cGPS.Tipologia;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames every point called csPointName in both total-station (Cel) and GPS stations. The
        /// stations' own names are not compared. The match is an exact, case-sensitive string
        /// equality, and each occurrence is renamed, not just the first.
        /// </summary>
        public void ReplacePointNameInLibretto(string  csPointName, string csNewName)
        {
            List<AnObject> cLibrettoObjList;

            // When GetLibretto reports failure there is nothing to scan, so the method quits
            // without any change or redraw.
            if (!GetLibretto(out cLibrettoObjList))
            {
                return;
            }

            foreach (AnObject cTmpObj in cLibrettoObjList)
            {
                if (cTmpObj is AnStationCel)
                {
                    AnStationCel cSt =  cTmpObj as AnStationCel;

                    List<AnPointCel> cPointsList = new List<AnPointCel>();
                    cSt.GetItems(cPointsList);

                    foreach (AnObject cTmpPt in cPointsList)
                    {
                        AnPointCel cPt = cTmpPt as AnPointCel;
                        if (cPt.Name == csPointName)
                        {
                            cPt.Name = csNewName;
                        }
                    }
                }
                if (cTmpObj is AnStationGPS)
                {
                    AnStationGPS cSt = cTmpObj as AnStationGPS;

                    List<AnPointGPS> cPointsList = new List<AnPointGPS>();
                    cSt.GetItems(cPointsList);

                    foreach (AnObject cTmpPt in cPointsList)
                    {
                        AnPointGPS cPt = cTmpPt as AnPointGPS;
                        if (cPt.Name == csPointName)
                        {
                            cPt.Name = csNewName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces station and point comments across the whole survey with their code values,
        /// using the code list read from file on each call. Total-station stations carry their
        /// comment in Comm, while GPS stations and all points use Commento. No tipologia suffix is
        /// added here.
        /// </summary>
        void ReplaceLibrettoCodes()
        {
            List<AnObject> cLibrettoObjList;

            if (!GetLibretto(out cLibrettoObjList))
            {
                return;
            }

            AnCode cCodice;
            ObservableCollection<AnCode> cListaCodici;
            AnCodiciMng.LoadCodici(AnCommon.GestCodiciFilePath, out cListaCodici);

            foreach (AnObject cTmpObj in cLibrettoObjList)
            {
                if (cTmpObj is AnStationCel)
                {
                    AnStationCel cSt = cTmpObj as AnStationCel;

                    // The comment is left unchanged when GetCode finds no match. Example: a
                    // comment matching a code whose Value is 12 becomes "12".
                    if (AnCodiciMng.GetCode(cListaCodici, cSt.Comm, out cCodice))
                    {
                        cSt.Comm = cCodice.Value.ToString();
                    }

                    List<AnPointCel> cPointsList = new List<AnPointCel>();
                    cSt.GetItems(cPointsList);

                    foreach (AnObject cTmpPt in cPointsList)
                    {
                        AnPointCel cPt = cTmpPt as AnPointCel;
                        if (AnCodiciMng.GetCode(cListaCodici, cPt.Commento, out cCodice))
                        {
                            cPt.Commento = cCodice.Value.ToString();
                        }
                    }
                }

                if (cTmpObj is AnStationGPS)
                {
                    AnStationGPS cSt = cTmpObj as AnStationGPS;

                    if (AnCodiciMng.GetCode(cListaCodici, cSt.Commento, out cCodice))
                    {
                        cSt.Commento = cCodice.Value.ToString();
                    }

                    List<AnPointGPS> cPointsList = new List<AnPointGPS>();
                    cSt.GetItems(cPointsList);

                    foreach (AnObject cTmpPt in cPointsList)
                    {
                        AnPointGPS cPt = cTmpPt as AnPointGPS;
                        if (AnCodiciMng.GetCode(cListaCodici, cPt.Commento, out cCodice))
                        {
                            cPt.Commento = cCodice.Value.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a GPS station from its form object: it clears the station, sets the header data
        /// and the second data block, re-adds every point, and then redraws.
        /// </summary>
        public void ModifyStationGps(AnStationGPS cStation, AnGlobalStationGPS cGlStationGps)
        {
            AnCode cCodice;
            ObservableCollection<AnCode> cListaCodici;
            AnCodiciMng.LoadCodici(AnCommon.GestCodiciFilePath, out cListaCodici);

            // Clearing first means points removed in the form disappear and unchanged points are
            // not duplicated when they are added again below.
            cStation.Clear();

            string csComm = cGlStationGps.Commento;
            // The code lookup runs on the bare comment, before the "@tipologia" suffix is
            // appended, so the suffix never prevents a match. Example: "Spigolo" mapped to Value
            // 12 with tipologia "A" gives "12@A".
            if (AnCodiciMng.GetCode(cListaCodici, csComm, out cCodice))
            {
                csComm = cCodice.Value.ToString();
            }
            string csTipologia = cGlStationGps.Tipologia;
            if (!string.IsNullOrEmpty(csTipologia))
            {
                csComm += "@" + csTipologia;
            }

            cStation.SetData(cGlStationGps.Name, csComm,
                             cGlStationGps.VertexBX, cGlStationGps.VertexBY, cGlStationGps.VertexBZ, cGlStationGps.HAntenna);

            string csVertexName, csAntName, csCommHAnt, csVertexType, csVertexDetType;

            // GetRiga6 supplies the vertex name, antenna name, antenna-height comment and the two
            // vertex type strings that SetDataR2 stores on the station.
            cGlStationGps.GetRiga6(out csVertexName, out csAntName, out csCommHAnt, out csVertexType, out csVertexDetType);

            cStation.SetDataR2(csVertexName, csAntName, csCommHAnt, csVertexType, csVertexDetType);

            // Points are added in PointsList order, and each comment goes through the same
            // code-then-tipologia rule as the station comment.
            foreach (AnGlobalStationGPS cPoint in cGlStationGps.PointsList)
            {
                csComm = cPoint.Commento;
                if (AnCodiciMng.GetCode(cListaCodici, csComm, out cCodice))
                {
                    csComm = cCodice.Value.ToString();
                }
                csTipologia =  cPoint.Tipologia;
                if (!string.IsNullOrEmpty(csTipologia))
                {
                    csComm += "@" + csTipologia;
                }

                // The DOP values are passed as the string built by GetDOPString, not as numbers.
                cStation.AddPoint(cPoint.Name, cPoint.VertexBX, cPoint.VertexBY, cPoint.VertexBZ, cPoint.HAntenna, cPoint.RMS, csComm, cPoint.GetDOPString());
            }

            DrawLibretto(true, true, true);
        }

        /// <summary>
        /// Rebuilds a total-station (Cel) station from its form: visibility comes from Show, the
        /// comment is code-translated, the instrument height is set, and then every point is
        /// re-added with its angle, zenith angle, slope distance and prism height.
        /// </summary>
        public void ModifyStation(AnStationCel cStation, AnGlobalStation cGlStation)
        {
            AnCode cCodice;
            ObservableCollection<AnCode> cListaCodici;
            AnCodiciMng.LoadCodici(AnCommon.GestCodiciFilePath, out cListaCodici);

            cStation.Clear();
            cStation.Visible = cGlStation.Show;

            string csComm = cGlStation.Commento;
            if (AnCodiciMng.GetCode(cListaCodici, csComm, out cCodice))
            {
                csComm = cCodice.Value.ToString();
            }            

            // Unlike GPS stations, Cel stations get no "@tipologia" suffix on the station or on
            // its points.
            cStation.StationCelSetData(cGlStation.Name, csComm, cGlStation.HStrum);
            
            foreach (AnGlobalPoint cPoint in cGlStation.PointsList)
            {
                csComm = cPoint.Commento;
                if (AnCodiciMng.GetCode(cListaCodici, csComm, out cCodice))
                {
                    csComm = cCodice.Value.ToString();
                }

                // The last argument is the fixed value 9999.0 for every point added this way.
                cStation.AddPoint(cPoint.Nome, csComm, cPoint.Angolo, cPoint.AngZenitale, cPoint.DistInclinata, cPoint.HPrisma, 9999.0);
            }

            DrawLibretto(true, true, true);
        }

        /// <summary>
        /// Adds an alignment from an origin point, an orientation point, an angle and a comment,
        /// and then adds one perpendicular offset (squadro) for each point, using its name,
        /// distance, offset and comment.
        /// </summary>
        public void InsertAllineamento(string csPuntoOrig, string csPuntoOrient, double dAngolo, string csCommento, bool bIsAux, ObservableCollection<AnGlobalPoint> cPointsList)
        {
            AnAllineamento cAll = m_cSurvey.AddAllineamento(csPuntoOrig, csPuntoOrient, csCommento, dAngolo);
            cAll.Aux = bIsAux;

            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                // For an auxiliary alignment, SetAuxData is called once per point, before that
                // point's AddSquadro, with the orientation point and that point's distance.
                if (bIsAux)
                {
                    cAll.SetAuxData(csPuntoOrient, cPoint.Nome, cPoint.Distanza);
                }

                cAll.AddSquadro(cPoint.Nome, cPoint.Distanza, cPoint.Squadro, cPoint.Commento);
            }

            DrawLibretto(true, true, true);
        }


        /// <summary>
        /// Same rebuild as InsertAllineamento, but it runs on an existing alignment after Clear, so
        /// the offsets come only from cPointsList. dAltezza is not read here.
        /// </summary>
        public void ModifyAllineamento(AnAllineamento cAll, string csPuntoOrig, string csPuntoOrient, double dAngolo, string csCommento, bool bIsAux, double dAltezza, ObservableCollection<AnGlobalPoint> cPointsList)
        {
            cAll.Clear();
            cAll.SetData(csPuntoOrig, csPuntoOrient, csCommento, dAngolo);
            cAll.Aux = bIsAux;

            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                if (bIsAux)
                {
                    cAll.SetAuxData(csPuntoOrient, cPoint.Nome, cPoint.Distanza);
                }

                cAll.AddSquadro(cPoint.Nome, cPoint.Distanza, cPoint.Squadro, cPoint.Commento);
            }
            DrawLibretto(true, true, true);
        }

        /// <summary>
        /// Adds a traverse with one vertex per point name, in list order. Both numeric vertex
        /// arguments are 0 for every vertex.
        /// </summary>
        internal void InsertPoligonale(ObservableCollection<AnGlobalPoint> cPointsList)
        {
            AnPolygonal cPoly = m_cSurvey.AddPolygonal();
            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                cPoly.AddVertex(cPoint.Nome, 0, 0);
            }
            DrawLibretto(false, true, true);
        }

        /// <summary>
        /// Clears the traverse and adds the vertices again from the list, so a reordered or
        /// shortened list fully replaces the old vertices.
        /// </summary>
        internal void ModifyPoligonale(AnPolygonal cPoly, ObservableCollection<AnGlobalPoint> cPointsList)
        {
            cPoly.Clear();
            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                cPoly.AddVertex(cPoint.Nome, 0, 0);
            }
            DrawLibretto(true, true, true);
        }

        /// <summary>
        /// Creates a contour of type 1 with its comment and parcel fields, and then adds every
        /// point as a type-1 vertex. Coordinates are not written (bCoordSet false), so each vertex
        /// refers to a point by name only.
        /// </summary>
        public AnPolygon InsertContorno(string csCommento, string csPart, string csPartMadre, IEnumerable<AnGlobalPoint> cPointsList, bool bDraw = true)
        {
            AnPolygon cContorno;
            cContorno = m_cSurvey.AddPolygon(csCommento, 1);
            cContorno.Particella = csPart;
            cContorno.ParticellaMadre = csPartMadre;

            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                Addvertex(cPoint, 1, ref cContorno, false);
            }

            // Callers that insert many contours can pass bDraw false and redraw once at the end.
            // The new polygon is returned whether or not a redraw happens.
            if (bDraw)
            {
                DrawLibretto(false, true, true);
            }

            return cContorno;
        }

        internal void InsertPV(string csVertexName, bool bIsDir)
        {
            AnPolygon cContorno;
            cContorno = m_cSurvey.AddPolygon("", 1);
            if (bIsDir)
            {
                cContorno.AddVertex(csVertexName, 3, 4);
            }
            else
            {
                cContorno.AddVertex(csVertexName, 3, 3);
            }

            DrawLibretto(false, true, true);
        }

        /// <summary>
        /// Joins two contours that share a point. It builds one chain of points, writes it into the
        /// first contour, and deletes the second. Returns false without changing anything when
        /// GetCommonPointIndex finds no shared point.
        /// </summary>
        internal bool UnionTwoContourn(AnGlobalArea cCont1, AnGlobalArea cCont2)
        {
            int nIndexFirtPolyLastPoint, nIndexLastPoly2FirstPoint;
            if (!GetCommonPointIndex(cCont1.PolyPoints, cCont2.PolyPoints, out nIndexFirtPolyLastPoint, out nIndexLastPoly2FirstPoint))
            {
                return false;
            }
            ObservableCollection<AnGlobalPoint> cPointsList = new ObservableCollection<AnGlobalPoint>();

            //Add points from Poly1
            if (nIndexFirtPolyLastPoint == 0)
            {
                // When the shared point is at index 0 of the first outline, that outline is added
                // in reverse, so the shared point ends up last. Example: C,B,A becomes A,B,C.
                for (int i = cCont1.PolyPoints.Count - 1; i >= 0; i--)
                {
                    cPointsList.Add(cCont1.PolyPoints[i]);
                }
            }
            else
            {
                // Otherwise points 0 to the shared index are added in order, so the chain again
                // ends on the shared point. Example: A,B,C with index 2 gives A,B,C.
                for (int i = 0; i <= nIndexFirtPolyLastPoint; i++)
                {
                    cPointsList.Add(cCont1.PolyPoints[i]);
                }
            }

            //Add points from Poly2
            if (nIndexLastPoly2FirstPoint == cCont2.PolyPoints.Count - 1)
            {
                // When the shared point is the last point of the second outline, the outline is
                // walked backwards from Count-2, which skips the shared point already added.
                // Example: D,E,C continues A,B,C with E,D.
                for (int i = cCont2.PolyPoints.Count - 2; i >= 0; i--)
                {
                    cPointsList.Add(cCont2.PolyPoints[i]);
                }
            }
            else
            {
                // This branch starts after the shared index, since the first outline already
                // added the shared point.
                for (int i = nIndexLastPoly2FirstPoint + 1; i < cCont2.PolyPoints.Count; i++)
                {
                    cPointsList.Add(cCont2.PolyPoints[i]);
                }
            }

            // The undo mark is set before either contour is changed, and the first contour keeps
            // its own name and parcel data while taking the merged point chain.
            Program.Database.AddUndoMark();
            this.ModifyContorno(cCont1.AnPolygon, cCont1.Name, cCont1.Particella, cCont1.PartMadre, cPointsList);
            Program.EngineMng.DeleteItem(cCont2.AnPolygon);

            // Controls are reinitialised only after the second contour is deleted, so they reflect
            // the merged state.
            Program.InitializeControls();
            return true;
        }

        /// <summary>
        /// Replaces the vertices of an existing contour with cPointsList and updates its name and
        /// parcel fields. The vertices are added without writing coordinates, as in InsertContorno.
        /// </summary>
        public void ModifyContorno(AnPolygon cContorno, string csCommento, string csPart, string csPartMadre, IEnumerable<AnGlobalPoint> cPointsList)
        {
            cContorno.Clear();
            cContorno.Name = csCommento;
            cContorno.Particella = csPart;
            cContorno.ParticellaMadre = csPartMadre;

            foreach (AnGlobalPoint cPoint in cPointsList)
            {
                Addvertex(cPoint, 1, ref cContorno, false);
            }

            DrawLibretto(true, true, true);
        }

        /// <summary>
        /// Chooses between updating cContorno and creating a new contour. In the insert case the
        /// cContorno argument is ignored and the new polygon is not returned. Controls are
        /// reinitialised in both cases.
        /// </summary>
        public void DrawContorno(bool bIsNew, AnPolygon cContorno, string csCommento, string csPart, string csPartMadre, IEnumerable<AnGlobalPoint> cPointsList)
        {
            if (!bIsNew)
            {
                Program.EngineMng.ModifyContorno(cContorno, csCommento, csPart, csPartMadre, cPointsList);
            }
            else
            {
                Program.EngineMng.InsertContorno(csCommento, csPart, csPartMadre, cPointsList);
            }
            Program.InitializeControls();
        }

        /// <summary>
        /// Rebuilds a single-vertex polygon after Clear, using the same 3/4 or 3/3 vertex arguments
        /// as InsertPV.
        /// </summary>
        internal void ModifyPV(AnPolygon cContorno, string csVertexName, bool bIsDirection)
        {
            cContorno.Clear();
            if (bIsDirection)
            {
                cContorno.AddVertex(csVertexName, 3, 4);
            }
            else
            {
                cContorno.AddVertex(csVertexName, 3, 3);
            }
            DrawLibretto(false, true, true);
        }

        public void InsertCommento(string csText)
        {
            m_cSurvey.AddCommento(csText);
        }

        public void ModifyCommento(AnCommento cComm, string csText)
        {
            cComm.Name = csText;
        }

        /// <summary>
        /// Updates the report text, or adds a new report when cObjRel is null.
        /// </summary>
        public void ModifyRelazione(AnRelazione cObjRel, string csText)
        {
            // When the engine handle is zero, Create is called first, so the report can be written
            // before any other engine use.
            if (m_hEngine == UIntPtr.Zero)
            {
                this.Create();
            }

            if (cObjRel != null)
            {
                // Clear runs before the new text is set.
                cObjRel.Clear();
                cObjRel.Name = csText;
            }
            else
            {
                this.m_cSurvey.AddRelazione(csText);
            }
        }

        /// <summary>
        /// Closes a contour by adding its first vertex again at the end. Example: A,B,C becomes
        /// A,B,C,A. It returns false and changes nothing when the contour has 0 or 1 vertices. No
        /// redraw happens here.
        /// </summary>
        internal bool CloseContorno(AnPolygon cPoly)
        {
            ObservableCollection<AnGlobalPoint> cPointsList;
            GetContornoPoints(cPoly, out cPointsList);
            if (cPointsList.Count <= 1)
            {
                return false;
            }
            AnGlobalPoint cPoint = cPointsList[0];
            // The appended vertex keeps the colour and style letters read back from the first
            // vertex, so the closing segment matches its attributes.
            this.Addvertex(cPoint, 1, ref cPoly, false);
            return true;
        }


        /// <summary>
        /// Maps a form point's letters to the polygon's numeric codes and appends a vertex. When
        /// bCoordSet is true, it first writes the point's X and Y (Z 0.0) into the engine's
        /// coordinate dictionary under nType.
        /// </summary>
        internal void Addvertex(AnGlobalPoint cPoint, int nType, ref AnPolygon cContorno, bool bCoordSet)
        {
            string csName = cPoint.Nome;
            int nColor = 0;
            // An empty colour or "N" gives 0, and any other text gives 1. "R" therefore becomes 1,
            // which GetContornoPoints turns back into "R".
            if (string.IsNullOrEmpty(cPoint.Colore) || cPoint.Colore == "N")
            {
                nColor = 0;
            }
            else
            {
                nColor = 1;
            }

            int nLine = 0;
            // An empty style or "C" gives 0, "T" gives 1 and "P" gives 2. Any other letter keeps
            // the initial 0, the same as "C".
            if (string.IsNullOrEmpty(cPoint.Stile) || cPoint.Stile == "C")
            {
                nLine = 0;
            }
            else if (cPoint.Stile == "T")
            {
                nLine = 1;
            }
            else if (cPoint.Stile == "P")
            {
                nLine = 2;
            }

            if (bCoordSet)
            {
                Melbelix.CoordDicSet(m_hEngine, nType, cPoint.Nome, cPoint.Position.X, cPoint.Position.Y, 0.0, false);
            }

            cContorno.AddVertex(csName, nColor, nLine);
        }

        /// <summary>
        /// Rewrites the survey's fiducial points (PF): it clears cFiduciali when one exists, adds
        /// each form point to the survey, and then sets the engine's roto-constraint option and
        /// redraws.
        /// </summary>
        public void ModifyFiduciali(AnStationPF cFiduciali, ObservableCollection<AnGlobalPF> cPointsList, bool bIsRotoVinc, AnGlobalPF csPFOrig, AnGlobalPF csPFOrient)
        {
            if (cFiduciali != null)
            {
                cFiduciali.Clear();
            }

            foreach (AnGlobalPF cPoint in cPointsList)
            {
                // Names are upper-cased both when adding and in SetData, so "pf12" is stored as
                // "PF12". SetData passes the full record, including the elevation fields, that
                // AddPF does not take.
                AnPointPF cNPoint =  m_cSurvey.AddPF(cPoint.Nome.ToUpper(), cPoint.Est, cPoint.Nord, cPoint.Att, cPoint.Commento);
                cNPoint.SetData(cPoint.Nome.ToUpper(), cPoint.Commento, cPoint.Est, cPoint.Nord, cPoint.Att, cPoint.CommAlt, cPoint.Quota, cPoint.AttAlt);
                cNPoint.SetEnabled(cPoint.IsSelected);
            }

            // With the roto-constraint on, csPFOrig and csPFOrient must be non-null, because their
            // names and east/north values are read. Option 204 is set to 1.0 and the engine
            // processes the new rotation. Otherwise only the option is reset to 0.0.
            if (bIsRotoVinc)
            {
                Melbelix.OptSet(m_hEngine, 204, 1.0);
                Melbelix.CoordRotoSet(m_hEngine, csPFOrig.Nome, csPFOrig.Est, csPFOrig.Nord, csPFOrient.Nome, csPFOrient.Est, csPFOrient.Nord);
                Melbelix.EngineProcess(m_hEngine, m_hHandleHost);
            }
            else
            {
                Melbelix.OptSet(m_hEngine, 204, 0.0);
            }

            DrawObjects(true, false, true);
        }

        /// <summary>
        /// Removes the object from the survey and redraws. The result is true in every case.
        /// </summary>
        public bool DeleteItem(AnObject cObj)
        {
            this.m_cSurvey.DeleteItem(cObj);
            DrawObjects(true, false, true);
            return true;
        }

        /// <summary>
        /// Reads name, comment and instrument height from a Cel station. For any other object it
        /// returns false with "", "" and 0.0.
        /// </summary>
        public bool GetStationData(AnObject cObj, out string csStationName, out string csStationComm, out double dHStrum)
        {
            csStationName = "";
            csStationComm = "";
            dHStrum = 0.0;

            if (cObj is AnStationCel)
            {
                (cObj as AnStationCel).StationCelGetData(out csStationName, out csStationComm, out dHStrum);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the station by name with true as the second argument (GetStationPoints passes
        /// false) and then hands the object to the overload below.
        /// </summary>
        public bool GetStationGpsPoints(string csStationName, out ObservableCollection<AnGlobalStationGPS> cPointsList)
        {
            cPointsList = null;
            AnObject cObj;
            if (!GetStationByName(csStationName, true, out cObj))
            {
                return false;
            }
            return GetStationGpsPoints(cObj, out cPointsList);
        }

        /// <summary>
        /// For a GPS station, builds one form object per point. Each one holds its survey point in
        /// AnPointGps and has its raw data, WGS84 position and drawing position filled in.
        /// </summary>
        public bool GetStationGpsPoints(AnObject cObj, out ObservableCollection<AnGlobalStationGPS> cPointsList)
        {
            cPointsList = new ObservableCollection<AnGlobalStationGPS>();

            if (cObj is AnStationGPS)
            {
                List<AnPointGPS> cPointsLibrettoGPSList = new List<AnPointGPS>();
                (cObj as AnStationGPS).GetItems(cPointsLibrettoGPSList);

                string csVertexName, csAntName, csCommHAnt;
                double dAntHeight;
                double dStatPosX, dStatPosY, dStatPosZ;
                (cObj as AnStationGPS).GetData(out csVertexName, out csAntName, out dStatPosX, out dStatPosY, out dStatPosZ, out dAntHeight);

                double dNodePosX, dNodePosY, dNodePosZ;
                double dRMS; string csType;
                foreach (AnPointGPS cPoint in cPointsLibrettoGPSList)
                {
                    AnGlobalStationGPS cGlStation = new AnGlobalStationGPS(cPoint.Name, cPoint.Commento, cPoint);
                    cGlStation.AnPointGps = cPoint;

                    cPoint.GetData(out csVertexName, 
                                   out dNodePosX, out dNodePosY, out dNodePosZ, 
                                   out dAntHeight,
                                   out dRMS,
                                   out csType, out csCommHAnt);
                    cGlStation.SetPointGps(csVertexName, csType,
                                           dNodePosX, dNodePosY, dNodePosZ, dAntHeight,
                                           dRMS, csCommHAnt);

                    // The point's stored values are offsets from the station, so the sum gives its
                    // own Cartesian position. Example: station X 4400000.0 plus node X 12.5 gives
                    // 4400012.5.
                    double dFncPos = dStatPosX + dNodePosX;
                    double dFncPos1 = dStatPosY + dNodePosY;
                    double dFncPos2 = dStatPosZ + dNodePosZ;

                    double dGlobalLat, dGlobalLon, dGlobalEll;
                    // ConvertCartesianeToWGS84 returns longitude before latitude in its out
                    // arguments. GetGradi converts both to degrees, and DegToDms builds the
                    // sexagesimal strings from those degree values.
                    AnConvertCoord.ConvertCartesianeToWGS84(dFncPos, dFncPos1, dFncPos2, out dGlobalLon, out dGlobalLat, out dGlobalEll);
                    cGlStation.Latitudine = AnConvertCoord.GetGradi(dGlobalLat);
                    cGlStation.Longitudine = AnConvertCoord.GetGradi(dGlobalLon);
                    cGlStation.LatSess = AnConvertCoord.DegToDms(cGlStation.Latitudine);
                    cGlStation.LongSess = AnConvertCoord.DegToDms(cGlStation.Longitudine);
                    cGlStation.Altitudine = dGlobalEll;

                    double dStatCoordX, dStatCoordY, dStatCoordZ;
                    int nStatType;
                    // csVertexName now holds this point's vertex name from GetData, so the drawing
                    // position comes from that point's entry.
                    this.GetCoord(csVertexName, out dStatCoordX, out dStatCoordY, out dStatCoordZ, out nStatType);
                    cGlStation.Position = new AnPoint3d(dStatCoordX, dStatCoordY, dStatCoordZ);
                    cPointsList.Add(cGlStation);
                }
            }
            return false;
        }

        public bool GetStationPoints(string csStationName, out ObservableCollection<AnGlobalPoint> cPointsList)
        {
            cPointsList = null;
            AnObject cObj;

            if (!GetStationByName(csStationName, false, out cObj))
            {
                return false;
            }

            return GetStationPoints(cObj, out cPointsList);
        }

        /// <summary>
        /// Wraps each point of a station as an AnGlobalPoint that holds the survey point in
        /// AnPointObject. Cel points carry angles, distance, prism height and the 2D-export flag,
        /// while GPS points carry only name and comment. True is returned only for a Cel station.
        /// </summary>
        public bool GetStationPoints(AnObject cObj, out ObservableCollection<AnGlobalPoint> cPointsList)
        {
            cPointsList = new ObservableCollection<AnGlobalPoint>();

            if (cObj is AnStationCel)
            {
                List<AnPointCel> cPointsCelList = new List<AnPointCel>();
                (cObj as AnStationCel).GetItems(cPointsCelList);
                double angolo, angZenitale, distInclinata, hPrisma;
                string csName, csComm;
                foreach (AnObject cPoint in cPointsCelList)
                {
                    AnPointCel cSessaPonto = cPoint as AnPointCel;
                    cSessaPonto.GetData(out csName, out csComm, out angolo, out angZenitale, out distInclinata, out hPrisma);
                    AnGlobalPoint cGlPoint = new AnGlobalPoint(csName, csComm, angolo, angZenitale, distInclinata, hPrisma);
                    cGlPoint.AnPointObject = cPoint;
                    cGlPoint.IsExport2d = cSessaPonto.Export2D;
                    cPointsList.Add(cGlPoint);
                }
                return true;
            }

            if (cObj is AnStationGPS)
            {
                List<AnPointGPS> cPointsLibrettoGPSList = new List<AnPointGPS>();
                (cObj as AnStationGPS).GetItems(cPointsLibrettoGPSList);
                foreach (AnPointGPS cPoint in cPointsLibrettoGPSList)
                {
                    AnGlobalPoint cGlobalPoint = new AnGlobalPoint(cPoint.Name, cPoint.Commento);
                    cGlobalPoint.AnPointObject = cPoint;
                    cPointsList.Add(cGlobalPoint);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the perpendicular offsets of an alignment, in stored order, into form points with
        /// distance, offset value and height taken from the offset's Quota.
        /// </summary>
        public void GetSquadriPoints(AnAllineamento cObj, out ObservableCollection<AnGlobalPoint> cPointsList)
        {
            cPointsList = new ObservableCollection<AnGlobalPoint>();
            AnAllineamento cSessaAllineamento = cObj as AnAllineamento;
            List<AnSquadro> cSquadriList = new List<AnSquadro>();
            cSessaAllineamento.GetItems(cSquadriList);

            string csVertexName, csCommento;
            double dDistanza, dSquadro;
            for (int i = 0; i < cSquadriList.Count; i++)
            {
                AnSquadro cSquadro = cSquadriList[i] as AnSquadro;
                cSquadro.GetData(out csVertexName, out csCommento, out dDistanza, out dSquadro);
                AnGlobalPoint cGlPoint = new AnGlobalPoint(csVertexName, csCommento);
                cGlPoint.Distanza = dDistanza;
                cGlPoint.Squadro = dSquadro;
                cGlPoint.Altezza = cSquadro.Quota;
                cPointsList.Add(cGlPoint);
            }
        }

        /// <summary>
        /// Finds the contour for a drawn line: the line id gives two end points, and each end is
        /// resolved to a point name by its coordinates. The first contour in GetContorni order that
        /// contains both names is returned. The two names need not be next to each other in that
        /// contour.
        /// </summary>
        public bool GetContornoByLineId(long nLineId, out AnGlobalArea cContorno)
        {
            cContorno = null;
            AnPoint3d startPoint;
            AnPoint3d endPoint;
            if (!Program.PromptMng.GetPointsFromLineId(nLineId, out startPoint, out endPoint))
            {
                return false;
            }
            string csStartPoint, csEndPoint, csTmp;
            AnObject cTmpObject;
            // Any end that does not resolve to a named point ends the search with false and a null
            // contour.
            if (!this.GetPointByCoord(startPoint.X, startPoint.Y, out csStartPoint, out csTmp, out cTmpObject, false))
            {
                return false;
            }
            if (!this.GetPointByCoord(endPoint.X, endPoint.Y, out csEndPoint, out csTmp, out cTmpObject, false))
            {
                return false;
            }

            List<AnGlobalArea> cAreeList;
            this.GetContorni(out cAreeList);
            foreach (AnGlobalArea cTmpArea in cAreeList)
            {
                bool bHasStartPoint = false;
                bool bHasEndPoint = false;
                foreach (AnGlobalPoint cPoint in cTmpArea.PolyPoints)
                {
                    if (cPoint.Nome == csStartPoint)
                    {
                        bHasStartPoint = true;
                    }
                    if (cPoint.Nome == csEndPoint)
                    {
                        bHasEndPoint = true;
                    }
                }
                if (bHasEndPoint && bHasStartPoint)
                {
                    cContorno = cTmpArea;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one area per polygon in the survey, in survey order, with the polygon's name, an
        /// empty second field and 0.0. It holds the polygon itself and its vertices converted by
        /// AnUtility.GetPointsList.
        /// </summary>
        public void GetContorni(out List<AnGlobalArea> cAreeList)
        {
            cAreeList = new List<AnGlobalArea>();
            List<AnObject> cLibrettoList;
            // GetLibretto's result is not checked here.
            this.GetLibretto(out cLibrettoList);
            foreach (AnObject cObj in cLibrettoList)
            {
                if (cObj is AnPolygon)
                {
                    AnPolygon cContorno = cObj as AnPolygon;
                    AnGlobalArea cArea = new AnGlobalArea(cContorno.Name, "", 0.0);
                    cArea.AnPolygon = cContorno;
                    ObservableCollection<AnGlobalPoint> cPointsList;
                    GetContornoPoints(cContorno, out cPointsList);
                    cArea.PolyPoints = AnUtility.GetPointsList(cPointsList);
                    cAreeList.Add(cArea);
                }
            }
        }

        /// <summary>
        /// Reads a polygon's vertices in order as form points with colour and style letters and
        /// coordinates. It also refreshes m_cAdattaPoints from the database on every call.
        /// </summary>
        public void GetContornoPoints(AnPolygon cObj, out ObservableCollection<AnGlobalPoint> cPointsList)
        {
            Program.Database.GetAdattaPoints(out m_cAdattaPoints);
            cPointsList = new ObservableCollection<AnGlobalPoint>();
            AnPolygon cContourSession = cObj as AnPolygon;
            List<AnPolygonVertex> cLinesList = new List<AnPolygonVertex>();
            cContourSession.GetItems(cLinesList);
            for (int i = 0; i < cLinesList.Count; i++)
            {
                AnPolygonVertex cVertex = cLinesList[i];
                AnGlobalPoint cLine = new AnGlobalPoint(cVertex.Name, "");
                // Colour 1 reads as "R" and any other value as "N". The styles are 1 as "T", 2 as
                // "P", and any other value as "C". This is the reverse of the mapping in
                // Addvertex.
                if (cVertex.Color == 1)
                    cLine.Colore = "R";
                else
                    cLine.Colore = "N";

                if (cVertex.Line == 1)
                    cLine.Stile = "T";
                else if (cVertex.Line == 2)
                    cLine.Stile = "P";
                else cLine.Stile = "C";
                double dCoordX, dCoordY, dCoordZ;
                int nType;
                // The position comes from the coordinate lookup by vertex name, so it reflects the
                // current coordinates of that named point, not a copy stored in the vertex.
                this.GetCoord(cVertex.Name, out dCoordX, out dCoordY, out dCoordZ, out nType);
                cLine.Position = new AnPoint3d(dCoordX, dCoordY, dCoordZ);
                cPointsList.Add(cLine);
            }
        }

        /// <summary>
        /// Keeps only the positions of the vertices, in polygon order, for geometric use.
        /// </summary>
        public void GetContornoPoints(AnPolygon cObj, out List<AnPoint3d> cPointsList)
        {
            cPointsList = new List<AnPoint3d>();
            ObservableCollection<AnGlobalPoint> cCornerPointList;
            this.GetContornoPoints(cObj, out cCornerPointList);
            foreach (AnGlobalPoint cCorner in cCornerPointList)
            {
                cPointsList.Add(cCorner.Position);
            }
        }

        /// <summary>
        /// Same vertices as the ObservableCollection overload, copied into a plain List.
        /// </summary>
        public void GetContornoPoints(AnPolygon cObj, out List<AnGlobalPoint> cPointsList)
        {
            cPointsList = new List<AnGlobalPoint>();
            ObservableCollection<AnGlobalPoint> cCornerPointList;
            this.GetContornoPoints(cObj, out cCornerPointList);
            foreach (AnGlobalPoint cCorner in cCornerPointList)
            {
                cPointsList.Add(cCorner);
            }
        }

        /// <summary>
        /// Copies each fiducial point of the station into an AnGlobalPF, with its selection state
        /// taken from IsEnabled.
        /// </summary>
        public void GetPFPoints(AnStationPF cObj, out ObservableCollection<AnGlobalPF> cPointsList)
        {
            cPointsList = new ObservableCollection<AnGlobalPF>();
            List<AnPointPF> cPointsPFList = new List<AnPointPF>();
            cObj.GetItems(cPointsPFList);
            string csName, csCommento, csCommAlt;
            double dEst, dNord, dQuota;
            int nAtt, nAttAlt;
            foreach (AnPointPF cPoint in cPointsPFList)
            {
                // The out arguments of GetData are listed north then east, while the constructor
                // receives east then north. Keep both orders in step when changing either call.
                cPoint.GetData(out csName, out csCommento, out dNord, out dEst, out nAtt, out csCommAlt, out dQuota, out nAttAlt);
                AnGlobalPF cGPoint = new AnGlobalPF(csName, csCommento, dEst, dNord, nAtt, csCommAlt, dQuota, nAttAlt);
                cGPoint.IsSelected = cPoint.IsEnabled();
                cPointsList.Add(cGPoint);
            }
        }

        /// <summary>
        /// Looks up every name containing "PF" in the survey through AnTAFMng.FindPF, passing the
        /// caller's list by reference (a new list is created when it is null). bProvFind ends false
        /// when any lookup reports PF_TAF_NOTEXIST.
        /// </summary>
        public void LoadPF(ref ObservableCollection<AnGlobalPF> cPointsList, out bool bProvFind)
        {
            if (cPointsList == null)
            {
                cPointsList = new ObservableCollection<AnGlobalPF>();
            }

            List<AnObject> cLibrettoList;
            this.GetLibretto(out cLibrettoList);
            bProvFind = true;
            foreach (AnObject cObj in cLibrettoList)
            {
                if (cObj is AnStationCel)
                {
                    AnStationCel cSt = cObj as AnStationCel;

                    List<AnPointCel> cPointsCelList = new List<AnPointCel>();
                    cSt.GetItems(cPointsCelList);
                    foreach (AnObject cPointObj in cPointsCelList)
                    {
                        AnPointCel cPoint = cPointObj as AnPointCel;

                        // Contains is a case-sensitive substring test, so "XPF1" is checked and
                        // "pf1" is not. Cel station names themselves are not checked, only their
                        // points.
                        if (cPoint.Name.Contains("PF"))
                        {
                            if (AnTAFMng.FindPF(cPoint.Name, ref cPointsList) == TAFErrorCode.PF_TAF_NOTEXIST)
                            {
                                bProvFind = false;
                            }
                        }
                    }
                }
                if (cObj is AnStationGPS)
                {
                    AnStationGPS cSt = cObj as AnStationGPS;

                    // GPS station names are checked as well as their points, so a GPS station
                    // named with "PF" counts toward bProvFind.
                    if (cSt.Name.Contains("PF"))
                    {
                        if (AnTAFMng.FindPF(cSt.Name, ref cPointsList) == TAFErrorCode.PF_TAF_NOTEXIST)
                        {
                            bProvFind = false;
                        }
                    }

                    List<AnPointGPS> cPointsGPSList = new List<AnPointGPS>();
                    cSt.GetItems(cPointsGPSList);
                    foreach (AnPointGPS cPointObj in cPointsGPSList)
                    {
                        AnPointGPS cPoint = cPointObj as AnPointGPS;

                        if (cPoint.Name.Contains("PF"))
                        {
                            if (AnTAFMng.FindPF(cPoint.Name, ref cPointsList) == TAFErrorCode.PF_TAF_NOTEXIST)
                            {
                                bProvFind = false;
                            }
                        }
                    }
                }
            }
        }
    }
}
