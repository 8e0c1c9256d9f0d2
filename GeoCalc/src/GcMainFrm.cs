/*
 * The main window keeps twelve conversion pages, one user control each, stacked at the top-left
 * corner of m_cPnlMain and shows only one of them at a time. Each menu link handler first calls
 * HideControls and then makes its own page visible, so every newly added page needs a field, a
 * line in the constructor, a line in HideControls and a handler that follows the same pattern.
 * SetAnalistState2 lets the caller preload points into the file conversion page and switch to it.
 * The Load handler and SetAnalistState2 both drop the designer's maximized window to normal size
 * and disable the maximize box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GlobalMapperDLLWrapper;

namespace GeoCalc
{
    public partial class GcMainFrm : Form
    {
        #region " Variabili" 

        #region " Puntatori a pagine"

        //Geo ==> UTM
        GcGeoToUtmUc m_cGeoUtm = new GcGeoToUtmUc();
        //UTM ==> Geo
        GcUtmToGeoUc m_cUtmGeo = new GcUtmToGeoUc();
        // Gauss==> Geo
        GcGaussToGeoUc m_cGaussGeo = new GcGaussToGeoUc();
        //Geo ==> Gauss
        GcGeoToGaussUc m_cGeoGauss = new GcGeoToGaussUc();
        //Dms ==> Deg
        GcDmsToDegUc m_cDmsDeg = new GcDmsToDegUc();
        //Deg ==> Dms
        GcDegToDmsUc m_cDegDms = new GcDegToDmsUc();
        //cart ==> Geo
        GcCartToGeoUc m_cCartGeo = new GcCartToGeoUc();
        //Geo ==> cart
        GcGeoToCartUc m_cGeoCart = new GcGeoToCartUc();
        //Cassini ==> wgs84
        GcCassiniToWgs84Uc m_cCassWgs84 = new GcCassiniToWgs84Uc();
        //Wgs84 ==> Cassini
        GcWgs84ToCassiniUc m_cWgs84Cass = new GcWgs84ToCassiniUc();
        //Converti File Tfw
        GcConvertFilesTfwUc m_cConvertFilesTfw = new GcConvertFilesTfwUc();
        //Converti File
        GcConvertFilesUc m_cConvertFiles = new GcConvertFilesUc();

        #endregion
  
    
        #endregion
        #region " Costruttori" 
        /// <summary>
        /// Builds the designer controls, then adds every page to the main panel and loads the known
        /// points list.
        /// </summary>
        public GcMainFrm()
        {

            InitializeComponent();
            Program.InitializeLanguage();

            // All pages share location (0,0) and overlap exactly. Only this Geo to UTM page starts
            // visible, so it is the page shown when the window opens.
            m_cPnlMain.Controls.Add(m_cGeoUtm);
            m_cGeoUtm.Location = new Point(0, 0);
            m_cGeoUtm.Visible = true;
            m_cPnlMain.Controls.Add(m_cUtmGeo);
            m_cUtmGeo.Location = new Point(0, 0);
            m_cUtmGeo.Visible = false;
            m_cPnlMain.Controls.Add(m_cGaussGeo);
            m_cGaussGeo.Location = new Point(0, 0);
            m_cGaussGeo.Visible = false;
            m_cPnlMain.Controls.Add(m_cGeoGauss);
            m_cGeoGauss.Location = new Point(0, 0);
            m_cGeoGauss.Visible = false;
            m_cPnlMain.Controls.Add(m_cDmsDeg);
            m_cDmsDeg.Location = new Point(0, 0);
            m_cDmsDeg.Visible = false;
            m_cPnlMain.Controls.Add(m_cDegDms);
            m_cDegDms.Location = new Point(0, 0);
            m_cDegDms.Visible = false;
            m_cPnlMain.Controls.Add(m_cCartGeo);
            m_cCartGeo.Location = new Point(0, 0);
            m_cCartGeo.Visible = false;
            m_cPnlMain.Controls.Add(m_cGeoCart);
            m_cGeoCart.Location = new Point(0, 0);
            m_cGeoCart.Visible = false;
            m_cPnlMain.Controls.Add(m_cCassWgs84);
            m_cCassWgs84.Location = new Point(0, 0);
            m_cCassWgs84.Visible = false;
            m_cPnlMain.Controls.Add(m_cWgs84Cass);
            m_cWgs84Cass.Location = new Point(0, 0);
            m_cWgs84Cass.Visible = false;
            m_cPnlMain.Controls.Add(m_cConvertFilesTfw);
            m_cConvertFilesTfw.Location = new Point(0, 0);
            m_cConvertFilesTfw.Visible = false;
            m_cPnlMain.Controls.Add(m_cConvertFiles);
            m_cConvertFiles.Location = new Point(0, 0);
            m_cConvertFiles.Visible = false;

            // Inizializza la lista dei punti noti
            GcRepositoryMng.LoadPuntiNoti();
        }

        /// <summary>
        /// Undoes the designer's Maximized WindowState and blocks the user from maximizing again.
        /// </summary>
        public void SetAnalistState()
        {
            MaximizeBox = false;
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Fills the file conversion grid with cPoints for cConvType, then shows that page by
        /// calling its link handler directly. Passing null for sender and e works only because that
        /// handler never reads its arguments.
        /// </summary>
        internal void SetAnalistState2(List<GcPunto> cPoints, GcConversionType cConvType)
        {

            MaximizeBox = false;
            WindowState = FormWindowState.Normal;
            m_cConvertFiles.FillGrigliaInput(cPoints, cConvType);
            m_linkFilesConvert_LinkClicked(null, null);
        }
        #endregion

        #region " Metodi" 

        /// <summary>
        /// Hides all twelve pages. A page left out of this list would stay visible under the next
        /// one chosen.
        /// </summary>
        private void HideControls()
        {
            m_cGeoUtm.Visible = false;
            m_cUtmGeo.Visible = false;
            m_cGaussGeo.Visible = false;
            m_cGeoGauss.Visible = false;
            m_cDmsDeg.Visible = false;
            m_cDegDms.Visible = false;
            m_cGeoCart.Visible = false;
            m_cCartGeo.Visible = false;
            m_cWgs84Cass.Visible = false;
            m_cCassWgs84.Visible = false;
            m_cConvertFilesTfw.Visible = false;
            m_cConvertFiles.Visible = false;
        }
        
        #endregion

        #region " Eventi" 


        #region " Links" 
        //Geo ==> UTM

        private void m_cLinkGeoUTM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{

            HideControls();
            m_cGeoUtm.Visible = true;
		}

        private void m_BtnClose_Click(object sender, EventArgs e)
        {

            Close();

        }

        //UTM--->Geo
        private void m_cLinkUTMGeo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{

            HideControls();
            m_cUtmGeo.Visible = true;
		}

        //Gauss ==>Geo

        private void m_cLinkGaussGeo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{

            HideControls();

            m_cGaussGeo.Visible = true;

		}

        private void m_cLinkGeoGauss_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cGeoGauss.Visible = true;
		}

        private void m_cLinkGesDec_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cDmsDeg.Visible = true;
		}

        /// <summary>
        /// Despite the generic link name, this opens the decimal to DMS page (m_cDegDms).
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cDegDms.Visible = true;
		}

        private void m_cLinkCartToGeo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cCartGeo.Visible = true;
		}

        /// <summary>
        /// This generic link opens the geographic to cartesian page (m_cGeoCart).
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cGeoCart.Visible = true;

		}

        private void m_linkWGS84Cass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cWgs84Cass.Visible = true;
		}

        private void m_linkCassWGS84_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            HideControls();
            m_cCassWgs84.Visible = true;
		}
		
		#endregion


        #region " Bottoni" 

        /// <summary>
        /// The designer wires this link to Click rather than LinkClicked, so the handler takes
        /// plain EventArgs.
        /// </summary>
        private void m_linkConvertFilesTfw_Click(object sender, EventArgs e)
        {
            HideControls();
            m_cConvertFilesTfw.Visible = true;
        }
		
        /// <summary>
        /// Also called by SetAnalistState2 with null arguments.
        /// </summary>
        private void m_linkFilesConvert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            HideControls();
            m_cConvertFiles.Visible = true;
        }

        #endregion



        #endregion

        /// <summary>
        /// Opens the file format dialog modally over this window. Unlike the links above, it leaves
        /// the current page as it is.
        /// </summary>
        private void m_linkFileFormat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GcFormatoFileDlg cDlg = new GcFormatoFileDlg();
            cDlg.ShowDialog(this);
        }

        /// <summary>
        /// Program.IsAnalist is read when the window loads. When it is set, the window is shown at
        /// normal size instead of maximized.
        /// </summary>
        private void GcMainFrm_Load(object sender, EventArgs e)
        {
            if (Program.IsAnalist)
            {
                SetAnalistState();
            }
        }
    }
}
