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
    }
}
