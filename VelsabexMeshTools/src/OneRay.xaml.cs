/*
 * Hosts the native renderer inside a WPF user control. The constructor creates it once at 400 by
 * 400, applies the render mode, warns on a version mismatch and publishes the wrapper on the
 * shared context. Host resizes are passed on to the control afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using OneRayControl;
using ObroZo.VelsabexMeshTools;


namespace ObroZo.VelsabexMeshTools
{
    /// <summary>
    /// Interaction logic for OneRay.xaml
    /// </summary>
    public partial class OneRay : UserControl
    {
        /// <summary>
        /// Guards creation, so a second call returns false and keeps the existing renderer.
        /// </summary>
        bool m_bCreated = false;
        RenderMode m_nRenderMode;
        private OneRayWrap m_cOneRay;

        public OneRay()
        {
            InitializeComponent();

            CreateOneRay(400, 400);
        }

        private bool CreateOneRay(int nWidth, int nEight)
        {
            if (m_bCreated) return false;

            m_cOneRayCtr.Create(nWidth, nEight, 7643236);
            m_cOneRay = m_cOneRayCtr.OneRayWrap;
            m_cOneRay.SetRenderMode(m_nRenderMode);

            int nVersion = m_cOneRayCtr.GetVer();
            // A mismatch only shows a warning, and creation still completes.
            if (nVersion != 161010)
            {
                MessageBox.Show("OneRay.dll not aligned");
            }

            m_bCreated = true;

            m_cOneRay = m_cOneRayCtr.OneRayWrap;
            VelsabexMeshTools.Context.OneRay = m_cOneRay;


            return m_bCreated;
        }

        private void m_Host_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // WPF sizes are doubles and the cast truncates them, so 400.7 by 300.2 becomes 400 by
            // 300.
            m_cOneRayCtr.Size = new System.Drawing.Size((int)e.NewSize.Width, (int)e.NewSize.Height);
        }


    }
        

}
