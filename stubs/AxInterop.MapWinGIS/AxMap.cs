// Stand-in for AxMapWinGIS.AxMap (the MapWinGIS ActiveX map control, not served): a plain control
// that keeps the layers added to it; it draws nothing.
using System.Collections.Generic;
using System.Windows.Forms;

namespace AxMapWinGIS
{
    public class AxMap : Control
    {
        private readonly List<object> m_cLayers = new List<object>();

        public int NumLayers { get { return m_cLayers.Count; } }

        /// <summary>Adds a layer and returns its handle (its position).</summary>
        public int AddLayer(object Object, bool Visible)
        {
            m_cLayers.Add(Object);
            return m_cLayers.Count - 1;
        }

        public void Clear()
        {
            m_cLayers.Clear();
        }
    }
}
