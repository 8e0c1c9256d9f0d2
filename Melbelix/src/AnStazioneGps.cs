/*
 * GPS form of the station: an AnPointGps with its own list of AnPointGps, created empty at
 * construction and exposed only inside the assembly.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace Melbelix
{
    class AnStazioneGps : AnPointGps
    {
        private List<AnPointGps> m_cListPoint;

        internal List<AnPointGps> Points
        {
            get { return m_cListPoint; }
            set { m_cListPoint = value; }
        }

        public AnStazioneGps()
        {
            m_cListPoint = new List<AnPointGps>();
        }
    }
}
