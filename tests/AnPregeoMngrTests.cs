/*
 * Drives the AnPregeoInterface control against a fresh SQLite archive, which
 * TableArch2.CreateArchive builds in a temp file for each test. Rows go in through Exec and
 * AddBook on connections of their own. Open hosts the control in a shown Form and connects it in
 * the chosen mode. Private members are reached by reflection through Field and Call. A timer
 * started in the constructor records the string fields of every other open form and closes it, so
 * m_boxes holds the text of each message box a test caused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnPregeoMngr;
using DalneRex;
using Xunit;

namespace Tests
{
    // namespace Melbelix (002) hides the engine class DalneRex.Melbelix
    using Melbelix = DalneRex.Melbelix;

    [Collection("Engine")]
    public class AnPregeoMngrTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets a database file
        /// of its own.
        /// </summary>
        readonly string m_db = Path.Combine(Path.GetTempPath(), "arch2_" + Guid.NewGuid().ToString("N") + ".db");
        readonly List<string> m_boxes = new List<string>();
        Form m_form;
        AnPregeoInterface m_ctl;
        /// <summary>
        /// A WinForms timer: it ticks only while this thread pumps messages, as modal boxes and
        /// DoEvents do.
        /// </summary>
        Timer m_closer;

        public AnPregeoMngrTests()
        {
            TableArch2.CreateArchive(m_db);
            // message boxes are modal: a timer on the UI thread records their text and closes them
            m_closer = new Timer { Interval = 50 };
            m_closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == m_form) continue;
                    // Every string field of the form, public or not, is joined, since a box's text
                    // is not public. Asserts on m_boxes therefore look for substrings.
                    m_boxes.Add(string.Join("\n", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                    f.Close();
                }
            };
            m_closer.Start();
        }

        public void Dispose()
        {
            m_closer.Stop();
            m_form?.Dispose();
            // Pooled SQLite connections can keep the file open, so the pools are cleared first to
            // let the delete go through. A lock that remains is ignored.
            SQLiteConnection.ClearAllPools();
            try { File.Delete(m_db); } catch (IOException) { }
        }

        void Exec(string sql, params object[] values)
        {
            using (var c = new SQLiteConnection("Data Source=" + m_db))
            {
                c.Open();
                var cmd = new SQLiteCommand(sql, c);
                // Values bind to @p0, @p1 and so on by their position in values.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        void AddBook(int id, int anno, string prot, string stato, string dat, string diag = "")
        {
            // Natura is always 'TF', which the ExistLibretto calls below pass, and agg is always
            // 'N'.
            Exec("insert into arch2 (IDLibretto, Anno, Protocollo, Natura, Stato, dat, Diagnostici, agg) values (@p0,@p1,@p2,'TF',@p3,@p4,@p5,'N')", id, anno, prot, stato, dat, diag);
        }

        DataTable Query(string sql)
        {
            using (var c = new SQLiteConnection("Data Source=" + m_db))
            {
                var dt = new DataTable();
                new SQLiteDataAdapter(sql, c).Fill(dt);
                return dt;
            }
        }

        AnPregeoInterface Open(AnPregeoInterface.AnPregeoMode mode, PregeoToken token = null)
        {
            m_form = new Form { Width = 700, Height = 500 };
            m_ctl = new AnPregeoInterface { Dock = DockStyle.Fill };
            m_form.Controls.Add(m_ctl);
            m_form.Show();
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.Ok, m_ctl.ConnectToDb(m_db, mode, token ?? new PregeoToken()));
            return m_ctl;
        }

        T Field<T>(string name) => (T)typeof(AnPregeoInterface).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_ctl);
        object Call(string name, params object[] args) =>
            typeof(AnPregeoInterface).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(m_ctl, args);
        /// <summary>
        /// Counts the rows of the bound DataTable itself. The filter asserts below therefore pass
        /// only if typing a filter rebuilds the table; a DataView row filter would leave this count
        /// unchanged.
        /// </summary>
        int GridRows => ((DataTable)Field<DataGridView>("m_cDataList").DataSource).Rows.Count;

        void Select(int row)
        {
            var grid = Field<DataGridView>("m_cDataList");
            Application.DoEvents();
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        [Fact]
        public void BrowseFiltersByYearProtocolAndState()
        {
            AddBook(1, 2015, "123", "E", "");
            AddBook(2, 2015, "124", "I", "");
            AddBook(3, 2016, "1240", "E", "");
            Open(AnPregeoInterface.AnPregeoMode.Import);
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.Ok, m_ctl.FillGrid(AnPregeoInterface.AnPregeoElab.Tutti));
            Assert.Equal(3, GridRows);
            // The books are 123/2015/E, 124/2015/I and 1240/2016/E. Year 2015 leaves 123 and 124,
            // protocol 124 then leaves only 124, and clearing the year brings 1240 back too.
            Field<TextBox>("m_csAnno").Text = "2015";
            Assert.Equal(2, GridRows);
            Field<TextBox>("m_csProt").Text = "124";
            Assert.Equal(1, GridRows);
            Field<TextBox>("m_csAnno").Text = "";
            Assert.Equal(2, GridRows);                                   // 124 is a prefix of 1240
            Call("m_btnElabStatus_Click", null, EventArgs.Empty);         // Tutti -> Elab
            Assert.Equal("Stato [E]", Field<Button>("m_btnElabStatus").Text);
            // State E, with protocol 124 still typed, leaves only 1240.
            Assert.Equal(1, GridRows);
            Assert.Equal("1240", ((DataTable)Field<DataGridView>("m_cDataList").DataSource).Rows[0]["Protocollo"]);
        }

        [Fact]
        public void EmptyArchiveListsNothingAndNumbersTheFirstBookOne()
        {
            Open(AnPregeoInterface.AnPregeoMode.Import);
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.Ok, m_ctl.FillGrid(AnPregeoInterface.AnPregeoElab.Tutti));
            Assert.Equal(0, GridRows);
            // On an empty archive the lookup fails and proposes 1 as the new ID. Once book 41
            // exists, a missing book gets 42, one above the highest ID.
            Assert.False(m_ctl.ExistLibretto(2015, "1", "TF", out int id));
            Assert.Equal(1, id);
            AddBook(41, 2015, "1", "I", "");
            Assert.True(m_ctl.ExistLibretto(2015, "1", "TF", out id));
            Assert.False(m_ctl.ExistLibretto(2015, "2", "TF", out id));
            Assert.Equal(42, id);
            // A fresh control, never hosted, refuses an empty database path with BadParam.
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.BadParam, new AnPregeoInterface().ConnectToDb(string.Empty, AnPregeoInterface.AnPregeoMode.Import, null));
        }

        [Fact]
        public void DiagnosticsShowTheSelectedBooksText()
        {
            // The Diagnostici text is what the diagnostics box must show, next to its caption.
            AddBook(1, 2015, "123", "B", "", "Errore riga 7");
            Open(AnPregeoInterface.AnPregeoMode.Import);
            m_ctl.FillGrid(AnPregeoInterface.AnPregeoElab.Tutti);
            Select(0);
            Call("m_btnDiagnostica_Click", null, EventArgs.Empty);
            Assert.Contains(m_boxes, b => b.Contains("Analist PregeoMngr") && b.Contains("Errore riga 7"));
        }

        [Fact]
        public void PreviewStoresLoadsAndPansTheBook()
        {
            // The dat column holds the whole book text, which the preview writes out to CurDatFile
            // and loads into the engine.
            AddBook(1, 2015, "123", "E", DalneRexTests.Book);
            string cur = Path.Combine(Path.GetTempPath(), "anpregeo_cur_test.dat");
            Open(AnPregeoInterface.AnPregeoMode.Import);
            m_ctl.CurDatFile = cur;
            m_ctl.FillGrid(AnPregeoInterface.AnPregeoElab.Tutti);
            Select(0);
            Call("m_btnPane02_Click", null, EventArgs.Empty);
            Application.DoEvents();                                      // the canvas paints through AnCad.Draw
            // No box at all means that storing and loading both succeeded.
            Assert.Empty(m_boxes);
            Assert.Equal(DalneRexTests.Book, File.ReadAllText(cur));
            Assert.True(Field<GroupBox>("m_cGroup02").Visible);
            // The book yields two station cells, and point 201 is then found in the engine's
            // coordinate dictionary through the handle in m_hEngine.
            Assert.Equal(2, Field<AnSurvey>("m_cSurvey").GetItemByTypeCount(Melbelix.PELVIDOR_STATION_CEL));
            Assert.True(Melbelix.CoordDicGet(Field<UIntPtr>("m_hEngine"), "201", new AnPoint3d()));

            AnCad cad = Field<AnCad>("m_Cad");
            // Pan check: (x0, y0) is the world point under pixel (100, 100). After a drag 10
            // pixels to the right, pixel 110 must map to the same world x.
            cad.GetXY(100, 100, out double x0, out double y0);
            Call("pictureBox1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Call("pictureBox1_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 110, 100, 0));
            Call("pictureBox1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 110, 100, 0));
            cad.GetXY(110, 100, out double x1, out double y1);
            Assert.Equal(x0, x1, 9);                                     // the world point followed the mouse
            // Zoom check: x2 - x1 is the world width of pixels 110 to 210 before one wheel notch
            // (delta 120). After the notch the same pixels must span that width divided by 1.1, so
            // 100 units become about 90.9.
            cad.GetXY(210, 100, out double x2, out _);
            Call("pictureBox1_MouseWheel", null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            cad.GetXY(110, 100, out double x3, out _);
            cad.GetXY(210, 100, out double x4, out _);
            Assert.Equal((x2 - x1) / 1.1, x4 - x3, 9);                   // one wheel notch zooms in by 1.1
        }

        [Fact]
        public void PreviewOfAMissingFileFails()
        {
            Open(AnPregeoInterface.AnPregeoMode.Import);
            // A missing file makes DoLoadLibretto return false after an error box.
            Assert.False((bool)Call("DoLoadLibretto", Path.Combine(Path.GetTempPath(), "nessun_file.dat")));
            Assert.Contains(m_boxes, b => b.Contains("Error opening file"));
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.BadParam, m_ctl.DoStoreLib());   // no CurDatFile set
        }

        [Fact]
        public void SaveInsertsRunsPregeoSetsStateEThenUpdates()
        {
            // The first save inserts a new book: one row with ID 1, state E, the token's
            // csLibretto as dat and agg N. The control then raises OwnerDoClose.
            var token = new PregeoToken { csNomeDat = "b.dat", nAnno = 2015, csProtocollo = "77", csNatura = "TF", csLibretto = "0|2015|77|", csSur = "s", EstMedia = 1.5 };
            AnPregeoInterface.PregeoPath = Path.Combine(Path.GetDirectoryName(typeof(AnPregeoInterface).Assembly.Location), "Pregeo.exe");
            AnPregeoInterface.ExportProposta = true;
            Open(AnPregeoInterface.AnPregeoMode.Export, token);
            bool closed = false;
            m_ctl.OwnerDoClose += (s, e) => closed = true;
            Call("m_btnSalva_Click", null, EventArgs.Empty);
            Assert.True(closed);
            Assert.Contains(m_boxes, b => b.Contains("Elaborazione completata"));
            DataTable dt = Query("select * from arch2");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(("E", "0|2015|77|", 1L, "N"), ((string)dt.Rows[0]["Stato"], (string)dt.Rows[0]["dat"], (long)dt.Rows[0]["IDLibretto"], (string)dt.Rows[0]["agg"]));

            // The second save, for the same year and protocol, finds the book and asks whether to
            // overwrite it. It then updates the single row in place, with the new dat and state I.
            token.csLibretto = "0|2015|77|v2|";
            AnPregeoInterface.ExportProposta = false;
            AnPregeoInterface.StatoLibretto = string.Empty;
            Call("m_btnSalva_Click", null, EventArgs.Empty);
            Assert.Contains(m_boxes, b => b.Contains("Vuoi sovrascriverlo?"));
            dt = Query("select * from arch2");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(("I", "0|2015|77|v2|"), ((string)dt.Rows[0]["Stato"], (string)dt.Rows[0]["dat"]));
            // ProcessExec gives true for the path set above and false once .missing is appended to
            // it.
            Assert.True(AnPregeoLaunch.ProcessExec("2015", "77", "TF", AnPregeoInterface.PregeoPath));
            Assert.False(AnPregeoLaunch.ProcessExec("2015", "77", "TF", AnPregeoInterface.PregeoPath + ".missing"));
        }

        [Fact]
        public void GetCoordExportsTheBooksPoints()
        {
            // Points for books 5 and 6, so exporting book 5 must leave out point 999.
            Exec("insert into Punti (IDLibretto, Punto, x, y, q, sqmx, sqmy, sqmz, anomalia) values (5,'101',1.5,2,3,0.01,0.02,0.03,'N')");
            Exec("insert into Punti (IDLibretto, Punto, x, y, q, sqmx, sqmy, sqmz, anomalia) values (6,'999',0,0,0,0,0,0,'')");
            Open(AnPregeoInterface.AnPregeoMode.Import);
            string file = Path.Combine(Path.GetTempPath(), "anpregeo_coord_test.txt");
            File.Delete(file);
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.Ok, m_ctl.GetCoord(5, file));
            // One line per point, with fields joined by | and a trailing |. The numbers are
            // concatenated in the current culture, so the expected text follows that culture's
            // decimal separator.
            Assert.Equal(new[] { "101|" + 1.5 + "|2|3|" + 0.01 + "|" + 0.02 + "|" + 0.03 + "|N|" }, File.ReadAllLines(file));
            File.Delete(file);
            // A book without points returns Ok but writes no file.
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.Ok, m_ctl.GetCoord(7, file));
            Assert.False(File.Exists(file));
            Assert.Equal(AnPregeoInterface.AnPregeoStatus.BadParam, m_ctl.GetCoord(5, string.Empty));
        }
    }
}
