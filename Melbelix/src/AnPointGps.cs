/*
 * Extends AnPoint with Cartesian coordinates computed from its latitude and longitude; the Gps
 * properties read and write those Cartesian fields.
 */
using Melbelix.Class;

namespace Melbelix
{
    class AnPointGps : AnPoint
    {
        private double m_dCartX;
        private double m_dCartY;
        private double m_dCartZ;

        public double GpsX
        {
            get { return m_dCartX; }
            set { m_dCartX = value; }
        }
        public double GpsY
        {
            get { return m_dCartY; }
            set { m_dCartY = value; }
        }
        public double GpsZ
        {
            get { return m_dCartZ; }
            set { m_dCartZ = value; }
        }
        
        public AnPointGps()
        {
        }

        /// <summary>
        /// Copies X, Y, Z, Name and Commento, then passes longitude and latitude in radians with a
        /// height of 0 to AnGpsUtil.ConvertWGS84ToCartesiane, which fills the three fields by
        /// reference.
        /// </summary>
        public AnPointGps(AnPoint cPoint)
        {
            this.X = cPoint.X;
            this.Y = cPoint.Y;
            this.Z = cPoint.Z;
            this.Name = cPoint.Name;
            this.Commento = cPoint.Commento;
            AnGpsUtil.ConvertWGS84ToCartesiane(AnGpsUtil.Deg2Rad(cPoint.Longitude), AnGpsUtil.Deg2Rad(cPoint.Latitude), 0,
                ref m_dCartX, ref m_dCartY, ref m_dCartZ);            
        }
    }
}
