using System;

namespace Melbelix
{
    class AnGpsUtil
    {
        /// <summary>
        /// Converte coordinate Cartesiane (in metri) nell'ellissioide a coordinate WGS84 (Lat-Long) in radianti
        /// </summary>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        /// <param name="dZ"></param>
        /// <param name="dLong"></param>
        /// <param name="dLat"></param>
        /// <param name="dAlt"></param>
        public static void ConvertCartesianeToWGS84(double dX, double dY, double dZ, ref double dLong, ref double dLat, ref double dAlt)
        {
            double dSemiAsse = 6378137; // (m) : Semiasse maggiore
            double dSemiAsseMinore = 6356752.3142; // (m) : Semiasse minore
            double dEccSquare = (Math.Pow(dSemiAsse, 2) - Math.Pow(dSemiAsseMinore, 2)) / Math.Pow(dSemiAsse, 2);
            double dRQuad = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            double dq = (Math.Pow(dSemiAsse, 2) - Math.Pow(dSemiAsseMinore, 2)) / Math.Pow(dSemiAsseMinore, 2);
            // Parametric latitude seeding a closed-form approximation; dRQuad of zero, on the
            // polar axis, divides by zero.
            double du = Math.Atan((dZ * dSemiAsse) / (dRQuad * dSemiAsseMinore));
            double dLatitude = Math.Atan((dZ + dq * dSemiAsseMinore * Math.Pow(Math.Sin(du), 3)) / (dRQuad - dEccSquare * dSemiAsse * Math.Pow(Math.Cos(du), 3)));
            dLat = dLatitude;
            // Atan2 of dY and dX gives the full -pi to pi range, so every quadrant keeps its
            // longitude; dX of zero needs no division.
            double dLongitude = Math.Atan2(dY, dX);
            dLong = dLongitude;

            // Prime vertical radius of curvature at the computed latitude.
            double dN = dSemiAsse / (Math.Sqrt(1 - dEccSquare * Math.Pow(Math.Sin(dLat), 2)));
            // Height above the ellipsoid; loses precision near the poles where cosine of latitude
            // tends to zero.
            dAlt = dRQuad / Math.Cos(dLatitude) - dN;
        }

        /// <summary>
        /// Same conversion, discarding the altitude.
        /// </summary>
        public static void ConvertCartesianeToWGS84(double dX, double dY, double dZ, ref double dLong, ref double dLat)
        {
            double dAlt = 0;
            ConvertCartesianeToWGS84(dX, dY, dZ, ref dLong, ref dLat, ref dAlt);
        }

        /// <summary>
        /// Converte coordinate Cartesiane nell'ellissioide a cordinate WGS84 (Lat-Long)
        /// </summary>
        /// <param name="dLong"></param>
        /// <param name="dLat"></param>
        /// <param name="dAlt"></param>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        /// <param name="dZ"></param>
        public static void ConvertWGS84ToCartesiane(double dLong, double dLat, double dAlt, ref double dX, ref double dY, ref double dZ)
        {
            double dSemiAsse = 6378137; // (m) : Semiasse maggiore
            double dSemiAsseMinore = 6356752.3142; // (m) : Semiasse minore

            double dEccSquare = (Math.Pow(dSemiAsse, 2) - Math.Pow(dSemiAsseMinore, 2)) / Math.Pow(dSemiAsse, 2);
            // Angles are expected in radians; dAlt in metres above the ellipsoid.
            double dN = dSemiAsse / (Math.Sqrt(1 - dEccSquare * Math.Pow(Math.Sin(dLat), 2)));

            dX = (dN + dAlt) * Math.Cos(dLat) * Math.Cos(dLong);
            dY = (dN + dAlt) * Math.Cos(dLat) * Math.Sin(dLong);
            dZ = (dN * (1 - dEccSquare) + dAlt) * Math.Sin(dLat);
        }

        public static double Rad2Deg(double dRad)
        {
            return dRad * 180 / Math.PI;
        }

        public static double Deg2Rad(double dDeg)
        {
            return dDeg / 180 * Math.PI;
        }


        /// <summary>
        /// Rotates by dAngleRot radians clockwise in a y-up frame; temporaries keep the old values
        /// for the second line.
        /// </summary>
        public static void RotatePoint(ref double dX, ref double dY, double dAngleRot)
        {
            double dXtmp = dX;
            double dYtmp = dY;
            dX = dXtmp * Math.Cos(dAngleRot) + dYtmp * Math.Sin(dAngleRot);
            dY = -dXtmp * Math.Sin(dAngleRot) + dYtmp * Math.Cos(dAngleRot);
        }

        /// <summary>
        /// Calcola l'angolo di azimut
        /// </summary>
        /// <param name="xa"></param>
        /// <param name="ya"></param>
        /// <param name="xb"></param>
        /// <param name="yb"></param>
        /// <param name="al"></param>
        /// <returns></returns>
        public static bool CalcAzimut(double xa, double ya, double xb, double yb, ref double al)
        {
            // Converts gon to radians: 100 gon is pi/2.
            double R_GON_RAD = Math.PI / 200;
            double dx = xb - xa;
            // dy is ya minus yb, so the sign of the y axis is flipped relative to dx.
            double dy = ya - yb;

            // Axis-aligned cases avoid division by zero; coincident points give 0.
            if (dx == 0)
            {
                if (dy == 0)
                {
                    al = 0;
                }
                else if (dy > 0)
                {
                    al = 100 * R_GON_RAD;
                }
                else
                {
                    al = 300 * R_GON_RAD;
                }
            }
            else if (dy == 0)
            {
                if (dx > 0)
                {
                    al = 0;
                }
                else
                {
                    al = 200 * R_GON_RAD;
                }
            }
            else if (dx < 0)
            {
                // Result is in 0 to 2 pi; for dx = -1, dy = 1 this gives -pi/4 + pi = 3pi/4.
                al = Math.Atan(dy / dx) + 200 * R_GON_RAD;
            }
            else if (dy < 0)
            {
                al = Math.Atan(dy / dx) + 400 * R_GON_RAD;
            }
            else
            {
                al = Math.Atan(dy / dx);
            }

            // Always true; the flag reports no failure.
            return true;
        }
    }
}
