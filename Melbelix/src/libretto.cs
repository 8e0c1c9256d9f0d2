/*
 * Reads a survey booklet from a temporary XML file into lists of local stations, GPS stations,
 * alignments and polygons, and renders them all as one KML string. ReadLibretto fills the lists
 * and has to run before any conversion. ConvertLibrettoToKml then takes one of two paths. If any
 * GPS station was read, all local geometry is placed relative to the first GPS station. Otherwise
 * FindFiduciali must first have looked up at least two named points with nonzero latitude and
 * longitude, and those two points fix a rotation and an origin for the survey.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Melbelix
{
    /// <summary>
    /// Holds the parsed booklet. Four lists are created by the constructor, while ListPointCeliGPS
    /// stays null until AddRow or its setter assigns it.
    /// </summary>
    public class Libretto
    {    /// <summary>
     /// Define the list which contains the stations GPS
     /// </summary>
        private List<AnStazioneGps> m_cListStazioneGps;

        /// <summary>
        /// Define the list which contains the station cartesian
        /// </summary>
        private List<AnStazione> m_cListStazione;

        /// <summary>
        /// Define the list which contains the polilinea 
        /// </summary>
        private List<AnAllineamento> m_cListAllineamento;

        /// <summary>
        /// Define the list which contains the polygon
        /// </summary>
        private List<AnPoligono> m_cListPoligono;

        /// <summary>
        /// Points whose coordinates FindFiduciali found, with at most one entry per Name when
        /// filled through AddRow. The first two entries with nonzero coordinates become the
        /// references for ConvertLibrettoCeliToKml.
        /// </summary>
        private List<AnPoint> m_cListPointCeliGPS;

        /// <summary>
        /// Define the gps stations.
        /// </summary>
        internal List<AnStazioneGps> StazioniGps
        {
            get { return m_cListStazioneGps; }
            // Assigning null here makes the next StazioniGps.Add in ReadLibretto, or IsGps, throw
            // NullReferenceException; the same holds for the other list setters.
            set { m_cListStazioneGps = value; }
        }

        /// <summary>
        /// Define the stations.
        /// </summary>
        internal List<AnStazione> Stazioni
        {
            get { return m_cListStazione; }
            set { m_cListStazione = value; }
        }

        /// <summary>
        /// Define the allignment.
        /// </summary>
        internal List<AnAllineamento> Allineamento
        {
            get { return m_cListAllineamento; }
            set { m_cListAllineamento = value; }
        }

        /// <summary>
        /// Define the poligonus
        /// </summary>
        internal List<AnPoligono> Poligono
        {
            get { return m_cListPoligono; }
            set { m_cListPoligono = value; }
        }

        public List<AnPoint> ListPointCeliGPS
        {
            get { return m_cListPointCeliGPS; }
            set { m_cListPointCeliGPS = value; }
        }

        /// <summary>
        /// Extra KML text. When it is non-empty, the GPS path writes it after closing a Folder
        /// instead of emitting the standard tail; the non-GPS path never reads it.
        /// </summary>
        public String KmlOthers = "";

        /// <summary>
        /// Define the constructor
        /// </summary>
        public Libretto()
        {
            // ListPointCeliGPS is deliberately left null here; AddRow creates it on first use.
            m_cListStazione = new List<AnStazione>();
            m_cListPoligono = new List<AnPoligono>();
            m_cListStazioneGps = new List<AnStazioneGps>();
            m_cListAllineamento = new List<AnAllineamento>();
        }


        /// <summary>
        /// Returns false only from the non-GPS path, when fewer than two reference points exist,
        /// and in that case csKml keeps its incoming value. The GPS path always returns true.
        /// </summary>
        public bool ConvertLibrettoToKml(ref String csKml)
        {
            // IsGps returning true guarantees StazioniGps is non-empty, which
            // ConvertLibrettoMistoToKml relies on when it reads StazioniGps[0].
            if(IsGps())
            {
                return ConvertLibrettoMistoToKml(ref csKml);
            }
            else
            {
                return ConvertLibrettoCeliToKml(ref csKml);
            }
            
        }

        /// <summary>
        /// True as soon as ReadLibretto has produced at least one StazioneGps element, whether or
        /// not its coordinates were filled.
        /// </summary>
        public bool IsGps()
        {
            if(StazioniGps.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Looks up geographic coordinates by name for every local station and its points, and
        /// returns how many coordinates were written. Example: one station found with (45, 9) plus
        /// two found points, one with (0, 0), gives 2, but both found points are added to
        /// ListPointCeliGPS. Returns 0 without touching anything if the connection check fails.
        /// </summary>
        public int FindFiduciali()
        {
            AnFiducialiMng cFidMng = new AnFiducialiMng();
            if (!cFidMng.VerifyConnection())
            {
                AnUtil.AnpMessageError("Attenzione connessione con il WebServer non riuscita. Nessuna connessione ad internet.");
                return 0;
            }

            // The counter covers stations and points together, so it cannot tell which kind was
            // found.
            Int32 iCount = 0;
            double dLat = 0.0, dLong = 0.0;
            bool check;

            foreach (AnStazione cst in Stazioni)
            {
                check = cFidMng.GetLatLongByName(cst.Name, out dLat, out dLong);
                // A coordinate of exactly 0.0 is treated as not found, and the station then keeps
                // whatever Latitude and Longitude it had. Stations themselves are never added to
                // ListPointCeliGPS.
                if(check && dLong != 0.0 && dLat != 0.0)
                {
                    iCount++;
                    cst.Longitude = dLong;
                    cst.Latitude = dLat;
                }

                foreach (AnPoint cp in cst.Points)
                {
                    check = cFidMng.GetLatLongByName(cp.Name, out dLat, out dLong);
                    // check alone decides whether AddRow runs, so a point found with a zero
                    // coordinate is still listed, keeping its previous Latitude and Longitude.
                    // ConvertLibrettoCeliToKml later skips such entries.
                    if (check)
                    {
                        if (dLong != 0.0 && dLat != 0.0)
                        {
                            iCount++;
                            cp.Longitude = dLong;
                            cp.Latitude = dLat;
                        }

                        AddRow(cp);
                    }
                }
            }

            return iCount;
        }

        /// <summary>
        /// Inserts or replaces by Name. The first entry with an equal Name is overwritten in place,
        /// so the order is kept. Example: [A, B] plus B' becomes [A, B'], and plus C becomes [A,
        /// B', C].
        /// </summary>
        private void AddRow(AnPoint cPoint)
        {
            if (ListPointCeliGPS == null)
                ListPointCeliGPS = new List<AnPoint>();

            Int32 iCount = ListPointCeliGPS.Count;

            // The count is taken before the loop, but the list is not modified during it, because
            // the method returns right after a replacement.
            for(Int32 i = 0; i < iCount; ++i)
            {
                AnPoint cPointPrec = ListPointCeliGPS[i];
                if(cPoint.Name == cPointPrec.Name)
                {
                    ListPointCeliGPS[i] = cPoint;
                    return;
                }
            }

            ListPointCeliGPS.Add(cPoint);
        }

        /// <summary>
        /// Appends to the existing lists without clearing them, so a second call duplicates every
        /// element. If the file is missing, an error message is shown and the lists stay unchanged.
        /// XmlDocument.Load throws on malformed XML.
        /// </summary>
        public void ReadLibretto()
        {
            String csFileXml = AnCommon.FileXmlTmpPath;

            if (!File.Exists(csFileXml))
            {
                AnUtil.AnpMessageError("Errore nella lettura dei punti impossibile continuare.");
                return;
            }
            // Create file XML parser
            XmlDocument xdom = new XmlDocument();

            // Load XML file
            xdom.Load(csFileXml);


            // Read all XML tree from root
            XmlNodeList allStazioneNodes = xdom.GetElementsByTagName("Stazione");

            // Cycle in all nodes
            foreach (XmlNode stazNode in allStazioneNodes)
            {
                

                // for each node
                // creo la stazione
                AnStazione cAnprecStazione = new AnStazione();
                // The station is added before its fields are read. Child elements with other names
                // are ignored, and a missing element leaves that field at its default.
                Stazioni.Add(cAnprecStazione);
                
                // Cycle nodes under root-node element
                foreach (XmlNode innerNodes in stazNode.ChildNodes)
                {
                    if (innerNodes.Name == "Name")
                    {
                        cAnprecStazione.Name = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "Commento")
                    {
                        cAnprecStazione.Commento = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "X")
                    {
                        cAnprecStazione.X = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Y")
                    {
                        cAnprecStazione.Y = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Z")
                    {
                        cAnprecStazione.Z = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Punti")
                    {
                        // Every child node of Punti, whatever its name, creates one point, and
                        // only that child's Name, Commento, X, Y and Z children are read.
                        foreach (XmlNode puntiNodes in innerNodes.ChildNodes)
                        {
                            AnPoint cPunto = new AnPoint();
                            cAnprecStazione.Points.Add(cPunto);
                            foreach (XmlNode puntoNodes in puntiNodes.ChildNodes)
                            {
                                if (puntoNodes.Name == "Name")
                                {
                                    cPunto.Name = puntoNodes.InnerText;
                                }
                                else if (puntoNodes.Name == "Commento")
                                {
                                    cPunto.Commento = puntoNodes.InnerText;
                                }
                                else if (puntoNodes.Name == "X")
                                {
                                    cPunto.X = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                                else if (puntoNodes.Name == "Y")
                                {
                                    cPunto.Y = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                                else if (puntoNodes.Name == "Z")
                                {
                                    cPunto.Z = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                            }
                        }
                    }  
                }
            }




            // Read all XML tree from root
            XmlNodeList allStazioneGpsNodes = xdom.GetElementsByTagName("StazioneGps");

            // Cycle in all nodes
            foreach (XmlNode stazNode in allStazioneGpsNodes)
            {
                 // for each node
                // creo la stazione
                AnStazioneGps cAnGpsStazione = new AnStazioneGps();
                // GetElementsByTagName matches StazioneGps at any depth. Stations are added in
                // document order, and that order decides which one ConvertLibrettoMistoToKml uses
                // as origin.
                StazioniGps.Add(cAnGpsStazione);

                // Cycle nodes under root-node element
                foreach (XmlNode innerNodes in stazNode.ChildNodes)
                {
                    if (innerNodes.Name == "Name")
                    {
                        cAnGpsStazione.Name = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "Commento")
                    {
                        cAnGpsStazione.Commento = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "X")
                    {
                        cAnGpsStazione.X = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Y")
                    {
                        cAnGpsStazione.Y = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Z")
                    {
                        cAnGpsStazione.Z = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "GpsX")
                    {
                        // GpsX, GpsY and GpsZ of a GPS station are used directly as the cartesian
                        // input to ConvertCartesianeToWGS84.
                        cAnGpsStazione.GpsX = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "GpsY")
                    {
                        cAnGpsStazione.GpsY = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "GpsZ")
                    {
                        cAnGpsStazione.GpsZ = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "PuntiGps")
                    { 
                         // GPS points read their own GpsX, GpsY and GpsZ.
                         // ConvertLibrettoMistoToKml adds these to the station's values, so they
                         // act as offsets from the station.
                         foreach(XmlNode puntiNodes in innerNodes.ChildNodes)
                         {
                             AnPointGps cPunto = new AnPointGps();
                             cAnGpsStazione.Points.Add(cPunto);
                             foreach (XmlNode puntoNodes in puntiNodes.ChildNodes)
                             {
                                 if (puntoNodes.Name == "Name")
                                 {
                                     cPunto.Name = puntoNodes.InnerText;
                                 }
                                 else if (puntoNodes.Name == "Commento")
                                 {
                                     cPunto.Commento = puntoNodes.InnerText;
                                 }
                                 else if (puntoNodes.Name == "X")
                                 {
                                     cPunto.X = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                 }
                                 else if (puntoNodes.Name == "Y")
                                 {
                                     cPunto.Y = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                 }
                                 else if (puntoNodes.Name == "Z")
                                 {
                                     cPunto.Z = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                 }
                                 else if (puntoNodes.Name == "GpsX")
                                 {
                                     cPunto.GpsX = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                 }
                                 else if (puntoNodes.Name == "GpsY")
                                 {
                                     cPunto.GpsY = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                 }
                                 else if (puntoNodes.Name == "GpsZ")
                                 {
                                     cPunto.GpsZ = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                 }
                             }
                         }  
                    }
                }
            }


            // Read all XML tree from root
            XmlNodeList allAllineamentoNodes = xdom.GetElementsByTagName("Allineamento");

            // Cycle in all nodes
            foreach (XmlNode allNode in allAllineamentoNodes)
            {
                // for each node
                // creo l'allineamento
                AnAllineamento cAllin = new AnAllineamento();
                // Alignments share the station layout: a named position plus a Punti list of local
                // points.
                Allineamento.Add(cAllin);

                // Cycle nodes under root-node element
                foreach (XmlNode innerNodes in allNode.ChildNodes)
                {
                    if (innerNodes.Name == "Name")
                    {
                        cAllin.Name = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "Commento")
                    {
                        cAllin.Commento = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "X")
                    {
                        cAllin.X = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Y")
                    {
                        cAllin.Y = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Z")
                    {
                        cAllin.Z = AnUtil.ConvertToDouble(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Punti")
                    {
                        foreach (XmlNode puntiNodes in innerNodes.ChildNodes)
                        {
                            AnPoint cPunto = new AnPoint();
                            cAllin.Points.Add(cPunto);
                            foreach (XmlNode puntoNodes in puntiNodes.ChildNodes)
                            {
                                if (puntoNodes.Name == "Name")
                                {
                                    cPunto.Name = puntoNodes.InnerText;
                                }
                                else if (puntoNodes.Name == "Commento")
                                {
                                    cPunto.Commento = puntoNodes.InnerText;
                                }
                                else if (puntoNodes.Name == "X")
                                {
                                    cPunto.X = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                                else if (puntoNodes.Name == "Y")
                                {
                                    cPunto.Y = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                                else if (puntoNodes.Name == "Z")
                                {
                                    cPunto.Z = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                            }
                        }
                    }
                }
            }


            // Read all XML tree from root
            XmlNodeList allPoligonoNodes = xdom.GetElementsByTagName("Poligono");

            // Cycle in all nodes
            foreach (XmlNode allNode in allPoligonoNodes)
            {
                // for each node
                // creo il poligono
                AnPoligono cAnprecPoligono = new AnPoligono();
                Poligono.Add(cAnprecPoligono);

                // Cycle nodes under root-node element
                foreach (XmlNode innerNodes in allNode.ChildNodes)
                {
                    if (innerNodes.Name == "Name")
                    {
                        cAnprecPoligono.Name = innerNodes.InnerText;
                    }
                    else if (innerNodes.Name == "Colore")
                    {
                        // Convert.ToInt32 throws FormatException on empty or non-integer text,
                        // which stops the read midway and leaves the earlier lists already filled.
                        cAnprecPoligono.Colore = Convert.ToInt32(innerNodes.InnerText);
                    }
                    else if (innerNodes.Name == "Punti")
                    {
                        foreach (XmlNode puntiNodes in innerNodes.ChildNodes)
                        {
                            AnVertex cVertex = new AnVertex();
                            // Polygon vertices come from a Punti element just like station points,
                            // but they are stored as AnVertex in Vertex.
                            cAnprecPoligono.Vertex.Add(cVertex);
                            foreach (XmlNode puntoNodes in puntiNodes.ChildNodes)
                            {
                                if (puntoNodes.Name == "Name")
                                {
                                    cVertex.Name = puntoNodes.InnerText;
                                }
                                else if (puntoNodes.Name == "Commento")
                                {
                                    cVertex.Commento = puntoNodes.InnerText;
                                }
                                else if (puntoNodes.Name == "X")
                                {
                                    cVertex.X = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                                else if (puntoNodes.Name == "Y")
                                {
                                    cVertex.Y = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                                else if (puntoNodes.Name == "Z")
                                {
                                    cVertex.Z = AnUtil.ConvertToDouble(puntoNodes.InnerText);
                                }
                            }
                        }
                    }
                }
            }
           
                
        }

        /// <summary>
        /// Writes a header, then each GPS station and its points from GPS coordinates. Local
        /// stations, polygons and alignments are then placed by transforming their local X, Y and Z
        /// about the first GPS station. ConvertCartesianeToWGS84 returns longitude first and
        /// latitude second, while the KML writers take latitude first; both pass through Rad2Deg.
        /// </summary>
        private bool ConvertLibrettoMistoToKml(ref String csKml)
        {
            double dEll_Long = 0.0, dEllLat = 0.0;
            csKml = AnKml.WriteHeadKml();
            // Converto tutte le stazioni GPS
            foreach (AnStazioneGps cGps in m_cListStazioneGps)
            {
                AnGpsUtil.ConvertCartesianeToWGS84(cGps.GpsX, cGps.GpsY, cGps.GpsZ,
                    ref dEll_Long, ref dEllLat);

                csKml += AnKml.WriteKmlStationGPS(cGps.Name, cGps.Name, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long));

                foreach (AnPointGps cPoint in cGps.Points)
                {
                    // A GPS point's GpsX, GpsY and GpsZ are added to its station's values before
                    // conversion, so they are treated as deltas, not absolute positions.
                    AnGpsUtil.ConvertCartesianeToWGS84(cGps.GpsX + cPoint.GpsX, cGps.GpsY + cPoint.GpsY, cGps.GpsZ + cPoint.GpsZ,
                        ref dEll_Long, ref dEllLat);
                    // Names starting with "PF" get style argument 4, and other GPS points get 1. A
                    // point read without a Name element would have a null Name here, making
                    // StartsWith throw.
                    if (cPoint.Name.StartsWith("PF"))
                    {
                        csKml += AnKml.WritekmlPoint(cPoint.Name, cPoint.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 4);
                    }
                    else
                    {
                        csKml += AnKml.WritekmlPoint(cPoint.Name, cPoint.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 1);
                    }
                }

                csKml += AnKml.WriteKmlCloseStation();
            }

            // Only the first GPS station anchors the local geometry; the other GPS stations affect
            // only their own output.
            AnStazioneGps cPrec = StazioniGps[0];
            // The transform is built at the anchor's cartesian position. Each local X, Y and Z is
            // inverse-transformed in place, then added to the anchor before conversion.
            AnEuleroTrasf cEf = new AnEuleroTrasf(cPrec.GpsX, cPrec.GpsY, cPrec.GpsZ);
            double dX = 0.0, dY = 0.0, dZ = 0.0;
            // Unlike the non-GPS path, this path keeps each element's own Z.
            foreach (AnStazione cSt in m_cListStazione)
            {
                dX = cSt.X;
                dY = cSt.Y;
                dZ = cSt.Z;
                cEf.TrasformPointInv(ref dX, ref dY, ref dZ);
                AnGpsUtil.ConvertCartesianeToWGS84(cPrec.GpsX + dX, cPrec.GpsY + dY, cPrec.GpsZ + dZ,
                    ref dEll_Long, ref dEllLat);
                csKml += AnKml.WriteKmlStation(cSt.Name, cSt.Name, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long));
                foreach (AnPoint cPnt in cSt.Points)
                {
                    dX = cPnt.X;
                    dY = cPnt.Y;
                    dZ = cPnt.Z;
                    cEf.TrasformPointInv(ref dX, ref dY, ref dZ);
                    AnGpsUtil.ConvertCartesianeToWGS84(cPrec.GpsX + dX, cPrec.GpsY + dY, cPrec.GpsZ + dZ,
                    ref dEll_Long, ref dEllLat);

                    // In this block "PF" points get 4 and other local points get 3, unlike 1 for
                    // GPS points.
                    if (cPnt.Name.StartsWith("PF"))
                    {
                        csKml += AnKml.WritekmlPoint(cPnt.Name, cPnt.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 4);
                    }
                    else
                    {
                        csKml += AnKml.WritekmlPoint(cPnt.Name, cPnt.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 3);
                    }
                }

                csKml += AnKml.WriteKmlCloseStation();
            }


            foreach(AnPoligono cPl in m_cListPoligono)
            {
                csKml += AnKml.WriteKmlPolyHead(cPl.Name, cPl.Colore);
                foreach(AnVertex cVertex in cPl.Vertex)
                {
                    dX = cVertex.X;
                    dY = cVertex.Y;
                    dZ = cVertex.Z;
                    cEf.TrasformPointInv(ref dX, ref dY, ref dZ);
                    AnGpsUtil.ConvertCartesianeToWGS84(cPrec.GpsX + dX, cPrec.GpsY + dY, cPrec.GpsZ + dZ,
                    ref dEll_Long, ref dEllLat);
                    // Vertex height is always written as 0.0, whatever Z went into the position
                    // calculation.
                    csKml += AnKml.WriteKmlVertex(AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 0.0);
                }

                csKml += AnKml.WriteKmlPolyTail();
            }


            foreach (AnAllineamento cAll in m_cListAllineamento)
            {
                dX = cAll.X;
                dY = cAll.Y;
                dZ = cAll.Z;
                cEf.TrasformPointInv(ref dX, ref dY, ref dZ);
                AnGpsUtil.ConvertCartesianeToWGS84(cPrec.GpsX + dX, cPrec.GpsY + dY, cPrec.GpsZ + dZ,
                    ref dEll_Long, ref dEllLat);
                csKml += AnKml.WriteKmlAllineamento(cAll.Name, cAll.Name, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long));
                foreach (AnPoint cPnt in cAll.Points)
                {
                    dX = cPnt.X;
                    dY = cPnt.Y;
                    dZ = cPnt.Z;
                    cEf.TrasformPointInv(ref dX, ref dY, ref dZ);
                    AnGpsUtil.ConvertCartesianeToWGS84(cPrec.GpsX + dX, cPrec.GpsY + dY, cPrec.GpsZ + dZ,
                    ref dEll_Long, ref dEllLat);
                    // Every alignment point uses style 5, with no "PF" distinction.
                    csKml += AnKml.WritekmlPoint(cPnt.Name, cPnt.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 5);
                }

                csKml += AnKml.WriteKmlCloseStation();
            }


            // An empty KmlOthers gives the standard tail. Otherwise the literal closing tags below
            // replace it, with KmlOthers placed between the Folder close and the Document close.
            if(String.IsNullOrEmpty(KmlOthers))
                csKml += AnKml.WriteTailKml();
            else
            {
                csKml += "</Folder>\n";
                csKml += KmlOthers;    
                    
                csKml += "</Document>\n";
                csKml += "</kml>\n";    
            }

            return true;
        }


        
        /// <summary>
        /// Converts the libretto to kml using the first two fiducial points with known coordinates
        /// </summary>
        /// <param name="csKml"></param>
        /// <returns></returns>
        private bool ConvertLibrettoCeliToKml(ref String csKml)
        {
            // The null test has to come before the Count test, because reading Count on a null
            // list would throw.
            if(m_cListPointCeliGPS == null || m_cListPointCeliGPS.Count == 0)
            {
                return false;
            }

            if(m_cListPointCeliGPS.Count < 2)
            {
                return false;
            }

            // The references are the first two entries with both coordinates nonzero; with fewer
            // than two such entries nothing is produced and csKml is left unchanged.
            AnPointGps cPointOne = new AnPointGps(m_cListPointCeliGPS[0]);
            // Both initial copies are always replaced before use: the method returns unless
            // bFoundSecond is set, and that can only happen after bFoundOne has been set.
            AnPointGps cPointTwo = new AnPointGps(m_cListPointCeliGPS[1]);

            bool bFoundOne = false;
            bool bFoundSecond = false;

            // Scans in list order. Example: [A(0,0), B(45,9), C(0,7), D(46,10)] gives One = B and
            // Two = D, because A and C each have a zero coordinate.
            foreach(AnPoint cPoint in m_cListPointCeliGPS)
            {
                if (!bFoundOne && cPoint.Latitude != 0.0 && cPoint.Longitude != 0.0)
                {
                    bFoundOne = true;
                    cPointOne = new AnPointGps(cPoint);
                }
                else if (!bFoundSecond && cPoint.Latitude != 0.0 && cPoint.Longitude != 0.0)
                {
                    bFoundSecond = true;
                    cPointTwo = new AnPointGps(cPoint);
                    break;
                }
            }
            if (!bFoundSecond)
                return false;

            // The GPS-coordinate vector from point one to point two is forward-transformed in
            // place into the frame built at point one, so it can be compared with the survey's X/Y
            // direction.
            double dDeltaX = cPointTwo.GpsX - cPointOne.GpsX;
            double dDeltaY = cPointTwo.GpsY - cPointOne.GpsY;
            double dDeltaZ = cPointTwo.GpsZ - cPointOne.GpsZ;

            AnEuleroTrasf cAnEuler = new AnEuleroTrasf(cPointOne.GpsX, cPointOne.GpsY, cPointOne.GpsZ);
            cAnEuler.TrasformPoint(ref dDeltaX, ref dDeltaY, ref dDeltaZ);
            double dAz2 = 0.0;
            double dAz1 = 0.0;

            // Takes the azimuth of One→Two in survey X/Y and the azimuth of the same segment in
            // the transformed GPS frame. Their difference is the rotation from survey to GPS
            // frame. Example: survey azimuth 30 and GPS azimuth 75 give dRotAng 45, in whatever
            // unit CalcAzimut returns.
            AnGpsUtil.CalcAzimut(cPointOne.X, cPointOne.Y, cPointTwo.X, cPointTwo.Y, ref dAz1);
            AnGpsUtil.CalcAzimut(0.0, 0.0, dDeltaX, dDeltaY, ref dAz2);

            double dRotAng = dAz2 - dAz1;

            double dGPSX =0.0, dGPSY = 0.0, dGPSZ = 0.0;

            double dX = cPointOne.X;
            double dY = cPointOne.Y;
            double dZ = cPointOne.Z;

            // Point one's survey position is rotated and then negated, giving the offset from
            // point one to the survey origin in the rotated frame.
            AnGpsUtil.RotatePoint(ref dX, ref dY, dRotAng);

            dX = -dX;
            dY = -dY;
            dZ = -dZ;

            // The inverse transform turns that offset back into GPS axes. Adding point one's GPS
            // position then gives the GPS position of the survey origin (0, 0, 0), stored in
            // dGPSX, dGPSY and dGPSZ.
            cAnEuler.TrasformPointInv(ref dX, ref dY, ref dZ);

            dGPSX = dX + cPointOne.GpsX;
            dGPSY = dY + cPointOne.GpsY;
            dGPSZ = dZ + cPointOne.GpsZ;

            // A second transform is built at the derived origin. From here on, each survey point
            // is rotated by dRotAng, inverse-transformed with it, and offset from that origin.
            AnEuleroTrasf cAnEulerSec = new AnEuleroTrasf(dGPSX,
                dGPSY, dGPSZ);


            double dEll_Long = 0.0; double dEllLat = 0.0;
            // csKml is overwritten only here, after both references are found, so a false return
            // never alters the caller's string.
            csKml = AnKml.WriteHeadKml();

              // Converto tutte le stazioni
            foreach (AnStazione cSt in m_cListStazione)
            {
                dX = cSt.X;
                dY = cSt.Y;
                // Survey Z is ignored on this path and every element is placed at local height
                // 0.0.
                dZ = 0.0;

                AnGpsUtil.RotatePoint(ref dX, ref dY, dRotAng);
                cAnEulerSec.TrasformPointInv(ref dX, ref dY, ref dZ);
                
                AnGpsUtil.ConvertCartesianeToWGS84(dGPSX + dX, dGPSY + dY, dGPSZ + dZ,
                    ref dEll_Long, ref dEllLat);
                csKml = csKml + AnKml.WriteKmlStation(cSt.Name, cSt.Name, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long));
                foreach (AnPoint cPnt in cSt.Points)
                {
                    dX = cPnt.X;
                    dY = cPnt.Y;
                    dZ = 0.0;

                    AnGpsUtil.RotatePoint(ref dX, ref dY, dRotAng);
                    cAnEulerSec.TrasformPointInv(ref dX, ref dY, ref dZ);

                    AnGpsUtil.ConvertCartesianeToWGS84(dGPSX + dX, dGPSY + dY, dGPSZ + dZ,
                    ref dEll_Long, ref dEllLat);

                    // The same style choice as the GPS path's local points: 4 for "PF" names and 3
                    // otherwise.
                    if (cPnt.Name.StartsWith("PF"))
                    {
                        csKml += AnKml.WritekmlPoint(cPnt.Name, cPnt.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 4);
                    }
                    else
                    {
                        csKml += AnKml.WritekmlPoint(cPnt.Name, cPnt.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 3);
                    }
                }

                csKml += AnKml.WriteKmlCloseStation();
            }


            // Polygon vertices go through the same rotation, transform and offset as stations, and
            // their written height is 0.0.
            foreach (AnPoligono cPl in m_cListPoligono)
            {
                csKml += AnKml.WriteKmlPolyHead(cPl.Name, cPl.Colore);
                foreach (AnVertex cVertex in cPl.Vertex)
                {
                     dX = cVertex.X;
                    dY = cVertex.Y;
                    dZ = 0.0;

                    AnGpsUtil.RotatePoint(ref dX, ref dY, dRotAng);
                    cAnEulerSec.TrasformPointInv(ref dX, ref dY, ref dZ);

                    AnGpsUtil.ConvertCartesianeToWGS84(dGPSX + dX, dGPSY + dY, dGPSZ + dZ,
                    ref dEll_Long, ref dEllLat);
                    csKml += AnKml.WriteKmlVertex(AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 0.0);
                }

                csKml += AnKml.WriteKmlPolyTail();
            }


            // The alignment's own position is placed first, followed by each of its points with
            // style 5.
            foreach (AnAllineamento cAll in m_cListAllineamento)
            {
                        dX = cAll.X;
                    dY = cAll.Y;
                    dZ = 0.0;

                    AnGpsUtil.RotatePoint(ref dX, ref dY, dRotAng);
                    cAnEulerSec.TrasformPointInv(ref dX, ref dY, ref dZ);

                    AnGpsUtil.ConvertCartesianeToWGS84(dGPSX + dX, dGPSY + dY, dGPSZ + dZ,
                        ref dEll_Long, ref dEllLat);
                csKml = csKml + AnKml.WriteKmlAllineamento(cAll.Name, cAll.Name, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long));
                foreach (AnPoint cPnt in cAll.Points)
                {
                   dX = cPnt.X;
                    dY = cPnt.Y;
                    dZ = 0.0;

                    AnGpsUtil.RotatePoint(ref dX, ref dY, dRotAng);
                    cAnEulerSec.TrasformPointInv(ref dX, ref dY, ref dZ);

                    AnGpsUtil.ConvertCartesianeToWGS84(dGPSX + dX, dGPSY + dY, dGPSZ + dZ,
                    ref dEll_Long, ref dEllLat);
                    csKml += AnKml.WritekmlPoint(cPnt.Name, cPnt.Commento, AnGpsUtil.Rad2Deg(dEllLat), AnGpsUtil.Rad2Deg(dEll_Long), 5);
                }

                csKml += AnKml.WriteKmlCloseStation();
            }

            // This path always writes the standard tail, so any content in KmlOthers is not
            // included.
            csKml += AnKml.WriteTailKml();
            return true;
        }
      }
}
