using System;
using System.Collections.Generic;
using System.IO;
using DalneRex;
using Norrimex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The computations behind Norrimex's menu entries (subdivision tools, map grid, world
    /// files, picks), which run without Program or WPF.
    /// </summary>
    public class NorrimexMenuTests
    {
        static List<AnPoint3d> Poly(params double[] xy)
        {
            var l = new List<AnPoint3d>();
            for (int i = 0; i < xy.Length; i += 2) l.Add(new AnPoint3d(xy[i], xy[i + 1], 0));
            return l;
        }

        static double AreaLeftOf(List<AnPoint3d> poly, AnPoint3d a, AnPoint3d b) =>
            AnMenuController.GetArea(AnMenuController.ClipLeft(poly, a, b.X - a.X, b.Y - a.Y));

        /// <summary>
        /// FrazForDivParallel: on a 100 x 50 parcel, 1000 m² taken along the side y=0 is the strip
        /// up to the line y=10, whichever way round the parcel is drawn.
        /// </summary>
        [Fact]
        public void DivParallelCutsTheStripAlongTheSide()
        {
            foreach (var poly in new[] { Poly(0, 0, 100, 0, 100, 50, 0, 50), Poly(0, 50, 100, 50, 100, 0, 0, 0) })
            {
                Assert.True(AnMenuController.DivParallel(poly, new AnPoint3d(0, 0, 0), new AnPoint3d(100, 0, 0), 1000, out var a, out var b));
                Assert.Equal(10, a.Y, 6);
                Assert.Equal(10, b.Y, 6);
                Assert.Equal(100, Math.Abs(b.X - a.X), 6);
            }
        }

        /// <summary>
        /// FrazPerpendSide: the line perpendicular to the side leaves the area asked on the side's
        /// first vertex.
        /// </summary>
        [Fact]
        public void DivPerpendMovesFromTheFirstVertex()
        {
            var poly = Poly(0, 0, 100, 0, 100, 50, 0, 50);
            Assert.True(AnMenuController.DivPerpend(poly, new AnPoint3d(0, 0, 0), new AnPoint3d(100, 0, 0), 1000, out var a, out var b));
            Assert.Equal(20, a.X, 6);
            Assert.Equal(20, b.X, 6);
            Assert.True(AnMenuController.DivPerpend(poly, new AnPoint3d(100, 0, 0), new AnPoint3d(0, 0, 0), 1000, out a, out b));
            Assert.Equal(80, a.X, 6);
        }

        /// <summary>
        /// FrazForPointInternal: the line through an inner point, or through a vertex, is turned
        /// until the area asked lies on its left; an area larger than the parcel has no line.
        /// </summary>
        [Fact]
        public void DivByPointTurnsAroundThePoint()
        {
            var square = Poly(0, 0, 100, 0, 100, 100, 0, 100);
            Assert.True(AnMenuController.DivByPoint(square, new AnPoint3d(30, 40, 0), 3000, out var a, out var b));
            Assert.Equal(3000, AreaLeftOf(square, a, b), 3);

            var triangle = Poly(0, 0, 100, 0, 0, 100);
            Assert.True(AnMenuController.DivByPoint(triangle, new AnPoint3d(0, 0, 0), 1000, out a, out b));
            Assert.Equal(1000, AreaLeftOf(triangle, a, b), 3);

            Assert.False(AnMenuController.DivByPoint(square, new AnPoint3d(30, 40, 0), 20000, out a, out b));
            Assert.False(AnMenuController.DivParallel(square, new AnPoint3d(0, 0, 0), new AnPoint3d(100, 0, 0), 20000, out a, out b));
        }

        /// <summary>
        /// Parametratura: crosses at every multiple of the steps inside the window, corners given
        /// in any order.
        /// </summary>
        [Fact]
        public void GridCrossesAtTheMultiplesInsideTheWindow()
        {
            var crosses = AnMenuController.GetGridCrosses(new AnPoint3d(12, 7, 0), new AnPoint3d(-3, 31, 0), 10, 10);
            Assert.Equal(6, crosses.Count);
            Assert.Contains(crosses, c => c.X == 0 && c.Y == 10);
            Assert.Contains(crosses, c => c.X == 10 && c.Y == 30);
            Assert.Empty(AnMenuController.GetGridCrosses(new AnPoint3d(0, 0, 0), new AnPoint3d(10, 10, 0), 0, 10));
        }

        /// <summary>
        /// ImportTifTfwFile: a world file is six numbers; fewer, more, text or a zero pixel size
        /// is refused.
        /// </summary>
        [Fact]
        public void WorldFileNeedsSixNumbers()
        {
            string f = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(f, new[] { "0.5", "0", "0", "-0.5", "1000.25", "2000.75" });
                Assert.True(AnMenuController.ReadWorldFile(f, out var v));
                Assert.Equal(new[] { 0.5, 0, 0, -0.5, 1000.25, 2000.75 }, v);
                File.WriteAllLines(f, new[] { "0.5", "0", "0", "-0.5", "1000.25" });
                Assert.False(AnMenuController.ReadWorldFile(f, out v));
                File.WriteAllLines(f, new[] { "0.5", "0", "0", "-0.5", "1000.25", "2000.75", "1" });
                Assert.False(AnMenuController.ReadWorldFile(f, out v));
                File.WriteAllLines(f, new[] { "0.5", "0", "0", "x", "1000.25", "2000.75" });
                Assert.False(AnMenuController.ReadWorldFile(f, out v));
                File.WriteAllLines(f, new[] { "0", "0", "0", "-0.5", "1000.25", "2000.75" });
                Assert.False(AnMenuController.ReadWorldFile(f, out v));
                Assert.False(AnMenuController.ReadWorldFile(f + ".none", out v));
            }
            finally { File.Delete(f); }
        }

        /// <summary>
        /// SelectPointOrienta: the extract vertex paired is the nearest one within the tolerance.
        /// </summary>
        [Fact]
        public void OrientaPicksTheNearestVertexWithinTolerance()
        {
            var v = new List<AnGlobalPoint>();
            foreach (var (n, x, y) in new[] { ("A", 0.0, 0.0), ("B", 1.0, 0.0), ("C", 5.0, 5.0) })
                v.Add(new AnGlobalPoint(n, "") { Position = new AnPoint3d(x, y, 0) });
            Assert.Equal("B", AnMenuController.FindNearest(v, 0.8, 0.1, 2).Nome);
            Assert.Null(AnMenuController.FindNearest(v, 3, -3, 1));
        }
    }
}
