/*
 * Builds a 3x3 rotation from a longitude and latitude in radians, then applies it, or its
 * transpose, to points in place. Both non-default constructors and Init fill the same two
 * matrices, so the last one called sets the frame. The default constructor leaves both matrices
 * all zeros until Init runs. The rows are the east, north and up unit vectors of the local frame,
 * so the transpose undoes the rotation.
 */
using System;

namespace Melbelix
{
    class AnEuleroTrasf
    {
        public AnEuleroTrasf()
        {

        }

        /// <summary>
        /// Takes an earth-centred point, gets its geodetic longitude and latitude from AnGpsUtil,
        /// then builds the matrix the same way as the two-angle constructor.
        /// </summary>
        public AnEuleroTrasf(double dX, double dY, double dZ)
        {
            double dLong = 0, dLat = 0;
            AnGpsUtil.ConvertCartesianeToWGS84(dX, dY, dZ, ref dLong, ref dLat);
            m_dM[0, 0] = -Math.Sin(dLong);
            m_dM[0, 1] = Math.Cos(dLong);
            m_dM[0, 2] = 0.0;
            m_dM[1, 0] = -Math.Sin(dLat) * Math.Cos(dLong);
            m_dM[1, 1] = -Math.Sin(dLat) * Math.Sin(dLong);
            m_dM[1, 2] = Math.Cos(dLat);
            m_dM[2, 0] = Math.Cos(dLat) * Math.Cos(dLong);
            m_dM[2, 1] = Math.Cos(dLat) * Math.Sin(dLong);
            m_dM[2, 2] = Math.Sin(dLat);
            // The rows are orthonormal, so the inverse is the transpose: each entry copies its
            // mirror across the diagonal.
            m_dMInv[0, 0] = m_dM[0, 0];
            m_dMInv[0, 1] = m_dM[1, 0];
            m_dMInv[0, 2] = m_dM[2, 0];
            m_dMInv[1, 0] = m_dM[0, 1];
            m_dMInv[1, 1] = m_dM[1, 1];
            m_dMInv[1, 2] = m_dM[2, 1];
            m_dMInv[2, 0] = m_dM[0, 2];
            m_dMInv[2, 1] = m_dM[1, 2];
            m_dMInv[2, 2] = m_dM[2, 2];
        }

        /// <summary>
        /// Angles are in radians, as Math.Sin needs. With both at zero the rows are (0,1,0),
        /// (0,0,1) and (1,0,0), so the point (1,0,0) becomes (0,0,1): the x axis maps to up.
        /// </summary>
        public AnEuleroTrasf(double dLong, double dLat)
        {
            m_dM[0, 0] = -Math.Sin(dLong);
            m_dM[0, 1] = Math.Cos(dLong);
            m_dM[0, 2] = 0.0;
            m_dM[1, 0] = -Math.Sin(dLat) * Math.Cos(dLong);
            m_dM[1, 1] = -Math.Sin(dLat) * Math.Sin(dLong);
            m_dM[1, 2] = Math.Cos(dLat);
            m_dM[2, 0] = Math.Cos(dLat) * Math.Cos(dLong);
            m_dM[2, 1] = Math.Cos(dLat) * Math.Sin(dLong);
            m_dM[2, 2] = Math.Sin(dLat);
            m_dMInv[0, 0] = m_dM[0, 0];
            m_dMInv[0, 1] = m_dM[1, 0];
            m_dMInv[0, 2] = m_dM[2, 0];
            m_dMInv[1, 0] = m_dM[0, 1];
            m_dMInv[1, 1] = m_dM[1, 1];
            m_dMInv[1, 2] = m_dM[2, 1];
            m_dMInv[2, 0] = m_dM[0, 2];
            m_dMInv[2, 1] = m_dM[1, 2];
            m_dMInv[2, 2] = m_dM[2, 2];
        }

        public void Init(double dGeoX, double dGeoY, double dGeoZ)
        {
            double dGeoNeu = 0.0, dGeoEst = 0.0;
            // Geo2Car's two outputs go into the slots the other builders use for angles: dGeoNeu
            // where they put latitude, dGeoEst where they put longitude.
            AnConvertAngle.Geo2Car(dGeoX, dGeoY, dGeoZ, ref dGeoNeu, ref dGeoEst);
            m_dM[0, 0] = -Math.Sin(dGeoEst);
            m_dM[0, 1] = Math.Cos(dGeoEst);
            m_dM[0, 2] = 0.0;
            m_dM[1, 0] = -Math.Sin(dGeoNeu) * Math.Cos(dGeoEst);
            m_dM[1, 1] = -Math.Sin(dGeoNeu) * Math.Sin(dGeoEst);
            m_dM[1, 2] = Math.Cos(dGeoNeu);
            m_dM[2, 0] = Math.Cos(dGeoNeu) * Math.Cos(dGeoEst);
            m_dM[2, 1] = Math.Cos(dGeoNeu) * Math.Sin(dGeoEst);
            m_dM[2, 2] = Math.Sin(dGeoNeu);
            m_dMInv[0, 0] = m_dM[0, 0];
            m_dMInv[0, 1] = m_dM[1, 0];
            m_dMInv[0, 2] = m_dM[2, 0];
            m_dMInv[1, 0] = m_dM[0, 1];
            m_dMInv[1, 1] = m_dM[1, 1];
            m_dMInv[1, 2] = m_dM[2, 1];
            m_dMInv[2, 0] = m_dM[0, 2];
            m_dMInv[2, 1] = m_dM[1, 2];
            m_dMInv[2, 2] = m_dM[2, 2];
        }

        public void TrasformPoint(ref double dX, ref double dY, ref double dZ)
        {
            // Results go to temporaries first, because writing dX before computing dY and dZ would
            // feed the rotated value into them.
            double dXR = m_dM[0, 0] * dX + m_dM[0, 1] * dY + m_dM[0, 2] * dZ;
            double dYR = m_dM[1, 0] * dX + m_dM[1, 1] * dY + m_dM[1, 2] * dZ;
            double dZR = m_dM[2, 0] * dX + m_dM[2, 1] * dY + m_dM[2, 2] * dZ;
            dX = dXR;
            dY = dYR;
            dZ = dZR;
        }

        public void TrasformPointInv(ref double dX, ref double dY, ref double dZ)
        {
            // Running this after TrasformPoint gives back the starting point, up to rounding.
            double dXR = m_dMInv[0, 0] * dX + m_dMInv[0, 1] * dY + m_dMInv[0, 2] * dZ;
            double dYR = m_dMInv[1, 0] * dX + m_dMInv[1, 1] * dY + m_dMInv[1, 2] * dZ;
            double dZR = m_dMInv[2, 0] * dX + m_dMInv[2, 1] * dY + m_dMInv[2, 2] * dZ;
            dX = dXR;
            dY = dYR;
            dZ = dZR;
        }
        private double[,] m_dM = new double[3, 3];
        private double[,] m_dMInv = new double[3, 3];
    }
}
