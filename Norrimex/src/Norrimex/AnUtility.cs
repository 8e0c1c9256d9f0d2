extern alias MelbelixLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using DalneRex;

namespace Norrimex
{
    /// <summary>
    /// Number parsing, plane geometry on points of the drawing and process start, shared by the
    /// managers and dialogs of the plug-in.
    /// </summary>
    public static class AnUtility
    {
        /// <summary>
        /// Reads a number with either a comma or a dot as decimal mark; text that is no number
        /// gives 0 (Melbelix's rule).
        /// </summary>
        public static double ConvertToDouble(string csExpression)
        {
            return MelbelixLib::Melbelix.AnUtil.ConvertToDouble(csExpression);
        }

        public static bool IsNumeric(string csExpression)
        {
            return MelbelixLib::Melbelix.AnUtil.IsNumeric(csExpression);
        }

        /// <summary>True when the text is made of digits only (PREGEO point names).</summary>
        public static bool IsNumber(string csExpression)
        {
            return !string.IsNullOrEmpty(csExpression) && csExpression.All(char.IsDigit);
        }

        public static double GetDistance2d(double dX1, double dY1, double dX2, double dY2)
        {
            return Math.Sqrt((dX2 - dX1) * (dX2 - dX1) + (dY2 - dY1) * (dY2 - dY1));
        }

        /// <summary>
        /// Distance of a point from the segment (x1,y1)-(x2,y2) and from the line through it.
        /// </summary>
        public static void GetDistancePointToSegment(double dX, double dY, double dX1, double dY1, double dX2, double dY2,
            out double dClosestDist, out double dPerpDist)
        {
            double dDX = dX2 - dX1;
            double dDY = dY2 - dY1;
            double dLen2 = dDX * dDX + dDY * dDY;
            if (dLen2 == 0)
            {
                dClosestDist = dPerpDist = GetDistance2d(dX, dY, dX1, dY1);
                return;
            }
            dPerpDist = Math.Abs(dDX * (dY1 - dY) - dDY * (dX1 - dX)) / Math.Sqrt(dLen2);
            double dT = ((dX - dX1) * dDX + (dY - dY1) * dDY) / dLen2;
            dT = Math.Max(0, Math.Min(1, dT));
            dClosestDist = GetDistance2d(dX, dY, dX1 + dT * dDX, dY1 + dT * dDY);
        }

        /// <summary>
        /// Crossing of the line through points 1 and 2 with the line through points 3 and 4;
        /// false for parallel lines.
        /// </summary>
        public static bool GetLineIntersection(double dX1, double dY1, double dX2, double dY2,
            double dX3, double dY3, double dX4, double dY4, out double dXOut, out double dYOut)
        {
            dXOut = 0;
            dYOut = 0;
            double dDen = (dX1 - dX2) * (dY3 - dY4) - (dY1 - dY2) * (dX3 - dX4);
            if (dDen == 0)
                return false;
            double dA = dX1 * dY2 - dY1 * dX2;
            double dB = dX3 * dY4 - dY3 * dX4;
            dXOut = (dA * (dX3 - dX4) - (dX1 - dX2) * dB) / dDen;
            dYOut = (dA * (dY3 - dY4) - (dY1 - dY2) * dB) / dDen;
            return true;
        }

        /// <summary>Mean of the vertices.</summary>
        public static AnPoint3d GetBaricentro(List<AnPoint3d> cPoints)
        {
            if (cPoints.Count == 0)
                return new AnPoint3d();
            return new AnPoint3d(cPoints.Average(p => p.X), cPoints.Average(p => p.Y), cPoints.Average(p => p.Z));
        }

        /// <summary>Point in polygon (plan), by the crossings of a ray.</summary>
        public static bool IsPointInPolygon(AnPoint3d cPoint, List<AnPoint3d> cPolygon)
        {
            bool bInside = false;
            for (int i = 0, j = cPolygon.Count - 1; i < cPolygon.Count; j = i++)
            {
                AnPoint3d a = cPolygon[i];
                AnPoint3d b = cPolygon[j];
                if ((a.Y > cPoint.Y) != (b.Y > cPoint.Y) &&
                    cPoint.X < (b.X - a.X) * (cPoint.Y - a.Y) / (b.Y - a.Y) + a.X)
                    bInside = !bInside;
            }
            return bInside;
        }

        /// <summary>True when the point lies on the segment, within a millimetre.</summary>
        public static bool IsPointInSegment(AnPoint3d cPoint, AnPoint3d cStart, AnPoint3d cEnd)
        {
            double dClosest, dPerp;
            GetDistancePointToSegment(cPoint.X, cPoint.Y, cStart.X, cStart.Y, cEnd.X, cEnd.Y, out dClosest, out dPerp);
            return dClosest <= 0.001;
        }

        /// <summary>True when every point of the first list is a vertex of the second.</summary>
        public static bool IsPointsPolygonVertex(List<AnPoint3d> cPoints, List<AnPoint3d> cPolygon)
        {
            return cPoints.All(p => cPolygon.Any(v => GetDistance2d(p.X, p.Y, v.X, v.Y) <= 0.001));
        }

        public static List<AnPoint3d> GetPoints3dList(List<AnGlobalPoint> cPoints)
        {
            return cPoints.Select(p => p.Position).ToList();
        }

        public static List<AnGlobalPoint> GetPointsList(ObservableCollection<AnGlobalPoint> cPoints)
        {
            return new List<AnGlobalPoint>(cPoints);
        }

        public static List<AnGlobalPoint> GetInversPoints(List<AnGlobalPoint> cPoints)
        {
            List<AnGlobalPoint> cInvers = new List<AnGlobalPoint>(cPoints);
            cInvers.Reverse();
            return cInvers;
        }

        public static void ProcessStart(string csPath, string csArgs, bool bUseShellExecute)
        {
            ProcessStartInfo cInfo = new ProcessStartInfo(csPath, csArgs);
            cInfo.UseShellExecute = bUseShellExecute;
            Process.Start(cInfo);
        }
    }
}
