using System;
using System.Globalization;
using OneGeomLib;

// Example for the OneGeomLib library: the corners of a closed polyline as x y pairs, then one point x y.
// Prints the polyline's area, its length (closing side included) and whether the point lies inside.
class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 8 || args.Length % 2 != 0)
        {
            Console.WriteLine("usage: OneGeomLibExample x1 y1 x2 y2 x3 y3 [...] px py");
            return 1;
        }
        double[] v = Array.ConvertAll(args, a => double.Parse(a, CultureInfo.InvariantCulture));
        OnePolyLine3D cPoly = new OnePolyLine3D();
        for (int i = 0; i < v.Length - 2; i += 2) cPoly.AddPoint(v[i], v[i + 1], 0);
        OnePolyLine3D cClosed = new OnePolyLine3D();
        cClosed.Points.AddRange(cPoly.Points);
        cClosed.Points.Add(cPoly.Points[0]);
        double dLength = 0;
        foreach (OneLine3D cLine in cClosed.ToLines()) dLength += cLine.Start.Distance(cLine.End);
        OnePoint3D cPoint = new OnePoint3D(v[v.Length - 2], v[v.Length - 1], 0);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "area: {0}", cPoly.Area));
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "length: {0}", dLength));
        Console.WriteLine("point " + (cPoly.PointInPolygon(cPoint) ? "inside" : "outside"));
        return 0;
    }
}
