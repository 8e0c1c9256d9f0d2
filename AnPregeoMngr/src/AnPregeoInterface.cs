/*
 * A Windows Forms panel that lists survey books stored in the arch2 table of a SQLite file, shows
 * the selected book as a drawing, and writes a book described by a PregeoToken back to that table.
 * The owner calls ConnectToDb first. In Import mode it builds the drawing engine and leaves the
 * list pane visible; in Export mode it shows only the save pane. Every read goes through
 * SelectQuery, which opens and closes the one shared connection, so each write path closes the
 * connection again before the next query. The list pane filters the grid through FillGrid, and the
 * graphic pane writes the selected row's dat text to a file and feeds it to the engine through
 * DoLoadLibretto.
 */
namespace AnPregeoMngr
{
    using DalneRex;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;

    public class AnPregeoInterface : UserControl
    {
        /// <summary>
        /// Chosen by ConnectToDb. Import builds the drawing engine and keeps the list and graphic
        /// panes, while Export shows only the save pane.
        /// </summary>
        public enum AnPregeoMode
        {
            Import,
            Export
        }

        /// <summary>
        /// Result of the public data methods. BadParam marks an empty path or query and is returned
        /// before any database or file work starts.
        /// </summary>
        public enum AnPregeoStatus
        {
            Ok,
            Fail,
            BadParam
        }

        /// <summary>
        /// Grid filters. FillGrid maps Elab to Stato 'E', Inserito to 'I' and Errore to 'B', and
        /// Tutti adds no status clause.
        /// </summary>
        public enum AnPregeoElab
        {
            Tutti,
            Elab,
            Inserito,
            Errore
        };

        /// <summary>
        /// Static, so the value is shared by every panel instance. Only AddOrUpdateLibretto writes
        /// it.
        /// </summary>
        private static bool m_bExLib = false;
        /// <summary>
        /// Native handles filled by AnPregeoCreateCad. They stay zero until that call, which
        /// ConnectToDb makes only in Import mode.
        /// </summary>
        private nuint m_hHost = UIntPtr.Zero;
        private nuint m_hRaster = UIntPtr.Zero;
        private nuint m_hEngine = UIntPtr.Zero;
        private nuint m_hCad = UIntPtr.Zero;
        /// <summary>
        /// Token passed to ConnectToDb. AddOrUpdateLibretto and the save button both read it, so it
        /// must be set before a save.
        /// </summary>
        private PregeoToken m_cPT = null;
        private AnCad m_Cad = null;
        private AnSurvey m_cSurvey = null;
        private AnPoint2d m_cLastPoint = new AnPoint2d();
        /// <summary>
        /// Last pointer position during a pan, in picture box pixels. It is set on left-button down
        /// and advanced on each move while panning.
        /// </summary>
        private int m_PanX = 0;
        private int m_PanY = 0;
        /// <summary>
        /// True between a left-button down and up on the picture box. While set, mouse moves pan
        /// the raster instead of converting the pointer position.
        /// </summary>
        private bool m_bPan;

        /// <summary>
        /// Shown ahead of the diagnostics text.
        /// </summary>
        private string m_csVer = " Analist PregeoMngr ver 15.1103 \r\n";
        /// <summary>
        /// Year and protocol filters read by FillGrid. The text boxes and the public CurAnno and
        /// CurProt setters both write them, but only the text boxes trigger a requery.
        /// </summary>
        private string m_csCurAnno = string.Empty;
        private string m_csCurProt = string.Empty;
        /// <summary>
        /// Target file for DoStoreLib. The owner sets it through CurDatFile, and BadParam results
        /// while it stays empty.
        /// </summary>
        private string m_csCurDatFile = string.Empty;
        /// <summary>
        /// Static, so the value is shared by every instance of this panel.
        /// </summary>
        private static string m_csStatoLibretto = string.Empty;
        /// <summary>
        /// The Apri button only forwards its click to this event, and nothing happens when no
        /// handler is attached.
        /// </summary>
        public event EventHandler OwnerDoOpen;
        /// <summary>
        /// Raised after a save from the Export pane succeeds.
        /// </summary>
        public event EventHandler OwnerDoClose;
        private static bool m_bExportProposta = false;
        /// <summary>
        /// Import by default. ConnectToDb overwrites it, but only when the path is not empty.
        /// </summary>
        private AnPregeoMode m_cMode = AnPregeoMode.Import;
        private string m_csError = string.Empty;
        /// <summary>
        /// Current grid filter. The status button cycles it, and the year and protocol boxes reuse
        /// it when they requery.
        /// </summary>
        private AnPregeoElab m_cCurElabStatus;
        /// <summary>
        /// Static, so every panel instance passes the same path to AnPregeoLaunch.ProcessExec.
        /// </summary>
        private static string m_csPregeoPath = string.Empty;
        /// <summary>
        /// Single connection shared by every query and write. It stays null until ConnectToDb gets
        /// a non-empty path, so every query depends on that call.
        /// </summary>
        private SQLiteConnection m_cSqlite;

        /// <summary>
        /// Designer container, disposed in Dispose together with the binding source it owns.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Typed by the designer for column layout. FillGrid replaces it as the grid's source with
        /// a plain DataTable.
        /// </summary>
        private BindingSource tableArch2BindingSource;
        /// <summary>
        /// List pane, holding the filter boxes, the Stato, Diagnostica and Apri buttons, and the
        /// grid.
        /// </summary>
        private GroupBox m_cGroup01;
        private Button m_btnApri;
        private Button m_btnDiagnostica;
        private Label m_lblProt;
        private TextBox m_csProt;
        private Label m_lblAnno;
        private TextBox m_csAnno;
        private Button m_btnElabStatus;
        /// <summary>
        /// Columns are fixed in the designer and AutoGenerateColumns is off, so only eight columns
        /// exist. Five of them are hidden and are still read through the bound row.
        /// </summary>
        private DataGridView m_cDataList;
        private DataGridViewTextBoxColumn annoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn protocolloDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn statoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn Diagnostici;
        private DataGridViewTextBoxColumn dat;
        private DataGridViewTextBoxColumn IDLibretto;
        private DataGridViewTextBoxColumn agg;
        private DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Thin coral bars under the two pane buttons that mark the active pane. DoPush toggles
        /// them.
        /// </summary>
        private PictureBox m_lbl02;
        private PictureBox m_lbl01;
        /// <summary>
        /// Pane switch buttons. Export mode hides both, so only the save pane can be reached there.
        /// </summary>
        private Button m_btnPane02;
        private Button m_btnPane01;
        /// <summary>
        /// Graphic pane, whose only child is the drawing canvas.
        /// </summary>
        private GroupBox m_cGroup02;
        /// <summary>
        /// Canvas whose window handle is given to HostCreate, and whose size drives CadResize.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Save pane used in Export mode. Its year and protocol boxes are disabled and filled from
        /// the token.
        /// </summary>
        private GroupBox m_cGroup03;
        private Button m_btnSalva;
        private Label m_lblProt2;
        private TextBox m_csProt2;
        private Label m_lblAnno2;
        private TextBox m_csAnno2;

        /// <summary>
        /// Static flag read by the save button: when true, the save also rewrites the book with
        /// Stato "E".
        /// </summary>
        public static bool ExportProposta { set { m_bExportProposta = value; } }
        public static string StatoLibretto { get { return m_csStatoLibretto; } set { m_csStatoLibretto = value; } }
        /// <summary>
        /// Passed unchanged to AnPregeoLaunch.ProcessExec as its last argument.
        /// </summary>
        public static string PregeoPath { get { return m_csPregeoPath; } set { m_csPregeoPath = value; } }

        /// <summary>
        /// Setting CurAnno does not requery. FillGrid picks up the new value on its next call.
        /// </summary>
        public string CurAnno { get { return m_csCurAnno; } set { m_csCurAnno = value; } }

        public string CurProt { get { return m_csCurProt; } set { m_csCurProt = value; } }

        /// <summary>
        /// Write-only. DoStoreLib writes the selected book's dat text to this path.
        /// </summary>
        public string CurDatFile { set { m_csCurDatFile = value; } }


        /// <summary>
        /// Reflects the last filter passed to FillGrid or chosen with the status button.
        /// </summary>
        public AnPregeoElab ElabStatus { get { return m_cCurElabStatus; } }

        /// <summary>
        /// Last SQLite message recorded by SelectQuery.
        /// </summary>
        public string Error { get { return m_csError; } }

        /// <summary>
        /// All three panes share the location 3,60, so showing one pane and hiding the others
        /// switches between them.
        /// </summary>
        public AnPregeoInterface()
        {
            // The designer places the graphic and save panes at other points, so they are moved
            // onto the list pane's spot only after InitializeComponent has run.
            InitializeComponent();
            m_cGroup02.Location = new Point(3, 60);
            m_cGroup03.Location = new Point(3, 60);
            m_cGroup02.Visible = false;
            m_cGroup03.Visible = false;
            // Starting from Tutti means the first click on the status button selects Elab.
            m_cCurElabStatus = AnPregeoElab.Tutti;
        }

        /// <summary>
        /// Must run before a book is loaded or the canvas is painted, since it creates the host,
        /// drawing, raster and engine handles. ConnectToDb calls it only in Import mode.
        /// </summary>
        public void AnPregeoCreateCad()
        {
            // The picture box's MouseWheel event is not offered in the designer, so it is
            // subscribed here. Calling this method again would subscribe the handler a second
            // time.
            pictureBox1.MouseWheel += new MouseEventHandler(pictureBox1_MouseWheel);
            // InitCad fills m_Cad and m_hCad. The raster handle is then taken from that drawing
            // handle, so these two lines must stay in this order.
            m_hHost = InitCad(out m_Cad, out m_hCad, pictureBox1);
            m_hRaster = Melbelix.CadGetRaster(m_hCad);
            Melbelix.GetVer();
            // The engine is created apart from the host. DoLoadLibretto and InterfaceUpdate pass
            // both handles to EngineProcess.
            m_hEngine = Melbelix.EngineCreate();
            m_cSurvey = Melbelix.GetSurvey(m_hEngine);
        }

        /// <summary>
        /// Creates the host on the picture box's window handle, which makes WinForms create that
        /// handle if needed. It then wraps the drawing handle in an AnCad and sizes it to the box.
        /// </summary>
        private nuint InitCad(out AnCad cCad, out nuint hCad, PictureBox cCanvas)
        {
            string csStartupPath = Application.StartupPath;
            // SET1.SYM is expected in the application's startup folder.
            nuint hHost = Melbelix.HostCreate(cCanvas.Handle, csStartupPath + "\\SET1.SYM");
            hCad = Melbelix.HostGetCad(hHost);
            cCad = new AnCad(hCad);
            // The drawing is sized here and again in DoLoadLibretto before fitting extents.
            // Neither call follows later size changes of the box.
            Melbelix.CadResize(hCad, cCanvas.Width, cCanvas.Height);
            return hHost;
        }

        private void pictureBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel notch scales by a fixed factor. One notch forward then one back gives 1.1
            // × 0.9 = 0.99, not exactly the starting scale.
            if (e.Delta > 0)
            {
                m_Cad.Zoom(1.1);
            }
            else
            {
                m_Cad.Zoom(0.9);
            }
            // The repaint goes through pictureBox1_Paint, which draws the CAD onto the box's
            // device context.
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// The token is stored even when BadParam is returned. The connection object is only
        /// created here; each query opens and closes it. Export mode shows only the save pane,
        /// filled from the token.
        /// </summary>
        public AnPregeoStatus ConnectToDb(string csPathFile, AnPregeoMode cMode, PregeoToken cPregeoToken)
        {
            m_cPT = cPregeoToken;
            // An empty path stops here and leaves the mode, the panes and the connection as they
            // were.
            if (csPathFile == string.Empty)
            {
                return AnPregeoStatus.BadParam;
            }

            m_cMode = cMode;
            // Export never creates the drawing handles. Because it also hides both pane buttons,
            // the graphic pane cannot be opened in that mode.
            if (m_cMode == AnPregeoMode.Import)
            {
                AnPregeoCreateCad();
            }
            else
            {
                m_cGroup03.Visible = true;
                m_cGroup01.Visible = false;
                m_cGroup02.Visible = false;
                m_btnPane01.Visible = false;
                m_lbl01.Visible = false;
                m_btnPane02.Visible = false;
                m_lbl02.Visible = false;
                // The token is read here only in Export mode. In Import mode it is just stored.
                m_csAnno2.Text = cPregeoToken.nAnno.ToString();
                m_csProt2.Text = cPregeoToken.csProtocollo;
            }
            // A second successful call replaces the connection, so all later queries go to the new
            // file.
            m_cSqlite = new SQLiteConnection("Data Source=" + csPathFile);
            return AnPregeoStatus.Ok;
        }
        /// <summary>
        /// Writes one line per Punti row of the book: Punto, x, y, q, sqmx, sqmy, sqmz and
        /// anomalia, each followed by "|". Values go through ToString, so numbers follow the
        /// current culture. With no rows, Ok is returned and no file is written.
        /// </summary>
        public AnPregeoStatus GetCoord(int nIDLibretto, string csCoordFilePath)
        {
            try
            {
                DataTable dt = null;
                if (csCoordFilePath == string.Empty)
                {
                    return AnPregeoStatus.BadParam;
                }

                // The query has no ORDER BY, so lines are written in whatever order SQLite returns
                // the rows.
                string csSQL = @"select * from Punti WHERE IDLibretto = " + System.Convert.ToInt32(nIDLibretto);
                AnPregeoStatus cSts = SelectQuery(csSQL, ref dt);
                if (cSts == AnPregeoStatus.Ok)
                {
                    DataRowCollection rows = dt.Rows;
                    if (rows.Count == 0) return AnPregeoStatus.Ok;
                    // The writer replaces any existing file at the path rather than appending to
                    // it.
                    StreamWriter cCoordFile = new StreamWriter(csCoordFilePath);
                    foreach (DataRow r in rows)
                    {
                        // A NULL value becomes an empty string through DBNull.ToString and leaves
                        // two adjacent separators. For example, Punto P1 with x 1.5 and q NULL
                        // gives "P1|1.5|<y>||...".
                        string csVertex = r["Punto"].ToString() + "|" +
                                            r["x"].ToString() + "|" +
                                            r["y"].ToString() + "|" +
                                            r["q"].ToString() + "|" +
                                            r["sqmx"].ToString() + "|" +
                                            r["sqmy"].ToString() + "|" +
                                            r["sqmz"].ToString() + "|" +
                                            r["anomalia"].ToString() + "|";
                        cCoordFile.WriteLine(csVertex);
                    }
                    cCoordFile.Close();
                    return AnPregeoStatus.Ok;
                }
                // Fail here means SelectQuery failed, and its SQLite message is left in Error.
                return AnPregeoStatus.Fail;
            }
            catch (Exception exc)
            {
                // Any other exception, such as an unwritable output path, is shown to the user
                // before Fail is returned.
                MessageBox.Show(exc.Message);
                return AnPregeoStatus.Fail;
            }
        }

        /// <summary>
        /// Returns true when a record with this year, protocol and natura exists, leaving nID at 1.
        /// Otherwise nID becomes MAX(IDLibretto)+1, for example 41 gives 42, or stays 1 on an empty
        /// table. A failed query also ends in false.
        /// </summary>
        public bool ExistLibretto(int nAnno, string csProtocollo, string csNatura, out int nID)
        {
            nID = 1;
            try
            {
                AnPregeoStatus s = AnPregeoStatus.Ok;
                // The year goes into the SQL as a quoted literal, for example Anno = '2015', while
                // protocol and natura are bound as parameters.
                string sql = "SELECT COUNT(*) FROM arch2 WHERE Anno = '" + nAnno + "'";
                sql += " AND Protocollo = @Protocollo";
                sql += " AND Natura = @Natura";
                DataTable dt = new DataTable();
                // A null protocol or natura is sent as an empty string. It therefore matches only
                // rows holding empty text, never rows holding NULL.
                s = SelectQuery(sql, ref dt, new SQLiteParameter[] { new SQLiteParameter("@Protocollo", csProtocollo ?? string.Empty), new SQLiteParameter("@Natura", csNatura ?? string.Empty) });
                if (s != AnPregeoStatus.Ok)
                {
                    // Thrown so that the catch shows the status. The method then returns false,
                    // just as it does when no book exists.
                    throw new Exception("Custom Error: " + s);
                }
                if (dt.Rows.Count > 0)
                {
                    // COUNT(*) yields a single row, so the Rows check only guards against an empty
                    // result.
                    int count = System.Convert.ToInt32(dt.Rows[0][0]);
                    if (count > 0)
                    {
                        return true;
                    }
                }
                // The next ID is the maximum over the whole table plus one, whatever the year or
                // protocol.
                sql = "SELECT MAX(IDLibretto) FROM arch2";
                dt = new DataTable();
                s = SelectQuery(sql, ref dt);
                if (s != AnPregeoStatus.Ok)
                {
                    return false;
                }
                // MAX over an empty table returns one row holding NULL, and this check leaves nID
                // at 1 in that case.
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                {
                    nID = System.Convert.ToInt32(dt.Rows[0][0]) + 1;
                }
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return false;
        }
        /// <summary>
        /// When a match exists, nID receives the IDLibretto of the first matching row, and true is
        /// returned only if that ID is above zero. A zero ID falls through to the MAX+1 search. A
        /// null ID makes Convert throw, which is reported and returns false.
        /// </summary>
        public bool ExistLibretto1(int nAnno, string csProtocollo, string csNatura, out int nID)
        {
            nID = 1;
            try
            {
                AnPregeoStatus s = AnPregeoStatus.Ok;
                // Uses the same key as ExistLibretto, but selects the ID itself, so one query both
                // tests for the book and returns its ID.
                string sql = "SELECT IDLibretto FROM arch2 WHERE Anno = '" + nAnno + "'";
                sql += " AND Protocollo = @Protocollo";
                sql += " AND Natura = @Natura";
                DataTable dt = new DataTable();
                s = SelectQuery(sql, ref dt, new SQLiteParameter[] { new SQLiteParameter("@Protocollo", csProtocollo ?? string.Empty), new SQLiteParameter("@Natura", csNatura ?? string.Empty) });
                if (s != AnPregeoStatus.Ok)
                {
                    throw new Exception("Custom Error: " + s);
                }
                // When several rows match, only the first one returned is used, and no ORDER BY
                // decides which one that is.
                if (dt.Rows.Count > 0)
                {
                    nID = Convert.ToInt32(dt.Rows[0][0]);
                    if (nID > 0)
                    {
                        return true;
                    }
                }
                // Also reached with nID at 0 when the match had ID 0. Since that row exists, MAX
                // is not NULL and nID becomes MAX+1.
                sql = "SELECT MAX(IDLibretto) FROM arch2";
                dt = new DataTable();
                s = SelectQuery(sql, ref dt);
                if (s != AnPregeoStatus.Ok)
                {
                    return false;
                }
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                {
                    nID = System.Convert.ToInt32(dt.Rows[0][0]) + 1;
                }
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Writes the book described by the token: inserts when ExistLibretto finds no match,
        /// otherwise updates the row keyed by year, protocol and natura. IDLibretto, Datae and
        /// Versw are set only on insert. Fail is returned only after an exception, which has
        /// already been shown.
        /// </summary>
        public AnPregeoStatus AddOrUpdateLibretto(bool bElab, bool bInsertProposta)
        {
            // These reads run before the try block, so they need the token from ConnectToDb.
            // Without it, the NullReferenceException reaches the caller instead of becoming Fail.
            string csNomeDat = m_cPT.csNomeDat;
            int nAnno = m_cPT.nAnno;
            string csProtocollo = m_cPT.csProtocollo;
            string csNatura = m_cPT.csNatura;
            string csLibretto = m_cPT.csLibretto;
            string csAgg = m_cPT.csAgg;
            string csSur = m_cPT.csSur;
            string csStatoLib = string.Empty;
            // Only a StatoLibretto of exactly "E" is kept. An empty or any other value stores "I".
            if (StatoLibretto != string.Empty) if (StatoLibretto.Equals("E")) csStatoLib = "E"; else csStatoLib = "I"; else csStatoLib = "I";
            string csEstrattoAssociato = "N";
            // An empty agg is stored as "N" with EstrattoAssociato "N". Any non-empty agg is
            // stored as given with EstrattoAssociato "4".
            if (csAgg != string.Empty)
            {
                csEstrattoAssociato = "4";
            }
            else csAgg = "N";
            try
            {
                // ExistLibretto overwrites nID. With no match it holds MAX(IDLibretto)+1, which is
                // the ID inserted below; on a match the value is not used.
                int nID = 0;
                string csSql = string.Empty;
                // A failed existence query also returns false, so in that case the insert branch
                // runs.
                if (!ExistLibretto(nAnno, csProtocollo, csNatura, out nID))
                {
                    m_bExLib = false;
                    // Parts are not zero-padded, so 5 March 2015 at 9:07:02 is stored as "5/3/2015
                    // 9:7:2".
                    string csDataEntry = DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
                    // Versw is written as the literal '1000' rather than through a parameter.
                    csSql = "Insert Into arch2 (sur,Nomedat, Anno, Protocollo, Natura, Stato, Versw, Datae, dat, EstrattoAssociato, agg, IDLibretto, EstMedia, QuotaMedia)";
                    csSql += " values(@csSur,@csNomeDat,@nAnno,@csProtocollo,@csNatura,@csStato,'1000',@csDataEntry,@csLibretto,@csEstrattoAssociato,@csAgg,@nID, @EstMedia, @QuotaMedia)";
                    // ExistLibretto has just run SelectQuery, which leaves the connection closed,
                    // so it is opened here for the write.
                    if (m_cSqlite.State == ConnectionState.Closed)
                    {
                        m_cSqlite.Open();
                    }
                    SQLiteCommand cCommand = new SQLiteCommand(csSql, m_cSqlite);
                    // Parameters are added in a different order from where they appear in the SQL.
                    // SQLite binds them by name, so the order of the AddWithValue calls does not
                    // matter.
                    cCommand.Parameters.AddWithValue("@csNomeDat", csNomeDat);
                    cCommand.Parameters.AddWithValue("@nAnno", nAnno);
                    cCommand.Parameters.AddWithValue("@csProtocollo", csProtocollo);
                    cCommand.Parameters.AddWithValue("@csNatura", csNatura);
                    cCommand.Parameters.AddWithValue("@csStato", csStatoLib);
                    cCommand.Parameters.AddWithValue("@csDataEntry", csDataEntry);
                    cCommand.Parameters.AddWithValue("@csLibretto", csLibretto);
                    cCommand.Parameters.AddWithValue("@csEstrattoAssociato", csEstrattoAssociato);
                    cCommand.Parameters.AddWithValue("@csAgg", csAgg);
                    cCommand.Parameters.AddWithValue("@nID", nID);
                    cCommand.Parameters.AddWithValue("@EstMedia", m_cPT.EstMedia);
                    cCommand.Parameters.AddWithValue("@QuotaMedia", m_cPT.QuotaMedia);
                    cCommand.Parameters.AddWithValue("@csSur", csSur);
                    // A constraint or SQL error throws here, and the catch below shows it and
                    // closes the still-open connection.
                    cCommand.ExecuteNonQuery();
                    // Closing here keeps the precondition of SelectQuery, which opens the
                    // connection unconditionally.
                    if (m_cSqlite.State == ConnectionState.Open)
                    {
                        m_cSqlite.Close();
                    }
                }
                else
                {
                    // Records whether the last save overwrote an existing row rather than
                    // inserting one.
                    m_bExLib = true;
                    // The WHERE clause uses the same key values as the SET clause, so the key
                    // columns are rewritten with what they already hold, and every row with that
                    // key is updated.
                    csSql = "UPDATE arch2 SET Anno = @Anno";
                    csSql += ", Nomedat = @NomeDat";
                    csSql += ", Protocollo = @Protocollo";
                    csSql += ", Natura = @Natura";
                    csSql += ", Stato = @Stato";
                    csSql += ", dat = @dat";
                    csSql += ", EstrattoAssociato = @EstrattoAssociato";
                    csSql += ", agg = @agg";
                    csSql += ", EstMedia = @EstMedia";
                    csSql += ", QuotaMedia = @QuotaMedia";
                    csSql += ", sur = @sur";
                    csSql += " WHERE Anno = @AnnoEx";
                    csSql += " AND Protocollo = @ProtocolloEx";
                    csSql += " AND Natura = @NaturaEx";
                    if (m_cSqlite.State == ConnectionState.Closed) m_cSqlite.Open();
                    SQLiteCommand cCommand = new SQLiteCommand(csSql, m_cSqlite);
                    cCommand.Parameters.AddWithValue("@Anno", nAnno);
                    cCommand.Parameters.AddWithValue("@NomeDat", csNomeDat);
                    cCommand.Parameters.AddWithValue("@Protocollo", csProtocollo);
                    cCommand.Parameters.AddWithValue("@Natura", csNatura);
                    cCommand.Parameters.AddWithValue("@Stato", csStatoLib);
                    cCommand.Parameters.AddWithValue("@dat", csLibretto);
                    cCommand.Parameters.AddWithValue("@EstrattoAssociato", csEstrattoAssociato);
                    cCommand.Parameters.AddWithValue("@agg", csAgg);
                    cCommand.Parameters.AddWithValue("@EstMedia", m_cPT.EstMedia);
                    cCommand.Parameters.AddWithValue("@QuotaMedia", m_cPT.QuotaMedia);
                    cCommand.Parameters.AddWithValue("@sur", csSur);
                    cCommand.Parameters.AddWithValue("@AnnoEx", nAnno);
                    cCommand.Parameters.AddWithValue("@ProtocolloEx", csProtocollo);
                    cCommand.Parameters.AddWithValue("@NaturaEx", csNatura);
                    cCommand.ExecuteNonQuery();
                    if (m_cSqlite.State == ConnectionState.Open)
                    {
                        m_cSqlite.Close();
                    }
                }
                // The external step runs only after the row has been written. bElab and
                // bInsertProposta each trigger it, and the year as text is passed as the block
                // name.
                if (bElab || bInsertProposta)
                {
                    string csBlockName = nAnno.ToString();
                    // Natura is read again from the token rather than from the local copy, but
                    // both hold the same value.
                    AnPregeoLaunch.ProcessExec(csBlockName, csProtocollo, m_cPT.csNatura, PregeoPath);
                }
                // Rewrites the same row with Stato "E" after the external step. Every other column
                // gets the values already written above.
                if (bInsertProposta)
                {
                    // The message box is modal, so the Stato E rewrite waits until the user closes
                    // it.
                    MessageBox.Show("Elaborazione completata");
                    csStatoLib = "E";
                    csSql = "UPDATE arch2 SET Anno = @Anno";
                    csSql += ", Nomedat = @NomeDat";
                    csSql += ", Protocollo = @Protocollo";
                    csSql += ", Natura = @Natura";
                    csSql += ", Stato = @Stato";
                    csSql += ", dat = @dat";
                    csSql += ", EstrattoAssociato = @EstrattoAssociato";
                    csSql += ", agg = @agg";
                    csSql += ", EstMedia = @EstMedia";
                    csSql += ", QuotaMedia = @QuotaMedia";
                    csSql += ", sur = @sur";
                    csSql += " WHERE Anno = @AnnoEx";
                    csSql += " AND Protocollo = @ProtocolloEx";
                    csSql += " AND Natura = @NaturaEx";
                    if (m_cSqlite.State == ConnectionState.Closed) m_cSqlite.Open();
                    SQLiteCommand cCommand = new SQLiteCommand(csSql, m_cSqlite);
                    cCommand.Parameters.AddWithValue("@Anno", nAnno);
                    cCommand.Parameters.AddWithValue("@NomeDat", csNomeDat);
                    cCommand.Parameters.AddWithValue("@Protocollo", csProtocollo);
                    cCommand.Parameters.AddWithValue("@Natura", csNatura);
                    cCommand.Parameters.AddWithValue("@Stato", csStatoLib);
                    cCommand.Parameters.AddWithValue("@dat", csLibretto);
                    cCommand.Parameters.AddWithValue("@EstrattoAssociato", csEstrattoAssociato);
                    cCommand.Parameters.AddWithValue("@agg", csAgg);
                    cCommand.Parameters.AddWithValue("@EstMedia", m_cPT.EstMedia);
                    cCommand.Parameters.AddWithValue("@QuotaMedia", m_cPT.QuotaMedia);
                    cCommand.Parameters.AddWithValue("@sur", csSur);
                    cCommand.Parameters.AddWithValue("@AnnoEx", nAnno);
                    cCommand.Parameters.AddWithValue("@ProtocolloEx", csProtocollo);
                    cCommand.Parameters.AddWithValue("@NaturaEx", csNatura);
                    cCommand.ExecuteNonQuery();
                    if (m_cSqlite.State == ConnectionState.Open)
                    {
                        m_cSqlite.Close();
                    }
                }


                // Reached only when every write and the external step have returned without
                // throwing.
                return AnPregeoStatus.Ok;
            }
            catch (Exception exc)
            {
                // No transaction wraps the steps, so a failure after the first write leaves that
                // write in the table.
                MessageBox.Show(exc.Message);
                // The connection may still be open when ExecuteNonQuery threw. Closing it here
                // keeps SelectQuery's closed-on-entry precondition.
                if (m_cSqlite != null && m_cSqlite.State != ConnectionState.Closed)
                {
                    m_cSqlite.Close();
                }
            }
            return AnPregeoStatus.Fail;
        }

        /// <summary>
        /// Overload for queries without parameters. The empty array adds nothing to the command.
        /// </summary>
        public AnPregeoStatus SelectQuery(string csQuery, ref DataTable dt)
        {
            return SelectQuery(csQuery, ref dt, new SQLiteParameter[0]);
        }

        /// <summary>
        /// dt is replaced with a new table before the query, so on Fail the caller gets an empty
        /// table. An empty query returns BadParam and leaves dt untouched. Only SQLiteException is
        /// caught here. m_csError keeps the last SQLite message and is not cleared on success.
        /// </summary>
        private AnPregeoStatus SelectQuery(string csQuery, ref DataTable dt, SQLiteParameter[] aParams)
        {
            if (csQuery == string.Empty)
            {
                return AnPregeoStatus.BadParam;
            }
            dt = new DataTable();
            try
            {
                // Open is called without checking the connection state, so the connection must be
                // closed on entry. Both the success path and the SQLite-error path close it again
                // before returning.
                m_cSqlite.Open();
                SQLiteCommand cCommand = null;
                cCommand = m_cSqlite.CreateCommand();
                cCommand.CommandText = csQuery;
                cCommand.Parameters.AddRange(aParams);
                // Fill finds the connection already open and leaves it open, so the Close calls
                // below are what end it.
                SQLiteDataAdapter cDataAdapter = new SQLiteDataAdapter(cCommand);
                cDataAdapter.Fill(dt);
            }
            catch (SQLiteException cSQLiteException)
            {
                m_csError = cSQLiteException.Message;
                m_cSqlite.Close();
                return AnPregeoStatus.Fail;
            }
            m_cSqlite.Close();
            return AnPregeoStatus.Ok;
        }
        /// <summary>
        /// Builds the grid query from the status filter, the year and the protocol prefix, newest
        /// IDLibretto first. For example, Elab with year 2015 and protocol 12 gives WHERE Stato =
        /// 'E' AND Anno LIKE '2015' AND Protocollo LIKE '12%'. On failure the grid keeps its
        /// previous data.
        /// </summary>
        public AnPregeoStatus FillGrid(AnPregeoElab cStatus)
        {
            m_cCurElabStatus = cStatus;
            string csSql = "select * from arch2 ";
            int nCount = csSql.Length;
            string csAggAnd = string.Empty;
            // The year and protocol are bound as parameters, while the status letters are fixed
            // literals chosen below.
            List<SQLiteParameter> cParams = new List<SQLiteParameter>();
            // The label is reset to "Tutti" first and overwritten below for any other status.
            m_btnElabStatus.Text = "Stato [Tutti]";
            if (cStatus != AnPregeoElab.Tutti)
            {
                if (cStatus == AnPregeoElab.Elab)
                {
                    csSql += " WHERE Stato = 'E' ";
                    m_btnElabStatus.Text = "Stato [E]";
                }
                else if (cStatus == AnPregeoElab.Inserito)
                {
                    csSql += " WHERE Stato = 'I' ";
                    m_btnElabStatus.Text = "Stato [I]";
                }
                else if (cStatus == AnPregeoElab.Errore)
                {
                    // Errore filters on the letter "B", not "E".
                    csSql += " WHERE Stato = 'B' ";
                    m_btnElabStatus.Text = "Stato [B]";
                }
                // Once a status clause exists, later conditions must be joined with AND. Without a
                // status clause the first condition needs WHERE.
                csAggAnd = " AND ";
            }
            else
            {
                csAggAnd = " WHERE ";
            }
            if (m_csCurAnno != string.Empty)
            {
                // The year is matched with LIKE and no wildcard added, so it must match the whole
                // stored value.
                csSql += csAggAnd + @" Anno LIKE @Anno";
                cParams.Add(new SQLiteParameter("@Anno", m_csCurAnno));
                csAggAnd = " AND ";
            }
            if (m_csCurProt != string.Empty)
            {
                csSql += csAggAnd + @" Protocollo LIKE @Prot";
                // The protocol is a prefix match: "12" also finds "120" and "1234".
                cParams.Add(new SQLiteParameter("@Prot", m_csCurProt + "%"));
                csAggAnd = " AND ";
            }
            // IDs from ExistLibretto grow by one per insert, so the most recent insert is listed
            // first.
            csSql += " ORDER BY IDLibretto DESC ";
            DataTable dt = null;
            // The button label and m_cCurElabStatus are already updated before this call. After a
            // failure they can therefore name a filter that the grid does not show.
            AnPregeoStatus cSts = SelectQuery(csSql, ref dt, cParams.ToArray());
            if (cSts == AnPregeoStatus.Ok)
            {
                // The DataTable replaces the designer's BindingSource as the grid's source, and
                // the fixed columns bind to it by DataPropertyName.
                m_cDataList.DataSource = dt;
            }
            return cSts;
        }

        /// <summary>
        /// Saves the dat text of the selected row to CurDatFile as UTF-8, replacing any existing
        /// file, then loads that file into the graphic view. BadParam is returned when the owner
        /// has not set CurDatFile.
        /// </summary>
        public AnPregeoStatus DoStoreLib()
        {
            if (m_csCurDatFile == string.Empty)
            {
                return AnPregeoStatus.BadParam;
            }
            try
            {
                // Only the dat text is used here. The ID output of GetDataFromField is not needed.
                int nDummy = 0;
                string csData = string.Empty;
                // GetDataFromField shows its own message when nothing is selected, so a Fail here
                // adds no further message.
                AnPregeoStatus cSts = GetDataFromField("dat", ref csData, ref nDummy);
                if (cSts == AnPregeoStatus.Ok)
                {

                    // Encoding.UTF8 makes the writer put a byte-order mark at the start of the
                    // file.
                    using (StreamWriter cWriteStream = new StreamWriter(m_csCurDatFile, false, System.Text.Encoding.UTF8))
                    {
                        cWriteStream.Write(csData);
                        cWriteStream.Flush();
                        cWriteStream.Close();
                        cWriteStream.Dispose();
                    }
                    // The file is written before loading, so a failed load leaves the new file on
                    // disk and the drawing already cleared.
                    if (!DoLoadLibretto(m_csCurDatFile))
                    {
                        return AnPregeoStatus.Fail;
                    }
                    return AnPregeoStatus.Ok;
                }
                return AnPregeoStatus.Fail;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return AnPregeoStatus.Fail;
            }
        }

        /// <summary>
        /// Reads the field from the DataRow behind the selected row, not from a grid column. Hidden
        /// columns such as dat and Diagnostici can therefore be read, and a name missing from the
        /// table is reported and returns Fail.
        /// </summary>
        public AnPregeoStatus GetDataFromField(string csField, ref string csData, ref int nIDLibretto)
        {
            try
            {
                // Cleared first, so a Fail caused by an empty selection returns an empty string.
                csData = "";
                DataGridViewSelectedCellCollection r = m_cDataList.SelectedCells;
                // With full-row selection the selected-cells collection normally holds every cell
                // of the row, so the selected-rows branch below usually supplies the value.
                if (r.Count == 1)
                {
                    foreach (DataGridViewCell c in r)
                    {
                        DataGridViewRow row = c.OwningRow;
                        // FillGrid binds a DataTable, so each bound row wraps a DataRowView, and
                        // its Row gives access to every table column.
                        DataRow dr = (row.DataBoundItem as DataRowView).Row;
                        csData = dr[csField].ToString();
                        // IDLibretto is read on every request. A NULL ID throws, so the whole call
                        // returns Fail even though the field itself was read.
                        nIDLibretto = System.Convert.ToInt32(dr["IDLibretto"]);
                    }
                }
                else
                {
                    DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection = m_cDataList.SelectedRows;
                    // MultiSelect is off, so at most one row can be selected, and an empty
                    // selection falls into the else branch.
                    if (dataGridViewSelectedRowCollection.Count == 1)
                    {
                        foreach (DataGridViewRow c in dataGridViewSelectedRowCollection)
                        {
                            DataRow dataRow = (c.DataBoundItem as DataRowView).Row;
                            csData = dataRow[csField].ToString();
                            nIDLibretto = System.Convert.ToInt32(dataRow["IDLibretto"]);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cliccare in una cella");
                        return AnPregeoStatus.Fail;
                    }
                }
                return AnPregeoStatus.Ok;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return AnPregeoStatus.Fail;
            }
        }


        /// <summary>
        /// Cycles the filter Tutti, Elab, Inserito, Errore and back to Tutti, requerying each time.
        /// </summary>
        private void m_btnElabStatus_Click(object sender, EventArgs e)
        {
            if (m_cCurElabStatus == AnPregeoElab.Tutti)
            {
                m_cCurElabStatus = AnPregeoElab.Elab;
            }
            else if (m_cCurElabStatus == AnPregeoElab.Elab)
            {
                m_cCurElabStatus = AnPregeoElab.Inserito;
            }
            else if (m_cCurElabStatus == AnPregeoElab.Inserito)
            {
                m_cCurElabStatus = AnPregeoElab.Errore;
            }
            else if (m_cCurElabStatus == AnPregeoElab.Errore)
            {
                m_cCurElabStatus = AnPregeoElab.Tutti;
            }
            // Requeries with the new filter, and FillGrid also updates the button label.
            FillGrid(m_cCurElabStatus);
        }

        /// <summary>
        /// Every keystroke requeries the grid with the new year.
        /// </summary>
        private void m_csAnno_TextChanged(object sender, EventArgs e)
        {
            // Each change copies the text and requeries. A partly typed year such as "201" matches
            // no row, because LIKE gets no wildcard.
            m_csCurAnno = m_csAnno.Text;
            FillGrid(m_cCurElabStatus);
        }

        private void m_csProt_TextChanged(object sender, EventArgs e)
        {
            // Same as the year box, except that the protocol is matched as a prefix.
            m_csCurProt = m_csProt.Text;
            FillGrid(m_cCurElabStatus);
        }

        /// <summary>
        /// Shows the Diagnostici text of the selected row. When GetDataFromField fails, it has
        /// already shown its own message.
        /// </summary>
        private void m_btnDiagnostica_Click(object sender, EventArgs e)
        {
            string csDiag = "";
            int nDummy = 0;
            AnPregeoStatus cSts = GetDataFromField("Diagnostici", ref csDiag, ref nDummy);
            if (cSts == AnPregeoStatus.Ok)
            {
                // The version banner precedes the diagnostics text of the selected row.
                csDiag = m_csVer + csDiag;
                MessageBox.Show(csDiag);
            }
        }

        private void m_btnApri_Click(object sender, EventArgs e)
        {
            if (this.OwnerDoOpen != null)
            {
                // Forwarded with the Apri button as sender and the original event arguments.
                OwnerDoOpen(sender, e);
            }
        }

        private void m_btnPane01_Click(object sender, EventArgs e)
        {
            // Pane 1 is the book list, and switching to it needs no data.
            DoPush(1);
        }

        private void m_btnPane02_Click(object sender, EventArgs e)
        {
            // Pane 2 is the graphic view, and switching to it first stores and loads the selected
            // book.
            DoPush(2);
        }

        /// <summary>
        /// The graphic pane is shown only if the selected book was stored and loaded. Any index
        /// other than 1 or 2 does nothing.
        /// </summary>
        private void DoPush(int nIndex)
        {
            if (nIndex == 1)
            {
                // Coral marks the active pane button and its bar, and DimGray marks the inactive
                // button.
                m_btnPane01.ForeColor = Color.Coral;
                m_lbl01.Visible = true;
                m_btnPane02.ForeColor = Color.DimGray;
                m_lbl02.Visible = false;
                m_cGroup01.Visible = true;
                m_cGroup02.Visible = false;
            }
            else if (nIndex == 2)
            {
                // When DoStoreLib fails, the list pane stays visible and both buttons keep their
                // colours.
                if (DoStoreLib() == AnPregeoStatus.Ok)
                {
                    m_btnPane01.ForeColor = Color.DimGray;
                    m_lbl01.Visible = false;
                    m_btnPane02.ForeColor = Color.Coral;
                    m_lbl02.Visible = true;
                    m_cGroup01.Visible = false;
                    m_cGroup02.Visible = true;
                    pictureBox1.Invalidate();
                }
            }
        }

        /// <summary>
        /// The drawing and survey are cleared before import so nothing from the previous book
        /// remains. A non-zero import status aborts before any processing.
        /// </summary>
        private bool DoLoadLibretto(string csPathFile)
        {
            if (csPathFile == string.Empty)
            {
                return false;
            }
            // Both are cleared before the import is tried, so a failed import leaves an empty
            // view.
            m_Cad.Clear();
            m_cSurvey.Clear();
            int statusCode = Melbelix.EngineImport(m_hEngine, csPathFile, 1);
            if (statusCode != 0)
            {
                MessageBox.Show("Error opening file " + csPathFile);
                return false;
            }
            // Called only after a successful import and before processing.
            Melbelix.LeicaFixGpsSurvey(m_hEngine);
            // These expressions evaluate to 1 for option 200 and 0 for option 201.
            Melbelix.OptSet(m_hEngine, 200, (double)(true ? 1 : 0));
            Melbelix.OptSet(m_hEngine, 201, (double)(true ? 0 : 1));
            // Processed once here. InterfaceUpdate below clears the drawing and processes again,
            // now with the affine state just set.
            Melbelix.EngineProcess(m_hEngine, m_hHost);
            // The affine transform is activated only when the update returns 1.
            if (Melbelix.AffineUpdate(m_hEngine) == 1)
            {
                Melbelix.AffineSetActive(m_hEngine, 1);
            }
            // The canvas is resized before fitting the extents, so the fit uses the current size
            // of the picture box.
            Melbelix.CadResize(m_hCad, pictureBox1.Width, pictureBox1.Height);
            Melbelix.CadZoomExtent(m_hCad);
            Melbelix.RasterZoom(m_hRaster, 0.8);
            // InterfaceUpdate refits the extents, repeats the 0.8 raster zoom and reports any
            // engine errors.
            InterfaceUpdate(true);
            return true;
        }
        /// <summary>
        /// Clears and reprocesses the drawing, then shows each engine error in its own message box.
        /// bZooExt also refits the view to the extents.
        /// </summary>
        private void InterfaceUpdate(bool bZooExt)
        {
            m_Cad.Clear();
            Melbelix.EngineProcess(m_hEngine, m_hHost);
            // The error list is read only when the status is non-zero.
            int statusCode = Melbelix.GetErrorStatus(m_hEngine);
            if (statusCode != 0)
            {
                int cnt = Melbelix.GetErrorCount(m_hEngine);
                // Indices run from 0 to count minus 1, so a count of 3 reads errors 0, 1 and 2.
                for (int i = 0; i < cnt; i++)
                {
                    string message = "";
                    Melbelix.GetErrorAt(m_hEngine, i, out message);
                    MessageBox.Show(message);
                }
            }
            if (bZooExt)
            {
                Melbelix.CadZoomExtent(m_hCad);
                Melbelix.RasterZoom(m_hRaster, 0.8);
            }
            pictureBox1.Invalidate();
        }
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The device context must be released before the Graphics object is used again.
            System.IntPtr hDC = g.GetHdc();
            // Draws through the native handle, so m_Cad must already exist from AnPregeoCreateCad.
            m_Cad.Draw(hDC);
            g.ReleaseHdc(hDC);
        }
        /// <summary>
        /// A middle-button double-click fits the whole drawing again, with the same 0.8 raster zoom
        /// used after loading.
        /// </summary>
        private void pictureBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The sender check ties the refit to the canvas, and only the middle button triggers
            // it.
            if ((sender == pictureBox1) && (e.Button == MouseButtons.Middle))
            {
                Melbelix.CadZoomExtent(m_hCad);
                Melbelix.RasterZoom(m_hRaster, 0.8);
                pictureBox1.Invalidate();
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Focus goes to the picture box so that wheel events, which go to the focused control,
            // reach it.
            pictureBox1.Focus();
            if (m_bPan)
            {
                int ex = e.X;
                int ey = e.Y;
                int w = pictureBox1.Width / 2;
                int h = pictureBox1.Height / 2;
                // Passes the previous and current mouse positions, then stores the current one, so
                // each move pans only by the step since the last event.
                Melbelix.RasterPan(m_hRaster, (int)m_PanX, (int)m_PanY, ex, ey);
                m_PanX = ex;
                m_PanY = ey;
                pictureBox1.Invalidate();
                return;
            }
            // When not panning, the pointer is converted to drawing coordinates and formatted with
            // two decimals. For example, x 12.346 and y 4.1 give "X:12.35 Y:4.10".
            if (sender == pictureBox1)
            {
                double x, y;
                m_Cad.GetXY(e.X, e.Y, out x, out y);
                string c = string.Format("X:{0:0.00} Y:{1:0.00}", x, y);
            }
        }

        /// <summary>
        /// The left button starts panning and returns at once. The right button passes the clicked
        /// point and the canvas centre, then zooms by 2. For example, a 401×273 canvas gives a
        /// centre of 200,136 by integer division.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The start point is stored together with the flag, so the first MouseMove pans
                // from this position.
                m_PanX = e.X;
                m_PanY = e.Y;
                m_bPan = true;
                return;
            }
            if ((sender == pictureBox1) && (e.Button == MouseButtons.Right))
            {
                // The right button recentres on the clicked point and then doubles the raster
                // zoom.
                int ex = (int)e.X;
                int ey = (int)e.Y;
                int w = pictureBox1.Width / 2;
                int h = pictureBox1.Height / 2;
                Melbelix.RasterPan(m_hRaster, ex, ey, w, h);
                Melbelix.RasterZoom(m_hRaster, 2);
                pictureBox1.Invalidate();
                return;
            }
            if ((sender == pictureBox1) && (e.Button == MouseButtons.Left))
            {
                m_Cad.GetXY(e.X, e.Y, out m_cLastPoint.X, out m_cLastPoint.Y);
                return;
            }
        }
        /// <summary>
        /// Releasing the left button ends the pan started in MouseDown.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button clears the flag, matching the button that set it in
                // MouseDown.
                m_bPan = false;
            }
        }

        private void m_btnSalva_Click(object sender, EventArgs e)
        {
            // The text comes from the token's nAnno through ToString in ConnectToDb, so it parses
            // back to the same number.
            int nAnno = Convert.ToInt32(m_csAnno2.Text);
            string csProtocollo = m_csProt2.Text;
            int nId = 0;
            // The year and protocol text boxes are disabled and filled from the token in
            // ConnectToDb. The existence check therefore uses the same key that
            // AddOrUpdateLibretto writes.
            if (ExistLibretto(nAnno, csProtocollo, m_cPT.csNatura, out nId))
            {
                // Overwriting needs an explicit Yes. Saying No leaves the table untouched and
                // keeps the pane open.
                DialogResult r = MessageBox.Show("Il Libretto " + nAnno + "-" + csProtocollo + " è presente in archivio.\nVuoi sovrascriverlo?", "Analist", MessageBoxButtons.YesNo);
                if (r == DialogResult.No)
                {
                    return;
                }
            }
            // bElab is always true here, so saving always starts the external step. The final
            // Stato "E" rewrite depends on the static ExportProposta flag.
            if (this.AddOrUpdateLibretto(true, m_bExportProposta) != AnPregeoStatus.Ok)
            {
                // AddOrUpdateLibretto has already shown the underlying exception, and this message
                // follows it.
                MessageBox.Show("Errore inserimento libretto");
                return;
            }
            // The owner is asked to close only after a successful save. Answering No above returns
            // without saving.
            if (OwnerDoClose != null)
            {
                OwnerDoClose(sender, e);
            }
        }

        /// <summary>
        /// Returns "N" both for an empty path (BadParam) and for a missing file (Ok). An existing
        /// empty file gives an empty string. Every line gets "\r\n", so "a\nb" becomes
        /// "a\r\nb\r\n".
        /// </summary>
        public static AnPregeoStatus ConvertFileIntoString(string csFilePath, out string csData)
        {
            csData = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(csFilePath))
                {
                    csData = "N";
                    return AnPregeoStatus.BadParam;
                }
                if (!File.Exists(csFilePath))
                {
                    csData = "N";
                    return AnPregeoStatus.Ok;
                }
                string line = string.Empty;
                string csDatFile = csFilePath;
                // ReadLine splits on \r\n, \n or \r, so mixed line endings all come out as \r\n.
                System.IO.StreamReader file = new System.IO.StreamReader(csDatFile);
                while ((line = file.ReadLine()) != null)
                {
                    csData = csData + line + "\r\n";
                }
                file.Close();
                // When reading throws, the catch shows the message and returns Fail, with csData
                // holding the lines read so far.
                return AnPregeoStatus.Ok;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                return AnPregeoStatus.Fail;
            }
        }

        /// <summary>
        /// Disposes the designer container and then lets the base control dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds three 413×356 group boxes, with the list pane at 3,60 and the
        /// other two placed elsewhere until the constructor moves them. The grid is read-only with
        /// single full-row selection, and the picture box gets the paint and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.m_cGroup01 = new GroupBox();
            this.m_btnApri = new Button();
            this.m_btnDiagnostica = new Button();
            this.m_lblProt = new Label();
            this.m_csProt = new TextBox();
            this.m_lblAnno = new Label();
            this.m_csAnno = new TextBox();
            this.m_btnElabStatus = new Button();
            this.m_cDataList = new DataGridView();
            this.annoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.protocolloDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.statoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.Diagnostici = new DataGridViewTextBoxColumn();
            this.dat = new DataGridViewTextBoxColumn();
            this.IDLibretto = new DataGridViewTextBoxColumn();
            this.agg = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.tableArch2BindingSource = new BindingSource(this.components);
            this.m_lbl02 = new PictureBox();
            this.m_lbl01 = new PictureBox();
            this.m_btnPane02 = new Button();
            this.m_btnPane01 = new Button();
            this.m_cGroup02 = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.m_cGroup03 = new GroupBox();
            this.m_btnSalva = new Button();
            this.m_lblProt2 = new Label();
            this.m_csProt2 = new TextBox();
            this.m_lblAnno2 = new Label();
            this.m_csAnno2 = new TextBox();
            this.m_cGroup01.SuspendLayout();
            ((ISupportInitialize)(this.m_cDataList)).BeginInit();
            ((ISupportInitialize)(this.tableArch2BindingSource)).BeginInit();
            ((ISupportInitialize)(this.m_lbl02)).BeginInit();
            ((ISupportInitialize)(this.m_lbl01)).BeginInit();
            this.m_cGroup02.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.m_cGroup03.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cGroup01
            // 
            this.m_cGroup01.Controls.Add(this.m_btnApri);
            this.m_cGroup01.Controls.Add(this.m_btnDiagnostica);
            this.m_cGroup01.Controls.Add(this.m_lblProt);
            this.m_cGroup01.Controls.Add(this.m_csProt);
            this.m_cGroup01.Controls.Add(this.m_lblAnno);
            this.m_cGroup01.Controls.Add(this.m_csAnno);
            this.m_cGroup01.Controls.Add(this.m_btnElabStatus);
            this.m_cGroup01.Controls.Add(this.m_cDataList);
            this.m_cGroup01.FlatStyle = FlatStyle.Flat;
            this.m_cGroup01.ForeColor = Color.Maroon;
            this.m_cGroup01.Location = new Point(3, 60);
            this.m_cGroup01.Margin = new Padding(0);
            this.m_cGroup01.Name = "m_cGroup01";
            this.m_cGroup01.Size = new Size(413, 356);
            this.m_cGroup01.TabIndex = 12;
            this.m_cGroup01.TabStop = false;
            // 
            // m_btnApri
            // 
            this.m_btnApri.BackColor = Color.DeepSkyBlue;
            this.m_btnApri.FlatAppearance.BorderSize = 0;
            this.m_btnApri.FlatStyle = FlatStyle.Flat;
            this.m_btnApri.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnApri.ForeColor = Color.Cornsilk;
            this.m_btnApri.Location = new Point(330, 13);
            this.m_btnApri.Name = "m_btnApri";
            this.m_btnApri.Size = new Size(75, 55);
            this.m_btnApri.TabIndex = 19;
            this.m_btnApri.Text = "Apri";
            this.m_btnApri.UseVisualStyleBackColor = false;
            this.m_btnApri.Click += new EventHandler(this.m_btnApri_Click);
            // 
            // m_btnDiagnostica
            // 
            this.m_btnDiagnostica.BackColor = Color.YellowGreen;
            this.m_btnDiagnostica.FlatAppearance.BorderSize = 0;
            this.m_btnDiagnostica.FlatStyle = FlatStyle.Flat;
            this.m_btnDiagnostica.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnDiagnostica.ForeColor = Color.Cornsilk;
            this.m_btnDiagnostica.Location = new Point(249, 13);
            this.m_btnDiagnostica.Name = "m_btnDiagnostica";
            this.m_btnDiagnostica.Size = new Size(75, 55);
            this.m_btnDiagnostica.TabIndex = 18;
            this.m_btnDiagnostica.Text = "Diagnostica";
            this.m_btnDiagnostica.UseVisualStyleBackColor = false;
            this.m_btnDiagnostica.Click += new EventHandler(this.m_btnDiagnostica_Click);
            // 
            // m_lblProt
            // 
            this.m_lblProt.AutoSize = true;
            this.m_lblProt.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblProt.ForeColor = Color.Maroon;
            this.m_lblProt.Location = new Point(88, 46);
            this.m_lblProt.Name = "m_lblProt";
            this.m_lblProt.Size = new Size(83, 20);
            this.m_lblProt.TabIndex = 17;
            this.m_lblProt.Text = "Protocollo:";
            // 
            // m_csProt
            // 
            this.m_csProt.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_csProt.Location = new Point(177, 43);
            this.m_csProt.Name = "m_csProt";
            this.m_csProt.Size = new Size(66, 26);
            this.m_csProt.TabIndex = 16;
            this.m_csProt.TextChanged += new EventHandler(this.m_csProt_TextChanged);
            // 
            // m_lblAnno
            // 
            this.m_lblAnno.AutoSize = true;
            this.m_lblAnno.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAnno.ForeColor = Color.Maroon;
            this.m_lblAnno.Location = new Point(120, 16);
            this.m_lblAnno.Name = "m_lblAnno";
            this.m_lblAnno.Size = new Size(51, 20);
            this.m_lblAnno.TabIndex = 15;
            this.m_lblAnno.Text = "Anno:";
            // 
            // m_csAnno
            // 
            this.m_csAnno.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_csAnno.Location = new Point(177, 13);
            this.m_csAnno.Name = "m_csAnno";
            this.m_csAnno.Size = new Size(66, 26);
            this.m_csAnno.TabIndex = 14;
            this.m_csAnno.TextChanged += new EventHandler(this.m_csAnno_TextChanged);
            // 
            // m_btnElabStatus
            // 
            this.m_btnElabStatus.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_btnElabStatus.FlatAppearance.BorderSize = 0;
            this.m_btnElabStatus.FlatStyle = FlatStyle.Flat;
            this.m_btnElabStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnElabStatus.ForeColor = Color.Cornsilk;
            this.m_btnElabStatus.Location = new Point(7, 13);
            this.m_btnElabStatus.Name = "m_btnElabStatus";
            this.m_btnElabStatus.Size = new Size(75, 55);
            this.m_btnElabStatus.TabIndex = 13;
            this.m_btnElabStatus.Text = "Stato";
            this.m_btnElabStatus.UseVisualStyleBackColor = false;
            this.m_btnElabStatus.Click += new EventHandler(this.m_btnElabStatus_Click);
            // 
            // m_cDataList
            // 
            this.m_cDataList.AllowUserToAddRows = false;
            this.m_cDataList.AllowUserToDeleteRows = false;
            this.m_cDataList.AllowUserToOrderColumns = true;
            this.m_cDataList.AutoGenerateColumns = false;
            this.m_cDataList.BackgroundColor = Color.White;
            this.m_cDataList.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.m_cDataList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Maroon;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.m_cDataList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_cDataList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_cDataList.Columns.AddRange(new DataGridViewColumn[] {
            this.annoDataGridViewTextBoxColumn,
            this.protocolloDataGridViewTextBoxColumn,
            this.statoDataGridViewTextBoxColumn,
            this.Diagnostici,
            this.dat,
            this.IDLibretto,
            this.agg,
            this.Column1});
            this.m_cDataList.DataSource = this.tableArch2BindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Maroon;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.m_cDataList.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_cDataList.GridColor = Color.Khaki;
            this.m_cDataList.Location = new Point(7, 75);
            this.m_cDataList.MultiSelect = false;
            this.m_cDataList.Name = "m_cDataList";
            this.m_cDataList.ReadOnly = true;
            this.m_cDataList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.m_cDataList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_cDataList.Size = new Size(398, 273);
            this.m_cDataList.TabIndex = 12;
            // 
            // annoDataGridViewTextBoxColumn
            // 
            this.annoDataGridViewTextBoxColumn.DataPropertyName = "Anno";
            this.annoDataGridViewTextBoxColumn.HeaderText = "Anno";
            this.annoDataGridViewTextBoxColumn.Name = "annoDataGridViewTextBoxColumn";
            this.annoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // protocolloDataGridViewTextBoxColumn
            // 
            this.protocolloDataGridViewTextBoxColumn.DataPropertyName = "Protocollo";
            this.protocolloDataGridViewTextBoxColumn.HeaderText = "Protocollo";
            this.protocolloDataGridViewTextBoxColumn.Name = "protocolloDataGridViewTextBoxColumn";
            this.protocolloDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // statoDataGridViewTextBoxColumn
            // 
            this.statoDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.statoDataGridViewTextBoxColumn.DataPropertyName = "Stato";
            this.statoDataGridViewTextBoxColumn.HeaderText = "Stato";
            this.statoDataGridViewTextBoxColumn.Name = "statoDataGridViewTextBoxColumn";
            this.statoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Diagnostici
            // 
            this.Diagnostici.DataPropertyName = "Diagnostici";
            this.Diagnostici.HeaderText = "Diagnostici";
            this.Diagnostici.Name = "Diagnostici";
            this.Diagnostici.ReadOnly = true;
            this.Diagnostici.Visible = false;
            // 
            // dat
            // 
            this.dat.DataPropertyName = "dat";
            this.dat.HeaderText = "dat";
            this.dat.Name = "dat";
            this.dat.ReadOnly = true;
            this.dat.Visible = false;
            // 
            // IDLibretto
            // 
            this.IDLibretto.DataPropertyName = "IDLibretto";
            this.IDLibretto.HeaderText = "IDLibretto";
            this.IDLibretto.Name = "IDLibretto";
            this.IDLibretto.ReadOnly = true;
            this.IDLibretto.Visible = false;
            // 
            // agg
            // 
            this.agg.DataPropertyName = "agg";
            this.agg.HeaderText = "agg";
            this.agg.Name = "agg";
            this.agg.ReadOnly = true;
            this.agg.Visible = false;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "agg";
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            // 
            // tableArch2BindingSource
            // 
            this.tableArch2BindingSource.DataSource = typeof(TableArch2);
            // 
            // m_lbl02
            // 
            this.m_lbl02.BackColor = Color.Coral;
            this.m_lbl02.BackgroundImageLayout = ImageLayout.None;
            this.m_lbl02.Location = new Point(99, 56);
            this.m_lbl02.Margin = new Padding(0);
            this.m_lbl02.Name = "m_lbl02";
            this.m_lbl02.Size = new Size(83, 4);
            this.m_lbl02.TabIndex = 27;
            this.m_lbl02.TabStop = false;
            this.m_lbl02.Visible = false;
            // 
            // m_lbl01
            // 
            this.m_lbl01.BackColor = Color.Coral;
            this.m_lbl01.BackgroundImageLayout = ImageLayout.None;
            this.m_lbl01.Location = new Point(10, 56);
            this.m_lbl01.Margin = new Padding(0);
            this.m_lbl01.Name = "m_lbl01";
            this.m_lbl01.Size = new Size(83, 4);
            this.m_lbl01.TabIndex = 26;
            this.m_lbl01.TabStop = false;
            // 
            // m_btnPane02
            // 
            this.m_btnPane02.BackColor = Color.Transparent;
            this.m_btnPane02.FlatAppearance.BorderSize = 0;
            this.m_btnPane02.FlatStyle = FlatStyle.Flat;
            this.m_btnPane02.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnPane02.ForeColor = Color.DimGray;
            this.m_btnPane02.Location = new Point(99, 19);
            this.m_btnPane02.Name = "m_btnPane02";
            this.m_btnPane02.Size = new Size(83, 38);
            this.m_btnPane02.TabIndex = 25;
            this.m_btnPane02.Text = "Grafica";
            this.m_btnPane02.UseVisualStyleBackColor = false;
            this.m_btnPane02.Click += new EventHandler(this.m_btnPane02_Click);
            // 
            // m_btnPane01
            // 
            this.m_btnPane01.BackColor = Color.Transparent;
            this.m_btnPane01.FlatAppearance.BorderSize = 0;
            this.m_btnPane01.FlatStyle = FlatStyle.Flat;
            this.m_btnPane01.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnPane01.ForeColor = Color.Coral;
            this.m_btnPane01.Location = new Point(10, 19);
            this.m_btnPane01.Name = "m_btnPane01";
            this.m_btnPane01.Size = new Size(83, 38);
            this.m_btnPane01.TabIndex = 24;
            this.m_btnPane01.Text = "Libretti";
            this.m_btnPane01.UseVisualStyleBackColor = false;
            this.m_btnPane01.Click += new EventHandler(this.m_btnPane01_Click);
            // 
            // m_cGroup02
            // 
            this.m_cGroup02.Controls.Add(this.pictureBox1);
            this.m_cGroup02.Location = new Point(65, 376);
            this.m_cGroup02.Name = "m_cGroup02";
            this.m_cGroup02.Size = new Size(413, 356);
            this.m_cGroup02.TabIndex = 28;
            this.m_cGroup02.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(6, 75);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(401, 273);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDoubleClick += new MouseEventHandler(this.pictureBox1_MouseDoubleClick);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // m_cGroup03
            // 
            this.m_cGroup03.Controls.Add(this.m_btnSalva);
            this.m_cGroup03.Controls.Add(this.m_lblProt2);
            this.m_cGroup03.Controls.Add(this.m_csProt2);
            this.m_cGroup03.Controls.Add(this.m_lblAnno2);
            this.m_cGroup03.Controls.Add(this.m_csAnno2);
            this.m_cGroup03.Location = new Point(432, 61);
            this.m_cGroup03.Name = "m_cGroup03";
            this.m_cGroup03.Size = new Size(413, 356);
            this.m_cGroup03.TabIndex = 29;
            this.m_cGroup03.TabStop = false;
            this.m_cGroup03.Visible = false;
            // 
            // m_btnSalva
            // 
            this.m_btnSalva.BackColor = Color.DeepSkyBlue;
            this.m_btnSalva.FlatAppearance.BorderSize = 0;
            this.m_btnSalva.FlatStyle = FlatStyle.Flat;
            this.m_btnSalva.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSalva.ForeColor = Color.Cornsilk;
            this.m_btnSalva.Location = new Point(332, 13);
            this.m_btnSalva.Name = "m_btnSalva";
            this.m_btnSalva.Size = new Size(75, 55);
            this.m_btnSalva.TabIndex = 22;
            this.m_btnSalva.Text = "Salva";
            this.m_btnSalva.UseVisualStyleBackColor = false;
            this.m_btnSalva.Click += new EventHandler(this.m_btnSalva_Click);
            // 
            // m_lblProt2
            // 
            this.m_lblProt2.AutoSize = true;
            this.m_lblProt2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblProt2.ForeColor = Color.Maroon;
            this.m_lblProt2.Location = new Point(129, 183);
            this.m_lblProt2.Name = "m_lblProt2";
            this.m_lblProt2.Size = new Size(83, 20);
            this.m_lblProt2.TabIndex = 21;
            this.m_lblProt2.Text = "Protocollo:";
            // 
            // m_csProt2
            // 
            this.m_csProt2.Enabled = false;
            this.m_csProt2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_csProt2.Location = new Point(218, 180);
            this.m_csProt2.Name = "m_csProt2";
            this.m_csProt2.Size = new Size(66, 26);
            this.m_csProt2.TabIndex = 20;
            // 
            // m_lblAnno2
            // 
            this.m_lblAnno2.AutoSize = true;
            this.m_lblAnno2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAnno2.ForeColor = Color.Maroon;
            this.m_lblAnno2.Location = new Point(161, 153);
            this.m_lblAnno2.Name = "m_lblAnno2";
            this.m_lblAnno2.Size = new Size(51, 20);
            this.m_lblAnno2.TabIndex = 19;
            this.m_lblAnno2.Text = "Anno:";
            // 
            // m_csAnno2
            // 
            this.m_csAnno2.Enabled = false;
            this.m_csAnno2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_csAnno2.Location = new Point(218, 150);
            this.m_csAnno2.Name = "m_csAnno2";
            this.m_csAnno2.Size = new Size(66, 26);
            this.m_csAnno2.TabIndex = 18;
            // 
            // AnPregeoInterface
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.m_cGroup03);
            this.Controls.Add(this.m_cGroup02);
            this.Controls.Add(this.m_lbl02);
            this.Controls.Add(this.m_lbl01);
            this.Controls.Add(this.m_btnPane02);
            this.Controls.Add(this.m_btnPane01);
            this.Controls.Add(this.m_cGroup01);
            this.Name = "AnPregeoInterface";
            this.Size = new Size(950, 419);
            this.m_cGroup01.ResumeLayout(false);
            this.m_cGroup01.PerformLayout();
            ((ISupportInitialize)(this.m_cDataList)).EndInit();
            ((ISupportInitialize)(this.tableArch2BindingSource)).EndInit();
            ((ISupportInitialize)(this.m_lbl02)).EndInit();
            ((ISupportInitialize)(this.m_lbl01)).EndInit();
            this.m_cGroup02.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.m_cGroup03.ResumeLayout(false);
            this.m_cGroup03.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
