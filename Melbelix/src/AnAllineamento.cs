/*
 * A point that also holds an ordered list of AnPoint members; the constructor starts the list
 * empty and the setter swaps in whatever reference it is given.
 */
using System.Collections.Generic;

namespace Melbelix
{
    class AnAllineamento:AnPoint
    {
        public AnAllineamento()
        {
            m_cListPoint = new List<AnPoint>();
        }
        public List<AnPoint> Points
        {
            get
            {
                return m_cListPoint;
            }
            set
            {
                m_cListPoint = value;
            }
        }

        List<AnPoint> m_cListPoint;
    }
}
