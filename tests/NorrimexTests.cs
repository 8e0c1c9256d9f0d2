using System;
using System.Collections.Generic;
using DalneRex;
using Norrimex;
using Xunit;

namespace Tests
{
    public class NorrimexTests
    {
        static List<AnPoint3d> Points(params double[] xy)
        {
            var l = new List<AnPoint3d>();
            for (int i = 0; i < xy.Length; i += 2) l.Add(new AnPoint3d(xy[i], xy[i + 1], 0));
            return l;
        }

        /// <summary>
        /// The book is oriented on the extract by a least-squares similarity: points rotated by 30°,
        /// scaled by 2 and moved are fitted, and a further point goes where the same motion sends it.
        /// </summary>
        [Fact]
        public void GeoAffineFitsRotationScaleAndShift()
        {
            double a = Math.PI / 6, s = 2;
            Func<double, double, double[]> move = (x, y) => new[] {
                s * Math.Cos(a) * x + s * Math.Sin(a) * y + 100, -s * Math.Sin(a) * x + s * Math.Cos(a) * y + 50 };
            var from = Points(0, 0, 10, 0, 0, 10, 7, 3);
            var to = new List<AnPoint3d>();
            foreach (var p in from) { var q = move(p.X, p.Y); to.Add(new AnPoint3d(q[0], q[1], 0)); }

            var cAffine = new AnGeoAffine();
            cAffine.CreateFrom(from);
            cAffine.CreateToNew2(to);

            Assert.Equal(a, cAffine.AN, 9);
            Assert.Equal(s, cAffine.SC, 9);
            var p5 = new AnPoint3d(-4, 12, 33);
            cAffine.ApplyTo(ref p5);
            var e = move(-4, 12);
            Assert.Equal(e[0], p5.X, 6);
            Assert.Equal(e[1], p5.Y, 6);
            Assert.Equal(33, p5.Z);
        }

        /// <summary>Source points all in one place give no rotation: angle and scale keep their previous values.</summary>
        [Fact]
        public void GeoAffineKeepsAngleAndScaleWhenSourcePointsCoincide()
        {
            var cAffine = new AnGeoAffine();
            cAffine.CreateFrom(Points(5, 5, 5, 5, 5, 5));
            cAffine.CreateToNew2(Points(1, 2, 3, 4, 5, 6));
            Assert.Equal(0, cAffine.AN);
            Assert.Equal(1, cAffine.SC);
        }

        /// <summary>
        /// The messages, the qualities list (Program.LoadQualita) and the census row help
        /// (AnPregeoMng.LoadModCensHelp) are read from the assembly under fixed names.
        /// </summary>
        [Fact]
        public void ResourcesAreEmbeddedUnderTheNamesTheCodeReads()
        {
            Assert.Equal("Seleziona", Norrimex.LanguageRes.Language.Select);
            var asm = typeof(AnGeoAffine).Assembly;
            using (var r = new System.IO.StreamReader(asm.GetManifestResourceStream("Norrimex.Dll.qualita.txt")))
                Assert.Contains("ENTE URBANO 282", r.ReadToEnd());
            var doc = new System.Xml.XmlDocument();
            doc.Load(asm.GetManifestResourceStream("Norrimex.Dll.ModCensRowHelp.xml"));
            Assert.Equal(14, doc.GetElementsByTagName("CAMPO").Count);
        }

        /// <summary>
        /// GPS vectors: a WGS84 position goes to geocentric X/Y/Z and back (longitude first in the
        /// out parameters, as AnEngineMng reads them).
        /// </summary>
        [Fact]
        public void ConvertCoordWgs84AndCartesianRoundTrip()
        {
            double lon = AnConvertCoord.GetRadianti(9.19), lat = AnConvertCoord.GetRadianti(45.464);
            AnConvertCoord.ConvertWGS84ToCartesiane(lon, lat, 120.0, out double x, out double y, out double z);
            Assert.InRange(Math.Sqrt(x * x + y * y + z * z), 6356752.0, 6378137.0 + 120.0);
            AnConvertCoord.ConvertCartesianeToWGS84(x, y, z, out double lon2, out double lat2, out double h2);
            Assert.Equal(9.19, AnConvertCoord.GetGradi(lon2), 8);
            Assert.Equal(45.464, AnConvertCoord.GetGradi(lat2), 8);
            Assert.Equal(120.0, h2, 3);
        }

        /// <summary>Sexagesimal text, with the sign or with spaces, is read as decimal degrees and written back.</summary>
        [Fact]
        public void ConvertCoordReadsAndWritesSexagesimalAngles()
        {
            Assert.Equal(45.504166666, AnConvertCoord.DmsToDeg("45°30'15\""), 8);
            Assert.Equal(45.504166666, AnConvertCoord.DmsToDeg("N 45 30 15"), 8);
            Assert.Equal(-45.504166666, AnConvertCoord.DmsToDeg("45°30'15\"S"), 8);
            Assert.Equal(-45.504166666, AnConvertCoord.DmsToDeg("-45°30'15\""), 8);
            Assert.Equal(45.5, AnConvertCoord.DmsToDeg("45 30"), 8);
            Assert.Equal(0.0, AnConvertCoord.DmsToDeg("45.5"));
            Assert.Equal("45°30'15.00\"", AnConvertCoord.DegToDms(45.5041666667));
            Assert.True(AnConvertCoord.IsDeg("45°30'15\""));
            Assert.False(AnConvertCoord.IsDeg("45°3a'15\""));
        }

        /// <summary>
        /// A point of the local (Cassini) plane 1000 m north of the origin lies on the origin's
        /// meridian, about 0.009° further north.
        /// </summary>
        [Fact]
        public void ConvertCoordCassiniNorthIsAlongTheMeridian()
        {
            AnConvertCoord.ConvertCassiniToWGS84(0, 1000, 0, 45.0, 9.0, out double lat, out double lon);
            Assert.Equal(9.0, lon, 6);
            Assert.InRange(lat - 45.0, 0.0089, 0.0091);
        }

        static string TempFile(string csExt)
        {
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "norrimex_" + System.IO.Path.GetRandomFileName() + csExt);
        }

        /// <summary>
        /// The codes file (codici.dat, "name|value|drawing"): read, looked up by name or value in
        /// any case, and written back with the "Seleziona" placeholder as an empty drawing.
        /// </summary>
        [Fact]
        public void CodesFileIsReadLookedUpAndSavedBack()
        {
            string csFile = TempFile(".dat");
            try
            {
                System.IO.File.WriteAllLines(csFile, new[] { "SP|Spigolo|C:\\blocchi\\sp.dwg", "senza valore", "AL|Albero|", "PZ|Pozzetto" });
                Assert.True(AnCodiciMng.LoadCodici(csFile, out System.Collections.ObjectModel.ObservableCollection<AnCode> cCodes));
                Assert.Equal(new[] { "SP", "AL", "PZ" }, new[] { cCodes[0].Name, cCodes[1].Name, cCodes[2].Name });
                Assert.Equal("C:\\blocchi\\sp.dwg", cCodes[0].PathDwg);
                Assert.Equal("Seleziona", cCodes[1].PathDwg);
                Assert.Equal("Seleziona", cCodes[2].PathDwg);

                Assert.True(AnCodiciMng.GetCode(cCodes, "albero", out AnCode cFound));
                Assert.Equal("AL", cFound.Name);
                Assert.True(AnCodiciMng.GetCode(cCodes, "sp", out cFound));
                Assert.Equal("Spigolo", cFound.Value);
                Assert.False(AnCodiciMng.GetCode(cCodes, "", out cFound));
                Assert.False(AnCodiciMng.GetCode(cCodes, "XX", out cFound));

                AnCodiciMng.SaveCodici(csFile, cCodes);
                Assert.Equal(new[] { "SP|Spigolo|C:\\blocchi\\sp.dwg", "AL|Albero|", "PZ|Pozzetto|" }, System.IO.File.ReadAllLines(csFile));

                System.IO.File.WriteAllLines(csFile, new[] { "solo testo" });
                Assert.False(AnCodiciMng.LoadCodici(csFile, out cCodes));
                Assert.False(AnCodiciMng.LoadCodici(csFile + ".none", out cCodes));
            }
            finally
            {
                System.IO.File.Delete(csFile);
            }
        }

        /// <summary>
        /// A coordinate file "id;east;north;height;code" becomes book points; a comma is a decimal
        /// mark and lines with fewer than five fields are skipped.
        /// </summary>
        [Fact]
        public void CoordinateFileBecomesPoints()
        {
            string csFile = TempFile(".txt");
            try
            {
                System.IO.File.WriteAllLines(csFile, new[] { "101;1500,25;5000.5;12.3;spigolo", "102;1;2;3", "103;10;20;30;" });
                AnCoordMng.LoadFileCoordinate(csFile, ';', out System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint> cPoints);
                Assert.Equal(2, cPoints.Count);
                Assert.Equal("101", cPoints[0].Nome);
                Assert.Equal(1500.25, cPoints[0].Position.X);
                Assert.Equal(5000.5, cPoints[0].Position.Y);
                Assert.Equal(12.3, cPoints[0].Position.Z);
                Assert.Equal("spigolo", cPoints[0].Commento);
                Assert.Equal(30, cPoints[1].Position.Z);

                AnCoordMng.LoadFileCoordinate(csFile + ".none", ';', out cPoints);
                Assert.Empty(cPoints);
            }
            finally
            {
                System.IO.File.Delete(csFile);
            }
        }

        /// <summary>
        /// A fiducial code "name/sheet+annex/comune[/...]" gives the sheet without leading zeros,
        /// the annex and the province folder of its TAF file, found through GeoCalc's comune and
        /// province lists (AnTAFMng.FindPF builds the path from it).
        /// </summary>
        [Fact]
        public void FiducialCodeGivesSheetAnnexAndProvince()
        {
            Assert.True(AnTAFMng.SplitPF("PF05/0123/H501/1", out string csNome, out string csFoglio, out string csAllegato,
                out string csProv, out string csComune));
            Assert.Equal(new[] { "PF05", "12", "3", "ROMA", "H501" }, new[] { csNome, csFoglio, csAllegato, csProv, csComune });
            Assert.True(AnTAFMng.SplitPF("PF01/0050/F205", out csNome, out csFoglio, out csAllegato, out csProv, out csComune));
            Assert.Equal(new[] { "5", "", "MILANO" }, new[] { csFoglio, csAllegato, csProv });
            Assert.True(AnTAFMng.SplitPF("PF01/0050/Z999", out csNome, out csFoglio, out csAllegato, out csProv, out csComune));
            Assert.Equal("", csProv);
            Assert.False(AnTAFMng.SplitPF("PF01/0050", out csNome, out csFoglio, out csAllegato, out csProv, out csComune));
            Assert.False(AnTAFMng.SplitPF("PF01/05/F205", out csNome, out csFoglio, out csAllegato, out csProv, out csComune));
            Assert.Equal("MILANO", ProvinceComuniProcedures.GetProvinciaByCode("MI"));
        }

        /// <summary>
        /// Census model rows as SaveModelloCensuario writes them into the engine's stream and
        /// LoadModelloCensuario reads them back: the fields come back in place, "no nature" (two
        /// spaces) stays, and the origin parcel of an O row names the extract parcel of the rows
        /// after it; the header and short rows are not rows.
        /// </summary>
        [Fact]
        public void CensusRowsReadBackWhatWasWritten()
        {
            var o = new AnModCensRow("123") { Operazione = "O", OrigPrinc = "123", Natura = "  ", Qualita = "1", Classe = "2" };
            o.SetEttari(12345.6);
            var c = new AnModCensRow("123") { Operazione = "C", Provv = "a", Definitiva = "AAB", LottiProvv = "A", LottiDef = "AAB" };
            c.SetEttari(80);

            string csCod02 = "";
            var o2 = new AnModCensRow();
            Assert.True(o2.SetRowValues(ref csCod02, o.ToString()));
            var c2 = new AnModCensRow();
            Assert.True(c2.SetRowValues(ref csCod02, c.ToString()));

            Assert.Equal(new[] { "O", "123", "1", "23", "46", "  ", "1", "2", "123" },
                new[] { o2.Operazione, o2.OrigPrinc, o2.Ha, o2.Aa, o2.Ca, o2.Natura, o2.Qualita, o2.Classe, o2.PartEstrattoMadre });
            Assert.Equal(new[] { "C", "", "a", "AAB", "0", "00", "80", "A", "AAB", "123" },
                new[] { c2.Operazione, c2.OrigPrinc, c2.Provv, c2.Definitiva, c2.Ha, c2.Aa, c2.Ca, c2.LottiProvv, c2.LottiDef, c2.PartEstrattoMadre });
            Assert.False(new AnModCensRow().SetRowValues(ref csCod02, "6|3SPC |007|"));
        }
    }
}
