/*
 * Runs the DalneRex survey engine through its Melbelix and Analist entry points. Each test gets a
 * fresh engine handle from NewEngine and fills its survey in one of two ways: with AnSurvey calls,
 * or by importing a PREGEO-format book written to the temp folder. It then calls EngineProcess and
 * checks coordinates, polygons, header rows, data streams and return codes. The data stream and
 * the vertex buffer are reached through static calls that take no handle, so StreamRows resets the
 * stream both before and after reading it. PFEngine and At build a small book measured onto two
 * PFs and read back its coordinates rounded to the millimetre.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalneRex;
using Xunit;

namespace Tests
{
    // namespace Melbelix (002) hides the engine class DalneRex.Melbelix
    using Melbelix = DalneRex.Melbelix;

    /// <summary>The engine stand-in keeps process-wide state (vertex buffer, stream, cursors): its users run one at a time.</summary>
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection { }

    /// <summary>
    /// Membership in the non-parallel Engine collection keeps these tests from overlapping each
    /// other or any other member of that collection.
    /// </summary>
    [Collection("Engine")]
    public class DalneRexTests
    {
        /// <summary>
        /// Pipe-separated book rows whose first field picks the row kind. The tests read row 0 back
        /// as the header (year 2015, protocol 12345). Rows 1 open stations 100 and 200. Rows 2 are
        /// measured points in the AddPoint order: name, horizontal angle, zenith, slope distance,
        /// height, then a note. Row 6 is a comment and row 9 the closing row. From station 100,
        /// point 200 lies at 300 gon, level, 40 m away.
        /// </summary>
        internal const string Book =
            "0|2015|12345|A123|5|100|ROSSI MARIO|GEOMETRA|MI|\n" +
            "1|100|1.500|stazione 100|\n" +
            "2|101|0.0000|100.0000|50.000|1.500|vertice|\n" +
            "2|102|100.0000|100.0000|50.000|1.500||\n" +
            "2|200|300.0000|100.0000|40.000|1.500||\n" +
            "1|200|1.600||\n" +
            "2|100|0.0000|100.0000|40.000|1.600||\n" +
            "2|201|300.0000|100.0000|30.000|1.600||\n" +
            "6|Rilievo di prova|\n" +
            "9|0.000|0.02|0.002|0.00|1.0|F|nota|\n";

        /// <summary>The sample extract beside the assemblies (from examples/DalneRexJobs).</summary>
        static readonly string Estratto = Path.Combine(Path.GetDirectoryName(typeof(Melbelix).Assembly.Location), "estratto.emp");

        /// <summary>
        /// Each call creates a new engine handle and hands back its survey wrapper. With bBook the
        /// sample Book is imported as ePregeo, and any non-zero result fails the calling test, so
        /// the survey starts with stations 100 and 200.
        /// </summary>
        static UIntPtr NewEngine(out AnSurvey cSurvey, bool bBook = false)
        {
            UIntPtr h = Melbelix.EngineCreate();
            cSurvey = Melbelix.GetSurvey(h);
            if (bBook)
            {
                // A fixed temp file name is rewritten on every call. It is read straight away by
                // EngineImport and nothing else in this class depends on its later content.
                string file = Path.Combine(Path.GetTempPath(), "dalnerex_book.dat");
                File.WriteAllText(file, Book);
                Assert.Equal(0, Melbelix.EngineImport(h, file, Melbelix.ePregeo));
            }
            return h;
        }

        [Fact]
        public void BuildSurveyAndListItBack()
        {
            // The handle is never released. Each test simply works on its own fresh engine.
            UIntPtr h = NewEngine(out AnSurvey s);
            AnStationCel st = s.AddStationCel("100", "staz", 1.5);
            st.AddPoint("101", "spigolo", 12.5, 99, 30, 1.3, 9999);
            st.AddPoint("102", "", 50, 100, 40, 1.3, 9999);
            AnStationGPS gps = s.AddStationGps("500", 1.2, 10, 20, 30, "gps");
            gps.AddPoint("501", 1, 2, 3, 1.8, 0.01, "c", "1.2");
            // AddAllineamento returns the new alignment, so offset point 301 is attached to the
            // 101-102 alignment and not to the survey.
            s.AddAllineamento("101", "102", "all", 0).AddSquadro("301", 10, 5, "sq");
            s.AddCommento("Commento");
            s.AddRelazione("Relazione");
            var items = new List<AnObject>();
            // Type 0 lists items of every type. The expected order is insertion order: cel
            // station, GPS station, alignment, comment, then relation.
            s.GetItems(0, items);
            Assert.Equal(new[] { typeof(AnStationCel), typeof(AnStationGPS), typeof(AnAllineamento), typeof(AnCommento), typeof(AnRelazione) },
                items.ConvertAll(i => i.GetType()).ToArray());
            var pts = new List<AnPointCel>();
            ((AnStationCel)items[0]).GetItems(pts);
            Assert.Equal(2, pts.Count);
            Assert.Equal("101", pts[0].Name);
            Assert.Equal("spigolo", pts[0].Commento);
            // The third and fifth AddPoint arguments come back as AngOriz and DistIncl, so 12.5
            // and 30 are read back unchanged.
            Assert.Equal(12.5, pts[0].AngOriz);
            Assert.Equal(30, pts[0].DistIncl);
            var gpts = new List<AnPointGPS>();
            ((AnStationGPS)items[1]).GetItems(gpts);
            // GetData hands back every GPS point field. The DOP arrives as the string "1.2", while
            // x, y, z are the 1, 2, 3 given to AddPoint.
            gpts[0].GetData(out string n, out double x, out double y, out double z, out double ha, out double rms, out string c, out string dop);
            Assert.Equal(("501", 1.0, 2.0, 3.0, "1.2"), (n, x, y, z, dop));
            var sq = new List<AnSquadro>();
            ((AnAllineamento)items[2]).GetItems(sq);
            // ColoredName joins the names of the two end points with a dash.
            Assert.Equal("101-102", ((AnAllineamento)items[2]).ColoredName);
            Assert.Equal("301", sq[0].Name);
            Assert.Equal("Commento", ((AnCommento)items[3]).Name);
            Assert.Equal("Relazione", ((AnRelazione)items[4]).Name);
            // Only one of the survey's five items is a cel station, so the count by type is 1.
            Assert.Equal(1, s.GetItemByTypeCount(Melbelix.PELVIDOR_STATION_CEL));
        }

        [Fact]
        public void ProcessGivesCoordinatesNearestPointAndNextName()
        {
            UIntPtr h = NewEngine(out AnSurvey s);
            // Station 100 gets fixed coordinates (1000, 2000, 100), which gives processing a known
            // starting point.
            Melbelix.CoordDicSet(h, Melbelix.PELVIDOR_STATION_CEL, "100", 1000, 2000, 100, false);
            AnStationCel st = s.AddStationCel("100", "", 1.5);
            // At 100 gon horizontal and 100 gon zenith the sight is level and due east. Instrument
            // and target heights are both 1.5, so 101 is at X 1000 + 30 = 1030, Y 2000, Z 100.
            st.AddPoint("101", "", 100, 100, 30, 1.5, 9999);   // east, horizontal, 30 m
            st.AddPoint("102", "", 0, 50, 40, 1.5, 9999);      // north, 50 gon zenith
            Assert.Equal(0, Melbelix.EngineProcess(h, UIntPtr.Zero));
            var p = new AnPoint3d();
            // Analist.CoordDicGet and Melbelix.CoordDicGet are both given the same handle and read
            // the computed coordinates.
            Assert.True(Analist.CoordDicGet(h, "101", p));
            Assert.Equal(1030, p.X, 6);
            Assert.Equal(2000, p.Y, 6);
            Assert.Equal(100, p.Z, 6);
            Assert.True(Melbelix.CoordDicGet(h, "102", p));
            // A zenith of 50 gon is 45 degrees and 0 gon points north. Over a slope distance of 40
            // m, 102 rises 40·cos45 ≈ 28.28 m and moves the same amount along +Y.
            Assert.Equal(2000 + 40 * Math.Sin(Math.PI / 4), p.Y, 6);
            Assert.Equal(100 + 40 * Math.Cos(Math.PI / 4), p.Z, 6);
            // Point 101 at (1030, 2000) is about 1.41 m from (1029, 2001), inside the 5 m radius,
            // so its name is returned. Nothing lies within 5 m of (5000, 5000).
            Assert.True(Melbelix.GetPointNear(h, 1029, 2001, 5, out string near, out double nx, out double ny, out double nz));
            Assert.Equal("101", near);
            Assert.False(Melbelix.GetPointNear(h, 5000, 5000, 5, out near, out nx, out ny, out nz));
            // Names 101 and 102 are both used, and the expected next name after 101 is 103.
            Assert.True(Melbelix.GetNextName(h, "101", "", out string next));
            Assert.Equal("103", next);
            Assert.True(Melbelix.GetNextName(h, "1000", "#", out next));
            Assert.Contains("#", next);
            // CelMeasure runs the measurement backwards from station 100. The target at (1030,
            // 2000, 101.5) is at station height 100 plus instrument height 1.5, so the answer is
            // 100 gon, 30 m and a level 100 gon zenith.
            Assert.True(Melbelix.CelMeasure(h, "100", 1030, 2000, 101.5, out double ao, out double di, out double av));
            Assert.Equal(100, ao, 6);
            Assert.Equal(30, di, 6);
            Assert.Equal(100, av, 6);
        }

        [Fact]
        public void StationWithoutCoordinatesIsReported()
        {
            UIntPtr h = NewEngine(out AnSurvey s);
            // Only the unrelated point 900 is given a coordinate. Station 100 has none, so
            // processing fails with a single error that names the station, and 101 stays
            // uncomputed.
            Melbelix.CoordDicSet(h, 1, "900", 0, 0, 0, false);
            s.AddStationCel("100", "", 1.5).AddPoint("101", "", 0, 100, 10, 0, 9999);
            Assert.NotEqual(0, Melbelix.EngineProcess(h, UIntPtr.Zero));
            Assert.Equal(1, Melbelix.GetErrorStatus(h));
            Melbelix.GetErrorAt(h, 0, out string msg);
            Assert.Contains("100", msg);
            Assert.False(Melbelix.CoordDicGet(h, "101", new AnPoint3d()));
        }

        [Fact]
        public void PolygonAreaBarycentreAndBooleanOperations()
        {
            UIntPtr h = NewEngine(out AnSurvey s);
            // The corners of a 10 x 10 square are set in the coordinate dictionary, and the
            // polygon vertices below refer to them by name.
            foreach (var (n, x, y) in new[] { ("A", 0.0, 0.0), ("B", 10.0, 0.0), ("C", 10.0, 10.0), ("D", 0.0, 10.0) })
                Melbelix.CoordDicSet(h, 1, n, x, y, 0, false);
            AnPolygon pol = s.AddPolygon("P", Melbelix.dNormal);
            // Repeating A at the end closes the ring. The expected values are area 100, perimeter
            // 40 and barycentre (5, 5).
            foreach (string v in new[] { "A", "B", "C", "D", "A" }) pol.AddVertex(v, 0, 0);
            Assert.Equal(100, pol.Area, 9);
            Assert.Equal(40, pol.Perimetro, 9);
            Assert.True(pol.Closed);
            AnPoint2d b = pol.GetBary();
            Assert.Equal((5.0, 5.0), (b.X, b.Y));
            // CalcAreaCatastale writes the area as whole-number text into ParticellaArea.
            pol.CalcAreaCatastale();
            Assert.Equal("100", pol.ParticellaArea);

            FrPolygon fa = Melbelix.FrPolygonCreate(h, pol);
            // This overload builds a band from a two-point polyline 20 m long, with width 5 and
            // the flag set. The union adds 5 x 5 m at each end of the square, so 100 + 50 = 150.
            FrPolygon fb = Melbelix.FrPolygonCreate(new List<AnPoint3d> { new AnPoint3d(5, -5, 0), new AnPoint3d(5, 15, 0) }, 5, true);
            Assert.NotNull(fb);
            Assert.True(fa.Union(fb));
            var built = new List<AnPolygon>();
            // FrPolygonBuild returns how many survey polygons it appended to built. Each carries
            // "12" as ParticellaMadre.
            Assert.Equal(1, Melbelix.FrPolygonBuild(h, "12", s, fa, Melbelix.dNormal, built));
            Assert.Equal(150, built[0].Area, 6);          // the band x 5..10 (or 0..5) sticks out 5 m each side
            Assert.Equal("12", built[0].ParticellaMadre);

            FrPolygon fc = Melbelix.FrPolygonCreate(h, pol);
            // The dividing line x = 3 runs from y = -1 to y = 11, right across the square. It
            // leaves a 3 x 10 = 30 piece and a 7 x 10 = 70 piece.
            FrPolygon line = Melbelix.FrPolygonCreateDivByCoords(h, new List<AnPoint3d> { new AnPoint3d(3, -1, 0), new AnPoint3d(3, 11, 0) });
            Assert.True(fc.Divide(line));
            built.Clear();
            Assert.Equal(2, Melbelix.FrPolygonBuild(h, "12", s, fc, Melbelix.dNormal, built));
            // The areas are rounded and sorted because the test does not fix the order in which
            // the pieces are built.
            var areas = built.ConvertAll(p => Math.Round(p.Area, 6));
            areas.Sort();
            Assert.Equal(new[] { 30.0, 70.0 }, areas.ToArray());

            FrPolygon fd = Melbelix.FrPolygonCreate(h, pol);
            // VertexBufferInit and VertexBufferAdd fill the static buffer that the argument-free
            // FrPolygonCreate reads. Here the buffer holds the 2 x 2 square from (2, 2) to (4, 4).
            Melbelix.VertexBufferInit();
            foreach (var p in new[] { new AnPoint3d(2, 2, 0), new AnPoint3d(4, 2, 0), new AnPoint3d(4, 4, 0), new AnPoint3d(2, 4, 0) }) Melbelix.VertexBufferAdd(p);
            FrPolygon hole = Melbelix.FrPolygonCreate();
            Assert.True(fd.Subtract(hole));
            // Subtracting an inner square leaves loops 0 and 1 (outer ring and hole) and no loop
            // 2.
            Assert.True(fd.GetLoop(1) != null && fd.GetLoop(2) == null);
            built.Clear();
            Melbelix.FrPolygonBuild(h, "", s, fd, Melbelix.dNormal, built);
            // The hole comes back as the second built polygon, with type ePrpForo.
            Assert.Equal(Melbelix.ePrpForo, built[1].Type);
            FrPolygon fe = Melbelix.FrPolygonCreate(h, pol);
            Assert.True(fe.Intersect(hole));                 // the 2 x 2 square inside, not the square less it
            built.Clear();
            Assert.Equal(1, Melbelix.FrPolygonBuild(h, "", s, fe, Melbelix.dNormal, built));
            Assert.Equal(4, built[0].Area, 6);
            // IsDividente is true for the line x = 3 running from edge y = 0 to edge y = 10. It is
            // false when the line stops inside at y = 5.
            Assert.True(pol.IsDividente(new List<AnPoint3d> { new AnPoint3d(3, 0, 0), new AnPoint3d(3, 10, 0) }, 0.01));
            Assert.False(pol.IsDividente(new List<AnPoint3d> { new AnPoint3d(3, 0, 0), new AnPoint3d(3, 5, 0) }, 0.01));
            // Every FrPolygon created above is released, including the hole that was used twice.
            fa.Release(); fb.Release(); fc.Release(); line.Release(); fd.Release(); fe.Release(); hole.Release();

            // the cadastral area is a whole number without group separators under the Italian culture too
            foreach (var (n, x, y) in new[] { ("E", 40.0, 0.0), ("F", 40.0, 40.0), ("G", 0.0, 40.0) })
                Melbelix.CoordDicSet(h, 1, n, x, y, 0, false);
            // A 40 x 40 square gives an area of 1600. Formatted with group separators under it-IT
            // this would read "1.600", so the test expects plain "1600".
            AnPolygon big = s.AddPolygon("Q", Melbelix.dNormal);
            foreach (string v in new[] { "A", "E", "F", "G", "A" }) big.AddVertex(v, 0, 0);
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
            // The finally block restores the previous culture so that later tests are unaffected
            // even if the calculation throws.
            try { big.CalcAreaCatastale(); } finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
            Assert.Equal("1600", big.ParticellaArea);
        }

        [Fact]
        public void HeaderRowsAndDataStream()
        {
            UIntPtr h = NewEngine(out AnSurvey s);
            // SetRiga0 takes eight header fields and SetRiga9 seven. The getters return them in
            // the same order, shown here joined with pipes.
            Assert.True(s.SetRiga0("2015", "1", "A123", "5", "100", "T", "G", "MI"));
            Assert.True(s.SetRiga9("0", "0.02", "0.002", "1", "1.0", "F", "nota"));
            s.GetRiga0(out string a, out string b, out string c, out string d, out string e, out string f, out string g, out string k);
            Assert.Equal("2015|1|A123|5|100|T|G|MI", string.Join("|", a, b, c, d, e, f, g, k));
            s.GetRiga9(out a, out b, out c, out d, out e, out f, out g);
            Assert.Equal("0|0.02|0.002|1|1.0|F|nota", string.Join("|", a, b, c, d, e, f, g));

            // Kind 300 is selected on the handle, and two rows are added through static calls
            // without a handle. Processing reports 2 rows.
            Melbelix.DataStreamSet(h, 300);
            Melbelix.DataStreamAdd("6|3SPC |002|");
            Melbelix.DataStreamAdd("row1");
            Assert.Equal(2, Melbelix.DataStreamProcess(h));
            Melbelix.DataStreamSet(h, 4);                    // another kind holds nothing
            Assert.Equal(0, Melbelix.DataStreamLoad(h));
            // Reset empties the static row buffer. Loading kind 300 again then brings back the 2
            // rows stored for the handle.
            Melbelix.DataStreamReset();
            Melbelix.DataStreamSet(h, 300);
            Assert.Equal(2, Melbelix.DataStreamLoad(h));
            // Rows are indexed from 0, so index 1 is the second row. Index 2 is past the end and
            // returns false.
            Assert.True(Melbelix.DataStreamGet(1, out string row));
            Assert.Equal("row1", row);
            Assert.False(Melbelix.DataStreamGet(2, out row));
        }

        [Fact]
        public void ImportPregeoBook()
        {
            string file = Path.Combine(Path.GetTempPath(), "dalnerex_test.dat");
            File.WriteAllText(file, Book);
            UIntPtr h = NewEngine(out AnSurvey s);
            // An import result of 0 means success. The header fields then come back from the
            // book's row 0.
            Assert.Equal(0, Analist.EngineImport(h, file, Melbelix.ePregeo));
            s.GetRiga0(out string anno, out string prot, out _, out _, out _, out string tec, out _, out _);
            Assert.Equal(("2015", "12345", "ROSSI MARIO"), (anno, prot, tec));
            var items = new List<AnObject>();
            // Filtering by PELVIDOR_STATION_CEL gives stations 100 and 200. The second station
            // holds points 100 and 201, in book order.
            s.GetItems(Melbelix.PELVIDOR_STATION_CEL, items);
            Assert.Equal(2, items.Count);
            var pts = new List<AnPointCel>();
            ((AnStationCel)items[1]).GetItems(pts);
            Assert.Equal(new[] { "100", "201" }, pts.ConvertAll(p => p.Name).ToArray());
            Melbelix.EngineProcess(h, UIntPtr.Zero);
            var c = new AnPoint3d();
            // Station 100 ends at the origin and 200 at 300 gon, 40 m, i.e. (-40, 0). From 200,
            // the backsight to 100 reads 0 but its true bearing is 100 gon. So 201, read at 300
            // gon, points to 400 = 0 gon, north, and 30 m gives (-40, 30).
            Assert.True(Melbelix.CoordDicGet(h, "201", c));        // station 200 at (-40,0), oriented on 100 (+100 gon)
            Assert.Equal((-40.0, 30.0), (Math.Round(c.X, 6), Math.Round(c.Y, 6)));
            // Importing a file that does not exist returns a non-zero code.
            Assert.NotEqual(0, Melbelix.EngineImport(h, file + ".missing", Melbelix.ePregeo));
        }

        /// <summary>
        /// Writes the survey out as ePregeo rows into the static data stream and copies them out by
        /// index. The reset before reading stops leftover rows from mixing in, and the reset after
        /// leaves the stream empty for the next user.
        /// </summary>
        static List<string> StreamRows(UIntPtr h)
        {
            Melbelix.DataStreamReset();
            int n = Melbelix.EngineStream(h, Melbelix.ePregeo);
            Assert.Equal(n, Melbelix.DataStreamCount());   // AnEngineMng.StreamRead reads the rows by this count
            var rows = new List<string>();
            for (int i = 0; i < n; i++) { Assert.True(Melbelix.DataStreamGet(i, out string row)); rows.Add(row); }
            Melbelix.DataStreamReset();
            return rows;
        }

        [Fact]
        public void StreamedBookImportsBackWithStationsAddedAfterTheImport()
        {
            string file = Path.Combine(Path.GetTempPath(), "dalnerex_stream.dat");
            File.WriteAllText(file, Book);
            UIntPtr h = NewEngine(out AnSurvey s);
            // The book is imported and processed first. Station 300, a given coordinate for 900, a
            // GPS station and a PF are added afterwards, so the stream must carry items that did
            // not come from the file.
            Melbelix.EngineImport(h, file, Melbelix.ePregeo);
            Melbelix.EngineProcess(h, UIntPtr.Zero);
            s.AddStationCel("300", "nuova", 1.45).AddPoint("301", "picchetto", 123.4567, 99.87, 25.125, 1.3, 9999);
            Melbelix.CoordDicSet(h, Melbelix.PELVIDOR_STATION_CRD, "900", 1000.5, 2000.25, 10, false);
            s.AddStationGps("500", 1.2, 10, 20, 30, "gps").AddPoint("501", 1, 2, 3, 1.8, 0.01, "c", "1.2");
            s.AddPF("PF01/0100/A662", 1000, 2000, 1, "pf");
            List<string> rows = StreamRows(h);
            // The streamed rows replace the book file, which is then imported into a second
            // engine, h2.
            File.WriteAllLines(file, rows);
            UIntPtr h2 = NewEngine(out AnSurvey s2);
            Assert.Equal(0, Melbelix.EngineImport(h2, file, Melbelix.ePregeo));
            var items = new List<AnObject>();
            s2.GetItems(Melbelix.PELVIDOR_STATION_CEL, items);
            // Stations come back in their original order, with 300 last, and the added point keeps
            // its note, angle and distance.
            Assert.Equal(new[] { "100", "200", "300" }, items.ConvertAll(i => ((AnStationCel)i).Name).ToArray());
            var pts = new List<AnPointCel>();
            ((AnStationCel)items[2]).GetItems(pts);
            Assert.Equal(("301", "picchetto", 123.4567, 25.125), (pts[0].Name, pts[0].Commento, pts[0].AngOriz, pts[0].DistIncl));
            var c = new AnPoint3d();
            Assert.True(Melbelix.CoordDicGet(h2, "900", c));
            // Point 201 was only computed, never given, so the reimport has no coordinate for it
            // until processing runs.
            Assert.False(Melbelix.CoordDicGet(h2, "201", c));    // computed from the measurements, not a given coordinate
            // Streaming the reimported survey reproduces the same rows.
            Assert.Equal(rows, StreamRows(h2));
            s2.GetItems(Melbelix.PELVIDOR_STATION_PF, items);
            Assert.Equal(1, ((AnStationPF)items[0]).GetPointsCount());
            Melbelix.EngineProcess(h2, UIntPtr.Zero);
            // The GPS point is the station (10, 20, 30) plus its baseline (1, 2, 3), which gives
            // (11, 22, 33).
            Assert.True(Melbelix.CoordDicGet(h2, "501", c));     // the GPS station and its baseline came back
            Assert.Equal((11.0, 22.0, 33.0), (c.X, c.Y, c.Z));
        }

        /// <summary>As AnEngineMng.LoadEstratto loads the shipped sample extract beside a book.</summary>
        [Fact]
        public void ExtractLoadsBesideTheBook()
        {
            UIntPtr h = NewEngine(out AnSurvey s, true);
            var book = new List<AnObject>();
            // The book's item count is recorded before the extract is loaded.
            s.GetItems(0, book);
            s.EstrattoClear();
            Assert.Equal(0, Analist.EngineImport(h, Estratto, Melbelix.eEmp));
            // The same file that imports as eEmp fails when read as eLw300.
            Assert.NotEqual(0, Analist.EngineImport(h, Estratto, Melbelix.eLw300));
            var items = new List<AnObject>();
            s.GetItems(0, items);
            // Extract polygons do not appear in GetItems, so the count stays equal to the book's
            // own.
            Assert.Equal(book.Count, items.Count);
            s.GetEstratto(items);
            // GetEstratto lists the four extract polygons with their name, type and area.
            Assert.Equal(new[] { "123 2 1200", "124 2 900", "123 3 100", "strada 1 0" },
                items.ConvertAll(i => ((AnPolygon)i).Name + " " + ((AnPolygon)i).Type + " " + Math.Round(((AnPolygon)i).Area, 6)).ToArray());
            Assert.True(s.FindParticella("124", out _));
            Assert.True(s.EstrattoGetRaster(out double dNord, out double dEst, out double dScale, out _));
            Assert.Equal((2040.0, 990.0, 0.1), (dNord, dEst, dScale));   // LoadEstratto reads the origin north first
        }

        // station 100 measures both PFs and 101: locally PF01 0,50, PF02 50,0, 101 50,50
        const string PFBook =
            "1|100|1.50||\n" +
            "2|PF01/0100/A662|0|100|50|1.50||\n" +
            "2|PF02/0100/A662|100|100|50|1.50||\n" +
            "2|101|50|100|70.710678|1.50||\n";

        /// <summary>The book and its PFs as AnEngineMng.ModifyFiduciali hands them on (east first).</summary>
        static UIntPtr PFEngine(out AnSurvey s, bool bExtract)
        {
            UIntPtr h = NewEngine(out s);
            string file = Path.Combine(Path.GetTempPath(), "dalnerex_pf.dat");
            File.WriteAllText(file, PFBook);
            // With bExtract the extract is imported before the book, as happens when a book is
            // loaded onto an existing extract.
            if (bExtract)
                Assert.Equal(0, Analist.EngineImport(h, Estratto, Melbelix.eEmp));
            Assert.Equal(0, Analist.EngineImport(h, file, Melbelix.ePregeo));
            // Each PF is given east first. PF01 is at east 2050, north 1000 and PF02 at east 2000,
            // north 950.
            foreach (var (name, est, nord) in new[] { ("PF01/0100/A662", 2050.0, 1000.0), ("PF02/0100/A662", 2000.0, 950.0) })
            {
                AnPointPF pf = s.AddPF(name, est, nord, 1, "");
                // SetData writes the same name and coordinates again. SetEnabled marks each PF as
                // usable for the fit.
                pf.SetData(name, "", est, nord, 1, "", 0, 0);
                pf.SetEnabled(true);
            }
            return h;
        }

        /// <summary>
        /// Returns X, Y rounded to the millimetre so that exact tuple comparisons hold. The assert
        /// fails if the name has no coordinate.
        /// </summary>
        static (double, double) At(UIntPtr h, string name)
        {
            var c = new AnPoint3d();
            Assert.True(Melbelix.CoordDicGet(h, name, c));
            return (Math.Round(c.X, 3), Math.Round(c.Y, 3));
        }

        /// <summary>A book imported after the extract (AnMenuController.LoadPregeoFile, undo), then ModifyFiduciali's
        /// constrained roto-translation: the shape turned onto its PFs at every process, the extract untouched.</summary>
        [Fact]
        public void ConstrainedRotoTranslationPutsTheBookOnItsPFsAndKeepsTheExtract()
        {
            UIntPtr h = PFEngine(out AnSurvey s, true);
            var items = new List<AnObject>();
            s.GetEstratto(items);
            Assert.Equal(4, items.Count);
            Assert.True(s.FindParticella("123", out _));
            // Option eOptRotoVinc is switched on and the two PF pairs are passed to CoordRotoSet.
            // In the book's local frame, PF01 at (0, 50) and PF02 at (50, 0) must land on (2050,
            // 1000) and (2000, 950).
            Melbelix.OptSet(h, Melbelix.eOptRotoVinc, 1.0);
            Melbelix.CoordRotoSet(h, "PF01/0100/A662", 2050, 1000, "PF02/0100/A662", 2000, 950);
            // Running twice checks that a second process gives the same placement. The vector
            // PF01→PF02 turns from (50, -50) to (-50, -50), a 90-degree clockwise turn. So station
            // 100 at the origin goes to (2000, 1000) and 101 at (50, 50) goes to (2050, 950).
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(0, Melbelix.EngineProcess(h, UIntPtr.Zero));
                Assert.Equal((2000.0, 1000.0), At(h, "100"));
                Assert.Equal((2050.0, 950.0), At(h, "101"));
                Assert.Equal((2050.0, 1000.0), At(h, "PF01/0100/A662"));
                // E1 is a point of the extract, and it keeps its own (1000, 2000).
                Assert.Equal((1000.0, 2000.0), At(h, "E1"));
            }
        }

        /// <summary>Option 200 alone, as AnEngineMng.ProcessLib and the PREGEO archive's preview set it: the best fit onto
        /// the enabled PFs; with one PF disabled there is nothing to fit and the book stays in its own frame.</summary>
        [Fact]
        public void RotoTranslationFitsTheBookOntoTheEnabledPFs()
        {
            UIntPtr h = PFEngine(out AnSurvey s, false);
            // With only eOptRoto set and no CoordRotoSet call, the fit uses the enabled PFs and
            // gives the same placement as the constrained case.
            Melbelix.OptSet(h, Melbelix.eOptRoto, 1.0);
            Assert.Equal(0, Melbelix.EngineProcess(h, UIntPtr.Zero));
            Assert.Equal((2000.0, 1000.0), At(h, "100"));
            Assert.Equal((2050.0, 950.0), At(h, "101"));
            var st = new List<AnObject>();
            s.GetItems(Melbelix.PELVIDOR_STATION_PF, st);
            var pfs = new List<AnPointPF>();
            ((AnStationPF)st[0]).GetItems(pfs);
            // With PF02 disabled a single PF remains. Point 101 falls back to its local (50, 50).
            pfs[1].SetEnabled(false);
            Melbelix.EngineProcess(h, UIntPtr.Zero);
            Assert.Equal((50.0, 50.0), At(h, "101"));
        }

        [Fact]
        public void ReturnConventionsForMissingNamesZeroHandlesAndDeletedItems()
        {
            UIntPtr h = NewEngine(out AnSurvey s);
            // Names that are not found give false from the coordinate lookup and from CelMeasure.
            Assert.False(Melbelix.CoordDicGet(h, "nessuno", out _, out _, out _, out _));
            Assert.False(Melbelix.CelMeasure(h, "nessuno", 0, 0, 0, out _, out _, out _));
            // A zero handle gives a survey whose AddPolygon returns null. Wrappers built on a zero
            // handle read empty names.
            Assert.Null(Melbelix.GetSurvey(UIntPtr.Zero).AddPolygon("x", 1));
            Assert.Equal(string.Empty, new AnStationCel(UIntPtr.Zero).Name);
            Assert.False(new AnParticella(UIntPtr.Zero).Name.Length > 0);
            AnStationCel st = s.AddStationCel("100", "", 0);
            // The first delete succeeds and a second delete of the same item returns false. The
            // deleted wrapper then reads an empty name and no points.
            Assert.True(s.DeleteItem(st));
            Assert.False(s.DeleteItem(st));
            Assert.Equal(string.Empty, st.Name);
            Assert.Equal(0, st.GetPointsCount());
            AnPolygon pol = s.AddPolygon("P", Melbelix.dEstratto);
            // Setting Particella on an extract-typed polygon lets FindParticella find it.
            // EstrattoClear removes it from both GetEstratto and FindParticella.
            pol.Particella = "12";
            Assert.True(s.FindParticella("12", out AnParticella part));
            Assert.Equal("12", part.Name);
            var est = new List<AnObject>();
            s.GetEstratto(est);
            Assert.Single(est);
            s.EstrattoClear();
            s.GetEstratto(est);
            Assert.Empty(est);
            Assert.False(s.FindParticella("12", out part));
        }
    }
}
