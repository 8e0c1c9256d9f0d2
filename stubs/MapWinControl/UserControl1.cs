// Stand-in for MapWinControl.UserControl1, the outside WinForms map control that the mesh-tools
// shell (004) puts in its centre pane: an empty control whose MapControl (the shell's Document)
// is a plain panel. No map.
using System.Windows.Forms;

namespace MapWinControl
{
    public class UserControl1 : UserControl
    {
        private readonly Panel m_cMap = new Panel { Dock = DockStyle.Fill };

        public UserControl1()
        {
            Controls.Add(m_cMap);
        }

        public Control MapControl
        {
            get { return m_cMap; }
        }
    }
}
