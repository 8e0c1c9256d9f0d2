/*
 * Queries and edits the survey's list of objects, as returned by GetLibretto: line (CEL) and GPS
 * stations with their points, the fiducial (PF) station, the AnRelazione entry and alignments.
 * Lookup methods call GetLibretto on each use and walk the list from the start, returning the
 * first match of the requested kind; some also read coordinates through GetCoord or straight from
 * the native engine through DalneRex.Analist.CoordDicGet. The measuring methods turn a picked X,
 * Y, Z into station-relative values through the engine, then either append a new point to the
 * station, reprocess and draw it, or overwrite an existing point and redraw the whole list. Native
 * calls take the engine handle m_hEngine, and MeasureCEL and MeasureGPS stop early while it is
 * UIntPtr.Zero.
 */
namespace Norrimex
{
    using DalneRex;
    using Autodesk.AutoCAD.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows;

    public partial class AnEngineMng
    {
        /// <summary>
        /// Survey object that supplies new point names through GetNewName and holds the estratto,
        /// proposta and raster data that LoadEstratto clears and reads.
        /// </summary>
        private AnSurvey m_cSurvey;
        /// <summary>
        /// Native engine handle passed to every DalneRex.Analist call in this class; MeasureCEL and
        /// MeasureGPS return false while it is still UIntPtr.Zero.
        /// </summary>
        public UIntPtr m_hEngine = UIntPtr.Zero;
        /// <summary>
        /// Host handle passed with the engine handle to EngineProcess when a measured point is
        /// added.
        /// </summary>
        public UIntPtr m_hHandleHost = UIntPtr.Zero;

        /// <summary>
        /// Appends to cPointsList, and creates the list first if it is null, an AnGlobalPF for each
        /// CEL or GPS station, and each point of those stations, that both has a fourth GetCoord
        /// output of 0 and has a known point of the same name in the loaded file. Existing entries
        /// in the list are kept.
        /// </summary>
        public void FindPuntiNoti(ref ObservableCollection<AnGlobalPF> cPointsList, string csGruppo = "Tutti")
        {
            if (cPointsList == null)
            {
                cPointsList = new ObservableCollection<AnGlobalPF>();
            }
            ObservableCollection<AnPuntoNoto> observables = new ObservableCollection<AnPuntoNoto>();
            // Exact, case-sensitive match: only the literal "Tutti" loads every group; any other
            // value loads only that group.
            if (csGruppo == "Tutti")
            {
                AnPuntiNotiMng.LoadPuntiNoti(AnCommon.PuntiNotiFilePath, out observables);
            }
            else
            {
                AnPuntiNotiMng.LoadPuntiNoti(AnCommon.PuntiNotiFilePath, csGruppo, out observables);
            }
            double num;
            double num2;
            double num3;
            int num4;
            List<AnObject> list;
            // Failure from GetLibretto is not checked here; the loop runs over whatever list it
            // returns.
            this.GetLibretto(out list);
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnStationCel)
                {
                    AnStationCel cel = obj2 as AnStationCel;
                    // Only the fourth output of GetCoord decides whether the name is looked up;
                    // the coordinates and the boolean result are not used.
                    this.GetCoord(cel.Name, out num, out num2, out num3, out num4);
                    if (num4 == 0)
                    {
                        AnPuntoNoto noto;
                        if (AnPuntiNotiMng.FindPuntoNoto(cel.Name, observables, out noto))
                        {
                            cPointsList.Add(new AnGlobalPF(noto));
                        }
                    }
                    // GetItems fills the list passed to it, so a fresh list is built for each
                    // station.
                    List<AnPointCel> items = new List<AnPointCel>();
                    cel.GetItems(items);
                    foreach (AnPointCel cel2 in items)
                    {
                        this.GetCoord(cel2.Name, out num, out num2, out num3, out num4);
                        if (num4 == 0)
                        {
                            AnPuntoNoto noto2;
                            if (AnPuntiNotiMng.FindPuntoNoto(cel2.Name, observables, out noto2))
                            {
                                cPointsList.Add(new AnGlobalPF(noto2));
                            }
                        }
                    }
                    // A CEL station has been handled in full, so the GPS branch below is skipped
                    // for it.
                    continue;
                }
                if (obj2 is AnStationGPS)
                {
                    AnStationGPS ps = obj2 as AnStationGPS;
                    this.GetCoord(ps.Name, out num, out num2, out num3, out num4);
                    if (num4 == 0)
                    {
                        AnPuntoNoto noto3;
                        if (AnPuntiNotiMng.FindPuntoNoto(ps.Name, observables, out noto3))
                        {
                            cPointsList.Add(new AnGlobalPF(noto3));
                        }
                    }
                    List<AnPointGPS> list3 = new List<AnPointGPS>();
                    ps.GetItems(list3);
                    foreach (AnPointGPS kgps in list3)
                    {
                        this.GetCoord(kgps.Name, out num, out num2, out num3, out num4);
                        if (num4 == 0)
                        {
                            AnPuntoNoto noto4;
                            if (AnPuntiNotiMng.FindPuntoNoto(kgps.Name, observables, out noto4))
                            {
                                cPointsList.Add(new AnGlobalPF(noto4));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first AnRelazione in the list, or false with a null result when there is
        /// none.
        /// </summary>
        public bool GetRelazione(out AnRelazione cRelazione)
        {
            cRelazione = null;
            List<AnObject> list;
            this.GetLibretto(out list);
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnRelazione)
                {
                    cRelazione = obj2 as AnRelazione;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when a fiducial point has exactly this name, compared case-sensitively. When
        /// there is no PF station, GetFiduciali returns an empty collection and the result is
        /// false.
        /// </summary>
        private bool IsFiduciale(string csPointName)
        {
            AnStationPF runf;
            ObservableCollection<AnGlobalPF> observables;
            this.GetFiduciali(out runf, out observables);
            foreach (AnGlobalPF pf in observables)
            {
                if (pf.Nome == csPointName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the first AnStationPF in the list is used; its points are copied from GetPFPoints
        /// into a new collection. With no PF station the method returns false, a null station and
        /// an empty, non-null list.
        /// </summary>
        public bool GetFiduciali(out AnStationPF cFiduciali, out ObservableCollection<AnGlobalPF> cPointsList)
        {
            cPointsList = new ObservableCollection<AnGlobalPF>();
            cFiduciali = null;
            List<AnObject> list;
            this.GetLibretto(out list);
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnStationPF)
                {
                    cFiduciali = obj2 as AnStationPF;
                    ObservableCollection<AnGlobalPF> observables;
                    this.GetPFPoints(cFiduciali, out observables);
                    foreach (AnGlobalPF pf in observables)
                    {
                        cPointsList.Add(pf);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegates to the survey; the returned name is whatever GetNewName writes for this
        /// station.
        /// </summary>
        public string GetNextPointName(string csStationName)
        {
            string name = "";
            this.m_cSurvey.GetNewName(csStationName, out name);
            return name;
        }

        /// <summary>
        /// Tries 100, 200, 300 and so on, rescanning every station each time, until no CEL or GPS
        /// station has that decimal string as its name. Example: with stations "100" and "200"
        /// present, the scans fail on 100 and 200 and return "300". If GetLibretto fails, "100" is
        /// returned without a scan.
        /// </summary>
        public string GetNextStationName()
        {
            int num = 100;
            List<AnObject> list;
            if (!this.GetLibretto(out list))
            {
                return num.ToString();
            }
            while (true)
            {
                bool flag = false;
                foreach (AnObject obj2 in list)
                {
                    if (obj2 is AnStationCel)
                    {
                        string str;
                        string str2;
                        double num2;
                        ((AnStationCel) obj2).StationCelGetData(out str, out str2, out num2);
                        if (num.ToString() == str)
                        {
                            flag = true;
                            break;
                        }
                        continue;
                    }
                    if ((obj2 is AnStationGPS) && (num.ToString() == ((AnStationGPS) obj2).Name))
                    {
                        flag = true;
                        break;
                    }
                }
                // No station uses the candidate, so it is free to return.
                if (!flag)
                {
                    break;
                }
                num += 100;
            }
            return num.ToString();
        }

        /// <summary>
        /// Builds the display model of one GPS station from its stored data, its points, a WGS84
        /// conversion of its Cartesian values and its engine coordinates.
        /// </summary>
        public void GetGlobalStationGps(AnStationGPS cStation, out AnGlobalStationGPS cStGps)
        {
            string str;
            string str2;
            double num;
            double num2;
            double num3;
            double num4;
            // GetData returns its last output (num) before the three Cartesian values, but the
            // constructor takes num first; the variables are reordered on purpose.
            cStation.GetData(out str, out str2, out num2, out num3, out num4, out num);
            ObservableCollection<AnGlobalStationGPS> cDatiRilievo = null;
            // Points are read through the shared Program.EngineMng instance, not through this
            // object.
            Program.EngineMng.GetStationGpsPoints(cStation, out cDatiRilievo);
            cStGps = new AnGlobalStationGPS(str, str2, num, num2, num3, num4, cDatiRilievo);
            cStGps.AnPointGps = cStation;
            double num5;
            double num6;
            double num7;
            // The converter writes longitude into num6 and latitude into num5, so the outputs are
            // swapped back when assigned below; num7 becomes the altitude.
            AnConvertCoord.ConvertCartesianeToWGS84(num2, num3, num4, out num6, out num5, out num7);
            cStGps.Latitudine = AnConvertCoord.GetGradi(num5);
            cStGps.Longitudine = AnConvertCoord.GetGradi(num6);
            cStGps.LatSess = AnConvertCoord.DegToDms(cStGps.Latitudine);
            cStGps.LongSess = AnConvertCoord.DegToDms(cStGps.Longitudine);
            cStGps.Altitudine = num7;
            double num8;
            double num9;
            double num10;
            int num11;
            // The fourth GetCoord output and its return value are ignored; Position is built from
            // the three coordinates as returned.
            this.GetCoord(str, out num8, out num9, out num10, out num11);
            cStGps.Position = new AnPoint3d(num8, num9, num10);
            string str3;
            string str4;
            string str5;
            string str6;
            string str7;
            cStation.GetDataR2(out str3, out str4, out str5, out str6, out str7);
            cStGps.SetRiga6(str3, str4, str5, str6, str7);
        }

        /// <summary>
        /// Lists every GPS station except the one whose Handle equals nStHandleExlude; passing a
        /// handle that no station has gives all of them.
        /// </summary>
        public void GetStationsGpsList(out List<AnGlobalStationGPS> cStationsList, UIntPtr nStHandleExlude)
        {
            cStationsList = new List<AnGlobalStationGPS>();
            List<AnObject> list;
            this.GetLibretto(out list);
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnStationGPS)
                {
                    AnStationGPS ps = obj2 as AnStationGPS;
                    if (ps.Handle != nStHandleExlude)
                    {
                        AnGlobalStationGPS xs;
                        this.GetGlobalStationGps(ps, out xs);
                        cStationsList.Add(xs);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the current list and hands it to the overload below.
        /// </summary>
        public void GetStationsList(out List<AnData> cStationsList, bool bOnlyStCel = false, bool bOnlyStGps = false)
        {
            List<AnObject> list;
            this.GetLibretto(out list);
            this.GetStationsList(list, out cStationsList, bOnlyStCel, bOnlyStGps);
        }

        /// <summary>
        /// bOnlyStCel drops GPS stations and bOnlyStGps drops CEL stations; passing both as true
        /// yields an empty list. Each entry pairs the station name with the tag "CEL" or "GPS" and
        /// the station object.
        /// </summary>
        public void GetStationsList(List<AnObject> cLibretto, out List<AnData> cStationsList, bool bOnlyStCel = false, bool bOnlyStGps = false)
        {
            cStationsList = new List<AnData>();
            double num;
            string str;
            string str2;
            foreach (AnObject obj2 in cLibretto)
            {
                if (!bOnlyStGps && (obj2 is AnStationCel))
                {
                    // A CEL station's name comes from the first output of GetStationData, while a
                    // GPS station uses its Name property.
                    this.GetStationData(obj2, out str, out str2, out num);
                    AnData item = new AnData(str, "CEL", obj2);
                    cStationsList.Add(item);
                    continue;
                }
                if (!bOnlyStCel && (obj2 is AnStationGPS))
                {
                    AnData xs2 = new AnData((obj2 as AnStationGPS).Name, "GPS", obj2);
                    cStationsList.Add(xs2);
                }
            }
        }

        /// <summary>
        /// Collects every station of the requested kind that owns a point with the given name.
        /// Point names are upper-cased but csPointName is not, so callers must pass it in upper
        /// case; a station is added once per matching point and can appear more than once. Returns
        /// false when GetLibretto fails or nothing matches.
        /// </summary>
        public bool GetStationsByPointName(string csPointName, bool bIsGPS, out List<AnObject> cStationsList)
        {
            cStationsList = new List<AnObject>();
            List<AnObject> list;
            if (!this.GetLibretto(out list))
            {
                return false;
            }
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnStationCel && !bIsGPS)
                {
                    AnStationCel cel = obj2 as AnStationCel;
                    List<AnPointCel> items = new List<AnPointCel>();
                    cel.GetItems(items);
                    foreach (AnPointCel cel2 in items)
                    {
                        if ((cel2 as AnPointCel).Name.ToUpper() == csPointName)
                        {
                            cStationsList.Add(cel);
                        }
                    }
                    continue;
                }
                if ((obj2 is AnStationGPS) && bIsGPS)
                {
                    AnStationGPS ps = obj2 as AnStationGPS;
                    List<AnPointGPS> list3 = new List<AnPointGPS>();
                    ps.GetItems(list3);
                    foreach (AnPointGPS kgps in list3)
                    {
                        if ((kgps as AnPointGPS).Name.ToUpper() == csPointName)
                        {
                            cStationsList.Add(ps);
                        }
                    }
                }
            }
            return (cStationsList.Count > 0);
        }

        /// <summary>
        /// Returns the first station of the requested kind whose name equals csStationName exactly,
        /// case-sensitively; a CEL station is never returned when bIsGPS is true, and a GPS station
        /// never when it is false.
        /// </summary>
        public bool GetStationByName(string csStationName, bool bIsGPS, out AnObject cStation)
        {
            cStation = null;
            List<AnObject> list;
            if (!this.GetLibretto(out list))
            {
                return false;
            }
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnStationCel && !bIsGPS)
                {
                    string str;
                    string str2;
                    double num;
                    ((AnStationCel) obj2).StationCelGetData(out str, out str2, out num);
                    if (str == csStationName)
                    {
                        cStation = obj2 as AnStationCel;
                        return true;
                    }
                    continue;
                }
                if ((obj2 is AnStationGPS) && bIsGPS)
                {
                    string name = (obj2 as AnStationGPS).Name;
                    if (name == csStationName)
                    {
                        cStation = obj2 as AnStationGPS;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A null or empty name is false without a search; otherwise any station, CEL or GPS point,
        /// or alignment item with that name, ignoring case, counts as existing.
        /// </summary>
        public bool ExistPoint(string csNamePnt)
        {
            if (string.IsNullOrEmpty(csNamePnt))
            {
                return false;
            }
            AnObject obj2;
            string str;
            bool flag;
            return this.GetPointByName(csNamePnt, out obj2, out str, out flag);
        }

        /// <summary>
        /// Scans all coordinates for the first point within 0.02 of dX and of dY; the tolerance is
        /// a square and Z is ignored. Example: a point at (10.00, 5.00) matches a pick at (10.015,
        /// 4.99).
        /// </summary>
        public bool GetPointByCoord(double dX, double dY, out string csPointName, out string csStationName, out AnObject cPointFind, bool bIsGps = false)
        {
            csPointName = "";
            csStationName = "";
            cPointFind = null;
            List<AnGlobalPoint> list;
            this.GetCoordinate(out list, "");
            foreach (AnGlobalPoint point in list)
            {
                if ((Math.Abs((double) (point.Position.X - dX)) <= 0.02) && (Math.Abs((double) (point.Position.Y - dY)) <= 0.02))
                {
                    csPointName = point.Nome;
                    bool flag = false;
                    if (!bIsGps)
                    {
                        // bIsGps is also the out argument, so after a failed lookup it is false
                        // and any later candidates are resolved with GetPointByName.
                        flag = this.GetPointByName(csPointName, out cPointFind, out csStationName, out bIsGps);
                    }
                    else
                    {
                        flag = this.GetPointGPSByName(csPointName, out cPointFind, out csStationName, out bIsGps);
                    }
                    // A candidate whose name cannot be resolved to an object is skipped and the
                    // scan goes on.
                    if (flag)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds a point by exact name among the station's points as returned by the shared engine
        /// manager; false when those points cannot be read or none matches.
        /// </summary>
        public bool GetPointFromStation(string csPointName, AnObject cStation, out AnGlobalPoint cPointFind)
        {
            cPointFind = null;
            ObservableCollection<AnGlobalPoint> cDatiRilievo;
            if (!Program.EngineMng.GetStationPoints(cStation, out cDatiRilievo))
            {
                return false;
            }
            foreach (AnGlobalPoint point in cDatiRilievo)
            {
                if (point.Nome == csPointName)
                {
                    cPointFind = point;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches ignoring case. GPS station names are checked in a first pass, so a station
        /// always wins over a GPS point of the same name; csStationName stays empty for a station
        /// match. A null name throws at ToUpper once the list has been read.
        /// </summary>
        public bool GetPointGPSByName(string csNamePnt, out AnObject cPointFind, out string csStationName, out bool bIsGps)
        {
            cPointFind = null;
            csStationName = "";
            bIsGps = false;
            List<AnObject> list;
            if (!this.GetLibretto(out list))
            {
                return false;
            }
            csNamePnt = csNamePnt.ToUpper();
            foreach (AnObject obj2 in list)
            {
                if (obj2 is AnStationGPS)
                {
                    AnStationGPS ps = obj2 as AnStationGPS;
                    if (ps.Name.ToUpper() == csNamePnt)
                    {
                        bIsGps = true;
                        cPointFind = ps;
                        return true;
                    }
                }
            }
            foreach (AnObject obj3 in list)
            {
                if (obj3 is AnStationGPS)
                {
                    AnStationGPS ks = obj3 as AnStationGPS;
                    List<AnPointGPS> list2 = new List<AnPointGPS>();
                    ks.GetItems(list2);
                    foreach (AnPointGPS kgps in list2)
                    {
                        AnPointGPS kgps2 = kgps as AnPointGPS;
                        if (kgps2.Name.ToUpper() == csNamePnt)
                        {
                            bIsGps = true;
                            csStationName = ks.Name;
                            cPointFind = kgps2;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false with empty outputs when the list cannot be read; otherwise searches it
        /// with GetPointByNameEx.
        /// </summary>
        public bool GetPointByName(string csNamePnt, out AnObject cPointFind, out string csStationName, out bool bIsGps)
        {
            cPointFind = null;
            csStationName = "";
            bIsGps = false;
            List<AnObject> list;
            if (!this.GetLibretto(out list))
            {
                return false;
            }
            return this.GetPointByNameEx(list, csNamePnt, out cPointFind, out csStationName, out bIsGps);
        }

        /// <summary>
        /// Two passes over cListObjs, ignoring case: first CEL and GPS station names, then CEL
        /// points, GPS points and the AnSquadro items of alignments. Example: when a CEL station
        /// and a GPS point are both named "A", the station is returned and bIsGps stays false.
        /// </summary>
        public bool GetPointByNameEx(List<AnObject> cListObjs, string csNamePnt, out AnObject cPointFind, out string csStationName, out bool bIsGps)
        {
            cPointFind = null;
            csStationName = "";
            bIsGps = false;
            csNamePnt = csNamePnt.ToUpper();
            foreach (AnObject obj2 in cListObjs)
            {
                if (obj2 is AnStationCel)
                {
                    AnStationCel cel = obj2 as AnStationCel;
                    if (cel.Name.ToUpper() == csNamePnt)
                    {
                        cPointFind = cel;
                        return true;
                    }
                    continue;
                }
                if (obj2 is AnStationGPS)
                {
                    AnStationGPS ps = obj2 as AnStationGPS;
                    if (ps.Name.ToUpper() == csNamePnt)
                    {
                        bIsGps = true;
                        cPointFind = ps;
                        return true;
                    }
                }
            }
            foreach (AnObject obj3 in cListObjs)
            {
                if (obj3 is AnStationCel)
                {
                    AnStationCel ks = obj3 as AnStationCel;
                    List<AnPointCel> list2 = new List<AnPointCel>();
                    ks.GetItems(list2);
                    foreach (AnPointCel cel2 in list2)
                    {
                        AnPointCel cel3 = cel2 as AnPointCel;
                        if (cel3.Name.ToUpper() == csNamePnt)
                        {
                            // csStationName is set only for CEL and GPS point matches; it stays
                            // empty for station and alignment-item matches.
                            csStationName = ks.Name;
                            cPointFind = cel3;
                            return true;
                        }
                    }
                    continue;
                }
                if (obj3 is AnStationGPS)
                {
                    AnStationGPS lgps = obj3 as AnStationGPS;
                    List<AnPointGPS> list3 = new List<AnPointGPS>();
                    lgps.GetItems(list3);
                    foreach (AnPointGPS kgps in list3)
                    {
                        AnPointGPS kgps2 = kgps as AnPointGPS;
                        if (kgps2.Name.ToUpper() == csNamePnt)
                        {
                            bIsGps = true;
                            csStationName = lgps.Name;
                            cPointFind = kgps2;
                            return true;
                        }
                    }
                    continue;
                }
                if (obj3 is AnAllineamento)
                {
                    AnAllineamento runa = obj3 as AnAllineamento;
                    List<AnSquadro> list4 = new List<AnSquadro>();
                    runa.GetItems(list4);
                    for (int i = 0; i < list4.Count; i++)
                    {
                        AnSquadro runm = list4[i];
                        // Alignment items set neither bIsGps nor csStationName.
                        if ((list4[i] as AnSquadro).Name.ToUpper() == csNamePnt)
                        {
                            cPointFind = runm;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the comment field of the four supported kinds; a CEL station stores it in Comm,
        /// the others in Commento. Any other object, including null, gives an empty string.
        /// </summary>
        public string GetCommentoPunto(AnObject cPntObj)
        {
            if (cPntObj is AnPointCel)
            {
                return (cPntObj as AnPointCel).Commento;
            }
            if (cPntObj is AnStationCel)
            {
                return (cPntObj as AnStationCel).Comm;
            }
            if (cPntObj is AnPointGPS)
            {
                return (cPntObj as AnPointGPS).Commento;
            }
            if (cPntObj is AnStationGPS)
            {
                return (cPntObj as AnStationGPS).Commento;
            }
            return "";
        }

        /// <summary>
        /// Writes the comment to the same field GetCommentoPunto reads; any other type is left
        /// unchanged with no error.
        /// </summary>
        public void SetCommentoPunto(AnObject cPntObj, string csComm)
        {
            if (cPntObj is AnPointCel)
            {
                (cPntObj as AnPointCel).Commento = csComm;
            }
            else if (cPntObj is AnStationCel)
            {
                (cPntObj as AnStationCel).Comm = csComm;
            }
            else if (cPntObj is AnPointGPS)
            {
                (cPntObj as AnPointGPS).Commento = csComm;
            }
            else if (cPntObj is AnStationGPS)
            {
                (cPntObj as AnStationGPS).Commento = csComm;
            }
        }

        /// <summary>
        /// Centres the view on the point's X and Y when its coordinates can be read, passing 10 as
        /// the third argument to ZoomCenter; Z is not used.
        /// </summary>
        public bool FindPoint(string csNameFind)
        {
            double num;
            double num2;
            double num3;
            int num4;
            if (!this.GetCoord(csNameFind, out num, out num2, out num3, out num4))
            {
                return false;
            }
            Program.PromptMng.ZoomCenter(num, num2, 10);
            return true;
        }

        /// <summary>
        /// Reads coordinates with the affine flag switched off, then puts back whatever flag value
        /// was active before the call.
        /// </summary>
        public bool GetCoordOrig(string csStationName, out double dX, out double dY, out double dZ)
        {
            int num = DalneRex.Analist.AffineIsActive(this.m_hEngine);
            DalneRex.Analist.AffineSetActive(this.m_hEngine, 0);
            int num2;
            bool flag = DalneRex.Analist.CoordDicGet(this.m_hEngine, csStationName, out dX, out dY, out dZ, out num2);
            DalneRex.Analist.AffineSetActive(this.m_hEngine, num);
            return flag;
        }

        /// <summary>
        /// Adds a CEL point with 9999.0 as the final argument, reprocesses, then reads the point's
        /// coordinates back from the engine so it can be drawn where the engine placed it.
        /// </summary>
        public AnPointCel AddPointCel(AnStationCel cStationCel, string csPointName, string csComm, double dAngleH, double dAngleV, double dDistIncl, double dHPrisma)
        {
            AnPointCel cel = cStationCel.AddPoint(csPointName, csComm, dAngleH, dAngleV, dDistIncl, dHPrisma, 9999.0);
            this.ProcessLib();
            int num;
            double num2;
            double num3;
            double num4;
            DalneRex.Analist.CoordDicGet(this.m_hEngine, csPointName, out num2, out num3, out num4, out num);
            AnDrawMng.DrawPoint(csPointName, csComm, num2, num3, num4, 0);
            return cel;
        }

        /// <summary>
        /// Converts a picked X, Y, Z into CEL values relative to the station. With bInsert it
        /// appends and draws a new point; otherwise it overwrites cCurrPnt when it is an
        /// AnPointCel. An empty name is replaced by a generated one, returned through csPointName,
        /// before the station is looked up.
        /// </summary>
        public bool MeasureCEL(string csStationName, ref string csPointName, string csComm, double dX, double dY, double dZ, double dHPrisma, bool bInsert, AnObject cCurrPnt = null)
        {
            double num = 0.0;
            double num2 = 100.0;
            double num3 = 0.0;
            if (this.m_hEngine == UIntPtr.Zero)
            {
                return false;
            }
            int num4 = 0;
            // Keeps the picked Z; it becomes AddPoint's last argument unless one of the branches
            // below replaces it with 9999.0.
            double dAngleV = dZ;
            if (string.IsNullOrEmpty(csPointName))
            {
                this.m_cSurvey.GetNewName(csStationName, out csPointName);
            }
            AnObject obj2;
            if (!this.GetStationByName(csStationName, false, out obj2))
            {
                return false;
            }
            AnStationCel cel = obj2 as AnStationCel;
            // When IsElabPianoQ is off, the picked Z is replaced by the station's own Z, the prism
            // height by the station's instrument height, and the last AddPoint argument by 9999.0.
            if (!Norrimex.Properties.Settings.Default.IsElabPianoQ)
            {
                int num5;
                double num6;
                double num7;
                double num9;
                this.GetCoord(csStationName, out num6, out num7, out num9, out num5);
                dZ = num9;
                dHPrisma = cel.HStrum;
                dAngleV = 9999.0;
            }
            else
            {
                // Example: picked Z 105.00, instrument height 1.50 and prism 1.80 give 105.00 -
                // 1.50 + 1.80 = 105.30.
                dZ = dZ - cel.HStrum + dHPrisma;
                if (this.ExistPoint(csPointName))
                {
                    dAngleV = 9999.0;
                }
            }
            this.InitProcLib();
            // CelMeasure writes its outputs as num, num3, num2, while AddPoint and SetData take
            // them as num, num2, num3, so the second and third outputs change places.
            DalneRex.Analist.CelMeasure(this.m_hEngine, csStationName, dX, dY, dZ, out num, out num3, out num2);
            if (bInsert)
            {
                cel.AddPoint(csPointName, csComm, num, num2, num3, dHPrisma, dAngleV);
                // The engine is reprocessed right after adding so CoordDicGet can return the new
                // point's coordinates for drawing.
                DalneRex.Analist.EngineProcess(this.m_hEngine, this.m_hHandleHost);
                double num8;
                double num10;
                double num11;
                DalneRex.Analist.CoordDicGet(this.m_hEngine, csPointName, out num8, out num10, out num11, out num4);
                AnDrawMng.DrawPoint(csPointName, csComm, num8, num10, num11, 0);
            }
            else if ((cCurrPnt != null) && (cCurrPnt is AnPointCel))
            {
                (cCurrPnt as AnPointCel).SetData(csPointName, csComm, num, num2, num3, dHPrisma);
                // An edited point is not drawn alone; the whole list is redrawn.
                this.DrawLibretto(true, true, true);
            }
            return false;
        }

        /// <summary>
        /// Converts a picked position into a GPS point relative to the station. Any exception is
        /// written to the editor and gives false. With bDraw it appends, reprocesses and draws the
        /// point; otherwise it overwrites cCurrPnt when it is an AnPointGPS. True is returned even
        /// when neither branch runs.
        /// </summary>
        public bool MeasureGPS(string csStationName, ref string csPointName, string csComm, double dX, double dY, double dZ, double dHAntenna, bool bDraw, AnObject cCurrPnt = null)
        {
            if (this.m_hEngine == UIntPtr.Zero)
            {
                return false;
            }
            try
            {
                AnObject obj2;
                if (!this.GetStationByName(csStationName, true, out obj2))
                {
                    return false;
                }
                AnStationGPS psgps = obj2 as AnStationGPS;
                AnGlobalStationGPS yss = null;
                this.GetGlobalStationGps(psgps, out yss);
                if (string.IsNullOrEmpty(csPointName))
                {
                    this.m_cSurvey.GetNewName(csStationName, out csPointName);
                }
                double num4;
                // The station height comes from the configured caposaldo height when this station
                // is the caposaldo; otherwise the library is processed first and the Z from
                // GetCoord is used.
                if (Norrimex.Properties.Settings.Default.Caposaldo == csStationName)
                {
                    num4 = Norrimex.Properties.Settings.Default.QuotaCaposaldo;
                }
                else
                {
                    int num;
                    double num2;
                    double num3;
                    this.ProcessLib();
                    this.GetCoord(csStationName, out num2, out num3, out num4, out num);
                }
                double num5 = dZ;
                // Reduces the picked Z to a height relative to the station and its antenna.
                // Example: picked 120.0, station 100.0, station antenna 1.8, point antenna 2.0
                // give 120.0 - 100.0 - 1.8 + 2.0 = 20.2.
                dZ = dZ - num4 - yss.HAntenna + dHAntenna;
                double num9;
                double num10;
                double num11;
                DalneRex.Analist.MeasureGPSGet(this.m_hEngine, psgps, dX, dY, dZ, out num9, out num10, out num11);
                if (bDraw)
                {
                    // New points are stored with 0.0 and the fixed text "PDOP=1" in the same
                    // positions that SetData receives below.
                    psgps.AddPoint(csPointName, num9, num10, num11, dHAntenna, 0.0, csComm, "PDOP=1");
                    DalneRex.Analist.EngineProcess(this.m_hEngine, this.m_hHandleHost);
                    int num6;
                    double num7;
                    double num8;
                    double num12;
                    DalneRex.Analist.CoordDicGet(this.m_hEngine, csPointName, out num7, out num8, out num12, out num6);
                    // X and Y come from the engine, but the drawing uses the originally picked Z
                    // (num5) rather than the engine's Z.
                    AnDrawMng.DrawPoint(csPointName, csComm, num7, num8, num5, 0);
                    Program.PromptMng.Regen();
                }
                else if ((cCurrPnt != null) && (cCurrPnt is AnPointGPS))
                {
                    (cCurrPnt as AnPointGPS).SetData(csPointName, num9, num10, num11, dHAntenna, 0.0, csComm, "PDOP=1");
                    this.DrawLibretto(true, true, true);
                }
                return true;
            }
            catch (Exception exception)
            {
                Program.PromptMng.EditorWriteMessage(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Clears the estratto and proposta data, imports csFileEmp into the engine with mode 8,
        /// clears the proposta layers and redraws the estratto. It then places the raster image at
        /// the reference point and scale read from the survey, but only if the image file exists,
        /// and finally regenerates and zooms to extents.
        /// </summary>
        public void LoadEstratto(string csFileEmp, string csImagePath)
        {
            this.m_cSurvey.EstrattoClear();
            this.m_cSurvey.PropostaClear();
            DalneRex.Analist.EngineImport(this.m_hEngine, csFileEmp, 8);
            AnDrawMng.LayersPropostaClear();
            this.DrawEstratto(true);
            string csLayerFotoAerea = Norrimex.Properties.Settings.Default.LayerCATAutoallestitoRaster;
            double dScale = 0.0;
            double num2;
            double num3;
            double num4;
            this.m_cSurvey.EstrattoGetRaster(out num3, out num2, out dScale, out num4);
            // EstrattoGetRaster writes the Y value first (num3) and X second (num2), so they are
            // swapped to build the reference point at Z 0; num4 is not used.
            AnPoint3d ptRef = new AnPoint3d(num2, num3, 0.0);
            if (File.Exists(csImagePath))
            {
                long idImage;
                // The same scale is applied on both axes.
                Program.PromptMng.InsertRasterImage(csImagePath, ptRef, csLayerFotoAerea, dScale, dScale, out idImage, false);
            }
            Program.PromptMng.Regen();
            Program.PromptMng.ZoomExtents();
        }
    }
}
