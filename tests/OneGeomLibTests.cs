/*
 * Tests the OneGeomLib shapes: points, polylines built from flat x,y pairs, and arcs given by
 * centre, end points and angles. They check 3D and plane distances, direction angles, area and
 * point-in-polygon, containment, splitting into segments, the z helpers, and how arcs are sampled
 * and reversed. Each test builds its own shapes, so no state passes from one test to another.
 */
using System;
using System.Collections.Generic;
using OneGeomLib;
using Xunit;

namespace Tests
{
    public class OneGeomLibTests
    {
        /// <summary>
        /// Reads the numbers as consecutive x,y pairs, so Poly(0, 0, 4, 0) gives two vertices, both
        /// at z = 0.
        /// </summary>
        static OnePolyLine3D Poly(params double[] xy)
        {
            var p = new OnePolyLine3D();
            for (int i = 0; i < xy.Length; i += 2) p.AddPoint(xy[i], xy[i + 1], 0);
            return p;
        }

        [Fact]
        public void PointDistancesAndAngle()
        {
            var a = new OnePoint3D(1, 1, 0);
            var b = new OnePoint3D(4, 5, 12);
            // The differences 3, 4 and 12 give sqrt(9 + 16 + 144) = 13 in space; Distance2D drops
            // z and gives sqrt(9 + 16) = 5.
            Assert.Equal(13.0, a.Distance(b), 9);
            Assert.Equal(5.0, a.Distance2D(b), 9);
            // measured from this point toward the argument, mapped into [0, 2pi)
            Assert.Equal(3 * Math.PI / 2, new OnePoint3D(0, 1, 0).AngleTo(new OnePoint3D(0, 0, 0)), 9);
            // From (1, -1) toward the origin the direction is (-1, 1), which is 3pi/4; from (-1,
            // -1) it is (1, 1), which is pi/4.
            Assert.Equal(3 * Math.PI / 4, new OnePoint3D(1, -1, 0).AngleTo(new OnePoint3D(0, 0, 0)), 9);
            Assert.Equal(Math.PI / 4, new OnePoint3D(-1, -1, 0).AngleTo(new OnePoint3D(0, 0, 0)), 9);
        }

        [Fact]
        public void PolylineAreaAndPointInPolygon()
        {
            // An L shape: the 4 x 1 bottom bar plus the 1 x 3 upright gives 4 + 3 = 7.
            var l = Poly(0, 0, 4, 0, 4, 1, 1, 1, 1, 4, 0, 4);
            Assert.Equal(7.0, l.Area, 9);
            // The same L traced the other way round also gives 7, so Area does not depend on the
            // winding.
            Assert.Equal(7.0, Poly(0, 4, 1, 4, 1, 1, 4, 1, 4, 0, 0, 0).Area, 9);
            Assert.True(l.PointInPolygon(new OnePoint3D(0.5, 3, 0)));
            // The point (3, 3) lies in the notch of the L, which is outside the shape.
            Assert.False(l.PointInPolygon(new OnePoint3D(3, 3, 0)));
            Assert.False(new OnePolyLine3D().PointInPolygon(new OnePoint3D(0, 0, 0)));
        }

        [Fact]
        public void PointOnTheBorder()
        {
            var sq = Poly(0, 0, 4, 0, 4, 4, 0, 4);
            // the right side (x = max) and the top (y = max) count as inside, the left and bottom do not
            Assert.True(sq.PointInPolygon(new OnePoint3D(4, 2, 0)));
            Assert.True(sq.PointInPolygon(new OnePoint3D(2, 4, 0)));
            Assert.False(sq.PointInPolygon(new OnePoint3D(2, 0, 0)));
        }

        [Fact]
        public void ContainsAndContainsWeak()
        {
            var sq = Poly(0, 0, 10, 0, 10, 10, 0, 10);
            Assert.True(sq.Contains(Poly(1, 1, 2, 1, 2, 2)));
            var half = Poly(5, 5, 8, 5, 8, 8, 20, 20);
            // Three vertices of half lie inside the square and (20, 20) lies outside, so Contains
            // fails while ContainsWeak accepts it.
            Assert.False(sq.Contains(half));
            Assert.True(sq.ContainsWeak(half));
            // ContainsWeak refuses a two-vertex polyline even though both of its vertices lie
            // inside.
            Assert.False(sq.ContainsWeak(Poly(1, 1, 2, 2)));
        }

        [Fact]
        public void ToLinesOpenAndClosed()
        {
            var open = Poly(0, 0, 1, 0, 1, 1);
            // Three vertices give two segments, because an open polyline is not joined back to its
            // first vertex.
            Assert.Equal(2, open.ToLines().Count);
            var closed = Poly(0, 0, 1, 0, 1, 1, 0, 0);
            List<OneEntity> lines = closed.ToLines();
            Assert.Equal(3, lines.Count);
            var last = (OneLine3D)lines[2];
            // The last segment ends on the very vertex object the polyline holds, so segments and
            // polyline share their points.
            Assert.Same(closed.Points[3], last.End);
            Assert.Empty(Poly(0, 0).ToLines());
        }

        [Fact]
        public void ZHelpers()
        {
            var p = Poly(0, 0, 1, 0, 1, 1);
            Assert.Equal(0, p.GetMinZ());
            // Vertices can be changed in place through Points.
            p.Points[1].z = 7;
            p.Points[2].z = -2;
            Assert.Equal(-2, p.GetMinZ());
            Assert.Equal(7, p.GetMaxZ());
            Assert.Equal(7, p.GetZFromVertex(1));
            // An index past the three vertices gives 0, and so does GetMaxZ on an empty polyline.
            Assert.Equal(0, p.GetZFromVertex(5));
            p.SetZToPoly(3);
            Assert.Equal(3, p.GetMinZ());
            Assert.Equal(3, p.GetMaxZ());
            Assert.Equal(0, new OnePolyLine3D().GetMaxZ());
        }

        [Fact]
        public void ArcSampleAndReflect()
        {
            var c = new OnePoint3D(0, 0, 0);
            var arc = new OneArc3D(c, new OnePoint3D(1, 0, 0), new OnePoint3D(0, 1, 0), 0, Math.PI / 2);
            var lines = new List<OneLine3D>();
            // Two equal steps of pi/4 each: the first ends at (sqrt(0.5), sqrt(0.5)) and the
            // second at (0, 1).
            Assert.Equal(OneStatus.Ok, arc.Sample(2, ref lines));
            Assert.Equal(2, lines.Count);
            Assert.Equal(Math.Sqrt(0.5), lines[0].End.x, 9);
            Assert.Equal(1.0, lines[1].End.y, 9);
            Assert.Equal(OneStatus.BadParam, arc.Sample(0, ref lines));

            // Reflect swaps the ends, so the start becomes (0, 1) at angle pi/2 and the end angle
            // becomes 0.
            arc.Reflect();
            Assert.Equal(0, arc.Start.x, 9);
            Assert.Equal(Math.PI / 2, arc.StartAng, 9);
            Assert.Equal(0, arc.Ang, 9);
            // the reflected arc is the same quarter, sampled from its old end back to its old start
            lines.Clear();
            arc.Sample(2, ref lines);
            Assert.Equal(Math.Sqrt(0.5), lines[0].End.x, 9);
            Assert.Equal(Math.Sqrt(0.5), lines[0].End.y, 9);
            Assert.Equal(1.0, lines[1].End.x, 9);
        }

        [Fact]
        public void ArcCrossingAngleZero()
        {
            // from 3pi/2 (bottom) counter-clockwise through 0 to pi/2 (top): the span is pi
            var arc = new OneArc3D(new OnePoint3D(0, 0, 0), new OnePoint3D(0, -2, 0), new OnePoint3D(0, 2, 0), 3 * Math.PI / 2, Math.PI / 2);
            var lines = new List<OneLine3D>();
            arc.Sample(2, ref lines);
            // A span of pi in two steps: the first step reaches angle 0, which is (2, 0) on a
            // circle of radius 2.
            Assert.Equal(2.0, lines[0].End.x, 9);
            Assert.Equal(0.0, lines[0].End.y, 9);
            // a span above a full turn is taken modulo 2pi
            var wide = new OneArc3D(new OnePoint3D(0, 0, 0), new OnePoint3D(1, 0, 0), new OnePoint3D(0, 1, 0), 0, 2 * Math.PI + Math.PI / 2);
            lines.Clear();
            // Sample appends without clearing the list, so lines[1] is the first line of the
            // second call: a span of pi/2, since 2pi + pi/2 is taken modulo 2pi, halved to pi/4.
            wide.Sample(1, ref lines);
            wide.Sample(2, ref lines);
            Assert.Equal(Math.Sqrt(0.5), lines[1].End.x, 9);
            Assert.Equal(Math.Sqrt(0.5), lines[1].End.y, 9);
        }
    }
}
