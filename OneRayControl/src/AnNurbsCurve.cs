/*
 * Wraps curves held by the native OneRay.dll kernel, builds them from points or from line, arc and
 * circle entities, and turns them into new curves or AnBrep solids and faces. Several operations
 * rely on native staging state kept between calls: points queued by iEntNurbsAddPoint are used by
 * iEntNurbsInterpolate; curves queued by iEntNurbsOutToProfile are used by the sweep and compose
 * calls; and CreateFromEnts runs a begin, add and finish sequence through one entry point. Derived
 * results are wrapped as new AnNurbsCurve or AnBrep objects over the returned handle. IwExtent3d
 * holds the min and max corners that the Extend property reads back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using OneGeomLib;




namespace OneRayControl
{
    //Представляет высчитанные границы объекта,
    //в глобальной системе координат.
    public class IwExtent3d
    {
        /// <summary>
        /// Both corners start as default OnePoint3D values and are replaced only by the
        /// two-argument constructor; Min and Max return these fields directly.
        /// </summary>
        OnePoint3D m_cMin = new OnePoint3D();
        OnePoint3D m_cMax = new OnePoint3D();
        public OnePoint3D Min
        {
            get
            {
                return m_cMin;
            }
        }
        public OnePoint3D Max
        {
            get
            {
                return m_cMax;
            }
        }

        /// <summary>
        /// Width, Height and Elev are max minus min on x, y and z. Nothing orders the corners, so a
        /// value is negative if Min is the larger corner on that axis.
        /// </summary>
        public double Width
        {
            get
            {
                return m_cMax.x - m_cMin.x;
            }
        }
        public double Height
        {
            get
            {
                return m_cMax.y - m_cMin.y;
            }
        }
        public double Elev
        {
            get
            {
                return m_cMax.z - m_cMin.z;
            }
        }

        /// <summary>
        /// Each coordinate is min plus half the span. For example, min (0,0,0) and max (4,2,6) give
        /// (2,1,3).
        /// </summary>
        public OnePoint3D Center
        {
            get
            {
                return new OnePoint3D(Width / 2.0 + m_cMin.x, Height / 2.0 + m_cMin.y, Elev / 2.0 + m_cMin.z);
            }
        }
        /// <summary>
        /// x and y match Center, but z is set to 0 rather than to the middle of the z span.
        /// </summary>
        public OnePoint3D Center2D
        {
            get
            {
                return new OnePoint3D(Width / 2.0 + m_cMin.x, Height / 2.0 + m_cMin.y, 0);
            }
        }
        public IwExtent3d()
        {
        }
        /// <summary>
        /// The corners are stored as given, with no check that cMin lies below cMax.
        /// </summary>
        public IwExtent3d(OnePoint3D cMin, OnePoint3D cMax)
        {
            m_cMin = cMin;
            m_cMax = cMax;
        }
    }
    /// <summary>
    /// Curve wrapper whose AnType is NurbsCurve, so the inherited delete, rotate, translate, write
    /// and add calls send that type code with the handle.
    /// </summary>
    public class AnNurbsCurve : AnEntity
    {

        /// <summary>
        /// Fills the x, y and z of the point at dParam through the out arguments; Param uses it.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveParam", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern OneStatus iEntNurbsParam(UIntPtr hHandle,
        double dParam, out double dPx, out double dPy, out double dPz);
        /// <summary>
        /// Queues one point on the native side; iEntNurbsInterpolate later uses the queued points.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveAddPoint", CharSet = CharSet.Ansi, ExactSpelling = true,
           CallingConvention = CallingConvention.Cdecl)]
        static extern OneStatus iEntNurbsAddPoint(double dPx, double dPy, double dPz);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveInterpolate", CharSet = CharSet.Ansi, ExactSpelling = true,
          CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsInterpolate();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveIsClosed", CharSet = CharSet.Ansi, ExactSpelling = true,
          CallingConvention = CallingConvention.Cdecl)]
        static extern int iEntNurbsIsClosed(UIntPtr hHandle);
       
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveClearPoints", CharSet = CharSet.Ansi, ExactSpelling = true,
          CallingConvention = CallingConvention.Cdecl)]
        static extern OneStatus iEntNurbsClearPoints();
        /// <summary>
        /// The start and end angles default to 0 and 360; Revolve passes those same values
        /// explicitly.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntNurbsRotateAroundAxis", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsRevolve(UIntPtr hHandle, double dX, double dY, double dZ, double dXi, double dYi, double dZi, double dStartAngle = 0.0, double dEndAngle = 360.0);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveSweepCircle", CharSet = CharSet.Ansi, ExactSpelling = true,
           CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsSweepCircle(UIntPtr hHandle,
         double dRadius);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveSweep", CharSet = CharSet.Ansi, ExactSpelling = true,
         CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsSweep(UIntPtr hHandle,
          double dBase, double dHeight);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurvePlanar", CharSet = CharSet.Ansi, ExactSpelling = true,
        CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsPlanar(UIntPtr hHandle, double dHeight);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveOffset", CharSet = CharSet.Ansi, ExactSpelling = true,
       CallingConvention = CallingConvention.Cdecl)]       
        static extern UIntPtr iEntNurbsOffset(UIntPtr hHandle, double dOffset);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveBlend", CharSet = CharSet.Ansi, ExactSpelling = true,
       CallingConvention = CallingConvention.Cdecl)]       
        static extern UIntPtr iEntNurbsBlend(UIntPtr hHandle, UIntPtr hHandleBlend);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveReverse", CharSet = CharSet.Ansi, ExactSpelling = true,
      CallingConvention = CallingConvention.Cdecl)]       
        static extern OneStatus iEntNurbsReverse(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveOutToProfile", CharSet = CharSet.Ansi, ExactSpelling = true,
    CallingConvention = CallingConvention.Cdecl)]
        public static extern OneStatus iEntNurbsOutToProfile(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveSweepProfile", CharSet = CharSet.Ansi, ExactSpelling = true,
    CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsSweepProfile(UIntPtr hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveSweepProfileOneRail", CharSet = CharSet.Ansi, ExactSpelling = true,
    CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsSweepProfileOneRail(UIntPtr hHandle, UIntPtr hHandleRail);
        /// <summary>
        /// Takes no curve handle and works only on the profiles queued earlier by
        /// iEntNurbsOutToProfile.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveCompose", CharSet = CharSet.Ansi, ExactSpelling = true,
CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsCompose();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveComposeAtLevel", CharSet = CharSet.Ansi, ExactSpelling = true,
CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsComposeAtLevel(double dZ);
        
        
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveSweepProfileOnRails", CharSet = CharSet.Ansi, ExactSpelling = true,
    CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsSweepProfileOnRails(UIntPtr hHandle, UIntPtr hHandleRail1, UIntPtr hHandleRail2);

        /// <summary>
        /// nMode selects the step: CreateFromEnts calls 0 to begin, then 1, 3 or 4 once for each
        /// entity, then 2 to get the handle. Coordinate slots a caller does not use keep their
        /// default of 0.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntNurbsCreateFromEnts", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsCreateFromEnts(int nMode, OneEntType nType = OneEntType.OneLine,
         double X1 = 0, double Y1 = 0, double Z1 = 0,
         double X2 = 0, double Y2 = 0, double Z2 = 0,
        double X3 = 0, double Y3 = 0, double Z3 = 0,
        double P1 = 0, double P2 = 0, double P3 = 0);
        /// <summary>
        /// Writes two corners through the out arguments; the first triple becomes Min and the
        /// second becomes Max in Extend.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveExtend", CharSet = CharSet.Ansi, ExactSpelling = true,
           CallingConvention = CallingConvention.Cdecl)]
        static extern OneStatus iEntNurbsExtend(UIntPtr hHandle, AnEntityType cType,
         out double dPx1, out double dPy1, out double dPz1,
         out double dPx2, out double dPy2, out double dPz2);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveFlat", CharSet = CharSet.Ansi, ExactSpelling = true,
           CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsFlat(UIntPtr hHandle, double dZ);


        [DllImport("OneRay.dll", EntryPoint = "anOneRayEntCurveClose", CharSet = CharSet.Ansi, ExactSpelling = true,
            CallingConvention = CallingConvention.Cdecl)]
        static extern UIntPtr iEntNurbsCreateClose(UIntPtr hHandle);
 
        /// <summary>
        /// Empty finalizer: collection alone does not release native content, which happens only
        /// through the inherited Dispose.
        /// </summary>
        ~AnNurbsCurve()
        {

        }
        public override AnEntityType AnType
        {
            get
            {
                return AnEntityType.NurbsCurve;
            }
        }

          
        /// <summary>
        /// Sends the entities to the native builder in list order and, on success, wraps the
        /// finished handle. cCurve is null on every failure path.
        /// </summary>
        public static OneStatus CreateFromEnts(List<OneEntity> cArray, out AnNurbsCurve cCurve)
        {


            cCurve = null;
            // An empty list returns InvalidInput before the native builder is begun.
            if (cArray.Count == 0)
            {
                return OneStatus.InvalidInput;
            }
            // Mode 0 begins the build and must come before any mode 1, 3 or 4 call.
            iEntNurbsCreateFromEnts(0);



            // Entities other than lines, arcs and circles are skipped, and so are arcs whose Mode
            // is neither 1 nor 3.
            foreach (OneEntity cEnt in cArray)
            {
                if (cEnt is OneLine3D)
                {
                    OneLine3D cLine = cEnt as OneLine3D;
                    // A line sends only its start and end in the first two point slots and leaves
                    // the third point and the angles at 0.
                    iEntNurbsCreateFromEnts(1, OneEntType.OneLine, cLine.Start.x, cLine.Start.y, cLine.Start.z,
                        cLine.End.x, cLine.End.y, cLine.End.z);
                }
                else if (cEnt is OneArc3D)
                {
                    OneArc3D cArc = cEnt as OneArc3D;

                    // Mode 1 sends the arc center as the first point; mode 3 sends the arc's Mid
                    // point there instead. Both send Start, End, StartAng and Ang.
                    if (cArc.Mode == 1)
                    {

                        iEntNurbsCreateFromEnts(1, OneEntType.OneArc, cArc.Center.x, cArc.Center.y, cArc.Center.z,
                       cArc.Start.x, cArc.Start.y, cArc.Start.z,
                       cArc.End.x, cArc.End.y, cArc.End.z, cArc.StartAng, cArc.Ang);

                    }
                    else if (cArc.Mode == 3)
                    {

                        iEntNurbsCreateFromEnts(3, OneEntType.OneArc, cArc.Mid.x, cArc.Mid.y, cArc.Mid.z,
                       cArc.Start.x, cArc.Start.y, cArc.Start.z,
                       cArc.End.x, cArc.End.y, cArc.End.z, cArc.StartAng, cArc.Ang);
                    }
                }
                else if (cEnt is OneCircle3D)
                {
                    OneCircle3D cCircle = cEnt as OneCircle3D;
                    // A circle uses mode 4 with type OneArc. The center fills X1..Z1 and the
                    // radius goes in the X2 slot, because the arguments are positional.
                    iEntNurbsCreateFromEnts(4, OneEntType.OneArc, cCircle.Center.x, cCircle.Center.y, cCircle.Center.z,
                        cCircle.Radius);
                }
            }

            // Mode 2 ends the build and returns the curve handle; a zero handle returns Error.
            UIntPtr hHandle = iEntNurbsCreateFromEnts(2);
            if (hHandle == UIntPtr.Zero)
            {
                return OneStatus.Error;
            }
            cCurve = new AnNurbsCurve(hHandle);
            return OneStatus.OK;

        }
        
        /// <summary>
        /// Queues the points in list order and then interpolates. The returned handle is wrapped as
        /// it is, with no zero test.
        /// </summary>
        public static  AnNurbsCurve Interpolate(List<OnePoint3D> cArray)
        {

            foreach(OnePoint3D cPoint in cArray)
            {
               iEntNurbsAddPoint(cPoint.x,cPoint.y,cPoint.z);
            }
            UIntPtr hHandle =iEntNurbsInterpolate();
            AnNurbsCurve cCurve = new AnNurbsCurve(hHandle);
            return cCurve;
        }

        /// <summary>
        /// Returns null when the native close call gives a zero handle; otherwise returns a new
        /// wrapper, and this curve keeps its own handle.
        /// </summary>
        public AnNurbsCurve CreateClose()
        {
            UIntPtr hHandleClose = iEntNurbsCreateClose(AnHandle);
            if (hHandleClose == UIntPtr.Zero)
            {
                return null;
            }
            AnNurbsCurve cCurve = new AnNurbsCurve(hHandleClose);
            return cCurve;
        }

        /// <summary>
        /// Counts the wrap in AnEntity.nCurves. The implicit base constructor also adds the
        /// instance to OneRayGC.
        /// </summary>
        public AnNurbsCurve(UIntPtr hHandle)
        {   
            AnEntity.nCurves++;

            AnHandle = hHandle;
        }

        /// <summary>
        /// Asks the native side for the bounds on every read and builds a new IwExtent3d each time.
        /// The status from the native call is not examined.
        /// </summary>
        public IwExtent3d Extend
        {
            get
            {
                double dPx1 = 0, dPy1 = 0, dPz1 = 0;
                double dPx2 = 0, dPy2 = 0, dPz2 = 0;
                iEntNurbsExtend(AnHandle, AnType, out dPx1, out dPy1, out dPz1,
                 out dPx2, out dPy2, out dPz2);


                IwExtent3d cExtend= new IwExtent3d(new OnePoint3D(dPx1, dPy1, dPz1),
                 new OnePoint3D(dPx2, dPy2, dPz2));

                return cExtend;
            }
        }
        /// <summary>
        /// Builds a curve through the two points by using the same staging as Interpolate. This
        /// path does not increment nCurves.
        /// </summary>
        public AnNurbsCurve(OnePoint3D cAncorO, OnePoint3D cAncor2)
        {
            iEntNurbsAddPoint(cAncorO.x, cAncorO.y, cAncorO.z);
            iEntNurbsAddPoint(cAncor2.x, cAncor2.y, cAncor2.z);
            AnHandle =iEntNurbsInterpolate();
        }
        

        /// <summary>
        /// Works in place on this handle and returns the native status.
        /// </summary>
        public OneStatus Reverse()
        {
            return iEntNurbsReverse(AnHandle);
        }
        /// <summary>
        /// Any nonzero native result means closed.
        /// </summary>
        public bool IsClosed()
        {

            if (iEntNurbsIsClosed(AnHandle) != 0)
            {
                return true;
            }
            return false;
        }
       
        /// <summary>
        /// Returns the point the native call writes for parameter p; that call's status is dropped.
        /// </summary>
        public OnePoint3D Param(double p)
        {
            double dPx, dPy, dPz;
            iEntNurbsParam(AnHandle, p, out dPx, out dPy, out dPz);
            return new OnePoint3D(dPx, dPy, dPz);
        }

        /// <summary>
        /// Uses the shared iEntBrepClone entry point, passing NurbsCurve as the type. It returns
        /// null on a zero handle.
        /// </summary>
        public AnNurbsCurve Clone()
        {

            UIntPtr hClone = iEntBrepClone(AnHandle, this.AnType);
            if (hClone == UIntPtr.Zero)
            {
                return null;
            }
            AnNurbsCurve cCurve = new AnNurbsCurve(hClone);
            return cCurve;
        }
        /// <summary>
        /// p is passed as the radius argument of the native circle sweep.
        /// </summary>
        public AnBrep SweepCircle(double p)
        {
            UIntPtr hHandle = iEntNurbsSweepCircle(AnHandle, p);
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(hHandle);
            return cBrep;
        }
        /// <summary>
        /// dElev is passed as the native dHeight argument, after dBase.
        /// </summary>
        public AnBrep Sweep(double dBase, double dElev)
        {
            UIntPtr hHandle = iEntNurbsSweep(AnHandle, dBase, dElev);
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(hHandle);
            return cBrep;
        }
        /// <summary>
        /// Revolves a full 0 to 360 turn about the axis through cPoint with direction cDir.
        /// </summary>
        public AnBrep Revolve(OnePoint3D cPoint, OnePoint3D cDir)
        {
            UIntPtr hHandle = iEntNurbsRevolve(AnHandle,
             cPoint.x, cPoint.y, cPoint.z,
             cDir.x, cDir.y, cDir.z, 0, 360);
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(hHandle);
            return cBrep;
        }
        /// <summary>
        /// Same as Planar(0.0).
        /// </summary>
        public AnBrep Planar()
        {
            UIntPtr nHandleFace = iEntNurbsPlanar(AnHandle, 0);


            if (nHandleFace == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(nHandleFace);
            return cBrep;

        }
        /// <summary>
        /// dElev is passed as the native dHeight argument; a zero handle returns null.
        /// </summary>
        public AnBrep Planar(double dElev)
        {
            UIntPtr nHandleFace = iEntNurbsPlanar(AnHandle, dElev);


            if (nHandleFace == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(nHandleFace);
            return cBrep;

        }
       
        /// <summary>
        /// p is the offset passed to the native call; a zero handle returns null.
        /// </summary>
        public AnNurbsCurve Offset(double p)
        {

            UIntPtr hOffset = iEntNurbsOffset(AnHandle, p);
            if (hOffset == UIntPtr.Zero)
            {
                return null;
            }

            AnNurbsCurve cCurveOffset = new AnNurbsCurve(hOffset);
            return cCurveOffset;

        }
        /// <summary>
        /// Passes this handle first and the argument's handle second.
        /// </summary>
        public AnBrep Blend(AnNurbsCurve cRailO1)
        {
            UIntPtr hHandle = iEntNurbsBlend(AnHandle, cRailO1.AnHandle);
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(hHandle);
            return cBrep;
        }
        
        /// <summary>
        /// An empty list returns null before anything is queued. Otherwise each curve is queued as
        /// a profile in list order, and the sweep runs along this curve.
        /// </summary>
        public AnBrep Sweep(List<AnNurbsCurve> cFrontFace)
        {

         
            if (cFrontFace.Count == 0)
            {
                return null;
            }
            foreach (AnNurbsCurve cCurve in cFrontFace)
            {
                iEntNurbsOutToProfile(cCurve.AnHandle);
            }

            UIntPtr hLoft = iEntNurbsSweepProfile(AnHandle);
            if (hLoft == UIntPtr.Zero)
            {
                return null;
            }


            AnBrep cLoft = new AnBrep(hLoft);
            return cLoft;
        }
        /// <summary>
        /// Queues the profiles in the same way as Sweep(list), then sweeps using this curve and
        /// cRail2Up.
        /// </summary>
        public AnBrep SweepOneRail(AnNurbsCurve cRail2Up, List<AnNurbsCurve> cFrontFace)
        {

            if (cFrontFace.Count == 0)
            {
                return null;
            }
            foreach (AnNurbsCurve cCurve in cFrontFace)
            {
                iEntNurbsOutToProfile(cCurve.AnHandle);
            }

            UIntPtr hLoft = iEntNurbsSweepProfileOneRail(AnHandle, cRail2Up.AnHandle);
            if (hLoft == UIntPtr.Zero)
            {
                return null;
            }

            AnBrep cLoft = new AnBrep(hLoft);
            return cLoft;
        }

        /// <summary>
        /// An empty list returns null before anything is queued; otherwise the curves are queued in
        /// order and composed into one curve.
        /// </summary>
        public static AnNurbsCurve Compose(List<AnNurbsCurve> cFrontFace)
        {

           
            if (cFrontFace.Count == 0)
            {
                return null;
            }
            foreach (AnNurbsCurve cCurve in cFrontFace)
            {
                iEntNurbsOutToProfile(cCurve.AnHandle);
            }
            UIntPtr hCompose = iEntNurbsCompose();
            if (hCompose == UIntPtr.Zero)
            {
                return null;
            }
            AnNurbsCurve cCompose = new AnNurbsCurve(hCompose);
            return cCompose;
        }
        /// <summary>
        /// Queues nothing itself: it composes whatever profiles are already queued, so callers must
        /// first queue curves through the public iEntNurbsOutToProfile.
        /// </summary>
        public static AnNurbsCurve FromCompose()
        {
   
            UIntPtr hHandle = iEntNurbsCompose();
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            AnNurbsCurve cCompose = new AnNurbsCurve(hHandle);
            return cCompose;
        }
        /// <summary>
        /// Like FromCompose, it uses profiles that are already queued, but it produces an AnBrep at
        /// height dZ.
        /// </summary>
        public static AnBrep FromComposeAtLevel(double dZ)
        {

            UIntPtr hHandle = iEntNurbsComposeAtLevel(dZ);
            if (hHandle == UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cCompose = new AnBrep(hHandle);
            return cCompose;
        }


        /// <summary>
        /// Sends this handle followed by the two rail handles; a zero handle returns null.
        /// </summary>
        public AnBrep SweepOnRails(AnNurbsCurve cRailO1, AnNurbsCurve cRailO2)
        {
            UIntPtr hHandle =iEntNurbsSweepProfileOnRails(AnHandle, cRailO1.AnHandle, cRailO2.AnHandle);
            if (hHandle==UIntPtr.Zero)
            {
                return null;
            }
            AnBrep cBrep = new AnBrep(hHandle);
            return cBrep;
        }


        /// <summary>
        /// dZ is passed to the native call, and the result is a new curve; a zero handle returns
        /// null.
        /// </summary>
        public AnNurbsCurve Flat(double dZ)
        {
            UIntPtr hHandle= iEntNurbsFlat(AnHandle, dZ);
            if (hHandle==UIntPtr.Zero)
            {
                return null;
            }
            AnNurbsCurve cCurve = new AnNurbsCurve(hHandle);
            return cCurve;
        }

    }
}
