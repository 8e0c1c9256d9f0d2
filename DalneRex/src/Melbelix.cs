/*
 * Declares the native entry points of melbelixjobs.dll that the wrapper half of this partial class
 * builds on. Every import uses the Cdecl calling convention, UTF-16 strings through
 * CharSet.Unicode, and ExactSpelling, so the runtime binds to the exact EntryPoint name without
 * trying A or W suffixes. Engine, host, CAD, raster and polygon objects travel as opaque UIntPtr
 * handles returned by the create calls and passed back unchanged. Text results come back through
 * StringBuilder parameters whose capacity the caller sets before the call, and numbers through out
 * doubles. Several managed names differ from their entry points, so match calls to the library by
 * EntryPoint.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DalneRex
{
    public partial class Melbelix
    {
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetVer", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVer();

        /// <summary>
        /// The three polygon-master creators return a handle that the wrappers treat as a failure
        /// when it equals UIntPtr.Zero; the first two take no arguments. The FrPolygonCreate
        /// wrappers wrap a nonzero handle in FrPolygon.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEnginePolyMasterCreate", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iPolyMasterCreate();

        [DllImport("melbelixjobs.dll", EntryPoint = "anEnginePolyMasterCreateDiv", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iPolyMasterCreateDiv();

        /// <summary>
        /// dRadius and nSide come from FrPolygonCreate(List, double, bool), which sends bSide as 1
        /// or 0.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEnginePolyMasterCreateFromPoly", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iPolyMasterCreateFromPoly(double dRadius, int nSide);

        /// <summary>
        /// Of the triangle buffer functions, Add, Get, Init and VtxCount take no engine handle, so
        /// the buffer they share is not tied to any engine; only Process and GetItems take one. The
        /// managed name iTrianglePointAdd binds to anEngineTriangleCoordAdd.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineTriangleCoordAdd", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iTrianglePointAdd(double dX, double dY, double dZ);

        /// <summary>
        /// nIndex runs from 0 to the value of iTriangleVtxCount minus one, which is how
        /// VertexGetPoints uses it.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineTriangleCoordGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iTrianglePointGet(int nIndex, out double dX, out double dY, out double dZ);

        /// <summary>
        /// Takes no handle or arguments; every polygon factory that takes vertices reaches it
        /// through VertexBufferInit before adding points.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineTriangleInit", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iTriangleInit();

        /// <summary>
        /// VertexBufferCount returns this value unchanged, and VertexGetPoints uses it as its loop
        /// bound.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineTriangleVtxCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iTriangleVtxCount();

        /// <summary>
        /// Fills the three corners of one triangle; fTriangleGetItems passes nIndex as 0, 3, 6 and
        /// so on, not 0, 1, 2.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineTriangleGetItems", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iTriangleGetItems(
                            UIntPtr hHandle, int nIndex,
                            out double p1X, out double p1Y, out double p1Z,
                            out double p2X, out double p2Y, out double p2Z,
                            out double p3X, out double p3Y, out double p3Z);

        /// <summary>
        /// Its result is treated as a triangle count: fTriangleGetItems multiplies it by three and
        /// returns early when it is 0.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineTriangleProcess", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iTriangleProcess(UIntPtr hHandle);

        /// <summary>
        /// Of the data stream functions, Set, Process and Load take an engine handle; Count, Get,
        /// Reset and Add take none, so they do not select an engine.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamSet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataStreamSet(UIntPtr hHandle, int nFormat);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataStreamCount();

        /// <summary>
        /// csData must have its capacity set before the call; DataStreamGet allocates 256
        /// characters.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iDataStreamGet(int nIndex, System.Text.StringBuilder csData);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamReset", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataStreamReset();

        /// <summary>
        /// csData is passed in only; nothing comes back through it.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamAdd", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataStreamAdd(string csData);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamProcess", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataStreamProcess(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineDataStreamLoad", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataStreamLoad(UIntPtr hHandle);

        /// <summary>
        /// Returns 1 on a match, the only value GetPointNear accepts as success. The nearest name
        /// is written into csbName, which the wrapper sizes at 256 characters.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetPointNear", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iGetPointNear(UIntPtr hHandle,
                double dX, double dY, double dRange,
                System.Text.StringBuilder csbName,
                out double dNX, out double dNY, out double bNZ);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetPointNear3D", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iGetPointNear3D(UIntPtr hHandle,
                string csDiscard, double dX, double dY, double dZ, double dRange,
                System.Text.StringBuilder csbName,
                out double dNX, out double dNY, out double bNZ);

        /// <summary>
        /// csbName receives the generated name; GetNextName gives it 50 characters of capacity.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetNextName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iGetNextName(UIntPtr hHandle, string csBase, string csSuf, System.Text.StringBuilder csbName);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordDicReset", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineCoordDicReset(UIntPtr hHandle);

        /// <summary>
        /// nProcessed is read back alongside the coordinates; the AnPoint3d overload of CoordDicGet
        /// drops it.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordDicGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineCoordDicGet(UIntPtr hHandle, String csName, out double dX, out double dY, out double dZ, out int nProcessed);

        /// <summary>
        /// bUpdate is an int flag, 1 or 0, because CoordDicSet converts its bool before the call.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordDicSet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineCoordDicSet(UIntPtr hHandle, int nType, string csName, double dX, double dY, double dZ, int bUpdate);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordRotoSet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iEngineCoordRotoSet(UIntPtr hHandle,
                      string csName1, double dX1, double dY1,
                      string csName2, double dX2, double dY2);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordDicSetProcessed", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineCoordDicSetProcessed(UIntPtr hHandle, string csName, int nMode);

        /// <summary>
        /// Returns a handle to one dictionary entry; GetCoords calls it for each index from 0 to
        /// CoordDicCount − 1 and wraps each result in AnCoord.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr CoordAt(UIntPtr hHandle, int nIndex);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCoordDicCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CoordDicCount(UIntPtr hHandle);
        
        /// <summary>
        /// EngineExport, EngineStream and EngineImport each take an integer nFormat; EngineImport
        /// binds to anEngineImportPregeo.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineExport", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EngineExport(UIntPtr hHandle, string csFileName, int nFormat);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineStream", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EngineStream(UIntPtr hHandle, int nFormat);

        /// <summary>
        /// Returns the engine handle expected as hHandle by most functions here; EngineCreate
        /// returns it unchanged.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCreate", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iEngineCreate();

        /// <summary>
        /// Takes a handle of the kind iEngineCreate returns.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineRelease", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EngineRelease(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineImportPregeo", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EngineImport(UIntPtr hHandle, string szFileName, int nFormat);

        /// <summary>
        /// hHandleHost is a second UIntPtr, of the same type that HostCreate returns.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineProcess", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EngineProcess(UIntPtr hHandle, UIntPtr hHandleHost);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineUpdateCoordFromFile", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EngineUpdateCoordFromFile(UIntPtr hHandle, string szFileName);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineLeicaFixGpsSurvey", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LeicaFixGpsSurvey(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetErrorStatus", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetErrorStatus(UIntPtr hHandle);

        /// <summary>
        /// GetErrorCount and GetErrorStatus each return a plain int; single entries are read by
        /// index through iGetErrorAt below.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetErrorCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetErrorCount(UIntPtr hHandle);

        /// <summary>
        /// Writes into a caller buffer. GetErrorAt sizes it to 256 characters, using PELVIDOR_PLG as the
        /// number.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetErrorAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iGetErrorAt(UIntPtr hHandle, int nIndex, System.Text.StringBuilder csError);

        /// <summary>
        /// Returns 0 on success, which is how CelMeasure reads it; the three outs carry the results
        /// for station csStazione.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineMeasureCEL", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineMeasureCEL(UIntPtr hHandle,
                        string csStazione,
                        double dX, double dY, double dZ,
                        out double dAngOriz, out double dDist, out double dAngVert);
        /// <summary>
        /// csStazOrient and dHStrum pass through unchanged from CelCreateStaz, which returns this
        /// int as is.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCreateStazCEL", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineCreateStazCEL(UIntPtr hHandle,
                        string csStazione,
                        double dX, double dY, double dZ,
                        string csStazOrient, double dHStrum);
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineMoveStation", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineMoveStation(UIntPtr hHandle, int nType, string csStazione, double dX, double dY, double dZ);

        /// <summary>
        /// Takes the native handles of a CEL station and a GPS station, not the managed objects.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineCreateStazGPSFromCelerim", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineCreateStazGPSFromCelerim(UIntPtr hHandle, UIntPtr hHandleCel, UIntPtr hHandleGPS);

        /// <summary>
        /// Returns 0 on success; MeasureGPS turns that into 1.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineMeasureGPS", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineMeasureGPS(UIntPtr hHandle,
                        UIntPtr hStazioneGPS, string csPunto,
                        double dX, double dY, double dZ);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineMeasureGPSGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iEngineMeasureGPSGet(UIntPtr hHandle,
                        UIntPtr hStazioneGPS, double dInX, double dInY, double dInZ,
                        out double dX, out double dY, out double dZ);

        /// <summary>
        /// The distance comes back through dDist, while the int result carries the status.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEnginePointGetDist2D", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int PointGetDist2D(UIntPtr hHandle, string csPoint1, string csPoint2, out double dDist);

        /// <summary>
        /// OptSet takes the value as a double and OptSetString takes text. Their read counterparts
        /// are wrapped by OptGet and OptGetString, which treat 0 as failure.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineOptSet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OptSet(UIntPtr hHandle, int nOpt, double nVal);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineOptSetString", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OptSetString(UIntPtr hHandle, int nOpt, string csVal);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineOptGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iOptGet(UIntPtr hHandle, int nOpt, out double dVal);

        /// <summary>
        /// csVal needs its capacity set before the call; OptGetString gives it 255 characters.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineOptGetString", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iOptGetString(UIntPtr hHandle, int nOpt, System.Text.StringBuilder csVal);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineIsActive", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AffineIsActive(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineReset", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AffineReset(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineSetActive", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AffineSetActive(UIntPtr hHandle, int nVal);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineAdd2", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AffineAdd2(UIntPtr hHandle,
                                    double dFromX1, double dFromY1,
                                    double dToX1, double dToY1,
                                    double dFromX2, double dFromY2,
                                    double dToX2, double dToY2);

        /// <summary>
        /// Binds to anEngineAffineAdd even though the managed name says Set; AffineSet forwards
        /// nIndex, both names and both points to it.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineAdd", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iAffineSet(UIntPtr hHandle, int nIndex,
                                    string csStart, double dFromX1, double dFromY1,
                                    string csDest, double dToX1, double dToY1);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AffineCount(UIntPtr hHandle);

        /// <summary>
        /// Writes two names and two points for pair nIndex; AffineGetAt gives each name buffer 50
        /// characters and reports 0 as failure.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineGetAt", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int iAffineGetAt(UIntPtr hHandle, int nIndex,
                                    System.Text.StringBuilder csStart, out double dFromX1, out double dFromY1,
                                    System.Text.StringBuilder csDest, out double dToX1, out double dToY1);
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineAffineUpdate", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AffineUpdate(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineGetSurvey", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr iGetSurvey(UIntPtr hHandle);

        /// <summary>
        /// LibErrGet reads single entries by index, with the index i passed straight through to
        /// iLibErrGet.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineLibErrGetCount", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LibErrGetCount(UIntPtr hHandle);

        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineLibErrProcess", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LibErrProcess(UIntPtr hHandle, int nMode);

        /// <summary>
        /// Private, so callers reach it only through the two LibErrGet overloads, which size each
        /// of the three text buffers at 255 characters.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anEngineLibErrGet", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int iLibErrGet(UIntPtr hHandle, int nIndex,
                                    System.Text.StringBuilder cs1, System.Text.StringBuilder cs2, System.Text.StringBuilder cs3,
                                    out double X, out double Y, out double Z);

        /// <summary>
        /// hWnd is a signed IntPtr, unlike the UIntPtr handles used elsewhere, and csPath is passed
        /// as UTF-16 text. The returned host handle is what HostGetCad and HostRelease take.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "AnHostCreate", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr HostCreate(IntPtr hWnd, string csPath);

        [DllImport("melbelixjobs.dll", EntryPoint = "AnHostRelease", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void HostRelease(UIntPtr hHost);

        /// <summary>
        /// Handles form a chain: the host handle goes to HostGetCad for a CAD handle, which goes to
        /// CadGetRaster for a raster handle. RasterPan and RasterZoom take the raster handle; the
        /// CAD zoom and resize calls take the CAD handle.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anHostGetCad", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr HostGetCad(UIntPtr hHost);

        [DllImport("melbelixjobs.dll", EntryPoint = "anCadGetRaster", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr CadGetRaster(UIntPtr hHandleCad);

        /// <summary>
        /// The managed name CadZoomExtent binds to anCadZoomExtend.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anCadZoomExtend", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CadZoomExtent(UIntPtr hCad);

        [DllImport("melbelixjobs.dll", EntryPoint = "anCadZoom", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void iCadZoom(UIntPtr hCad, double dVal);

        [DllImport("melbelixjobs.dll", EntryPoint = "anCadResize", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CadResize(UIntPtr hHandleCad, int nW, int nH);

        /// <summary>
        /// Takes two integer coordinate pairs, (x1, y1) and (x2, y2), and returns an int status.
        /// </summary>
        [DllImport("melbelixjobs.dll", EntryPoint = "anRasterPan", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RasterPan(UIntPtr hHandleRaster, int x1, int y1, int x2, int y2);

        [DllImport("melbelixjobs.dll", EntryPoint = "anRasterZoom", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RasterZoom(UIntPtr hHandleRaster, double dFactor);
    }
}
