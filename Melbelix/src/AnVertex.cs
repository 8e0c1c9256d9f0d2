/*
 * An AnPoint that adds one integer, Colore, kept in m_nColore and 0 until a caller sets it.
 */
using Autodesk.AutoCAD.Geometry;

namespace Melbelix
{
    class AnVertex : AnPoint
    {
        private int m_nColore;
        public int Colore
        {
            get
            {
                return m_nColore;
            }
            set
            {
                m_nColore = value;
            }
        }
        public AnVertex()
        {

        }
    }
}
