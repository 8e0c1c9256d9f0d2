/*
 * Lists a set of control points in a grid and lets the user set their latitude and longitude,
 * remove rows, and export the list as XML, as a printable table or as a DXF drawing. FillGriglia
 * adds points and skips names that are already listed. Every later action reads the CPointsNote
 * kept in each row's Tag. Edits change those Tag objects in place and then refresh the two
 * coordinate columns, so exports taken afterwards include the edits. The menu items, the link
 * labels and the Delete key all forward to the same handlers, passing null for sender and args.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using Microsoft.Win32;
using netDxf.Blocks;
using System.Data;
using System.Drawing;


namespace TalteVia
{
    /// <summary>
    /// Panel listing the selected control points. Each ListView row carries its CPointsNote in Tag,
    /// and the handlers read and update points only through that Tag.
    /// </summary>
    public class ItfPuntiNotiUc : ItfBaseUc
    {
        /// <summary>
        /// Main form given to the constructor. Here it is used only by the back link, to switch
        /// views.
        /// </summary>
        ItfMainFrm m_cMainFrm;
        /// <summary>
        /// Container that owns the context menu, so the menu is released when Dispose runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label m_lblTitolo;
        /// <summary>
        /// Grid whose rows are the panel's list of points: each row's Tag holds the CPointsNote
        /// that the handlers read and change.
        /// </summary>
        private ListView m_lsvPuntiNoti;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader8;
        private LinkLabel m_btnAzzeraRic;
        private ContextMenuStrip m_mnuPuntiNoti;
        private ToolStripMenuItem modificaToolStripMenuItem;
        private ToolStripMenuItem eliminaToolStripMenuItem;
        private GradientPanel gradientPanel2;
        private LinkLabel m_linkModify;
        private Panel panel6;
        private Panel panel3;
        private LinkLabel m_linkExport;
        private LinkLabel m_linkDelete;
        private Panel panel5;
        private Label label4;
        /// <summary>
        /// Dialog for the XML export. Its filter offers .gpf and .xml.
        /// </summary>
        private SaveFileDialog m_SaveFileDlg;
        private Panel panel1;
        private LinkLabel linkLabel1;
        private ToolStripMenuItem ricercToolStripMenuItem;
        private Panel panel7;
        private Panel panel4;
        private LinkLabel m_LinkDxf;
        private LinkLabel m_LinkPrint;
        /// <summary>
        /// Dialog for the DXF export. It gets a default file name each time it opens.
        /// </summary>
        private SaveFileDialog m_SaveFileDxfDlg;

        public ItfPuntiNotiUc(ItfMainFrm cMainFrm)
        {
            InitializeComponent();
            // Stores the main form after the designer controls are built, so the back link can
            // reach it.
            m_cMainFrm = cMainFrm;
        }

        /// <summary>
        /// Appends to the list without clearing it. A point whose CsPFName is already listed is
        /// skipped, and the row already shown keeps its data. Repeats inside cPoints are also
        /// dropped, because rows added earlier in this loop are checked too.
        /// </summary>
        public void FillGriglia(List<CPointsNote> cPoints)
        {
            foreach (CPointsNote cPF in cPoints)
            {
                bool bAlready = false;
                // Linear scan of every row for each incoming point, so filling costs grows with
                // rows times new points.
                foreach (ListViewItem cItem in m_lsvPuntiNoti.Items)
                {
                    CPointsNote cP = cItem.Tag as CPointsNote;
                    // String == compares ordinally and with case, so "PF1" and "pf1" count as two
                    // different points and both get a row.
                    if (cPF.CsPFName == cP.CsPFName)
                    {
                        bAlready = true;
                        break;
                    }
                }
                if (!bAlready)
                {
                    // Sub-items must stay in column order: name, Nord, Est, Latitudine,
                    // Longitudine. The edit handlers write to indices 3 and 4.
                    ListViewItem cLvItem = m_lsvPuntiNoti.Items.Add(cPF.CsPFName);
                    cLvItem.SubItems.Add(cPF.DNord.ToString());
                    cLvItem.SubItems.Add(cPF.DEst.ToString());
                    // Display is rounded to 10 decimals, while the Tag keeps the full value.
                    cLvItem.SubItems.Add(Math.Round(cPF.DLatitudine,10).ToString());
                    cLvItem.SubItems.Add(Math.Round(cPF.DLongitudine,10).ToString());
                    // Every handler takes the point from this Tag, so a row added without it could
                    // not be edited, printed or exported.
                    cLvItem.Tag = cPF;
                }
            }
        }

        private void m_btnAzzeraRic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands control back to the main form. The rows stay as they are.
            m_cMainFrm.GoToTafView();
        }

        private void modificaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler ignores sender and args, so passing null is enough to reuse it.
            m_lscPuntiNoti_DoubleClick(null, null);
        }

        private void eliminaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no selection this returns silently, unlike the edit handlers, which show a
            // warning.
            if (m_lsvPuntiNoti.SelectedItems.Count == 0)
                return;

            // Each removed row takes its point with it, so later exports from this panel no longer
            // include it.
            foreach (ListViewItem cItem in m_lsvPuntiNoti.SelectedItems)
            {
                cItem.Remove();
            }
        }

        /// <summary>
        /// Edits only the first selected row, even when several rows are selected.
        /// </summary>
        private void m_lscPuntiNoti_DoubleClick(object sender, EventArgs e)
        {
            if (m_lsvPuntiNoti.SelectedItems.Count == 0)
            {
                MessageBox.Show("Attenzione nessun punto selezionato");
                return;
            }

            ListViewItem cItem = m_lsvPuntiNoti.SelectedItems[0];
            CPointsNote cP = cItem.Tag as CPointsNote;
            // The dialog opens with the point's current coordinates, so a point with no position
            // yet shows zeros.
            ItfLatLongDlg cLLDlg = new ItfLatLongDlg(cP.DLatitudine, cP.DLongitudine);
            if (DialogResult.Cancel == cLLDlg.ShowDialog(this))
                return;

            // Any result other than Cancel is taken as confirmation, and the dialog's values
            // overwrite the stored ones.
            cP.DLatitudine = cLLDlg.Latitudine;
            cP.DLongitudine = cLLDlg.Longitudine;

            // cP is the same object already in Tag, so the fields set above are the change. This
            // line does not add anything new.
            cItem.Tag = cP;

            // Index 3 is Latitudine and index 4 is Longitudine, matching the column order set in
            // FillGriglia.
            cItem.SubItems[3].Text = Math.Round(cP.DLatitudine,10).ToString();
            cItem.SubItems[4].Text = Math.Round(cP.DLongitudine,10).ToString();
        }

        public void ExportPointsXml()
        {
            // An empty list returns before the save dialog opens, so no empty file is written.
            if (m_lsvPuntiNoti.Items.Count == 0)
                return;

            // Collects the Tag of every row, in grid order, so the file lists points in the order
            // they were added.
            ArrayList cArray = new ArrayList();
            foreach (ListViewItem cItem in m_lsvPuntiNoti.Items)
            {
                // The export uses the Tag objects, so it holds full precision rather than the
                // rounded text shown in the grid.
                cArray.Add(cItem.Tag);
            }

            // Any result other than OK, including closing the dialog, ends the export without
            // writing.
            if (m_SaveFileDlg.ShowDialog() != DialogResult.OK)
                return;

            string sFilePath = m_SaveFileDlg.FileName;

            // FileMode.Create overwrites an existing file of the same name. FileShare.None keeps
            // other readers out while it is written.
            Stream cFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
            // The extra type is required because ArrayList is untyped. Without it the serializer
            // cannot write CPointsNote elements.
            XmlSerializer cSerial = new XmlSerializer(typeof(ArrayList), new Type[] { typeof(CPointsNote) });
            cSerial.Serialize(cFile, cArray);
   
            //Chiudo il file
            cFile.Close();
            MessageBox.Show("File esportato con successo!");
        }

        private void m_lsvPuntiNoti_KeyUp(object sender, KeyEventArgs e)
        {
            // 46 is the key code of the Delete key.
            if (e.KeyValue == 46) //tasto canc
            {
                // Deleting from the keyboard goes through the same code as the menu item,
                // including the silent return when nothing is selected.
                eliminaToolStripMenuItem_Click(null, null);
            }
        }

        private void m_linkModify_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_lscPuntiNoti_DoubleClick(null, null);
        }

        private void m_linkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            eliminaToolStripMenuItem_Click(null, null);
        }

        private void m_linkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ExportPointsXml();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_lsvPuntiNoti.SelectedItems.Count == 0)
            {
                MessageBox.Show("Attenzione nessun punto selezionato");
                return;
            }

            ListViewItem cItem = m_lsvPuntiNoti.SelectedItems[0];
            CPointsNote cP = cItem.Tag as CPointsNote;
            // The dialog is first built from the point's coordinates and name, turned to text in
            // the current culture. Below it is replaced when both values are zero.
            VelsabexGoogleEarthDlg cDlg = new VelsabexGoogleEarthDlg(cP.DLatitudine.ToString(),cP.DLongitudine.ToString(),cP.CsPFName);

            // Latitude and longitude both exactly zero are taken to mean no position has been set
            // yet. In that case the dialog opens from the municipality found by CsCode and
            // CsCodSez instead.
            if (cP.DLatitudine == 0 && cP.DLongitudine == 0)
            {
                ItfDbManagement cDb = new ItfDbManagement();
                // The database lookup uses the point's CsCode and CsCodSez, and the dialog is
                // opened from that result.
                cDlg = new VelsabexGoogleEarthDlg(cDb.GetComuneByCode(cP.CsCode,cP.CsCodSez));
            }

            // As in the edit handler, any result other than Cancel is accepted.
            if (DialogResult.Cancel == cDlg.ShowDialog(this))
                return;

            // Values come back as strings from the dialog and are converted before they are
            // stored.
            cP.DLatitudine = ItfUtil.ConvertToDouble(cDlg.CsLat);
            cP.DLongitudine = ItfUtil.ConvertToDouble(cDlg.CsLong);

            cItem.Tag = cP;

            cItem.SubItems[3].Text = Math.Round(cP.DLatitudine, 10).ToString();
            cItem.SubItems[4].Text = Math.Round(cP.DLongitudine, 10).ToString();
        }

        private void ricercToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu entry reuses the link handler, including its no-selection warning.
            linkLabel1_LinkClicked(null, null);
        }

        private void m_LinkPrint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // A DataSet holding a single table filled from the grid rows. It is written to disk as
            // the data for the print template.
            DataSet cSet = new DataSet();
            // The table name and column names go into Tables.xml exactly as written here, so
            // renaming them changes the file that is produced.
            DataTable cDT = new DataTable("@Table1$");
            cDT.Columns.Add("NomePF");
            cDT.Columns.Add("Mappali");
            cDT.Columns.Add("Rif.Plan");
            cDT.Columns.Add("Rif.Alt");
            cDT.Columns.Add("Nord");
            cDT.Columns.Add("Est");
            cDT.Columns.Add("Quota");
            cSet.Tables.Add(cDT);

            // The wait cursor covers only the table building below, not the file writing or the
            // process start.
            this.Cursor = Cursors.WaitCursor;
            foreach (ListViewItem cItem in m_lsvPuntiNoti.Items)
            {
                CPointsNote cP = cItem.Tag as CPointsNote;
                
                DataRow cRow = cDT.NewRow();
                // Row indices follow the column order added above. Grid values and height are
                // rounded to 2 decimals for printing.
                cRow[0] = cP.CsPFName;
                cRow[1] = cP.CsParticella;
                cRow[2] = cP.CsMonPlan;
                cRow[3] = cP.CsMonAlt;
                // Values are rounded and then turned to text in the current culture, so
                // 5123456.789 becomes 5123456.79, and the decimal separator follows the system
                // setting.
                cRow[4] = Math.Round(cP.DNord, 2).ToString();
                cRow[5] = Math.Round(cP.DEst, 2).ToString();
                cRow[6] = Math.Round(cP.DQuota, 2).ToString();

                cDT.Rows.Add(cRow);
            }
            this.Cursor = Cursors.Arrow;
            // Lets the UI repaint after the cursor is restored, before the external process
            // starts.
            Application.DoEvents();

            try
            {
                // The template sits next to the executing assembly and is passed as the only
                // argument to the external program.
                string pathRtf = ItfCommon.ExecutingAssemblyFolderPath + "\\ElencoPFTemplate.rtf";
                // The folder is created first, because WriteXml cannot create missing directories.
                // A failure here is caught and shown below.
                if (!Directory.Exists(ItfCommon.LocalFolderPathAG + "\\ANTextControl"))
                {
                    Directory.CreateDirectory(ItfCommon.LocalFolderPathAG + "\\ANTextControl");
                }
                // Tables.xml is overwritten on every preview.
                cSet.WriteXml(ItfCommon.LocalFolderPathAG + "\\ANTextControl\\Tables.xml");
                // The configured path is tried first. The registry lookup runs only when no file
                // exists there.
                string pathWordControl = ItfCommon.ANTextWordPath;

                // If the configured path is missing, the program path is looked up in the App Paths
                // registry key. Its default value ("") holds the executable path.
                if (!File.Exists(ItfCommon.ANTextWordPath))
                {
                    RegistryKey localKey = null;
                    // OpenSubKey returns null when the key is absent, which is the test for
                    // whether the program is installed.
                    localKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\ANTextControl.exe");

                    // Without the registry entry the user is offered a download, and the method ends
                    // either way without printing.
                    if (localKey == null)
                    {
                        //download in automatico
                        if (MessageBox.Show("Attenzione programma ANWord non installato. Eseguire il download automatico dal sito www.software-vendor.example?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }

                        Process.Start("https://www.software-vendor.example/Download/ANWord_setup.exe");
                        return;
                    }

                    // The key's default value is read as the path to start. Nothing checks that
                    // the file exists before the start below.
                    pathWordControl = (string)localKey.GetValue("");
                }

                ProcessStartInfo infoPro = new ProcessStartInfo();
                infoPro.CreateNoWindow = false;
                // With UseShellExecute off, FileName must name an executable, which is why the
                // program path is resolved above instead of opening the template directly.
                infoPro.UseShellExecute = false;
                infoPro.FileName = pathWordControl;
                infoPro.WindowStyle = ProcessWindowStyle.Hidden;
                // Quoted so that a template path containing spaces stays a single argument.
                infoPro.Arguments = "\"" + pathRtf + "\"";
                // Disposing only releases the process handle. The word processor keeps running and
                // is not waited on.
                using (Process reader = Process.Start(infoPro))
                {
                }
            }
            catch (Exception ex)
            {
                // Errors from creating the folder, writing the XML, reading the registry or
                // starting the process end up here as a message box. Nothing is rethrown.
                MessageBox.Show(ex.Message);
            }
        }

        private void m_LinkDxf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The default name is set before every save, so a name the user chose earlier is not
            // kept.
            m_SaveFileDxfDlg.FileName = "elenco_fiduciali.dxf";
            if(m_SaveFileDxfDlg.ShowDialog() == DialogResult.Cancel)
                return;

            string sFile = m_SaveFileDxfDlg.FileName;
            // One drawing receives an entity set for every row. An empty list still saves a
            // drawing with no entities.
            DxfDocument sfoglio = new DxfDocument();

            this.Cursor = Cursors.WaitCursor;
            foreach(ListViewItem cItem in m_lsvPuntiNoti.Items)
            {
                CPointsNote cP = cItem.Tag as CPointsNote;

                // In the drawing, X is East and Y is North. Casting to float keeps only about 7
                // significant digits. At a value such as 5,000,000 the step between floats is 0.5,
                // so the sub-unit part of large grid coordinates is lost.
                Vector3f TestoPuntoCentroide = new Vector3f((float)cP.DEst, (float)cP.DNord, (float)cP.DQuota);
                netDxf.Entities.Point punto = new netDxf.Entities.Point(TestoPuntoCentroide);
                // Markers go on layer PUNTI, names on NOME and the second label on DESCRIZIONE, so
                // the three kinds of entity can be told apart by layer.
                punto.Layer = new Layer("PUNTI");
                punto.Color = new AciColor(Color.Red);

                sfoglio.AddEntity(punto);


                // The name is placed 0.3 right of the point and 1 unit above it, with text height
                // 2. The entry below is placed 2 units beneath the point. With height 2, the two
                // labels do not overlap.
                TestoPuntoCentroide = new Vector3f((float)(cP.DEst + 0.3), (float)(cP.DNord+1), 0);
                // Labels are placed at height 0 while the marker keeps the point's DQuota, so in a
                // 3D view they can lie below or above it.
                Text textpunto = new Text(cP.CsPFName, TestoPuntoCentroide, 2.0f);
                textpunto.Layer = new Layer("NOME");

                textpunto.Color = new AciColor(Color.Red);
                sfoglio.AddEntity(textpunto);

                TestoPuntoCentroide = new Vector3f((float)(cP.DEst + 0.3), (float)(cP.DNord - 2), 0);
                // The second label shows CsMonPlan, the same field printed under Rif.Plan in the
                // table.
                textpunto = new Text(cP.CsMonPlan, TestoPuntoCentroide, 2.0f);
                textpunto.Layer = new Layer("DESCRIZIONE");

                sfoglio.AddEntity(textpunto);

            }            
            try
            {
                // Written in the AutoCAD R12 DXF format. Any save error is shown as one generic
                // message, and the cursor is still restored afterwards.
                sfoglio.Save(sFile, DxfVersion.AutoCad12);
            }
            catch
            {
                MessageBox.Show("Errore nella creazione del file Dxf!", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after both a successful save and a failed one, since the catch does not
            // return.
            this.Cursor = Cursors.Arrow;
        }

        #region " Component Designer generated code "
        /// <summary>
        /// Releases the components container, and with it the context menu, before the base class
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout and wires the events. The five grid columns are added here in the
        /// order FillGriglia and the edit handlers rely on. DoubleClick and KeyUp are bound to the
        /// edit and delete handlers, and each menu item and link is bound to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_lblTitolo = new System.Windows.Forms.Label();
            this.m_lsvPuntiNoti = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.m_mnuPuntiNoti = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.modificaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ricercToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_btnAzzeraRic = new System.Windows.Forms.LinkLabel();
            this.gradientPanel2 = new TalteVia.GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.m_linkModify = new System.Windows.Forms.LinkLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_linkExport = new System.Windows.Forms.LinkLabel();
            this.m_linkDelete = new System.Windows.Forms.LinkLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.m_LinkDxf = new System.Windows.Forms.LinkLabel();
            this.m_LinkPrint = new System.Windows.Forms.LinkLabel();
            this.m_SaveFileDxfDlg = new System.Windows.Forms.SaveFileDialog();
            this.m_mnuPuntiNoti.SuspendLayout();
            this.gradientPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblTitolo
            // 
            this.m_lblTitolo.AutoSize = true;
            this.m_lblTitolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
            this.m_lblTitolo.ForeColor = System.Drawing.Color.DimGray;
            this.m_lblTitolo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblTitolo.Location = new System.Drawing.Point(10, 24);
            this.m_lblTitolo.Name = "m_lblTitolo";
            this.m_lblTitolo.Size = new System.Drawing.Size(68, 20);
            this.m_lblTitolo.TabIndex = 240;
            this.m_lblTitolo.Text = "Preferiti";
            // 
            // m_lsvPuntiNoti
            // 
            this.m_lsvPuntiNoti.BackColor = System.Drawing.Color.White;
            this.m_lsvPuntiNoti.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader14,
            this.columnHeader5,
            this.columnHeader8});
            this.m_lsvPuntiNoti.ContextMenuStrip = this.m_mnuPuntiNoti;
            this.m_lsvPuntiNoti.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lsvPuntiNoti.FullRowSelect = true;
            this.m_lsvPuntiNoti.GridLines = true;
            this.m_lsvPuntiNoti.Location = new System.Drawing.Point(14, 118);
            this.m_lsvPuntiNoti.Name = "m_lsvPuntiNoti";
            this.m_lsvPuntiNoti.Size = new System.Drawing.Size(776, 451);
            this.m_lsvPuntiNoti.TabIndex = 257;
            this.m_lsvPuntiNoti.UseCompatibleStateImageBehavior = false;
            this.m_lsvPuntiNoti.View = System.Windows.Forms.View.Details;
            this.m_lsvPuntiNoti.DoubleClick += new System.EventHandler(this.m_lscPuntiNoti_DoubleClick);
            this.m_lsvPuntiNoti.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_lsvPuntiNoti_KeyUp);
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Nome PF";
            this.columnHeader11.Width = 144;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Nord";
            this.columnHeader12.Width = 134;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Est";
            this.columnHeader14.Width = 139;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Latitudine";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader5.Width = 153;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Longitudine";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader8.Width = 154;
            // 
            // m_mnuPuntiNoti
            // 
            this.m_mnuPuntiNoti.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modificaToolStripMenuItem,
            this.ricercToolStripMenuItem,
            this.eliminaToolStripMenuItem});
            this.m_mnuPuntiNoti.Name = "m_mnuPuntiNoti";
            this.m_mnuPuntiNoti.Size = new System.Drawing.Size(181, 70);
            // 
            // modificaToolStripMenuItem
            // 
            this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
            this.modificaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.modificaToolStripMenuItem.Text = "Assegna Coordinate";
            this.modificaToolStripMenuItem.Click += new System.EventHandler(this.modificaToolStripMenuItem_Click);
            // 
            // ricercToolStripMenuItem
            // 
            this.ricercToolStripMenuItem.Name = "ricercToolStripMenuItem";
            this.ricercToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ricercToolStripMenuItem.Text = "Ricerca Coordinate";
            this.ricercToolStripMenuItem.Click += new System.EventHandler(this.ricercToolStripMenuItem_Click);
            // 
            // eliminaToolStripMenuItem
            // 
            this.eliminaToolStripMenuItem.Name = "eliminaToolStripMenuItem";
            this.eliminaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.eliminaToolStripMenuItem.Text = "Elimina";
            this.eliminaToolStripMenuItem.Click += new System.EventHandler(this.eliminaToolStripMenuItem_Click);
            // 
            // m_btnAzzeraRic
            // 
            this.m_btnAzzeraRic.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_btnAzzeraRic.AutoSize = true;
            this.m_btnAzzeraRic.BackColor = System.Drawing.Color.White;
            this.m_btnAzzeraRic.DisabledLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_btnAzzeraRic.ForeColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_btnAzzeraRic.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_btnAzzeraRic.Location = new System.Drawing.Point(748, 31);
            this.m_btnAzzeraRic.Name = "m_btnAzzeraRic";
            this.m_btnAzzeraRic.Size = new System.Drawing.Size(42, 13);
            this.m_btnAzzeraRic.TabIndex = 272;
            this.m_btnAzzeraRic.TabStop = true;
            this.m_btnAzzeraRic.Text = "Indietro";
            this.m_btnAzzeraRic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_btnAzzeraRic_LinkClicked);
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gradientPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gradientPanel2.BorderColor = System.Drawing.Color.Silver;
            this.gradientPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gradientPanel2.BorderWidth = 1;
            this.gradientPanel2.ColorA = System.Drawing.Color.WhiteSmoke;
            this.gradientPanel2.ColorB = System.Drawing.Color.WhiteSmoke;
            this.gradientPanel2.Controls.Add(this.panel7);
            this.gradientPanel2.Controls.Add(this.panel1);
            this.gradientPanel2.Controls.Add(this.panel4);
            this.gradientPanel2.Controls.Add(this.m_LinkDxf);
            this.gradientPanel2.Controls.Add(this.linkLabel1);
            this.gradientPanel2.Controls.Add(this.m_LinkPrint);
            this.gradientPanel2.Controls.Add(this.m_linkModify);
            this.gradientPanel2.Controls.Add(this.panel6);
            this.gradientPanel2.Controls.Add(this.panel3);
            this.gradientPanel2.Controls.Add(this.m_linkExport);
            this.gradientPanel2.Controls.Add(this.m_linkDelete);
            this.gradientPanel2.GradientFillStyle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel2.Location = new System.Drawing.Point(13, 88);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.Size = new System.Drawing.Size(777, 24);
            this.gradientPanel2.TabIndex = 275;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.Location = new System.Drawing.Point(113, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 16);
            this.panel1.TabIndex = 249;
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.DisabledLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.linkLabel1.ForeColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.linkLabel1.Location = new System.Drawing.Point(120, 3);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(98, 13);
            this.linkLabel1.TabIndex = 250;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Ricerca Coordinate";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // m_linkModify
            // 
            this.m_linkModify.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkModify.AutoSize = true;
            this.m_linkModify.BackColor = System.Drawing.Color.Transparent;
            this.m_linkModify.DisabledLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkModify.ForeColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkModify.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkModify.Location = new System.Drawing.Point(5, 3);
            this.m_linkModify.Name = "m_linkModify";
            this.m_linkModify.Size = new System.Drawing.Size(102, 13);
            this.m_linkModify.TabIndex = 251;
            this.m_linkModify.TabStop = true;
            this.m_linkModify.Text = "Assegna Coordinate";
            this.m_linkModify.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkModify_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gray;
            this.panel6.Location = new System.Drawing.Point(224, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1, 16);
            this.panel6.TabIndex = 243;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gray;
            this.panel3.Location = new System.Drawing.Point(308, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 16);
            this.panel3.TabIndex = 241;
            // 
            // m_linkExport
            // 
            this.m_linkExport.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkExport.AutoSize = true;
            this.m_linkExport.BackColor = System.Drawing.Color.Transparent;
            this.m_linkExport.DisabledLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkExport.ForeColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkExport.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkExport.Location = new System.Drawing.Point(315, 3);
            this.m_linkExport.Name = "m_linkExport";
            this.m_linkExport.Size = new System.Drawing.Size(98, 13);
            this.m_linkExport.TabIndex = 247;
            this.m_linkExport.TabStop = true;
            this.m_linkExport.Text = "Esporta per GeoFid";
            this.m_linkExport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkExport_LinkClicked);
            // 
            // m_linkDelete
            // 
            this.m_linkDelete.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkDelete.AutoSize = true;
            this.m_linkDelete.BackColor = System.Drawing.Color.Transparent;
            this.m_linkDelete.DisabledLinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkDelete.ForeColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkDelete.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_linkDelete.Location = new System.Drawing.Point(231, 3);
            this.m_linkDelete.Name = "m_linkDelete";
            this.m_linkDelete.Size = new System.Drawing.Size(67, 13);
            this.m_linkDelete.TabIndex = 248;
            this.m_linkDelete.TabStop = true;
            this.m_linkDelete.Text = "Elimina Punti";
            this.m_linkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkDelete_LinkClicked);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Gainsboro;
            this.panel5.Location = new System.Drawing.Point(15, 81);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(775, 1);
            this.panel5.TabIndex = 274;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.label4.Location = new System.Drawing.Point(13, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(180, 13);
            this.label4.TabIndex = 273;
            this.label4.Text = "Elenco dei Punti Fiduciali selezionati ";
            // 
            // m_SaveFileDlg
            // 
            this.m_SaveFileDlg.Filter = "gpf files|*.gpf|Xml files|*.xml";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Gray;
            this.panel7.Location = new System.Drawing.Point(538, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1, 16);
            this.panel7.TabIndex = 277;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gray;
            this.panel4.Location = new System.Drawing.Point(421, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 16);
            this.panel4.TabIndex = 276;
            // 
            // m_LinkDxf
            // 
            this.m_LinkDxf.ActiveLinkColor = System.Drawing.Color.Gray;
            this.m_LinkDxf.AutoSize = true;
            this.m_LinkDxf.BackColor = System.Drawing.Color.Transparent;
            this.m_LinkDxf.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_LinkDxf.Location = new System.Drawing.Point(545, 3);
            this.m_LinkDxf.Name = "m_LinkDxf";
            this.m_LinkDxf.Size = new System.Drawing.Size(62, 13);
            this.m_LinkDxf.TabIndex = 279;
            this.m_LinkDxf.TabStop = true;
            this.m_LinkDxf.Text = "Esporta Dxf";
            this.m_LinkDxf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_LinkDxf_LinkClicked);
            // 
            // m_LinkPrint
            // 
            this.m_LinkPrint.ActiveLinkColor = System.Drawing.Color.Gray;
            this.m_LinkPrint.AutoSize = true;
            this.m_LinkPrint.BackColor = System.Drawing.Color.Transparent;
            this.m_LinkPrint.LinkColor = System.Drawing.Color.FromArgb(0, 118, 177);
            this.m_LinkPrint.Location = new System.Drawing.Point(428, 3);
            this.m_LinkPrint.Name = "m_LinkPrint";
            this.m_LinkPrint.Size = new System.Drawing.Size(104, 13);
            this.m_LinkPrint.TabIndex = 278;
            this.m_LinkPrint.TabStop = true;
            this.m_LinkPrint.Text = "Anteprima di Stampa";
            this.m_LinkPrint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_LinkPrint_LinkClicked);
            // 
            // m_SaveFileDxfDlg
            // 
            this.m_SaveFileDxfDlg.Filter = "Dxf files|*.Dxf";
            // 
            // ItfPuntiNotiUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_lsvPuntiNoti);
            this.Controls.Add(this.m_btnAzzeraRic);
            this.Controls.Add(this.m_lblTitolo);
            this.Name = "ItfPuntiNotiUc";
            this.m_mnuPuntiNoti.ResumeLayout(false);
            this.gradientPanel2.ResumeLayout(false);
            this.gradientPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
