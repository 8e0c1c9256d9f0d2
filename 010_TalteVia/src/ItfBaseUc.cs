using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Base comune dei pannelli mostrati nella ItfMainFrm
    /// </summary>
    public class ItfBaseUc : UserControl
    {
        public ItfBaseUc()
        {
            // dimensione comune dei pannelli, pari all'area m_cPnlMain della ItfMainFrm
            Size = new System.Drawing.Size(800, 600);
        }
    }
}
