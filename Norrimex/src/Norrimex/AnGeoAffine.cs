/*
 * Fits a two-dimensional similarity transform that maps source points onto destination points by
 * least squares, then applies it to coordinates. The transform has one rotation angle, one uniform
 * scale and a translation. CreateFrom must be called first to store the source points.
 * CreateToNew2 then pairs them with destination points by index, computes the fit and fills the
 * AnAttTransform that both ApplyTo overloads use. Only X and Y take part: Z is ignored in the fit
 * and carried through unchanged when a 3D point is transformed.
 */
using System;
using System.Collections.Generic;
using Norrimex;
using Autodesk.AutoCAD.Geometry;

namespace Norrimex
{
    public class AnGeoAffine
    {
        private Double m_dAngle = 0.0;
        public Double AN {get{return m_dAngle;}}
        private Double m_dScale=1.0;
        public Double SC { get { return m_dScale; } }
        private DalneRex.AnPoint2d[] g_ptFrom = new DalneRex.AnPoint2d[3];
        private DalneRex.AnPoint2d[] g_ptTo = new DalneRex.AnPoint2d[3];
        /// <summary>
        /// Crea punti da sorgente
        /// </summary>
        /// <param name="cPointsFrom"></param>
        public void CreateFrom(List<DalneRex.AnPoint3d> cPointsFrom)
        {
            // Replaces any earlier source set. Its length must be at least that of the destination
            // list given later, because the fit reads g_ptFrom at every destination index.
            g_ptFrom = new DalneRex.AnPoint2d[cPointsFrom.Count];
            for (int i = 0; i < cPointsFrom.Count; i++)
            {
                DalneRex.AnPoint3d csPt = cPointsFrom[i];
                g_ptFrom[i] = new DalneRex.AnPoint2d(csPt.X, csPt.Y);
            }
        }

        /// <summary>
        /// Crea punti da destinazione
        /// </summary>
        /// <param name="cPointsTo"></param>
        public void CreateToNew2(List<DalneRex.AnPoint3d> cPointsTo)
        {
            int nPunti = cPointsTo.Count;
            double[] x = new double[nPunti];
            double[] y = new double[nPunti];
            double[] u = new double[nPunti];
            double[] v = new double[nPunti];
            g_ptTo = new DalneRex.AnPoint2d[nPunti];

            for(int i=0;i<nPunti;i++)
            {
                DalneRex.AnPoint3d csPt=cPointsTo[i];
                g_ptTo[i] = new DalneRex.AnPoint2d(csPt.X, csPt.Y);
            }
            x = new double[nPunti];
            for (int i = 0; i < nPunti; i++)
            {
                x[i] = g_ptFrom[i].X;
            }
            y = new double[nPunti];
            for (int i = 0; i < nPunti; i++)
            {
                y[i] = g_ptFrom[i].Y;
            }
            u = new double[nPunti];
            for (int i = 0; i < nPunti; i++)
            {
                u[i] = g_ptTo[i].X;
            }
            v = new double[nPunti];
            for (int i = 0; i < nPunti; i++)
            {
                v[i] = g_ptTo[i].Y;
            }

            // Both point sets are centred on their means, which separates the translation from the
            // rotation and scale.
            double dMedX = 0.0;
            double dMedY = 0.0;
            double dMedU = 0.0;
            double dMedV = 0.0;
            for (int i = 0; i < nPunti; i++)
            {
                dMedX += x[i];
                dMedY += y[i];
                dMedU += u[i];
                dMedV += v[i];
            }
            dMedX = dMedX / nPunti;
            dMedY = dMedY / nPunti;
            dMedU = dMedU / nPunti;
            dMedV = dMedV / nPunti;

            double[] dDiffX = new double[nPunti];
            double[] dDiffY = new double[nPunti];
            double[] dDiffU = new double[nPunti];
            double[] dDiffV = new double[nPunti];
            for (int i = 0; i < nPunti; i++)
            {
                dDiffX[i] = x[i] - dMedX;
                dDiffY[i] = y[i] - dMedY;
                dDiffU[i] = u[i] - dMedU;
                dDiffV[i] = v[i] - dMedV;
            }

            double dSXU = 0.0;
            double dSYV = 0.0;
            double dSYU = 0.0;
            double dSXV = 0.0;
            double dSX2 = 0.0;
            double dSY2 = 0.0;
            for (int i = 0; i < nPunti; i++)
            {
                dSXU += (dDiffX[i] * dDiffU[i]);
                dSYV += (dDiffY[i] * dDiffV[i]);
                dSYU += (dDiffY[i] * dDiffU[i]);
                dSXV += (dDiffX[i] * dDiffV[i]);
                dSX2 += (dDiffX[i] * dDiffX[i]);
                dSY2 += (dDiffY[i] * dDiffY[i]);
            }
            // With centred sums, dParX = s·cosθ and dParY = s·sinθ for the model u = s(x cosθ + y
            // sinθ) + tx, v = s(−x sinθ + y cosθ) + ty. Example: source (0,0),(1,0) mapped to
            // destination (0,0),(0,−2) gives dParX = 0 and dParY = 1/0.5 = 2. That means θ = π/2,
            // scale 2 and zero translation.
            double dParX = (dSXU + dSYV) / (dSX2 + dSY2);
            double dParY = (dSYU - dSXV) / (dSX2 + dSY2);
            //Scomponi rotazioni
            //AN
            double dAng = System.Math.Atan2(dParY, dParX);
            // If all source points coincide, every sum is 0 and the division gives NaN. AN and SC
            // then keep their previous values.
            if (!double.IsNaN(dAng))
            {
                m_dAngle = dAng;
            }
            //SC
            double dSCTmp = Math.Sqrt(Math.Pow(dParX, 2) + Math.Pow(dParY, 2)); 
            if (!double.IsNaN(dSCTmp))
            {
                m_dScale = dSCTmp;
            }
            // The translation moves the rotated and scaled source mean onto the destination mean.
            // In the example above both translation terms come out as 0.
            double dParXTrasl = dMedU - dMedX * dSCTmp * Math.Cos(dAng) - dMedY * dSCTmp * Math.Sin(dAng);
            double dPArYTrasl = dMedV + dMedX * dSCTmp * Math.Sin(dAng) - dMedY * dSCTmp * Math.Cos(dAng);
            //Ruota vettori
            at.fAXx = Math.Cos(dAng) * dSCTmp;
            at.fAXy = Math.Sin(dAng) * dSCTmp;
            at.fAYx = -Math.Sin(dAng) * dSCTmp;
            at.fAYy = Math.Cos(dAng) * dSCTmp;
            at.fBX = dParXTrasl;
            at.fBY = dPArYTrasl;
            return;
        }

        /// <summary>
        /// Holds the fitted coefficients. Until CreateToNew2 runs, it is a freshly constructed
        /// AnAttTransform.
        /// </summary>
        AnAttTransform at = new AnAttTransform();
        
        public void ApplyTo(ref double x1, ref double y1)
        {
            at.ApplyTo(ref x1, ref y1);
        }

        public void ApplyTo(ref DalneRex.AnPoint3d cPoint)
        {
            double dX = cPoint.X;
            double dY = cPoint.Y;
            at.ApplyTo(ref dX, ref dY);
            cPoint = new DalneRex.AnPoint3d(dX, dY, cPoint.Z);
        }
    }
}
