using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
namespace TalteVia
{
    public partial class ItfMainFrm : Form
    {
        /// <summary>
        /// user control di ricerca delle PF
        /// </summary>
        private ItfTAFFindUc m_PnlTafFind;
        /// <summary>
        /// user control di dettaglio delle PF
        /// </summary>
        private ItfPFDetailsUc m_PnlPFDetail;
        /// <summary>
        /// user control di ricerca delle misurate
        /// </summary>
        private ItfMisFindUc m_PnlMisFind;
        /// <summary>
        /// user control di visualizzazione della griglia dei punti
        /// </summary>
        private ItfPuntiNotiUc m_PnlPuntiNoti;
        /// <summary>
        /// user control di ricerca delle monografie
        /// </summary>
        private ItfMonografFindUc m_PnlMonoFind;
        /// <summary>
        /// user control per la creazione delle monografie
        /// </summary>
        private ItfMonografiaCreateUc m_PnlMonoCreate;
        /// <summary>
        /// user control per l'immissione dati di una nuova PF
        /// </summary>
        private ItfPFNew m_pnlNewPF;
        /// <summary>
        /// Costruttore
        /// </summary>
        public ItfMainFrm()
        {
            InitializeComponent();
            //inizializzo la cultura corrente con il punto come separatore decimale
            CultureInfo oCulture = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
            // The culture is copied without user overrides, so it ignores the user's regional
            // settings. It is changed only on the UI thread, before any panel is built, so the
            // panels format and parse numbers with it from their constructors on. Other threads
            // keep the system culture.
            oCulture.NumberFormat.NumberDecimalSeparator = ".";
            // With no group separator, a value such as 1234567.5 prints as "1234567.5", not
            // "1,234,567.5".
            oCulture.NumberFormat.NumberGroupSeparator = "";
            // This sets the default precision for "N" and "F" formats without an explicit count.
            // For example, 12.5 with "F" gives "12.500000".
            oCulture.NumberFormat.NumberDecimalDigits = 6;
            Thread.CurrentThread.CurrentCulture = oCulture;

           
            //istanzio gli oggetti
            //inizializzo i controlli e gli aggiungo
            m_PnlTafFind = new ItfTAFFindUc(this);
            // Each panel gets this form so it can call back into it, for example ViewDetailsPF or
            // GoToTafView.
            m_PnlPFDetail = new ItfPFDetailsUc(this);
            m_PnlMisFind = new ItfMisFindUc(this);
            m_PnlPuntiNoti = new ItfPuntiNotiUc(this);
            m_PnlMonoFind = new ItfMonografFindUc(this);
            m_PnlMonoCreate = new ItfMonografiaCreateUc(this);

            
           
            m_pnlNewPF = new ItfPFNew(this);
            
            
            // All panels share m_cPnlMain at the origin and overlap. Only one may be visible at a
            // time, and the TAF search panel is the one shown at start, with its link highlighted.
            m_cPnlMain.Controls.Add(m_PnlTafFind);
            m_PnlTafFind.Location = new System.Drawing.Point(0, 0);
            m_PnlTafFind.Visible = true;
            m_linkFindPF.BackColor = m_cColorEnable;
            //pannello dettagli
            m_cPnlMain.Controls.Add(m_PnlPFDetail);
            m_PnlPFDetail.Location = new System.Drawing.Point(0, 0);
            m_PnlPFDetail.Visible = false;
            
            //pannello misurate
            m_cPnlMain.Controls.Add(m_PnlMisFind);
            m_PnlMisFind.Location = new System.Drawing.Point(0, 0);
            m_PnlMisFind.Visible = false;
            //pannello punti noti
            m_cPnlMain.Controls.Add(m_PnlPuntiNoti);
            m_PnlPuntiNoti.Location = new System.Drawing.Point(0, 0);
            m_PnlPuntiNoti.Visible = false;
            //pannello monografie
            m_cPnlMain.Controls.Add(m_PnlMonoFind);
            m_PnlMonoFind.Location = new System.Drawing.Point(0, 0);
            m_PnlMonoFind.Visible = false;
            //pannello della creazione monografie
            m_cPnlMain.Controls.Add(m_PnlMonoCreate);
            m_PnlMonoCreate.Location = new System.Drawing.Point(0, 0);
            m_PnlMonoCreate.Visible = false;

            //pannello della creazione nuova PF
            m_cPnlMain.Controls.Add(m_pnlNewPF);
            m_pnlNewPF.Location = new System.Drawing.Point(0, 0);
            m_pnlNewPF.Visible = false;

            

        }

        /// <summary>
        /// Nasconde le user control
        /// </summary>
        private void HideControls()
        {
            // Every panel added in the constructor must also be hidden here, or it will stay drawn
            // under or over the next panel shown. m_linkFindPFByCoord is never highlighted, so it
            // has no reset.
            m_linkFindPF.BackColor = m_cColorDisable;
            m_linkFindMis.BackColor = m_cColorDisable;
            m_linkClose.BackColor = m_cColorDisable;
            m_linkPuntiNoti.BackColor = m_cColorDisable;
            m_linkFindMonografie.BackColor = m_cColorDisable;
            m_linkCreaMono.BackColor = m_cColorDisable;
            m_linkNewPF.BackColor = m_cColorDisable;

            m_PnlTafFind.Visible = false;
            m_PnlPFDetail.Visible = false;
            m_PnlMisFind.Visible = false;
            m_PnlPuntiNoti.Visible = false;
            m_PnlMonoFind.Visible = false;
            m_PnlMonoCreate.Visible = false;
            m_pnlNewPF.Visible = false;
        }

        
        /// <summary>
        /// visualizza gli elementi dell'user control di ricerca TAF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_linkFindPF_Click(object sender, EventArgs e)
        {
            //nasconde le user control
            HideControls();
            //mostra la ricerca TAF
            m_PnlTafFind.Visible = true;
            //rinfresca lo sfondo
            m_linkFindPF.BackColor = m_cColorEnable;
        }

        /// <summary>
        /// visualizzazione dei dettagli delle pf
        /// </summary>
        /// <param name="cTAF"></param>
        public void ViewDetailsPF(ItfTAF cTAF)
        {
            //nasconde le user control
            HideControls();
            //mostra i dettagli della PF
            m_PnlPFDetail.InitializeControls(cTAF);
            // The details panel is filled before it is shown. The Find PF link stays highlighted
            // because details belong to the search section.
            m_PnlPFDetail.Visible = true;
            //rinfresca lo sfondo
            m_linkFindPF.BackColor = m_cColorEnable;
        }

      

        /// <summary>
        /// visualizza gli elementi dell'user control di ricerca delle misurate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_linkFindMis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //nasconde le user control
            HideControls();
            //mostra la ricerca delle misurate
            m_PnlMisFind.Visible = true;
            //rinfresca lo sfondo
            m_linkFindMis.BackColor = m_cColorEnable;
        }

        /// <summary>
        ///  chiude la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_linkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        
        /// <summary>
        /// Metodo che visualizza la griglia della pf
        /// </summary>
        public void ViewTAF(List<ItfTAF> cTAFList ,List<ItfTAF> cFiducialiList, List<string> cCodeComuni, List<string> cProvince)
        {
            // The flag is set before LoadTAF, so it is in place while the lists are loaded. The
            // click handlers ignore sender and e, so passing null to them is accepted.
            this.m_PnlTafFind.IsLoadMelbelix = true;
            //carica la pf
            this.m_PnlTafFind.LoadTAF(cTAFList, cFiducialiList, cCodeComuni,cProvince);
            //passa alla ricerca PF
            m_linkFindPF_Click(null, null);
        }

        /// <summary>
        /// This only sets the flag and switches panel. The grid keeps whatever it last loaded.
        /// </summary>
        public void ViewTAF(bool bIsAnalist)
        {
            this.m_PnlTafFind.IsLoadMelbelix = bIsAnalist;
            //passa alla ricerca PF
            m_linkFindPF_Click(null, null);
        }

        public void ViewTAF()
        {
            //carica la pf
            this.m_PnlTafFind.LoadTAF(false); //analist=false
            //passa alla ricerca PF
            m_linkFindPF_Click(null, null);
        }

        /// <summary>
        /// Metodo che visualizza la griglia filtrata
        /// </summary>
        public void ViewMisurate(string csSiglaProv, string csProvincia, List<ItfTAF> cTAFList)
        {
            // As with ViewTAF, the flag is set before the grid is filled.
            this.m_PnlMisFind.IsLoadAnalist = true;
            m_PnlMisFind.FillGriglia(csSiglaProv, csProvincia, cTAFList);
            m_linkFindMis_LinkClicked(null, null);
        }

        public void ViewMisurate(List<string> cTAFList, List<ItfDist> cDisList)
        {
            this.m_PnlMisFind.IsLoadAnalist = true;
            m_PnlMisFind.FillGriglia(cTAFList, cDisList);
            m_linkFindMis_LinkClicked(null, null);
        }

        /// <summary>
        /// Metodo che visualizza la griglia dei punti noti
        /// </summary>
        public void ViewPuntiNoti(List<CPointsNote> cPoints)
        {
            m_PnlPuntiNoti.FillGriglia(cPoints);
            m_linkPuntiNoti_LinkClicked(null, null);
        }

        public void ViewMonograf()
        {
            // This behaves exactly like clicking the create link, so the monograph panel starts
            // empty.
            m_linkCreaMono_LinkClicked(null, null);
        }

        /// <summary>
        /// PF della griglia di ricerca (restituite all'host da ITF_LPF)
        /// </summary>
        public List<ItfTAF> TAFSelectedList
        {
            get { return m_PnlTafFind.TAFSelectedList; }
        }

        /// <summary>
        /// passa alla ricerca PF
        /// </summary>
        public void GoToTafView()
        {
            m_linkFindPF_Click(null, null);
        }
        

        /// <summary>
        /// visualizza gli elementi dell'user control dei punti noti
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_linkPuntiNoti_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //nasconde le user control
            HideControls();
            //mostra i punti noti
            m_PnlPuntiNoti.Visible = true;
            //rinfresca lo sfondo
            m_linkPuntiNoti.BackColor = m_cColorEnable;
        }

       

        private void m_linkFindMonografie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //nasconde le user control
            HideControls();
            //mostra la ricerca delle monografie
            m_PnlMonoFind.Inizialize();
            // The search panel is reinitialised on every visit, not only the first one.
            m_PnlMonoFind.Visible = true;
            //rinfresca lo sfondo
            m_linkFindMonografie.BackColor = m_cColorEnable;
        }

        

        /// <summary>
        /// SetParams(null) opens the panel for a new monograph, as opposed to ModifyMonografia,
        /// which passes the PF to edit.
        /// </summary>
        private void m_linkCreaMono_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //nasconde le user control
            HideControls();
            //mostra la creazione delle monografie
            m_PnlMonoCreate.Visible = true;
            //rinfresca lo sfondo
            m_linkCreaMono.BackColor = m_cColorEnable;
            //richiama il metodo con il parametro nullo
            m_PnlMonoCreate.SetParams(null);
        }

        /// <summary>
        /// After HideControls no link is highlighted here, since no menu entry stands for editing.
        /// </summary>
        public void ModifyMonografia(ItfTAF cPF)
        {
            //nasconde le user control
            HideControls();
            //mostra la creazione delle monografie
            m_PnlMonoCreate.Visible = true;
            //richiama il metodo con la PF da modificare
            m_PnlMonoCreate.SetParams(cPF);
        }

        private void m_linkNewPF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HideControls();
            //mostra l'immissione di una nuova PF
            m_pnlNewPF.Visible = true;
            // The form is reset through SetParams each time the link is clicked.
            m_pnlNewPF.SetParams();
            //rinfresca lo sfondo
            m_linkNewPF.BackColor = m_cColorEnable;

        }

        /// <summary>
        /// The designer wires this handler to Load. Removing it also requires removing that
        /// subscription.
        /// </summary>
        private void ItfMainFrm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The external program starts without waiting for it to finish. The current panel and
        /// highlight are left unchanged. Process.Start throws if the path cannot be started, and
        /// nothing here catches it.
        /// </summary>
        private void m_linkFindPFByCoord_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Avvio Eseguibile Analist.NET
            Process.Start(ItfCommon.FilePathMelbelixNet, "ViewPF");
        }

        
    }
}
