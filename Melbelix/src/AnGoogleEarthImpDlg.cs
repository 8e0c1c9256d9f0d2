using System;
using System.Windows.Forms;

namespace Melbelix
{
    /// <summary>
    /// Google Earth import window: hosts the globe page (geApp.htm beside the assembly) and drives
    /// it through the page's script functions.
    /// </summary>
    class AnGoogleEarthImpDlg : Form
    {
        WebBrowser m_cWeb;

        public AnGoogleEarthImpDlg()
        {
            Text = "Google Earth";
            Width = 800;
            Height = 600;
            m_cWeb = new WebBrowser();
            m_cWeb.Dock = DockStyle.Fill;
            Controls.Add(m_cWeb);
            m_cWeb.Navigate(new Uri(AnCommon.FileGEPath));
        }

        public WebBrowser Browser { get { return m_cWeb; } }

        object Invoke(string csFunction, params object[] oArgs)
        {
            if (m_cWeb.Document == null)
                return null;
            return m_cWeb.Document.InvokeScript(csFunction, oArgs);
        }

        /// <summary>
        /// Vertical exaggeration of the terrain (1 = true relief).
        /// </summary>
        public void TerrainElevation(double dExaggeration)
        {
            Invoke("SetTerrainExaggeration", dExaggeration);
        }

        /// <summary>
        /// Zooms the view out one step; false when the page could not do it.
        /// </summary>
        public bool ZoomOut()
        {
            return Convert.ToBoolean(Invoke("ZoomOut") ?? false);
        }

        /// <summary>
        /// Turns the terrain layer on.
        /// </summary>
        public void SetTerrain()
        {
            Invoke("SetTerrain");
        }

        /// <summary>
        /// Ground height (m) at a WGS84 point.
        /// </summary>
        public double GetElevation(double dLat, double dLon)
        {
            return AnCommon.ConvertToDouble(Convert.ToString(Invoke("GetElevation", dLat, dLon) ?? "0"));
        }
    }
}
