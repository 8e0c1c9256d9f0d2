/*
 * Wraps the native OneRay.dll rendering library behind one managed class whose methods mostly
 * forward straight to P/Invoke entry points. Scene objects, lights, meshes, materials and material
 * categories travel as native nuint handles, and a handle of 0 is treated as no object. The
 * wrapper turns non-zero handles into managed wrapper objects and gives each a back-reference to
 * this instance so they can call back into it. Native integer codes are turned into OneStatus
 * values, but the mapping differs by method: some cast directly, some treat 1 as success, some
 * treat 0 as success. The class itself holds no fields; all scene state lives on the native side.
 */
namespace OneRayControl {
    using System;

    using System.Runtime.InteropServices;

    using System.Collections.Generic;
    using System.Reflection;
    using OneGeomLib;

    public class OneRayWrap : IDisposable {
        /// <summary>
        /// Every import uses Cdecl and ExactSpelling, so the runtime looks up exactly the named
        /// export with no A/W suffix probing. String parameters are marshalled as UTF-16 because
        /// CharSet is Unicode. Handles are declared as nuint so they match the native pointer width
        /// on both 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatClone", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iMatClone(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLoad", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iMatLoad(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iMatGet(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatCatGetCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iMatLibCatGetCount();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCat", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iMatLibCat(int nPos);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatLibCatFromName", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iMatLibCatFromName(string csName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetCurrentUnit", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iSetCurrentUnit(double dVal);
        /// <summary>
        /// These few imports use CharSet.Auto rather than Unicode. For the string-taking ones
        /// (LoadFile, LoadLasFile, SetPluginPath), the string encoding then depends on the platform
        /// the runtime picks for Auto.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayGetVer", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int iGetVer();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayInit", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int iInit(IntPtr Handle, int nWidth, int nHeight, int nVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayRelease", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iRelease();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayResize", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iResize(int nW, int nH);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayPaint", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iPaint();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMouseMove", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iMouseMove(int x, int y);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMouseDown", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iMouseDown(int nType, int x, int y);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMouseUp", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iMouseUp(int nType, int x, int y);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMouseDblClick", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iMouseDblClick(int nType, int x, int y);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMouseWheel", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iMouseWheel(int nDelta, int x, int y);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayZoomExt", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iZoomExt();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeGetView", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern void iNodeGetView();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayDeleteContents", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void iDeleteContents();
        /// <summary>
        /// Returns the OneStatus enum directly, so the native int is reinterpreted as the enum with
        /// no range check; LoadLasFile below instead declares int and casts on the managed side.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayLoadFile", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern OneStatus iLoadFile(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayLoadLasFile", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern int iLoadLasFile(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayAddBlock", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iAddBlock(string csKey, string csFileName, string csObjDiscard);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetPluginPath", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void iSetPluginPath(string csKey);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetFilter", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int iSetFilter(string csKey);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayCommand", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void iCommand(OneRayCommand nCommand);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySaveFile", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int iSaveFile(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySaveImage", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int iSaveImage(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayGetCurColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int iGetPenColor();

        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetCurColor", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void iSetPenColor(int nPenColor);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayGetPenSize", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int iGetPenSize();
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetPenSize", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void iSetPenSize(int nPenSize);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayShowHiddenObjects", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void iShowHiddenObject();
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetRenderMode", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void iSetRenderMode(RenderMode nMode);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMatCurrentSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iMatCurrentSet(string csName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeCreate", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iNodeCreate(string csKey);
        /// <summary>
        /// Two imports share the C# name iNodeAdd. The argument count picks the entry point: one
        /// handle calls anOneRayNodeAdd, and a handle plus a parent calls anOneRayNodeAddToGroup.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeAdd", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iNodeAdd(nuint hMesh);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeAddToGroup", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iNodeAdd(nuint hMesh, nuint hParent);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeCreateType", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iNodeCreateType(string csName, int nType, nuint hParent);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeFind", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iNodeFind(string csName);

        [DllImport("OneRay.dll", EntryPoint = "anOneRayRegen", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iRegen();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSetOptionAsBool", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeSetOptionAsBool(int nOption, int nVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayStopRayTrace", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeStopRayTrace();
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetPivotStatus", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iNodeSetPivotStatus(bool bSet, double dX, double dY, double dZ);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMeshGetCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iMeshGetCount();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayMeshGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iMeshGet(int i);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayLightGetCount", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iLightGetCount();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayLightGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iLightGet(int i);
        /// <summary>
        /// Same overloading pattern as iNodeAdd: the string-only form binds to
        /// anOneRayNodeLightCreate, and the form with a leading parent handle binds to
        /// anOneRayNodeParentLightCreate.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightCreate", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iNodeCreateLight(string csKey);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeParentLightCreate", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iNodeCreateLight(nuint pParent, string csKey);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeAddLight", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iNodeAddLight(nuint hParent, nuint hLight);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeGetLight", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern nuint iNodeGetLight(string szName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightVisibleSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeLightVisibleSet(nuint hHandle, int nVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightVisibleGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeLightVisibleGet(nuint hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightActiveGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeLightActiveGet(nuint hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightActiveSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeLightActiveSet(nuint hHandle, int nVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayBackGroundColorSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iBackGroundColorSet(int nStatus, double p1, double p2, double p3, double p4);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayBackGroundLoadImage", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iBackGroundLoadImage(int nStatus, string csImagePath);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightFallOffSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeLightFallOffSet(nuint hHandle, double dVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightFallOffGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern double iNodeLightFallOffGet(nuint hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightDropOffSet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern int iNodeLightDropOffSet(nuint hHandle, double dVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeLightDropOffGet", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern double iNodeLightDropOffGet(nuint hHandle);
        /// <summary>
        /// CharSet.Ansi has no effect on these imports because none of them passes a string.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeGetRoot", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern nuint iNodeGetRoot();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSetCurObj", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int iNodeSetCurObj(nuint hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeSetFov", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int iNodeSetFov(double dVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeGetFov", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern double iNodeGetFov();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayNodeGetFocusDistance", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern double iNodeGetFocusDistance();
        [DllImport("OneRay.dll", EntryPoint = "anOneRayGetSolidContext", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern nuint iNodeGetSolidContext();
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetSolidContext", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int iNodeSetSolidContext(nuint hHandle);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayRenderWinSetOptionAsInt", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int iRenderWinSetOptionAsInt(int nOption, int nVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetFaceAngleTolDeg", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern double iRenderSetFaceAngleTolDeg(double dVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRaySetMaxEdgeLength3D", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern double iRenderSetMaxEdgeLength3D(double dVal);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayCloudSetSmooth", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern OneStatus iCloudSetSmooth(bool bOption);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayCloudSetSize", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern OneStatus iCloudSetSize(double dVal);

        /// <summary>
        /// Runs a native command and hands native code a function pointer built from the delegate.
        /// The caller has to keep the delegate instance reachable for as long as native code may
        /// still invoke it, because the marshaller only keeps it alive for the duration of this
        /// call.
        /// </summary>
        [DllImport("OneRay.dll", EntryPoint = "DoWork", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void DoWork(OneRayCommand cCmd,
        [MarshalAs(UnmanagedType.FunctionPtr)] ProgressCallback callbackPointer);

        /// <summary>
        /// Callback signature for DoWork. The attribute makes the generated function pointer use
        /// Cdecl, matching the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]

        public delegate void ProgressCallback(nuint nval);

        [DllImport("OneRay.dll", EntryPoint = "anOneRayExportObj", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iExportObj(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayExportFbx", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        static extern OneStatus iExportFbx(string csFileName);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayTransform", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern OneStatus iTransform(OneRayTransform nMode, double dX, double dY, double dZ);
        [DllImport("OneRay.dll", EntryPoint = "anOneRayLibObjSetCurrent", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern OneStatus iMatLibObjSetCurrent(nuint hHandle);


        public OneRayWrap() {

        }
        ~OneRayWrap() {

        }
        /// <summary>
        /// Only forces a garbage collection. It does not call iRelease, so the native side is
        /// released only through OneDestroy.
        /// </summary>
        public void Dispose() {
            GC.Collect();
        }


        /// <summary>
        /// Wraps the native root node. A zero handle yields null, so callers must check before
        /// dereferencing the result.
        /// </summary>
        public OneRayObject GetRoot() {
            nuint nRoot = iNodeGetRoot();
            if (nRoot==0) {
                return null;
            }

            OneRayObject oneRayObject = new OneRayObject();
            oneRayObject.OneHandle = nRoot;
            oneRayObject.m_cOneRay = this;
            return oneRayObject;
        }
        /// <summary>
        /// Identical to GetRoot; the scene graph is reached by starting from the root node.
        /// </summary>
        public OneRayObject GetDAG() {
            return GetRoot();
        }
        OneStatus RecurseDAG(ref List<OneRayObject> cDAG, OneRayObject cRoot) {
        
            string sName = cRoot.Name;

            OneRayMaterial oneRayMat = cRoot.Material;

            if (oneRayMat != null) {
                sName += " (m)";
            }


            return OneStatus.eCodeSuccess;


        }
        public int GetVer() {
            return iGetVer();
        }
 
        public double SetFaceAngleTolDeg(double dVal) {
            return iRenderSetFaceAngleTolDeg(dVal);
        }
        public double SetMaxEdgeLength3D(double dVal) {
            return iRenderSetMaxEdgeLength3D(dVal);
        }
   
        public void ShowHiddenObjects() {
            iShowHiddenObject();
        }
        public void SetRenderMode(RenderMode nMode) {
            iSetRenderMode(nMode);
        }


        /// <summary>
        /// Passes the host handle, size and an integer option straight through and returns the
        /// native int unchanged, without converting it to OneStatus.
        /// </summary>
        public int Init(IntPtr hHandle, int nWidth, int nHeight, int nVal) {
            return iInit(hHandle, nWidth, nHeight, nVal);
        }

        public void Resize(int nW, int nH) {
            iResize(nW, nH);
        }

        /// <summary>
        /// The only method that calls iRelease. Calls made after it go to a released native
        /// instance.
        /// </summary>
        public void OneDestroy() {
            iRelease();
        }
        /// <summary>
        /// The rendering and mouse forwards are internal, so only code in this assembly can drive
        /// paint and input. Coordinates and button or wheel values are passed through unchanged.
        /// </summary>
        internal void Paint() {
            iPaint();
        }
        internal void MouseMove(int p, int p_2) {
            iMouseMove(p, p_2);
        }
        internal void MouseDown(int nType, int p, int p_2) {
            iMouseDown(nType, p, p_2);
        }
        internal void MouseUp(int nType, int p, int p_2) {
            iMouseUp(nType, p, p_2);
        }
        internal void MouseDblCick(int nType, int p, int p_2) {
            iMouseDblClick(nType, p, p_2);
        }
        internal void MouseWheel(int nDelta, int p, int p_2) {
            iMouseWheel(nDelta, p, p_2);
        }
        public void ZoomExt() {
            iZoomExt();
        }
        public void GetView() {
            iNodeGetView();
        }

        /// <summary>
        /// Reads and writes the field of view natively each time, with no managed cache. The setter
        /// discards the native int result, so a rejected value goes unreported.
        /// </summary>
        public double Fov {
            get {
                return iNodeGetFov();
            }
            set {
                iNodeSetFov(value);
            }
        }

        public void ClearScene() {
            iDeleteContents();
        }
        /// <summary>
        /// A null or empty path returns eCodeParameterIsNULL without calling native code. Otherwise
        /// the native int is cast to OneStatus.
        /// </summary>
        public OneStatus LoadLasFile(string csFileName) {
            if (string.IsNullOrEmpty(csFileName)) {
                return OneStatus.eCodeParameterIsNULL;
            }
            return (OneStatus)iLoadLasFile(csFileName);
        }

        public OneStatus Transform(OneRayTransform nMode, double dX, double dY, double dZ) {
            return iTransform(nMode, dX, dY, dZ);
        }
        /// <summary>
        /// Unlike LoadLasFile, there is no null or empty check here; the path goes straight to
        /// native code.
        /// </summary>
        public OneStatus LoadFile(string csFileName) {
            return iLoadFile(csFileName);
        }

        public OneStatus AddBlock(string csKey, string csFileName, string csObjDiscard) {
            return iAddBlock(csKey, csFileName, csObjDiscard);
        }

        public void SetPluginPath(string csKey) {
            iSetPluginPath(csKey);
        }

        internal int SetFilter(string csKey) {
            return iSetFilter(csKey);
        }

        public void Command(OneRayCommand cCommand) {
            iCommand(cCommand);

        }

        /// <summary>
        /// Only a native result of exactly 1 counts as success. For example, 0 or -1 both become
        /// eCodeFailure, which is the opposite convention from BackGroundLoadImage.
        /// </summary>
        public OneStatus SaveFile(string p) {
          
            int n = iSaveFile(p);

            if (n == 1) {
                return OneStatus.eCodeSuccess;
            }

            return OneStatus.eCodeFailure;
        }
        /// <summary>
        /// Casts the native int directly to OneStatus, so the meaning of each value follows the
        /// enum's numbering rather than the 1-means-success rule used by SaveFile.
        /// </summary>
        public OneStatus SaveImage(string p) {
            return (OneStatus)iSaveImage(p);
        }

        public int PenColor {
            get {

                return iGetPenColor();
            }
            set {
                iSetPenColor(value);
            }

        }
       
        public int PenSize {
            get {
                return iGetPenSize();
            }
            set {
                iSetPenSize(value);
            }
        }

        /// <summary>
        /// Write-only; the material is selected by name and the native int result is dropped.
        /// </summary>
        public string MatCurrent {
            set {
                iMatCurrentSet(value);
            }
        }
        /// <summary>
        /// Selects a library material by its handle; cMat must be non-null because GetHandle is
        /// read without a check.
        /// </summary>
        public void MatSet(OneRayMatLibObj cMat) {
            iMatLibObjSetCurrent(cMat.GetHandle);
        }


        /// <summary>
        /// Returns null without creating anything when cParent is null. The node is created
        /// natively first and then attached under the parent's handle.
        /// </summary>
        public OneRayObject NodeCreate(OneRayObject cParent, string p) {
            if (cParent == null) {
                return null;
            }
            nuint hMesh = iNodeCreate(p);

            // The wrapper is built before the add succeeds. When the add fails, null is returned
            // and the native handle from iNodeCreate is not passed to any release call here.
            OneRayObject nMesh = new OneRayObject();
            nMesh.m_cOneRay = this;

            OneStatus nIsOk = iNodeAdd(hMesh, cParent.OneHandle);

            if (nIsOk!=OneStatus.eCodeSuccess) {
                return null;
            }

            // OneHandle is set only after the add succeeds, so a returned wrapper always refers to
            // a node that was attached.
            nMesh.OneHandle = hMesh;

            // The Name setter runs only when p differs from the empty string, so an empty key
            // leaves the name to native defaults.
            if (p != string.Empty) {
                nMesh.Name = p;

            }
            return nMesh;
        }
    
        /// <summary>
        /// Same steps as the parented overload, but it uses the single-handle iNodeAdd entry, so no
        /// parent is given.
        /// </summary>
        public OneRayObject NodeCreate( string p) {
            nuint hMesh = iNodeCreate(p);

            OneRayObject nMesh = new OneRayObject();
            nMesh.m_cOneRay = this;

            OneStatus nIsOk = iNodeAdd(hMesh);

            if (nIsOk != OneStatus.eCodeSuccess) {
                return null;
            }

            nMesh.OneHandle = hMesh;

            if (p != string.Empty) {
                nMesh.Name = p;

            }
            return nMesh;
        }

        public void Regen() {
            iRegen();
        }

 
        /// <summary>
        /// cObj must be non-null; its handle is read directly.
        /// </summary>
        public void SetCurObj(OneRayObject cObj) {
            iNodeSetCurObj(cObj.OneHandle);
        }

        /// <summary>
        /// The light is created but not attached here. NodeLightAdd or AddNode attach a handle
        /// under the root by passing parent 0.
        /// </summary>
        public OneRayLight CreateLight(string p) {
            nuint hLight = iNodeCreateLight(p);

            if (hLight == 0) {
                return null;
            }


            OneRayLight nLight = new OneRayLight(this, hLight);


            if (p != string.Empty) {
                nLight.Name = p;

            }
            return nLight;


        }

        /// <summary>
        /// Passing 0 as the parent handle is how this wrapper asks for the light to be added
        /// without a specific parent.
        /// </summary>
        internal OneStatus NodeLightAdd(nuint hLight) {
            return iNodeAddLight(0, hLight);
        }

        internal nuint NodeLightGet(string p) {
            return iNodeGetLight(p);
        }
        /// <summary>
        /// Any non-zero native result maps to true; for example, 1 or -1 both give true.
        /// </summary>
        internal bool NodeLightActiveGet(nuint hHandle) {

            if (iNodeLightActiveGet(hHandle) == 0) {
                return false;
            }

            return true;
        }
        internal bool NodeLightVisibleGet(nuint hHandle) {

            if (iNodeLightVisibleGet(hHandle) == 0) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps the bool to the native 1/0 convention and returns the native int as-is.
        /// </summary>
        internal int NodeLightActiveSet(nuint m_hHandle,bool bVal) {

            int n = 0;
            if (bVal) {
                n = 1;
            }
            return iNodeLightActiveSet(m_hHandle, n);
        }

        internal int NodeLightVisibleSet(nuint m_hHandle, bool bVal) {

            int n = 0;
            if (bVal) {
                n = 1;
            }
            return iNodeLightVisibleSet(m_hHandle, n);
        }

        /// <summary>
        /// The colour components are passed through as doubles; their range is not checked here.
        /// </summary>
        public int BackGroundColorSet(int nStatus, double dR, double dG, double dB, double dA) {
            return iBackGroundColorSet(nStatus, dR, dG,dB,dA);
        }

        /// <summary>
        /// The visibility enum is cast to int for native code. A native result of 0 means success
        /// and anything else means failure, the reverse of SaveFile.
        /// </summary>
        public OneStatus BackGroundLoadImage(OneRayVisibility nStatus, string csImagePath) {

            int n = iBackGroundLoadImage((int)nStatus, csImagePath);

            if (n == 0) {
                return OneStatus.eCodeSuccess;
            }

            return OneStatus.eCodeFailure;
        }

        internal double NodeLightFallOffGet(nuint m_hHandle) {
            return iNodeLightFallOffGet(m_hHandle);
        }

        internal int NodeLightFallOffSet(nuint m_hHandle, double value) {
             return iNodeLightFallOffSet(m_hHandle,value);
        }

        internal double NodeLightDropOffGet(nuint m_hHandle) {
            return iNodeLightDropOffGet(m_hHandle);
        }


        internal int NodeLightDropOffSet(nuint m_hHandle, double value) {
            return iNodeLightDropOffSet(m_hHandle, value);
        }


        /// <summary>
        /// No empty-name check here, unlike MatLoad and MatClone; any name is sent to native code,
        /// and a zero handle gives null.
        /// </summary>
        public OneRayMaterial MatGet(string csName) {
      
            nuint hMesh = iMatGet(csName);
            OneRayMaterial nMat = null;

            if (hMesh == 0) {
                return nMat;
            }

            nMat = new OneRayMaterial(hMesh);

            return nMat;
        }
        /// <summary>
        /// Returns null for an empty name without calling native code; a null name is not caught by
        /// this comparison. A zero handle from native code also gives null.
        /// </summary>
        public OneRayMaterial MatLoad(string csName) {
            if (csName == string.Empty) {
                return null;
            }
            nuint hMesh = iMatLoad(csName);
            OneRayMaterial nMat = null;

            if (hMesh == 0) {
                return nMat;
            }

            nMat = new OneRayMaterial(hMesh);

            return nMat;
        }
        /// <summary>
        /// Same rules as MatLoad: an empty name or a zero native handle both give null.
        /// </summary>
        public OneRayMaterial MatClone(string csName) {
            if (csName == string.Empty) {
                return null;
            }
            nuint hMesh = iMatClone(csName);

            OneRayMaterial nMat = null;

            if (hMesh == 0) {
                return nMat;
            }

            nMat = new OneRayMaterial(hMesh);

            return nMat;
        }

        /// <summary>
        /// Converts the unit enum to a scale in metres before the native call. Meter gives 1,
        /// Decimeter 0.1 and Centimeter 0.01.
        /// </summary>
        public OneRayUnit OneUnit {
            set {
                // Any unit not listed keeps the starting value of 0, and 0 is what reaches
                // iSetCurrentUnit.
                double dVal = 0;
                if(value== OneRayUnit.Meter) {
                    dVal = 1;
                }else if (value == OneRayUnit.Decimeter) {
                    dVal = 0.1;
                }
                else if (value == OneRayUnit.Centimeter) {
                    dVal = 0.01;
                }
                iSetCurrentUnit(dVal);
                    }
        }

        public int MatLibCatGetCount {
            get {
               return iMatLibCatGetCount();
                    }
        }


        /// <summary>
        /// Looks a category up by index; a zero handle, for example from an out-of-range index,
        /// gives null.
        /// </summary>
        public OneRayMatLibCat MatLibCat(int n) {
       
            nuint hMesh = iMatLibCat(n);
            if (hMesh == 0) {
                return null; ;
            }
            OneRayMatLibCat nCat=new OneRayMatLibCat(hMesh);
          
            return nCat;
        }

        /// <summary>
        /// Looks a category up by name; a zero handle gives null.
        /// </summary>
        public OneRayMatLibCat MatLibCat(string csCatName) {

           nuint hMesh= iMatLibCatFromName(csCatName);

            if (hMesh == 0) {
                return null;
            }


            OneRayMatLibCat nCat = new OneRayMatLibCat(hMesh);
            return nCat;
        }


        /// <summary>
        /// Always returns success with a new list. Every index from 0 to count-1 is wrapped, and
        /// the handles are not checked for zero.
        /// </summary>
        public OneStatus Lights(out List<OneRayLight> cLights) {
            cLights = new List<OneRayLight>();

            int n = iLightGetCount();

            for (int i = 0; i < n; i++) {
                nuint hLight = iLightGet(i);

                OneRayLight cLight = new OneRayLight(this, hLight);
                cLights.Add(cLight);
            }
            return OneStatus.eCodeSuccess;
        }


        /// <summary>
        /// Walks all lights like Lights, but keeps only those whose LightType equals cType.
        /// </summary>
        public OneStatus LightsByType(out List<OneRayLight> cLights,OneRayLightType cType) {
            cLights = new List<OneRayLight>();

            int n = iLightGetCount();

            for (int i = 0; i < n; i++) {
                nuint hLight = iLightGet(i);

                OneRayLight cLight = new OneRayLight(this, hLight);
                // A cType of 0 matches every light. For example, with 3 lights of mixed types,
                // passing 0 returns all 3.
                if (cLight.LightType == cType||cType==0) {
                    cLights.Add(cLight);
                }

            }
            return OneStatus.eCodeSuccess;
        }
        /// <summary>
        /// Appends to the caller's list instead of replacing it, and creates the list only when
        /// null is passed. For example, a list holding 2 meshes plus 3 native meshes ends with 5
        /// entries.
        /// </summary>
        public OneStatus Meshes(ref List<OneRayMesh> cMeshes) {
            if (cMeshes == null) {
                cMeshes = new List<OneRayMesh>();
            }
            int n= iMeshGetCount();

            for(int i=0;i<n;i++) {
                nuint hMesh=iMeshGet(i);

                // Each mesh wrapper gets this instance as its back-reference so it can call into
                // the wrapper later.
                OneRayMesh cMesh=new OneRayMesh(hMesh);
                cMesh.m_cOneRay = this;
                cMeshes.Add(cMesh);
            }
            return OneStatus.eCodeSuccess;
        }

        /// <summary>
        /// Sets the same value on a public property of every light, chosen by name through
        /// reflection. Only double, bool and int values are accepted.
        /// </summary>
        public OneStatus LightsSetProperty(List<OneRayLight> cList, string propertyPath, object cVal) {
            // An empty list, an empty property name or a null value returns eCodeParameterIsNULL;
            // a null list would throw on Count instead.
            if (cList.Count == 0 || propertyPath == string.Empty || cVal == null) {
                return OneStatus.eCodeParameterIsNULL;
            }

            foreach (OneRayLight cLight in cList) {

                // The property is looked up on each light's runtime type. Lights without a
                // property of that name are skipped silently, so a name no light has still returns
                // success.
                PropertyInfo propertyInfo = cLight.GetType().GetProperty(propertyPath);
                if (propertyInfo != null) {

                    // The value is applied as its own type with no conversion. SetValue throws
                    // ArgumentException when the property's type cannot take it, for example an
                    // int given for a double property.
                    if (cVal is double) {
                        propertyInfo.SetValue(cLight, (double)cVal); 
                    }else if (cVal is bool) {
                        propertyInfo.SetValue(cLight,  (bool)cVal);
                    }
                    else if (cVal is int) {
                        propertyInfo.SetValue(cLight, (int)cVal);
                    }
                    else {
                        // Any other value type stops the loop at the first light that has the
                        // property, so no light is changed before the failure returns.
                        return OneStatus.eCodeFailure;
                    }


                }

            }


            return OneStatus.eCodeSuccess;
        }



        /// <summary>
        /// Builds a fresh list on every read, with one native lookup per category index. A category
        /// whose handle comes back 0 is added as a null entry, not skipped.
        /// </summary>
        public List<OneRayMatLibCat> MatLibCats {
            get {

                List<OneRayMatLibCat> nList = new List<OneRayMatLibCat>();

                int nCount= MatLibCatGetCount;

                for(int i=0;i<nCount;i++) {

                    OneRayMatLibCat nCat = MatLibCat(i);
                    nList.Add(nCat);

                }

                return nList;
            }
        }

        /// <summary>
        /// Reuses an existing node with this name when native lookup finds one; otherwise it
        /// creates a node of type code 100 with parent 0.
        /// </summary>
        public OneRayObject CreateGroup(string csName) {
            nuint hHandle=iNodeFind(csName);

            // Only when the lookup returns 0 is a new node created, so calling this twice with the
            // same name gives wrappers for the same native node.
            if (hHandle == 0) {
                hHandle = iNodeCreateType(csName, 100, 0);
            }

            if (hHandle == 0) {
                return null;
            }
            OneRayObject nNode = new OneRayObject();
            nNode.OneHandle = hHandle;
            nNode.m_cOneRay= this;

            // The wrapper is marked UserGroup even when the handle came from iNodeFind, whatever
            // that node's native type is.
            nNode.OneType = OneRayType.UserGroup;
            return nNode;
        }

        /// <summary>
        /// Unlike the name-only overload, this one skips the existing-node lookup and always
        /// creates under the parent's handle. cParent must be non-null.
        /// </summary>
        public OneRayObject CreateGroup(OneRayObject cParent, string csName) {

            nuint  hHandle=iNodeCreateType(csName, 100,cParent.OneHandle);

            if (hHandle == 0) {
                return null;
            }

            OneRayObject nNode = new OneRayObject();
            nNode.m_cOneRay = this;
            nNode.OneHandle = hHandle;
            nNode.OneType = OneRayType.UserGroup;
            return nNode;
     
        }


        /// <summary>
        /// Casts the native int straight to OneStatus.
        /// </summary>
        public OneStatus StopRayTrace() {
            return (OneStatus)iNodeStopRayTrace();
           }


        /// <summary>
        /// An opaque native handle passed through unchanged in both directions; the setter discards
        /// the native int result.
        /// </summary>
        public nuint SolidContext {
            get {
                return iNodeGetSolidContext();
            }
            set {
                iNodeSetSolidContext(value);
            }
        }

        /// <summary>
        /// The bool overload maps true/false to 1/0 and goes to the node option entry point.
        /// </summary>
        public OneStatus SetOption(OneRayOption oneRayOption, bool p) {

            int n = 0;

            if (p) {
                n = 1;
            }
            return (OneStatus)iNodeSetOptionAsBool((int)oneRayOption,n);
        }

        /// <summary>
        /// The int overload goes to a different native entry point, the render window option
        /// setter, even though both overloads take the same OneRayOption.
        /// </summary>
        public OneStatus SetOption(OneRayOption oneRayOption, int nVal) {
            return (OneStatus)iRenderWinSetOptionAsInt((int)oneRayOption, nVal);
          }

        public OneStatus ExportObj(string csFileName) {
            return iExportObj(csFileName);
        }
        public OneStatus ExportFbx(string csFileName) {
            return iExportFbx(csFileName);
        }


        public OneStatus CloudSmooth(bool bVal) {
            return iCloudSetSmooth(bVal);
        }
        public OneStatus CloudSize(double dVal) {
            return iCloudSetSize(dVal);
        }

        /// <summary>
        /// Turns the pivot on at the given point, or off.
        /// </summary>
        public OneStatus SolidSetPivot(OnePoint3D cCenter,bool bSet) {
            // When bSet is false, zeros are sent and cCenter is not read.
            if (bSet==false) {
                return iNodeSetPivotStatus(bSet, 0, 0, 0);
            }
            return iNodeSetPivotStatus(bSet, cCenter.x, cCenter.y, cCenter.z);

        }
       /// <summary>
       /// Attaches an existing object under the root by passing parent handle 0 to the same native
       /// add entry that NodeLightAdd uses.
       /// </summary>
       public OneStatus AddNode(OneRayObject cOneRayObject) {

            if (cOneRayObject == null) {
                return OneStatus.eCodeParameterIsNULL;
            }

            // Any native status other than eCodeSuccess is reduced to eCodeFailure, so the
            // specific native code is not passed on.
            if (iNodeAddLight(0, cOneRayObject.OneHandle) != OneStatus.eCodeSuccess) {
                return OneStatus.eCodeFailure;
            }
            return OneStatus.eCodeSuccess;

        }

        /// <summary>
        /// Same as the root form but attaches under cParent. A null parent or a null object returns
        /// eCodeParameterIsNULL before any native call.
        /// </summary>
        public OneStatus AddNode(OneRayObject cParent, OneRayObject cOneRayObject) {

            if (cOneRayObject == null) {
                return OneStatus.eCodeParameterIsNULL;
            }
            if (cParent == null) {
                return OneStatus.eCodeParameterIsNULL;
            }

            if (iNodeAddLight(cParent.OneHandle, cOneRayObject.OneHandle) != OneStatus.eCodeSuccess) {
                return OneStatus.eCodeFailure;
            }
            
            return OneStatus.eCodeSuccess;

        }
    }
}
