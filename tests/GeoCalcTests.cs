/*
 * Exercises the GeoCalc converter: the single-point pages, the GcConvertCoord formulas, the import
 * and export of GcDataParserMng, the layout and known-point dialogs, the saved settings and the
 * host lookups. The constructor points the known-points file into a fresh temp folder, resets the
 * settings and seeds one known point, Monte Mario. Each test thus starts from the same state, and
 * the Cassini tests can choose that point as origin 0. Pages and dialogs are driven through
 * private fields and handlers by reflection. Modal answers the windows their code opens, either
 * with a fixed answer or through a handler that fills the dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GeoCalc;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]   // answers modal windows: not beside other tests that do
    public class GeoCalcTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test, as xUnit builds one instance per test; Dispose removes it.
        /// </summary>
        readonly string m_csDir = Path.Combine(Path.GetTempPath(), "gctest_" + Guid.NewGuid().ToString("N"));

        public GeoCalcTests()
        {
            Directory.CreateDirectory(m_csDir);
            // Points the repository away from the shipped PuntiNoti.xml, so saving known points
            // never touches the file beside the program.
            GcRepositoryMng.FilePuntiNoti = Path.Combine(m_csDir, "PuntiNoti.xml");
            // Settings go back to their defaults, so a layout changed in one test, such as the |
            // separator below, does not reach the next.
            GeoCalc.Properties.Settings.Default.Reset();
            // Latitude 41.923753 and longitude 12.452333 make the origin at index 0. The jgw check
            // expects them back for a world file at 0, 0.
            Program.PuntiNotiList = new List<GcPunto> { new GcPunto("Monte Mario", 0, 0, 0, 41.923753, 12.452333, 0, "") };
            Program.InitializeLanguage();
        }

        public void Dispose()
        {
            try { Directory.Delete(m_csDir, true); } catch { }
        }

        // ---- helpers: private members of the forms, and the modal windows their code opens ----

        static readonly string Bin = Path.GetDirectoryName(typeof(GcMainFrm).Assembly.Location);

        /// <summary>
        /// Looks first on the object's own type, public or private. When that gives null, because
        /// the field is not there or holds null, it reads a private field of the base type.
        /// </summary>
        static object Get(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)?.GetValue(o)
            ?? o.GetType().BaseType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static T Get<T>(object o, string name) => (T)Get(o, name);

        static void Call(object o, string name, params object[] args)
        {
            var m = o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            // With no arguments and a two-parameter method, (null, null) is passed, so an event
            // handler can be called by its name alone.
            m.Invoke(o, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, null } : args);
        }

        static void Type(object o, string field, string text) => Get<TextBox>(o, field).Text = text;

        /// <summary>
        /// A box's texts sit in private string fields, so all the non-empty ones are joined with |
        /// and asserts match substrings.
        /// </summary>
        static string MsgText(Form f) => string.Join("|", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(s => !string.IsNullOrEmpty(s)));

        /// <summary>Runs act; each modal window it opens goes to onDialog if given (it returns true when it
        /// handled the window), else is answered with `answer` and its text kept.</summary>
        static List<string> Modal(Action act, Func<Form, bool> onDialog = null, DialogResult answer = DialogResult.Yes)
        {
            var texts = new List<string>();
            // A window is handled only once, even if it is still open on the next tick.
            var done = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // only this test's windows: other tests may show theirs on other threads
                    if (f.InvokeRequired || !f.Modal || !f.Visible || done.Contains(f)) continue;
                    done.Add(f);
                    // A handler that returns true has dealt with the window itself, so its text is
                    // not kept.
                    if (onDialog != null && onDialog(f)) continue;
                    texts.Add(MsgText(f));
                    // Setting DialogResult ends the modal loop, and the call that opened the
                    // window returns this answer, Yes by default.
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            // The timer is stopped in finally, so a failing act leaves no timer ticking into later
            // tests.
            try { act(); } finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        string WriteFile(string name, params string[] lines)
        {
            string p = Path.Combine(m_csDir, name);
            File.WriteAllLines(p, lines);
            return p;
        }

        /// <summary>
        /// Single throws unless exactly one control of type T is in the main panel.
        /// </summary>
        static T Page<T>(GcMainFrm frm) where T : Control =>
            Get<Panel>(frm, "m_cPnlMain").Controls.OfType<T>().Single();

        // ---- start and single-point conversions ----

        [Fact]
        public void ProgramStartsAndStaysUp()
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "GeoCalc.exe") + "\"")
            { UseShellExecute = false, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // The test passes only if the program is still running after 6 seconds; it is then
                // killed. The error output is read only when the program ended early.
                bool exited = p.WaitForExit(6000);
                if (!exited) p.Kill();
                Assert.False(exited, "GeoCalc.exe ended at start: " + (exited ? p.StandardError.ReadToEnd() : ""));
            }
        }

        [Fact]
        public void MainFormOpensWithPagesAndKnownPoints()
        {
            // The list starts empty and the shipped file is copied in, so the single Monte Mario
            // entry afterwards comes from loading that file.
            Program.PuntiNotiList = new List<GcPunto>();
            File.Copy(Path.Combine(Bin, "PuntiNoti.xml"), GcRepositoryMng.FilePuntiNoti);
            using (var frm = new GcMainFrm())
            {
                frm.Show();
                var pages = Get<Panel>(frm, "m_cPnlMain").Controls.OfType<GcBaseUc>().ToList();
                Assert.Equal(12, pages.Count);
                Assert.Single(pages, p => p.Visible);
                Assert.Equal("Monte Mario", Program.PuntiNotiList.Single().Nome);
                // a link shows its page and hides the others
                Call(frm, "m_linkCassWGS84_LinkClicked");
                Assert.True(Page<GcCassiniToWgs84Uc>(frm).Visible);
                Assert.False(Page<GcGeoToUtmUc>(frm).Visible);
            }
        }

        [Fact]
        public void SinglePointPagesConvert()
        {
            // Rome, 41.9028 N 12.4964 E; expected values from an independent Krueger-series TM and
            // Helmert computation (Monte Mario TOWGS84 of EPSG:3004).
            var utm = new GcGeoToUtmUc();
            // The longitude is typed with a decimal comma, which the page accepts. Fuso index 1
            // acts as zone 33 here: Rome lies about 208 km west of 15° E, and 500 km less 208 km
            // is the expected 292 km easting.
            Type(utm, "m_txtLat", "41.9028"); Type(utm, "m_txtLong", "12,4964");
            Get<ComboBox>(utm, "m_cmbFuso").SelectedIndex = 1;
            utm.Convert();
            // The last argument of Assert.Equal on doubles is the number of decimal places
            // compared.
            Assert.Equal(292335.313, double.Parse(Get<TextBox>(utm, "m_txtEst").Text), 2);
            Assert.Equal(4642015.500, double.Parse(Get<TextBox>(utm, "m_txtNord").Text), 2);

            var back = new GcUtmToGeoUc();
            Type(back, "m_txtEst", "292335.313"); Type(back, "m_txtNord", "4642015.500");
            Get<ComboBox>(back, "m_cmbFuso").SelectedIndex = 1;
            back.Convert();
            Assert.Equal(41.9028, double.Parse(Get<TextBox>(back, "m_txtLat").Text), 6);
            Assert.Equal(12.4964, double.Parse(Get<TextBox>(back, "m_txtLong").Text), 6);

            var gb = new GcGeoToGaussUc();
            Type(gb, "m_txtLat", "41.9028"); Type(gb, "m_txtLong", "12.4964");
            gb.Convert();                                   // EST, the first item
            // Fuso Est puts a 2520 km false easting on the 15° E meridian, and 2520 less about 208
            // gives 2312 km. Only whole metres are compared.
            Assert.Equal(2312339.198, double.Parse(Get<TextBox>(gb, "m_txtEst").Text), 0);
            Assert.Equal(4642025.790, double.Parse(Get<TextBox>(gb, "m_txtNord").Text), 0);
            var gbBack = new GcGaussToGeoUc();
            Type(gbBack, "m_txtEst", "2312339.198"); Type(gbBack, "m_txtNord", "4642025.790");
            gbBack.Convert();
            Assert.Equal(41.9028, double.Parse(Get<TextBox>(gbBack, "m_txtLat").Text), 5);

            var cart = new GcGeoToCartUc();
            Type(cart, "m_txtLat", "0"); Type(cart, "m_txtLong", "0"); Type(cart, "m_txtAlt", "0");
            cart.Convert();
            // At latitude, longitude and height 0, the earth-centred X equals the WGS84 equatorial
            // radius, 6378137 m.
            Assert.Equal(6378137.0, double.Parse(Get<TextBox>(cart, "m_txtX").Text), 3);
            var geo = new GcCartToGeoUc();
            // An arbitrary earth-centred point is turned into latitude, longitude and height and
            // back again. X and Z must return to the metre; Y is not checked.
            Type(geo, "m_txtX", "4640000"); Type(geo, "m_txtY", "1030000"); Type(geo, "m_txtZ", "4240000");
            geo.Convert();
            var toCart = new GcGeoToCartUc();
            Type(toCart, "m_txtLat", Get<TextBox>(geo, "m_txtLat").Text); Type(toCart, "m_txtLong", Get<TextBox>(geo, "m_txtLong").Text);
            Type(toCart, "m_txtAlt", Get<TextBox>(geo, "m_txtAlt").Text);
            toCart.Convert();
            Assert.Equal(4640000, double.Parse(Get<TextBox>(toCart, "m_txtX").Text), 0);
            Assert.Equal(4240000, double.Parse(Get<TextBox>(toCart, "m_txtZ").Text), 0);

            var dms = new GcDmsToDegUc();
            // 45°30'15" is 45 + 30/60 + 15/3600 = 45.504167, and the space-separated 12 30 0 gives
            // 12.5.
            Type(dms, "m_txtLat", "45°30'15\""); Type(dms, "m_txtLong", "12 30 0");
            dms.Convert();
            Assert.Equal(45.504167, double.Parse(Get<TextBox>(dms, "m_txtLatDeg").Text), 6);
            Assert.Equal(12.5, double.Parse(Get<TextBox>(dms, "m_txtLongDeg").Text), 6);
            var deg = new GcDegToDmsUc();
            Type(deg, "m_txtLat", "45.504167"); Type(deg, "m_txtLong", "12.5");
            deg.Convert();
            // On the way back, 0.504167° is 30' and 15.0012", which shows with two decimals as
            // 15.00.
            Assert.Equal("45°30'15.00\"", Get<TextBox>(deg, "m_txtLatDms").Text);
            Assert.Equal("12°30'0.00\"", Get<TextBox>(deg, "m_txtLongDms").Text);
        }

        [Fact]
        public void CassiniPagesUseTheChosenOrigin()
        {
            var frm = new Form();
            var toCass = new GcWgs84ToCassiniUc();
            var toWgs = new GcCassiniToWgs84Uc();
            frm.Controls.Add(toCass); frm.Controls.Add(toWgs);
            frm.CreateControl();
            Get<ComboBox>(toCass, "m_cmbOrigini").SelectedIndex = 0;
            Type(toCass, "m_txtLat", "41.9028"); Type(toCass, "m_txtLong", "12.4964");
            toCass.Convert();
            double e = double.Parse(Get<TextBox>(toCass, "m_txtEst").Text), n = double.Parse(Get<TextBox>(toCass, "m_txtNord").Text);
            // 0.044 deg of longitude east and 0.021 deg south of Monte Mario: about 3.65 km E, 2.32 km S
            Assert.InRange(e, 3630, 3680);
            Assert.InRange(n, -2350, -2300);
            Get<ComboBox>(toWgs, "m_cmbOrigini").SelectedIndex = 0;
            Type(toWgs, "m_txtEst", Get<TextBox>(toCass, "m_txtEst").Text); Type(toWgs, "m_txtNord", Get<TextBox>(toCass, "m_txtNord").Text);
            toWgs.Convert();
            Assert.Equal(41.9028, double.Parse(Get<TextBox>(toWgs, "m_txtLat").Text), 5);
            Assert.Equal(12.4964, double.Parse(Get<TextBox>(toWgs, "m_txtLong").Text), 5);
            frm.Dispose();
        }

        [Fact]
        public void NonNumericFieldGivesTheMessage()
        {
            var utm = new GcGeoToUtmUc();
            Type(utm, "m_txtLat", "quarantadue"); Type(utm, "m_txtLong", "12");
            // One box only, and the easting stays empty: the conversion stops at the bad latitude.
            var msgs = Modal(utm.Convert);
            Assert.Contains("Latitudine non corretta", Assert.Single(msgs));
            Assert.Equal("", Get<TextBox>(utm, "m_txtEst").Text);

            var dms = new GcDmsToDegUc();
            // A DMS latitude without seconds is refused too.
            Type(dms, "m_txtLat", "45°30"); Type(dms, "m_txtLong", "12 30 0");
            Assert.Contains("Latitudine non corretta", Assert.Single(Modal(dms.Convert)));
        }

        [Fact]
        public void ZoneChoiceAndSouthWestInput()
        {
            double e32, n32, e34, n34, eS, nS, e1, n1, e2, n2;
            // Longitude comes first in these calls. Zone 32 has its central meridian at 9° E, 3.5°
            // west of Rome, so the easting lies about 290 km above 500 km.
            GcConvertCoord.ConvertWGS84ToUTM(12.4964, 41.9028, 32, out e32, out n32);
            GcConvertCoord.ConvertWGS84ToUTM(12.4964, 41.9028, 34, out e34, out n34);
            Assert.Equal(790023.48, e32, 1);
            // Zone 34 centres on 21° E, 8.5° east of Rome. The point lies so far west of it that
            // the easting falls below zero, and it is not refused.
            Assert.Equal(-205595.51, e34, 1);
            // southern input keeps the northern zone: negative northing; Cape Town in zone 33
            GcConvertCoord.ConvertWGS84ToUTM(18.4241, -33.9249, 33, out eS, out nS);
            Assert.Equal(816557.80, eS, 1);
            // No 10000 km false northing is added south of the equator, so Cape Town's northing is
            // negative.
            Assert.Equal(-3759112.00, nS, 1);
            // Gauss-Boaga fuso 1 = Ovest (false easting 1500 km), 2 = Est (2520 km)
            GcConvertCoord.ConvertWGS84ToGaussBoaga(12.4964, 41.9028, 1, out e1, out n1);
            GcConvertCoord.ConvertWGS84ToGaussBoaga(12.4964, 41.9028, 2, out e2, out n2);
            // Fuso 1 gives 1500 km plus about 290 km east of 9° E, so 1790 km.
            Assert.Equal(1790055.1, e1, 0);
            Assert.Equal(2312339.2, e2, 0);
            // western and southern angles: every DMS part carries the sign
            Assert.Equal("-3°-30'-36.00\"", GcConvertCoord.DegToDms(-3.51));
        }

        [Fact]
        public void DmsRoundingAndParsing()
        {
            // seconds rounded to two decimals and not carried
            Assert.Equal("10°0'60.00\"", GcConvertCoord.DegToDms(10 + 59.999 / 3600));
            Assert.Equal("10°0'59.99\"", GcConvertCoord.DegToDms(10 + 59.994 / 3600));
            // A trailing N keeps the sign positive; an S or a leading minus makes it negative.
            Assert.Equal(41.5, GcConvertCoord.DmsToDeg("41 30 0 N"), 9);
            Assert.Equal(-41.5, GcConvertCoord.DmsToDeg("41°30'0\"S"), 9);
            Assert.Equal(-41.5, GcConvertCoord.DmsToDeg("-41°30'0\""), 9);
            // beyond 90 degrees of longitude the earth-centred X is negative and the quadrant stays
            GcConvertCoord.ConvertWGS84ToCartesiane(GcConvertCoord.GetRadianti(-120), GcConvertCoord.GetRadianti(41.5), 0, out double x, out double y, out double z);
            GcConvertCoord.ConvertCartesianeToWGS84(x, y, z, out double lon, out double lat, out double h);
            Assert.Equal(-120.0, GcConvertCoord.GetGradi(lon), 8);
            // IsDeg is true for the degrees-minutes-seconds text and false for plain decimal
            // degrees.
            Assert.False(GcConvertCoord.IsDeg("41.5"));
            Assert.True(GcConvertCoord.IsDeg("41°30'0\""));
        }

        // ---- file jobs ----

        [Fact]
        public void BatchConversionFromFileAndByHand()
        {
            var uc = new GcConvertFilesUc();
            // An empty line and runs of spaces between fields are both accepted. The fields are
            // name, latitude, longitude and height.
            string f = WriteFile("in.txt", "P1 41.9028 12.4964 50", "", "P2   41.8902  12.4922  20");
            List<GcPunto> pts;
            // true reads the file as geographic points. false, in the Gauss-Boaga call below,
            // reads it as plane Est, Nord and Quota.
            Assert.True(GcDataParserMng.ImportFile(out pts, f, true));
            uc.FillGrigliaInput(pts, GcConversionType.Wgs84ToUtm);
            Get<ComboBox>(uc, "m_cmbFuso").SelectedIndex = 1;
            // insert a third point by hand through the point dialog
            Modal(() => Call(uc, "m_linkInsertPoint_LinkClicked"), d =>
            {
                if (!(d is GcPntLatLongModifyDlg)) return false;
                Type(d, "m_txtNome", "P3"); Type(d, "m_txtLat", "41.95"); Type(d, "m_txtLong", "12.55"); Type(d, "m_txtAlt", "10");
                Get<Button>(d, "m_btnOk").PerformClick();
                return true;
            });
            Assert.Equal(3, Get<ListView>(uc, "m_lvColumnsInput").Items.Count);
            var msgs = Modal(() => Call(uc, "m_btnConvert_Click"));
            Assert.Contains("Conversione eseguita con successo!", Assert.Single(msgs));
            var outList = Get<List<GcPunto>>(uc, "m_cPointsOutList");
            Assert.Equal(3, Get<ListView>(uc, "m_lvColumnsOutput").Items.Count);
            // The heights carry over: P1's 50 becomes Quota and P3's 10 becomes Altitudine.
            var p1 = outList.Single(p => p.Nome == "P1");
            Assert.Equal(292335.313, p1.Est, 2);
            Assert.Equal(50, p1.Quota);
            Assert.Equal(10, outList.Single(p => p.Nome == "P3").Altitudine);

            // Gauss-Boaga to WGS84 on a plane-coordinate file
            List<GcPunto> gbPts;
            Assert.True(GcDataParserMng.ImportFile(out gbPts, WriteFile("gb.txt", "G1 2312339.198 4642025.790 12"), false));
            uc.FillGrigliaInput(gbPts, GcConversionType.GaussBoagaToWgs84);
            Modal(() => Call(uc, "m_btnConvert_Click"));
            // outList was fetched before this second run. Single finds G1 only because the control
            // refills that same list object.
            var g1 = outList.Single();
            Assert.Equal(41.9028, g1.Latitudine, 5);
            Assert.Equal(12.4964, g1.Longitudine, 5);
        }

        [Fact]
        public void ExportTextDxfAndHostFile()
        {
            var pts = new List<GcPunto> { new GcPunto("A", 292335.3131, 4642015.5, 50, 41.9028, 12.4964, 50, "spigolo") };
            string txt = Path.Combine(m_csDir, "out.dat");
            GcDataParserMng.ExportFile(false, txt, pts);
            // ExportFile writes beside the given path with the extension changed to .txt, and
            // plane output has three decimals.
            Assert.Equal("A 292335.313 4642015.500 50.000", File.ReadAllLines(Path.ChangeExtension(txt, ".txt")).Single());
            GcDataParserMng.ExportFile(true, txt, pts);
            // Geographic output gives latitude and longitude eight decimals and the height three.
            Assert.Equal("A 41.90280000 12.49640000 50.000", File.ReadAllLines(Path.ChangeExtension(txt, ".txt")).Single());

            string dxf = Path.Combine(m_csDir, "out.dxf");
            GcDataParserMng.ExportFileDxf(false, dxf, pts);
            // Lines are trimmed because the DXF group codes are padded with spaces. The point name
            // must appear after the first TEXT.
            string[] d = File.ReadAllLines(dxf).Select(l => l.Trim()).ToArray();
            Assert.Contains("POINT", d);
            Assert.Contains("PUNTI", d);
            Assert.Contains("NOME", d);
            int iText = Array.IndexOf(d, "TEXT");
            Assert.Contains("A", d.Skip(iText));
            Assert.Equal("EOF", d.Last());

            // host mode: coordinate.dat in the host folder, then the window closes
            var uc = new GcConvertFilesUc();
            uc.FillGrigliaInput(new List<GcPunto> { new GcPunto("H1", 0, 0, 0, 41.9028, 12.4964, 7, "c") }, GcConversionType.Wgs84ToUtm);
            Get<ComboBox>(uc, "m_cmbFuso").SelectedIndex = 1;
            // The grid is converted first, so coordinate.dat gets the output values: name, Est,
            // Nord, the height with three decimals and the code, joined by |.
            Modal(() => Call(uc, "m_btnConvert_Click"));
            Program.AnalistFolder = m_csDir;
            Program.MainFrm = new GcMainFrm();
            Program.MainFrm.Show();
            Call(uc, "m_linkExpAnalist_LinkClicked");
            Assert.Equal("H1|292335.313|4642015.500|7.000|c", File.ReadAllLines(Path.Combine(m_csDir, "coordinate.dat")).Single());
            // Exporting to the host ends the main window, which is either closed or hidden.
            Assert.True(Program.MainFrm.IsDisposed || !Program.MainFrm.Visible);
        }

        [Fact]
        public void FileLayoutDialogDrivesImportAndRejectsBadInput()
        {
            using (var dlg = new GcFormatoFileDlg(1))
            {
                Call(dlg, "GcFormatoFileDlg_Load");
                Get<ComboBox>(dlg, "m_cmbSeparator").Text = ";";
                var cols = Get<ListView>(dlg, "m_lvColumns");
                cols.Columns.Clear();
                foreach (var c in new[] { "Commento", "Nome", "Latitudine", "Longitudine (Sessadecimali)" }) cols.Columns.Add(c);
                Get<ComboBox>(dlg, "m_cmbExtension").Text = "csv";
                // An extension without its leading dot is refused with one box, and the dialog
                // result is not OK. With .csv the OK handler then accepts it.
                Assert.Contains("Estensione File' errato", Assert.Single(Modal(() => Call(dlg, "m_btnOk_Click"))));
                Get<ComboBox>(dlg, "m_cmbExtension").Text = ".csv";
                Call(dlg, "m_btnOk_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            List<GcPunto> pts;
            // The import follows the layout just accepted: ; as the separator, and Commento read
            // into Codice. The DMS latitude 41°54'10.08" is 41 + 54/60 + 10.08/3600 = 41.9028.
            Assert.True(GcDataParserMng.ImportFile(out pts, WriteFile("l.csv", "vertice;Q1;41°54'10.08\";12.4964"), true));
            Assert.Equal("vertice", pts[0].Codice);
            Assert.Equal(41.9028, pts[0].Latitudine, 6);
            Assert.Equal(12.4964, pts[0].Longitudine, 6);
        }

        [Fact]
        public void ParserRejectsMissingColumnsAndBadNumbers()
        {
            List<GcPunto> pts = null;
            // The short second row is reported in one box naming riga 2; the return value is not
            // checked here.
            var msgs = Modal(() => GcDataParserMng.ImportFile(out pts, WriteFile("m.txt", "P1 100 200 3", "P2 100 200"), false));
            Assert.Contains("riga 2", Assert.Single(msgs));
            // 1OO is written with the letter O, and the box quotes the bad field.
            msgs = Modal(() => Assert.False(GcDataParserMng.ImportFile(out pts, WriteFile("b.txt", "P1 1OO 200 3"), false)));
            Assert.Contains("'1OO'", Assert.Single(msgs));
            msgs = Modal(() => Assert.False(GcDataParserMng.ImportFile(out pts, WriteFile("e.txt", ""), false)));
            Assert.Single(msgs);
            // a '|' layout, and a decimal comma read as a point
            GeoCalc.Properties.Settings.Default.g_csFormatoInputSep = "|";
            // Once | is the separator, the decimal comma in 100,5 is read as 100.5.
            Assert.True(GcDataParserMng.ImportFile(out pts, WriteFile("c.txt", "P1|100,5|200|3"), false));
            Assert.Equal(100.5, pts[0].Est);
        }

        [Fact]
        public void ASavedLayoutLeavesTheOthersForTheNextStart()
        {
            // Each new Settings instance stands for one start of the program and reads what
            // earlier ones saved. The second save must therefore keep the .geo that the first one
            // wrote.
            var cRun = new GeoCalc.Properties.Settings();   // a run that changes one layout
            cRun.g_csFormatoInputGeoExt = ".geo";
            cRun.Save();
            cRun = new GeoCalc.Properties.Settings();       // the next run changes another
            cRun.g_csFormatoOutputExt = ".csv";
            cRun.Save();
            var cNext = new GeoCalc.Properties.Settings();  // and the start after finds both
            Assert.Equal(".geo", cNext.g_csFormatoInputGeoExt);
            Assert.Equal(".csv", cNext.g_csFormatoOutputExt);
            // Layouts that were never changed keep their defaults.
            Assert.Equal(".txt", cNext.g_csFormatoInputExt);
            Assert.Equal("Nome,Est,Nord,Quota", cNext.g_csFormatoInputColonne);
        }

        [Fact]
        public void WorldFilesCassiniToWgs84()
        {
            string inDir = Path.Combine(m_csDir, "in"), outDir = Path.Combine(m_csDir, "out");
            Directory.CreateDirectory(inDir); Directory.CreateDirectory(outDir);
            double x, y;
            // Latitude comes first here. The Cassini x and y of Rome are written in R format, so
            // no digits are lost.
            GcConvertCoord.ConvertWGS84ToCassini(41.9028, 12.4964, Program.PuntiNotiList[0], out x, out y);
            // A world file's six lines are the pixel size in x, two rotation terms, the pixel size
            // in y, then the x and y of the top-left pixel. Only the last two change in the
            // conversion.
            File.WriteAllLines(Path.Combine(inDir, "foglio.tfw"), new[] { "0.5", "0", "0", "-0.5", x.ToString("R"), y.ToString("R") });
            File.WriteAllLines(Path.Combine(inDir, "foto.jgw"), new[] { "0.5", "0", "0", "-0.5", "0", "0" });
            // This file has only three lines. No output file is made for it, and the run still
            // reports success.
            File.WriteAllLines(Path.Combine(inDir, "bad.tfw"), new[] { "0.5", "0", "0" });
            var frm = new Form();
            var uc = new GcConvertFilesTfwUc();
            frm.Controls.Add(uc); frm.CreateControl();
            Type(uc, "m_txtFolderIn", inDir); Type(uc, "m_txtFolderOut", outDir);
            Get<ComboBox>(uc, "m_cmbPuntiNoti").SelectedIndex = 0;
            Assert.Contains("successo", Assert.Single(Modal(() => Call(uc, "m_btnConvert_Click"))));
            var tfw = File.ReadAllLines(Path.Combine(outDir, "foglio_new.tfw"));
            Assert.Equal(6, tfw.Length);
            // In the converted file the fifth line holds the latitude and the sixth the longitude.
            Assert.Equal(41.9028, double.Parse(tfw[4]), 6);
            Assert.Equal(12.4964, double.Parse(tfw[5]), 6);
            var jgw = File.ReadAllLines(Path.Combine(outDir, "foto_new.jgw"));
            // A file at Cassini 0, 0 maps onto the origin itself.
            Assert.Equal(41.923753, double.Parse(jgw[4]), 5);
            Assert.False(File.Exists(Path.Combine(outDir, "bad_new.tfw")));
            frm.Dispose();
        }

        [Fact]
        public void KnownPointsAddEditDeleteAreKept()
        {
            // Builds a handler that fills the point dialog with the given name and latitude and
            // presses OK.
            Func<string, string, Func<Form, bool>> fill = (name, lat) => d =>
            {
                if (!(d is GcPntLatLongModifyDlg)) return false;
                Type(d, "m_txtNome", name); Type(d, "m_txtLat", lat); Type(d, "m_txtLong", "13.1"); Type(d, "m_txtAlt", "0");
                Get<Button>(d, "m_btnOk").PerformClick();
                return true;
            };
            using (var dlg = new GcGestPuntiNotiDlg())
            {
                dlg.Show();
                Modal(() => Call(dlg, "m_btnAdd_Click"), fill("Origine A", "42.1"));
                var lv = Get<ListView>(dlg, "m_lvPunti");
                // The seeded Monte Mario point plus Origine A.
                Assert.Equal(2, lv.Items.Count);
                lv.Items[1].Selected = true;
                Modal(() => Call(dlg, "m_btnModify_Click"), fill("Origine B", "42.2"));
                lv.Items[0].Selected = true;
                // Item 0, Monte Mario, is deleted once the confirmation is answered Yes. OK then
                // saves the list to the redirected file.
                Modal(() => Call(dlg, "m_btnDelete_Click"));          // answered Yes
                Call(dlg, "m_btnOk_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Program.PuntiNotiList = new List<GcPunto>();
            // Reloading from the file shows that only the edited point was saved.
            Assert.True(GcRepositoryMng.LoadPuntiNoti());
            var p = Assert.Single(Program.PuntiNotiList);
            Assert.Equal("Origine B", p.Nome);
            Assert.Equal(42.2, p.Latitudine);
        }

        [Fact]
        public void HostLookupsReadTheEmbeddedLists()
        {
            AnData cProv;
            Assert.Equal("L'AQUILA", ProvinceComuniProcedures.GetProvinciaByCode("AQ"));
            Assert.Equal("", ProvinceComuniProcedures.GetProvinciaByCode("XX"));
            Assert.True(ProvinceComuniProcedures.GetProvinciaFromComune("H501", out cProv));
            Assert.Equal("ROMA", cProv.Name);
            // The comune code comes in two parts, H5 and 01, which together make the H501 used
            // above.
            Assert.Equal("ROMA", ProvinceComuniProcedures.GetComuneByCode("H5", "01"));
        }
    }
}
