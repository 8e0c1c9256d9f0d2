/*
 * Runs the Melbelix application code end to end. It covers KML export of an XML survey book, PF
 * lookups by name and by position over HTTP, elevation sampling for the globe import, layers and
 * XData in the drawing database, geodesy conversions and PDF image extraction. MelbelixWebFixture
 * starts two loopback HTTP servers on free ports and writes their URL patterns into AnWebSettings.
 * Each test instance points the settings back at those servers, because some tests call Down.
 * UiAnswers polls the open forms on a timer so that modal dialogs and message boxes are answered
 * without a user. Expected positions come from the test's own WGS84 helpers Ecef, Offset and Enu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Melbelix;
using Melbelix.Class;
using MelbelixWeb;
using TalteViaWeb;
using Xunit;
using EARTHLib;
using AcColor = Autodesk.AutoCAD.Colors.Color;
using AcColorMethod = Autodesk.AutoCAD.Colors.ColorMethod;

namespace Tests
{
    /// <summary>
    /// Starts the loopback stand-ins (TalteViaWeb for the PF search by name, MelbelixWeb for the PFs around a
    /// point and the elevations) and points Melbelix's service addresses at them.
    /// </summary>
    public sealed class MelbelixWebFixture : IDisposable
    {
        public WebStandIn PfByName { get; }
        public MelbelixWebServer Server { get; }
        /// <summary>
        /// Listening on port 0 lets the system choose a free port. The listener is stopped at once
        /// and its number is handed to a server.
        /// </summary>
        static int FreePort() { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p; }
        public MelbelixWebFixture()
        {
            PfByName = new WebStandIn(FreePort(), WebStandIn.DefaultDataDir);
            Server = new MelbelixWebServer(FreePort()).Start();
            // One server answers the PF search by name; the other answers the position search and
            // the elevations.
            PointAt(PfByName.BaseUrl + "/", Server.BaseUrl);
        }
        public static void PointAt(string pfByName, string others)
        {
            // The format placeholders are left for the application code to fill.
            AnWebSettings.Values["FindTalteViaUrl"] = pfByName + "SearchPF2.aspx?csPF={0}&csFoglio={1}&csCom={2}";
            AnWebSettings.Values["PFSearchPosUrl"] = others + "searchpos.php?lat={0}&long={1}&radius={2}";
            AnWebSettings.Values["ElevationServiceUrl"] = others + "elevation/v1/profile?shapeFormat=raw&latLngCollection={0}";
        }
        /// <summary>
        /// Port 1 on loopback is used with no listener, so every request fails to connect.
        /// </summary>
        public static void Down() { PointAt("http://127.0.0.1:1/", "http://127.0.0.1:1/"); }
        public void Dispose() { Server.Dispose(); PfByName.Dispose(); }
    }

    /// <summary>
    /// Answers the code's modal windows as a user would: a file dialog gets the given name and its Save
    /// button, a message box is read and closed.
    /// </summary>
    sealed class UiAnswers : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it keeps firing while a modal dialog runs
        /// its own message loop.
        /// </summary>
        readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 100 };
        public List<string> Messages { get; } = new List<string>();
        public UiAnswers(string fileName)
        {
            // The private fields read below belong to the WinForms implementation's dialog and
            // message box forms.
            const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic;
            // Mono's file dialog opens on the desktop folder, which a fresh machine may lack
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            int nClicks = 0;
            m_timer.Tick += (s, e) =>
            {
                // The forms are copied to a list first, because closing one changes OpenForms.
                List<Form> forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
                Form box = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    // The text comes from a private field and is recorded before the box is
                    // closed. Each tick handles at most one window.
                    Messages.Add(Convert.ToString(box.GetType().GetField("msgbox_text", F)?.GetValue(box)));
                    box.Close();
                    return;
                }
                foreach (Form f in forms)
                {
                    // A form whose private owner field holds a FileDialog is that dialog's window.
                    if (f.GetType().GetField("owner", F)?.GetValue(f) is FileDialog fd)
                    {
                        // posted, so that a message box the dialog opens is answered by a later tick;
                        // a dialog still open after three tries is cancelled, so that no test hangs
                        if (++nClicks > 3) { f.Close(); return; }
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", F).GetValue(fd)).Text = fileName;
                        f.BeginInvoke((Action)(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", F).Invoke(fd, new object[] { null, EventArgs.Empty })));
                        return;
                    }
                }
            };
            // Polling starts at construction and continues until Dispose, so the object must be
            // disposed after the modal call returns.
            m_timer.Start();
        }
        public void Dispose() { m_timer.Stop(); m_timer.Dispose(); }
    }

    [Collection("WinForms")]   // its tests answer modal windows: not beside other tests that do
    /// <summary>
    /// Plays the globe page of the Google Earth window (Mono's WebBrowser has no engine here): the page's
    /// script calls reach Mono's document interface as "eval ('Name(args)');" and are answered from the
    /// EARTHLib stand-in's view (page coordinates 0..1 from the top left).
    /// </summary>
    sealed class GlobePage : RealProxy
    {
        readonly ApplicationGEClass m_ge;
        /// <summary>
        /// The proxy poses as an interface type that is loaded by name. Its transparent proxy then
        /// takes the place of the browser's document engine.
        /// </summary>
        public GlobePage(ApplicationGEClass ge) : base(Type.GetType("Mono.WebBrowser.DOM.IDocument, Mono.WebBrowser")) { m_ge = ge; }

        /// <summary>
        /// Builds an HtmlDocument through its internal three-argument constructor over the proxy.
        /// It then writes that document into the browser's private field, so the browser's Document
        /// returns the fake page.
        /// </summary>
        public static void Show(WebBrowser wb, ApplicationGEClass ge)
        {
            var ctor = typeof(HtmlDocument).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single(c => c.GetParameters().Length == 3);
            var doc = (HtmlDocument)ctor.Invoke(new object[] { wb, null, new GlobePage(ge).GetTransparentProxy() });
            typeof(WebBrowser).GetField("document", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wb, doc);
        }

        /// <summary>
        /// Any member other than InvokeScript returns null. Script calls must match "eval
        /// ('Name(args)');" and are answered by name.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            if (call.MethodName != "InvokeScript") return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            var m = System.Text.RegularExpressions.Regex.Match((string)call.Args[0], @"^eval \('(\w+)\((.*)\)'\);$");
            // The arguments are split on commas and parsed with the invariant culture. An empty
            // argument list gives an empty array.
            var a = m.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            string ret = "";
            switch (m.Groups[1].Value)
            {
                case "GetStreamingPercent": ret = m_ge.StreamingProgressPercentage.ToString(); break;
                case "GetPointOnTerrainFromScreenCoordsNoQuota":
                    // Page coordinates 0..1 from the top left become screen coordinates -1..1 with
                    // y flipped. Page (0, 1) becomes (-1, -1), the south-west corner, and page
                    // (0.5, 0.5) becomes (0, 0), the centre.
                    var p = m_ge.GetPointOnTerrainFromScreenCoords(2 * a[0] - 1, 1 - 2 * a[1]);
                    // The reply is "lat|lon|0", written in round-trip format so that no digits are
                    // lost. The third field is always 0.
                    ret = p.Latitude.ToString("R", CultureInfo.InvariantCulture) + "|" + p.Longitude.ToString("R", CultureInfo.InvariantCulture) + "|0";
                    break;
                case "SetTerrainExaggeration": m_ge.ElevationExaggeration = a[0]; break;
                // An unknown name leaves ret empty and still returns it.
                case "ZoomOut": ret = "true"; break;
            }
            return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
        }
    }

    [Collection("WinForms")]   // its tests answer modal windows: not beside other tests that do
    public class MelbelixTests : IClassFixture<MelbelixWebFixture>
    {
        /// <summary>
        /// WGS84 semi-major axis in metres and first eccentricity squared.
        /// </summary>
        const double A = 6378137.0, E2 = 0.00669437999014;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly MelbelixWebFixture m_web;

        public MelbelixTests(MelbelixWebFixture web)
        {
            m_web = web;
            // xUnit builds a new instance for each test, so this resets the URLs that an earlier
            // Down redirected to port 1.
            MelbelixWebFixture.PointAt(web.PfByName.BaseUrl + "/", web.Server.BaseUrl);
        }

        // ---- independent geodesy (textbook WGS84 formulas) ----
        static double[] Ecef(double latDeg, double lonDeg, double h)
        {
            double f = latDeg * Math.PI / 180, l = lonDeg * Math.PI / 180;
            // n is the prime-vertical radius of curvature at latitude f.
            double n = A / Math.Sqrt(1 - E2 * Math.Sin(f) * Math.Sin(f));
            return new[] { (n + h) * Math.Cos(f) * Math.Cos(l), (n + h) * Math.Cos(f) * Math.Sin(l), (n * (1 - E2) + h) * Math.Sin(f) };
        }

        /// <summary>Position east/north metres from a point: meridian and prime-vertical radii.</summary>
        static double[] Offset(double latDeg, double lonDeg, double east, double north)
        {
            double f = latDeg * Math.PI / 180, s = 1 - E2 * Math.Sin(f) * Math.Sin(f);
            // m is the meridian radius and n the prime-vertical radius. Metres are turned into
            // degrees by dividing by the radius, with longitude also scaled by cos(latitude). This
            // is accurate only for offsets that are small against these radii.
            double m = A * (1 - E2) / Math.Pow(s, 1.5), n = A / Math.Sqrt(s);
            return new[] { latDeg + north / m * 180 / Math.PI, lonDeg + east / (n * Math.Cos(f)) * 180 / Math.PI };
        }

        /// <summary>East/north metres in the plane tangent to the ellipsoid at the first point.</summary>
        static double[] Enu(double lat0, double lon0, double lat, double lon)
        {
            double f = lat0 * Math.PI / 180, l = lon0 * Math.PI / 180;
            double[] o = Ecef(lat0, lon0, 0), p = Ecef(lat, lon, 0);
            double dx = p[0] - o[0], dy = p[1] - o[1], dz = p[2] - o[2];
            // Rotates the earth-centred difference into east and north at the first point. The up
            // component is not returned.
            return new[] { -Math.Sin(l) * dx + Math.Cos(l) * dy, -Math.Sin(f) * Math.Cos(l) * dx - Math.Sin(f) * Math.Sin(l) * dy + Math.Cos(f) * dz };
        }

        // ---- book and KML helpers ----
        static string F(double d) => d.ToString("R", Inv);
        /// <summary>
        /// Builds an XML point element. Commento is the name with "c" appended, and extra is placed
        /// inside before the closing tag.
        /// </summary>
        static string Pt(string tag, string name, double x, double y, double z, string extra = "") =>
            $"<{tag}><Name>{name}</Name><Commento>{name}c</Commento><X>{F(x)}</X><Y>{F(y)}</Y><Z>{F(z)}</Z>{extra}</{tag}>";

        static void WriteBook(string body)
        {
            // Writes the book to the temporary path that the tests then export from.
            File.WriteAllText(AnCommon.FileXmlTmpPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Libretto>" + body + "</Libretto>");
        }

        static Dictionary<string, double[]> Placemarks(string kml)
        {
            XNamespace k = "http://www.opengis.net/kml/2.2";
            // Only placemarks holding a Point are kept. KML coordinates are lon,lat, so the pair
            // is swapped to latitude, longitude.
            return XDocument.Parse(kml).Descendants(k + "Placemark").Where(p => p.Descendants(k + "Point").Any())
                .ToDictionary(p => (string)p.Element(k + "name"), p =>
                {
                    var c = ((string)p.Descendants(k + "coordinates").First()).Split(',');
                    return new[] { double.Parse(c[1], Inv), double.Parse(c[0], Inv) };
                });
        }

        static string SaveKml(out List<string> messages)
        {
            // A unique file name for each call keeps exports from overwriting each other.
            string kml = Path.Combine(Path.GetTempPath(), "melbelix_" + Guid.NewGuid().ToString("N") + ".kml");
            // The answers object types this path into the save dialog and collects any message box
            // texts shown during the export.
            using (var ui = new UiAnswers(kml))
            {
                new AnSaveFileKml().SaveFile();
                messages = ui.Messages;
            }
            return kml;
        }

        [Fact]
        public void Kml_GpsBook_PlacesStationsPointsAndPolygonAtTheirWgs84Positions()
        {
            double lat = 45.07, lon = 7.68;
            var st = Ecef(lat, lon, 0);
            // The PF is written as an earth-centred offset from the GPS station, so its expected
            // placemark is its own latitude and longitude.
            var pf = Ecef(45.0725, 7.684, 0);
            WriteBook(
                $"<StazioneGps><Name>G1</Name><GpsX>{F(st[0])}</GpsX><GpsY>{F(st[1])}</GpsY><GpsZ>{F(st[2])}</GpsZ><PuntiGps>" +
                Pt("Punto", "PF01/0010/A220", 0, 0, 0, $"<GpsX>{F(pf[0] - st[0])}</GpsX><GpsY>{F(pf[1] - st[1])}</GpsY><GpsZ>{F(pf[2] - st[2])}</GpsZ>") +
                "</PuntiGps></StazioneGps>" +
                "<Stazione><Name>S1</Name><X>100</X><Y>50</Y><Z>0</Z><Punti>" + Pt("Punto", "P7", -30, 80, 0) + "</Punti></Stazione>" +
                "<Poligono><Name>Lotto</Name><Colore>1</Colore><Punti>" + Pt("V", "V1", 0, 0, 0) + Pt("V", "V2", 40, 0, 0) + Pt("V", "V3", 40, 30, 0) + "</Punti></Poligono>");

            string file = SaveKml(out var msgs);
            Assert.Empty(msgs);
            string kml = File.ReadAllText(file);
            var pm = Placemarks(kml);
            // A tolerance of 1e-7 degrees is about a centimetre on the ground.
            void At(string name, double[] expected) { Assert.InRange(pm[name][0], expected[0] - 1e-7, expected[0] + 1e-7); Assert.InRange(pm[name][1], expected[1] - 1e-7, expected[1] + 1e-7); }
            At("G1", new[] { lat, lon });
            At("PF01/0010/A220", new[] { 45.0725, 7.684 });
            // The cel station's X, Y are expected as east and north metres from the GPS station.
            At("S1", Offset(lat, lon, 100, 50));
            At("P7", Offset(lat, lon, -30, 80));
            Assert.Contains("<styleUrl>#s4</styleUrl>", kml);   // the PF got the PF style
            XNamespace k = "http://www.opengis.net/kml/2.2";
            // The polygon ring is written one vertex per line, so three vertices give three
            // entries. The third entry is checked against V3 at 40 m east and 30 m north.
            var ring = ((string)XDocument.Parse(kml).Descendants(k + "LinearRing").Single().Element(k + "coordinates")).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, ring.Length);
            var v3 = Offset(lat, lon, 40, 30);
            Assert.InRange(double.Parse(ring[2].Split(',')[1], Inv), v3[0] - 1e-7, v3[0] + 1e-7);
            File.Delete(file);
        }

        [Fact]
        public void Kml_CelBook_IsPlacedOnTheFiducialPointsFoundOnTheService()
        {
            // PF01 and PF02 of sheet 100 in the stand-in's data; the survey frame is the plane tangent at PF01,
            // rotated 30 degrees from east/north, PF01 at its origin; points about 2 km out in each part of the book.
            double lat = 41.12253, lon = 16.87021, a = 30 * Math.PI / 180;
            // Rotates an east/north pair by 30 degrees into the book's frame.
            double[] Survey(double[] en) => new[] { en[0] * Math.Cos(a) - en[1] * Math.Sin(a), en[0] * Math.Sin(a) + en[1] * Math.Cos(a) };
            // PF01 is the frame origin. PF02 is placed by turning its published position into
            // tangent-plane metres. The other points lie up to about 2 km away in each direction.
            var book = new Dictionary<string, double[]>
            {
                ["S1"] = new[] { -6.0, 9 }, ["PF01/0100/A662"] = new[] { 0.0, 0 }, ["PF02/0100/A662"] = Survey(Enu(lat, lon, 41.12112, 16.86743)),
                ["P3"] = new[] { -2000.0, 500 }, ["S2"] = new[] { 1500.0, -800 }, ["P4"] = new[] { -1200.0, 1600 }, ["V1"] = new[] { 1800.0, 900 },
                ["A1"] = new[] { -1000.0, -1400 }, ["A2"] = new[] { 2000.0, 1200 },
            };
            string P(string tag, string name, string inner = "") => Pt(tag, name, book[name][0], book[name][1], 0, inner);
            WriteBook(P("Stazione", "S1", "<Punti>" + P("Punto", "PF01/0100/A662") + P("Punto", "PF02/0100/A662") + P("Punto", "P3") + "</Punti>") +
                      P("Stazione", "S2", "<Punti>" + P("Punto", "P4") + "</Punti>") +
                      "<Poligono><Name>Lotto</Name><Colore>1</Colore><Punti>" + P("V", "V1") + "</Punti></Poligono>" +
                      P("Allineamento", "A1", "<Punti>" + P("Punto", "A2") + "</Punti>"));

            string file = SaveKml(out var msgs);
            Assert.Empty(msgs);
            string kml = File.ReadAllText(file);
            var pm = Placemarks(kml);
            XNamespace k = "http://www.opengis.net/kml/2.2";
            // The one-vertex polygon has no Point placemark, so V1 is read from its ring
            // coordinates and added to the dictionary.
            var v = ((string)XDocument.Parse(kml).Descendants(k + "LinearRing").Single().Element(k + "coordinates")).Trim().Split(',');
            pm["V1"] = new[] { double.Parse(v[1], Inv), double.Parse(v[0], Inv) };
            // each position, taken back into the survey frame by the textbook tangent plane, is the book's to the centimetre
            foreach (var p in book)
            {
                // Each exported position is turned back into the book frame and must be within 1
                // cm of the book value.
                var s = Survey(Enu(lat, lon, pm[p.Key][0], pm[p.Key][1]));
                double off = Math.Sqrt(Math.Pow(s[0] - p.Value[0], 2) + Math.Pow(s[1] - p.Value[1], 2));
                Assert.True(off < 0.01, $"{p.Key} is {off} m off");
            }
            File.Delete(file);
        }

        [Fact]
        public void Kml_CelBook_WithTheServiceDownOrTooFewPfs_WritesNoFile()
        {
            WriteBook("<Stazione><Name>S1</Name><X>0</X><Y>0</Y><Z>0</Z><Punti>" + Pt("Punto", "PF01/0100/A662", 10, 20, 0) + Pt("Punto", "P3", 5, 5, 0) + "</Punti></Stazione>");
            // With a single PF in the book, the export writes no file and shows one warning.
            string file = SaveKml(out var msgs);     // one PF only
            Assert.False(File.Exists(file));
            Assert.Equal(new[] { "Attenzione punti Fiduciali non trovati!" }, msgs);

            // one PF seen from two stations counts twice, but alone it cannot place the book
            string pf01 = Pt("Punto", "PF01/0100/A662", 10, 20, 0);
            WriteBook(Pt("Stazione", "S1", 0, 0, 0, "<Punti>" + pf01 + Pt("Punto", "PF09/0100/A662", 60, 90, 0) + "</Punti>") +
                      Pt("Stazione", "S2", 50, 0, 0, "<Punti>" + pf01 + "</Punti>"));
            // PF09 is shown by the tests to have no coordinates on the service, so PF01, though
            // seen from two stations, is the only usable PF. The export fails with the
            // export-error message.
            file = SaveKml(out msgs);
            Assert.False(File.Exists(file));
            Assert.Equal(new[] { "Attenzione errore esportazione libretto!" }, msgs);

            MelbelixWebFixture.Down();
            file = SaveKml(out msgs);
            Assert.False(File.Exists(file));
            // With the service unreachable, the first message is the connection warning.
            Assert.Equal("Attenzione connessione con il WebServer non riuscita. Nessuna connessione ad internet.", msgs.First());
        }

        [Fact]
        public void Pf_ByName_ListAndPosition_FromTheService_AndTheCodesAnswerWhenDown()
        {
            var mng = new AnFiducialiMng();
            // The connection check and the lookups return true while the service answers.
            Assert.True(mng.VerifyConnection());
            Assert.True(mng.GetLatLongByName("PF02/0100/A662", out double lat, out double lon));
            Assert.Equal(41.12112, lat, 9);
            Assert.Equal(16.86743, lon, 9);
            // A list lookup by name returns the single matching PF with its longitude.
            Assert.True(mng.GetLatLongListByName("PF01/0250/A662", out List<PF> list));
            Assert.Equal("PF01/0250/A662", list.Single().m_csPFName);
            Assert.Equal(16.88128, list.Single().m_dLong, 9);
            // unknown point: the reply is OK with no coordinates, so true with zeros
            Assert.True(mng.GetLatLongByName("PF09/0100/A662", out lat, out lon));
            Assert.Equal(0.0, lat);
            // A name that does not split into three parts returns false.
            Assert.False(mng.GetLatLongByName("PF09", out lat, out lon));   // not three parts

            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("it-IT");   // the suite's own locale: a decimal comma
            try
            {
                // The radius of 1 finds the two PFs of sheet 100. A radius of 3 finds three.
                var near = AnPFCollection.GetFromTaltevia(41.12253, 16.87021, 1);
                Assert.Equal(new[] { "PF01/0100/A662", "PF02/0100/A662" }, near.Markers.Select(m => m.Nome).OrderBy(n => n));
            }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal(3, AnPFCollection.GetFromTaltevia(41.12253, 16.87021, 3).Markers.Count);
            Assert.Equal(16.69045, AnPFCollection.GetFromTaltevia(41.10987, 16.69045, 1).Markers.Single().Long, 9);

            MelbelixWebFixture.Down();
            Assert.False(mng.VerifyConnection());
            Assert.False(mng.GetLatLongByName("PF02/0100/A662", out lat, out lon));
            // When the service is down the manager methods return false, but GetFromTaltevia
            // throws WebException.
            Assert.Throws<WebException>(() => AnPFCollection.GetFromTaltevia(41.12253, 16.87021, 1));
        }

        [Fact]
        public void GoogleEarthImport_ElevationsComeFromTheService_InGridOrder_WithNoDataMarked()
        {
            var pts = new List<AnPoint>
            {
                new AnPoint { Latitude = 41.120, Longitude = 16.875 },   // a sample of the stand-in's terrain
                new AnPoint { Latitude = 41.110, Longitude = 16.890 },
                new AnPoint { Latitude = 10.0, Longitude = 10.0 },      // outside its terrain
            };
            // Status 0 means the service answered. Heights come back in the order the points were
            // given, and -32768 marks the point that has no data.
            int status = new AnElevationHelper().GetElevationByService(pts, out var prof, out string reply);
            Assert.Equal(0, status);
            Assert.Equal(new[] { 14.0, 18.0, -32768.0 }, prof.Select(p => p.ElevationProfile.height));
            Assert.Same(pts[2], prof[2].Point);

            MelbelixWebFixture.Down();
            // When the service is down the status is -1 and no profile is returned.
            Assert.Equal(-1, new AnElevationHelper().GetElevationByService(pts, out prof, out reply));
            Assert.Null(prof);
        }

        [Fact]
        public void GoogleEarthImport_SamplesTheViewGrid_WithServiceElevations_IntoTheImportXml()
        {
            string xml = AnCommon.FileXmlImportTmpPath;
            File.Delete(xml);
            // The view window is 0.01 degrees of latitude by 0.02 degrees of longitude.
            var ge = new ApplicationGEClass { South = 41.115, North = 41.125, West = 16.865, East = 16.885 };
            using (var dlg = new AnGoogleEarthImpDlg())
            using (var ui = new UiAnswers(""))
            {
                // Installs the fake page on the dialog's browser, so the import's script calls
                // read this view.
                GlobePage.Show(dlg.Browser, ge);
                Program.GoogleEarthImpDlg = dlg;
                new AnpGoogleEarthMng().InportGoogleSurface(4, false, true, dlg.Browser.Document, 800, 600, 0, 0, IntPtr.Zero, dlg.Browser, 0, 0, 2, true);
                // The import ends with a single success message box, which UiAnswers reads and
                // closes.
                Assert.Equal(new[] { "Import successfull!" }, ui.Messages);
            }
            Assert.Equal(1.0, ge.ElevationExaggeration);   // flattened while reading the grid, then restored

            var root = XDocument.Load(xml).Root;
            // The import XML's root holds TRIANGLE, POINTS and IMAGE in that order, and TRIANGLE
            // is marked OK.
            Assert.Equal(new[] { "TRIANGLE", "POINTS", "IMAGE" }, root.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("OK", (string)root.Element("TRIANGLE").Attribute("import"));
            var pts = root.Element("POINTS").Elements("POINT").ToList();
            Assert.Equal(25, pts.Count);
            // Values are parsed with the current culture, the same one the XML is expected to have
            // been written with.
            double V(XElement e, string a) => double.Parse((string)e.Attribute(a), CultureInfo.CurrentCulture);
            var bl = pts.Single(p => (string)p.Attribute("Rectangle") == "BL");
            var br = pts.Single(p => (string)p.Attribute("Rectangle") == "BR");
            Assert.Equal(41.115, V(bl, "Latitude"), 9); Assert.Equal(16.865, V(bl, "Longitude"), 9);
            Assert.Equal(16.885, V(br, "Longitude"), 9);
            Assert.Equal(0.0, V(bl, "X"), 6);
            // X of the bottom-right point is the view's ground width to the metre. That is 0.02
            // degrees of longitude at 41.115 N, about 1.68 km.
            Assert.Equal(Enu(41.115, 16.865, 41.115, 16.885)[0], V(br, "X"), 0);   // the view's width on the ground
            // heights: twice (dElevation) what the elevation service answers for each grid point
            var sent = m_web.Server.Requests.Last(r => r.Contains("/elevation/"));
            // Twenty-five grid points sent as latitude and longitude pairs make 50 comma-separated
            // values in the last elevation request.
            Assert.Equal(50, Uri.UnescapeDataString(sent.Substring(sent.IndexOf("latLngCollection=") + 17)).Split(',').Length);
            var check = pts.Select(p => new AnPoint { Latitude = V(p, "Latitude"), Longitude = V(p, "Longitude") }).ToList();
            // The service is asked again for the same points, to compare its heights with the Z
            // values written.
            new AnElevationHelper().GetElevationByService(check, out var prof, out string reply);
            Assert.Equal(prof.Select(p => 2 * p.ElevationProfile.height), pts.Select(p => V(p, "Z")));
            // With Z equal to twice the service height, the range 18..36 means service heights of
            // 9..18 m in this window.
            Assert.All(pts, p => Assert.InRange(V(p, "Z"), 18, 36));
        }

        [Fact]
        public void GoogleEarthImport_WithoutTheGlobePage_StopsAndSaysSo()
        {
            string xml = AnCommon.FileXmlImportTmpPath;
            File.Delete(xml);
            using (var ui = new UiAnswers(""))
            {
                // With no document and no browser the import stops after one "Google non trovato!"
                // message and writes no XML.
                new AnpGoogleEarthMng().InportGoogleSurface(4, false, true, null, 800, 600, 0, 0, IntPtr.Zero, null, 0, 0, 1, true);
                Assert.Equal(new[] { "Google non trovato!" }, ui.Messages);
            }
            Assert.False(File.Exists(xml));
        }

        static ObjectId AddEntity(Entity e, string layer)
        {
            // Appends the entity to the current space of the active document inside a transaction.
            // The layer is set after appending, and the id is read after commit.
            var db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                ms.AppendEntity(e);
                e.Layer = layer;
                tr.AddNewlyCreatedDBObject(e, true);
                tr.Commit();
            }
            return e.ObjectId;
        }

        [Fact]
        public void Layers_CreateSelectClearAndLock_InTheDrawing()
        {
            // A new document gives the test its own empty drawing.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Add("");
            var mng = new AnLayerMngr();
            Assert.False(mng.Exist("RILIEVO"));
            // Create returns the new layer's id. GetLayerFromName then reads back colour index 3.
            Assert.True(mng.Create("RILIEVO", false, AcColor.FromColorIndex(AcColorMethod.ByAci, 3), false, out ObjectId layerId));
            Assert.True(mng.Exist("RILIEVO"));
            Assert.True(mng.GetLayerFromName("RILIEVO", out AnLayer layer));
            Assert.Equal(3, layer.ColorIndex);
            // an existing layer keeps a colour other than 7 unless bModify... and with bModify only a white layer is recoloured
            Assert.True(mng.Create("RILIEVO", true, AcColor.FromColorIndex(AcColorMethod.ByAci, 5), false, out ObjectId again));
            Assert.Equal(layerId, again);
            Assert.True(mng.Create("rilievo", false, AcColor.FromColorIndex(AcColorMethod.ByAci, 3), false, out ObjectId lower));
            Assert.Equal(layerId, lower);                 // the name matches as the table looks it up, whatever the case
            mng.GetLayerFromName("RILIEVO", out layer);
            Assert.Equal(3, layer.ColorIndex);

            var c1 = AddEntity(new Circle(new Point3d(1, 1, 0), Vector3d.ZAxis, 2), "RILIEVO");
            AddEntity(new DBPoint(new Point3d(2, 2, 0)), "RILIEVO");
            var c0 = AddEntity(new Circle(new Point3d(5, 5, 0), Vector3d.ZAxis, 1), "0");
            // Entities are filtered by layer and by type name. The point and the circle on layer 0
            // are left out, so only c1 is returned.
            Assert.True(mng.GetEntIdArrayFromLayer("RILIEVO", "CIRCLE", out ObjectId[] ids));
            Assert.Equal(new[] { c1 }, ids);
            // No LINE exists on the layer, so the lookup returns false.
            Assert.False(mng.GetEntIdArrayFromLayer("RILIEVO", "LINE", out ids));

            // a locked layer's entities cannot be opened for write: Clear leaves them
            Assert.True(mng.Modify("RILIEVO", false, true, null, false));
            Assert.True(mng.IsLayerLocked("RILIEVO"));
            // Clear takes the layer name in lower case as well. While the layer is locked, c1
            // survives.
            Assert.True(mng.Clear("rilievo"));
            Assert.False(c1.IsErased);
            Assert.True(mng.SetLayerUnLocked("RILIEVO"));
            Assert.False(mng.IsLayerLocked("RILIEVO"));
            Assert.True(mng.Clear("rilievo"));
            Assert.True(c1.IsErased);
            // After clearing the unlocked layer, its point has gone too, the circle on layer 0
            // remains, and an unknown layer returns false.
            Assert.False(mng.GetEntIdArrayFromLayer("RILIEVO", "POINT", out ids));
            Assert.False(c0.IsErased);
            Assert.False(mng.Clear("NESSUNO"));

            Assert.True(mng.Modify("RILIEVO", false, false, null, true));   // turned off
            Assert.True(mng.GetLayers(out List<AnLayer> layers));
            // GetLayers reports the turned-off layer as hidden.
            Assert.True(layers.Single(l => l.Name == "RILIEVO").IsHidden);
        }

        [Fact]
        public void XData_SetGetAndReplace_UnderARegisteredApp()
        {
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Add("");
            var c = AddEntity(new Circle(new Point3d(1, 1, 0), Vector3d.ZAxis, 2), "0");
            var db = Program.AnDocument.Database;
            // Nothing has been stored yet, so reading PF returns false.
            Assert.False(db.GetXData(c, "BRASALOR", "PF", out string v));
            Assert.True(db.SetXData(c, "BRASALOR", "PF", "PF01"));
            Assert.True(db.SetXData(c, "BRASALOR", "QUOTA", "12.5"));
            // Setting PF again replaces its value, and QUOTA keeps 12.5.
            Assert.True(db.SetXData(c, "BRASALOR", "PF", "PF02"));
            Assert.True(db.GetXData(c, "BRASALOR", "PF", out v));
            Assert.Equal("PF02", v);
            Assert.True(db.GetXData(c, "BRASALOR", "QUOTA", out v));
            Assert.Equal("12.5", v);
            Assert.True(db.GetXData(c, "BRASALOR", out v));
            Assert.Equal("12.5", v);      // after the replace the first entry is QUOTA
            // a second application keeps its own group when the first application's entry is replaced
            Assert.True(db.SetXData(c, "ALTRA", "K", "1"));
            // Replacing BRASALOR's PF leaves ALTRA's K entry in place.
            Assert.True(db.SetXData(c, "BRASALOR", "PF", "PF03"));
            Assert.True(db.GetXData(c, "ALTRA", "K", out v));
            Assert.Equal("1", v);
            Assert.True(db.GetXData(c, "BRASALOR", "PF", out v));
            Assert.Equal("PF03", v);
            var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                Assert.True(((RegAppTable)tr.GetObject(doc.Database.RegAppTableId, OpenMode.ForRead)).Has("BRASALOR"));
            // A null object id makes SetXData return false.
            Assert.False(db.SetXData(ObjectId.Null, "BRASALOR", "PF", "x"));
        }

        [Fact]
        public void Geodesy_ConversionsMatchWorkedValues()
        {
            // Turin, 45 N 7.5 E: ECEF by the textbook formula
            var e = Ecef(45, 7.5, 250);
            // Longitude comes before latitude, both in radians. The result must match the textbook
            // ECEF value to the centimetre.
            AnConvertAngle.ConvertWGS84ToCartesiane(7.5 * Math.PI / 180, 45 * Math.PI / 180, 250, out double x, out double y, out double z);
            Assert.Equal(e[0], x, 2); Assert.Equal(e[1], y, 2); Assert.Equal(e[2], z, 2);
            // Converting back recovers 45 N, 7.5 E to 1e-8 degrees and the height of 250 to the
            // centimetre.
            AnConvertAngle.ConvertCartesianeToWGS84(x, y, z, out double lon, out double lat, out double h);
            Assert.Equal(45.0, lat * 180 / Math.PI, 8); Assert.Equal(7.5, lon * 180 / Math.PI, 8); Assert.Equal(250.0, h, 2);
            double glon = 0, glat = 0, galt = 0;
            AnGpsUtil.ConvertCartesianeToWGS84(x, y, z, ref glon, ref glat, ref galt);
            Assert.Equal(45.0, AnGpsUtil.Rad2Deg(glat), 8); Assert.Equal(250.0, galt, 2);

            // 0.51 degrees is 30.6 minutes, and 0.6 minutes is 36 seconds, so 45.51 becomes
            // 45°30'36.00".
            Assert.Equal("45°30'36.00\"", AnConvertAngle.DegToDms(45.51));
            Assert.Equal(45.51, AnConvertAngle.DmsToDeg("45°30'36\""), 9);
            // A plain decimal string without degree marks converts to 0.
            Assert.Equal(0, AnConvertAngle.DmsToDeg("45.51"));
            Assert.True(AnConvertAngle.IsDeg("45°30'36\""));
            Assert.False(AnConvertAngle.IsDeg("a°30'36\""));

            // a vector pointing due north, up and east at 45N 7.5E rotates onto the local axes
            var t = new AnEuleroTrasf(x, y, z);
            var n1 = Ecef(45.001, 7.5, 250);
            double dx = n1[0] - x, dy = n1[1] - y, dz = n1[2] - z;
            t.TrasformPoint(ref dx, ref dy, ref dz);
            Assert.Equal(0.0, dx, 6);
            Assert.Equal(Enu(45, 7.5, 45.001, 7.5)[1], dy, 1);
            // The inverse transform restores the original X difference.
            t.TrasformPointInv(ref dx, ref dy, ref dz);
            Assert.Equal(n1[0] - x, dx, 6);

            // at 120 E the earth-centred X is negative: the longitude and the local axes keep their quadrant
            var e120 = Ecef(45, 120, 0);
            AnConvertAngle.ConvertCartesianeToWGS84(e120[0], e120[1], e120[2], out lon, out lat, out h);
            Assert.Equal(120.0, lon * 180 / Math.PI, 8);
            AnGpsUtil.ConvertCartesianeToWGS84(e120[0], e120[1], e120[2], ref glon, ref glat, ref galt);
            Assert.Equal(120.0, AnGpsUtil.Rad2Deg(glon), 8);
            var n120 = Ecef(45.001, 120, 0);
            dx = n120[0] - e120[0]; dy = n120[1] - e120[1]; dz = n120[2] - e120[2];
            new AnEuleroTrasf(e120[0], e120[1], e120[2]).TrasformPoint(ref dx, ref dy, ref dz);
            Assert.Equal(0.0, dx, 6);

            // two-point WGS -> drawing transform: the reference points land on their drawing points
            var w = new AnpWgsTrasf();
            double r = Math.PI / 180;
            var en = Enu(45.07, 7.68, 45.0725, 7.684);
            double d = Math.Sqrt(en[0] * en[0] + en[1] * en[1]);
            // Create returns 0 here. Two coincident reference points make it return 1.
            Assert.Equal(0, w.Create(45.07 * r, 7.68 * r, 45.0725 * r, 7.684 * r, 100, 200, 100 + d, 200, 0, 0));
            double px = 0, py = 0, pz = 0;
            w.Wgs2Loc(45.0725 * r, 7.684 * r, 0, ref px, ref py, ref pz);
            Assert.Equal(100 + d, px, 1); Assert.Equal(200, py, 1);
            double blat = 0, blon = 0, bh = 0;
            // Converting back from the drawing recovers the second reference to 1e-6 degrees.
            w.Loc2Wgs(px, py, pz, ref blat, ref blon, ref bh);
            Assert.Equal(45.0725, blat, 6); Assert.Equal(7.684, blon, 6);
            Assert.Equal(1, new AnpWgsTrasf().Create(45.07 * r, 7.68 * r, 45.07 * r, 7.68 * r, 0, 0, 1, 1, 0, 0));
        }

        /// <summary>
        /// Writes a one-page PDF whose only image is the JPEG embedded with DCTDecode. Latin-1
        /// writes each header character as one byte, and /Length is the JPEG's byte count.
        /// </summary>
        static string WritePdf(byte[] jpeg, int w, int h)
        {
            string path = Path.Combine(Path.GetTempPath(), "melbelix_" + Guid.NewGuid().ToString("N") + ".pdf");
            var latin = Encoding.GetEncoding("ISO-8859-1");
            using (var ms = new MemoryStream())
            {
                void S(string s) { var b = latin.GetBytes(s); ms.Write(b, 0, b.Length); }
                S("%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n");
                S("3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Resources << /XObject << /Im0 4 0 R >> >> >> endobj\n");
                S($"4 0 obj << /Type /XObject /Subtype /Image /Width {w} /Height {h} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {jpeg.Length} >>\nstream\n");
                ms.Write(jpeg, 0, jpeg.Length);
                S("\nendstream\nendobj\ntrailer << /Root 1 0 R >>\n%%EOF\n");
                File.WriteAllBytes(path, ms.ToArray());
            }
            return path;
        }

        [Fact]
        public void PdfImages_AreExtracted_InMemoryAndToFiles()
        {
            byte[] jpeg;
            using (var bmp = new Bitmap(12, 7))
            using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Jpeg); jpeg = ms.ToArray(); }
            string pdf = WritePdf(jpeg, 12, 7);

            // Mode 1 returns the first image in memory, with its 12 x 7 size and the exact JPEG
            // bytes.
            Assert.Equal(0, AnPdfMng.ExtractImage(new[] { pdf }, 1, out double w, out double h, out string name, out byte[] data));
            Assert.Equal(12, w); Assert.Equal(7, h);
            Assert.Equal(jpeg, data);

            string baseName = Path.Combine(Path.GetTempPath(), "melbelix_img_" + Guid.NewGuid().ToString("N"));
            // Passing a base name as the second argument with mode 0 writes the image as
            // base_p1_0.jpg and a text file beside it.
            Assert.Equal(0, AnPdfMng.ExtractImage(new[] { pdf, baseName }, 0, out w, out h, out name, out data));
            Assert.Equal(baseName + "_p1_0", name);
            Assert.Equal(jpeg, File.ReadAllBytes(name + ".jpg"));
            Assert.True(File.Exists(baseName + ".txt"));

            // An empty argument list and a missing PDF both return 2.
            Assert.Equal(2, AnPdfMng.ExtractImage(new string[0], 1, out w, out h, out name, out data));
            Assert.Equal(2, AnPdfMng.ExtractImage(new[] { pdf + ".missing" }, 1, out w, out h, out name, out data));
            foreach (var f in new[] { pdf, pdf + ".txt", pdf + ".missing.txt", name + ".jpg", baseName + ".txt" }) File.Delete(f);
        }
    }
}
