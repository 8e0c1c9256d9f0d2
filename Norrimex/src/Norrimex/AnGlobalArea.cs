using System;
using System.Collections.Generic;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// A parcel area of the extract, of the split proposal or a contour of the book: the display
    /// model of an AnPolygon with its vertices, surfaces, census data and annexed areas.
    /// </summary>
    public class AnGlobalArea
    {
        private string m_csName;
        private List<AnGlobalPoint> m_cPolyPoints = new List<AnGlobalPoint>();
        private List<AnGlobalArea> m_cAreeAnnesse = new List<AnGlobalArea>();
        private List<AnData> m_cParticellePropNames = new List<AnData>();

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }

        /// <summary>The parcel the area belongs to and its mother parcel.</summary>
        public string Particella { get; set; }
        public string PartMadre { get; set; }

        /// <summary>Kind of an annexed area ("Foro" for a hole).</summary>
        public string Type { get; set; }

        public bool IsProposta { get; set; }
        public bool Visible { get; set; }

        /// <summary>Surface measured on the drawing, and the one the cadastre registers.</summary>
        public double SuperficieReale { get; set; }
        public double SuperficieNominale { get; set; }

        /// <summary>Census quality (name and code), class and nature of the parcel.</summary>
        public AnData Qualita { get; set; }
        public string Classe { get; set; }
        public string Natura { get; set; }

        public AnPoint3d Baricentro { get; set; }
        public AnPolygon AnPolygon { get; set; }

        public List<AnGlobalPoint> PolyPoints
        {
            get { return m_cPolyPoints; }
            set { m_cPolyPoints = value; }
        }

        /// <summary>A contour is closed when it ends on the point it starts from.</summary>
        public bool IsClosed
        {
            get { return m_cPolyPoints.Count > 1 && m_cPolyPoints[0].Nome == m_cPolyPoints[m_cPolyPoints.Count - 1].Nome; }
        }

        public List<AnGlobalArea> AreeAnnesse
        {
            get { return m_cAreeAnnesse; }
            set { m_cAreeAnnesse = value; }
        }

        /// <summary>
        /// The proposed pieces cut from this extract parcel: name, real surface (Value) and a point
        /// inside the piece (Value2, an AnPoint2d).
        /// </summary>
        public List<AnData> ParticellePropNames
        {
            get { return m_cParticellePropNames; }
            set { m_cParticellePropNames = value; }
        }

        public AnGlobalArea(string csName, string csPartMadre, double dSuperficie)
        {
            m_csName = csName;
            Particella = "";
            PartMadre = csPartMadre;
            SuperficieReale = dSuperficie;
            SuperficieNominale = dSuperficie;
            Visible = true;
            Baricentro = new AnPoint3d();
        }

        public override string ToString()
        {
            return m_csName;
        }
    }
}
