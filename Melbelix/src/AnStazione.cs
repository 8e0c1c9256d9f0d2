/*
 * A station point that carries a list of AnPoint items. The constructor starts the list empty, so
 * Points is not null unless a caller sets it to null.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace Melbelix
{
    class AnStazione : AnPoint
    {
        private List<AnPoint> m_cListPoint;

        public List<AnPoint> Points
        {
            get { return m_cListPoint; }
            set { m_cListPoint = value; }
        }

        public AnStazione()
        {
            m_cListPoint = new List<AnPoint>();
        }
    }
}
