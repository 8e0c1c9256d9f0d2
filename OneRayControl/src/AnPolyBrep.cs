/*
 * Wraps a native polygonal brep from OneRay.dll behind the handle in AnHandle. The methods fall
 * into two groups. Repair, decimate, basement-loop and write calls return only a OneStatus, so any
 * change they make is to the native object behind this handle. Cut, basement, boolean, clone, load
 * and read calls return a new handle that is wrapped in a new object, or null when that handle is
 * zero. The Brep property and BrepFromBase lead back to AnBrep, and the extent is read through six
 * out parameters.
 */
using OneGeomLib;
using System;
using System.Runtime.InteropServices;

namespace OneRayControl {
    public class AnPolyBrep : AnEntity {
        /// <summary>
        /// Repair Self Intersections
        /// </summary>
        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepCleanEx", CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern OneStatus iEntBrepCleanEx(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepContourWrite", CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern OneStatus iEntBrepContourWrite(UIntPtr hHandle);


        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntBrepStlWrite", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepStlWrite(UIntPtr hHandle, string csFileName, IwFileType cType);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntBrepDecimate", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepDecimate(UIntPtr hHandle, double dPerc, int nMode);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntBrepObjWrite", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepObjWrite(UIntPtr hHandle, string csFileName);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepDxfWrite", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepDxfWrite(UIntPtr hHandle, string csFileName);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepStlRead", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepStlRead(string csFileName, IwFileType cType);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntBrepBasement", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepBasement(UIntPtr hHandle, double dZ);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntBrepBasementLoop", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepBasementLoop(UIntPtr hHandle);


        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntCurveExtend", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntNurbsExtend(
            UIntPtr hHandle, AnEntityType cType, out double dPx1, out double dPy1, out double dPz1, out double dPx2, out double dPy2, out double dPz2);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntConvertFromPolyBrep", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepConvertFromPolyBrep(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
    EntryPoint = "anOneRayEntPolyBrepClean", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepPolyBrepClean(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntPolyBrepFixSelfIntersection", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iEntBrepPolyBrepFixSelfIntersection(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntPolyBrepFromPoint", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntPolyBrepFromPoint(double dX, double dY, double dZ, double dW, double dH, double dElev);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntPolyBrepBoolean", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntPolyBrepBoolean(UIntPtr hHandle1, UIntPtr hHandle2, IwPolyBooleanOperationType anBooleanOperatorType);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntBrepFromBase", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepFromBase(double dZ);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntPolyBrepLoad", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntPolyBrepLoad(string csFileName);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "anOneRayEntPolyBrepCut", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntPolyBrepCut(UIntPtr hHandle, double cx, double cy, double cz, double nx, double ny, double nz);


        #region Methods

        public AnPolyBrep(UIntPtr hHandle) {
            AnHandle = hHandle;
        }


        public override AnEntityType AnType {
            get {
                var iType = AnEntityType.PolyBrep;
                return iType;
            }
        }

        /// <summary>
        /// This and Clean pass the current handle straight to native code and return its status
        /// unchanged; callers must check that status themselves, since no exception is raised.
        /// </summary>
        public OneStatus FixSelfIntersection() {
            return iEntBrepPolyBrepFixSelfIntersection(AnHandle);
        }

        public OneStatus Clean() {
            return iEntBrepPolyBrepClean(AnHandle);
        }

        public AnPolyBrep Clone() {
            // Passes AnType, which is PolyBrep here, so the shared clone call knows the entity
            // kind; a zero handle gives null.
            var hHandleNew = iEntBrepClone(AnHandle, AnType);
            if (hHandleNew == UIntPtr.Zero) {
                return null;
            }

            var cBrep = new AnPolyBrep(hHandleNew);
            return cBrep;
        }

        public AnPolyBrep Cut(OnePoint3D cPoint, OnePoint3D cNormal) {
            // The cut plane is given by a point and a normal, each split into three doubles for
            // the native call. The result is a new polybrep, and this object's handle is not
            // changed.
            var hHandle = iEntPolyBrepCut(AnHandle, cPoint.x, cPoint.y, cPoint.z, cNormal.x, cNormal.y, cNormal.z);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }
            var cPolyBrep = new AnPolyBrep(hHandle);
            return cPolyBrep;
        }

        public static AnPolyBrep FromPoint(OnePoint3D cPoint, double dW, double dH, double dElev) {
            // The point's three coordinates, the width, the height and the elevation are passed as
            // six doubles; a zero handle gives null.
            var hHandle = iEntPolyBrepFromPoint(cPoint.x, cPoint.y, cPoint.z, dW, dH, dElev);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }
            var cPolyBrep = new AnPolyBrep(hHandle);
            return cPolyBrep;
        }

        public static AnPolyBrep FromPoint2D(OnePoint3D cMin, OnePoint3D cMax, double dZ, double dElev) {
            // Width and height come from the difference of the corners. For example, cMin (1, 2)
            // and cMax (4, 6) give width 3 and height 4. cMin is passed as the point and dElev as
            // the elevation.
            return FromPoint(cMin, (cMax.x - cMin.x), (cMax.y - cMin.y), dElev);
        }

        /// <summary>
        /// Returns an AnBrep rather than a polybrep, built by native code from the elevation value
        /// alone.
        /// </summary>
        public static AnBrep BrepFromBase(double dElev) {
            var hHandle = iEntBrepFromBase(dElev);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }
            var cPolyBrep = new AnBrep(hHandle);
            return cPolyBrep;
        }

        /// <summary>
        /// Get the extent
        /// </summary>
        public IwExtent3d Extend {
            get {
                // The returned status is discarded. The extent is built with the first three
                // outputs as one corner and the last three as the other.
                double dPx1 = 0, dPy1 = 0, dPz1 = 0, dPx2 = 0, dPy2 = 0, dPz2 = 0;
                // The entry point is shared with curves, so AnType is passed to tell the native
                // side that this handle is a polybrep.
                iEntNurbsExtend(AnHandle, AnType, out dPx1, out dPy1, out dPz1, out dPx2, out dPy2, out dPz2);
                IwExtent3d cExtent = new IwExtent3d(new OnePoint3D(dPx1, dPy1, dPz1), new OnePoint3D(dPx2, dPy2, dPz2));
                return cExtent;
            }
        }

        /// <summary>
        /// Save as STL
        /// </summary>
        /// <param name="csFileName">path</param>
        /// <param name="cType">Binary or txt</param>
        public OneStatus StlWrite(string csFileName, IwFileType cType) {
            // cType selects binary or text output and is forwarded unchanged; the native status is
            // returned as it is.
            var cStatus = iEntBrepStlWrite(AnHandle, csFileName, cType);
            return cStatus;
        }

        /// <summary>
        /// Save as DXF
        /// </summary>
        public OneStatus DxfWrite(string csFileName) {
            var cStatus = iEntBrepDxfWrite(AnHandle, csFileName);
            return cStatus;
        }

        public OneStatus ContourWrite() {
            // Takes no file name, so any output location is chosen by the native library.
            var cStatus = iEntBrepContourWrite(AnHandle);
            return cStatus;
        }

        /// <summary>
        /// Read STL.
        /// </summary>
        /// <param name="csFileName">Path</param>
        /// <param name="cType">Binary / text</param>
        public static AnPolyBrep StlRead(string csFileName, IwFileType cType) {
            // Reading creates a new native polybrep, whose handle is wrapped here; if the read
            // gives zero, null is returned.
            var hHandle = iEntBrepStlRead(csFileName, cType);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            AnPolyBrep cPolyBrep = new AnPolyBrep(hHandle);
            return cPolyBrep;
        }

        public AnPolyBrep Basement(double dZ) {
            // Passes dZ and wraps the new handle that comes back, leaving this polybrep's handle
            // as it was; zero gives null.
            var hHandle = iEntBrepBasement(AnHandle, dZ);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            AnPolyBrep cPolyBrep = new AnPolyBrep(hHandle);
            return cPolyBrep;
        }

        public OneStatus BasementLoop() {
            // Runs on this handle and returns only a status.
            var cStatus = iEntBrepBasementLoop(AnHandle);
            return cStatus;
        }

        /// <summary>
        /// Repair Self Intersections
        /// </summary>
        public OneStatus CleanEx() {
            // Uses a different native entry point from Clean, which calls the polybrep clean
            // function.
            var cStatus = iEntBrepCleanEx(AnHandle);
            return cStatus;
        }

        /// <summary>
        /// Save as obj
        /// </summary>
        public OneStatus ObjWrite(string csFileName) {
            var cStatus = iEntBrepObjWrite(AnHandle, csFileName);
            return cStatus;
        }

        /// <summary>
        /// Decimate.
        /// </summary>
        /// <param name="dPerc">Decimation %</param>
        public OneStatus Decimate(double dPerc) {
            // The mode argument is fixed at 1, so callers can set only the percentage, and dPerc
            // is forwarded without range checks.
            var cStatus = iEntBrepDecimate(AnHandle, dPerc, 1);
            return cStatus;
        }

        /// <summary>
        /// Get BRep
        /// </summary>
        public AnBrep Brep {
            get {
                // Each read converts again and returns a separate AnBrep; null if the conversion
                // gives zero.
                var hHandle = iEntBrepConvertFromPolyBrep(AnHandle);
                if (hHandle == UIntPtr.Zero) {
                    return null;
                }

                AnBrep cBrep = new AnBrep(hHandle);
                return cBrep;
            }
        }

        /// <summary>
        /// Boolean operation with another polybrep
        /// </summary>
        public AnPolyBrep Boolean(AnPolyBrep cPolyBrep1, IwPolyBooleanOperationType anBooleanOperatorType) {
            // This polybrep is the first operand and cPolyBrep1 the second, which matters for
            // operators that are not symmetric. A null cPolyBrep1 throws NullReferenceException
            // when its handle is read. Neither input handle is replaced.
            var hHandle = iEntPolyBrepBoolean(AnHandle, cPolyBrep1.AnHandle, anBooleanOperatorType);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            AnPolyBrep cPolyBrep = new AnPolyBrep(hHandle);
            return cPolyBrep;
        }

        /// <summary>
        /// Load polybrep
        /// </summary>
        public static AnPolyBrep Load(string csFileName) {
            // Uses a different native loader from StlRead and takes no file type; a zero handle
            // gives null.
            var hHandle = iEntPolyBrepLoad(csFileName);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            AnPolyBrep cPolyBrep = new AnPolyBrep(hHandle);
            return cPolyBrep;
        }

        #endregion
    }
}
