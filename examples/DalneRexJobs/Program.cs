// Example: a caller's part for DalneRex (the host program, Norrimex, cannot run here).
// Runs the five jobs on the engine stand-in and prints what comes back.
// Start (from the repo root, after ./build.sh): mono bin/DalneRexJobs.exe [book.dat]
using System;
using System.Collections.Generic;
using System.IO;
using DalneRex;

namespace DalneRexJobs
{
    internal static class Program
    {
        /// <summary>
        /// Counts loops by asking GetLoop for index 0, 1, 2 and so on until it returns null. If
        /// loop 0 is already null the count is 0; if loops 0 and 1 exist and loop 2 is null, it is
        /// 2.
        /// </summary>
        private static int Loops(FrPolygon cPoly)
        {
            int n = 0;
            while (cPoly.GetLoop(n) != null) n++;
            return n;
        }

        /// <summary>
        /// The first four sections share hEngine and cSurvey from section 1, so their order
        /// matters: section 2 processes the survey built above, and section 3 names its vertices
        /// after points 101 to 103 added above. Section 5 uses a second engine, hEngine2, so the
        /// imported book is kept apart from this survey.
        /// </summary>
        private static void Main(string[] args)
        {
            // 1. Build a survey
            UIntPtr hEngine = Melbelix.EngineCreate();
            AnSurvey cSurvey = Melbelix.GetSurvey(hEngine);
            // Station 100 goes into the engine's coordinate dictionary at 1000, 2000, 100 before
            // the station with that same name is added to the survey.
            Melbelix.CoordDicSet(hEngine, Melbelix.PELVIDOR_STATION_CEL, "100", 1000, 2000, 100, false);
            AnStationCel cStation = cSurvey.AddStationCel("100", "stazione", 1.5);
            // Points 101 and 102 are also the ends of the alignment below, and with 103 they are
            // the vertices of polygon P1 in section 3.
            cStation.AddPoint("101", "spigolo", 0, 100, 30, 1.5, 9999);
            cStation.AddPoint("102", "spigolo", 100, 100, 40, 1.5, 9999);
            cStation.AddPoint("103", "", 200, 100, 30, 1.5, 9999);
            // The GPS station takes its own coordinates, 1100, 2100, 110, as arguments here rather
            // than through CoordDicSet.
            AnStationGPS cGps = cSurvey.AddStationGps("500", 1.2, 1100, 2100, 110, "GPS");
            cGps.AddPoint("501", 10, -5, 1, 1.8, 0.01, "", "1.2");
            // The alignment is given by the names of points 101 and 102 added above; its square
            // 301 is one of the names looked up after processing.
            AnAllineamento cAll = cSurvey.AddAllineamento("101", "102", "", 0);
            cAll.AddSquadro("301", 10, 5, "");
            cSurvey.AddCommento("Rilievo di prova");
            cSurvey.AddRelazione("Relazione tecnica");
            List<AnObject> cItems = new List<AnObject>();
            // The 0 passed here stands where section 5 passes PELVIDOR_STATION_CEL. That is why
            // the loop below tests each item's type, and an item of any other type prints nothing.
            cSurvey.GetItems(0, cItems);
            foreach (AnObject cItem in cItems)
            {
                if (cItem is AnStationCel cCel)
                {
                    List<AnPointCel> cPoints = new List<AnPointCel>();
                    cCel.GetItems(cPoints);
                    Console.WriteLine("CEL station " + cCel.Name + ": " + cPoints.Count + " points");
                }
                else if (cItem is AnStationGPS cStGps)
                {
                    List<AnPointGPS> cPoints = new List<AnPointGPS>();
                    cStGps.GetItems(cPoints);
                    Console.WriteLine("GPS station " + cStGps.Name + ": " + cPoints.Count + " points");
                }
                else if (cItem is AnAllineamento cA)
                {
                    // For an alignment, the number printed is GetPointsCount, reported as squares.
                    Console.WriteLine("Alignment " + cA.ColoredName + ": " + cA.GetPointsCount() + " squares");
                }
                else if (cItem is AnCommento cC)
                {
                    Console.WriteLine("Comment: " + cC.Name);
                }
                else if (cItem is AnRelazione cR)
                {
                    Console.WriteLine("Relation: " + cR.Name);
                }
            }

            // 2. Process it
            Melbelix.EngineProcess(hEngine, UIntPtr.Zero);
            // Each of the five names is looked up after EngineProcess. A name for which
            // CoordDicGet returns false is skipped without a message, so fewer than five lines can
            // print.
            foreach (string csName in new[] { "101", "102", "103", "501", "301" })
            {
                AnPoint3d cP = new AnPoint3d();
                if (Melbelix.CoordDicGet(hEngine, csName, cP))
                {
                    Console.WriteLine(string.Format("{0}: {1:0.000} {2:0.000} {3:0.000}", csName, cP.X, cP.Y, cP.Z));
                }
            }
            string csNear, csNext;
            double dX, dY, dZ;
            // Results come back through out parameters and the calls' return values are not
            // checked, so csNear and csNext are printed as the calls leave them.
            Melbelix.GetPointNear(hEngine, 1001, 2031, 5, out csNear, out dX, out dY, out dZ);
            Melbelix.GetNextName(hEngine, "101", "", out csNext);
            Console.WriteLine("Nearest to (1001,2031): " + csNear + "; next free name after 101: " + csNext);

            // 3. Polygons
            AnPolygon cPoly = cSurvey.AddPolygon("P1", Melbelix.dNormal);
            cPoly.AddVertex("101", 0, 0);
            cPoly.AddVertex("102", 0, 0);
            cPoly.AddVertex("103", 0, 0);
            // Area, perimeter and barycentre are read from the polygon right after its three
            // vertices are added.
            AnPoint2d cBary = cPoly.GetBary();
            Console.WriteLine(string.Format("Polygon P1: area {0:0.000}, perimeter {1:0.000}, barycentre {2:0.000} {3:0.000}", cPoly.Area, cPoly.Perimetro, cBary.X, cBary.Y));
            FrPolygon cA1 = Melbelix.FrPolygonCreate(hEngine, cPoly);
            List<AnPoint3d> cSquare = new List<AnPoint3d> { new AnPoint3d(1000, 2000, 0), new AnPoint3d(1050, 2000, 0), new AnPoint3d(1050, 2050, 0), new AnPoint3d(1000, 2050, 0) };
            Melbelix.VertexBufferInit();
            foreach (AnPoint3d cP in cSquare) Melbelix.VertexBufferAdd(cP);
            FrPolygon cB = Melbelix.FrPolygonCreate();
            // Loops is counted on cA1 after Union and again after Divide, so each count shows cA1
            // as the call before it left it.
            Console.WriteLine("Union: " + cA1.Union(cB) + ", loops " + Loops(cA1));
            // The dividing line is vertical at x = 1020 and runs from y 1900 to 2100, so it spans
            // the square's full height, 2000 to 2050.
            FrPolygon cLine = Melbelix.FrPolygonCreateDivByCoords(hEngine, new List<AnPoint3d> { new AnPoint3d(1020, 1900, 0), new AnPoint3d(1020, 2100, 0) });
            Console.WriteLine("Divide by a line: " + cA1.Divide(cLine) + ", loops " + Loops(cA1));
            List<AnPolygon> cBuilt = new List<AnPolygon>();
            Melbelix.FrPolygonBuild(hEngine, "1", cSurvey, cA1, Melbelix.dNormal, cBuilt);
            foreach (AnPolygon cP in cBuilt) Console.WriteLine("  " + cP.Name + " area " + cP.ParticellaArea);
            // The three FrPolygon objects are released only after FrPolygonBuild has used cA1.
            cA1.Release();
            cB.Release();
            cLine.Release();

            // 4. Riga0 / Riga9 and the data stream
            cSurvey.SetRiga0("2015", "12345", "A123", "5", "100", "ROSSI", "GEOMETRA", "MI");
            cSurvey.SetRiga9("0.000", "0.02", "0.002", "0.00", "1.0", "F", "nota");
            string a, b, c, d, e, f, g, h;
            // The eight fields come back through out parameters and are joined with "|", so an
            // empty field shows as two bars side by side.
            cSurvey.GetRiga0(out a, out b, out c, out d, out e, out f, out g, out h);
            Console.WriteLine("Riga0: " + string.Join("|", a, b, c, d, e, f, g, h));
            Melbelix.DataStreamSet(hEngine, 1);
            Melbelix.DataStreamAdd("6|3SPC |001|");
            Melbelix.DataStreamAdd("A|5|100|");
            Melbelix.DataStreamProcess(hEngine);
            Melbelix.DataStreamReset();
            // The stream is set to 1 again after DataStreamReset and before DataStreamLoad. The
            // loop then reads rows 0 to nRows - 1 by index, and a count of 0 or less prints no
            // rows.
            Melbelix.DataStreamSet(hEngine, 1);
            int nRows = Melbelix.DataStreamLoad(hEngine);
            for (int i = 0; i < nRows; i++)
            {
                string csRow;
                Melbelix.DataStreamGet(i, out csRow);
                Console.WriteLine("Stream row " + i + ": " + csRow);
            }

            // 5. Import a PREGEO book and read its stations and points back
            string csFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libretto.dat");
            UIntPtr hEngine2 = Melbelix.EngineCreate();
            int nRet = Melbelix.EngineImport(hEngine2, csFile, Melbelix.ePregeo);
            // A nonzero result is printed as an error, but the run goes on to process and read
            // back whatever was imported.
            Console.WriteLine("Import " + csFile + ": " + (nRet == 0 ? "ok" : "error " + nRet));
            Melbelix.EngineProcess(hEngine2, UIntPtr.Zero);
            AnSurvey cSurvey2 = Melbelix.GetSurvey(hEngine2);
            // Passing PELVIDOR_STATION_CEL is what the loop relies on when it casts each item to
            // AnStationCel without a type test.
            cSurvey2.GetItems(Melbelix.PELVIDOR_STATION_CEL, cItems);
            foreach (AnObject cItem in cItems)
            {
                AnStationCel cCel = (AnStationCel)cItem;
                List<AnPointCel> cPoints = new List<AnPointCel>();
                cCel.GetItems(cPoints);
                foreach (AnPointCel cP in cPoints)
                {
                    AnPoint3d cXYZ = new AnPoint3d();
                    // The bool result is not checked, so a point missing from hEngine2's
                    // dictionary is printed with cXYZ as the parameterless constructor made it.
                    Melbelix.CoordDicGet(hEngine2, cP.Name, cXYZ);
                    Console.WriteLine(string.Format("  {0} -> {1}: {2:0.000} {3:0.000} {4:0.000}", cCel.Name, cP.Name, cXYZ.X, cXYZ.Y, cXYZ.Z));
                }
            }
        }
    }
}
