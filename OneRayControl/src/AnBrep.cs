/*
 * Wraps native boundary-representation solids from OneRay.dll. Each AnBrep holds a native handle
 * in AnHandle, and each operation passes that handle to an exported function. Any non-zero handle
 * that comes back is wrapped in a new AnBrep or AnPolyBrep, and null is returned when the native
 * side returns zero. Boolean operations run in two stages: operands are registered one call at a
 * time, then a single execute call runs, so the native library holds state between these calls.
 * Solids can also be loaded from file, stamped from curves, combined with a curve through the
 * project-and-trim call, or converted to a polybrep.
 */
using OneGeomLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace OneRayControl {
    public class AnBrep : AnEntity {
        #region Methods

        #region Boolean operation

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
    EntryPoint = "anOneRayEntBrepDestroy", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepDestroy(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepBoolOper", CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern OneStatus iEntBrepBooleanOperation(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepBoolExec", CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern UIntPtr iEntBrepBooleanOperationExec(AnBooleanOperatorType cType);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepCollectionCount", CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern int iEntBrepCollectionCount();

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepStamp", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepStamp(UIntPtr hHandle);

        ~AnBrep() {
        }

        /// <summary>
        /// Registers each brep as an operand, then executes a sum over everything registered; the
        /// status of each registration is not checked. A null list throws at the foreach, and a
        /// zero result handle gives null.
        /// </summary>
        public static AnBrep BooleanSum(List<AnBrep> cBreps) {
            foreach (AnBrep cBrep in cBreps) {
                iEntBrepBooleanOperation(cBrep.AnHandle);
            }
            // The execute call takes only the operator type, so it relies on the registrations
            // just made; no other operands should be registered between these calls.
            UIntPtr hHandle = iEntBrepBooleanOperationExec(AnBooleanOperatorType.Sum);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }
            AnBrep cBrepOp = new AnBrep(hHandle);
            return cBrepOp;
        }

        /// <summary>
        /// Unlike BooleanSum, this brep is registered first and cBreps follow in list order, so
        /// this brep is the first operand of cOpType. The list may be empty, which leaves this brep
        /// as the only operand registered here.
        /// </summary>
        public AnBrep BooleanOp(List<AnBrep> cBreps, AnBooleanOperatorType cOpType) {
            iEntBrepBooleanOperation(AnHandle);
            foreach (AnBrep cBrep in cBreps) {
                iEntBrepBooleanOperation(cBrep.AnHandle);
            }
            UIntPtr hHandle = iEntBrepBooleanOperationExec(cOpType);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }
            AnBrep cBrepOp = new AnBrep(hHandle);
            return cBrepOp;
        }

        /// <summary>
        /// Wraps an existing native handle as given, without checking it.
        /// </summary>
        public AnBrep(UIntPtr hHandle) {
            AnHandle = hHandle;
        }


        public override AnEntityType AnType {
            get {
                var iType = AnEntityType.Brep;
                return iType;
            }
        }

        public AnBrep Clone() {
            // AnType tells the shared clone call which entity kind the handle refers to, here
            // Brep; a zero handle gives null.
            var hHandleNew = iEntBrepClone(AnHandle, AnType);
            if (hHandleNew == UIntPtr.Zero) {
                return null;
            }

            var cBrep = new AnBrep(hHandleNew);
            return cBrep;
        }


        /// <summary>
        /// Produces one stamp brep per curve. A curve whose native stamp returns a zero handle is
        /// skipped, so the result can be shorter than the input and positions need not line up; for
        /// example, three curves with the second failing give two breps.
        /// </summary>
        public static List<AnBrep> CreateStampsFromCurves(List<AnNurbsCurve> cBsHole) {
            List<AnBrep> cBrepStamps = new List<AnBrep>();
            if (cBsHole.Count == 0) {
                return cBrepStamps;
            }

            foreach (var cHole in cBsHole) {
                var hHandle = iEntBrepStamp(cHole.AnHandle);
                if (hHandle != UIntPtr.Zero) {
                    var hoBrep = new AnBrep(hHandle);
                    cBrepStamps.Add(hoBrep);
                }
            }

            return cBrepStamps;
        }

        #endregion Boolean operation

        #region Project and trim

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "anOneRayEntBrepProjectAndTrim", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepProjectAndTrim(UIntPtr hHandle, UIntPtr hHandleCurve);

        public AnBrep ProjectAndTrim(AnNurbsCurve cCurve) {
            // The native call receives both handles and returns a new handle, so this brep keeps
            // its own; zero gives null.
            var hHandle = iEntBrepProjectAndTrim(AnHandle, cCurve.AnHandle);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            var cBrep = new AnBrep(hHandle);
            return cBrep;
        }

        #endregion

        #region Convert in Polybrep

        /// <summary>
        /// Get the polybrep
        /// </summary>
        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepPolyBrep", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepPolyBrep(UIntPtr hHandle);

        public AnPolyBrep PolyBrep {
            get {
                // Each read of the property makes a new native conversion and a new wrapper, so
                // two reads give two distinct AnPolyBrep objects.
                var hHandle = iEntBrepPolyBrep(AnHandle);
                if (hHandle == UIntPtr.Zero) {
                    return null;
                }

                AnPolyBrep cPolyBrep = new AnPolyBrep(hHandle);
                return cPolyBrep;
            }
        }
        #endregion

        #region Brep Load

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayEntBrepLoad", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iEntBrepLoad(string csFileName);


        public static AnBrep Load(string csFileName) {
            // The file name is marshalled as an ANSI string, and any native failure shows only as
            // a zero handle, which becomes null.
            var hHandle = iEntBrepLoad(csFileName);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            AnBrep cBrep = new AnBrep(hHandle);
            return cBrep;
        }
        #endregion

        #endregion Methods
    }
}
