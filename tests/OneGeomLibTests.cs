using OneGeomLib;
using Xunit;

namespace Tests
{
    public class OneGeomLibTests
    {
        static OnePolyLine3D Poly(params double[] xy)
        {
            var p = new OnePolyLine3D();
            for (int i = 0; i < xy.Length; i += 2) p.AddPoint(xy[i], xy[i + 1], 0);
            return p;
        }

        [Fact]
        public void PolylineAreaAndPointInPolygon()
        {
            var l = Poly(0, 0, 4, 0, 4, 1, 1, 1, 1, 4, 0, 4);
            Assert.Equal(7.0, l.Area, 9);
            Assert.True(l.PointInPolygon(new OnePoint3D(0.5, 3, 0)));
            Assert.False(l.PointInPolygon(new OnePoint3D(3, 3, 0)));
        }
    }
}
