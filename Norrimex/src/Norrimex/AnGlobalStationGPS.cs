using System;
using System.Collections.ObjectModel;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// A GPS station of the field book, or one of its points (a vector from the station vertex):
    /// the display model the GPS dialogs edit and AnEngineMng writes back into the survey.
    /// </summary>
    public class AnGlobalStationGPS
    {
        private string m_csName = "";
        private string m_csCommento = "";
        private string m_csTipologia = "";
        private ObservableCollection<AnGlobalStationGPS> m_cPointsList = new ObservableCollection<AnGlobalStationGPS>();
        private AnPoint3d m_cPosition = new AnPoint3d();
        // Riga 6 of the PREGEO book (vertex, antenna, antenna height note, vertex type and detail)
        private string m_csCod05 = "";
        private string m_csCod80 = "";
        private string m_csModFix = "";
        private string m_csMsl = "";
        private string m_csPDOP = "";

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }

        /// <summary>
        /// The engine keeps the type after the comment, joined by "@" (see
        /// AnEngineMng.ReplaceLibrettoPointsTipologia); setting such a text splits it again.
        /// </summary>
        public string Commento
        {
            get { return m_csCommento; }
            set
            {
                m_csCommento = value ?? "";
                int nPos = m_csCommento.IndexOf('@');
                if (nPos >= 0)
                {
                    m_csTipologia = m_csCommento.Substring(nPos + 1);
                    m_csCommento = m_csCommento.Substring(0, nPos);
                }
            }
        }

        public string Tipologia
        {
            get { return m_csTipologia; }
            set { m_csTipologia = value; }
        }

        public double VertexBX { get; set; }
        public double VertexBY { get; set; }
        public double VertexBZ { get; set; }
        public double HAntenna { get; set; }
        public double RMS { get; set; }

        /// <summary>True for a GDOP value, false for PDOP.</summary>
        public bool IsGDOP { get; set; }
        public int ValueDOP { get; set; }

        public double CovarianceXX { get; set; }
        public double CovarianceXY { get; set; }
        public double CovarianceXZ { get; set; }
        public double CovarianceYY { get; set; }
        public double CovarianceYZ { get; set; }
        public double CovarianceZZ { get; set; }

        public string DataInizio { get; set; }
        public string DataFine { get; set; }
        public bool IsBaseline { get; set; }
        public bool IsMonoFreq { get; set; }
        public bool IsSelected { get; set; }

        /// <summary>WGS84 latitude and longitude in degrees, height on the ellipsoid.</summary>
        public double Latitudine { get; set; }
        public double Longitudine { get; set; }
        public double Altitudine { get; set; }
        /// <summary>Latitude and longitude as sexagesimal text.</summary>
        public string LatSess { get; set; }
        public string LongSess { get; set; }

        public AnPoint3d Position
        {
            get { return m_cPosition; }
            set { m_cPosition = value; }
        }

        /// <summary>The survey object: the AnStationGPS of a station, the AnPointGPS of a point.</summary>
        public AnObject AnPointGps { get; set; }

        public ObservableCollection<AnGlobalStationGPS> PointsList
        {
            get { return m_cPointsList; }
            set { m_cPointsList = value; }
        }

        public AnGlobalStationGPS()
        {
        }

        public AnGlobalStationGPS(string csName)
        {
            m_csName = csName;
        }

        public AnGlobalStationGPS(string csName, string csComm, AnObject cPointGps)
        {
            m_csName = csName;
            Commento = csComm;
            AnPointGps = cPointGps;
        }

        public AnGlobalStationGPS(AnGlobalStationGPS cStGps)
        {
            m_csName = cStGps.Name;
            m_csCommento = cStGps.m_csCommento;
            m_csTipologia = cStGps.m_csTipologia;
            VertexBX = cStGps.VertexBX;
            VertexBY = cStGps.VertexBY;
            VertexBZ = cStGps.VertexBZ;
            HAntenna = cStGps.HAntenna;
            RMS = cStGps.RMS;
            IsGDOP = cStGps.IsGDOP;
            ValueDOP = cStGps.ValueDOP;
            CovarianceXX = cStGps.CovarianceXX;
            CovarianceXY = cStGps.CovarianceXY;
            CovarianceXZ = cStGps.CovarianceXZ;
            CovarianceYY = cStGps.CovarianceYY;
            CovarianceYZ = cStGps.CovarianceYZ;
            CovarianceZZ = cStGps.CovarianceZZ;
            DataInizio = cStGps.DataInizio;
            DataFine = cStGps.DataFine;
            IsBaseline = cStGps.IsBaseline;
            IsMonoFreq = cStGps.IsMonoFreq;
            Latitudine = cStGps.Latitudine;
            Longitudine = cStGps.Longitudine;
            Altitudine = cStGps.Altitudine;
            LatSess = cStGps.LatSess;
            LongSess = cStGps.LongSess;
            m_cPosition = cStGps.Position;
            AnPointGps = cStGps.AnPointGps;
        }

        /// <summary>
        /// A station as read from the survey: name, comment, antenna height, vertex coordinates
        /// and its points.
        /// </summary>
        public AnGlobalStationGPS(string csName, string csComm, double dHAntenna, double dX, double dY, double dZ,
            ObservableCollection<AnGlobalStationGPS> cPointsList)
        {
            m_csName = csName;
            Commento = csComm;
            HAntenna = dHAntenna;
            VertexBX = dX;
            VertexBY = dY;
            VertexBZ = dZ;
            if (cPointsList != null)
            {
                m_cPointsList = cPointsList;
            }
        }

        /// <summary>
        /// A point as read from the survey; the DOP text is "PDOP=n" or "GDOP=n".
        /// </summary>
        public void SetPointGps(string csName, string csComm, double dX, double dY, double dZ, double dHAntenna, double dRMS, string csDOP)
        {
            m_csName = csName;
            Commento = csComm;
            VertexBX = dX;
            VertexBY = dY;
            VertexBZ = dZ;
            HAntenna = dHAntenna;
            RMS = dRMS;
            if (!string.IsNullOrEmpty(csDOP))
            {
                string[] csParts = csDOP.Split('=');
                IsGDOP = csParts[0].Trim().ToUpper() == "GDOP";
                if (csParts.Length > 1)
                {
                    ValueDOP = (int)AnUtility.ConvertToDouble(csParts[1]);
                }
            }
        }

        /// <summary>The DOP text the survey stores, for example "PDOP=1".</summary>
        public string GetDOPString()
        {
            return (IsGDOP ? "GDOP=" : "PDOP=") + ValueDOP.ToString();
        }

        public void SetRiga6(string csCod05, string csCod80, string csModFix, string csMsl, string csPDOP)
        {
            m_csCod05 = csCod05;
            m_csCod80 = csCod80;
            m_csModFix = csModFix;
            m_csMsl = csMsl;
            m_csPDOP = csPDOP;
        }

        public void GetRiga6(out string csCod05, out string csCod80, out string csModFix, out string csMsl, out string csPDOP)
        {
            csCod05 = m_csCod05;
            csCod80 = m_csCod80;
            csModFix = m_csModFix;
            csMsl = m_csMsl;
            csPDOP = m_csPDOP;
        }

        /// <summary>
        /// The clipboard row of the GPS dialog: 15 fields joined by "|", read back by its paste.
        /// </summary>
        public override string ToString()
        {
            return string.Join("|", new string[] { Name, Commento, VertexBX.ToString(), VertexBY.ToString(), VertexBZ.ToString(),
                HAntenna.ToString(), RMS.ToString(), IsGDOP.ToString(), ValueDOP.ToString(),
                CovarianceXX.ToString(), CovarianceXY.ToString(), CovarianceXZ.ToString(),
                CovarianceYY.ToString(), CovarianceYZ.ToString(), CovarianceZZ.ToString() });
        }
    }
}
