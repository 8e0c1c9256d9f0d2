/*
 * Hosts a WinForms user control that converts a list of survey points between WGS84 geographic
 * coordinates and UTM, Gauss-Boaga, geocentric Cartesian or Cassini coordinates. The chosen
 * conversion type drives the control. Its index sets the grid columns and the option panel shown,
 * and it records in m_bIsLatLong whether the input is geographic. Points come from an imported
 * file, from a caller through the public FillGrigliaInput, or from the insert dialog, and all of
 * them go into m_cPointsList. Convert builds m_cPointsOutList from that list, and the export links
 * write the output list to text, to DXF or to the host's coordinate.dat.
 */
#region U S I N G
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GeoCalc.Properties;
#endregion

namespace GeoCalc
{
    /// <summary>
    /// Keeps input and output in two separate lists, so a conversion can be rerun with another zone
    /// or origin without importing again. The output list is emptied whenever the conversion type
    /// changes or Convert starts.
    /// </summary>
    public class GcConvertFilesUc : GcBaseUc
    {
        #region F I E L D S
        /// <summary>
        /// Input points shown on the Input tab. The Tag of each grid row holds the same GcPunto
        /// object, so deleting a row can also remove its point from this list. Import and the
        /// public FillGrigliaInput replace the list outright instead of copying into it.
        /// </summary>
        private List<GcPunto> m_cPointsList = new List<GcPunto>();
        /// <summary>
        /// Result of the last Convert. The export links read only this list, so it must be rebuilt
        /// after any change to the input points, the zone or the origin.
        /// </summary>
        private List<GcPunto> m_cPointsOutList = new List<GcPunto>();
        /// <summary>
        /// True when the input is latitude/longitude, which is the case for the even conversion
        /// types 0, 2, 4 and 6. It is false for projected or Cartesian input. The output grid and
        /// the export calls read it in the opposite sense, because the output is always the other
        /// kind.
        /// </summary>
        private bool m_bIsLatLong;
        private int m_nCurrentIndex = -1;
        #endregion

        #region C O N T R O L S
        private IContainer components;
        private Label label1;
        private ComboBox m_cmbTipologia;
        private Panel m_pnlUtm;
        private Label label9;
        private ComboBox m_cmbFuso;
        private Panel m_pnlEstOvest;
        private Label label2;
        private ComboBox m_cmbFusoEst;
        private Panel m_pnlOrigini;
        private Label label4;
        private LinkLabel m_linkGestPuntiNoti;
        private ComboBox m_cmbOrigini;
        private TabControl m_tbPoints;
        private TabPage m_tbPageInput;
        private TabPage m_tbPageOutput;
        private LinkLabel m_linkSelFile;
        private ListView m_lvColumnsInput;
        private ListView m_lvColumnsOutput;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private LinkLabel m_linkExport;
        private Button m_btnConvert;
        private LinkLabel m_linkExpAnalist;
        private LinkLabel m_linkInsertPoint;
        private LinkLabel m_linkExportDxf;
        private LinkLabel m_linkDelete;
        #endregion

        #region I N I T I A L I Z A T I O N
        public GcConvertFilesUc()
        {
            InitializeComponent();

            //
            // Descrizione della funzionalita'
            //
            Title = "Conversione Files";
            Description = "Esegue trasformazioni di coordinate fra i vari sistemi di riferimento, elaborando il file importanto con un determinato formato. " +
                "Crea il file di esportazione con il risultato della trasformazione.";

            // Preselects the first entry of each zone combo, so Convert uses zone 32 and the EST
            // code 2 until the user picks otherwise. With no selection (-1) the mappings in
            // Convert would fall back to 32 and to OVEST code 1.
            m_cmbFuso.SelectedIndex = 0;
            m_cmbFusoEst.SelectedIndex = 0;
            // The export into the host's coordinate.dat is offered only when a host folder was given.
            m_linkExpAnalist.Visible = Program.IsAnalist;
        }
        #endregion

        #region E V E N T S 

        #region FUNZIONALITA'

        //------------------------------------------------------------------------
        private void m_cmbTipologia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the -1 that a ComboBox reports when its selection is cleared.
            if (m_cmbTipologia.SelectedIndex != -1)
            {
                // The AddColumns methods called below clear both grids and flip m_bIsLatLong.
                // Existing input points are then refilled under the new columns, so the same
                // GcPunto objects are read through the other set of fields, for example Est/Nord
                // instead of Latitudine/Longitudine.
                m_nCurrentIndex = m_cmbTipologia.SelectedIndex;
                this.m_linkInsertPoint.Enabled = true;
                // The earlier results belong to another conversion type, so they are dropped here.
                // The export links will then offer to run the conversion again.
                m_cPointsOutList.Clear();

                // Nascondo tutti i pannelli di supporto
                m_pnlEstOvest.Visible = false;
                m_pnlOrigini.Visible = false;
                m_pnlUtm.Visible = false;

                // The case numbers follow the item order of m_cmbTipologia in InitializeComponent.
                // Even types read WGS84 input and use AddColumns1, and odd types read projected
                // input and use AddColumns2. UTM types show the zone panel, Gauss-Boaga types show
                // the EST/OVEST panel, Cassini types show the origin panel, and the Cartesian
                // types show no panel.
                switch (m_cmbTipologia.SelectedIndex)
                {
                    case 0:
                        {
                            this.m_pnlUtm.Visible = true;
                            AddColumns1();
                        }
                        break;
                    case 1:
                        {
                            this.m_pnlUtm.Visible = true;
                            AddColumns2();
                        }
                        break;
                    case 2:
                        {
                            this.m_pnlEstOvest.Visible = true;
                            AddColumns1();
                        }
                        break;
                    case 3:
                        {
                            this.m_pnlEstOvest.Visible = true;
                            AddColumns2();
                        }
                        break;
                    case 4:
                        {
                            AddColumns1();
                        }
                        break;
                    case 5:
                        {
                            AddColumns2();
                        }
                        break;
                    case 6:
                        {
                            this.m_pnlOrigini.Visible = true;
                            AddColumns1();
                        }
                        break;
                    case 7:
                        {
                            this.m_pnlOrigini.Visible = true;
                            AddColumns2();
                        }
                        break;
                }

                // Se ci sono dati da precedenti conversioni, li ripropongo
                if (m_cPointsList.Count > 0)
                    FillGrigliaInput();
            }
        }

        //------------------------------------------------------------------------
        private void GcConvertFilesUc_VisibleChanged(object sender, EventArgs e)
        {
            // Rebinds on every visibility change, both when shown and when hidden, so that origins
            // edited elsewhere in Program.PuntiNotiList appear here. The saved index is applied
            // only when it is below the list count: with three origins and a saved 5, the
            // selection made by the binding stays. A saved -1 clears the selection, which leaves
            // Cassini conversions without an origin.
            this.m_cmbOrigini.DataSource = Program.PuntiNotiList;
            int nIndex = Settings.Default.g_nOrigineSelIndex;
            if (Program.PuntiNotiList.Count > nIndex)
                m_cmbOrigini.SelectedIndex = nIndex;
        }

        //------------------------------------------------------------------------
        private void AddColumns1()
        {
            // Sets up the geographic-input layout: the input grid shows
            // Latitudine/Longitudine/Altitudine and the output grid shows Est/Nord/Quota. Both
            // grids lose their rows here. Callers refill the input grid from m_cPointsList, and
            // the output grid is filled only by the next Convert.
            m_bIsLatLong = true;
            m_lvColumnsInput.Items.Clear();
            m_lvColumnsOutput.Items.Clear();
            m_lvColumnsInput.Columns.Clear();

            ColumnHeader colId = m_lvColumnsInput.Columns.Add("Nome");
            colId.Width = 100;
            colId = m_lvColumnsInput.Columns.Add("Latitudine");
            colId.Width = 130;
            colId = m_lvColumnsInput.Columns.Add("Longitudine");
            colId.Width = 130;
            colId = m_lvColumnsInput.Columns.Add("Altitudine");
            colId.Width = 100;
            colId = m_lvColumnsInput.Columns.Add("Commento");
            colId.Width = 130;

            m_lvColumnsOutput.Columns.Clear();
            colId = m_lvColumnsOutput.Columns.Add("Nome");
            colId.Width = 120;
            colId = m_lvColumnsOutput.Columns.Add("Est");
            colId.Width = 130;
            colId = m_lvColumnsOutput.Columns.Add("Nord");
            colId.Width = 130;
            colId = m_lvColumnsOutput.Columns.Add("Quota");
            colId.Width = 120;
        }
        private void AddColumns2()
        {
            // Mirror image of AddColumns1 for projected or Cartesian input: Est/Nord/Quota on
            // input and Latitudine/Longitudine/Altitudine on output. Widths are in pixels.
            m_bIsLatLong = false;
            m_lvColumnsInput.Items.Clear();
            m_lvColumnsOutput.Items.Clear();
            m_lvColumnsInput.Columns.Clear();

            ColumnHeader colId = m_lvColumnsInput.Columns.Add("Nome");
            colId.Width = 100;
            colId = m_lvColumnsInput.Columns.Add("Est");
            colId.Width = 130;
            colId = m_lvColumnsInput.Columns.Add("Nord");
            colId.Width = 130;
            colId = m_lvColumnsInput.Columns.Add("Quota");
            colId.Width = 100;
            colId = m_lvColumnsInput.Columns.Add("Commento");
            colId.Width = 130;

            m_lvColumnsOutput.Columns.Clear();
            colId = m_lvColumnsOutput.Columns.Add("Nome");
            colId.Width = 100;
            colId = m_lvColumnsOutput.Columns.Add("Latitudine");
            colId.Width = 130;
            colId = m_lvColumnsOutput.Columns.Add("Longitudine");
            colId.Width = 130;
            colId = m_lvColumnsOutput.Columns.Add("Altitudine");
            colId.Width = 120;
        }


        //------------------------------------------------------------------------
        private void AddColumnsInput()
        {
            // Builds the input columns from a comma-separated setting, using each entry as both
            // the header text and the Tag. For example, "Nome,Est,Nord" gives three columns.
            // Entries are not trimmed, so "Nome, Est" yields a header " Est" with a leading space.
            string csColonne = Settings.Default.g_csFormatoInputColonne;
            string[] arrayRes = csColonne.Split(new char[] { ',' });

            this.m_lvColumnsInput.Columns.Clear();
            foreach (string res in arrayRes)
            {
                ColumnHeader colInput = this.m_lvColumnsInput.Columns.Add(res);
                colInput.Tag = res;
            }
        }

        //------------------------------------------------------------------------
        private void m_linkSelFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The conversion type must be chosen before import, because m_bIsLatLong, which the
            // type sets, decides the format dialog, the default extension and how ImportFile reads
            // the file.
            if (m_cmbTipologia.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna tipologia di conversione selezionata!");
                return;
            }

            // Type passed to the format dialog: 1 for geographic input, 0 for projected or
            // Cartesian input.
            int nType = 0;
            if (m_bIsLatLong)
                nType = 1;

            GcFormatoFileDlg dlg = new GcFormatoFileDlg(nType);
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                return;

            // The extension is appended directly after "*", so a setting of ".pnt" gives the first
            // filter pattern *.pnt.
            string sExt = Settings.Default.g_csFormatoInputExt;
            if ((m_bIsLatLong))
                sExt = Settings.Default.g_csFormatoInputGeoExt;
            openFileDialog1.Filter = "Points files|*" + sExt + "|dat files|*.dat|csv files|*.csv|All files|*.*";

            if (openFileDialog1.ShowDialog(this) == DialogResult.Cancel)
                return;

            // Both grids are cleared before parsing, so after a failed import they stay empty.
            m_lvColumnsInput.Items.Clear();
            m_lvColumnsOutput.Items.Clear();
            string csFileName = openFileDialog1.FileName;
            // Because m_cPointsList is passed as an out argument, ImportFile replaces it even when
            // it returns false. Convert checks for null or empty before using the list.
            bool bRes = GcDataParserMng.ImportFile(out m_cPointsList, csFileName, m_bIsLatLong);
            if (!bRes)
                return;

            FillGrigliaInput();

            // Imposto la tabpage di input
            m_tbPoints.SelectTab(0);
        }

        //------------------------------------------------------------------------
        public void FillGrigliaInput(List<GcPunto> cPointsList, GcConversionType nConversionType)
        {
            // The type is set first, which raises SelectedIndexChanged when the index actually
            // changes and rebuilds the columns and m_bIsLatLong before the new list is shown. That
            // event may also briefly refill the grid from the previous list. The caller's list is
            // kept by reference, so later inserts and deletions change it too.
            m_cmbTipologia.SelectedIndex = (int)nConversionType;
            m_cPointsList = cPointsList;
            FillGrigliaInput();

            // Imposto la tabpage di input
            m_tbPoints.SelectTab(0);
        }

        //------------------------------------------------------------------------
        private void FillGrigliaInput()
        {
            // Fills the rows according to the current input kind, and each row's Tag points to its
            // GcPunto, which m_linkDelete_LinkClicked relies on. Codice is shown under the
            // Commento column. The grid sorts ascending by name, so the row order can differ from
            // the list order.
            m_lvColumnsInput.Items.Clear();

            if (m_bIsLatLong)
            {
                foreach (GcPunto cPoint in m_cPointsList)
                {
                    ListViewItem item = m_lvColumnsInput.Items.Add(cPoint.Nome);
                    item.Tag = cPoint;
                    item.SubItems.Add(cPoint.Latitudine.ToString());
                    item.SubItems.Add(cPoint.Longitudine.ToString());
                    item.SubItems.Add(cPoint.Altitudine.ToString());
                    item.SubItems.Add(cPoint.Codice.ToString());
                }
            }
            else
            {
                foreach (GcPunto cPoint in m_cPointsList)
                {
                    ListViewItem item = m_lvColumnsInput.Items.Add(cPoint.Nome);
                    item.Tag = cPoint;
                    item.SubItems.Add(cPoint.Est.ToString());
                    item.SubItems.Add(cPoint.Nord.ToString());
                    item.SubItems.Add(cPoint.Quota.ToString());
                    item.SubItems.Add(cPoint.Codice.ToString());
                }
            }
        }

        //------------------------------------------------------------------------
        private void FillGrigliaOutput()
        {
            // The flag is inverted here: projected or Cartesian input (false) produces geographic
            // output. Geographic values use the default ToString. Projected values use "n3", which
            // groups digits and keeps three decimals in the current culture, so 4512345.6789 shows
            // as 4,512,345.679 under en-US.
            m_lvColumnsOutput.Items.Clear();

            if (!m_bIsLatLong)
            {
                foreach (GcPunto cPoint in m_cPointsOutList)
                {
                    ListViewItem item = m_lvColumnsOutput.Items.Add(cPoint.Nome);
                    item.Tag = cPoint;
                    item.SubItems.Add(cPoint.Latitudine.ToString());
                    item.SubItems.Add(cPoint.Longitudine.ToString());
                    item.SubItems.Add(cPoint.Altitudine.ToString());
                }
            }
            else
            {
                foreach (GcPunto cPoint in m_cPointsOutList)
                {
                    ListViewItem item = m_lvColumnsOutput.Items.Add(cPoint.Nome);
                    item.Tag = cPoint;
                    item.SubItems.Add(cPoint.Est.ToString("n3"));
                    item.SubItems.Add(cPoint.Nord.ToString("n3"));
                    item.SubItems.Add(cPoint.Quota.ToString("n3"));
                }
            }
        }

        //------------------------------------------------------------------------
        private void m_btnConvert_Click(object sender, EventArgs e)
        {
            // The output is cleared before any check, so a conversion that stops early leaves an
            // empty list. The export handlers treat an empty list as "not converted".
            m_cPointsOutList.Clear();

            if (m_cmbTipologia.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna tipologia di conversione selezionata!");
                return;
            }
            if ((m_cPointsList == null) || (m_cPointsList.Count == 0))
            {
                MessageBox.Show("Attenzione nessun punto trovato!");
                return;
            }

            //--------------------------------------------------------------------
            double dLat, dLon, dAlt;
            double dEast, dNorth, dQuota;

            double dUTMEst, dUTMNord;
            double dGBEst, dGBNord;
            double dX, dY, dZ;
            double dCEst, dCNord, dCQuota;
            int nFuso;
            GcPunto cCurrentPoint;


            // Origine notevole selezionata in caso di conversioni in Cassini-Soldner
            GcPunto cOrigineNotevole = m_cmbOrigini.SelectedItem as GcPunto;

            // Salvo nelle impostazioni l'id del pto noto selezionato
            Settings.Default.g_nOrigineSelIndex = m_cmbOrigini.SelectedIndex;
            // Saves the origin index on every conversion, whatever the type, so that
            // GcConvertFilesUc_VisibleChanged can restore it later.
            Settings.Default.Save();

            // Ciclo sui punti da convertire
            foreach (GcPunto cPoint in m_cPointsList)
            {
                // Each case builds a new GcPunto that holds both the projected values and the
                // geographic values, and the output grid and exporters read whichever side they
                // need. The argument order differs between calls. The UTM and Gauss-Boaga calls
                // take longitude before latitude, while the Cassini calls take latitude first.
                switch (m_cmbTipologia.SelectedIndex)
                {
                    case 0:                                                          // Da WGS84 a UTM
                        dLat = cPoint.Latitudine;
                        dLon = cPoint.Longitudine;
                        dAlt = cPoint.Altitudine;

                        // Zone mapping from m_cmbFuso: index 1 gives 33, index 2 gives 34, and any
                        // other index (0 or -1) gives 32.
                        nFuso = 32;
                        if (m_cmbFuso.SelectedIndex == 1)
                            nFuso = 33;
                        else if (m_cmbFuso.SelectedIndex == 2)
                            nFuso = 34;

                        // Converto in UTM
                        GcConvertCoord.ConvertWGS84ToUTM(dLon, dLat, nFuso, out dUTMEst, out dUTMNord);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dUTMEst, dUTMNord, dAlt, dLat, dLon, dAlt, cPoint.Codice);
                        // The altitude is copied unchanged into both the Quota and Altitudine
                        // slots, because this case computes no height.
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 1:                                                          // Da UTM a WGS84

                        dEast = cPoint.Est;
                        dNorth = cPoint.Nord;
                        dQuota = cPoint.Quota;

                        // Same zone mapping as in the WGS84-to-UTM case.
                        nFuso = 32;
                        if (m_cmbFuso.SelectedIndex == 1)
                            nFuso = 33;
                        else if (m_cmbFuso.SelectedIndex == 2)
                            nFuso = 34;

                        // Converto in Lat Long
                        GcConvertCoord.ConvertUTMToWGS84(dEast, dNorth, nFuso, out dLon, out dLat);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dEast, dNorth, dQuota, dLat, dLon, dQuota, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 2:                                                          // Da WGS84 a Gauss-Boaga

                        dLat = cPoint.Latitudine;
                        dLon = cPoint.Longitudine;
                        dAlt = cPoint.Altitudine;

                        // Only index 0 of m_cmbFusoEst, the "EST" item, gives code 2. "OVEST" or
                        // no selection gives code 1.
                        nFuso = 1;          // OVEST;
                        if (m_cmbFusoEst.SelectedIndex == 0)
                            nFuso = 2;      // EST

                        // Converto in Gauss-Boaga
                        GcConvertCoord.ConvertWGS84ToGaussBoaga(dLon, dLat, nFuso, out dGBEst, out dGBNord);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dGBEst, dGBNord, dAlt, dLat, dLon, dAlt, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 3:                                                                 // Da Gauss-Boaga a WGS84

                        // Leggo le coordinate del punto
                        dEast = cPoint.Est;
                        dNorth = cPoint.Nord;
                        dQuota = cPoint.Quota;

                        // Same EST/OVEST mapping as in the WGS84-to-Gauss-Boaga case.
                        nFuso = 1;          // OVEST;
                        if (m_cmbFusoEst.SelectedIndex == 0)
                            nFuso = 2;      // EST

                        // Converto in WGS84
                        GcConvertCoord.ConvertGaussBoagaToWGS84(dEast, dNorth, nFuso, out dLon, out dLat);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dEast, dNorth, dQuota, dLat, dLon, dQuota, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 4:                                                                 // Da WGS84 a Cartesiane Geocentriche

                        dLat = cPoint.Latitudine;
                        dLon = cPoint.Longitudine;
                        dAlt = cPoint.Altitudine;

                        // Converto in Radianti
                        dLat = GcConvertCoord.GetRadianti(dLat);
                        // ConvertWGS84ToCartesiane is given radians, while the new point keeps the
                        // original degrees from cPoint. The Cartesian X, Y and Z go into the Est,
                        // Nord and Quota slots.
                        dLon = GcConvertCoord.GetRadianti(dLon);

                        // Converto la lat. long in Cartesiane
                        GcConvertCoord.ConvertWGS84ToCartesiane(dLon, dLat, dAlt, out dX, out dY, out dZ);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dX, dY, dZ, cPoint.Latitudine, cPoint.Longitudine, dAlt, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 5:                                                                 // Da Cartesiane Geocentriche a WGS84

                        // Leggo le coordinate cartesiane del punto (la quota corrisponde a Z)
                        dX = cPoint.Est;
                        dY = cPoint.Nord;
                        dZ = cPoint.Quota;

                        // Converto in WGS84
                        GcConvertCoord.ConvertCartesianeToWGS84(dX, dY, dZ, out dLon, out dLat, out dAlt);

                        // Converto in gradi
                        dLon = GcConvertCoord.GetGradi(dLon);
                        // The angles returned by ConvertCartesianeToWGS84 are turned back into
                        // degrees, the reverse of the radian step in case 4. The computed altitude
                        // goes into Altitudine, while Z stays as Quota.
                        dLat = GcConvertCoord.GetGradi(dLat);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dX, dY, dZ, dLat, dLon, dAlt, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 6:                                                                 // Da WGS84 a Cassini

                        dLat = cPoint.Latitudine;
                        dLon = cPoint.Longitudine;
                        dAlt = cPoint.Altitudine;

                        // With no origin selected, the whole handler returns on the first point.
                        // The output list stays empty, the output grid is not refreshed and no
                        // message is shown.
                        if (cOrigineNotevole == null)
                            return;

                        // Converto in Cassini
                        GcConvertCoord.ConvertWGS84ToCassini(dLat, dLon, cOrigineNotevole, out dCEst, out dCNord);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dCEst, dCNord, dAlt, cPoint.Latitudine, cPoint.Longitudine, dAlt, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                    case 7:                                                                 // Da Cassini a WGS84

                        // Leggo le coordinate del punto
                        dCEst = cPoint.Est;
                        dCNord = cPoint.Nord;
                        dCQuota = cPoint.Quota;

                        // Same early exit as in case 6 when no origin is selected. Here the Quota
                        // is copied unchanged into both height slots.
                        if (cOrigineNotevole == null)
                            return;

                        // Converto in WGS84
                        GcConvertCoord.ConvertCassiniToWGS84(dCEst, dCNord, 0d, cOrigineNotevole, out dLat, out dLon);

                        // Aggiorno il punto
                        cCurrentPoint = new GcPunto(cPoint.Nome, dCEst, dCNord, dCQuota, dLat, dLon, dCQuota, cPoint.Codice);
                        m_cPointsOutList.Add(cCurrentPoint);
                        break;
                }
            }

            // Carico i punti nella griglia di output
            FillGrigliaOutput();

            // Finito
            MessageBox.Show("Conversione eseguita con successo!");

            // Imposto la tabpage di output
            m_tbPoints.SelectTab(1);
        }

        //------------------------------------------------------------------------
        private void m_linkGestPuntiNoti_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The combo is rebound only after the origin-management dialog is confirmed, so added
            // or removed origins appear in it. On Cancel the previous binding stays.
            GcGestPuntiNotiDlg dlg = new GcGestPuntiNotiDlg();
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                return;

            m_cmbOrigini.DataSource = Program.PuntiNotiList;
        }


        //------------------------------------------------------------------------
        private void GcConvertFilesUc_Load(object sender, EventArgs e)
        {

        }

        //------------------------------------------------------------------------
        private void m_linkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When nothing has been converted, the user can run Convert from here. The handler
            // ignores its sender and arguments, so nulls are passed. The count is checked again
            // afterwards because Convert can return early without producing output.
            if (m_cPointsOutList.Count == 0)
            {
                if (MessageBox.Show("Attenzione nessun punto trovato! Eseguire l'operazione di Conversione?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                else
                {
                    m_btnConvert_Click(null, null);
                    if (m_cPointsOutList.Count == 0)
                        return;
                }
            }

            // Type passed to the format dialog: 2 when the input is geographic, 3 otherwise.
            int nTipo = 2;                              // Geografico
            if (!m_bIsLatLong)
                nTipo = 3;                              // Cartesiano
            GcFormatoFileDlg dlg = new GcFormatoFileDlg(nTipo);
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                return;

            saveFileDialog1.Filter = "Txt files|*.txt";
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
                return;
            string csFileName = saveFileDialog1.FileName;
            // The first argument is true when the output is geographic, that is, when the input
            // was projected or Cartesian.
            GcDataParserMng.ExportFile(!m_bIsLatLong, csFileName, m_cPointsOutList);
        }

        //------------------------------------------------------------------------
        private void m_linkExpAnalist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Runs only for geographic input, whose output holds projected coordinates. Any other
            // type, and the state before any type is chosen, is refused with a message.
            if (!m_bIsLatLong)
            {
                MessageBox.Show("Attenzione nessuna coordinata trasformata trovata.");
                return;
            }

            // The file is deleted first, so that after a failed export no earlier coordinate.dat
            // remains in the folder.
            string csFileName = Program.AnalistFolder + "\\coordinate.dat";
            if (File.Exists(csFileName))
                File.Delete(csFileName);

            // Only a true result reaches the main form's Close call below. On false the user stays
            // on this control.
            bool bRes = GcDataParserMng.ExportCoordinateInAnalist(csFileName, m_cPointsOutList);
            if (!bRes)
            {
                MessageBox.Show("Attenzione nessuna Coordinata trovata!");
                return;
            }

            // Chiudo il programma del GeoConversioni per aprire dall'Analist il file
            Program.MainFrm.Close();
        }

        //------------------------------------------------------------------------
        private void m_linkInsertPoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cmbTipologia.SelectedIndex == -1)
            {
                MessageBox.Show("Attenzione nessuna tipologia selezionata.");
                return;
            }

            // A blank GcPunto seeds the editing dialog, which is chosen to match the input kind,
            // and dlg.Point is appended only on OK. The output list is not touched, so a new point
            // appears in the output only after the next Convert.
            GcPunto cPoint = new GcPunto();
            if (m_bIsLatLong)
            {
                GcPntLatLongModifyDlg dlg = new GcPntLatLongModifyDlg(cPoint);
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                m_cPointsList.Add(dlg.Point);
                FillGrigliaInput();
            }
            else
            {
                GcPntModifyDlg dlg = new GcPntModifyDlg(cPoint);
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                m_cPointsList.Add(dlg.Point);
                FillGrigliaInput();
            }

        }

        //------------------------------------------------------------------------
        private void m_linkExportDxf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_cPointsOutList.Count == 0)
            {
                if (MessageBox.Show("Attenzione nessun punto trovato! Eseguire l'operazione di Conversione?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                else
                {
                    m_btnConvert_Click(null, null);
                    if (m_cPointsOutList.Count == 0)
                        return;
                }
            }

            saveFileDialog1.Filter = "Dxf files|*.dxf";
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
                return;
            string csFileName = saveFileDialog1.FileName;
            GcDataParserMng.ExportFileDxf(!m_bIsLatLong, csFileName, m_cPointsOutList);
        }

        //------------------------------------------------------------------------
        private void m_linkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Deletion needs at least one selected row and a Yes confirmation.
            if (m_lvColumnsInput.SelectedItems.Count == 0)
                return;

            if (MessageBox.Show("Sicuro di eliminare i punti selezionati?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            foreach (ListViewItem item in m_lvColumnsInput.SelectedItems)
            {
                // Each row's Tag finds its GcPunto in m_cPointsList, and the point is removed from
                // both the list and the grid. m_cPointsOutList keeps its converted point until the
                // next Convert.
                m_cPointsList.Remove(item.Tag as GcPunto);
                item.Remove();
            }
        }
        #endregion

        #endregion

        #region D E S I G N E R
        /// <summary>
        /// The components container is disposed only when disposing is true and it exists. The base
        /// call follows in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of the m_cmbTipologia items defines the case numbers used by
        /// the switches in the type handler and in Convert, so both switches must change with it.
        /// The three option panels share the location (306, 35), and the type handler keeps only
        /// one of them visible. m_cmbOrigini displays each origin's Nome. Both grids sort ascending
        /// by item text, which is the point name. The Analist link is hidden here until the
        /// constructor sets its visibility.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.m_cmbTipologia = new ComboBox();
            this.m_pnlUtm = new Panel();
            this.label9 = new Label();
            this.m_cmbFuso = new ComboBox();
            this.m_pnlEstOvest = new Panel();
            this.label2 = new Label();
            this.m_cmbFusoEst = new ComboBox();
            this.m_pnlOrigini = new Panel();
            this.m_linkGestPuntiNoti = new LinkLabel();
            this.m_cmbOrigini = new ComboBox();
            this.label4 = new Label();
            this.m_tbPoints = new TabControl();
            this.m_tbPageInput = new TabPage();
            this.m_lvColumnsInput = new ListView();
            this.m_tbPageOutput = new TabPage();
            this.m_lvColumnsOutput = new ListView();
            this.m_linkSelFile = new LinkLabel();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.m_linkExport = new LinkLabel();
            this.m_btnConvert = new Button();
            this.m_linkExpAnalist = new LinkLabel();
            this.m_linkInsertPoint = new LinkLabel();
            this.m_linkExportDxf = new LinkLabel();
            this.m_linkDelete = new LinkLabel();
            this.m_pnlUtm.SuspendLayout();
            this.m_pnlEstOvest.SuspendLayout();
            this.m_pnlOrigini.SuspendLayout();
            this.m_tbPoints.SuspendLayout();
            this.m_tbPageInput.SuspendLayout();
            this.m_tbPageOutput.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.DimGray;
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(16, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 15);
            this.label1.TabIndex = 117;
            this.label1.Text = "Tipologia";
            //
            // m_cmbTipologia
            //
            this.m_cmbTipologia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbTipologia.FormattingEnabled = true;
            this.m_cmbTipologia.Items.AddRange(new object[] {
                "Da WGS84 a UTM",
                "Da UTM a WGS84",
                "Da WGS84 a Gauss-Boaga",
                "Da Gauss-Boaga a WGS84",
                "Da WGS84 a Cartesiane",
                "Da Cartesiane a  WGS84",
                "Da WGS84 a Cassini",
                "Da Cassini a  WGS84"});
            this.m_cmbTipologia.Location = new Point(19, 59);
            this.m_cmbTipologia.Name = "m_cmbTipologia";
            this.m_cmbTipologia.Size = new Size(278, 21);
            this.m_cmbTipologia.TabIndex = 118;
            this.m_cmbTipologia.SelectedIndexChanged += new EventHandler(this.m_cmbTipologia_SelectedIndexChanged);
            //
            // m_pnlUtm
            //
            this.m_pnlUtm.Controls.Add(this.label9);
            this.m_pnlUtm.Controls.Add(this.m_cmbFuso);
            this.m_pnlUtm.Location = new Point(306, 35);
            this.m_pnlUtm.Name = "m_pnlUtm";
            this.m_pnlUtm.Size = new Size(140, 50);
            this.m_pnlUtm.TabIndex = 119;
            this.m_pnlUtm.Visible = false;
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label9.ForeColor = Color.DimGray;
            this.label9.ImeMode = ImeMode.NoControl;
            this.label9.Location = new Point(3, 4);
            this.label9.Name = "label9";
            this.label9.Size = new Size(72, 15);
            this.label9.TabIndex = 124;
            this.label9.Text = "Fuso UTM";
            //
            // m_cmbFuso
            //
            this.m_cmbFuso.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbFuso.FormattingEnabled = true;
            this.m_cmbFuso.Items.AddRange(new object[] {
                "UTM 32",
                "UTM 33",
                "UTM 34"});
            this.m_cmbFuso.Location = new Point(6, 24);
            this.m_cmbFuso.Name = "m_cmbFuso";
            this.m_cmbFuso.Size = new Size(104, 21);
            this.m_cmbFuso.TabIndex = 122;
            //
            // m_pnlEstOvest
            //
            this.m_pnlEstOvest.Controls.Add(this.label2);
            this.m_pnlEstOvest.Controls.Add(this.m_cmbFusoEst);
            this.m_pnlEstOvest.Location = new Point(306, 35);
            this.m_pnlEstOvest.Name = "m_pnlEstOvest";
            this.m_pnlEstOvest.Size = new Size(165, 50);
            this.m_pnlEstOvest.TabIndex = 125;
            this.m_pnlEstOvest.Visible = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.DimGray;
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 15);
            this.label2.TabIndex = 125;
            this.label2.Text = "Fuso UTM";
            //
            // m_cmbFusoEst
            //
            this.m_cmbFusoEst.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbFusoEst.FormattingEnabled = true;
            this.m_cmbFusoEst.Items.AddRange(new object[] {
                "EST",
                "OVEST"});
            this.m_cmbFusoEst.Location = new Point(6, 24);
            this.m_cmbFusoEst.Name = "m_cmbFusoEst";
            this.m_cmbFusoEst.Size = new Size(104, 21);
            this.m_cmbFusoEst.TabIndex = 102;
            //
            // m_pnlOrigini
            //
            this.m_pnlOrigini.Controls.Add(this.m_linkGestPuntiNoti);
            this.m_pnlOrigini.Controls.Add(this.m_cmbOrigini);
            this.m_pnlOrigini.Controls.Add(this.label4);
            this.m_pnlOrigini.Location = new Point(306, 35);
            this.m_pnlOrigini.Name = "m_pnlOrigini";
            this.m_pnlOrigini.Size = new Size(240, 50);
            this.m_pnlOrigini.TabIndex = 126;
            this.m_pnlOrigini.Visible = false;
            //
            // m_linkGestPuntiNoti
            //
            this.m_linkGestPuntiNoti.AutoSize = true;
            this.m_linkGestPuntiNoti.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkGestPuntiNoti.LinkColor = Color.CornflowerBlue;
            this.m_linkGestPuntiNoti.Location = new Point(139, 27);
            this.m_linkGestPuntiNoti.Name = "m_linkGestPuntiNoti";
            this.m_linkGestPuntiNoti.Size = new Size(81, 13);
            this.m_linkGestPuntiNoti.TabIndex = 127;
            this.m_linkGestPuntiNoti.TabStop = true;
            this.m_linkGestPuntiNoti.Text = "Gestione Origini";
            this.m_linkGestPuntiNoti.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkGestPuntiNoti_LinkClicked);
            //
            // m_cmbOrigini
            //
            this.m_cmbOrigini.DisplayMember = "Nome";
            this.m_cmbOrigini.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbOrigini.FormattingEnabled = true;
            this.m_cmbOrigini.Location = new Point(3, 24);
            this.m_cmbOrigini.Name = "m_cmbOrigini";
            this.m_cmbOrigini.Size = new Size(130, 21);
            this.m_cmbOrigini.TabIndex = 126;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.DimGray;
            this.label4.ImeMode = ImeMode.NoControl;
            this.label4.Location = new Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new Size(54, 15);
            this.label4.TabIndex = 125;
            this.label4.Text = "Origine";
            //
            // m_tbPoints
            //
            this.m_tbPoints.Controls.Add(this.m_tbPageInput);
            this.m_tbPoints.Controls.Add(this.m_tbPageOutput);
            this.m_tbPoints.Location = new Point(19, 107);
            this.m_tbPoints.Name = "m_tbPoints";
            this.m_tbPoints.SelectedIndex = 0;
            this.m_tbPoints.Size = new Size(625, 316);
            this.m_tbPoints.TabIndex = 127;
            //
            // m_tbPageInput
            //
            this.m_tbPageInput.Controls.Add(this.m_lvColumnsInput);
            this.m_tbPageInput.Location = new Point(4, 22);
            this.m_tbPageInput.Name = "m_tbPageInput";
            this.m_tbPageInput.Padding = new Padding(3);
            this.m_tbPageInput.Size = new Size(617, 290);
            this.m_tbPageInput.TabIndex = 0;
            this.m_tbPageInput.Text = "Input";
            this.m_tbPageInput.UseVisualStyleBackColor = true;
            //
            // m_lvColumnsInput
            //
            this.m_lvColumnsInput.BackColor = Color.FromArgb(225, 225, 225);
            this.m_lvColumnsInput.Dock = DockStyle.Fill;
            this.m_lvColumnsInput.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_lvColumnsInput.ForeColor = Color.FromArgb(75, 75, 75);
            this.m_lvColumnsInput.FullRowSelect = true;
            this.m_lvColumnsInput.GridLines = true;
            this.m_lvColumnsInput.HideSelection = false;
            this.m_lvColumnsInput.Location = new Point(3, 3);
            this.m_lvColumnsInput.Name = "m_lvColumnsInput";
            this.m_lvColumnsInput.Size = new Size(611, 284);
            this.m_lvColumnsInput.Sorting = SortOrder.Ascending;
            this.m_lvColumnsInput.TabIndex = 250;
            this.m_lvColumnsInput.UseCompatibleStateImageBehavior = false;
            this.m_lvColumnsInput.View = View.Details;
            //
            // m_tbPageOutput
            //
            this.m_tbPageOutput.Controls.Add(this.m_lvColumnsOutput);
            this.m_tbPageOutput.Location = new Point(4, 22);
            this.m_tbPageOutput.Name = "m_tbPageOutput";
            this.m_tbPageOutput.Padding = new Padding(3);
            this.m_tbPageOutput.Size = new Size(617, 290);
            this.m_tbPageOutput.TabIndex = 1;
            this.m_tbPageOutput.Text = "Output";
            this.m_tbPageOutput.UseVisualStyleBackColor = true;
            //
            // m_lvColumnsOutput
            //
            this.m_lvColumnsOutput.BackColor = Color.FromArgb(225, 225, 225);
            this.m_lvColumnsOutput.Dock = DockStyle.Fill;
            this.m_lvColumnsOutput.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.m_lvColumnsOutput.ForeColor = Color.FromArgb(75, 75, 75);
            this.m_lvColumnsOutput.FullRowSelect = true;
            this.m_lvColumnsOutput.GridLines = true;
            this.m_lvColumnsOutput.HideSelection = false;
            this.m_lvColumnsOutput.Location = new Point(3, 3);
            this.m_lvColumnsOutput.MultiSelect = false;
            this.m_lvColumnsOutput.Name = "m_lvColumnsOutput";
            this.m_lvColumnsOutput.Size = new Size(611, 284);
            this.m_lvColumnsOutput.Sorting = SortOrder.Ascending;
            this.m_lvColumnsOutput.TabIndex = 251;
            this.m_lvColumnsOutput.UseCompatibleStateImageBehavior = false;
            this.m_lvColumnsOutput.View = View.Details;
            //
            // m_linkSelFile
            //
            this.m_linkSelFile.AutoSize = true;
            this.m_linkSelFile.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkSelFile.LinkColor = Color.CornflowerBlue;
            this.m_linkSelFile.Location = new Point(442, 97);
            this.m_linkSelFile.Name = "m_linkSelFile";
            this.m_linkSelFile.Size = new Size(61, 13);
            this.m_linkSelFile.TabIndex = 129;
            this.m_linkSelFile.TabStop = true;
            this.m_linkSelFile.Text = "Importa File";
            this.m_linkSelFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkSelFile_LinkClicked);
            //
            // openFileDialog1
            //
            this.openFileDialog1.Filter = "txt files|*.txt|dat files|*.dat|All files|*.*";
            //
            // saveFileDialog1
            //
            this.saveFileDialog1.DereferenceLinks = false;
            this.saveFileDialog1.Filter = "Txt files|*.txt";
            //
            // m_linkExport
            //
            this.m_linkExport.AutoSize = true;
            this.m_linkExport.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkExport.LinkColor = Color.CornflowerBlue;
            this.m_linkExport.Location = new Point(509, 97);
            this.m_linkExport.Name = "m_linkExport";
            this.m_linkExport.Size = new Size(62, 13);
            this.m_linkExport.TabIndex = 131;
            this.m_linkExport.TabStop = true;
            this.m_linkExport.Text = "Esporta File";
            this.m_linkExport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkExport_LinkClicked);
            //
            // m_btnConvert
            //
            this.m_btnConvert.FlatStyle = FlatStyle.Flat;
            this.m_btnConvert.Location = new Point(567, 429);
            this.m_btnConvert.Name = "m_btnConvert";
            this.m_btnConvert.Size = new Size(75, 23);
            this.m_btnConvert.TabIndex = 132;
            this.m_btnConvert.Text = "Converti";
            this.m_btnConvert.UseVisualStyleBackColor = true;
            this.m_btnConvert.Click += new EventHandler(this.m_btnConvert_Click);
            //
            // m_linkExpAnalist
            //
            this.m_linkExpAnalist.AutoSize = true;
            this.m_linkExpAnalist.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkExpAnalist.LinkColor = Color.CornflowerBlue;
            this.m_linkExpAnalist.Location = new Point(135, 97);
            this.m_linkExpAnalist.Name = "m_linkExpAnalist";
            this.m_linkExpAnalist.Size = new Size(142, 13);
            this.m_linkExpAnalist.TabIndex = 133;
            this.m_linkExpAnalist.TabStop = true;
            this.m_linkExpAnalist.Text = "Esporta Coordinate in Analist";
            this.m_linkExpAnalist.Visible = false;
            this.m_linkExpAnalist.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkExpAnalist_LinkClicked);
            //
            // m_linkInsertPoint
            //
            this.m_linkInsertPoint.AutoSize = true;
            this.m_linkInsertPoint.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkInsertPoint.LinkColor = Color.CornflowerBlue;
            this.m_linkInsertPoint.Location = new Point(283, 97);
            this.m_linkInsertPoint.Name = "m_linkInsertPoint";
            this.m_linkInsertPoint.Size = new Size(76, 13);
            this.m_linkInsertPoint.TabIndex = 134;
            this.m_linkInsertPoint.TabStop = true;
            this.m_linkInsertPoint.Text = "Inserisci Punto";
            this.m_linkInsertPoint.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkInsertPoint_LinkClicked);
            //
            // m_linkExportDxf
            //
            this.m_linkExportDxf.AutoSize = true;
            this.m_linkExportDxf.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkExportDxf.LinkColor = Color.CornflowerBlue;
            this.m_linkExportDxf.Location = new Point(578, 97);
            this.m_linkExportDxf.Name = "m_linkExportDxf";
            this.m_linkExportDxf.Size = new Size(62, 13);
            this.m_linkExportDxf.TabIndex = 135;
            this.m_linkExportDxf.TabStop = true;
            this.m_linkExportDxf.Text = "Esporta Dxf";
            this.m_linkExportDxf.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkExportDxf_LinkClicked);
            //
            // m_linkDelete
            //
            this.m_linkDelete.AutoSize = true;
            this.m_linkDelete.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_linkDelete.LinkColor = Color.CornflowerBlue;
            this.m_linkDelete.Location = new Point(365, 97);
            this.m_linkDelete.Name = "m_linkDelete";
            this.m_linkDelete.Size = new Size(67, 13);
            this.m_linkDelete.TabIndex = 136;
            this.m_linkDelete.TabStop = true;
            this.m_linkDelete.Text = "Elimina Punti";
            this.m_linkDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_linkDelete_LinkClicked);
            //
            // GcConvertFilesUc
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.m_linkDelete);
            this.Controls.Add(this.m_linkExportDxf);
            this.Controls.Add(this.m_linkInsertPoint);
            this.Controls.Add(this.m_linkExpAnalist);
            this.Controls.Add(this.m_btnConvert);
            this.Controls.Add(this.m_linkExport);
            this.Controls.Add(this.m_linkSelFile);
            this.Controls.Add(this.m_pnlUtm);
            this.Controls.Add(this.m_tbPoints);
            this.Controls.Add(this.m_cmbTipologia);
            this.Controls.Add(this.m_pnlEstOvest);
            this.Controls.Add(this.m_pnlOrigini);
            this.Controls.Add(this.label1);
            this.Name = "GcConvertFilesUc";
            this.Size = new Size(664, 515);
            this.Load += new EventHandler(this.GcConvertFilesUc_Load);
            this.VisibleChanged += new EventHandler(this.GcConvertFilesUc_VisibleChanged);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.m_pnlOrigini, 0);
            this.Controls.SetChildIndex(this.m_pnlEstOvest, 0);
            this.Controls.SetChildIndex(this.m_cmbTipologia, 0);
            this.Controls.SetChildIndex(this.m_tbPoints, 0);
            this.Controls.SetChildIndex(this.m_pnlUtm, 0);
            this.Controls.SetChildIndex(this.m_linkSelFile, 0);
            this.Controls.SetChildIndex(this.m_linkExport, 0);
            this.Controls.SetChildIndex(this.m_btnConvert, 0);
            this.Controls.SetChildIndex(this.m_linkExpAnalist, 0);
            this.Controls.SetChildIndex(this.m_linkInsertPoint, 0);
            this.Controls.SetChildIndex(this.m_linkExportDxf, 0);
            this.Controls.SetChildIndex(this.m_linkDelete, 0);
            this.m_pnlUtm.ResumeLayout(false);
            this.m_pnlUtm.PerformLayout();
            this.m_pnlEstOvest.ResumeLayout(false);
            this.m_pnlEstOvest.PerformLayout();
            this.m_pnlOrigini.ResumeLayout(false);
            this.m_pnlOrigini.PerformLayout();
            this.m_tbPoints.ResumeLayout(false);
            this.m_tbPageInput.ResumeLayout(false);
            this.m_tbPageOutput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
