/*
 * Plain data holder for a named point: a name, a comment, Cartesian X, Y and Z, and latitude and
 * longitude, each a get/set property over its own field with no checks or conversions. The class
 * neither keeps the geographic and Cartesian values in step nor fixes their units; AnAllineamento
 * derives from it.
 */
namespace Melbelix
{
    public class AnPoint
    {
        public string Name
        {
            get
            {
                return m_csName;
            }
            set
            {
                m_csName = value;
            }
        }
        public double X
        {
            get
            {
                return m_dX;
            }
            set
            {
                m_dX = value;
            }
        }
        public double Y
        {
            get
            {
                return m_dY;
            }
            set
            {
                m_dY = value;
            }
        }
        public double Z
        {
            get
            {
                return m_dZ;
            }
            set
            {
                m_dZ = value;
            }
        }
        public string Commento
        {
            get
            {
                return m_csCommento;
            }
            set
            {
                m_csCommento = value;
            }
        }
        public double Latitude
        {
            get
            {
                return m_dLatitude;
            }
            set
            {
                m_dLatitude = value;
            }
        }
        public double Longitude
        {
            get
            {
                return m_dLongitude;
            }
            set
            {
                m_dLongitude = value;
            }
        }

        /// <summary>
        /// Until they are set, the strings are null and the numbers are 0.
        /// </summary>
        string m_csName;
        double m_dX, m_dY, m_dZ;
        string m_csCommento;
        double m_dLatitude, m_dLongitude;
    }
}
