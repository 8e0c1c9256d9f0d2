/*
 * Wraps a native VCG mesh from OneRay.dll whose lifetime is tied to this object, since the
 * finalizer destroys the native mesh when the wrapper is collected. A mesh is loaded from a path.
 * It can then compute vertex normals, select its border, be decimated, be saved in a chosen
 * format, or be converted into a new AnPolyBrep. Managed-side checks turn an empty path or a zero
 * decimation count into null or InputError before native code is called.
 */
using OneGeomLib;
using System;
using System.Runtime.InteropServices;

namespace OneRayControl {
    public class OneVcgMesh : AnEntity {
        /// <summary>
        /// Native code calls back through this delegate type with an int and an ANSI string. A
        /// delegate passed to DoVcgWork must stay referenced while native code may call it, or the
        /// garbage collector can reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate void VcgCallback(int nPos, string csVal);


        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgLoad", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iVcgLoad(string csFileName);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgDestroy", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iVcgDestroy(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgSave", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iVcgSave(UIntPtr hHandle, string csFileName, OneRayFormat cFormat);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgDecimate", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iVcgDecimate(UIntPtr hHandle, int nDec);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgComputeVertexNormals", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern OneStatus iVcgComputeVertexNormals(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgPolyBrep", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern UIntPtr iVcgPolyBrep(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "anOneRayVcgSelectBorder", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int iVcgSelectBorder(UIntPtr hHandle);

        [DllImport("OneRay.dll", CallingConvention = CallingConvention.Cdecl,
            EntryPoint = "DoVcgWork", CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern void DoVcgWork([MarshalAs(UnmanagedType.FunctionPtr)] VcgCallback callbackPointer);

        /// <summary>
        /// The wrapper takes ownership, because its finalizer destroys this handle; the same handle
        /// must not be wrapped twice or destroyed elsewhere.
        /// </summary>
        public OneVcgMesh(UIntPtr hHandle) {
            AnHandle = hHandle;
        }

        ~OneVcgMesh() {
            // Runs on the finalizer thread at an unpredictable time, and the destroy status is
            // ignored.
            iVcgDestroy(AnHandle);
        }

        public static OneVcgMesh Load(string csPath) {
            // Null or empty paths return null without calling native code.
            if (string.IsNullOrEmpty(csPath)) {
                return null;
            }

            var hHandle = iVcgLoad(csPath);
            if (hHandle == UIntPtr.Zero) {
                return null;
            }

            OneVcgMesh cMesh = new OneVcgMesh(hHandle);
            return cMesh;
        }


        public override AnEntityType AnType {
            get {
                var iType = AnEntityType.VcgMesh;
                return iType;
            }
        }

        public OneStatus Save(string csPath, OneRayFormat cFormat) {
            if (string.IsNullOrEmpty(csPath)) {
                return OneStatus.InputError;
            }

            var iStatus = iVcgSave(AnHandle, csPath, cFormat);
            return iStatus;
        }


        public OneStatus ComputeVertexNormals() {
            var iStatus = iVcgComputeVertexNormals(AnHandle);
            return iStatus;
        }

        public int SelectBorder() {
            // The int from native code is returned unchanged, with no conversion to OneStatus.
            var iStatus = iVcgSelectBorder(AnHandle);
            return iStatus;
        }

        public OneStatus Decimate(int nDec) {
            // Zero is rejected with InputError; other values, including negatives, are forwarded
            // unchanged.
            if (nDec == 0) {
                return OneStatus.InputError;
            }

            var iStatus = iVcgDecimate(AnHandle, nDec);
            return iStatus;
        }

        public AnPolyBrep PolyBrep {
            get {
                // The new polybrep holds its own handle, separate from the mesh handle that this
                // class's finalizer destroys.
                var hHandle = iVcgPolyBrep(AnHandle);
                if (hHandle == UIntPtr.Zero) {
                    return null;
                }

                AnPolyBrep cPolyb = new AnPolyBrep(hHandle);
                return cPolyb;
            }
        }
    }
}
