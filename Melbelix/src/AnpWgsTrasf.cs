/*
 * Maps WGS84 latitude, longitude and height to a local plane, and back, using two control points
 * known in both systems. Create converts both points to Cartesian coordinates through
 * AnConvertAngle and derives a scale, a plane rotation and a station origin. It then initialises
 * an AnEuleroTrasf at that origin. Wgs2Loc and Loc2Wgs read this shared state, so Create must be
 * called first and return 0; until then m_dScale is 0.
 */
using System;

namespace Melbelix
{
    internal class AnpWgsTrasf
    {
        private double m_dScale;
        private double m_dAngleRot;

        private double m_dStazX;
        private double m_dStazY;
        private double m_dStazZ;

        private AnEuleroTrasf m_cEuBaseTrasf = new AnEuleroTrasf();
        /// <summary>
        /// Parses the four angle strings with AnConvertAngle.Car2Geo and passes the result code of
        /// the numeric overload back unchanged.
        /// </summary>
        public int Create(
            string csWGSPoint1Lat, string csWGSPoint1Long,
            string csWGSPoint2Lat, string csWGSPoint2Long,
            double pt1x, double pt1y, double pt2x, double pt2y, double dH1, double dH2)
        {

            double dP1lat = 0;
            double dP1lon = 0;
            double dP2lat = 0;
            double dP2lon = 0;
            AnConvertAngle.Car2Geo(csWGSPoint1Lat, ref dP1lat);
            AnConvertAngle.Car2Geo(csWGSPoint1Long, ref dP1lon);
            AnConvertAngle.Car2Geo(csWGSPoint2Lat, ref dP2lat);
            AnConvertAngle.Car2Geo(csWGSPoint2Long, ref dP2lon);

            return Create(dP1lat, dP1lon, dP2lat, dP2lon, pt1x, pt1y, pt2x, pt2y, dH1, dH2);
        }

        public int Create(double dLat1, double dLong1, double dLat2, double dLong2, double pt1x, double pt1y, double pt2x, double pt2y, double dH1, double dH2)
        {

            double x1, x2, y1, y2, z1, z2;
            // ConvertWGS84ToCartesiane takes longitude before latitude.
            AnConvertAngle.ConvertWGS84ToCartesiane(dLong1, dLat1, dH1, out x1, out y1, out z1);
            AnConvertAngle.ConvertWGS84ToCartesiane(dLong2, dLat2, dH2, out x2, out y2, out z2);

            double dBaseX = x2 - x1;
            double dBaseY = y2 - y1;
            double dBaseZ = z2 - z1;

            AnEuleroTrasf cEuBaseTrasf = new AnEuleroTrasf(x1, y1, z1);

            // Expresses the vector from point 1 to point 2 in the frame of the AnEuleroTrasf built
            // at point 1, so its X and Y can feed the azimuth below.
            cEuBaseTrasf.TrasformPoint(ref dBaseX, ref dBaseY, ref dBaseZ);

            // Scale is the local plane distance over the Cartesian distance; a local 200 against a
            // Cartesian 100 gives m_dScale 2.
            double dd1 = Math.Sqrt(Math.Pow(pt2y - pt1y, 2) + Math.Pow(pt2x - pt1x, 2));
            double dd2 = Math.Sqrt(Math.Pow(y2 - y1, 2) + Math.Pow(x2 - x1, 2) + Math.Pow(z2 - z1, 2));
            if (dd2 == 0)
            {
                // Coincident WGS points return 1 before the division by zero; 0 means success.
                return 1;
            }
            m_dScale = dd1 / dd2;
            double daz1 = 0;
            double daz2 = 0;
            if (!UT_CalcAzimut(pt1x, pt1y, pt2x, pt2y, ref daz1))
            {
                return 2;
            }
            if (!UT_CalcAzimut(0, 0, dBaseX, dBaseY, ref daz2))
            {
                return 2;
            }
            // Rotation is the azimuth of the base in the transformed frame minus the azimuth of
            // the local base.
            m_dAngleRot = daz2 - daz1;

            // Finds the station: point 1 is brought back to Cartesian units, rotated, negated and
            // inverse-transformed, which gives the offset from point 1 to the point that maps to
            // local (0,0,0). The local Y value travels in the second slot and a zero height in the
            // third, matching y1 and z1 when they are added back.
            double dccx = pt1x / m_dScale;
            double dccz = pt1y / m_dScale;
            double dccy = 0;

            UT_RotatePoint(ref dccx, ref dccz, ref m_dAngleRot);

            dccx = -dccx;
            dccz = -dccz;
            dccy = -dccy;


            cEuBaseTrasf.TrasformPointInv(ref dccx, ref dccz, ref dccy);

            m_dStazX = dccx + x1;
            m_dStazY = dccz + y1;
            m_dStazZ = dccy + z1;

            // Sets up the shared transform at the station; the local cEuBaseTrasf above is used
            // only inside Create.
            m_cEuBaseTrasf.Init(m_dStazX, m_dStazY, m_dStazZ);

            return 0;
        }

        private bool UT_CalcAzimut(double xa, double ya, double xb, double yb, ref double al)
        {
            double dx, dy;
            // dy is ya minus yb, so the angle runs from +X with the Y sign flipped, within [0,
            // 2π). From (0,0), (0,-1) gives π/2, (1,1) gives 7π/4, and equal points give 0. Every
            // branch sets al.
            dx = (xb - xa);
            dy = (ya - yb);
            if (dx == 0)
            {
                if (dy == 0) al = 0;
                else if (dy > 0) al = Math.PI / 2;
                else al = 3 * Math.PI / 2;
            }
            else if (dy == 0)
            {
                if (dx > 0) al = 0;
                else al = Math.PI;
            }
            else if (dx < 0) al = Math.Atan(dy / dx) + Math.PI;
            else if (dy < 0) al = Math.Atan(dy / dx) + 2 * Math.PI;
            else al = Math.Atan(dy / dx);
            return true;
        }

        private void UT_RotatePoint(ref double dX, ref double dY, ref double dAngleRot)
        {
            double dXLoc, dYLoc;

            // Copies are needed because dX is overwritten before dY uses the old value; (1,0)
            // rotated by π/2 becomes (0,-1).
            dXLoc = dX;
            dYLoc = dY;

            dX = (dXLoc * Math.Cos(dAngleRot) + dYLoc * Math.Sin(dAngleRot));
            dY = (-dXLoc * Math.Sin(dAngleRot) + dYLoc * Math.Cos(dAngleRot));
        }

        public int Wgs2Loc(string csWGSPointLat, string csWGSPointLong, double dH, ref double dX, ref double dY, ref double dZ)
        {
            double dPointLat = 0;
            double dPointLong = 0;

            AnConvertAngle.Car2Geo(csWGSPointLong, ref dPointLong);
            AnConvertAngle.Car2Geo(csWGSPointLat, ref dPointLat);

            return (Wgs2Loc(dPointLat, dPointLong, dH, ref dX, ref dY, ref dZ));
        }
        public int Wgs2Loc(double dLat, double dLong, double dH, ref double dX, ref double dY, ref double dZ)
        {
            double xP, yP, zP;
            AnConvertAngle.ConvertWGS84ToCartesiane(dLong, dLat, dH, out xP, out yP, out zP);

            // Makes the point relative to the station, then applies the transform, the opposite
            // rotation and the scale: the reverse of the order used in Loc2Wgs.
            double xx = xP - m_dStazX;
            double yy = yP - m_dStazY;
            double zz = zP - m_dStazZ;

            m_cEuBaseTrasf.TrasformPoint(ref xx, ref yy, ref zz);

            // Flips the shared angle to rotate the other way and restores it right after, so later
            // calls still see the value from Create.
            m_dAngleRot = -m_dAngleRot;
            UT_RotatePoint(ref xx, ref yy, ref m_dAngleRot);
            m_dAngleRot = -m_dAngleRot;

            dX = xx * m_dScale;
            dY = yy * m_dScale;
            dZ = zz * m_dScale;

            return (0);
        }

        public int Loc2Wgs(double dX, double dY, double dZ, ref double dLat, ref double dLong, ref double dH)
        {
            // Undoes Wgs2Loc in reverse order: divide by the scale, rotate by the stored angle,
            // inverse transform, add the station, then turn the Cartesian point into latitude and
            // longitude.
            dX = dX / m_dScale;
            dY = dY / m_dScale;
            dZ = dZ / m_dScale;

            UT_RotatePoint(ref dX, ref dY, ref m_dAngleRot);
            m_cEuBaseTrasf.TrasformPointInv(ref dX, ref dY, ref dZ);
            AnConvertAngle.Geo2Car(m_dStazX + dX, m_dStazY + dY, m_dStazZ + dZ, ref dLat, ref dLong);
            dLat = AnConvertAngle.GetGradi(dLat);
            dLong = AnConvertAngle.GetGradi(dLong);
            return 0;
        }
    }
}
