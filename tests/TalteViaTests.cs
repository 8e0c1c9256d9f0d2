/*
 * Tests the TalteVia WinForms panels and their management classes end to end, against province
 * data copied from WebStandIn.DefaultDataDir and a WebStandIn server on loopback. The fixture
 * points XDG_CONFIG_HOME at a fresh temporary folder and rewrites the app's four URL settings to
 * the server's address before any test runs. Each test's constructor then empties the data root,
 * so every test builds its own files. Tests reach private controls and event handlers by
 * reflection and answer modal dialogs through Answering's timer. All tests share one collection
 * with parallelization disabled because they share the environment variable, Settings.Default and
 * Application.OpenForms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using TalteVia;
using TalteViaWeb;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TalteVia's data folders in a temporary XDG_CONFIG_HOME, and the web stand-in on loopback with
    /// TalteVia's site addresses pointed at it.
    /// </summary>
    public sealed class TalteViaFixture : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens, so each fixture gets a folder
        /// of its own and separate runs do not collide.
        /// </summary>
        public readonly string Home = Path.Combine(Path.GetTempPath(), "taltevia-tests-" + Guid.NewGuid().ToString("N"));
        public WebStandIn Web;
        /// <summary>
        /// This is read when the field is initialised, before the constructor overwrites the
        /// variable. Dispose writes it back, and a null value there leaves the variable unset
        /// again.
        /// </summary>
        private readonly string m_oldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public TalteViaFixture()
        {
            Directory.CreateDirectory(Home);
            // .NET on Unix resolves the ApplicationData special folder from XDG_CONFIG_HOME.
            // HostXml and the test constructor's cleanup both depend on this variable being set
            // before any form is created.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            StartWeb();
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick a free port, and the listener is stopped once the
        /// port is read so WebStandIn can bind it. The four URL settings are rewritten on every
        /// call, so a restart after Dispose points the app at the new port.
        /// </summary>
        public void StartWeb()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Web = new WebStandIn(port, WebStandIn.DefaultDataDir);
            var s = TalteVia.Properties.Settings.Default;
            s.DawnloadTAFUrl = Web.BaseUrl + "/servizi/UfficiProvinciali/Province";
            s.SitoAgenziaTerritorio = Web.BaseUrl;
            // The three format placeholders line up with the query parameters csPF, csFoglio and
            // csCom.
            s.FindTalteViaUrl = Web.BaseUrl + "/SearchPF2.aspx?csPF={0}&csFoglio={1}&csCom={2}";
            // The query value is left empty on purpose. WebMap_AddressOfThePfsWithCoordinates
            // shows the app appending the URL-encoded PF list here, for example
            // PF01%2F0100%2FA662.
            s.MappaPFUrl = Web.BaseUrl + "/Embedded.aspx?listpf=";
        }

        public void Dispose()
        {
            // The server stops first, then the environment variable is restored. An IOException
            // from the final delete, such as a file still held open, is swallowed so teardown does
            // not fail.
            Web.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_oldXdg);
            try { Directory.Delete(Home, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// With parallelization disabled this collection never runs alongside other collections. The
    /// forms, the settings singleton and the environment variable are all process-wide.
    /// </summary>
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    /// <summary>
    /// IClassFixture creates one fixture, and so one server and one temporary home, for the whole
    /// class. The constructor below still runs before every test.
    /// </summary>
    [Collection("WinForms")]
    public class TalteViaTests : IClassFixture<TalteViaFixture>
    {
        private readonly TalteViaFixture m_fx;
        /// <summary>
        /// This reads from the same folder that StartWeb hands to WebStandIn, so a local copy and a
        /// downloaded copy of a file have identical contents.
        /// </summary>
        private static string Data(string f) => Path.Combine(WebStandIn.DefaultDataDir, f);
        private string TafFile => ItfCommon.TAFFolder + "\\Bari\\Bari.taf";
        private string DisFile => ItfCommon.DistFolder + "\\Bari\\Bari.dis";

        public TalteViaTests(TalteViaFixture fx)
        {
            m_fx = fx;
            // each test starts with no data files and no remembered province
            string root = Path.Combine(fx.Home, "Analist Group");
            // Deleting this root removes the province files and the host XML folder left by an
            // earlier test in the shared home.
            if (Directory.Exists(root)) Directory.Delete(root, true);
            // An empty province is set so a new main form does not reopen the province an earlier
            // test chose.
            TalteVia.Properties.Settings.Default.g_csProvincia = "";
        }

        // ---------------------------------------------------------------- helpers

        private static object Get(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(o);

        /// <summary>
        /// The method is found by name and argument count only, and the first match wins. Handlers
        /// are called with (null, null) or (null, args) in place of sender and event arguments.
        /// Exceptions arrive wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
             .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);

        /// <summary>
        /// The walk is depth-first: each control comes before its own children, and the form itself
        /// is not included.
        /// </summary>
        private static IEnumerable<Control> All(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Runs act while a timer answers the modal windows it opens, in order: a button text
        /// ("Yes", "No", "OK"), "file:PATH" for a file dialog, or an Action on the window.
        /// </summary>
        private static List<string> Answering(Action act, params object[] answers)
        {
            // Answers are used strictly in order, one per modal window. The window caption and
            // text of each handled window go into seen as "caption|text".
            var queue = new Queue<object>(answers);
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread's message loop. A modal ShowDialog inside
            // act runs that loop, so the timer can reach the dialog while act is blocked.
            var t = new Timer { Interval = 150 };
            t.Tick += delegate
            {
                // The last open form that is visible, modal and not yet handled is the innermost
                // dialog. The handled set stops a window that is still closing from consuming a
                // second answer.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !handled.Contains(x));
                // When no dialog is open yet, the tick waits without using an answer. Once the
                // queue is empty, any further dialog is left open.
                if (f == null || queue.Count == 0) return;
                handled.Add(f);
                object a = queue.Dequeue();
                // Message boxes keep their text in a private msgbox_text field. For other windows
                // the type name is recorded instead, so a message box with an empty caption gives
                // entries like "|Aggiornamento eseguito con successo!".
                FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(f.Text + "|" + (msg != null ? msg.GetValue(f) : f.GetType().Name));
                // An Action answer gets the window itself and must close or confirm it on its own.
                if (a is Action<Form> fa) { fa(f); return; }
                string s = (string)a;
                if (s.StartsWith("file:"))
                {
                    // In a file dialog, the first combo with DropDown style is taken as the file
                    // name box. After the path is typed there, the answer becomes whichever of
                    // Save or Open the dialog shows.
                    ComboBox name = All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = s.Substring(5);
                    s = All(f).OfType<Button>().Select(b => b.Text.Replace("&", "")).First(b => b == "Save" || b == "Open");
                }
                Button btn = All(f).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == s);
                // Ampersands are stripped so mnemonic captions such as "&Yes" still match. If no
                // button has the answer's text, the window is simply closed.
                if (btn != null) btn.PerformClick(); else f.Close();
            };
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            // Any answer still queued means act opened fewer dialogs than expected, and the test
            // fails here.
            Assert.Empty(queue);
            return seen;
        }

        private void PutTaf()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(TafFile));
            // The copy overwrites, so PutTaf gives the same 7-record file however often it is
            // called.
            File.Copy(Data("Bari.taf"), TafFile, true);
        }

        private static ItfTAFFindUc FindUc(ItfMainFrm f) => (ItfTAFFindUc)Get(f, "m_PnlTafFind");

        /// <summary>the search panel with province BARI chosen, as the combo's drop-down does</summary>
        private static ItfTAFFindUc SearchBari(ItfMainFrm f)
        {
            // Setting SelectedItem alone does not load the file, so LoadTAF(false) is called
            // explicitly and must report success.
            ItfTAFFindUc uc = FindUc(f);
            ComboBox prov = (ComboBox)Get(uc, "m_cmbProvince");
            prov.SelectedItem = prov.Items.Cast<ItfProvince>().First(p => p.Sigla == "BA");
            Assert.True(uc.LoadTAF(false));
            return uc;
        }

        /// <summary>
        /// Selects grid rows by matching each row index to TAFSelectedList, which assumes the grid
        /// shows that list in the same order. Rows whose name is not given end up unselected.
        /// </summary>
        private static void Select(ItfTAFFindUc uc, params string[] names)
        {
            DataGridView dg = (DataGridView)Get(uc, "m_dgTAF");
            dg.ClearSelection();
            foreach (DataGridViewRow r in dg.Rows)
                r.Selected = names.Contains(uc.TAFSelectedList[r.Index].Name);
        }

        private static string Line(int foglio, int fid, string monplan)
        {
            // The fixed field values let tests compare a record parsed back from this line column
            // by column. CreateLine gives a 251-character line, as
            // TafRecord_FillReadsTheColumnsAndCreateLineWritesThemBack checks.
            ItfTAF t = new ItfTAF { CsCode = "A662", CsCodSez = "", NFoglio = foglio, NFiduciale = fid, CsParticella = "9",
                                    CsMonPlan = monplan, DNord = -100.5, DEst = 200.25, NAttend = 2, CsMonAlt = "SOGLIA", NAttAlt = 1, DQuota = 3.5 };
            return t.CreateLine();
        }

        // ---------------------------------------------------------------- search, import, details, host exchange

        [Fact]
        public void PfSearch_ProvinceFileFilteredByComuneSheetAndNumber()
        {
            PutTaf();
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                // Bari.taf holds 7 records: 5 for comune A662 on sheets 10 and 25, and 2 for A893
                // on sheet 5.
                Assert.Equal(7, uc.TAFList.Count);
                ((ComboBox)Get(uc, "m_cmbComuni")).SelectedValue = "A662";
                Assert.Equal(5, uc.TAFSelectedList.Count);
                // The sheet list puts "Tutti" first and is rebuilt each time the comune changes.
                Assert.Equal(new[] { "Tutti", "10", "25" }, ((List<string>)((ComboBox)Get(uc, "m_cmbFogli")).DataSource));
                ((ComboBox)Get(uc, "m_cmbFogli")).SelectedItem = "25";
                Assert.Equal(new[] { "PF01/0250/A662", "PF12/0250/A662" }, uc.TAFSelectedList.Select(t => t.Name));
                ((TextBox)Get(uc, "m_txtPFName")).Text = "12";
                Assert.Equal("PF12/0250/A662", uc.TAFSelectedList.Single().Name);
                // The third argument is the precision, so values are compared rounded to 3 decimal
                // places.
                Assert.Equal(-4488.004, uc.TAFSelectedList[0].DNord, 3);
                ((TextBox)Get(uc, "m_txtPFName")).Text = "";
                ((ComboBox)Get(uc, "m_cmbComuni")).SelectedValue = "A893";   // sheet 25 of A662 does not filter A893
                // Choosing a new comune resets the sheet filter, so both A893 records appear even
                // though sheet 25 was selected before.
                Assert.Equal(2, uc.TAFSelectedList.Count);
                Assert.Equal(new[] { "Tutti", "5" }, ((List<string>)((ComboBox)Get(uc, "m_cmbFogli")).DataSource));
            }
        }

        [Fact]
        public void ImportLocalTafFile_ThenSearchIt()
        {
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = FindUc(f);
                ComboBox prov = (ComboBox)Get(uc, "m_cmbProvince");
                prov.SelectedItem = prov.Items.Cast<ItfProvince>().First(p => p.Sigla == "BA");
                // Two answers are given: the file dialog is pointed at the source Bari.taf, then
                // the confirmation is closed with OK. The seen list is passed as the failure
                // message so an unexpected dialog can be identified.
                List<string> seen = Answering(() => Call(uc, "m_linkInport_LinkClicked", null, null), "file:" + Data("Bari.taf"), "OK");
                Assert.True(File.Exists(TafFile), string.Join(";", seen));
                Assert.Equal(File.ReadAllText(Data("Bari.taf")), File.ReadAllText(TafFile));
                // After import the panel reloads, so the copied file is also searchable.
                Assert.Equal(7, uc.TAFList.Count);
            }
        }

        [Fact]
        public void PfDetails_FromTheGridDetailsColumn()
        {
            PutTaf();
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                ((TextBox)Get(uc, "m_txtPFName")).Text = "12";
                // Column 7 is the details column, and row 0 is the single PF left after filtering
                // by number 12.
                Call(uc, "m_dgTAF_CellClick", null, new DataGridViewCellEventArgs(7, 0));
                ItfPFDetailsUc det = (ItfPFDetailsUc)Get(f, "m_PnlPFDetail");
                ListView lv = (ListView)Get(det, "m_lsvDetails");
                Dictionary<string, string> d = lv.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("PF12/0250/A662", d["Nome PF"]);
                Assert.Equal("SPIGOLO CABINA ELETTRICA", d["Rif. Plan."]);
                // Coordinates in the details list are formatted with three decimals.
                Assert.Equal("3321.660", d["Est"]);
            }
        }

        private static void WriteHostXml(params string[] lines)
        {
            // Each given string becomes a line inside an ANLSXML root element.
            File.WriteAllText(HostXml, "<ANLSXML>\n" + string.Join("\n", lines) + "\n</ANLSXML>\n");
        }

        // the file Norrimex writes (AnCommon.AnlsTmpXmlPath), built as the host builds it
        private static string HostXml
        {
            get
            {
                // The file sits under ApplicationData, which the fixture has placed inside Home.
                // The test constructor's cleanup therefore removes it between tests.
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Analist Group", "Analist 2009");
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, "anlstmp.xml");
            }
        }

        [Fact]
        public void ItfLpf_ShowsTheHostsPfsAndReturnsThem()
        {
            PutTaf();
            // PF77/0100/A662 is not in Bari.taf, so only the two known PFs are expected, in the
            // host's order.
            WriteHostXml("<NAME>PF01/0100/A662</NAME>", "<VALUE></VALUE>", "<NAME>PF02/0050/A893</NAME>", "<VALUE></VALUE>",
                         "<NAME>PF77/0100/A662</NAME>", "<VALUE></VALUE>");
            List<string> shown = null;
            List<ItfTAF> ret = null;
            // ITF_LPF shows the main form modally. The Action records the filtered list and closes
            // the form, and the returned list must match what was shown.
            Answering(() => ret = TalteVia.Program.ITF_LPF(null, true), (Action<Form>)(fm =>
            {
                shown = FindUc((ItfMainFrm)fm).TAFSelectedList.Select(t => t.Name).ToList();
                fm.Close();
            }));
            Assert.Equal(new[] { "PF01/0100/A662", "PF02/0050/A893" }, shown);
            Assert.Equal(shown, ret.Select(t => t.Name));
            Assert.Equal(1402.22, ret[1].DNord, 3);
        }

        [Fact]
        public void ItfLpf_WithoutTheHostsFileReturnsNothing()
        {
            // Nothing has written the host file in this test, and the constructor removed any
            // earlier one.
            Assert.Empty(TalteVia.Program.ITF_LPF(null, false));
        }

        [Fact]
        public void ItfLmis_ShowsMeasuredDistancesAgainstTheArchive()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DisFile));
            File.Copy(Data("Bari.dis"), DisFile);
            // The second pair has no comune after PF00/0000/, and only the first pair is expected
            // to come back.
            WriteHostXml("<NAME value=\"283.1\">PF01/0100/A662$PF02/0100/A662</NAME>",
                         "<NAME value=\"12.5\">PF00/0000/$PF01/0100/A662</NAME>");
            ItfMisFindUc uc = null;
            List<string> seen = Answering(() => TalteVia.Program.ITF_LMIS(null), (Action<Form>)(fm =>
            {
                uc = Get(fm, "m_PnlMisFind") as ItfMisFindUc;
                fm.Close();
            }));
            Assert.True(uc != null, string.Join(";", seen));
            List<ItfDist> shown = uc.DistSelectedList;
            ItfDist d = shown.Single();
            // This checks that NamePF1 round-trips a point number longer than two digits.
            d.NamePF1 = "PF123/0100/A662";
            Assert.Equal("PF123/0100/A662", d.NamePF1);        // a three-digit point number reads back whole
            Assert.Equal(283.1, d.DistRilevata, 3);
            Assert.Equal("BA0012345", d.Protocollo);
            // Scarto is compared to 3 decimals, while Distanza from the archive is only checked
            // within 0.5 of 280.9.
            Assert.Equal(0.02, d.Scarto, 3);
            Assert.True(Math.Abs(d.Distanza - 280.9) < 0.5);
        }

        // ---------------------------------------------------------------- TAF record rules

        [Fact]
        public void TafRecord_FillReadsTheColumnsAndCreateLineWritesThemBack()
        {
            string rec = File.ReadAllLines(Data("Bari.taf"))[0];
            ItfTAF t = new ItfTAF();
            t.Fill(rec);
            Assert.Equal("PF01/0100/A662", t.Name);
            // NameMono orders the same parts as comune, sheet and number with hyphens, so
            // PF01/0100/A662 becomes A662-0100-01.
            Assert.Equal("A662-0100-01", t.NameMono);
            Assert.Equal("150309", t.NDataAgg.ToString());
            // GetDataAgg puts a slash between each pair of digits of NDataAgg, so 150309 gives
            // 15/03/09.
            Assert.Equal("15/03/09", t.GetDataAgg());
            ItfTAF back = new ItfTAF();
            back.Fill(Line(10, 4, "NUOVO PUNTO"));
            Assert.Equal(251, Line(10, 4, "NUOVO PUNTO").Length);
            Assert.Equal(new object[] { "PF04/0100/A662", "NUOVO PUNTO", -100.5, 200.25, 2, "SOGLIA", 1, 3.5 },
                         new object[] { back.Name, back.CsMonPlan, back.DNord, back.DEst, back.NAttend, back.CsMonAlt, back.NAttAlt, back.DQuota });
        }

        [Fact]
        public void TafRecord_ShortOrMalformedLines()
        {
            // A line shorter than the columns fails inside Fill with an out-of-range error. A
            // non-numeric sheet field fails with FormatException.
            Assert.ThrowsAny<ArgumentOutOfRangeException>(() => new ItfTAF().Fill("A662  10 "));
            // 5 + 3 + 243 characters gives the full record length of 251, so only the "XX" sheet
            // is at fault.
            Assert.ThrowsAny<FormatException>(() => new ItfTAF().Fill("A662 " + " XX" + new string(' ', 243)));
            // LoadTAF skips lines that are not 251 long, and gives up on a malformed record
            PutTaf();
            File.AppendAllText(TafFile, "A662  10 short line\r\n");
            List<ItfTAF> list;
            bool exist;
            // The appended short line is skipped, and the 7 good records still load.
            Assert.True(new ItfTAFManagement().LoadTAF("BARI", false, out list, out exist));
            Assert.Equal(7, list.Count);
            File.AppendAllText(TafFile, "A662  XX" + new string(' ', 243) + "\r\n");
            // A full-length record that cannot be parsed makes the whole load report false.
            Assert.False(new ItfTAFManagement().LoadTAF("BARI", false, out list, out exist));
            // No ROMA file exists under the temporary home, so that load reports false as well.
            Assert.False(new ItfTAFManagement().LoadTAF("ROMA", false, out list, out exist));
        }

        [Fact]
        public void TafSearch_Filters()
        {
            List<ItfTAF> all = File.ReadAllLines(Data("Bari.taf")).Select(l => { var t = new ItfTAF(); t.Fill(l); return t; }).ToList();
            ItfTAFManagement m = new ItfTAFManagement();
            // An empty comune and sheet mean no filter at all.
            Assert.Equal(7, m.FindTAF("", "", "", all).Count);
            Assert.Equal(2, m.FindTAF("A893", "Tutti", "", all).Count);
            // The sheet argument is a comma-separated list, so "10,25" keeps all five A662
            // records.
            Assert.Equal(5, m.FindTAF("A662", "10,25", "", all).Count);
            Assert.Equal(new[] { "PF01/0100/A662", "PF01/0250/A662" }, m.FindTAF("A662", "10,25", "01", all).Select(t => t.Name));
            Assert.Empty(m.FindTAF("A662", "5", "", all));
            // Sheets come back ordered numerically, 5, 10 and then 25, with "Tutti" first when the
            // flag is true.
            Assert.Equal(new[] { "Tutti", "5", "10", "25" }, m.GetFogli(all, true));
            // A null record list gives an empty result rather than an exception.
            Assert.Empty(m.FindTAF("A662", "", "", null));
        }

        // ---------------------------------------------------------------- web jobs on the loopback stand-in

        [Fact]
        public void UpdateTaf_DownloadsUnzipsAndSearches()
        {
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = FindUc(f);
                ComboBox prov = (ComboBox)Get(uc, "m_cmbProvince");
                prov.SelectedItem = prov.Items.Cast<ItfProvince>().First(p => p.Sigla == "BA");
                // The update link downloads the province from the server and unpacks it. Its
                // success message box is the only dialog expected.
                List<string> seen = Answering(() => Call(uc, "m_linkUpdate_LinkClicked", null, null), "OK");
                Assert.Equal("|Aggiornamento eseguito con successo!", seen.Single());
                Assert.Equal(File.ReadAllText(Data("Bari.taf")), File.ReadAllText(TafFile));
                // Only the .taf file may remain in the province folder once unpacking is done.
                Assert.Single(Directory.GetFiles(Path.GetDirectoryName(TafFile)));
                Assert.Equal(7, uc.TAFList.Count);
            }
        }

        [Fact]
        public void DisDownload_ThenMeasuredDistancesOfAPf()
        {
            PutTaf();
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                Select(uc, "PF01/0100/A662");
                // With Bari.dis missing, the app asks whether to download it, and "Yes" lets it
                // fetch the file.
                List<string> seen = Answering(() => Call(uc, "m_linkViewMis_LinkClicked", null, null), "Yes");
                Assert.Contains("Bari.dis non presente", seen.Single());
                Assert.True(File.Exists(DisFile));
                List<ItfDist> d = ((ItfMisFindUc)Get(f, "m_PnlMisFind")).DistSelectedList;
                Assert.Equal(new[] { "PF02/0100/A662", "PF03/0100/A662" }, d.Select(x => x.NamePF2));
                // This gives the measured-minus-archive difference for the second pair, compared
                // to 3 decimals.
                Assert.Equal(-0.03, d[1].Scarto, 3);
            }
        }

        [Fact]
        public void Monograph_OfAGridPfGivesItsPdfAddress()
        {
            PutTaf();
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                ((TextBox)Get(uc, "m_txtPFName")).Text = "12";
                // Column 8 is the monograph column, and ItfUtil.LastUrl holds the address the app
                // opened.
                Call(uc, "m_dgTAF_CellClick", null, new DataGridViewCellEventArgs(8, 0));
                Assert.StartsWith(m_fx.Web.BaseUrl + "/servizi/Monografie/download.php?key=", ItfUtil.LastUrl);
                // The key parameter's value is not checked, only the province folder and the
                // NameMono file name.
                Assert.EndsWith("&dir=BARI&namefile=A662-0250-12", ItfUtil.LastUrl);
                using (WebClient w = new WebClient())
                    Assert.StartsWith("%PDF", w.DownloadString(ItfUtil.LastUrl));
            }
        }

        [Fact]
        public void MonographSearch_ByProvinceComuneAndSheet()
        {
            PutTaf();
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfMonografFindUc uc = (ItfMonografFindUc)Get(f, "m_PnlMonoFind");
                ComboBox prov = (ComboBox)Get(uc, "m_cmbProvince");
                prov.SelectedItem = prov.Items.Cast<ItfProvince>().First(p => p.Sigla == "BA");
                // Setting SelectedItem does not run this handler, so it is called directly to load
                // the province's comuni and sheets.
                Call(uc, "m_cmbProvince_DropDownClosed", null, null);
                ((ComboBox)Get(uc, "m_cmbComuni")).SelectedValue = "A662";
                ((ComboBox)Get(uc, "m_cmbFogli")).SelectedItem = "25";
                ListView lv = (ListView)Get(uc, "m_lvMonografie");
                Assert.Equal(new[] { "A662-0250-01", "A662-0250-12" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                lv.Items[1].Selected = true;
                // Double-clicking opens the selected monograph, here the second item.
                Call(uc, "m_lvMonografie_DoubleClick", null, null);
                Assert.EndsWith("namefile=A662-0250-12", ItfUtil.LastUrl);
            }
        }

        [Fact]
        public void WebMap_AddressOfThePfsWithCoordinates()
        {
            PutTaf();
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                Select(uc, "PF01/0100/A662", "PF03/0100/A662");
                List<string> seen = Answering(() => Call(uc, "m_linkTalteVia_LinkClicked", null, null), "OK");
                // PF03/0100/A662 has no coordinates, as its latitude of 0 in the favourites test
                // shows. It is listed in the message and left out of the map address.
                Assert.EndsWith("seguenti PF: PF03/0100/A662", seen.Single());
                // The PF list is URL-encoded, with each "/" written as %2F.
                Assert.Equal(m_fx.Web.BaseUrl + "/Embedded.aspx?listpf=PF01%2F0100%2FA662", ItfUtil.LastUrl);
                using (WebClient w = new WebClient())
                    Assert.Contains("PF01/0100/A662 41.1225300, 16.8702100", w.DownloadString(ItfUtil.LastUrl));
            }
        }

        [Fact]
        public void SiteDownOrNothingFound()
        {
            ItfTAFManagement m = new ItfTAFManagement();
            double lat, lon;
            // PF the service does not know: no coordinates
            Assert.True(m.GetLatLongByName("PF07/0100/A662", out lat, out lon));
            Assert.Equal(0, lat);
            // a PF the monograph page does not list
            ItfTAF t = new ItfTAF { CsCode = "A662", CsCodSez = "", NFoglio = 10, NFiduciale = 9 };
            string url;
            // GetMonografiaUrl reports false when the monograph page does not list the PF.
            Assert.False(m.GetMonografiaUrl(t, out url));
            // a province the download area does not hold
            string rome = ItfCommon.TAFFolder + "\\Roma\\Roma.taf";
            // A province the server does not hold gives the same network-failure message as a
            // server that is down.
            Assert.Contains("Connessione di rete fallita", Answering(() => Assert.False(m.UpdateTAF("ROMA", rome)), "OK").Single());
            // site down
            m_fx.Web.Dispose();
            try
            {
                Assert.Contains("Connessione di rete fallita", Answering(() => Assert.False(m.UpdateTAF("BARI", TafFile)), "OK").Single());
                Assert.False(m.GetLatLongByName("PF01/0100/A662", out lat, out lon));
                // A failed update must not leave a partial province file behind.
                Assert.False(File.Exists(TafFile));
            }
            finally { m_fx.StartWeb(); }
        }

        // ---------------------------------------------------------------- favourites, DXF, print, new PF, monographs

        /// <summary>the main form on screen, as the host shows it (clicks and selections need it)</summary>
        private static ItfMainFrm Shown()
        {
            ItfMainFrm f = new ItfMainFrm();
            f.Show();
            // Show plus DoEvents creates the window handles and processes pending messages, which
            // list selection and clicks need.
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Searches BARI, selects the named PFs and queues them into the favourites panel through
        /// its context-menu handler.
        /// </summary>
        private ItfPuntiNotiUc Favourites(ItfMainFrm f, params string[] names)
        {
            ItfTAFFindUc uc = SearchBari(f);
            Select(uc, names);
            Call(uc, "accodaPuntiToolStripMenuItem_Click", null, null);
            return (ItfPuntiNotiUc)Get(f, "m_PnlPuntiNoti");
        }

        [Fact]
        public void Favourites_QueueEditDeleteExportAndReadBack()
        {
            PutTaf();
            string gpf = Path.Combine(m_fx.Home, "preferiti.gpf");
            using (ItfMainFrm f = Shown())
            {
                ItfPuntiNotiUc pn = Favourites(f, "PF01/0100/A662", "PF02/0100/A662", "PF03/0100/A662");
                ListView lv = (ListView)Get(pn, "m_lsvPuntiNoti");
                // Sub-item 3 is latitude. PF03 has no coordinates, so it shows 0.
                Assert.Equal(new[] { "41.12253", "41.12112", "0" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
                // edit the third one's coordinates
                lv.Items[2].Selected = true;
                // The edit dialog is filled in and confirmed by the Action instead of a button
                // answer.
                Answering(() => Call(pn, "m_lscPuntiNoti_DoubleClick", null, null), (Action<Form>)(dlg =>
                {
                    All(dlg).First(c => c.Name == "m_txtLat").Text = "41.1301";
                    All(dlg).First(c => c.Name == "m_txtLong").Text = "16,8755";
                    All(dlg).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }));
                // A longitude typed with a decimal comma is stored and displayed with a point.
                Assert.Equal("16.8755", lv.Items[2].SubItems[4].Text);
                // delete the first
                lv.SelectedItems.Clear();
                lv.Items[0].Selected = true;
                // The first favourite is deleted, and the remaining two are exported: the file
                // dialog gets the .gpf path, then an OK closes the confirmation.
                Call(pn, "eliminaToolStripMenuItem_Click", null, null);
                Answering(() => pn.ExportPointsXml(), "file:" + gpf, "OK");
            }
            using (FileStream fs = File.OpenRead(gpf))
            {
                // A .gpf file is an XML-serialized ArrayList of CPointsNote, so it is read back
                // with the same serializer setup.
                ArrayList back = (ArrayList)new XmlSerializer(typeof(ArrayList), new[] { typeof(CPointsNote) }).Deserialize(fs);
                List<CPointsNote> pts = back.Cast<CPointsNote>().ToList();
                Assert.Equal(new[] { "PF02/0100/A662", "PF03/0100/A662" }, pts.Select(p => p.CsPFName));
                Assert.Equal(41.1301, pts[1].DLatitudine, 6);
                Assert.Equal(-2507.1, pts[1].DNord, 3);
            }
        }

        [Fact]
        public void GoogleEarthDialog_ManualCoordinatesOfAFavourite()
        {
            PutTaf();
            using (ItfMainFrm f = Shown())
            {
                ItfPuntiNotiUc pn = Favourites(f, "PF01/0100/A662");
                ListView lv = (ListView)Get(pn, "m_lsvPuntiNoti");
                lv.Items[0].Selected = true;
                // The handler opens a dialog whose numeric fields and assign button set the
                // favourite's coordinates by hand.
                Answering(() => Call(pn, "linkLabel1_LinkClicked", null, null), (Action<Form>)(dlg =>
                {
                    ((NumericUpDown)Get(dlg, "m_NumLat")).Value = 41.5m;
                    ((NumericUpDown)Get(dlg, "m_NumLong")).Value = 16.25m;
                    ((Button)Get(dlg, "m_cBtnAssignCoords")).PerformClick();
                }));
                // The assigned values appear in the latitude and longitude columns exactly as
                // entered.
                Assert.Equal(new[] { "41.5", "16.25" }, new[] { lv.Items[0].SubItems[3].Text, lv.Items[0].SubItems[4].Text });
            }
        }

        /// <summary>(entity, layer, text) of each entity in a DXF file, read by group codes</summary>
        private static List<string[]> DxfEntities(string file, out string version)
        {
            // A DXF file alternates a group-code line with a value line. Lines are trimmed because
            // group codes may be padded with spaces.
            string[] l = File.ReadAllLines(file).Select(x => x.Trim()).ToArray();
            // The version is the value two lines after $ACADVER, skipping that variable's group
            // code.
            version = l[Array.IndexOf(l, "$ACADVER") + 2];
            int i = Array.IndexOf(l, "ENTITIES");
            var list = new List<string[]>();
            // Reading starts on the group code after ENTITIES and moves two lines at a time. Code
            // 0 opens an entity, 8 gives its layer and 1 gives its text. The loop ends when the
            // next value line is ENDSEC.
            for (i += 1; l[i + 1] != "ENDSEC"; i += 2)
                if (l[i] == "0") list.Add(new[] { l[i + 1], "", "" });
                else if (l[i] == "8") list.Last()[1] = l[i + 1];
                else if (l[i] == "1") list.Last()[2] = l[i + 1];
            // A complete file ends with EOF.
            Assert.Equal("EOF", l.Last());
            return list;
        }

        [Fact]
        public void Dxf_OfFoundPfsAndOfFavourites()
        {
            PutTaf();
            string dxf = Path.Combine(m_fx.Home, "found.dxf"), dxf2 = Path.Combine(m_fx.Home, "fav.dxf"), ver;
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                Select(uc, "PF12/0250/A662", "PF01/0050/A893");
                Answering(() => Call(uc, "m_LinkDxf_LinkClicked", null, null), "file:" + dxf);
                List<string[]> e = DxfEntities(dxf, out ver);
                Assert.Equal("AC1015", ver);
                // Each exported PF yields one point on layer PUNTI and two texts, its name on NOME
                // and its description on DESCRIZIONE, in selection order.
                Assert.Equal(new[] { "POINT|PUNTI|", "TEXT|NOME|PF12/0250/A662", "TEXT|DESCRIZIONE|SPIGOLO CABINA ELETTRICA",
                                     "POINT|PUNTI|", "TEXT|NOME|PF01/0050/A893", "TEXT|DESCRIZIONE|SPIGOLO CHIESA SAN FRANCESCO" },
                             e.Select(x => string.Join("|", x)));
                ItfPuntiNotiUc pn = Favourites(f, "PF01/0100/A662");
                Answering(() => Call(pn, "m_LinkDxf_LinkClicked", null, null), "file:" + dxf2);
                // One favourite gives the same three entities, but this export writes a different
                // DXF version.
                Assert.Equal(3, DxfEntities(dxf2, out ver).Count);
                Assert.Equal("AC1009", ver);
            }
        }

        [Fact]
        public void Print_WritesTheTablesForTheTemplateWhereTheProgramIsMissing()
        {
            PutTaf();
            // Tables.xml is written under the temporary home, for a template to read.
            string tables = Path.Combine(m_fx.Home, "Analist Group", "ANTextControl", "Tables.xml");
            using (ItfMainFrm f = new ItfMainFrm())
            {
                ItfTAFFindUc uc = SearchBari(f);
                Select(uc, "PF02/0100/A662");
                // The notice that ANWord is missing is answered "No", and the tables must still
                // have been written.
                Assert.Contains("ANWord non installato", Answering(() => Call(uc, "m_LinkPrint_LinkClicked", null, null), "No").Single());
            }
            string xml = File.ReadAllText(tables);
            Assert.Contains("<NomePF>PF02/0100/A662</NomePF>", xml);
            Assert.Contains("<Nord>-2310.88</Nord>", xml);
            // The template shipped beside the assembly reads the same NomePF field of Table1.
            Assert.Contains("@Table1$.NomePF", File.ReadAllText(Path.Combine(ItfCommon.ExecutingAssemblyFolderPath, "ElencoPFTemplate.rtf")));
        }

        [Fact]
        public void NewPf_IsWrittenToTheProvinceFileAndFound()
        {
            PutTaf();
            using (ItfMainFrm f = Shown())
            {
                ItfPFNew uc = (ItfPFNew)Get(f, "m_pnlNewPF");
                // The link shows the new-PF panel inside the on-screen main form.
                Call(f, "m_linkNewPF_LinkClicked", null, null);
                Func<string, Control> c = n => All(uc).First(x => x.Name == n);
                ((ComboBox)c("m_cmbComuni")).SelectedValue = "A662";
                // Sheet 10 and number 4 give the name PF04/0100/A662, in the same way sheet 25
                // appears as 0250.
                c("m_txtFoglio").Text = "10"; c("m_txtNumero").Text = "4"; c("m_txtMonPlan").Text = "Spigolo muro";
                // Both decimal separators are accepted: -2600.125 and "2100,5" are stored as
                // -2600.125 and 2100.5.
                c("m_txtNord").Text = "-2600.125"; c("m_txtEst").Text = "2100,5"; c("m_txtAttend").Text = "3"; c("m_txtQuota").Text = "7.25";
                c("m_txtMonAlt").Text = new string('S', 70);
                // The test expects the Save button in DimGray once these fields are filled.
                Assert.Equal(System.Drawing.Color.DimGray, c("m_btnSave").ForeColor);
                ((Button)c("m_btnSave")).PerformClick();
                Assert.Equal("PF04/0100/A662 aggiunto a Bari.taf", c("m_lblResult").Text);
                ((Button)c("m_btnSave")).PerformClick();
                // A second save of the same PF is refused, and the file keeps one copy.
                Assert.StartsWith("Attenzione: PF04/0100/A662 già presente", c("m_lblResult").Text);
                ItfTAFFindUc find = SearchBari(f);
                ((TextBox)Get(find, "m_txtPFName")).Text = "4";
                ItfTAF t = find.TAFSelectedList.Single();
                // The description is stored in upper case, while the 70-character alternate text
                // is kept whole.
                Assert.Equal(new object[] { "PF04/0100/A662", "SPIGOLO MURO", -2600.125, 2100.5, 3, new string('S', 70), 7.25 },
                             new object[] { t.Name, t.CsMonPlan, t.DNord, t.DEst, t.NAttend, t.CsMonAlt, t.DQuota });
                // The original 7 records plus the new one give 8 lines.
                Assert.Equal(8, File.ReadAllLines(TafFile).Length);
            }
        }

        [Fact]
        public void Monograph_ModifiedFromTheGridIsSavedInTheTafFile()
        {
            PutTaf();
            using (ItfMainFrm f = Shown())
            {
                ItfTAFFindUc uc = SearchBari(f);
                Select(uc, "PF01/0100/A662");
                // The monograph panel opens on the selected PF, filled from its record.
                Call(uc, "m_linkMonografia_LinkClicked", null, null);
                ItfMonografiaCreateUc mc = (ItfMonografiaCreateUc)Get(f, "m_PnlMonoCreate");
                Func<string, Control> c = n => All(mc).First(x => x.Name == n);
                Assert.Equal("SPIGOLO FABBRICATO VIA CAPRUZZI ANGOLO VIA AMENDOLA", c("m_txtMonPlan").Text);
                c("m_txtMonPlan").Text = "Croce incisa su masso affiorante";
                c("m_txtQuota").Text = "121.3";
                ((Button)c("m_btnSave")).PerformClick();
                // Saving replaces that PF's line in the province file.
                Assert.Equal("Monografia di PF01/0100/A662 salvata", c("m_lblResult").Text);
                // a new monograph names its PF; one that is already in the file is refused
                mc.SetParams(null);
                c("m_txtName").Text = "PF01/0100/A662"; c("m_txtMonPlan").Text = "X"; c("m_txtNord").Text = "1"; c("m_txtEst").Text = "2";
                ((Button)c("m_btnSave")).PerformClick();
                // A new monograph for a PF already in the file is refused.
                Assert.StartsWith("Attenzione: PF01/0100/A662 già presente", c("m_lblResult").Text);
            }
            List<ItfTAF> list;
            bool exist;
            // The file is reloaded from disk to prove the change was written and not only shown.
            new ItfTAFManagement().LoadTAF("BARI", false, out list, out exist);
            ItfTAF t = list.Single(x => x.Name == "PF01/0100/A662");
            Assert.Equal("CROCE INCISA SU MASSO AFFIORANTE", t.CsMonPlan);
            Assert.Equal(121.3, t.DQuota, 3);
            // the replaced line's update date and cause stay
            Assert.Equal(new object[] { 150309, "RIATTIVAZIONE" }, new object[] { t.NDataAgg, t.CsCausAgg });
            // Replacing the line in place leaves the record count at 7.
            Assert.Equal(7, list.Count);
        }
    }
}
