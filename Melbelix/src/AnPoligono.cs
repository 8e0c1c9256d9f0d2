/*
 * Named polygon holding an ordered list of AnVertex and an integer colour; the constructor creates
 * an empty list, so Vertex is not null unless a caller assigns null.
 */
using System.Collections.Generic;

namespace Melbelix
{
    class AnPoligono
    {
        private string m_csName;
        private List<AnVertex> m_cListVertex;
        private int m_nColore;

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }

        public List<AnVertex> Vertex
        {
            get { return m_cListVertex; }
            set { m_cListVertex = value; }
        }

        public AnPoligono()
        {
            m_cListVertex = new List<AnVertex>();
        }

        public int Colore { get { return m_nColore; } set { m_nColore = value; } }
    }
}
