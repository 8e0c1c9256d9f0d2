using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DalneRex;

[assembly: InternalsVisibleTo("Tests")]

namespace Norrimex
{
    /// <summary>
    /// The computations of the menu entries: nearest vertex, area under a pick, world files,
    /// grid crosses and the dividing lines of the subdivision tools.
    /// </summary>
    internal static partial class AnMenuController
    {
        //---------------------------------------------
        /// <summary>
        /// The vertex nearest to X,Y within dTolerance, or null.
        /// </summary>
        internal static AnGlobalPoint FindNearest(List<AnGlobalPoint> cPoints, double dX, double dY, double dTolerance)
        {
            AnGlobalPoint cFound = null;
            double dMin = dTolerance;
            foreach (AnGlobalPoint cPoint in cPoints)
            {
                double dDist = AnUtility.GetDistance2d(dX, dY, cPoint.Position.X, cPoint.Position.Y);
                if (dDist <= dMin)
                {
                    dMin = dDist;
                    cFound = cPoint;
                }
            }
            return cFound;
        }
        //---------------------------------------------
        internal static AnGlobalArea SelectAreaAt(List<AnGlobalArea> cAreeList, AnPoint3d cPnt, bool bParticella)
        {
            AnGlobalArea cOther = null;
            foreach (AnGlobalArea cArea in cAreeList)
            {
                if (!AnUtility.IsPointInPolygon(cPnt, AnUtility.GetPoints3dList(cArea.PolyPoints)))
                    continue;
                bool bIsFabbr = cArea.AnPolygon != null &&
                    (cArea.AnPolygon.Type == (int)AN_POLYTYPES.FABBRIC || cArea.AnPolygon.Type == (int)AN_POLYTYPES.FABBANN);
                if (bIsFabbr != bParticella)
                    return cArea;
                if (cOther == null)
                    cOther = cArea;
            }
            return cOther;
        }
        //---------------------------------------------
        internal static bool ReadWorldFile(string csFile, out double[] dValues)
        {
            dValues = new double[6];
            if (!File.Exists(csFile))
                return false;
            string[] cLines = File.ReadAllLines(csFile);
            int n = 0;
            foreach (string csLine in cLines)
            {
                if (string.IsNullOrWhiteSpace(csLine))
                    continue;
                if (n == 6 || !AnUtility.IsNumeric(csLine.Trim()))
                    return false;
                dValues[n++] = AnUtility.ConvertToDouble(csLine.Trim());
            }
            return n == 6 && dValues[0] != 0 && dValues[3] != 0;
        }
        //---------------------------------------------
        /// <summary>
        /// The multiples of the steps inside the window.
        /// </summary>
        internal static List<AnPoint3d> GetGridCrosses(AnPoint3d cP1, AnPoint3d cP2, double dPassoX, double dPassoY)
        {
            List<AnPoint3d> cCrosses = new List<AnPoint3d>();
            if (dPassoX <= 0 || dPassoY <= 0)
                return cCrosses;
            double dMinX = Math.Min(cP1.X, cP2.X), dMaxX = Math.Max(cP1.X, cP2.X);
            double dMinY = Math.Min(cP1.Y, cP2.Y), dMaxY = Math.Max(cP1.Y, cP2.Y);
            for (double x = Math.Ceiling(dMinX / dPassoX) * dPassoX; x <= dMaxX; x += dPassoX)
                for (double y = Math.Ceiling(dMinY / dPassoY) * dPassoY; y <= dMaxY; y += dPassoY)
                    cCrosses.Add(new AnPoint3d(x, y, 0));
            return cCrosses;
        }
        //---------------------------------------------
        /// <summary>
        /// Area of a polygon (shoelace), positive.
        /// </summary>
        internal static double GetArea(List<AnPoint3d> cPoly)
        {
            double dArea = 0;
            for (int i = 0; i < cPoly.Count; i++)
            {
                AnPoint3d a = cPoly[i], b = cPoly[(i + 1) % cPoly.Count];
                dArea += a.X * b.Y - b.X * a.Y;
            }
            return Math.Abs(dArea) / 2;
        }
        //---------------------------------------------
        /// <summary>
        /// The part of the polygon left of the line through P with direction (dX,dY).
        /// </summary>
        internal static List<AnPoint3d> ClipLeft(List<AnPoint3d> cPoly, AnPoint3d cP, double dX, double dY)
        {
            List<AnPoint3d> cOut = new List<AnPoint3d>();
            for (int i = 0; i < cPoly.Count; i++)
            {
                AnPoint3d a = cPoly[i], b = cPoly[(i + 1) % cPoly.Count];
                double sa = dX * (a.Y - cP.Y) - dY * (a.X - cP.X);
                double sb = dX * (b.Y - cP.Y) - dY * (b.X - cP.X);
                if (sa >= 0)
                    cOut.Add(a);
                if ((sa >= 0) != (sb >= 0))
                {
                    double t = sa / (sa - sb);
                    cOut.Add(new AnPoint3d(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), 0));
                }
            }
            return cOut;
        }
        //---------------------------------------------
        /// <summary>
        /// Dividing line parallel to the side P1-P2 that cuts dArea off along that side: the two
        /// points where it crosses the polygon.
        /// </summary>
        internal static bool DivParallel(List<AnPoint3d> cPoly, AnPoint3d cP1, AnPoint3d cP2, double dArea, out AnPoint3d cA, out AnPoint3d cB)
        {
            double dX = cP2.X - cP1.X, dY = cP2.Y - cP1.Y, dLen = Math.Sqrt(dX * dX + dY * dY);
            // The polygon lies on the left of the side or on its right: the offset goes inwards.
            double nX = -dY / dLen, nY = dX / dLen;
            if (GetArea(ClipLeft(cPoly, cP1, dX, dY)) < GetArea(cPoly) / 2)
            {
                nX = -nX; nY = -nY;
            }
            double dLo = 0, dHi = 0;
            foreach (AnPoint3d v in cPoly)
                dHi = Math.Max(dHi, (v.X - cP1.X) * nX + (v.Y - cP1.Y) * nY);
            Func<double, double> fArea = d =>
            {
                AnPoint3d o = new AnPoint3d(cP1.X + nX * d, cP1.Y + nY * d, 0);
                // The strip between the side and the line lies on the left of the line drawn
                // against the side's direction.
                return GetArea(ClipLeft(cPoly, o, -nY, nX));
            };
            return Bisect(cPoly, fArea, dLo, dHi, dArea, d => new AnPoint3d(cP1.X + nX * d, cP1.Y + nY * d, 0), d => new double[] { dX, dY }, out cA, out cB);
        }
        //---------------------------------------------
        /// <summary>
        /// Dividing line perpendicular to the side P1-P2, moving from P1, that leaves dArea on
        /// P1's side.
        /// </summary>
        internal static bool DivPerpend(List<AnPoint3d> cPoly, AnPoint3d cP1, AnPoint3d cP2, double dArea, out AnPoint3d cA, out AnPoint3d cB)
        {
            double dX = cP2.X - cP1.X, dY = cP2.Y - cP1.Y, dLen = Math.Sqrt(dX * dX + dY * dY);
            double uX = dX / dLen, uY = dY / dLen;
            double dLo = double.MaxValue, dHi = double.MinValue;
            foreach (AnPoint3d v in cPoly)
            {
                double d = (v.X - cP1.X) * uX + (v.Y - cP1.Y) * uY;
                dLo = Math.Min(dLo, d);
                dHi = Math.Max(dHi, d);
            }
            Func<double, double> fArea = d =>
                GetArea(ClipLeft(cPoly, new AnPoint3d(cP1.X + uX * d, cP1.Y + uY * d, 0), -uY, uX));
            return Bisect(cPoly, fArea, dLo, dHi, dArea, d => new AnPoint3d(cP1.X + uX * d, cP1.Y + uY * d, 0), d => new double[] { -uY, uX }, out cA, out cB);
        }
        //---------------------------------------------
        /// <summary>
        /// Dividing line through the point P (inside, or a vertex) turned until dArea is left on
        /// its left.
        /// </summary>
        internal static bool DivByPoint(List<AnPoint3d> cPoly, AnPoint3d cP, double dArea, out AnPoint3d cA, out AnPoint3d cB)
        {
            cA = cB = null;
            Func<double, double> fArea = a => GetArea(ClipLeft(cPoly, cP, Math.Cos(a), Math.Sin(a)));
            Func<double, double[]> fDir = a => new double[] { Math.Cos(a), Math.Sin(a) };
            // The direction is turned in steps until the area on the left passes dArea, then the
            // step is bisected.
            double dStep = Math.PI / 36;
            for (double a = 0; a < 2 * Math.PI; a += dStep)
            {
                double f1 = fArea(a) - dArea, f2 = fArea(a + dStep) - dArea;
                if (f1 * f2 <= 0)
                    return Bisect(cPoly, fArea, a, a + dStep, dArea, x => cP, fDir, out cA, out cB);
            }
            return false;
        }
        //---------------------------------------------
        private static bool Bisect(List<AnPoint3d> cPoly, Func<double, double> fArea, double dLo, double dHi, double dArea,
            Func<double, AnPoint3d> fOrigin, Func<double, double[]> fDir, out AnPoint3d cA, out AnPoint3d cB)
        {
            cA = cB = null;
            double fLo = fArea(dLo) - dArea, fHi = fArea(dHi) - dArea;
            if (fLo * fHi > 0)
                return false;
            double d = dLo;
            for (int i = 0; i < 100 && dHi - dLo > 1e-9; i++)
            {
                d = (dLo + dHi) / 2;
                double f = fArea(d) - dArea;
                if ((f <= 0) == (fLo <= 0))
                {
                    dLo = d;
                    fLo = f;
                }
                else
                    dHi = d;
            }
            d = (dLo + dHi) / 2;
            return CrossPolygon(cPoly, fOrigin(d), fDir(d), out cA, out cB);
        }
        //---------------------------------------------
        /// <summary>
        /// The first and last points where the line crosses the polygon's sides.
        /// </summary>
        internal static bool CrossPolygon(List<AnPoint3d> cPoly, AnPoint3d cP, double[] dDir, out AnPoint3d cA, out AnPoint3d cB)
        {
            cA = cB = null;
            double tMin = double.MaxValue, tMax = double.MinValue;
            for (int i = 0; i < cPoly.Count; i++)
            {
                AnPoint3d a = cPoly[i], b = cPoly[(i + 1) % cPoly.Count];
                double ex = b.X - a.X, ey = b.Y - a.Y;
                double den = dDir[0] * ey - dDir[1] * ex;
                if (Math.Abs(den) < 1e-12)
                    continue;
                double t = ((a.X - cP.X) * ey - (a.Y - cP.Y) * ex) / den;
                double s = ((a.X - cP.X) * dDir[1] - (a.Y - cP.Y) * dDir[0]) / den;
                if (s < -1e-9 || s > 1 + 1e-9)
                    continue;
                tMin = Math.Min(tMin, t);
                tMax = Math.Max(tMax, t);
            }
            if (tMin == double.MaxValue || tMax - tMin < 1e-9)
                return false;
            cA = new AnPoint3d(cP.X + dDir[0] * tMin, cP.Y + dDir[1] * tMin, 0);
            cB = new AnPoint3d(cP.X + dDir[0] * tMax, cP.Y + dDir[1] * tMax, 0);
            return true;
        }
    }
}
