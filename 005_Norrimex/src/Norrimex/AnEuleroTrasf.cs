using System;

namespace Norrimex
{
    /// <summary>
    /// The east-north-up rotation at a geocentric point, used by the Cassini conversions of
    /// AnConvertCoord (the same transform Melbelix keeps for itself, internal there).
    /// </summary>
    class AnEuleroTrasf
    {
        public AnEuleroTrasf()
        {
        }

        /// <summary>
        /// Builds both matrices from the geocentric origin; rows are the east, north and up unit
        /// vectors, and the inverse is the transpose.
        /// </summary>
        public void Init(double dGeoX, double dGeoY, double dGeoZ)
        {
            double dGeoNeu = 0.0, dGeoEst = 0.0;
            AnConvertCoord.Geo2Car(dGeoX, dGeoY, dGeoZ, ref dGeoNeu, ref dGeoEst);
            m_dM[0, 0] = -Math.Sin(dGeoEst);
            m_dM[0, 1] = Math.Cos(dGeoEst);
            m_dM[0, 2] = 0.0;
            m_dM[1, 0] = -Math.Sin(dGeoNeu) * Math.Cos(dGeoEst);
            m_dM[1, 1] = -Math.Sin(dGeoNeu) * Math.Sin(dGeoEst);
            m_dM[1, 2] = Math.Cos(dGeoNeu);
            m_dM[2, 0] = Math.Cos(dGeoNeu) * Math.Cos(dGeoEst);
            m_dM[2, 1] = Math.Cos(dGeoNeu) * Math.Sin(dGeoEst);
            m_dM[2, 2] = Math.Sin(dGeoNeu);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m_dMInv[i, j] = m_dM[j, i];
        }

        /// <summary>Rotates a geocentric vector into the local frame.</summary>
        public void TrasformPoint(ref double dX, ref double dY, ref double dZ)
        {
            Rotate(m_dM, ref dX, ref dY, ref dZ);
        }

        /// <summary>Rotates a local east-north-up vector back to geocentric axes.</summary>
        public void TrasformPointInv(ref double dX, ref double dY, ref double dZ)
        {
            Rotate(m_dMInv, ref dX, ref dY, ref dZ);
        }

        private static void Rotate(double[,] dM, ref double dX, ref double dY, ref double dZ)
        {
            double dXR = dM[0, 0] * dX + dM[0, 1] * dY + dM[0, 2] * dZ;
            double dYR = dM[1, 0] * dX + dM[1, 1] * dY + dM[1, 2] * dZ;
            double dZR = dM[2, 0] * dX + dM[2, 1] * dY + dM[2, 2] * dZ;
            dX = dXR;
            dY = dYR;
            dZ = dZR;
        }

        private double[,] m_dM = new double[3, 3];
        private double[,] m_dMInv = new double[3, 3];
    }
}
