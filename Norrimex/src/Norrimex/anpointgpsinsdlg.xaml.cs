/*
 * Dialog for entering a GPS point as offsets DX, DY, DZ from a station, together with a name and a
 * comment; the caller reads PointName, Commento and the D properties after DialogResult true. The
 * constructor keeps the station's cartesian coordinates. A position typed in WGS84, or one caught
 * through AnWgs84CoordMng.CatchCoordFromGE, is converted to cartesian, and those station
 * coordinates are subtracted to give the offsets. Values stay as text in the boxes until OK parses
 * them. With bIsNewStation set, only the title and one label change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnPointGpsInsDlg.xaml
    /// </summary>
    public partial class AnPointGpsInsDlg : Window
    {
        /// <summary>
        /// Filled only when OK is pressed.
        /// </summary>
        string m_csPointName;
        string m_csCommento;

        double m_dX;
        double m_dY;
        double m_dZ;

        /// <summary>
        /// Cartesian station position subtracted from every converted coordinate. These default to
        /// 0, in which case the offsets equal the absolute cartesian values.
        /// </summary>
        double m_dStationX;
        double m_dStationY;
        double m_dStationZ;

        bool m_bIsNewStation;

        public string PointName
        {
            get { return m_csPointName; }
            set { m_csPointName = value; }
        }

        public string Commento
        {
            get { return m_csCommento; }
            set { m_csCommento = value; }
        }

        public double DX
        {
            get { return m_dX; }
            set { m_dX = value; }
        }

        public double DY
        {
            get { return m_dY; }
            set { m_dY = value; }
        }

        public double DZ
        {
            get { return m_dZ; }
            set { m_dZ = value; }
        }

        public AnPointGpsInsDlg(string csStationName, string csPointName, double dX, double dY, double dZ, 
                                bool bIsNewStation = false, double dStationX = 0, double dStationY = 0, double dStationZ = 0)
        {
            InitializeComponent();

            // The comment box is not filled here, so it starts as the markup sets it.
            m_txtStation.Text = csStationName;
            m_txtName.Text = csPointName;
            m_txtDx.Text = dX.ToString();
            m_txtDy.Text = dY.ToString();
            m_txtDz.Text = dZ.ToString();

            m_bIsNewStation = bIsNewStation;
            m_dStationX = dStationX;
            m_dStationY = dStationY;
            m_dStationZ = dStationZ;

            if (bIsNewStation)
            {
                m_lblTitle.Content = "Dati Stazione GPS";
                m_lblStCel.Content = "St. Cel.";
            }
        }

        /// <summary>
        /// OK handler: copies name and comment and parses the three boxes with
        /// AnUtility.ConvertToDouble. Values typed by hand and values written by the coordinate
        /// buttons therefore both end up in DX, DY and DZ.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            m_csPointName = m_txtName.Text;
            m_csCommento = m_txtComm.Text;

            m_dX = AnUtility.ConvertToDouble(m_txtDx.Text);
            m_dY = AnUtility.ConvertToDouble(m_txtDy.Text);
            m_dZ = AnUtility.ConvertToDouble(m_txtDz.Text);

            DialogResult = true;
            Close();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnCoordWgs84_Click(object sender, RoutedEventArgs e)
        {            
            // Asks for a WGS84 position with empty initial fields; cancelling leaves the boxes
            // unchanged.
            AnCoorWgs84Dlg cDlg = new AnCoorWgs84Dlg("", "", "");
            if (!Program.ShowDialog(cDlg)) return;
            // dati in ingresso al dialogo
            double dLon, dLat, dAlt;

            // Longitude and latitude go through GetRadianti; altitude is passed on as it comes.
            double dLonRad = AnConvertCoord.GetRadianti(cDlg.Longitude);
            double dLatRad = AnConvertCoord.GetRadianti(cDlg.Latitude);
            double dAltRad = cDlg.Altitude;

            AnConvertCoord.ConvertWGS84ToCartesiane(dLonRad, dLatRad, dAltRad, out dLon, out dLat, out dAlt);

            // Offset from the station, e.g. a cartesian X of 4500123.4567 with station X 4500100
            // gives 23.4567, shown as 23.457 by the f3 format.
            double dDX = dLon - m_dStationX;
            double dDY = dLat - m_dStationY;
            double dDZ = dAlt - m_dStationZ;

            m_txtDx.Text = dDX.ToString("f3");
            m_txtDy.Text = dDY.ToString("f3");
            m_txtDz.Text = dDZ.ToString("f3");
        }

        private void m_btnCatchGE_Click(object sender, RoutedEventArgs e)
        {   
            double dLon1 = 0, dLat = 0, dAlt = 0;
            // Same conversion as the WGS84 button, but the position comes from CatchCoordFromGE,
            // with latitude passed first and longitude second; when the call returns false nothing
            // changes.
            if (!AnWgs84CoordMng.CatchCoordFromGE(ref dLat, ref dLon1, ref dAlt)) return;

            double dLonRad = 0;
            double dLatRad = 0;
            double dAltRad = 0;

            dLatRad = AnConvertCoord.GetRadianti(dLat);
            dLonRad = AnConvertCoord.GetRadianti(dLon1);
            dAltRad = dAlt;
            double dLonCart, dLatCart, dAltCart;
            AnConvertCoord.ConvertWGS84ToCartesiane(dLonRad, dLatRad, dAltRad, out dLonCart, out dLatCart, out dAltCart);

            // Offsets from the station are written with three decimals and parsed again on OK.
            double dDX = dLonCart - m_dStationX;
            double dDY = dLatCart - m_dStationY;
            double dDZ = dAltCart - m_dStationZ;

            m_txtDx.Text = dDX.ToString("f3");
            m_txtDy.Text = dDY.ToString("f3");
            m_txtDz.Text = dDZ.ToString("f3");
        }
    }
}
